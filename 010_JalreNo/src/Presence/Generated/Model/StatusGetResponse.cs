using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System.ComponentModel.DataAnnotations;

namespace JalreNo.Presence.Generated.Model {
    /// <summary>
    /// StatusGetResponse
    /// </summary>
    [DataContract]
    public class StatusGetResponse {

        /// <summary>
        /// Gets or Sets Status
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum StatusEnum {
            /// <summary>
            /// Enum Red for value: Red
            /// </summary>
            [EnumMember(Value = "Red")]
            RedEnum = 0,
            /// <summary>
            /// Enum Yellow for value: Yellow
            /// </summary>
            [EnumMember(Value = "Yellow")]
            YellowEnum = 1,
            /// <summary>
            /// Enum Green for value: Green
            /// </summary>
            [EnumMember(Value = "Green")]
            GreenEnum = 2        }

        /// <summary>
        /// Gets or Sets Status
        /// </summary>
        [DataMember(Name="status", EmitDefaultValue=true)]
        [JsonProperty(PropertyName = "status", DefaultValueHandling = DefaultValueHandling.Include)]
        public StatusEnum? Status { get; set; }
        /// <summary>
        /// Gets or Sets ErrorRate
        /// </summary>
        [DataMember(Name="errorRate", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "errorRate")]
        public StatusGetResponseErrorRate ErrorRate { get; set; }

        /// <summary>
        /// Gets or Sets ResponseTime
        /// </summary>
        [DataMember(Name="responseTime", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "responseTime")]
        public StatusGetResponseResponseTime ResponseTime { get; set; }

        /// <summary>
        /// Gets or Sets Messages
        /// </summary>
        [DataMember(Name="messages", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "messages")]
        public List<string> Messages { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()  {
            // Messages is a List, so this prints the list type name rather than the message texts.
            StringBuilder sb = new StringBuilder();
            sb.Append("class StatusGetResponse {\n");
            sb.Append("  Status: ").Append(Status).Append("\n");
            sb.Append("  ErrorRate: ").Append(ErrorRate).Append("\n");
            sb.Append("  ResponseTime: ").Append(ResponseTime).Append("\n");
            sb.Append("  Messages: ").Append(Messages).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            // Status is always written, even when null, while ErrorRate, ResponseTime and Messages
            // are left out when null; Status comes out by name, such as "Green", because of
            // StringEnumConverter.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }
}
