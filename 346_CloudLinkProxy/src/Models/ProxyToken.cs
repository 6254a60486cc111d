/*
 * Wraps an authentication token and its claims, and derives a local expiry time from them whenever
 * the token is set through the five-argument constructor or UpdateToken. How expiry is computed
 * depends on TokenType, and IsExpired compares it with the current local time. The two-argument
 * constructor sets no expiry, so ExpirationDate keeps its default.
 */
using JalreNo.Authentication.Generated.Model;
using System;

namespace CloudLinkProxy.Models
{
    /// <summary>
    /// Wrapper class to provide common helper methods for custom tokens with differing creation/expiry requirements
    /// </summary>
    public class ProxyToken
    {
        public Token Token { get; private set; }
        public Guid DeviceId { get; private set; }
        public string Name { get; private set; }
        public DateTime ExpirationDate { get; private set; }
        public TokenType TokenType { get; private set; }
        public Claims Claims { get; private set; }

        /// <summary>
        /// Both sides are local times. A token from the two-argument constructor keeps
        /// DateTime.MinValue here and so reads as expired.
        /// </summary>
        public bool IsExpired => DateTime.Now > ExpirationDate;


        public ProxyToken(Token token, Claims claims)
        {
            Token = token;
            Claims = claims;
        }

        public ProxyToken(Token token, Guid deviceId, string name, TokenType type, Claims claims) : this(token, claims)
        {
            DeviceId = deviceId;
            Name = name;
            TokenType = type;
            // This runs after TokenType is assigned because UpdateExpiry switches on it.
            UpdateExpiry();
        }

        public void UpdateToken(Token token, Claims claims)
        {
            Token = token;
            Claims = claims;
            UpdateExpiry();
        }

        private void UpdateExpiry()
        {
            switch (TokenType)
            {
                case TokenType.Guest:
                case TokenType.Client:
                case TokenType.User:
                    // Exp is taken as absolute Unix seconds. The resulting UTC time is converted
                    // to local so it compares directly with DateTime.Now.
                    if (!string.IsNullOrEmpty(Claims.Exp) && long.TryParse(Claims.Exp, out long expLong))
                    {
                        DateTimeOffset offset = DateTimeOffset.FromUnixTimeSeconds(expLong);
                        ExpirationDate = offset.DateTime.ToLocalTime();
                    }
                    else if (Token.ExpiresIn.HasValue)
                    {
                        // ExpiresIn is counted in hours, so 2 gives two hours from now. If neither
                        // source is present, the earlier ExpirationDate stays unchanged.
                        ExpirationDate = DateTime.Now.AddHours(Token.ExpiresIn.Value);
                    }

                    break;
                case TokenType.Dralelio:
                    if (!string.IsNullOrEmpty(Claims.Exp))
                    {
                        // For Dralelio tokens, Exp is a number of seconds from now. An unparsable
                        // value leaves exp at 0, so the token expires immediately.
                        double.TryParse(Claims.Exp, out double exp);
                        ExpirationDate = DateTime.Now.AddSeconds(exp);
                    }
                    break;
                // Other token types return without touching ExpirationDate.
                default:
                    return;
            }
        }
    }
}
