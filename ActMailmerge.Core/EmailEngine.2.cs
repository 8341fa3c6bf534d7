/*
 * Sends mail through a Chilkat MailMan in one of three ways chosen by EmailType: plain SMTP, or
 * Microsoft and Google accounts, whose finished MIME message is posted to the Graph and Gmail HTTP
 * APIs with an OAuth bearer token. Callers construct the engine, set the public properties, then
 * call ReloadSMTPSettings before any test or send, because the MailMan only holds the host,
 * credentials and token copied in by that call. SendEmailToContact loads a saved EML template,
 * rebuilds its HTML with styles moved inline and inline images re-attached, sends it through
 * SendMailInternal, and saves a copy in the temp folder. The send methods share one MailMan
 * instance, so LastError reflects whichever MailMan call ran last.
 */
using ActMailmerge.Localization;
using Chilkat;
using DevExpress.XtraRichEdit;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace ActMailmerge.Core
{
    public class EmailEngine
    {
        #region Private Fields
        /// <summary>
        /// Shared by every send; besides SMTP settings it carries the OAuth token that the two HTTP
        /// senders read back through mail.OAuth2AccessToken.
        /// </summary>
        private MailMan mail;
        /// <summary>
        /// This field, tempPath and currentUserId are used only to build the path of the saved
        /// message copy in SendEmailToContact.
        /// </summary>
        private readonly string database;
        private readonly string tempPath;
        private readonly Guid currentUserId;
        #endregion
        #region Public Fields
        /// <summary>
        /// Reads Chilkat's error XML, so it describes MailMan calls only; failures of the HTTP
        /// senders arrive as exceptions instead.
        /// </summary>
        public string LastError => mail.LastErrorXml;

        public string EmailFrom { get; set; }
        public string EmailAddress { get; set; }
        public string SMTPHost { get; set; }
        public int SMTPPort { get; set; }
        public string SMTPUsername { get; set; }
        public string SMTPPassword { get; set; }
        public bool UseSSL { get; set; }
        public bool UseTLS { get; set; }

        public EmailAccountType EmailType { get; set; }

        public string OAuthAccessToken { get; set; }
        #endregion
        #region Ctor
        public EmailEngine(EmailAccountType emailType, string databaseName, Guid currentUserId, string tempFolder)
        {
            try
            {
                this.mail = new MailMan();
                // The component is unlocked right after construction, before any other MailMan
                // call.
                this.mail.UnlockComponent("CHILKAT_UNLOCK_CODE");
                EmailType = emailType;
            }
            catch (Exception ex)
            {
                // The unlock state is added to the message and the original exception is kept as
                // the inner exception.
                throw new Exception("Failed to instantiate the email engine: " + this.mail.IsUnlocked().ToString() + " - " + ex.Message, ex);
            }
            this.database = databaseName;
            this.tempPath = tempFolder;
            this.currentUserId = currentUserId;
        }

        /// <summary>
        /// Copies the public properties into the MailMan; call it again after changing any
        /// property. Microsoft and Google use a fixed host on port 587 with STARTTLS and
        /// EmailAddress as the user name with the token in place of a password; SMTP copies all six
        /// settings. An EmailType matching no case leaves the MailMan unchanged.
        /// </summary>
        public void ReloadSMTPSettings()
        {
            switch (EmailType)
            {
                case EmailAccountType.Microsoft:
                    this.mail.OAuth2AccessToken = this.OAuthAccessToken;
                    this.mail.SmtpUsername = EmailAddress;
                    this.mail.SmtpHost = "smtp.office365.com";
                    this.mail.SmtpPort = 587;
                    this.mail.StartTLS = true;
                    break;

                case EmailAccountType.Smtp:
                    this.mail.SmtpUsername = this.SMTPUsername;
                    this.mail.SmtpPassword = this.SMTPPassword;
                    this.mail.SmtpHost = this.SMTPHost;
                    this.mail.SmtpPort = this.SMTPPort;
                    this.mail.SmtpSsl = this.UseSSL;
                    this.mail.StartTLS = this.UseTLS;
                    break;

                case EmailAccountType.Google:
                    this.mail.OAuth2AccessToken = this.OAuthAccessToken;
                    this.mail.SmtpUsername = EmailAddress;
                    this.mail.SmtpHost = "GOOGLE_SMTP_HOST";
                    this.mail.SmtpPort = 587;
                    this.mail.StartTLS = true;
                    break;
            }
            if (string.IsNullOrWhiteSpace(this.EmailFrom))
                this.EmailFrom = EmailAddress;
        }
        #endregion
        #region Public Methods
        public bool TestSMTPConnection()
        {
            // Goes straight to the MailMan whatever EmailType is, using the settings from
            // ReloadSMTPSettings.
            return this.mail.VerifySmtpConnection();
        }
        /// <summary>
        /// Sends a message to EmailAddress itself through mail.SendEmail directly, so Microsoft and
        /// Google accounts are tested over SMTP with the token, not through their HTTP APIs.
        /// </summary>
        public bool TestSMTPCredential()
        {
            var email = new Email();
            email.AddTo(EmailAddress, EmailAddress);
            email.FromAddress = EmailAddress;
            email.Subject = Strings.EmailEngine_TestSMTPCredential_Test_Email;
            email.Body = Strings.EmailEngine_TestSMTPCredential_This_is_a_test_email__If_you_see_this_message__your_email_server_settings_are_correct_;
            return this.mail.SendEmail(email);
        }
        /// <summary>
        /// Returns the path of the saved copy of the sent message and puts a plain-text rendering
        /// of its HTML body in textBody; every failure leaves as an exception wrapped at the end.
        /// </summary>
        public string SendEmailToContact(string returnFileName, List<string> lstRecipient, List<string> lstCC, List<string> lstBCC, string subject, string MessageFile, bool changeReplyTo, string replyToAddress,
            out string textBody, List<string> attachments)
        {
            try
            {
                if (lstRecipient == null || lstRecipient.Count == 0)
                    throw new Exception(Strings.EmailEngine_SendEmailToContact_No_recipient_);
                // The template is only a source: its text, HTML and related items are read out and
                // copied into a new Email built below.
                using (var template = new Email())
                {
                    template.LoadEml(MessageFile);
                    template.Body = template.GetPlainTextBody();
                    template.Subject = subject;
                    template.From = $"{EmailFrom} <{EmailAddress}>";

                    var relatedItems = new List<EmailData>();
                    for (int i = 0; i < template.NumRelatedItems; i++)
                    {
                        try
                        {
                            var item = new EmailData();
                            item.Data = template.GetRelatedData(i);
                            item.ContentType = template.GetRelatedContentType(i);
                            item.FileName = template.GetRelatedContentLocation(i);
                            // Keeps only the part after the last slash, e.g. "images/logo.png"
                            // gives slash 6 and Substring(7, 8) = "logo.png"; with no slash, slash
                            // is -1 and the whole name is kept.
                            int slash = item.FileName.LastIndexOf('/');
                            item.FileName = item.FileName.Substring(slash + 1, item.FileName.Length - slash - 1);
                            relatedItems.Add(item);
                        }
                        catch
                        {
                            // An item whose data or headers cannot be read is dropped and the loop
                            // moves on to the next one.
                            continue;
                        }
                    }

                    using (var email = new Email())
                    {
                        // body
                        string body = template.GetHtmlBody();
                        var reader = new StringReader(body);
                        bool inStyles = false;
                        var styles = new Dictionary<string, string>();
                        // The line scan runs only when the end marker occurs somewhere in the
                        // body; otherwise styles stays empty and the replacements below do
                        // nothing.
                        if (body.Contains("STYLE_BLOCK_END"))
                        {
                            // A two-state scan: lines are skipped until one equals the start
                            // marker, then each line is split into a key and value until a line
                            // equals the end marker or the text runs out.
                            while (true)
                            {
                                // Any line that fails to split is skipped by the empty catch and
                                // the scan goes on with the next line.
                                try
                                {
                                    string line = reader.ReadLine();
                                    if (line == null)
                                        break;
                                    line = line.Replace("STYLE_LINE_NOISE", "");
                                    if (inStyles)
                                    {
                                        if (line == "STYLE_BLOCK_END")
                                            break;
                                        int separator = line.IndexOf("STYLE_SEPARATOR");
                                        // The key drops the line's first character and ends at the
                                        // separator; the value starts one character past the
                                        // separator's index and drops the line's last character.
                                        string key = line.Substring(1, separator - 1);
                                        string value = line.Substring(separator + 1, line.Length - separator - 2);
                                        // Dictionary.Add throws on a repeated key, which the catch
                                        // swallows, so the first entry for a key wins.
                                        styles.Add(key, value);
                                    }
                                    else if (line == "STYLE_BLOCK_START")
                                    {
                                        inStyles = true;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        // Each parsed key's class attribute text is replaced by its matching style
                        // attribute text throughout the whole body.
                        foreach (var style in styles)
                            body = body.Replace("CLASS_ATTRIBUTE_START" + style.Key + "ATTRIBUTE_END", "STYLE_ATTRIBUTE_START" + style.Value + "ATTRIBUTE_END");
                        body = body.Replace("REMOVED_MARKUP", "");
                        body = body.Replace("REPLACED_MARKUP", "REPLACEMENT_MARKUP");

                        // The plain text comes from the template unchanged, so only the HTML part
                        // gets the style and markup replacements.
                        email.AddPlainTextAlternativeBody(template.GetPlainTextBody());
                        email.AddHtmlAlternativeBody(body);
                        email.AddHeaderField("MIME_HEADER_NAME", "base64");

                        foreach (var item in relatedItems)
                        {
                            // Only related items with a file name and a content type containing
                            // the marker are re-attached; all others are dropped from the outgoing
                            // message.
                            if (!string.IsNullOrEmpty(item.FileName) && item.ContentType.Contains("INLINE_CONTENT_TYPE"))
                            {
                                email.AddRelatedData2(item.Data, item.FileName + "INLINE_FILE_SUFFIX");
                                // AddRelatedData2 appends, so the new item is the last one and the
                                // headers below are set on it.
                                int index = email.NumRelatedItems - 1;
                                email.AddRelatedHeader(index, "RELATED_HEADER_1", " <" + item.FileName + ">");
                                email.AddRelatedHeader(index, "RELATED_HEADER_2", item.FileName);
                                email.AddRelatedHeader(index, "RELATED_HEADER_3", "RELATED_HEADER_3_PREFIX" + item.FileName + "ATTRIBUTE_END");
                                email.AddRelatedHeader(index, "RELATED_HEADER_4", "RELATED_HEADER_4_VALUE");
                            }
                        }

                        // subject
                        email.Subject = subject;
                        // from
                        email.From = $"{EmailFrom} <{EmailAddress}>";
                        if (changeReplyTo)
                            email.ReplyTo = replyToAddress;
                        // to recips
                        lstRecipient.ToList().ForEach(o => email.AddTo(o, o));
                        lstCC.ToList().ForEach(o => email.AddCC(o, o));
                        lstBCC.ToList().ForEach(o => email.AddBcc(o, o));

                        if (attachments != null)
                            foreach (var item in attachments)
                                email.AddFileAttachment(item);

                        if (!this.SendMailInternal(email))
                        {
                            // textBody is assigned before the throw because an out parameter must
                            // be set before the method leaves.
                            textBody = string.Empty;
                            throw new Exception(Strings.EmailEngine_SendEmailToContact_SM_004__Failed_to_send_email__please_try_again_);
                        }
                        else
                        {
                            // The file name comes from a localized format string filled with the
                            // database name, user id and returnFileName; an existing file at that
                            // path is deleted before SaveEml writes it.
                            var messagePath = Path.Combine(this.tempPath, string.Format(Strings.EmailEngine_SendEmailToContact_Returned, this.database, this.currentUserId, returnFileName));
                            if (File.Exists(messagePath))
                                File.Delete(messagePath);
                            email.SaveEml(messagePath);
                            // The DevExpress server loads the HTML body and its Text property
                            // yields the plain-text version returned in textBody.
                            using (var richtext = new RichEditDocumentServer())
                            {
                                richtext.HtmlText = email.Body;
                                textBody = richtext.Text;
                            }
                            return messagePath;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text, stack included, is added to the message, and the
                // original is kept as the inner exception.
                throw new Exception(Strings.EmailEngine_SendEmailToContact_Send_email_failed_ + ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Google and Microsoft sends run on the thread pool and block on Result, so their
        /// exceptions reach callers wrapped in an AggregateException; that is why
        /// SendAttachmentEmail and SendTestEmail unwrap InnerException for non-SMTP accounts. SMTP
        /// and any other value go through the MailMan.
        /// </summary>
        private bool SendMailInternal(Email email)
        {
            switch (EmailType)
            {
                case EmailAccountType.Google:
                    return System.Threading.Tasks.Task.Run(() => SendGmailEmailAsync(email)).Result;

                case EmailAccountType.Microsoft:
                    return System.Threading.Tasks.Task.Run(() => SendOfficeEmailAsync(email)).Result;

                case EmailAccountType.Smtp:
                default:
                    return this.mail.SendEmail(email);
            }
        }

        /// <summary>
        /// Serializes the whole MIME message, base64-encodes it and posts it to Graph sendMail with
        /// the bearer token from the MailMan. Any success status returns true; any other status
        /// throws with the response body, so this method never returns false.
        /// </summary>
        private async Task<bool> SendOfficeEmailAsync(Email email)
        {
            var messageRequest = "";
            var url = $"https://graph.microsoft.com/v1.0/me/sendMail";
            Chilkat.StringBuilder sb = new Chilkat.StringBuilder();
            email.GetMimeSb(sb);
            sb.Encode("base64", "utf-8");

            using (HttpClient httpClient = new HttpClient())
            {
                using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
                {
                    request.Headers.Add("REQUEST_HEADER_NAME", "application/json");
                    request.Headers.Add("Authorization", $"Bearer {mail.OAuth2AccessToken}");
                    request.Content = new StringContent(sb.ToString(), Encoding.UTF8, "OFFICE_CONTENT_TYPE");
                    HttpResponseMessage response = await httpClient.SendAsync(request);
                    messageRequest = await response.Content.ReadAsStringAsync();
                    if (response.IsSuccessStatusCode)
                    {
                        return true;
                    }
                    else
                    {
                        throw new Exception("Message failed to send" + messageRequest);
                    }
                }
            }
        }
        /// <summary>
        /// Builds a JSON object whose "raw" member holds the base64-encoded MIME and posts it to
        /// the Gmail send endpoint. Only status 200 counts as success; every other status throws
        /// with the response body.
        /// </summary>
        private async Task<bool> SendGmailEmailAsync(Email email)
        {

            string bodyText = email.Body;
            email.AddHtmlAlternativeBody(bodyText);
            Chilkat.StringBuilder sb = new Chilkat.StringBuilder();
            email.GetMimeSb(sb);
            sb.Encode("base64", "utf-8");

            var jEmail = new Chilkat.JsonObject();
            jEmail.UpdateSb("raw", sb);
            
            var messageRequest = "";
            var url = $"https://gmail.googleapis.com/gmail/v1/users/me/messages/send";
            using (HttpClient httpClient = new HttpClient())
            {
                using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
                {
                    request.Headers.Add("REQUEST_HEADER_NAME", "application/json");
                    request.Headers.Add("Authorization", $"Bearer {mail.OAuth2AccessToken}");
                    request.Content = new StringContent(jEmail.ToString(), Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await httpClient.SendAsync(request);
                    messageRequest = await response.Content.ReadAsStringAsync();
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        return true;
                    }
                    else
                    {
                        throw new Exception("Message failed to send" + messageRequest);
                    }
                }
            }
        }
        /// <summary>
        /// Sends one plain message with a single file attachment and returns the path of its saved
        /// copy, or an empty string when the send reports false, which only the MailMan path can
        /// do.
        /// </summary>
        public string SendAttachmentEmail(string to, string subject, string body, string attachment)
        {
            try
            {
                Email email = new Email();
                email.From = $"{this.EmailFrom} <{this.EmailAddress}>";
                bool success = email.AddTo(to, to);
                email.Body = body;
                email.Subject = subject;
                var result = email.AddFileAttachment(attachment);
                // A null result from AddFileAttachment is treated as a failed attachment and
                // aborts before anything is sent.
                if (result == null)
                    throw new Exception("Unable to attach " + attachment);

                bool mailSent = SendMailInternal(email);
                if (mailSent)
                {
                    // The copy is named after the attachment file plus ".eml" in the system temp
                    // folder, not in tempPath.
                    var messagePath = Path.Combine(Path.GetTempPath(), Path.GetFileName(attachment) + ".eml");
                    email.SaveEml(messagePath);
                    return messagePath;
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                // For Google and Microsoft the inner exception is the one thrown by the HTTP
                // sender; for SMTP, Chilkat's LastError is added to the message instead.
                if (ex.InnerException != default && EmailType != EmailAccountType.Smtp)
                    throw ex.InnerException;
                else
                    throw new Exception(Strings.EmailEngine_SendEmailToContact_Send_email_failed_ + LastError + "ERROR_SEPARATOR" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Sends an HTML test message to EmailAddress, with EmailFrom as the display name, through
        /// the same path as real sends, and returns its result.
        /// </summary>
        public bool SendTestEmail()
        {
            try
            {
                Email email = new Email();
                email.From = $"{this.EmailFrom} <{this.EmailAddress}>";
                email.Subject = Strings.MailMergeTab_SendTestEmails_Jalvetix_Monitor_SMTP_Test;
                email.AddTo(this.EmailFrom, this.EmailAddress);
                email.SetHtmlBody(Strings.MailMergeTab_SendTestEmails_Test_Email_content);
                return SendMailInternal(email);
            }
            catch (Exception ex)
            {
                if(ex.InnerException != default && EmailType != EmailAccountType.Smtp)
                    throw ex.InnerException;
                else
                    throw new Exception(Strings.EmailEngine_SendEmailToContact_Send_email_failed_ + LastError + "ERROR_SEPARATOR" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Holds one related item copied out of the template, its raw bytes, its file name reduced
        /// to the part after the last slash, and its content type, until it is re-attached to the
        /// outgoing email.
        /// </summary>
        public class EmailData
        {
            public byte[] Data { get; set; }
            public string FileName { get; set; }
            public string ContentType { get; set; }
        }
        #endregion
    }
}
