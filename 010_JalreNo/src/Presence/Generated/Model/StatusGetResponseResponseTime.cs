using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System.ComponentModel.DataAnnotations;

namespace JalreNo.Presence.Generated.Model {
    /// <summary>
    /// StatusGetResponseResponseTime
    /// </summary>
    [DataContract]
    public class StatusGetResponseResponseTime {
        /// <summary>
        /// Gets or Sets Last15Minutes
        /// </summary>
        [DataMember(Name="last15Minutes", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "last15Minutes")]
        public decimal? Last15Minutes { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()  {
            // A null Last15Minutes prints as an empty value after its label.
            StringBuilder sb = new StringBuilder();
            sb.Append("class StatusGetResponseResponseTime {\n");
            sb.Append("  Last15Minutes: ").Append(Last15Minutes).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            // A null Last15Minutes is left out of the JSON entirely, giving an empty object.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }
}
