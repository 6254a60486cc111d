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
    /// SourcePutRequest
    /// </summary>
    [DataContract]
    public class SourcePutRequest {
        /// <summary>
        /// The general availability of the presence source.
        /// </summary>
        /// <value>The general availability of the presence source.</value>
        [DataMember(Name="status", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "status")]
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
            // For logging only; Extended prints through its own ToString, so a nested object may
            // show only its type name.
            StringBuilder sb = new StringBuilder();
            sb.Append("class SourcePutRequest {\n");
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
            // All three properties are left out of the JSON when null, so a request can carry a
            // partial update.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }
}
