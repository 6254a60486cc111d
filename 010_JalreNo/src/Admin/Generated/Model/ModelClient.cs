using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace JalreNo.Admin.Generated.Model
{
    /// <summary>
    /// CloudLink admin model, written from its callers: only the members they use.
    /// </summary>
    public class ModelClient
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum RoleEnum
        {
            READER,
            PUBLISHER,
            ADMIN,
            SYSTEM,
            AccessKey
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public enum TypeEnum
        {
            DESKTOP,
            MOBILE,
            NATIVE,
            WEB,
            SERVER,
            InboundOnly,
            Registered
        }

        public bool? Active { get; set; }

        public bool? AllowProxyAuthentication { get; set; }

        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        public string Name { get; set; }

        public RoleEnum? Role { get; set; }

        public TypeEnum? Type { get; set; }

        public string ModifiedBy { get; set; }
    }
}
