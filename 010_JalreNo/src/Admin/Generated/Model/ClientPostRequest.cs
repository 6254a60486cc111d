using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace JalreNo.Admin.Generated.Model
{
    /// <summary>
    /// CloudLink admin model, written from its callers: only the members they use.
    /// </summary>
    public class ClientPostRequest
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum RoleEnum
        {
            READER,
            PUBLISHER,
            ADMIN,
            SYSTEM
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public enum TypeEnum
        {
            DESKTOP,
            MOBILE,
            NATIVE,
            WEB,
            SERVER
        }

        public bool? Active { get; set; }

        public bool? AllowProxyAuthentication { get; set; }

        public string Name { get; set; }

        public RoleEnum? Role { get; set; }

        public TypeEnum? Type { get; set; }
    }
}
