/*
 * Holds an access token, refresh token, offset-aware expiry time and a version number.
 */
using System;

namespace ActMailmerge.Core.Configuration
{
    public class OAuthTokens
    {
        public DateTimeOffset ExpiryTime { get; set; }
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public int Version { get; set; }
    }
}
