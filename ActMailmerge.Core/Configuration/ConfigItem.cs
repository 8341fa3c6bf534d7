/*
 * Holds one user's mail settings: SMTP server, credentials, port and SSL/TLS flags, the chosen
 * EmailType, sender name and address, OAuth tokens with expiry, and a list of predefined forms.
 * ConfigManager saves and loads it as JSON.
 */
using System;
using System.Collections.Generic;

namespace ActMailmerge.Core.Configuration
{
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
        public List<PredefinedFormSetting> PredefinedFormSettings { get; set; }
        public ConfigItem()
        {
            // Starts as an empty list, so a new item, or one loaded from JSON lacking this
            // property, has a list rather than null.
            this.PredefinedFormSettings = new List<PredefinedFormSetting>();
        }
    }
}
