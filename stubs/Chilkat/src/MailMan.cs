// Stand-in for the Chilkat mail manager: sends through SMTP with MailKit. It holds no licence:
// UnlockComponent and IsUnlocked always answer false.
using System;
using System.Security;
using MailKit.Net.Smtp;
using MailKit.Security;

namespace Chilkat
{
    public class MailMan : IDisposable
    {
        public string SmtpHost { get; set; }
        public int SmtpPort { get; set; } = 25;
        public string SmtpUsername { get; set; }
        public string SmtpPassword { get; set; }
        public bool SmtpSsl { get; set; }
        public bool StartTLS { get; set; }
        public string OAuth2AccessToken { get; set; }
        public string LastErrorXml { get; private set; } = "";

        public bool UnlockComponent(string unlockCode)
        {
            return false;
        }

        public bool IsUnlocked()
        {
            return false;
        }

        /// <summary>
        /// Connects and disconnects, without logging in.
        /// </summary>
        public bool VerifySmtpConnection()
        {
            return Run(client => { });
        }

        public bool SendEmail(Email email)
        {
            return Run(client =>
            {
                LogIn(client);
                client.Send(email.ToMimeMessage());
            });
        }

        /// <summary>
        /// Logs in when a user name is set, with the OAuth2 token where there is one.
        /// </summary>
        private void LogIn(SmtpClient client)
        {
            if (!string.IsNullOrEmpty(OAuth2AccessToken))
            {
                client.Authenticate(new SaslMechanismOAuth2(SmtpUsername, OAuth2AccessToken));
            }
            else if (!string.IsNullOrEmpty(SmtpUsername))
            {
                client.Authenticate(SmtpUsername, SmtpPassword ?? "");
            }
        }

        /// <summary>
        /// Connects (SSL, STARTTLS or neither), runs the work and disconnects; a failure is kept
        /// in LastErrorXml.
        /// </summary>
        private bool Run(Action<SmtpClient> work)
        {
            try
            {
                using (var client = new SmtpClient())
                {
                    client.Connect(SmtpHost, SmtpPort, SmtpSsl ? SecureSocketOptions.SslOnConnect : StartTLS ? SecureSocketOptions.StartTls : SecureSocketOptions.None);
                    work(client);
                    client.Disconnect(true);
                }
                LastErrorXml = "";
                return true;
            }
            catch (Exception ex)
            {
                LastErrorXml = "<error>" + SecurityElement.Escape(ex.Message) + "</error>";
                return false;
            }
        }

        /// <summary>
        /// Each call connects and disconnects, so no connection is left to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
