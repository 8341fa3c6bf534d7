/*
 * Handles the mail-account part of the settings form: OAuth sign-in for Google and Office 365,
 * connection tests, and switching tabs by account type. The sign-in buttons show a progress panel
 * and start OAuth through AuthManager, and one shared completion handler hides the panels and
 * stores the returned tokens in SavedTokens. The test buttons first require SavedTokens to hold an
 * access token. They then rebuild MailEngine from the form fields through LoadSMTPSettings,
 * refresh expired tokens, and call TestConnection. LoadSMTPSettings must run after any change to
 * SavedTokens, because the engine holds a serialized copy of the tokens taken when it is built.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Act.Common;
using Act.UI;
using ActMailmerge.Win.Plugin.Classes;
using ActMailmerge.Core;
using ActMailmerge.Core.Settings;
using ActMailmerge.Core.Configuration;
using ActMailmerge.Core.OAuth;
using ActMailmerge.Localization;
using ActMailmerge.Logging.Interfaces;
using DevExpress.XtraWaitForm;
using ActMailmerge.Core.Configuration.Enum;
using Act.Shared;

namespace ActMailmerge.Win.Plugin.Forms
{
    public partial class SettingsForm : RibbonForm
    {
        private void ShowGoogleAuthProgress()
        {
            // Bringing the panel to the front before showing it keeps it above sibling controls on
            // the same container, so it covers the settings while sign-in runs.
            this.AuthProgressPanel.BringToFront();
            this.AuthProgressPanel.Visible = true;
            this.CancelButton.Visible = true;
        }

        private void HideGoogleAuthProgress()
        {
            this.AuthProgressPanel.Visible = false;
            this.CancelButton.Visible = false;
        }

        private void btnCancelAuthOffice_Click(object sender, EventArgs e)
        {
            this.HideOfficeAuthProgress();
            // Cancelling hides the panel and disposes AuthManager; the handler does nothing else
            // to stop an OAuth flow already in progress.
            this.AuthManager.Dispose();
        }
       
        /// <summary>
        /// Load SMTP Settings
        /// </summary>
        private void LoadSMTPSettings()
        {
            // Each call replaces MailEngine with a new engine, so no earlier field values or
            // tokens carry over; everything below is copied fresh from the form. Convert.ToInt32
            // throws on a port value that is not numeric, and the test handlers catch that and
            // show its message.
            this.MailEngine = new EmailEngine(this.GetEmailType(), this.HostApplication.Settings.EncryptionKey, this.HostApplication.Settings.SmtpConnectionSettings.ToString(), Helpers.PrimaryTempPath);
            this.MailEngine.SmtpHost = this.SmtpHostEdit.Text;
            this.MailEngine.WorkEmail = this.SenderEdit.Text;
            this.MailEngine.SmtpPort = Convert.ToInt32(this.SmtpPortEdit.EditValue);
            this.MailEngine.RequiresAuthentication = this.RequiresAuthCheck.Checked;
            this.MailEngine.SmtpUseSsl = this.useSslCheck.Checked;
            this.MailEngine.SmtpAccount = this.SmtpUserEdit.Text;
            this.MailEngine.Password = this.SmtpPasswordEdit.Text;
            this.MailEngine.Signature = this.SignatureEdit.Text;

            // The radios are checked in the order SMTP, Google, Office 365 and the first checked
            // one wins; if none is checked, AccountType keeps whatever value the new engine starts
            // with.
            if (this.RadioSmtp.Checked)
            {
                this.MailEngine.AccountType = EmailAccountType.Smtp;
            }
            else if (this.RadioGoogle.Checked)
            {
                this.MailEngine.AccountType = EmailAccountType.Google;
            }
            else if (this.RadioOffice365.Checked)
            {
                this.MailEngine.AccountType = EmailAccountType.Office365;
            }

            if (this.RadioGoogle.Checked || this.RadioOffice365.Checked)
            {
                // Only the OAuth account types carry tokens, serialized from SavedTokens at this
                // moment, so a later token refresh must be followed by another call to this
                // method.
                this.MailEngine.OAuthTokens = this.SavedTokens.SerializeObject<OAuthTokens>();
            }
            this.MailEngine.SaveSettings();
        }

        /// <summary>
        /// Test O365 authentication
        /// </summary>
        private void btnTestOffice_Click(object sender, EventArgs e)
        {
            try
            {
                // The null-conditional treats a missing token object the same as an empty access
                // token, so the user is told to sign in rather than getting a null reference
                // error.
                if (string.IsNullOrEmpty(this.SavedTokens?.AccessToken))
                {
                    XtraMessageBox.Show(TextResource.OAuthTokenMissing, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (this.RadioGoogle.Checked && this.SmtpHostEdit.Text.IsValidEmailAddress())
                {
                    XtraMessageBox.Show(TextResource.AccountTypeMismatch, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                this.LoadSMTPSettings();
                // Refreshes until the stored expiry is no longer in the past. For example, with
                // ExpiresOn at 10:00 and the clock at 10:05, one refresh runs; if it returns an
                // expiry of 11:05, the loop ends. Each refresh rebuilds the engine so it
                // serializes the new tokens.
                while (DateTime.Now > this.SavedTokens.ExpiresOn)
                {
                    OAuthTokens result = (OAuthTokens)this.AuthManager.AuthenticateAccount(EmailType.Office365, this.SavedTokens.RefreshToken);
                    // A null result means the refresh token could not be used, so the test stops
                    // here rather than running with expired tokens.
                    if (result == null)
                    {
                        XtraMessageBox.Show(TextResource.OAuthAuthenticationFailed, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    this.SavedTokens = result;
                    this.LoadSMTPSettings();
                }

                // Only a failed test is logged, with the account type and host.
                if (this.MailEngine.TestConnection())
                {
                    XtraMessageBox.Show(TextResource.EmailTestSuccessfullMessage, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    XtraMessageBox.Show(TextResource.EmailTestFailedMessage, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    ActMailmerge.Logging.Logger.Instance.Log($"{this.MailEngine.AccountType}: {this.MailEngine.SmtpHost}", ActMailmerge.Logging.LogLevel.Info);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Auth Google
        /// </summary>
        private void btnAuthGoogle_Click(object sender, EventArgs e)
        {
            this.ShowGoogleAuthProgress();
            //unsubscribe from event first
            this.AuthManager.OnOAuthCompleted -= new OAuthManager.OAuthCompletedEventHandler(this._oauthManager_OnOAuthCompleted);
            this.AuthManager.OnOAuthCompleted += new OAuthManager.OAuthCompletedEventHandler(this._oauthManager_OnOAuthCompleted);
            this.AuthManager.StartOAuthAuthentication(EmailType.Gmail);
        }
        
        /// <summary>
        /// Auth O365
        /// </summary>
        private void btnAuthO365_Click(object sender, EventArgs e)
        {
            this.ShowOfficeAuthProgress();
            this.AuthManager.OnOAuthCompleted -= new OAuthManager.OAuthCompletedEventHandler(this._oauthManager_OnOAuthCompleted);
            this.AuthManager.OnOAuthCompleted += new OAuthManager.OAuthCompletedEventHandler(this._oauthManager_OnOAuthCompleted);
            this.AuthManager.StartOAuthAuthentication(EmailType.Office365);
        }

        /// <summary>
        /// Both sign-in flows share this handler, so it hides both progress panels whichever
        /// provider finished.
        /// </summary>
        private void _oauthManager_OnOAuthCompleted(object sender, OAuthCompletedEventArgs e)
        {
            this.HideGoogleAuthProgress();
            this.HideOfficeAuthProgress();
            // Success needs both no error flag and a non-empty access token; anything else falls
            // through to the log and the failure message.
            if (!e.IsError && !string.IsNullOrEmpty(e.Tokens?.AccessToken))
            {
                // The tokens are stored from e.OAuthTokens, while the check above reads e.Tokens.
                this.SavedTokens = (OAuthTokens)e.OAuthTokens;
                // Builds an OAuthManager with the secondary temp path and the host's encryption
                // key and connection string, and assigns the new tokens to its
                // EmailTokenInformation; the instance itself is not kept.
                new OAuthManager(Helpers.SecondaryTempPath, this.HostApplication.Settings.EncryptionKey, this.HostApplication.Settings.SmtpConnectionSettings.ToString()) { EmailTokenInformation = this.SavedTokens };
                XtraMessageBox.Show(TextResource.AuthSuccessMessage, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The failure is logged as the event args' string form prefixed with
            // BaseConstants.WackyFractal.
            ActMailmerge.Logging.Logger.Instance.Log($"{BaseConstants.WackyFractal}{e}", ActMailmerge.Logging.LogLevel.Info);
            XtraMessageBox.Show(TextResource.EmailTestFailedMessage);
        }

        /// <summary>
        /// Cancel Auth Google
        /// </summary>
        private void btnCancelAuthGoogle_Click(object sender, EventArgs e)
        {
            this.HideGoogleAuthProgress();
            this.AuthManager.Dispose();
        }

        /// <summary>
        /// Test Google authentication
        /// </summary>
        private void btnTestGoogle_Click(object sender, EventArgs e)
        {
            // Same steps as the Office 365 test, but it refreshes with EmailType.Gmail and shows
            // TokenRefreshFailedMessage when a refresh returns null.
            try
            {
                if (string.IsNullOrEmpty(this.SavedTokens?.AccessToken))
                {
                    XtraMessageBox.Show(TextResource.OAuthTokenMissing, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // Only an Office 365 radio combined with a host field that parses as an email
                // address counts as a mismatch here.
                if (this.RadioOffice365.Checked && this.SmtpHostEdit.Text.IsValidEmailAddress())
                {
                    XtraMessageBox.Show(TextResource.AccountTypeMismatch, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                this.LoadSMTPSettings();
                while (DateTime.Now > this.SavedTokens.ExpiresOn)
                {
                    OAuthTokens result = (OAuthTokens)this.AuthManager.AuthenticateAccount(EmailType.Gmail, this.SavedTokens.RefreshToken);
                    if (result == null)
                    {
                        XtraMessageBox.Show(TextResource.TokenRefreshFailedMessage, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    this.SavedTokens = result;
                    this.LoadSMTPSettings();
                }

                if (this.MailEngine.TestConnection())
                {
                    XtraMessageBox.Show(TextResource.EmailTestSuccessfullMessage, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    XtraMessageBox.Show(TextResource.EmailTestFailedMessage, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    ActMailmerge.Logging.Logger.Instance.Log($"{this.MailEngine.AccountType}: {this.MailEngine.SmtpHost}", ActMailmerge.Logging.LogLevel.Info);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Keeps the visible tab in step with the account-type radios, using the same SMTP, Google,
        /// Office 365 order as LoadSMTPSettings; if no radio is checked, the tab is left unchanged.
        /// </summary>
        private void rbSMTP_CheckedChanged(object sender, EventArgs e)
        {
            if (this.RadioSmtp.Checked)
            {
                this.SettingsTabs.SelectedTabPage = this.SmtpTabPage;
            }
            else if (this.RadioGoogle.Checked)
            {
                this.SettingsTabs.SelectedTabPage = this.GoogleTabPage;
            }
            else if (this.RadioOffice365.Checked)
            {
                // DdocCKNWvS is the tab shown for the Office 365 account type.
                this.SettingsTabs.SelectedTabPage = this.DdocCKNWvS;
            }
        }

        protected override void Dispose(bool disposing)
        {
            switch (disposing)
            {
                case true:
                    // Components is disposed only on an explicit dispose (disposing is true) and
                    // only when it is not null; base.Dispose then runs in every case.
                    switch (this.Components)
                    {
                        case null:
                            break;
                        default:
                            this.Components.Dispose();
                            break;
                    }
                    break;
            }
            base.Dispose(disposing);
        }
    }
}
