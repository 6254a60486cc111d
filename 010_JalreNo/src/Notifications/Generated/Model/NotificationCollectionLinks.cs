using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace JalreNo.Notifications.Generated.Model
{
    /// <summary>
    /// The paging links of a collection answer; Utils.GetOdataNext reads the next page from Next.
    /// </summary>
    [DataContract]
    public class NotificationCollectionLinks
    {
        [DataMember(Name="next", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "next")]
        public string Next { get; set; }
    }
}
