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
    /// Describes the presence status update for a given source.
    /// </summary>
    [DataContract]
    public class SourcePostRequestPresence {
        /// <summary>
        /// The general availability of the presence source.
        /// </summary>
        /// <value>The general availability of the presence source.</value>
        [DataMember(Name="status", EmitDefaultValue=true)]
        [JsonProperty(PropertyName = "status", DefaultValueHandling = DefaultValueHandling.Include)]
        public Status? Status { get; set; }

        /// <summary>
        /// A human-readable reason explaining additional context behind the state.
        /// </summary>
        /// <value>A human-readable reason explaining additional context behind the state.</value>
        [DataMember(Name="reason", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "reason")]
        public string Reason { get; set; }

        /// <summary>
        /// Extended carries additional payload data that may be required by a given source&#x27;s availability changes.
        /// </summary>
        /// <value>Extended carries additional payload data that may be required by a given source&#x27;s availability changes.</value>
        [DataMember(Name="extended", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "extended")]
        public object Extended { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()  {
            // The output is for logging only, and a null Status, Reason or Extended prints as an
            // empty value after its label.
            StringBuilder sb = new StringBuilder();
            sb.Append("class SourcePostRequestPresence {\n");
            sb.Append("  Status: ").Append(Status).Append("\n");
            sb.Append("  Reason: ").Append(Reason).Append("\n");
            sb.Append("  Extended: ").Append(Extended).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            // Unlike Reason and Extended, a null Status is still written, as "status": null,
            // because of DefaultValueHandling.Include on that property.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }
}
