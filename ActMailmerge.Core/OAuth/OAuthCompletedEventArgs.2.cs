/*
 * Carries the result of an OAuth exchange to event handlers: an error flag with its JSON error
 * details, or the tokens that were obtained.
 */
using Act.Framework;
using Act.Framework.Configuration;
using Act.Framework.Contacts;
using Act.Shared.String;
using ActMailmerge.Core.Configuration;
using ActMailmerge.Localization.Catalog;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;

namespace ActMailmerge.Core.OAuth
{
    public class OAuthCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Until the code raising the event sets these properties, the defaults describe a success
        /// with no tokens.
        /// </summary>
        public bool IsError { get; set; } = false;
        public string ErrorDetailsJson { get; set; } = null;
        public OAuthTokens OAuthTokens { get; set; } = null;
    }
}
