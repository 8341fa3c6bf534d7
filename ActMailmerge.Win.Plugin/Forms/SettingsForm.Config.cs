/*
 * Backs the mail-merge settings dialog: on load it fills the UI text from the strings catalogue,
 * then reads the saved configuration and OAuth tokens into the controls. The Save handler builds a
 * fresh configuration from the controls, encrypts the password and persists it. The Test handler
 * sends the current, unsaved SMTP values to an email engine and reports whether they verify. The
 * three radio buttons pick the mail type, which is stored on save and mapped to an account type
 * for testing.
 */
using ActMailmerge.Core;
using ActMailmerge.Core.Configuration;
using ActMailmerge.Core.OAuth;
using ActMailmerge.Logging;
using ActMailmerge.Win.Plugin.Classes;
using Act.UI;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.UI;
using DevExpress.XtraTab;
using DevExpress.XtraWaitForm;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ActMailmerge.Win.Plugin.Forms
{
    public partial class SettingsForm : RibbonForm
    {
        private ActApplication HostApplication;
        /// <summary>
        /// Starts as an empty item so the field is never null before Load; LoadConfig replaces it
        /// with the stored configuration.
        /// </summary>
        private ConfigItem configItem = new ConfigItem();
        private EmailEngine MailEngine;
        /// <summary>
        /// Set in LoadConfig from the token store, or to an empty token set when nothing was
        /// stored.
        /// </summary>
        private OAuthTokens SavedTokens;
        private OAuthManager AuthManager;

        private IContainer Components;
        private FormAssistant formAssistant;
        private RibbonPage ribbonPage;
        private SimpleButton saveButton;
        private SimpleButton cancelButton;
        private RichEditBarController richEditBarController;
        private GroupControl settingsGroup;
        private LabelControl headerLabel;
        private LabelControl defaultSenderLabel;
        private TextEdit SmtpHostEdit;
        private TextEdit txtDefaultSender;
        private RadioButton RadioOffice365;
        private RadioButton RadioGoogle;
        private XtraTabControl SettingsTabs;
        private XtraTabPage SmtpTabPage;
        private LabelControl senderLabel;
        private SimpleButton smtpAuthorizeButton;
        private TextEdit SenderEdit;
        private LabelControl serverLabel;
        private LabelControl passwordLabel;
        private CheckEdit chkUseDefaultCredentials;
        private TextEdit SmtpUserEdit;
        private CheckEdit RequiresAuthCheck;
        private LabelControl emailLabel;
        private CheckEdit useTlsCheck;
        private LabelControl portLabel;
        private TextEdit txtPassword;
        private SpinEdit nudPort;
        private XtraTabPage GoogleTabPage;
        private SimpleButton authorizeButton;
        private Button officeAuthButton;
        private SimpleButton testSmtpButton;
        private ProgressPanel officeProgressPanel;
        private XtraTabPage Office365TabPage;
        private SimpleButton office365AuthorizeButton;
        /// <summary>
        /// Declared with new, so inside this class CancelButton refers to this Button field rather
        /// than the inherited form property of the same name.
        /// </summary>
        private new Button CancelButton;
        private SimpleButton revokeButton;
        private ProgressPanel AuthProgressPanel;
        private RadioButton RadioSmtp;
        private Label statusLabel;
        private GroupControl authGroup;
        private BarStaticItem statusBarItem;
        private RibbonControl ribbonControl;

        public SettingsForm()
        {
            // HostApplication is taken before InitializeComponent and read later by LoadConfig and
            // the Save and Test handlers for the company name and application folder.
            HostApplication = Helpers.ActApplication;
            InitializeComponent();
        }

        private void SettingsForm_Load(object sender, EventArgs e)
        {
            // Hiding the tab headers means the user cannot switch tabs by clicking them.
            SettingsTabs.ShowTabHeader = DefaultBoolean.False;
            // Strings are applied before the configuration is loaded, so a failure in one step
            // does not stop the other: each has its own catch.
            LoadStrings();
            LoadConfig();
        }

        private void LoadStrings()
        {
            // One try covers every assignment, so if a lookup throws, the controls after it keep
            // their designer text and only the message is logged.
            try
            {
                settingsGroup.Text = StringsManager.GetLabel("DefaultSender");
                authGroup.Text = StringsManager.GetLabel("Office365OAuth");
                saveButton.Text = StringsManager.GetLabel("Save");
                cancelButton.Text = StringsManager.GetLabel("Cancel");
                headerLabel.Text = StringsManager.GetLabel("Header");
                defaultSenderLabel.Text = StringsManager.GetLabel("DefaultSenderOther");
                RadioOffice365.Text = StringsManager.GetLabel("ExchangeOnline");
                RadioGoogle.Text = StringsManager.GetLabel("Google");
                SmtpTabPage.Text = StringsManager.GetLabel("OtherMail");
                senderLabel.Text = StringsManager.GetLabel("Sender");
                smtpAuthorizeButton.Text = StringsManager.GetLabel("Authorize");
                serverLabel.Text = StringsManager.GetLabel("SMTPServer");
                passwordLabel.Text = StringsManager.GetLabel("Password");
                chkUseDefaultCredentials.Properties.Caption = StringsManager.GetLabel("UseDefaultCredentials");
                RequiresAuthCheck.Properties.Caption = StringsManager.GetLabel("RequiresAuthentication");
                emailLabel.Text = StringsManager.GetLabel("Email");
                useTlsCheck.Properties.Caption = StringsManager.GetLabel("RequireSsl");
                portLabel.Text = StringsManager.GetLabel("Port");
                GoogleTabPage.Text = StringsManager.GetLabel("Google");
                authorizeButton.Text = StringsManager.GetLabel("Authorize");
                officeAuthButton.Text = StringsManager.GetLabel("Cancel");
                testSmtpButton.Text = StringsManager.GetLabel("Test");
                officeProgressPanel.Description = StringsManager.GetLabel("WaitingForAuthorization");
                AuthProgressPanel.Description = StringsManager.GetLabel("WaitingForAuthorization");
                Office365TabPage.Text = StringsManager.GetLabel("ExchangeOnline");
                office365AuthorizeButton.Text = StringsManager.GetLabel("Authorize");
                CancelButton.Text = StringsManager.GetLabel("Cancel");
                revokeButton.Text = StringsManager.GetLabel("Revoke");
                RadioSmtp.Text = StringsManager.GetLabel("OtherMail");
                statusLabel.Text = StringsManager.GetLabel("Status");
                this.Text = StringsManager.GetFormText(this.Name);
                // Clearing the captions leaves only the waiting description visible on both
                // progress panels.
                officeProgressPanel.Caption = "";
                AuthProgressPanel.Caption = "";
            }
            catch (Exception ex)
            {
                ApplicationLogger.Log(Constants.DEFAULT_LOG_DIRECTORY, ex.Message, LogLevel.Error);
            }
        }

        private void LoadConfig()
        {
            try
            {
                AuthManager = new OAuthManager(
                    Helpers.SecondaryTempPath,
                    HostApplication.GetApplicationFolder(),
                    HostApplication.GetCompanyName());

                // A missing token file yields a fresh OAuthTokens rather than null.
                SavedTokens = AuthManager.LoadTokens() ?? new OAuthTokens();

                ConfigManager configManager = new ConfigManager(
                    Helpers.SecondaryTempPath,
                    HostApplication.GetCompanyName().ToString(),
                    HostApplication.GetApplicationFolder());

                // With no stored configuration a new ConfigItem is used, so every control below
                // gets that item's starting values.
                configItem = configManager.LoadConfiguration() ?? new ConfigItem();

                txtDefaultSender.Text = configItem.EmailSender;
                SmtpHostEdit.Text = configItem.SMTPServer;
                SenderEdit.Text = configItem.Email;
                SmtpUserEdit.Text = configItem.SMTPUser;
                // The password is kept encrypted in the configuration and decrypted only for
                // display; btnSave_Click encrypts it again before saving.
                txtPassword.Text = new AES().Decrypt(configItem.Password);
                nudPort.Value = configItem.PortNo;
                RequiresAuthCheck.Checked = configItem.RequiresAuthentication;
                chkUseDefaultCredentials.Checked = configItem.UseDefaultWindowsAccount;

                // Each radio compares against one stored mail type, so at most one is checked; a
                // mail type outside these three leaves all three unchecked.
                RadioSmtp.Checked = configItem.MailType == EmailType.SMTP_SERVER;
                RadioGoogle.Checked = configItem.MailType == EmailType.WEBMAIL_MAILER;
                RadioOffice365.Checked = configItem.MailType == EmailType.OFFICE_TOKEN;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A new ConfigManager is built with the same arguments LoadConfig uses, so the
                // save targets the store the form was loaded from.
                ConfigManager actMailMergeConfig = new ConfigManager(
                    Helpers.SecondaryTempPath,
                    HostApplication.GetCompanyName().ToString(),
                    HostApplication.GetApplicationFolder());

                // The configuration is rebuilt from scratch rather than edited from configItem, so
                // only the fields set here come from the form and any others keep what a new
                // ConfigItem starts with.
                ConfigItem newConfig = new ConfigItem();
                newConfig.EmailSender = txtDefaultSender.Text;
                newConfig.SMTPServer = SmtpHostEdit.Text;
                newConfig.Email = SenderEdit.Text;
                newConfig.SMTPUser = SmtpUserEdit.Text;
                newConfig.Password = new AES().Encrypt(txtPassword.Text);
                // Convert.ToInt32 on a decimal rounds to the nearest even integer at a half, so
                // 24.5 would become 24; whole spin values such as 587 pass unchanged.
                newConfig.PortNo = Convert.ToInt32(nudPort.Value);
                newConfig.RequiresAuthentication = RequiresAuthCheck.Checked;
                newConfig.UseDefaultWindowsAccount = chkUseDefaultCredentials.Checked;

                // If no radio is checked, MailType keeps the value a new ConfigItem starts with.
                if (RadioSmtp.Checked)
                    newConfig.MailType = EmailType.SMTP_SERVER;
                else if (RadioOffice365.Checked)
                    newConfig.MailType = EmailType.OFFICE_TOKEN;
                else if (RadioGoogle.Checked)
                    newConfig.MailType = EmailType.WEBMAIL_MAILER;

                actMailMergeConfig.SaveConfiguration(newConfig);
                // Setting DialogResult closes the form when it is shown as a modal dialog and
                // tells the caller the settings were saved; on an exception the form stays open
                // with the full exception text shown.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving and without setting a dialog result.
            this.Close();
        }

        /// <summary>
        /// Office 365 is checked before Google, and SMTP is returned whenever neither is checked,
        /// including when no radio is selected at all.
        /// </summary>
        private EmailAccountType GetEmailType()
        {
            if (RadioOffice365.Checked)
                return EmailAccountType.OFFICE_TOKEN;
            else if (RadioGoogle.Checked)
                return EmailAccountType.WEBMAIL_MAILER;

            return EmailAccountType.SMTP_SERVER;
        }

        /// <summary>
        /// Tests the values currently in the controls, so settings can be verified before they are
        /// saved; nothing here writes to the stored configuration.
        /// </summary>
        private void btnTestSMTPSettings_Click(object sender, EventArgs e)
        {
            EmailEngine smtpEngine = new EmailEngine(
                GetEmailType(),
                HostApplication.GetApplicationFolder(),
                HostApplication.GetCompanyName(),
                Helpers.PrimaryTempPath);

            try
            {
                smtpEngine.SMTPServer = SmtpHostEdit.Text;
                smtpEngine.SMTPEmail = SenderEdit.Text;
                smtpEngine.SMTPPort = Convert.ToInt32(nudPort.Value);
                smtpEngine.SMTPRequiresAuthentication = RequiresAuthCheck.Checked;
                smtpEngine.SMTPCredentials = chkUseDefaultCredentials.Checked;
                smtpEngine.SMTPUser = SmtpUserEdit.Text;
                // The password is passed as typed, not encrypted as it is when saved.
                smtpEngine.SMTPPassword = txtPassword.Text;
                // Initialize runs after all the properties are assigned, so it sees the complete
                // settings before validation and the test.
                smtpEngine.Initialize();

                // A validation failure stops before any connection attempt; the user sees the
                // address-required message while the engine's own error goes only to the log.
                if (!smtpEngine.ValidateSettings())
                {
                    MessageBox.Show(StringsManager.GetMessage("EmailAddressIsRequired"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    ApplicationLogger.Log(Constants.DEFAULT_LOG_DIRECTORY, smtpEngine.GetLastError(), LogLevel.Error);
                    return;
                }

                // Success and failure each get a localised message, and only a failure logs the
                // engine's last error.
                if (smtpEngine.TestSMTPSettings())
                {
                    MessageBox.Show(StringsManager.GetMessage("CredentialsSuccessfullyVerified"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(StringsManager.GetMessage("UnableToVerifyCredentials"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    ApplicationLogger.Log(Constants.DEFAULT_LOG_DIRECTORY, smtpEngine.GetLastError(), LogLevel.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ApplicationLogger.Log(Constants.DEFAULT_LOG_DIRECTORY, smtpEngine?.GetLastError(), LogLevel.Error);
            }
        }

        private void ShowOfficeAuthProgress()
        {
            // BringToFront makes the panel draw above any controls it overlaps before it is shown.
            officeProgressPanel.BringToFront();
            officeProgressPanel.Visible = true;
            // The office auth button, labelled Cancel in LoadStrings, appears only while
            // authorisation is pending.
            officeAuthButton.Visible = true;
        }

        private void HideOfficeAuthProgress()
        {
            // Hiding does not change the panel's z-order, so the next ShowOfficeAuthProgress call
            // brings it to the front again.
            officeProgressPanel.Visible = false;
            officeAuthButton.Visible = false;
        }
    }
}
