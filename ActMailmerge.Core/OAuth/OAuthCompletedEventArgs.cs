/*
 * Carries the outcome of an OAuth exchange: an error flag, error details, or obtained tokens.
 */
using System;
using ActMailmerge.Core.Configuration;

namespace ActMailmerge.Core.OAuth
{
    public class OAuthCompletedEventArgs : EventArgs
    {
        public bool IsError { get; set; }
        public string ErrorDetailsJson { get; set; }
        public OAuthTokens OAuthTokens { get; set; }

    }
}
