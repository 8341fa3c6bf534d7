/*
 * Drives the add-in through HostSession, which clicks menu items by name and runs the given
 * handlers on each dialog that opens. Message box texts are recorded in Dialogs.Messages, and each
 * path or URL the add-in opens is added to session.Opened. Settings the add-in saves go under
 * ActMailmerge in the temp folder, keyed by user and database, and the tests read them back from
 * there. SMTP servers and the OAuth broker run as separate processes, and each is killed in a
 * finally block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ActMailmerge.Core;
using ActMailmerge.Core.Configuration;
using ActMailmerge.Core.OAuth;
using ActMailmerge.Localization;
using Xunit;

namespace ActMailmerge.Tests
{
    public class PluginTests
    {
        [Fact]
        public void EmailMessageOpensAMailtoOfTheCurrentContact()
        {
            using (var session = new HostSession())
            {
                // The email menu item opens a mailto link to the current contact's address rather
                // than sending anything itself.
                session.Click("email2");
                Assert.Equal("mailto:ann@example.test", session.Opened.Single());
            }
        }

        [Fact]
        public void LetterMemoAndFaxMergeTheCurrentContactSaveAndOpen()
        {
            using (var session = new HostSession())
            {
                // Each menu item is paired with the template it merges. The template is written
                // just before the click, so each merge reads its own .adt.
                foreach (var entry in new[] { ("letter2", "Letter"), ("memorandum2", "Memo"), ("faxcoverletter2", "Fax Cover Page") })
                {
                    session.Db.WriteTemplate(entry.Item2 + ".adt", entry.Item2 + " for {DOCVARIABLE [ACTFIELD]First Name} from {DOCVARIABLE [ACTFIELD]MY:First Name}");
                    string saved = Path.Combine(session.Db.Folder, entry.Item2 + ".docx");

                    // ChooseFile answers the save dialog with the target path. The add-in then
                    // merges, saves there and opens the file.
                    session.Click(entry.Item1, Dialogs.ChooseFile(saved));

                    // Both the contact field and the MY: user field are filled, and the text ends
                    // with the closing paragraph's CRLF.
                    Assert.Equal(entry.Item2 + " for Ann from Mia\r\n", TestDatabase.ReadText(saved));
                    Assert.Equal(saved, session.Opened.Last());
                }
            }
        }

        [Fact]
        public void PredefinedFormsAreEditedAndABlankFieldIsRefused()
        {
            using (var session = new HostSession())
            {
                // Two rows are added. The first save runs while row 0 still has no URL and is
                // refused with the blank-field message. The second save, after the URL is filled
                // in, passes, so exactly one message is recorded.
                Dialogs dialogs = session.Click("predefinedForms", form =>
                {
                    var grid = Dialogs.Find<DataGridView>(form, "gridForms");
                    Dialogs.Click(Strings.Add)(form);
                    Dialogs.Click(Strings.Add)(form);
                    // Cell 1 holds the form name and cell 2 its URL.
                    grid.Rows[0].Cells[1].Value = "Survey";
                    grid.Rows[1].Cells[1].Value = "Old";
                    grid.Rows[1].Cells[2].Value = "http://forms.test/old";
                    Dialogs.Click(Strings.CAPTION_SAVE)(form);
                    grid.Rows[0].Cells[2].Value = "http://forms.test/survey";
                    Dialogs.Click(Strings.CAPTION_SAVE)(form);
                });
                Assert.Equal(new[] { Strings.OneOrMoreFieldsAreBlankPleaseFillInAllRequiredFieldsAndTryAgain }, dialogs.Messages);

                // Reopening the dialog shows the saved rows. Row 0 is renamed, row 1 is selected
                // through CurrentCell and deleted, and the result is saved.
                session.Click("predefinedForms", form =>
                {
                    var grid = Dialogs.Find<DataGridView>(form, "gridForms");
                    grid.Rows[0].Cells[1].Value = "Customer survey";
                    grid.CurrentCell = grid.Rows[1].Cells[1];
                    Dialogs.Click(Strings.Delete)(form);
                    Dialogs.Click(Strings.CAPTION_SAVE)(form);
                });

                var saved = new ConfigManager(Path.Combine(Path.GetTempPath(), "ActMailmerge"), TestDatabase.UserId.ToString(), session.Db.Name).LoadConfig();
                // Only the renamed survey form remains. The "|" join would reveal any extra row.
                Assert.Equal("Customer survey http://forms.test/survey", string.Join("|", saved.PredefinedFormSettings.Select(f => f.Name + " " + f.Url)));
            }
        }

        [Fact]
        public void EmailSettingsAreSavedAndTheSmtpServerIsTested()
        {
            int port = TestDatabase.FreePort();
            using (var session = new HostSession())
            using (var smtp = TestDatabase.StartSmtpServer(port, Path.Combine(session.Db.Folder, "mail"), "secret"))
            {
                try
                {
                    Dialogs dialogs = session.Click("emailsettings2", form =>
                    {
                        Dialogs.Find<TextBox>(form, "tbDisplayName").Text = "Mia Owner";
                        Dialogs.Find<TextBox>(form, "tbEmailAddress").Text = "mia@example.test";
                        Dialogs.Find<TextBox>(form, "tbSMTPServer").Text = "127.0.0.1";
                        // A second free port with nothing listening makes the first test fail to
                        // connect. Then the right port with a wrong password fails to log in, and
                        // the right password succeeds. These three outcomes give the message order
                        // asserted below.
                        Dialogs.Find<NumericUpDown>(form, "nudSMTPPort").Value = TestDatabase.FreePort();
                        Dialogs.Click(Strings.EmailSettings_LoadStrings_Test_Connection)(form);
                        Dialogs.Find<NumericUpDown>(form, "nudSMTPPort").Value = port;
                        Dialogs.Find<TextBox>(form, "tbSMTPUser").Text = "mia";
                        Dialogs.Find<TextBox>(form, "tbSMTPPW").Text = "wrong";
                        Dialogs.Click(Strings.EmailSettings_LoadStrings_Test_Connection)(form);
                        Dialogs.Find<TextBox>(form, "tbSMTPPW").Text = "secret";
                        Dialogs.Click(Strings.EmailSettings_LoadStrings_Test_Connection)(form);
                        Dialogs.Click(Strings.CAPTION_SAVE)(form);
                    });
                    Assert.Equal(new[] { Strings.UnableToConnectToTheSMTPServer, Strings.InvalidUsernameAndOrPassword, Strings.EmailSettings_btnTestGoogle_Click_Test_successful_ }, dialogs.Messages);
                    // Only the successful test delivered a message.
                    Assert.Single(Directory.GetFiles(Path.Combine(session.Db.Folder, "mail", "new")));

                    // Reopening the settings shows that the server and port were saved.
                    session.Click("emailsettings2", form =>
                    {
                        Assert.Equal("127.0.0.1", Dialogs.Find<TextBox>(form, "tbSMTPServer").Text);
                        Assert.Equal(port, Dialogs.Find<NumericUpDown>(form, "nudSMTPPort").Value);
                        form.Close();
                    });
                }
                finally
                {
                    smtp.Kill();
                }
            }
        }

        [Fact]
        public void GoogleSignInThroughTheBrokerStoresTokensAndItsTestReachesForTheProvider()
        {
            // The broker runs under mono from the test output folder on port 5098. It is killed in
            // finally so it does not outlive the test.
            using (var broker = Process.Start(new ProcessStartInfo("mono", "OAuthBroker.exe 5098") { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory }))
            using (var session = new HostSession())
            {
                try
                {
                    // Another engine's end leaves the client that every engine shares.
                    new EmailEngine(EmailAccountType.Google, session.Db.Name, TestDatabase.UserId, session.Db.Folder).Dispose();
                    string path = Environment.GetEnvironmentVariable("PATH");
                    Dialogs dialogs = session.Click("emailsettings2", form =>
                    {
                        Dialogs.Find<RadioButton>(form, "rbGoogle").Checked = true;
                        Dialogs.Find<TextBox>(form, "tbEmailAddress").Text = "mia@example.test";
                        // With no opener for the browser, the sign-in fails and says so.
                        Environment.SetEnvironmentVariable("PATH", "/nonexistent");
                        Dialogs.Click(Strings.EmailSettings_LoadStrings_Sign_in_with_your_Google_account)(form);
                        // The progress bar hides when a sign-in attempt ends, successful or not.
                        HostSession.WaitFor(() => !Dialogs.Find<Control>(form, "progGoogle").Visible);
                        // With PATH restored, the second attempt can open the browser, and the
                        // broker then posts the tokens back.
                        Environment.SetEnvironmentVariable("PATH", path);
                        Dialogs.Click(Strings.EmailSettings_LoadStrings_Sign_in_with_your_Google_account)(form);
                        HostSession.WaitFor(() => !Dialogs.Find<Control>(form, "progGoogle").Visible);
                        // The Test Connection button inside the Google panel is clicked, not the
                        // one for SMTP.
                        Dialogs.Click(Strings.EmailSettings_LoadStrings_Test_Connection)(Dialogs.Find<Control>(form, "tGoogle"));
                        form.Close();
                    });

                    // The first message is the failed sign-in and the second the successful one.
                    // The third comes from the connection test and only has to mention host.
                    Assert.Equal(new[] { Strings.TheTestEmailWasNotSentPleaseCheckTheLogFileForMoreDetails, Strings.AuthenticatedSuccessfully }, dialogs.Messages.Take(2));
                    Assert.Contains("host", dialogs.Messages[2]);
                    OAuthTokens tokens = new OAuthManager(Path.Combine(Path.GetTempPath(), "ActMailmerge"), session.Db.Name, TestDatabase.UserId).LoadConfig();
                    // The access- and refresh- prefixes match what the broker issues, so the
                    // stored tokens came from it.
                    Assert.StartsWith("access-", tokens.AccessToken);
                    Assert.StartsWith("refresh-", tokens.RefreshToken);
                }
                finally
                {
                    broker.Kill();
                }
            }
        }

        [Fact]
        public void LogOffRemovesTheAddInEntriesAndTheNextLogonAddsThem()
        {
            using (var session = new HostSession())
            {
                // No item is named plain letter, while the add-in's mailmerge2/word item exists
                // after logon.
                Assert.Null(session.MenuItem("letter"));
                Assert.NotNull(session.MenuItem("mailmerge2/word"));

                // LogOff removes every add-in entry checked here, and LogOn puts them back.
                session.Host.LogOff();
                Assert.Null(session.MenuItem("letter2"));
                Assert.Null(session.MenuItem("mailmerge2/word"));
                Assert.Null(session.MenuItem("predefinedForms"));

                session.Host.LogOn();
                Assert.NotNull(session.MenuItem("letter2"));
                Assert.NotNull(session.MenuItem("emailsettings2"));
            }
        }
    }
}
