namespace ActMailmerge.Win.Plugin.Forms
{
    #region Using
    using System;
    using System.Windows.Forms;
    using ActMailmerge.Core;
    using ActMailmerge.Core.Configuration;
    using ActMailmerge.Win.Core;
    using ActMailmerge.Win.Plugin.Classes;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Alerter;
    using DevExpress.XtraEditors;
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraRichEdit.Forms;
    using DevExpress.XtraRichEdit.Layout;
    using DevExpress.XtraRichEdit.Model;
    using DevExpress.XtraWizard;
    #endregion

    public partial class MergeWizardForm
    {
        /// <summary>
        /// Builds a fresh engine from the default account and the saved config; the emailEngine
        /// argument is not read. Throws when no mail server password is stored, so callers must be
        /// ready to stop the wizard.
        /// </summary>
        private EmailEngine InitEmail(EmailEngine emailEngine)
        {
            // Account type starts as None; it is replaced from the config further down.
            EmailEngine email = new EmailEngine(EmailAccountType.None, App.XActGlobals.EmailAccounts.DefaultMail.SmtpIPAddress, App.XActGlobals.EmailAccounts.DefaultMail.Email, Helpers.PrimaryTempPath);
            ConfigSetting = null;
            // Missing tokens become an empty OAuthTokens, so the account set below is the token
            // e-mail, not the address the engine was built with.
            AuthTokens = AuthManager.GetTokens() ?? new OAuthTokens();

            ConfigManager configManager = new ConfigManager(Helpers.SecondaryTempPath, App.XActGlobals.EmailAccounts.DefaultMail.Email.ToString(), App.XActGlobals.EmailAccounts.DefaultMail.SmtpIPAddress);
            // A missing config becomes an empty ConfigItem, so the null test below never fires and
            // an unconfigured account is caught by the empty password instead.
            ConfigSetting = configManager.LoadConfig() ?? new ConfigItem();
            if (ConfigSetting == null || string.IsNullOrEmpty(ConfigSetting.GetMailServerPassword()))
                throw new Exception(StringResources.EMAIL_NOT_CONFIGURED);

            email.SetMailServerPassword(ConfigSetting.GetMailServerPassword());
            email.SetPort(ConfigSetting.GetPort());
            email.SetEmailAccountType(ConfigSetting.EmailAccountType);
            email.SetPassword(new ActMailmerge.Core.Configuration.AES().Decrypt(ConfigSetting.Password));
            email.SetSmtpIPAddress(ConfigSetting.GetMailSmtpAddress());
            email.SetSupportsHTML(ConfigSetting.GetSupportsHTML());
            email.SetPopIPAddress(ConfigSetting.GetMailPopAddress());
            email.SetEmailAccount(AuthTokens.Email);

            email.SetOAuthTokens(AuthTokens);

            email.SetFetchSentMails(ConfigSetting.GetFetchSentMails());
            return email;
        }

        private void btnAddAttachment_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Multiselect = false;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = openFileDialog.FileName;
                    // The same path is added once only; picking it again leaves the list
                    // unchanged.
                    if (!this.RecipientList.Items.Contains(fileName))
                    {
                        this.RecipientList.Items.Add(fileName);
                    }
                }
            }
        }

        private void btnDeleteAttachment_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and RemoveAt would throw on it.
            if (this.RecipientList.SelectedIndex != -1)
            {
                this.RecipientList.Items.RemoveAt(this.RecipientList.SelectedIndex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (Components != null)
                    Components.Dispose();
            }
            // Runs for both disposing and finalizer calls so the base form always releases its own
            // handles.
            base.Dispose(disposing);
        }
    }
}
