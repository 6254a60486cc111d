using System;

namespace jaltaRen.Configuration.EnterpriseServices.Management
{
    /// <summary>
    /// Used to return information about authorization requests.
    /// </summary>
    class AuthorizationResult
    {
        /// <summary>
        /// Access token.
        /// </summary>
        public string AccessToken { get; set; }
        /// <summary>
        /// Refresh token.
        /// </summary>
        public string RefreshToken { get; set; }
        /// <summary>
        /// Date after which the access token expires.
        /// </summary>
        public DateTime AccessTokenExpiration { get; set; }
    }
}
