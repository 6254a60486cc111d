using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace JalreNo.Admin.Generated.Model
{
    /// <summary>
    /// CloudLink admin model, written from its callers: only the members they use.
    /// </summary>
    public class Contact
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ContactTypeEnum
        {
            GUEST
        }

        public string AccountId { get; set; }

        public string ContactId { get; set; }

        public ContactTypeEnum? ContactType { get; set; }

        public string Email { get; set; }

        public string Name { get; set; }
    }
}
