using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace JalreNo.Authentication.Generated.Model
{
    /// <summary>
    /// The claims of an access token, as the proxy reads them: who it was issued to, for which
    /// account, with which role, and its expiry (Unix seconds as text).
    /// </summary>
    public class Claims
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum RoleEnum
        {
            Administrator,
            Voyage
        }

        public string PrincipalId { get; set; }

        public string AccountId { get; set; }

        public RoleEnum? Role { get; set; }

        public string Exp { get; set; }
    }
}
