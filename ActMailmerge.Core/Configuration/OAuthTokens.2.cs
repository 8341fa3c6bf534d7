using System;

namespace ActMailmerge.Core.Configuration
{
    /// <summary>
    /// Class for storing OAuth tokens
    /// </summary>
    public class OAuthTokens
    {
        /// <summary>
        /// Expiry time of the access token (after which it must be refreshed)
        /// </summary>
        public DateTimeOffset ExpiryTime { get; set; }

        /// <summary>
        /// Access token for API
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// Refresh token for API
        /// </summary>
        public string RefreshToken { get; set; }

        /// <summary>
        /// OAuth tokens constructor
        /// </summary>
        public OAuthTokens()
        {
        }
    }
}
