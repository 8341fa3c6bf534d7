using System;

namespace ActMailmerge.Core.Configuration
{
    /// <summary>
    /// Settings for one user in one database, stored as a JSON file by ConfigManager. A missing
    /// JSON field keeps its C# default.
    /// </summary>
    public class ConfigItem
    {


        public string SMTPUsername { get; set; }


        public string SMTPServer { get; set; }


        public string SMTPPassword { get; set; }


        public int Port { get; set; }


        public bool UseSSL { get; set; }


        public bool UseTLS { get; set; }


        public EmailType EmailType { get; set; }


        public string FullName { get; set; }

        public string EmailAddress { get; set; }


        public string AccessToken { get; set; }


        public string RefreshToken { get; set; }


        public DateTime ExpiryDate { get; set; }


        public string MicrosoftEmailAddress { get; set; }


        public string GoogleEmailAddress { get; set; }

        /// <summary>
        /// EmailType is set here so JSON without that field still loads as SMTP.
        /// </summary>
        public ConfigItem()
        {
            // Default to not using Microsoft Exchange
            EmailType = EmailType.SMTP;
        }
    }
}
