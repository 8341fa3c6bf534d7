/*
 * Tests the core merge, mail and settings classes against a TestDatabase fixture. MergeHelper
 * first converts an old .adt template to .a4tpl and then merges one contact into a docx file. That
 * file is reopened with RichEditDocumentServer to check its text, fields and links. EmailEngine
 * sends the merged letter to an SMTP server process that writes into a maildir, and the test reads
 * that maildir after killing the server. ConfigManager and OAuthManager write settings and tokens
 * into a temp folder keyed by database and user, and the tests then read them back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ActMailmerge.Core;
using ActMailmerge.Core.Configuration;
using ActMailmerge.Core.OAuth;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using Xunit;

namespace ActMailmerge.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// A fixed client time is passed into every merge, so the DATE field renders a known value
        /// that the first test compares exactly.
        /// </summary>
        private static readonly DateTime ClientNow = new DateTime(2026, 3, 5, 14, 30, 0);

        private static string WriteLetter(TestDatabase db)
        {
            return db.WriteTemplate("Letter.adt",
                "Dear {DOCVARIABLE [ACTFIELD]First Name \\* MERGEFORMAT} {DOCVARIABLE [ACTFIELD]Last Name},",
                "{DOCVARIABLE [ACTFIELD]Address 2}",
                "Date: {DATE \\@ \"yyyy-MM-dd HH:mm\" \\* MERGEFORMAT}",
                "Survey: {HYPERLINK \"http://forms.test/survey?x=1\" \\o \"@FORM\"} other: {HYPERLINK \"http://forms.test/other\" \\o \"@FORM\"}",
                "From {DOCVARIABLE [ACTFIELD]MY:First Name}");
        }

        [Fact]
        public void GenericMergeConvertsTheAdtAndMergesTheContact()
        {
            var db = new TestDatabase();
            WriteLetter(db);
            // Only the survey URL is listed as a predefined form, and the second hyperlink's URL
            // is not, which decides the two different link targets checked below.
            var forms = new List<PredefinedFormSetting> { new PredefinedFormSetting { Id = Guid.NewGuid(), Name = "Survey", Url = "http://forms.test/survey?x=1" } };

            string result;
            using (var helper = new MergeHelper(db.Framework, Path.Combine(db.Folder, "temp")))
            {
                result = helper.PerformGenericMergeToWord("Letter", TestDatabase.AnnId, forms, ClientNow);
            }

            // The merge also leaves a converted Letter.a4tpl beside the .adt in the templates
            // folder.
            Assert.True(File.Exists(Path.Combine(db.TemplatesFolder, "Letter.a4tpl")));
            using (var server = new RichEditDocumentServer())
            {
                server.LoadDocument(result, DocumentFormat.OpenXml);
                Document document = server.Document;
                // Paragraphs end in CRLF, so each line is one paragraph. The date is at index 1
                // because the Address 2 paragraph is gone.
                string[] lines = document.Text.Split(new[] { "\r\n" }, StringSplitOptions.None);
                Assert.Equal("Dear Ann Archer,", lines[0]);
                Assert.Equal("Date: 2026-03-05 14:30", lines[1]);
                Assert.StartsWith("Survey: ", lines[2]);
                Assert.Equal("From Mia", lines[3]);

                Field date = document.Fields.Single(f => document.GetText(f.CodeRange).Contains("DATE"));
                // Once merged, the DATE field is locked, so it keeps the merge-time value instead
                // of updating when the document is opened again.
                Assert.True(date.Locked);

                Hyperlink[] links = document.Hyperlinks.ToArray();
                // The listed form gets contactId appended with & because its URL already has a
                // query. The unlisted form link becomes "#", and both lose the @FORM tooltip.
                Assert.Equal("http://forms.test/survey?x=1&contactId=" + TestDatabase.AnnId, links[0].NavigateUri);
                Assert.Equal("#", links[1].NavigateUri);
                Assert.All(links, l => Assert.Equal("", l.ToolTip));
            }
        }

        [Fact]
        public void MergeOfAnUnknownTemplateIsRefused()
        {
            var db = new TestDatabase();
            using (var helper = new MergeHelper(db.Framework, Path.Combine(db.Folder, "temp")))
            {
                // A template with no .adt and no converted file makes the merge throw, with a
                // message naming Memo.adt.
                var error = Assert.Throws<Exception>(() => helper.PerformGenericMergeToWord("Memo", TestDatabase.AnnId, new List<PredefinedFormSetting>(), ClientNow));
                Assert.Contains("Memo.adt", error.Message);
            }
        }

        [Fact]
        public void EmailEngineSendsAMergedLetterWithCopiesAndAnAttachment()
        {
            var db = new TestDatabase();
            WriteLetter(db);
            int port = TestDatabase.FreePort();
            string maildir = Path.Combine(db.Folder, "mail");
            string tempFolder = Path.Combine(db.Folder, "temp");
            string attachment = Path.Combine(db.Folder, "terms.txt");
            File.WriteAllText(attachment, "terms and conditions");

            // StartSmtpServer returns a process, and it is killed in the finally block so a failed
            // assertion does not leave it running.
            using (var smtp = TestDatabase.StartSmtpServer(port, maildir))
            using (var helper = new MergeHelper(db.Framework, tempFolder))
            {
                try
                {
                    string letter = helper.PerformGenericMergeToWord("Letter", TestDatabase.AnnId, new List<PredefinedFormSetting>(), ClientNow);
                    // The letter is converted to MHT before sending, and the received message is
                    // later expected to carry a text/html part.
                    helper.ConvertToMht(letter);
                    var engine = new EmailEngine(EmailAccountType.Smtp, db.Name, TestDatabase.UserId, tempFolder)
                    {
                        EmailFrom = "Mia Owner",
                        EmailAddress = "mia@example.test",
                        SMTPHost = "127.0.0.1",
                        SMTPPort = port
                    };
                    // ReloadSMTPSettings is called after the properties are set so the engine uses
                    // this host and port.
                    engine.ReloadSMTPSettings();

                    // A null To list is refused with an exception before anything is sent.
                    Assert.Throws<Exception>(() => engine.SendEmailToContact("none", null, new List<string>(), new List<string>(), "Hello", letter, false, "", out string unsent, null));
                    // A missing attachment is refused too, and the message names the missing file.
                    var missing = Assert.Throws<Exception>(() => engine.SendEmailToContact("none", new List<string> { "ann@example.test" }, new List<string>(), new List<string>(), "Hello", letter, false, "", out string unsent, new List<string> { attachment + ".missing" }));
                    Assert.Contains("terms.txt.missing", missing.Message);

                    // The call returns the path of a saved copy of the message and gives the plain
                    // text body through the out parameter.
                    string saved = engine.SendEmailToContact("letter", new List<string> { "ann@example.test" }, new List<string> { "cc@example.test" }, new List<string> { "bcc@example.test" },
                        "Hello Ann", letter, false, "", out string textBody, new List<string> { attachment });

                    Assert.Contains("Dear Ann Archer,", textBody);
                    Assert.True(File.Exists(saved));
                }
                finally
                {
                    smtp.Kill();
                }
            }

            // Exactly one file lands in maildir/new, which shows that the two refused calls sent
            // nothing.
            string received = File.ReadAllText(Directory.GetFiles(Path.Combine(maildir, "new")).Single());
            Assert.Contains("Subject: Hello Ann", received);
            // All three addresses appear in the envelope recipients while no Bcc header is
            // written, so the blind copy is delivered but hidden.
            Assert.Contains("X-RcptTo: ann@example.test, cc@example.test, bcc@example.test", received);
            Assert.DoesNotContain("Bcc:", received);
            Assert.Contains("Cc: \"cc@example.test\" <cc@example.test>", received);
            Assert.Contains("filename=terms.txt", received);
            Assert.Contains("text/html", received);
        }

        [Fact]
        public void SettingsAreKeptPerDatabaseAndUserWithTokensEncrypted()
        {
            // Each run gets its own folder, so earlier settings cannot leak into this test.
            string folder = Path.Combine(Path.GetTempPath(), "amm-tests", Guid.NewGuid().ToString("N"));
            Guid user = Guid.NewGuid();
            // The SMTP password is stored already AES-encrypted, and the test checks that Decrypt
            // gives the original text back after the round trip.
            var config = new ConfigItem { SMTPServer = "mail.test", Port = 2525, SMTPPassword = new AES().Encrypt("secret"), EmailType = EmailType.SMTP };
            config.PredefinedFormSettings.Add(new PredefinedFormSetting { Id = Guid.NewGuid(), Name = "Survey", Url = "http://forms.test/s" });
            new ConfigManager(folder, user.ToString(), "Db1").SaveConfig(config);

            ConfigItem loaded = new ConfigManager(folder, user.ToString(), "Db1").LoadConfig();
            Assert.Equal("mail.test", loaded.SMTPServer);
            Assert.Equal("secret", new AES().Decrypt(loaded.SMTPPassword));
            Assert.Equal("http://forms.test/s", loaded.PredefinedFormSettings.Single().Url);
            // The same user under another database name gets null, so settings are kept apart per
            // database.
            Assert.Null(new ConfigManager(folder, user.ToString(), "Db2").LoadConfig());

            var tokens = new OAuthManager(folder, "Db1", user);
            tokens.SaveConfig(new OAuthTokens { AccessToken = "access-123", RefreshToken = "refresh-456" });
            // Tokens are written to tokenSettings.config under the database and user folder. The
            // access token must not appear there as plain text.
            string onDisk = File.ReadAllText(Directory.GetFiles(Path.Combine(folder, "Db1", user.ToString()), "tokenSettings.config").Single());
            Assert.DoesNotContain("access-123", onDisk);

            OAuthTokens read = new OAuthManager(folder, "Db1", user).LoadConfig();
            Assert.Equal("access-123", read.AccessToken);
            Assert.Equal("refresh-456", read.RefreshToken);
            // A different user under the same database finds no tokens.
            Assert.Null(new OAuthManager(folder, "Db1", Guid.NewGuid()).LoadConfig());
        }
    }
}
