namespace JalreNo.Authentication.Generated.Model
{
    /// <summary>
    /// An access token as the authentication API hands it out; the proxy keeps it in its ProxyToken.
    /// </summary>
    public class Token
    {
        public string AccessToken { get; set; }

        public string RefreshToken { get; set; }

        /// <summary>
        /// The token's lifetime; ProxyToken counts it in hours.
        /// </summary>
        public int? ExpiresIn { get; set; }
    }
}
