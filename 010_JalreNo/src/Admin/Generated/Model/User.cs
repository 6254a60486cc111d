using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace JalreNo.Admin.Generated.Model
{
    /// <summary>
    /// CloudLink admin model, written from its callers: only the members they use.
    /// </summary>
    public class User
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum RoleEnum
        {
            ACCOUNTADMIN
        }

        public string UserId { get; set; }

        public string Email { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Name { get; set; }

        public string NickName { get; set; }

        public string DisplayName { get; set; }

        public System.DateTime? ModifiedOn { get; set; }

        public object Tags { get; set; }

        public RoleEnum? Role { get; set; }
    }
}
