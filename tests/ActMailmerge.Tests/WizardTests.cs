/*
 * Tests that drive the mail merge wizard through the host's Write menu and check what it produces.
 * Each test queues answers for the modal windows in the order they open: the wizard first, then
 * message boxes and file dialogs. The wizard answer walks pages by clicking Next and checks page
 * names on the way. Afterwards the tests check the merged document's text, what was passed to
 * xdg-open, the lines of the histories file, the messages in an aiosmtpd Maildir and the texts of
 * the message boxes shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ActMailmerge.Core.Configuration;
using ActMailmerge.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ActMailmerge.Tests
{
    public class WizardTests
    {
        /// <summary>
        /// Single lookup by control name, so it throws when the form has no such control or more
        /// than one.
        /// </summary>
        private static WizardControl Wizard(Form form)
        {
            return Dialogs.Find<WizardControl>(form, "Wizard");
        }

        private static void Next(Form form)
        {
            // Clicks the button rather than setting the page, so the wizard's own checks run as a
            // user would trigger them.
            Dialogs.Find<Button>(form, "wizardNextButton").PerformClick();
        }

        private static string Page(Form form)
        {
            return Wizard(form).SelectedPage.Name;
        }

        [Fact]
        public void WordMergeMakesOnePageAContactRecordsHistoriesSavesAndOpens()
        {
            using (var session = new HostSession())
            {
                // One field, the contact's first name, which the merged text checks below expect
                // to become "Ann" and "Bob".
                string template = session.Db.WriteTemplate("Thanks.a4tpl", "Thank you {MERGEFIELD \"CONTACT:FIRST NAME\"}.");
                string saved = Path.Combine(session.Db.Folder, "merged.docx");

                // The two OK answers close the message boxes whose texts are checked after the
                // merge, in that order. ChooseFile answers the save dialog with the output path.
                Dialogs dialogs = session.Click("mailmerge2/word", form =>
                {
                    Next(form);
                    Next(form);
                    Assert.Equal("TemplateSelectionPage", Page(form));
                    Dialogs.Find<TextEdit>(form, "TemplatePathEdit").Text = template;
                    Next(form);
                    Dialogs.Find<CheckEdit>(form, "GroupCheck").Checked = true;
                    Next(form);
                    Assert.Equal("ContactsPage", Page(form));
                    Dialogs.Find<ComboBoxEdit>(form, "RecordCombo").SelectedIndex = 0;
                    Next(form);
                    Assert.Equal("HistoryPage", Page(form));
                    // Index 1 gives the "LetterSent" histories checked below.
                    Dialogs.Find<ComboBoxEdit>(form, "HistoryCombo").SelectedIndex = 1;
                    Next(form);
                    Next(form);
                    // WaitFor pumps messages, so while this answer runs the Dialogs timer can
                    // still answer the save dialog that writes the file.
                    HostSession.WaitFor(() => Page(form) == "CompletionPage" && File.Exists(saved));
                    Next(form);
                }, Dialogs.Click("OK"), Dialogs.Click("OK"), Dialogs.ChooseFile(saved));

                Assert.Equal(new[] { Strings.Please_select_a_valid_template_, Strings.MailMerge_LoadStrings_Please_select_a_valid_record_from_the_list_ }, dialogs.Messages);
                // One page for each group member, Ann then Bob, with a page break "\f" between
                // them in one document.
                Assert.Equal("Thank you Ann.\fThank you Bob.\r\n", TestDatabase.ReadText(saved));
                Assert.Equal(saved, session.Opened.Last());
                string[] histories = File.ReadAllLines(session.Db.HistoriesFile);
                // One history line for each merged contact, so two.
                Assert.Equal(2, histories.Length);
                Assert.All(histories, h => Assert.Equal("LetterSent", (string)JObject.Parse(h)["Type"]));
            }
        }

        /// <summary>
        /// Settings are stored under the temp folder and keyed by user and database name. Name
        /// differs for each TestDatabase, so these settings reach only this test. No password is
        /// set, so the server is started without login.
        /// </summary>
        private static void SaveSmtpSettings(HostSession session, int port)
        {
            var config = new ConfigItem { SMTPServer = "127.0.0.1", Port = port, EmailType = EmailType.SMTP, EmailAddress = "mia@example.test", FullName = "Mia Owner" };
            new ConfigManager(Path.Combine(Path.GetTempPath(), "ActMailmerge"), TestDatabase.UserId.ToString(), session.Db.Name).SaveConfig(config);
        }

        [Fact]
        public void EmailMergeSendsEachContactWithAnAddressTheLetterWithCopiesAndAttachment()
        {
            int port = TestDatabase.FreePort();
            string maildir;
            // Disposed in reverse order: the SMTP process before the session.
            using (var session = new HostSession())
            using (var smtp = TestDatabase.StartSmtpServer(port, maildir = Path.Combine(session.Db.Folder, "mail")))
            {
                // Kills the Python process even if the wizard fails, and before the Maildir is
                // read.
                try
                {
                    SaveSmtpSettings(session, port);
                    string template = session.Db.WriteTemplate("Thanks.a4tpl", "Thank you {MERGEFIELD \"CONTACT:FIRST NAME\"}.");
                    string attachment = Path.Combine(session.Db.Folder, "terms.txt");
                    File.WriteAllText(attachment, "terms");

                    session.Click("mailmerge2/email", form =>
                    {
                        Next(form);
                        Dialogs.Find<TextEdit>(form, "TemplatePathEdit").Text = template;
                        Next(form);
                        // All three contacts are chosen, but Bob has no address, so two mails are
                        // expected.
                        Dialogs.Find<CheckEdit>(form, "AllContactsCheck").Checked = true;
                        Next(form);
                        Assert.Equal("EmailOptionsPage", Page(form));
                        Dialogs.Find<TextEdit>(form, "SubjectEdit").Text = "Thanks";
                        Dialogs.Find<TextEdit>(form, "CcEdit").Text = "cc@example.test";
                        Dialogs.Find<TextEdit>(form, "BccEdit").Text = "bcc@example.test";
                        Next(form);
                        // Index 2 gives the "EmailSent" histories checked at the end.
                        Dialogs.Find<ComboBoxEdit>(form, "HistoryCombo").SelectedIndex = 2;
                        // Opens a file dialog, answered by ChooseFile(attachment), the only queued
                        // answer after the wizard.
                        Dialogs.Find<SimpleButton>(form, "AddAttachmentButton").PerformClick();
                        Next(form);
                        Assert.Equal("ConfirmationPage", Page(form));
                        Next(form);
                        HostSession.WaitFor(() => Page(form) == "CompletionPage");
                        Next(form);
                    }, Dialogs.ChooseFile(attachment));
                }
                finally
                {
                    smtp.Kill();
                }

                // Maildir keeps each received message as a file in "new", with no defined order,
                // so they are sorted to put Mia's first.
                string[] mails = Directory.GetFiles(Path.Combine(maildir, "new")).Select(File.ReadAllText).OrderBy(m => m.Contains("To: \"mia@") ? 0 : 1).ToArray();
                Assert.Equal(2, mails.Length);
                // aiosmtpd's handler records the envelope recipients in an X-RcptTo header, so the
                // Cc and Bcc addresses appear for each mail.
                Assert.Contains("X-RcptTo: mia@example.test, cc@example.test, bcc@example.test", mails[0]);
                Assert.Contains("X-RcptTo: ann@example.test, cc@example.test, bcc@example.test", mails[1]);
                Assert.All(mails, m => Assert.Contains("filename=terms.txt", m));
                // Details are trimmed so whitespace around the merged text does not affect the
                // comparison.
                string[] details = File.ReadAllLines(session.Db.HistoriesFile).Select(h => (string)JObject.Parse(h)["Type"] + " " + ((string)JObject.Parse(h)["Details"]).Trim()).ToArray();
                Assert.Equal(new[] { "EmailSent Thank you Mia.", "EmailSent Thank you Ann." }, details);
            }
        }

        [Fact]
        public void EmailMergeWithoutSettingsReportsItAndStepsBack()
        {
            using (var session = new HostSession())
            {
                // No SMTP settings are saved here, and the unique database name means none from
                // another test apply.
                string template = session.Db.WriteTemplate("Thanks.a4tpl", "Thank you.");
                Dialogs dialogs = session.Click("mailmerge2/email", form =>
                {
                    Next(form);
                    Dialogs.Find<TextEdit>(form, "TemplatePathEdit").Text = template;
                    // Pages through with no contact option chosen, up to the confirmation page.
                    while (Page(form) != "ConfirmationPage")
                    {
                        Next(form);
                    }
                    // Starts sending, which stops at the missing settings; the wizard leaves the
                    // progress page and returns to confirmation.
                    Next(form);
                    HostSession.WaitFor(() => Page(form) != "ProgressPage");
                    Assert.Equal("ConfirmationPage", Page(form));
                    // Closes the wizard directly instead of finishing it.
                    form.Close();
                });
                // The only message box; no queued answers remain, so Dialogs closes it by default.
                Assert.Equal(new[] { Strings.MailMerge_InitEmail_It_appears_you_have_not_yet_configured_your_email_account_settings__To_set_up_your_account__please_click_Tools___Preferences___E_mail___Configure_Mail_Server }, dialogs.Messages);
            }
        }
    }
}
