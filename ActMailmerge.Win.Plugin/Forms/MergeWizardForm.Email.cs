namespace ActMailmerge.Win.Plugin.Forms
{
    #region Using
    using System;
    using System.Windows.Forms;
    using ActMailmerge.Core;
    using ActMailmerge.Core.Configuration;
    using ActMailmerge.Win.Plugin.Classes;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraWizard;
    #endregion

    public partial class MergeWizardForm
    {
        /// <summary>
        /// Builds a fresh engine from the saved settings and tokens of the current database and
        /// user, as SettingsForm.LoadSMTPSettings does; the emailEngine argument is not read.
        /// Throws when no settings are saved, so callers must be ready to stop the wizard.
        /// </summary>
        private EmailEngine InitEmail(EmailEngine emailEngine)
        {
            ConfigManager configManager = new ConfigManager(Helpers.ConfigFolder, App.ActFramework.CurrentUser.ID.ToString(), App.ActFramework.CurrentDatabase);
            ConfigSetting = configManager.LoadConfig();
            if (ConfigSetting == null)
                throw new Exception(StringResources.EMAIL_NOT_CONFIGURED);

            // Missing tokens become an empty OAuthTokens; an SMTP account does not use them.
            AuthTokens = AuthManager.LoadConfig() ?? new OAuthTokens();

            // EmailType and EmailAccountType number SMTP, Google and Microsoft alike.
            EmailEngine email = new EmailEngine((EmailAccountType)ConfigSetting.EmailType, App.ActFramework.CurrentDatabase, App.ActFramework.CurrentUser.ID, Helpers.TempFolder)
            {
                EmailAddress = ConfigSetting.EmailAddress,
                SMTPHost = ConfigSetting.SMTPServer,
                SMTPPort = ConfigSetting.Port,
                UseSSL = ConfigSetting.UseSSL,
                UseTLS = ConfigSetting.UseTLS,
                SMTPUsername = ConfigSetting.SMTPUsername,
                SMTPPassword = new AES().Decrypt(ConfigSetting.SMTPPassword),
                EmailFrom = ConfigSetting.FullName,
                OAuthAccessToken = AuthTokens.AccessToken
            };
            email.ReloadSMTPSettings();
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
                    if (!this.AttachmentList.Items.Contains(fileName))
                    {
                        this.AttachmentList.Items.Add(fileName);
                    }
                }
            }
        }

        private void btnDeleteAttachment_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and RemoveAt would throw on it.
            if (this.AttachmentList.SelectedIndex != -1)
            {
                this.AttachmentList.Items.RemoveAt(this.AttachmentList.SelectedIndex);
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
