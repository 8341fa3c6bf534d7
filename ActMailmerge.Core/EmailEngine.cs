/*
 * Sends mail-merge messages by one of three routes picked by EmailType: SMTP through a Chilkat
 * MailMan, the Microsoft Graph sendMail endpoint, or the Gmail API send endpoint. Callers set the
 * connection properties and then call ReloadSMTPSettings, which copies them onto the MailMan. The
 * REST senders read the OAuth token back from the MailMan, so that call has to come before any
 * send. SendEmailToContact rebuilds a saved .eml with CSS moved inline and images linked by
 * Content-ID, sends it through SendMailInternal, saves the sent copy under the temp folder and
 * returns its plain text. A static HttpClient carries every REST call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Net.Http;
using System.Net.Http.Headers;
using Chilkat;
using DevExpress.XtraRichEdit;
using Stream = System.IO.Stream;
using Task = System.Threading.Tasks.Task;
using System.Diagnostics;
using ActMailmerge.Logging;
using DevExpress.XtraRichEdit.API.Native;
using System.Data;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Net;

namespace ActMailmerge.Core
{
    /// <summary>
    /// Holds one MailMan per engine, which Dispose releases; the HttpClient is shared by all
    /// engines.
    /// </summary>
    public class EmailEngine : IDisposable
    {
        /// <summary>
        /// One static client serves every REST request from every engine, so connections are reused
        /// instead of opened per call.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient();

        /// <summary>
        /// Holds the SMTP settings and the OAuth2 token copied in by ReloadSMTPSettings;
        /// SendOfficeEmailAsync and SendGmailEmailAsync take their bearer token from here, not from
        /// OAuthAccessToken.
        /// </summary>
        private Chilkat.MailMan _mail;

        private readonly string _databaseName;
        private readonly string _tempFolder;
        private readonly Guid _currentUserId;

        /// <summary>
        /// XML text from the mail component describing its most recent call, added to the SMTP
        /// error messages below.
        /// </summary>
        public string LastError => _mail.LastErrorXml;
        public string EmailFrom { get; set; }
        public string EmailAddress { get; set; }
        public string SMTPHost { get; set; }
        public int SMTPPort { get; set; }
        public string SMTPUsername { get; set; }
        public string SMTPPassword { get; set; }
        public bool UseSSL { get; set; }
        public bool UseTLS { get; set; }
        public EmailAccountType EmailType { get; set; }
        /// <summary>
        /// Reaches the senders only after ReloadSMTPSettings copies it onto the MailMan;
        /// PerformOAuthTest reads it directly.
        /// </summary>
        public string OAuthAccessToken { get; set; }

        /// <summary>
        /// Only the account type is set here; host, credentials and token come through the
        /// properties and ReloadSMTPSettings.
        /// </summary>
        public EmailEngine(EmailAccountType emailType, string databaseName, Guid currentUserId, string tempFolder)
        {
            try
            {
                _mail = new Chilkat.MailMan();

                _mail.UnlockComponent("CHILKAT_UNLOCK_CODE");

                EmailType = emailType;
            }
            catch (Exception ex)
            {
                throw new Exception("Error during MailProcessor initialization. Is mail component unlocked? = " + _mail.IsUnlocked().ToString() + " --- " + ex.Message, ex);
            }

            // These three values build the folder path where SendEmailToContact saves each sent
            // message.
            _databaseName = databaseName;
            _currentUserId = currentUserId;
            _tempFolder = tempFolder;
        }

        /// <summary>
        /// The MailMan keeps whatever the last call gave it, so this must run again after any
        /// property changes. For Microsoft and Google the host, port 587 and STARTTLS are fixed and
        /// EmailAddress is the login, so SMTPHost, SMTPPort, SMTPPassword and the SSL flags are
        /// ignored.
        /// </summary>
        public void ReloadSMTPSettings()
        {
            if (EmailType == EmailAccountType.Smtp)
            {
                _mail.SmtpUsername = SMTPUsername;
                _mail.SmtpPassword = SMTPPassword;
                _mail.SmtpHost = SMTPHost;
                _mail.SmtpPort = SMTPPort;
                _mail.SmtpSsl = UseSSL;
                _mail.StartTLS = UseTLS;
            }
            else if (EmailType == EmailAccountType.Microsoft)
            {
                _mail.OAuth2AccessToken = OAuthAccessToken;
                _mail.SmtpUsername = EmailAddress;
                _mail.SmtpHost = "smtp.office365.com";
                _mail.SmtpPort = 587;
                _mail.StartTLS = true;
            }
            else if (EmailType == EmailAccountType.Google)
            {
                _mail.OAuth2AccessToken = OAuthAccessToken;
                _mail.SmtpUsername = EmailAddress;
                _mail.SmtpHost = "smtp.gmail.com";
                _mail.SmtpPort = 587;
                _mail.StartTLS = true;
            }

            if (string.IsNullOrWhiteSpace(EmailFrom))
            {
                EmailFrom = EmailAddress;
            }
        }

        /// <summary>
        /// Checks only that the configured host and port accept a connection, through the MailMan
        /// whatever the account type.
        /// </summary>
        public bool TestSMTPConnection()
        {
            return _mail.VerifySmtpConnection();
        }

        /// <summary>
        /// Sends a real message to the account's own address. It calls the MailMan directly, not
        /// SendMailInternal, so OAuth accounts are tested over SMTP with the OAuth2 token.
        /// </summary>
        public bool TestSMTPCredential()
        {
            Email email = new Email();
            email.AddTo(EmailAddress, EmailAddress);
            email.FromAddress = EmailAddress;
            email.Subject = Localization.Strings.EmailEngine_TestSMTPCredential_Test_Email;
            email.Body = Localization.Strings.EmailEngine_TestSMTPCredential_This_is_a_test_email__If_you_see_this_message__your_email_server_settings_are_correct_;

            return _mail.SendEmail(email);
        }

        /// <summary>
        /// On success it returns the saved .eml path and sets textBody to the plain text of the
        /// HTML body. Every failure is rethrown wrapped, and textBody is then undefined to the
        /// caller. lstCC and lstBCC must not be null; attachments may be.
        /// </summary>
        public string SendEmailToContact(string returnFileName, List<string> lstRecipient, List<string> lstCC, List<string> lstBCC, string subject, string MessageFile, bool changeReplyTo, string replyToAddress, out string textBody, List<string> attachments)
        {
            Email email = null;
            Email email2 = null;

            Stopwatch stopwatch = Stopwatch.StartNew();
            try
            {
                if (lstRecipient == null ||
                    lstRecipient.Count == 0)
                {
                    throw new Exception("Please add at least one email recipient.");
                }

                using (email = new Chilkat.Email())
                {
                    // The loaded message serves only as a source: its plain text, HTML and related
                    // parts are copied into email2, which is the one actually sent.
                    email.LoadEml(MessageFile);
                    email.Body = email.GetPlainTextBody();
                    email.Subject = subject;
                    email.From = EmailFrom + "<" + EmailAddress + ">";

                    List<EmailData> lstEmailData = new List<EmailData>();

                    // Copies each related part's bytes, content type and the last path segment of
                    // its content location, before email2 is built.
                    for (int i = 0; i < email.NumRelatedItems; i++)
                    {
                        try
                        {
                            EmailData emailData = new EmailData();

                            emailData.Data = email.GetRelatedData(i);
                            emailData.ContentType = email.GetRelatedContentType(i);
                            emailData.FileName = email.GetRelatedContentLocation(i);
                            int lastPos = emailData.FileName.LastIndexOf('/');
                            // Keeps the text after the last '/': "images/logo" gives lastPos 6 and
                            // Substring(7, 4) = "logo". With no '/', lastPos is -1 and the whole
                            // name is kept.
                            emailData.FileName = emailData.FileName.Substring(lastPos + 1, emailData.FileName.Length - lastPos - 1);

                            lstEmailData.Add(emailData);
                        }
                        catch
                        {
                            // A related item that fails is skipped; the items after it are still
                            // carried over.
                            continue;
                        }
                    }

                    using (email2 = new Chilkat.Email())
                    {
                        string body = email.GetHtmlBody();

                        StringReader stringReader = new StringReader(body);

                        bool styleStart = false;

                        Dictionary<string, string> lstStyles = new Dictionary<string, string>();
                        // Reads the HTML line by line with tabs removed and gathers rules only
                        // between a line exactly equal to the opening style tag and the closing
                        // "</style>" line. If the opening tag differs at all, no styles are
                        // collected.
                        if (body.Contains("</style>"))
                        {
                            while (true)
                            {
                                try
                                {
                                    string str = stringReader.ReadLine();
                                    if (str == null)
                                    {
                                        break;
                                    }
                                    str = str.Replace("\t", "");
                                    if (styleStart)
                                    {
                                        if (str == "</style>")
                                        {
                                            break;
                                        }

                                        // For ".p1{color:red;}" the '{' is at index 3, so the key
                                        // is Substring(1, 2) = "p1" and the value is Substring(4,
                                        // 10) = "color:red;", dropping the trailing '}'. A line
                                        // without '{' makes Substring throw, and a repeated key
                                        // makes Add throw; the empty catch skips such lines and
                                        // reading goes on.
                                        string key = str.Substring(1, str.IndexOf("{") - 1);
                                        string value = str.Substring(str.IndexOf("{") + 1, str.Length - str.IndexOf("{") - 2);
                                        lstStyles.Add(key, value);
                                    }
                                    else if (str == "<style type=\"text/css\">")
                                    {
                                        styleStart = true;
                                    }
                                }
                                catch
                                {

                                }
                            }
                        }

                        // Moves each rule inline by replacing the exact text class="p1" with
                        // style="color:red;". A class attribute naming several classes does not
                        // match and stays as it is.
                        foreach (var item in lstStyles)
                        {
                            body = body.Replace("class=\"" + item.Key + "\"", "style=\"" + item.Value + "\"");
                        }

                        // Removes the empty style attributes left by rules that had no
                        // declarations.
                        body = body.Replace("style=\"\"", "");

                        // A source such as src="logo" becomes src="cid:logo", which matches the
                        // Content-ID <logo> given to the image part of the same name below.
                        body = body.Replace("<img src=\"", "<img src=\"cid:");

                        email2.AddPlainTextAlternativeBody(email.GetPlainTextBody());

                        string currentString = "";
                        string finalString = "";
                        for (int i = 0; i < body.Length; i++)
                        {
                            currentString += body[i].ToString();
                            if (currentString == Environment.NewLine)
                            {
                                finalString += currentString;
                                currentString = "";
                            }
                            if (currentString.Length > 78)
                            {
                                if (body[i] == '>' || body[i] == '<')
                                {
                                    finalString += currentString + "=" + Environment.NewLine;
                                    currentString = "";
                                }
                            }
                        }
                        finalString += currentString;

                        // The HTML alternative is the body with styles inlined and image links
                        // rewritten.
                        email2.AddHtmlAlternativeBody(body);
                        email2.AddHeaderField("Content-Transfer-Encoding", "base64");

                        foreach (var item in lstEmailData)
                        {
                            // Only parts with a name and a content type containing "image" are
                            // carried over. Each is stored as name + ".png" with the headers set
                            // to image/png. AddRelatedData2 appends, so the new part is at
                            // NumRelatedItems - 1.
                            if (!string.IsNullOrEmpty(item.FileName) && item.ContentType.Contains("image"))
                            {
                                email2.AddRelatedData2(item.Data, item.FileName + ".png");
                                int index = email2.NumRelatedItems - 1;
                                email2.AddRelatedHeader(index, "Content-ID", "<" + item.FileName + ">");
                                email2.AddRelatedHeader(index, "Content-Description", item.FileName);
                                email2.AddRelatedHeader(index, "Content-Disposition", "inline; filename=" + "\"" + item.FileName + "\"");
                                email2.AddRelatedHeader(index, "Content-Type", "image/png");
                            }
                        }

                        email2.Subject = subject;
                        email2.From = EmailFrom + "<" + EmailAddress + ">";
                        // Keeps the Bcc header in the generated MIME, which the Graph and Gmail
                        // routes send as it stands.
                        email2.UncommonOptions = "UseBccHeader";

                        if (changeReplyTo)
                        {
                            email2.ReplyTo = replyToAddress;
                        }

                        // Each address also serves as its own display name.
                        foreach (var item in lstRecipient)
                        {
                            email2.AddTo(item, item);
                        }
                        foreach (var item in lstCC)
                        {
                            email2.AddCC(item, item);
                        }
                        foreach (var item in lstBCC)
                        {
                            email2.AddBcc(item, item);
                        }

                        if (attachments != null)
                        {
                            foreach (var item in attachments)
                            {
                                // A file that cannot be attached stops the send.
                                if (email2.AddFileAttachment(item) == null)
                                {
                                    throw new Exception("Unable to attach " + item);
                                }
                            }
                        }

                        bool success = SendMailInternal(email2);

                        if (!success)
                        {
                            textBody = "";
                            throw new Exception("Mail not sent.");
                        }
                        else
                        {
                            // With tempFolder "C:\t", database "Sales" and returnFileName "x", the
                            // path is C:\t\Sales\<user guid>\x.eml. An existing file of that name
                            // is deleted first.
                            string emlFile = Path.Combine(_tempFolder, string.Format("{0}\\{1}\\{2}.eml", _databaseName, _currentUserId, returnFileName));

                            if (File.Exists(emlFile))
                            {
                                File.Delete(emlFile);
                            }

                            email2.SaveEml(emlFile);

                            // The DevExpress document server parses the HTML body, and its Text
                            // gives the plain text returned through textBody.
                            using (RichEditDocumentServer wordBodyProcessor = new RichEditDocumentServer())
                            {
                                wordBodyProcessor.HtmlText = email2.Body;
                                textBody = wordBodyProcessor.Text;
                            }
                            return emlFile;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Wraps every failure, including the missing-recipient check, and uses
                // ex.ToString() so the message carries the inner stack trace.
                throw new Exception("Error sending email. " + ex.ToString(), ex);
            }
            finally
            {
                stopwatch.Stop();
                email = null;
                email2 = null;
            }
        }

        /// <summary>
        /// Chooses the route by EmailType. The REST senders run on Task.Run and .Result blocks
        /// until they finish. Their exceptions come back as an AggregateException, which is why
        /// SendAttachmentEmail and SendTestEmail rethrow InnerException for non-SMTP accounts.
        /// </summary>
        private bool SendMailInternal(Email email)
        {
            switch (EmailType)
            {
                case EmailAccountType.Google:
                    {
                        return Task.Run(async () => { return await SendGmailEmailAsync(email); }).Result;
                    }
                case EmailAccountType.Microsoft:
                    {
                        return Task.Run(async () => { return await SendOfficeEmailAsync(email); }).Result;
                    }
                default:
                    {
                        return _mail.SendEmail(email);
                    }
            }
        }

        /// <summary>
        /// Posts the whole MIME message, base64-encoded as text/plain, to Graph sendMail. It
        /// returns true on any 2xx status and otherwise throws with the response body, so it never
        /// returns false.
        /// </summary>
        private async Task<bool> SendOfficeEmailAsync(Email email)
        {
            string responseBody = "";

            string url = "https://graph.microsoft.com/v1.0/me/sendMail";

            Chilkat.StringBuilder sb = new Chilkat.StringBuilder();
            email.GetMimeSb(sb);
            // Replaces the builder's contents with the base64 of the UTF-8 MIME text.
            sb.Encode("base64", "utf-8");

            using (HttpRequestMessage request = new HttpRequestMessage())
            {
                //  When making a request to Outlook REST API, you must pass your
                //  token in the Authorization header, with the word Bearer followed
                //  by the token.
                request.Headers.Add("Accept", "application/json");
                request.Headers.Add("Authorization", "Bearer " + _mail.OAuth2AccessToken);
                request.Method = HttpMethod.Post;
                request.RequestUri = new Uri(url);
                request.Content = new StringContent(sb.ToString(), System.Text.Encoding.UTF8, "text/plain");

                HttpResponseMessage response = await _httpClient.SendAsync(request);

                responseBody = await response.Content.ReadAsStringAsync();

                if (response.IsSuccessStatusCode)
                {
                    return true;
                }
            }

            throw new Exception("Error sending email. " + responseBody);
        }

        /// <summary>
        /// Sends one plain-text message with one attachment to a single address. On success it
        /// saves a copy in the system temp folder named after the attachment: "report.pdf" gives
        /// report.pdf.eml. It returns "" only when an SMTP send reports failure, since the REST
        /// routes throw instead.
        /// </summary>
        public string SendAttachmentEmail(string to, string subject, string body, string attachment)
        {
            try
            {
                Chilkat.Email email = new Chilkat.Email();

                email.From = EmailFrom + "<" + EmailAddress + ">";
                email.Subject = subject;
                email.AddTo(to, to);
                email.Body = body;

                if (email.AddFileAttachment(attachment) == null)
                {
                    throw new Exception("Unable to attach " + attachment);
                }

                //  Send the email
                bool success = SendMailInternal(email);

                if (success)
                {
                    string emlPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(attachment) + ".eml");

                    email.SaveEml(emlPath);

                    return emlPath;
                }
            }
            catch (Exception ex)
            {
                // For OAuth accounts the AggregateException from SendMailInternal is unwrapped so
                // the REST error reaches the caller. SMTP failures, and exceptions with no inner
                // one such as the attachment check, are wrapped with LastError.
                if (ex.InnerException != null &&
                    EmailType != EmailAccountType.Smtp)
                {
                    throw ex.InnerException;
                }
                else
                {
                     throw new Exception("Error sending email. " + LastError + " -- " + ex.Message, ex);
                }
            }

            return "";
        }

        /// <summary>
        /// Sends to the account's own address, with EmailFrom as the display name. It returns false
        /// only when an SMTP send reports failure.
        /// </summary>
        public bool SendTestEmail()
        {
            try
            {
                Chilkat.Email email = new Chilkat.Email
                {
                    From = EmailFrom + "<" + EmailAddress + ">",
                    Subject = Localization.Strings.EmailTest
                };

                // EmailFrom is the display name here and EmailAddress the recipient address.
                email.AddTo(EmailFrom, EmailAddress);
                email.SetHtmlBody(Localization.Strings.ThisIsATestEmailMessageIfYouReceivedThisMessageThenYourEmailAccountSettingsAreWorkingCorrectly);

                return SendMailInternal(email);
            }
            catch (Exception ex)
            {
                // Unwraps the same way as SendAttachmentEmail: for OAuth accounts the inner REST
                // exception is rethrown as it is.
                if (ex.InnerException != null && 
                    EmailType != EmailAccountType.Smtp)
                {
                    throw ex.InnerException;
                }
                else
                {
                    throw new Exception("Error sending email. " + LastError + " -- " + ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Copies Body into an HTML alternative, then posts the MIME as {"raw":
        /// "&lt;base64url&gt;"} to the Gmail send endpoint. Only status 200 counts as success; any
        /// other status, including other 2xx codes, throws with the response body.
        /// </summary>
        private async Task<bool> SendGmailEmailAsync(Email email)
        {
            //  The email entity must be Base64URL encoded.  This also means no padding (= at the end) is included.
            email.AddHtmlAlternativeBody(email.Body);

            Chilkat.StringBuilder sb = new Chilkat.StringBuilder();
            email.GetMimeSb(sb);
            sb.Encode("base64url", "utf-8");

            Chilkat.JsonObject json = new Chilkat.JsonObject();
            json.UpdateSb("raw", sb);

            string url = "https://www.googleapis.com/gmail/v1/users/me/messages/send?format=raw";

            string responseBody = "";
            using (HttpRequestMessage requestMessage = new HttpRequestMessage())
            {
                //  When making a request to Gmail API, you must pass your
                //  token in the Authorization header, with the word Bearer followed
                //  by the token.
                requestMessage.Headers.Add("Accept", "application/json");
                requestMessage.Headers.Add("Authorization", "Bearer " + _mail.OAuth2AccessToken);
                requestMessage.Method = HttpMethod.Post;
                requestMessage.RequestUri = new Uri(url);
                requestMessage.Content = new StringContent(json.ToString(), System.Text.Encoding.UTF8, "application/json");

                HttpResponseMessage response = await _httpClient.SendAsync(requestMessage);

                responseBody = await response.Content.ReadAsStringAsync();

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return true;
                }
            }

            throw new Exception("Error sending email. " + responseBody);
        }
        
        /// <summary>
        /// Checks the token by calling the provider's profile endpoint with OAuthAccessToken
        /// itself, so it does not need ReloadSMTPSettings first. SMTP accounts return true with no
        /// request made. On failure it logs the error and returns false.
        /// </summary>
        public async Task<bool> PerformOAuthTest()
        {
            try
            {
                if (EmailType == EmailAccountType.Microsoft)
                {
                    await GetCurrentUserEmailMicrosoft(OAuthAccessToken);
                }
                else if (EmailType == EmailAccountType.Google)
                {
                    await GetCurrentUserEmailGoogle(OAuthAccessToken);
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Instance.Log("Error in PerformOAuthTest for user " + EmailAddress + " - " + ex.Message, LogLevel.ERROR);
            }

            return false;
            
        }

        /// <summary>
        /// Only the status code is checked; the response body is not read.
        /// </summary>
        private async Task GetCurrentUserEmailMicrosoft(string accessToken)
        {
            using (HttpRequestMessage request = new HttpRequestMessage())
            {
                request.RequestUri = new Uri("https://graph.microsoft.com/v1.0/me");
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                HttpResponseMessage response = await _httpClient.SendAsync(request);

                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception("Unable to retrieve user email");
                }
            }
        }

        /// <summary>
        /// As with the Microsoft check, only the status code decides the result; the profile data
        /// is not read.
        /// </summary>
        private async Task GetCurrentUserEmailGoogle(string accessToken)
        {
            using (HttpRequestMessage request = new HttpRequestMessage())
            {
                request.RequestUri = new Uri("https://openidconnect.googleapis.com/v1/userinfo");
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                HttpResponseMessage response = await _httpClient.SendAsync(request);

                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception("Unable to retrieve user email");
                }
            }
        }

        #region IDisposable Support        
        public void Dispose()
        {
            // The shared client serves every engine, so only this engine's mail component goes.
            _mail?.Dispose();
        }
        #endregion

        /// <summary>
        /// Holds one related part copied out of the loaded message so it can be added to the
        /// rebuilt message.
        /// </summary>
        public class EmailData
        {
            public byte[] Data { get; set; }
            public string FileName { get; set; }
            public string ContentType { get; set; }
        }
    }
}
