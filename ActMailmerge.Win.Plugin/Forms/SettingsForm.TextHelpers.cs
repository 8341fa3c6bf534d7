/*
 * Static helpers on the settings form, each wrapping one step behind object-typed parameters. They
 * read localized captions from Strings, and cast a passed object to a DevExpress or WinForms
 * control to get or set its text, checked state or spin value. They also copy fields between a
 * ConfigItem and an EmailEngine, and forward calls to ConfigManager, OAuthManager, Logger and the
 * Act application. The parameter and return types line up for chaining: a ConfigItem port can go
 * through ToDecimal into a SpinEdit and come back through GetSpinEditValue and DecimalToInt. No
 * state is kept, and every object argument is cast at the call, so an object of the wrong kind
 * throws InvalidCastException instead of being ignored.
 */
using Act.Framework;
using Act.UI;
using ActMailmerge.Core;
using ActMailmerge.Core.Configuration;
using ActMailmerge.Core.OAuth;
using ActMailmerge.Localization;
using ActMailmerge.Logging;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraWaitForm;
using System;
using System.Windows.Forms;
namespace ActMailmerge.Win.Plugin.Forms
{
    public partial class SettingsForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Forwards to AppBootstrap.Bootstrapper.Warmup with nothing passed in or returned; any
        /// exception it raises reaches the caller unhandled.
        /// </summary>
        internal static void InvokeStartupHook()
        {
            AppBootstrap.Bootstrapper.Warmup();
        }
        /// <summary>
        /// Hands out ActApplication.Instance as object; GetActFramework casts it back, starting the
        /// chain GetActFramework, then GetCurrentDatabase or GetCurrentUser, then GetUserId.
        /// </summary>
        internal static object GetApplicationInstance()
        {
            return ActApplication.Instance;
        }
        internal static bool AlwaysTrue()
        {
            return true;
        }
        internal static bool AlwaysFalse()
        {
            return false;
        }
        /// <summary>
        /// Takes DefaultBoolean rather than bool, so Default can be passed through to ShowTabHeader
        /// as well as True and False.
        /// </summary>
        internal static void SetTabHeaderVisibility(object tabControl, DefaultBoolean value)
        {
            ((XtraTabControl)tabControl).ShowTabHeader = value;
        }
        /// <summary>
        /// Getters like this return a Strings property unchanged as object. SetControlText and the
        /// caption setters cast it back to string.
        /// </summary>
        internal static object GetGeneralSettingsText()
        {
            return Strings.EmailSettings_LoadStrings_General_Settings;
        }
        /// <summary>
        /// The string cast lets null through but throws InvalidCastException for any other
        /// non-string object, such as a boxed number.
        /// </summary>
        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }
        internal static object GetAuthenticationSettingsText()
        {
            return Strings.EmailSettings_LoadStrings_Authentication_Settings;
        }
        internal static object GetSaveCaption()
        {
            return Strings.CAPTION_SAVE;
        }
        internal static object GetCancelCaption()
        {
            return Strings.CAPTION_CANCEL;
        }
        internal static object GetFullNameLabel()
        {
            return Strings.EmailSettings_LoadStrings_Full_Name;
        }
        internal static object GetEmailAddressLabel()
        {
            return Strings.EmailSettings_LoadStrings_Email_Address;
        }
        internal static object GetGoogleLabel()
        {
            return Strings.EmailSettings_LoadStrings_Google;
        }
        internal static object GetMicrosoftLabel()
        {
            return Strings.EmailSettings_LoadStrings_Microsoft;
        }
        internal static object GetSmtpLabel()
        {
            return Strings.EmailSettings_LoadStrings_SMTP;
        }
        internal static object GetSmtpServerLabel()
        {
            return Strings.EmailSettings_LoadStrings_SMTP_Server;
        }
        internal static object GetTestConnectionLabel()
        {
            return Strings.EmailSettings_LoadStrings_Test_Connection;
        }
        internal static object GetPortLabel()
        {
            return Strings.EmailSettings_LoadStrings_Port;
        }
        internal static object GetUsernameLabel()
        {
            return Strings.EmailSettings_LoadStrings_Username;
        }
        /// <summary>
        /// A CheckEdit keeps its caption on its repository item. This returns Properties for
        /// SetCheckEditCaption, which casts it to BaseRepositoryItemCheckEdit.
        /// </summary>
        internal static object GetCheckEditProperties(object checkEdit)
        {
            return ((CheckEdit)checkEdit).Properties;
        }
        internal static object GetTlsLabel()
        {
            return Strings.EmailSettings_LoadStrings_TLS;
        }
        internal static void SetCheckEditCaption(object properties, object caption)
        {
            ((BaseRepositoryItemCheckEdit)properties).Caption = (string)caption;
        }
        internal static object GetSslLabel()
        {
            return Strings.EmailSettings_LoadStrings_SSL;
        }
        internal static object GetPasswordLabel()
        {
            return Strings.EmailSettings_LoadStrings_Password;
        }
        internal static object GetNoneLabel()
        {
            return Strings.EmailSettings_LoadStrings_None;
        }
        internal static object GetEncryptionLabel()
        {
            return Strings.EmailSettings_LoadStrings_Encryption;
        }
        internal static object GetMicrosoftSignInText()
        {
            return Strings.EmailSettings_LoadStrings_Sign_in_with_your_Microsoft_account;
        }
        internal static object GetPleaseWaitText()
        {
            return Strings.GenericMerge_LoadStrings_Please_wait___;
        }
        /// <summary>
        /// ProgressPanel holds Caption and Description separately; this helper and
        /// SetProgressPanelDescription each set only one of them.
        /// </summary>
        internal static void SetProgressPanelCaption(object panel, object caption)
        {
            ((ProgressPanel)panel).Caption = (string)caption;
        }
        internal static object GetGoogleSignInText()
        {
            return Strings.EmailSettings_LoadStrings_Sign_in_with_your_Google_account;
        }
        internal static object GetSelectAccountTypeText()
        {
            return Strings.EmailSettings_LoadStrings_Please_select_your_email_account_type;
        }
        internal static object GetEmailSettingsTitle()
        {
            return Strings.ActMailmergePlugin_Init_Email_Settings;
        }
        internal static void SetProgressPanelDescription(object panel, object description)
        {
            ((ProgressPanel)panel).Description = (string)description;
        }
        internal static object GetLoggerInstance()
        {
            return Logger.Instance;
        }
        /// <summary>
        /// Only Message is returned; the stack trace and any inner exceptions are not carried
        /// along.
        /// </summary>
        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }
        /// <summary>
        /// The caller must pass the object from GetLoggerInstance or another Logger, since anything
        /// else fails the cast before Log runs.
        /// </summary>
        internal static void WriteLogEntry(object logger, object message, LogLevel level)
        {
            ((Logger)logger).Log((string)message, level);
        }
        internal static object GetActFramework(object application)
        {
            return ((ActApplication)application).ActFramework;
        }
        internal static object GetCurrentDatabase(object framework)
        {
            return ((ActFramework)framework).CurrentDatabase;
        }
        internal static object GetCurrentUser(object framework)
        {
            return ((ActFramework)framework).CurrentUser;
        }
        /// <summary>
        /// Returns the Guid ID of an Act user. A null user gives NullReferenceException, and an
        /// object of any other type throws on the cast.
        /// </summary>
        internal static Guid GetUserId(object user)
        {
            return ((Act.Framework.Users.User)user).ID;
        }
        /// <summary>
        /// OAuthManager.LoadConfig here and ConfigManager.LoadConfig below belong to different
        /// managers. Both results come back as object without being inspected.
        /// </summary>
        internal static object LoadOAuthConfig(object manager)
        {
            return ((OAuthManager)manager).LoadConfig();
        }
        internal static object LoadStoredConfig(object manager)
        {
            return ((ConfigManager)manager).LoadConfig();
        }
        /// <summary>
        /// Each GetConfig helper reads one ConfigItem property with no validation or defaulting, so
        /// a null string stored in the config comes back as null.
        /// </summary>
        internal static object GetConfigFullName(object config)
        {
            return ((ConfigItem)config).FullName;
        }
        internal static object GetConfigEmailAddress(object config)
        {
            return ((ConfigItem)config).EmailAddress;
        }
        internal static object GetConfigSmtpServer(object config)
        {
            return ((ConfigItem)config).SMTPServer;
        }
        internal static object GetConfigSmtpUsername(object config)
        {
            return ((ConfigItem)config).SMTPUsername;
        }
        internal static object GetConfigSmtpPassword(object config)
        {
            return ((ConfigItem)config).SMTPPassword;
        }
        internal static int GetConfigPort(object config)
        {
            return ((ConfigItem)config).Port;
        }
        /// <summary>
        /// Widening int to decimal is exact: a port of 465 becomes 465m, the type SpinEdit.Value
        /// takes.
        /// </summary>
        internal static decimal ToDecimal(int value)
        {
            return value;
        }
        internal static void SetSpinEditValue(object spinEdit, decimal value)
        {
            ((SpinEdit)spinEdit).Value = value;
        }
        internal static bool GetConfigUseSsl(object config)
        {
            return ((ConfigItem)config).UseSSL;
        }
        internal static void SetCheckEditChecked(object checkEdit, bool value)
        {
            ((CheckEdit)checkEdit).Checked = value;
        }
        internal static bool GetConfigUseTls(object config)
        {
            return ((ConfigItem)config).UseTLS;
        }
        /// <summary>
        /// Returns the configuration EmailType. The engine takes a different enum, EmailAccountType
        /// (see SetEngineEmailType), so this value cannot be handed to it directly.
        /// </summary>
        internal static EmailType GetConfigEmailType(object config)
        {
            return ((ConfigItem)config).EmailType;
        }
        /// <summary>
        /// This is a WinForms RadioButton, not a DevExpress editor. With the default AutoCheck,
        /// checking it clears the other radio buttons sharing its parent, so setting false is not
        /// needed to switch the selection.
        /// </summary>
        internal static void SetRadioButtonChecked(object radioButton, bool value)
        {
            ((RadioButton)radioButton).Checked = value;
        }
        /// <summary>
        /// MessageBox.Show blocks until the user dismisses the box, then returns the DialogResult
        /// of the button pressed for the caller to branch on.
        /// </summary>
        internal static DialogResult ShowMessage(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show((string)text, (string)caption, buttons, icon);
        }
        internal static object GetControlText(object control)
        {
            return ((Control)control).Text;
        }
        /// <summary>
        /// The SetConfig helpers mirror the getters above, each assigning one ConfigItem property.
        /// Nothing is written to storage until SaveConfigItem is called.
        /// </summary>
        internal static void SetConfigFullName(object config, object value)
        {
            ((ConfigItem)config).FullName = (string)value;
        }
        internal static void SetConfigEmailAddress(object config, object value)
        {
            ((ConfigItem)config).EmailAddress = (string)value;
        }
        internal static void SetConfigSmtpServer(object config, object value)
        {
            ((ConfigItem)config).SMTPServer = (string)value;
        }
        internal static void SetConfigSmtpUsername(object config, object value)
        {
            ((ConfigItem)config).SMTPUsername = (string)value;
        }
        internal static void SetConfigSmtpPassword(object config, object value)
        {
            ((ConfigItem)config).SMTPPassword = (string)value;
        }
        internal static decimal GetSpinEditValue(object spinEdit)
        {
            return ((SpinEdit)spinEdit).Value;
        }
        /// <summary>
        /// The explicit decimal-to-int conversion truncates toward zero, so 587.9m gives 587. It
        /// throws OverflowException for values outside int range, in any checked context.
        /// </summary>
        internal static int DecimalToInt(decimal value)
        {
            return (int)value;
        }
        internal static void SetConfigPort(object config, int value)
        {
            ((ConfigItem)config).Port = value;
        }
        internal static bool GetCheckEditChecked(object checkEdit)
        {
            return ((CheckEdit)checkEdit).Checked;
        }
        internal static void SetConfigUseSsl(object config, bool value)
        {
            ((ConfigItem)config).UseSSL = value;
        }
        internal static void SetConfigUseTls(object config, bool value)
        {
            ((ConfigItem)config).UseTLS = value;
        }
        internal static bool GetRadioButtonChecked(object radioButton)
        {
            return ((RadioButton)radioButton).Checked;
        }
        internal static void SetConfigEmailType(object config, EmailType value)
        {
            ((ConfigItem)config).EmailType = value;
        }
        /// <summary>
        /// Returns SaveConfig's boolean unchanged; any exception it throws is not caught here.
        /// </summary>
        internal static bool SaveConfigItem(object manager, object config)
        {
            return ((ConfigManager)manager).SaveConfig((ConfigItem)config);
        }
        /// <summary>
        /// On a form shown with ShowDialog, a DialogResult other than None ends the modal loop and
        /// hides the form. CloseForm below calls Close directly instead.
        /// </summary>
        internal static void SetFormDialogResult(object form, DialogResult value)
        {
            ((Form)form).DialogResult = value;
        }
        internal static void CloseForm(object form)
        {
            ((Form)form).Close();
        }
        /// <summary>
        /// Each SetEngine helper assigns one EmailEngine property and nothing more.
        /// ReloadSmtpSettings and the test methods are separate calls.
        /// </summary>
        internal static void SetEngineEmailAddress(object engine, object value)
        {
            ((ActMailmerge.Core.EmailEngine)engine).EmailAddress = (string)value;
        }
        internal static void SetEngineSmtpHost(object engine, object value)
        {
            ((ActMailmerge.Core.EmailEngine)engine).SMTPHost = (string)value;
        }
        internal static void SetEngineSmtpPort(object engine, int value)
        {
            ((ActMailmerge.Core.EmailEngine)engine).SMTPPort = value;
        }
        internal static void SetEngineUseSsl(object engine, bool value)
        {
            ((ActMailmerge.Core.EmailEngine)engine).UseSSL = value;
        }
        internal static void SetEngineUseTls(object engine, bool value)
        {
            ((ActMailmerge.Core.EmailEngine)engine).UseTLS = value;
        }
        internal static void SetEngineSmtpUsername(object engine, object value)
        {
            ((ActMailmerge.Core.EmailEngine)engine).SMTPUsername = (string)value;
        }
        internal static void SetEngineSmtpPassword(object engine, object value)
        {
            ((ActMailmerge.Core.EmailEngine)engine).SMTPPassword = (string)value;
        }
        internal static void ReloadSmtpSettings(object engine)
        {
            ((ActMailmerge.Core.EmailEngine)engine).ReloadSMTPSettings();
        }
        /// <summary>
        /// Yields only true or false; failure details are read separately through
        /// GetEngineLastError.
        /// </summary>
        internal static bool TestEngineSmtpConnection(object engine)
        {
            return ((ActMailmerge.Core.EmailEngine)engine).TestSMTPConnection();
        }
        internal static object GetUnableToConnectMessage()
        {
            return Strings.UnableToConnectToTheSMTPServer;
        }
        /// <summary>
        /// LastError is returned as object, without the string cast the setters use.
        /// </summary>
        internal static object GetEngineLastError(object engine)
        {
            return ((ActMailmerge.Core.EmailEngine)engine).LastError;
        }
        internal static bool TestEngineCredentials(object engine)
        {
            return ((ActMailmerge.Core.EmailEngine)engine).TestSMTPCredential();
        }
        internal static object GetInvalidCredentialsMessage()
        {
            return Strings.InvalidUsernameAndOrPassword;
        }
        internal static object GetTestSuccessfulMessage()
        {
            return Strings.EmailSettings_btnTestGoogle_Click_Test_successful_;
        }
        internal static void BringControlToFront(object control)
        {
            ((Control)control).BringToFront();
        }
        internal static void SetControlVisible(object control, bool value)
        {
            ((Control)control).Visible = value;
        }
        /// <summary>
        /// Forwards to CancelOAuth. It returns nothing, so the caller cannot tell whether a flow
        /// was actually running.
        /// </summary>
        internal static void CancelOAuthFlow(object manager)
        {
            ((OAuthManager)manager).CancelOAuth();
        }
        internal static void SetEngineEmailFrom(object engine, object value)
        {
            ((ActMailmerge.Core.EmailEngine)engine).EmailFrom = (string)value;
        }
        /// <summary>
        /// Takes ActMailmerge.Core.EmailAccountType, not the configuration EmailType that
        /// SetConfigEmailType uses.
        /// </summary>
        internal static void SetEngineEmailType(object engine, ActMailmerge.Core.EmailAccountType value)
        {
            ((ActMailmerge.Core.EmailEngine)engine).EmailType = value;
        }
        internal static object GetTokensAccessToken(object tokens)
        {
            return ((OAuthTokens)tokens).AccessToken;
        }
        internal static void SetEngineOAuthAccessToken(object engine, object value)
        {
            ((ActMailmerge.Core.EmailEngine)engine).OAuthAccessToken = (string)value;
        }
        /// <summary>
        /// Reads the same OAuthTokens.AccessToken property as GetTokensAccessToken; both throw on
        /// the cast if given anything but OAuthTokens.
        /// </summary>
        internal static object GetStoredAccessToken(object tokens)
        {
            return ((OAuthTokens)tokens).AccessToken;
        }
        /// <summary>
        /// Null text returns true. Whitespace such as "  " counts as text here, but as empty in
        /// IsNullOrWhiteSpaceText.
        /// </summary>
        internal static bool IsNullOrEmptyText(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }
        internal static object GetFinishAuthorizationMessage()
        {
            return Strings.PleaseFinishTheAuthorizationProcessBeforeAttemptingToSendATestEmail;
        }
        internal static bool IsNullOrWhiteSpaceText(object text)
        {
            return string.IsNullOrWhiteSpace((string)text);
        }
        internal static object GetEnterEmailAddressMessage()
        {
            return Strings.PleaseEnterYourMicrosoftEmailAddressBeforeExitingThisPage;
        }
        /// <summary>
        /// Local time carrying its UTC offset. IsAfter compares DateTimeOffset values by instant,
        /// so the offset does not skew a comparison with ExpiryTime.
        /// </summary>
        internal static DateTimeOffset GetCurrentTime()
        {
            return System.DateTimeOffset.Now;
        }
        internal static DateTimeOffset GetTokensExpiryTime(object tokens)
        {
            return ((OAuthTokens)tokens).ExpiryTime;
        }
        /// <summary>
        /// Strictly greater, so equal instants return false. For example, 10:00+00:00 and
        /// 12:00+02:00 are the same moment and yield false in either order.
        /// </summary>
        internal static bool IsAfter(System.DateTimeOffset first, System.DateTimeOffset second)
        {
            return first > second;
        }
        internal static object GetTokensRefreshToken(object tokens)
        {
            return ((OAuthTokens)tokens).RefreshToken;
        }
        /// <summary>
        /// Passes the configuration EmailType and the refresh token, cast to string, to
        /// RefreshAndSaveTokens. Its result is returned as object without being examined.
        /// </summary>
        internal static object RefreshAndSaveOAuthTokens(object manager, ActMailmerge.Core.Configuration.EmailType emailType, object refreshToken)
        {
            return ((OAuthManager)manager).RefreshAndSaveTokens(emailType, (string)refreshToken);
        }
        internal static object GetTokenRefreshFailedMessage2()
        {
            return Strings.AuthortizationTokensCouldNotBeRefreshedPleaseReAuthorizeAndTryAgain;
        }
        /// <summary>
        /// Returns SendTestEmail's boolean. Failure details, if any, come from GetEngineLastError,
        /// not from this result.
        /// </summary>
        internal static bool SendEngineTestEmail(object engine)
        {
            return ((ActMailmerge.Core.EmailEngine)engine).SendTestEmail();
        }
        internal static object GetTestEmailFailedMessage()
        {
            return Strings.TheTestEmailWasNotSentPleaseCheckTheLogFileForMoreDetails;
        }
    }
}
