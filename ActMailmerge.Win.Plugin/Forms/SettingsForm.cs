/*
 * Edits and tests the mail-merge plugin's email settings, which are stored per user and per
 * database. On load it hides the tab headers, applies localized captions, then reads the saved
 * ConfigItem and OAuthTokens into the controls. The three provider radio buttons then choose which
 * tab page is shown. Save builds a fresh ConfigItem from the controls and writes it through
 * ConfigManager, while the test buttons build an EmailEngine from the current, unsaved control
 * values. The Google and Microsoft sign-in buttons start an OAuth flow whose completion event
 * stores the returned tokens in _tokens and on disk. The OAuth test handlers refresh those tokens
 * when they are expired or, for Microsoft, when a first test fails.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Act.UI;
using ActMailmerge.Logging;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace ActMailmerge.Win.Plugin.Forms
{
    public partial class SettingsForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {        
        /// <summary>
        /// Rebuilt by LoadSMTPSettings on each pass of the OAuth test loops; the instance left by
        /// the last pass is the one that sends the test email.
        /// </summary>
        Core.EmailEngine _eng;
        /// <summary>
        /// Current OAuth tokens: set by LoadConfig (an empty instance when none are stored), then
        /// replaced after each successful refresh or sign-in, so later tests use the newest access
        /// token.
        /// </summary>
        Core.Configuration.OAuthTokens _tokens;
        /// <summary>
        /// Created in LoadConfig and shared by sign-in, cancel and token refresh, so the cancel
        /// buttons act on the same manager that started the flow.
        /// </summary>
        Core.OAuth.OAuthManager _oauthManager;
        ActApplication _actApp = ActApplication.Instance;
        /// <summary>
        /// Keeps the configuration loaded at startup so that Save can carry its
        /// PredefinedFormSettings across, since Save otherwise builds a new ConfigItem only from
        /// the controls.
        /// </summary>
        Core.Configuration.ConfigItem config = new Core.Configuration.ConfigItem();
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;

        public SettingsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// form load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingsForm_Load(object sender, EventArgs e)
        {
            // With the headers hidden, the provider radio buttons are the only way to switch tab
            // pages.
            tabControlEmailSettings.ShowTabHeader = DefaultBoolean.False;
            // A failure while applying strings is only logged, while a failure in LoadConfig is
            // shown to the user in a message box.
            LoadStrings();
            LoadConfig();
        }
        /// <summary>
        /// load localized strings to control the UI labels and messages
        /// </summary>
        private void LoadStrings()
        {
            try
            {
                // If any line throws, the remaining lines are skipped and those controls keep
                // their designer text; the error is only written to the log.
                groupControl1.Text = Localization.Strings.EmailSettings_LoadStrings_General_Settings;
                groupControl2.Text = Localization.Strings.EmailSettings_LoadStrings_Authentication_Settings;
                btnSave.Text = Localization.Strings.CAPTION_SAVE;
                btnCancel.Text = Localization.Strings.CAPTION_CANCEL;
                labelControl7.Text = Localization.Strings.EmailSettings_LoadStrings_Full_Name;
                labelControl6.Text = Localization.Strings.EmailSettings_LoadStrings_Email_Address;
                rbGoogle.Text = Localization.Strings.EmailSettings_LoadStrings_Google;
                rbO365.Text = Localization.Strings.EmailSettings_LoadStrings_Microsoft;
                tSMTP.Text = Localization.Strings.EmailSettings_LoadStrings_SMTP;
                labelControl13.Text = Localization.Strings.EmailSettings_LoadStrings_SMTP_Server;
                btnTestSMTPSettings.Text = Localization.Strings.EmailSettings_LoadStrings_Test_Connection;
                labelControl14.Text = Localization.Strings.EmailSettings_LoadStrings_Port;
                labelControl12.Text = Localization.Strings.EmailSettings_LoadStrings_Username;
                rbSMTPEncTLS.Properties.Caption = Localization.Strings.EmailSettings_LoadStrings_TLS;
                rbSMTPEncSSL.Properties.Caption = Localization.Strings.EmailSettings_LoadStrings_SSL;
                labelControl11.Text = Localization.Strings.EmailSettings_LoadStrings_Password;
                rbEncOff.Properties.Caption = Localization.Strings.EmailSettings_LoadStrings_None;
                labelControl10.Text = Localization.Strings.EmailSettings_LoadStrings_Encryption;
                tMicrosoft.Text = Localization.Strings.EmailSettings_LoadStrings_Microsoft;
                btnTestOffice.Text = Localization.Strings.EmailSettings_LoadStrings_Test_Connection;
                btnCancelAuthOffice.Text = Localization.Strings.CAPTION_CANCEL;
                btnAuthO365.Text = Localization.Strings.EmailSettings_LoadStrings_Sign_in_with_your_Microsoft_account;
                progOffice.Caption = Localization.Strings.GenericMerge_LoadStrings_Please_wait___;
                progGoogle.Caption = Localization.Strings.GenericMerge_LoadStrings_Please_wait___;
                tGoogle.Text = Localization.Strings.EmailSettings_LoadStrings_Google;
                btnTestGoogle.Text = Localization.Strings.EmailSettings_LoadStrings_Test_Connection;
                btnCancelAuthGoogle.Text = Localization.Strings.CAPTION_CANCEL;
                btnAuthGoogle.Text = Localization.Strings.EmailSettings_LoadStrings_Sign_in_with_your_Google_account;
                rbSMTP.Text = Localization.Strings.EmailSettings_LoadStrings_SMTP;
                lblEmailType.Text = Localization.Strings.EmailSettings_LoadStrings_Please_select_your_email_account_type;
                Text = Localization.Strings.ActMailmergePlugin_Init_Email_Settings;

                // The designer gives the Google panel a description of its own; blanking both
                // leaves only the localized caption under the spinner.
                progOffice.Description = "";
                progGoogle.Description = "";
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex.Message, LogLevel.ERROR);
            }
        }

        /// <summary>
        /// load form config
        /// </summary>
        private void LoadConfig()
        {
            try
            {
                // Tokens are loaded before the ConfigItem; if either step throws, the rest of the
                // method, including filling the controls, is skipped and the message is shown.
                _oauthManager = new Core.OAuth.OAuthManager(Plugin.Classes.Helpers.ConfigFolder, _actApp.ActFramework.CurrentDatabase, _actApp.ActFramework.CurrentUser.ID);
                _tokens = _oauthManager.LoadConfig();

                // An absent token file still leaves _tokens non-null, so later reads such as
                // _tokens.AccessToken in LoadSMTPSettings do not hit a null.
                if (_tokens == null)
                    _tokens = new Core.Configuration.OAuthTokens();

                var mgr = new Core.Configuration.ConfigManager(Plugin.Classes.Helpers.ConfigFolder, ActApplication.Instance.ActFramework.CurrentUser.ID.ToString(), ActApplication.Instance.ActFramework.CurrentDatabase);
                config = mgr.LoadConfig();

                if (config == null)
                    config = new Core.Configuration.ConfigItem();

                tbDisplayName.Text = config.FullName;
                tbEmailAddress.Text = config.EmailAddress;
                tbSMTPServer.Text = config.SMTPServer;
                tbSMTPUser.Text = config.SMTPUsername;
                // The stored password is passed through AES().Decrypt before display and
                // btnSave_Click applies the matching Encrypt, so the text box holds the plain
                // value while the file holds the encrypted one.
                tbSMTPPW.Text = (new Core.Configuration.AES()).Decrypt(config.SMTPPassword);
                // The designer limits the spin editor to whole numbers from 1 to 65535.
                nudSMTPPort.Value = config.Port;
                // SSL and TLS share radio group 1 with rbEncOff, which the designer checks by
                // default, so when both flags are false the None option stays selected.
                rbSMTPEncSSL.Checked = config.UseSSL;
                rbSMTPEncTLS.Checked = config.UseTLS;
                // Each assignment fires rbSMTP_CheckedChanged, which shows the matching tab. If
                // the stored type matches none of the three, all end unchecked, GetEmailType falls
                // back to Smtp, and Save leaves EmailType unassigned.
                rbSMTP.Checked = config.EmailType == Core.Configuration.EmailType.SMTP;
                rbO365.Checked = config.EmailType == Core.Configuration.EmailType.Microsoft;
                rbGoogle.Checked = config.EmailType == Core.Configuration.EmailType.Google;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// save settings to file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Everything is read from the controls, not from config, so unsaved edits are what
                // get written; the manager is keyed by the same folder, user ID and database as in
                // LoadConfig.
                var mgr = new Core.Configuration.ConfigManager(Plugin.Classes.Helpers.ConfigFolder, _actApp.ActFramework.CurrentUser.ID.ToString(), _actApp.ActFramework.CurrentDatabase);
                // The password is encrypted before it is stored. PredefinedFormSettings has no
                // control on this form, so it is copied from the config loaded at startup and is
                // not lost on saving.
                var cfg = new Core.Configuration.ConfigItem
                {
                    FullName = tbDisplayName.Text,
                    EmailAddress = tbEmailAddress.Text,
                    SMTPServer = tbSMTPServer.Text,
                    SMTPUsername = tbSMTPUser.Text,
                    SMTPPassword = (new Core.Configuration.AES()).Encrypt(tbSMTPPW.Text),
                    Port = (int)nudSMTPPort.Value,
                    UseSSL = rbSMTPEncSSL.Checked,
                    UseTLS = rbSMTPEncTLS.Checked,
                    PredefinedFormSettings = config.PredefinedFormSettings
                };

                // Only one radio is normally checked; if none is, EmailType is left as ConfigItem
                // sets it.
                if (rbSMTP.Checked)
                    cfg.EmailType = Core.Configuration.EmailType.SMTP;
                else if (rbGoogle.Checked)
                    cfg.EmailType = Core.Configuration.EmailType.Google;
                else if (rbO365.Checked)
                    cfg.EmailType = Core.Configuration.EmailType.Microsoft;

                mgr.SaveConfig(cfg);

                // Setting DialogResult closes the form when it is shown modally and tells the
                // caller the settings were saved; on an exception the form stays open and shows
                // the full exception text.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// cancel changes and close
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written; closing a modal form this way reports DialogResult.Cancel to the
            // caller.
            Close();
        }

        /// <summary>
        /// get the selected email type
        /// </summary>
        /// <returns></returns>
        private Core.EmailAccountType GetEmailType()
        {
            // Smtp is the fallback, so the engine is built for SMTP when rbSMTP is checked or when
            // no radio is checked; for example, rbO365 checked gives Microsoft.
            Core.EmailAccountType type = Core.EmailAccountType.Smtp;

            if (rbGoogle.Checked)
            {
                type = Core.EmailAccountType.Google;
            }
            else if (rbO365.Checked)
            {
                type = Core.EmailAccountType.Microsoft;
            }

            return type;
        }
        /// <summary>
        /// tests SMTP connection and login credentials
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTestSMTPSettings_Click(object sender, EventArgs e)
        {
            //test the email parameters with a basic email test
            Core.EmailEngine eng = new Core.EmailEngine(GetEmailType(), _actApp.ActFramework.CurrentDatabase, _actApp.ActFramework.CurrentUser.ID, Plugin.Classes.Helpers.TempFolder);

            // The engine is created outside the try so the catch can log its LastError; an
            // exception from the constructor itself is not caught here.
            try
            {
                // Values come from the controls, so unsaved edits are tested, and the password is
                // given in plain text rather than the encrypted form Save writes.
                eng.EmailAddress = tbEmailAddress.Text;
                eng.SMTPHost = tbSMTPServer.Text;
                eng.SMTPPort = (int)nudSMTPPort.Value;
                eng.UseSSL = rbSMTPEncSSL.Checked;
                eng.UseTLS = rbSMTPEncTLS.Checked;
                eng.SMTPUsername = tbSMTPUser.Text;
                eng.SMTPPassword = tbSMTPPW.Text;
                // Called after every property is set, the same order LoadSMTPSettings uses, and
                // before any test runs.
                eng.ReloadSMTPSettings();

                //test connection
                bool connectionSuccessful = eng.TestSMTPConnection();
                // The credential test runs only when the connection test passes, so each failure
                // gets its own message and the engine's LastError is logged.
                if (!connectionSuccessful)
                {
                    MessageBox.Show(Localization.Strings.UnableToConnectToTheSMTPServer, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Logger.Instance.Log(eng.LastError, LogLevel.ERROR);
                }
                else
                {
                    bool credentialsSuccessful = eng.TestSMTPCredential();
                    if (!credentialsSuccessful)
                    {
                        MessageBox.Show(Localization.Strings.InvalidUsernameAndOrPassword, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Logger.Instance.Log(eng.LastError, LogLevel.ERROR);
                    }
                    else
                    {
                        MessageBox.Show(Localization.Strings.EmailSettings_btnTestGoogle_Click_Test_successful_, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Instance.Log(eng.LastError, LogLevel.ERROR);
            }
        }

        /// <summary>
        /// show the progress panel for OAuth authentication
        /// </summary>
        private void ShowOfficeAuthProgress()
        {
            // The panel overlaps the sign-in and test buttons, so BringToFront puts it above them;
            // the cancel button sits below the panel and is shown with it.
            progOffice.BringToFront();
            progOffice.Visible = true;
            btnCancelAuthOffice.Visible = true;
        }
        /// <summary>
        /// hide the progress panel for OAuth Authentication
        /// </summary>
        private void HideOfficeAuthProgress()
        {
            progOffice.Visible = false;
            btnCancelAuthOffice.Visible = false;
        }

        /// <summary>
        /// show the progress panel for OAuth authentication
        /// </summary>
        private void ShowGoogleAuthProgress()
        {
            // Same layout as the Microsoft panel: it covers the Google sign-in and test buttons,
            // and the cancel button below it becomes visible.
            progGoogle.BringToFront();
            progGoogle.Visible = true;
            btnCancelAuthGoogle.Visible = true;
        }

        /// <summary>
        /// hide the progress panel from OAuth Authentication
        /// </summary>
        private void HideGoogleAuthProgress()
        {
            progGoogle.Visible = false;
            btnCancelAuthGoogle.Visible = false;
        }

        /// <summary>
        /// cancel authentication for Office 365
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancelAuthOffice_Click(object sender, EventArgs e)
        {
            // The panel is hidden here rather than left to the completion handler, then the
            // running flow on the shared manager is cancelled.
            HideOfficeAuthProgress();
            _oauthManager.CancelOAuth();
        }

        /// <summary>
        /// Load settings into the SMTP engine
        /// </summary>
        private void LoadSMTPSettings()
        {
            // A new engine is built on every call, so it picks up the current control values and
            // the current _tokens; the OAuth test loops rely on this after each refresh.
            _eng = new Core.EmailEngine(GetEmailType(), ActApplication.Instance.ActFramework.CurrentDatabase, ActApplication.Instance.ActFramework.CurrentUser.ID, Plugin.Classes.Helpers.TempFolder)
            {
                EmailAddress = tbEmailAddress.Text,
                SMTPHost = tbSMTPServer.Text,
                SMTPPort = (int)nudSMTPPort.Value,
                UseSSL = rbSMTPEncSSL.Checked,
                UseTLS = rbSMTPEncTLS.Checked,
                SMTPUsername = tbSMTPUser.Text,
                SMTPPassword = tbSMTPPW.Text,
                EmailFrom = tbDisplayName.Text
            };

            // EmailType is set again from the radios. It matches GetEmailType, except that when no
            // radio is checked these branches do nothing and the constructor's Smtp stays.
            if (rbSMTP.Checked)
            {
                _eng.EmailType = Core.EmailAccountType.Smtp;
            }
            else if (rbO365.Checked)
            {
                _eng.EmailType = Core.EmailAccountType.Microsoft;
            }
            else if (rbGoogle.Checked)
            {
                _eng.EmailType = Core.EmailAccountType.Google;
            }

            // Only the OAuth providers get the access token; SMTP relies on the username and
            // password set above.
            if (rbO365.Checked || rbGoogle.Checked)
            {
                _eng.OAuthAccessToken = _tokens.AccessToken;
            }

            _eng.ReloadSMTPSettings();
        }

        /// <summary>
        /// Test Microsoft SMTP engine
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTestOffice_Click(object sender, EventArgs e)
        {
            try
            {
                // Both checks run before any network call: a sign-in must have produced an access
                // token, and the Microsoft choice needs an email address.
                if (string.IsNullOrEmpty(_tokens?.AccessToken))
                {
                    MessageBox.Show(Localization.Strings.PleaseFinishTheAuthorizationProcessBeforeAttemptingToSendATestEmail, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (rbO365.Checked && string.IsNullOrWhiteSpace(tbEmailAddress.Text))
                {
                    MessageBox.Show(Localization.Strings.PleaseEnterYourMicrosoftEmailAddressBeforeExitingThisPage, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Loop trace: if the first test fails, the tokens are refreshed,
                // refreshedAfterFailure is set, and the test repeats with the new token; a second
                // failure ends with a message. If a test passes but ExpiryTime is already past,
                // the tokens are refreshed and the loop runs again without setting the flag. The
                // loop ends on a passing test with an unexpired token, or on an early return.
                bool refreshedAfterFailure = false;
                while (true)
                {                    
                    LoadSMTPSettings();
                    // Task.Run moves the test off the UI thread, but GetResult blocks until it
                    // finishes, so the form does not respond meanwhile; an exception from the test
                    // reaches the catch below unwrapped.
                    var success = Task.Run(() => _eng.PerformOAuthTest()).GetAwaiter().GetResult();
                    if (!success)
                    {
                        if (refreshedAfterFailure)
                        {
                            MessageBox.Show(Localization.Strings.TheTestEmailWasNotSentPleaseCheckTheLogFileForMoreDetails, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Logger.Instance.Log(_eng.LastError, LogLevel.ERROR);
                            return;
                        }

                        // The manager saves the refreshed tokens and they replace _tokens, so the
                        // next LoadSMTPSettings pass uses the new access token.
                        var newTokens = _oauthManager.RefreshAndSaveTokens(Core.Configuration.EmailType.Microsoft, _tokens.RefreshToken);
                        if (newTokens == null)
                        {
                            MessageBox.Show(Localization.Strings.AuthortizationTokensCouldNotBeRefreshedPleaseReAuthorizeAndTryAgain, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        _tokens = newTokens;
                        refreshedAfterFailure = true;
                        continue;
                    }

                    // Even after a passing test, an expired token is refreshed and the test
                    // repeated before the email is sent.
                    if (DateTimeOffset.Now > _tokens.ExpiryTime)
                    {
                        var newTokens = _oauthManager.RefreshAndSaveTokens(Core.Configuration.EmailType.Microsoft, _tokens.RefreshToken);
                        if (newTokens == null)
                        {
                            MessageBox.Show(Localization.Strings.AuthortizationTokensCouldNotBeRefreshedPleaseReAuthorizeAndTryAgain, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        else
                        {
                            _tokens = newTokens;
                            continue;
                        }
                    }

                    // After the loop, _eng is the engine from the last pass, built with the final
                    // tokens, and it is the one that sends the test email.
                    break;
                }
                //success
                if (!_eng.SendTestEmail())
                {
                    MessageBox.Show(Localization.Strings.TheTestEmailWasNotSentPleaseCheckTheLogFileForMoreDetails, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Logger.Instance.Log(_eng.LastError, LogLevel.ERROR);
                }
                else
                {
                    MessageBox.Show(Localization.Strings.EmailSettings_btnTestGoogle_Click_Test_successful_, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }      

        /// <summary>
        /// authenticate with OAuth and get email access tokens from Google
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAuthGoogle_Click(object sender, EventArgs e)
        {
            // The handler is removed before it is added, so repeated sign-in clicks on either
            // provider leave one subscription and the completion code runs once per flow.
            ShowGoogleAuthProgress();
            _oauthManager.OnOAuthCompleted -= _oauthManager_OnOAuthCompleted;
            _oauthManager.OnOAuthCompleted += _oauthManager_OnOAuthCompleted;
            _oauthManager.StartOAuth(Core.Configuration.EmailType.Google);
        }

        /// <summary>
        /// authenticate with OAuth and get email access tokens Microsoft
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAuthO365_Click(object sender, EventArgs e)
        {
            // Same pattern as the Google button, using the Microsoft flow and its own panel.
            ShowOfficeAuthProgress();
            _oauthManager.OnOAuthCompleted -= _oauthManager_OnOAuthCompleted;
            _oauthManager.OnOAuthCompleted += _oauthManager_OnOAuthCompleted;
            _oauthManager.StartOAuth(Core.Configuration.EmailType.Microsoft);
        }

        /// <summary>
        /// Handle completion of the OAuth authentication process
        /// This stores the tokens that will be used for the encrypted credential
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _oauthManager_OnOAuthCompleted(object sender, Core.OAuth.OAuthCompletedEventArgs e)
        {
            // One handler serves both providers, so both progress panels are hidden whichever flow
            // finished.
            HideGoogleAuthProgress();
            HideOfficeAuthProgress();

            // An error flag or an empty access token both count as failure; the tokens already
            // held are kept and nothing is saved.
            if (e.IsError || string.IsNullOrEmpty(e?.OAuthTokens?.AccessToken))
            {
                Logger.Instance.Log("Error details: " + e.ErrorDetailsJson, LogLevel.ERROR);
                MessageBox.Show(Localization.Strings.TheTestEmailWasNotSentPleaseCheckTheLogFileForMoreDetails);
                return;
            }

            // The new tokens replace _tokens for later tests and are written through a second
            // OAuthManager built with the same folder, database and user as the one in LoadConfig.
            _tokens = e.OAuthTokens;
            var om = new Core.OAuth.OAuthManager(Plugin.Classes.Helpers.ConfigFolder, _actApp.ActFramework.CurrentDatabase, _actApp.ActFramework.CurrentUser.ID);
            om.SaveConfig(_tokens);
            MessageBox.Show(Localization.Strings.AuthenticatedSuccessfully, "", MessageBoxButtons.OK, MessageBoxIcon.Information);               
        }

        /// <summary>
        /// Cancel Google OAuth
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancelAuthGoogle_Click(object sender, EventArgs e)
        {
            HideGoogleAuthProgress();
            _oauthManager.CancelOAuth();
        }

        /// <summary>
        /// Test Google SMTP Engine
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTestGoogle_Click(object sender, EventArgs e)
        {
            try
            {
                // Same precondition checks as the Microsoft test: an access token must exist, and
                // the Google choice needs an email address.
                if (string.IsNullOrEmpty(_tokens?.AccessToken))
                {
                    MessageBox.Show(Localization.Strings.PleaseFinishTheAuthorizationProcessBeforeAttemptingToSendATestEmail, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (rbGoogle.Checked && string.IsNullOrWhiteSpace(tbEmailAddress.Text))
                {
                    MessageBox.Show(Localization.Strings.PleaseEnterYourMicrosoftEmailAddressBeforeExitingThisPage, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Unlike the Microsoft test there is no trial connection. The loop rebuilds the
                // engine on each pass and refreshes the tokens until ExpiryTime is in the future,
                // and then the test email is sent.
                while (true)
                {
                    LoadSMTPSettings();

                    if (DateTimeOffset.Now > _tokens.ExpiryTime)
                    {
                        var newTokens = _oauthManager.RefreshAndSaveTokens(Core.Configuration.EmailType.Google, _tokens.RefreshToken);
                        if (newTokens == null)
                        {
                            MessageBox.Show(Localization.Strings.OAuthTokenCouldNotBeRefreshedPleaseClickTheSignInButtonToLogInToYourAccountAndTryAgain, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        else
                        {
                            _tokens = newTokens;
                            continue;
                        }
                    }

                    break;
                }
                //success
                if (!_eng.SendTestEmail())
                {
                    MessageBox.Show(Localization.Strings.TheTestEmailWasNotSentPleaseCheckTheLogFileForMoreDetails, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Logger.Instance.Log(_eng.LastError, LogLevel.ERROR);
                }
                else
                {
                    MessageBox.Show(Localization.Strings.EmailSettings_btnTestGoogle_Click_Test_successful_, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Email type select has changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbSMTP_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to all three radio buttons. It reads the current state, not the sender, so the
            // events raised for the button turning off and for the one turning on both select the
            // same page; with none checked, the page is left unchanged.
            if (rbSMTP.Checked)
            {
                tabControlEmailSettings.SelectedTabPage = tSMTP;
            }
            else if (rbO365.Checked)
            {
                tabControlEmailSettings.SelectedTabPage = tMicrosoft;
            }
            else if (rbGoogle.Checked)
            {
                tabControlEmailSettings.SelectedTabPage = tGoogle;
            }
        }
    }
}
