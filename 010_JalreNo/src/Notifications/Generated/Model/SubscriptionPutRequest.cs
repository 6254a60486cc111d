using System;
using System.Runtime.Serialization;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace JalreNo.Notifications.Generated.Model 
{
    /// <summary>
    /// DataMember and JsonProperty give the same wire names, so DataContract serializers and
    /// Newtonsoft.Json agree on the field names. EmitDefaultValue=false leaves unset (null) members
    /// out of the payload, so a request only carries the fields the caller set.
    /// </summary>
    [DataContract]
    public class SubscriptionPutRequest 
    {
        ///<summary>
        /// Gets or Sets deviceId
        /// </summary>
        [DataMember(Name="deviceId", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "deviceId")]
        public string DeviceId { get; set; }

        ///<summary>
        /// Gets or Sets subjectFilter
        /// </summary>
        [DataMember(Name="subjectFilter", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "subjectFilter")]
        public string SubjectFilter { get; set; }

        ///<summary>
        /// Gets or Sets methodFilter
        /// </summary>
        [DataMember(Name="methodFilter", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "methodFilter")]
        public string MethodFilter { get; set; }

        ///<summary>
        /// Gets or Sets publicationFilter
        /// </summary>
        [DataMember(Name="publicationFilter", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "publicationFilter")]
        public string PublicationFilter { get; set; }

        ///<summary>
        /// Gets or Sets context
        /// </summary>
        [DataMember(Name="context", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "context")]
        public string Context { get; set; }

        ///<summary>
        /// Gets or Sets recordNotifications
        /// </summary>
        [DataMember(Name="recordNotifications", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "recordNotifications")]
        public bool? RecordNotifications { get; set; }

        ///<summary>
        /// Gets or Sets expiryDateTime
        /// </summary>
        [DataMember(Name="expiryDateTime", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "expiryDateTime")]
        public DateTime? ExpiryDateTime { get; set; }

        ///<summary>
        /// Gets or Sets title
        /// </summary>
        [DataMember(Name="title", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        ///<summary>
        /// Gets or Sets titleKey
        /// </summary>
        [DataMember(Name="titleKey", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "titleKey")]
        public string TitleKey { get; set; }

        ///<summary>
        /// Gets or Sets titleArgs
        /// </summary>
        [DataMember(Name="titleArgs", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "titleArgs")]
        public List<string> TitleArgs { get; set; }

        ///<summary>
        /// Gets or Sets body
        /// </summary>
        [DataMember(Name="body", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "body")]
        public string Body { get; set; }

        ///<summary>
        /// Gets or Sets bodyKey
        /// </summary>
        [DataMember(Name="bodyKey", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "bodyKey")]
        public string BodyKey { get; set; }

        ///<summary>
        /// Gets or Sets bodyArgs
        /// </summary>
        [DataMember(Name="bodyArgs", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "bodyArgs")]
        public List<string> BodyArgs { get; set; }

        ///<summary>
        /// Gets or Sets iconKey
        /// </summary>
        [DataMember(Name="iconKey", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "iconKey")]
        public string IconKey { get; set; }

        ///<summary>
        /// Gets or Sets color
        /// </summary>
        [DataMember(Name="color", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "color")]
        public string Color { get; set; }

        ///<summary>
        /// Gets or Sets soundKey
        /// </summary>
        [DataMember(Name="soundKey", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "soundKey")]
        public string SoundKey { get; set; }

        ///<summary>
        /// Gets or Sets threadId
        /// </summary>
        [DataMember(Name="threadId", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "threadId")]
        public string ThreadId { get; set; }

        ///<summary>
        /// Gets or Sets actionKey
        /// </summary>
        [DataMember(Name="actionKey", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "actionKey")]
        public string ActionKey { get; set; }

        ///<summary>
        /// Gets or Sets publicationTimeToLiveSeconds
        /// </summary>
        [DataMember(Name="publicationTimeToLiveSeconds", EmitDefaultValue=false)]
        [JsonProperty(PropertyName = "publicationTimeToLiveSeconds")]
        public int? PublicationTimeToLiveSeconds { get; set; }

        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Null members append nothing, so an unset field prints as its label alone, for
            // example "  Title: ". The list members print through List.ToString, not element by
            // element.
            var sb = new StringBuilder();
            sb.Append("class SubscriptionPutRequest {\n");
            sb.Append("  DeviceId: ").Append(DeviceId).Append("\n");
            sb.Append("  SubjectFilter: ").Append(SubjectFilter).Append("\n");
            sb.Append("  MethodFilter: ").Append(MethodFilter).Append("\n");
            sb.Append("  PublicationFilter: ").Append(PublicationFilter).Append("\n");
            sb.Append("  Context: ").Append(Context).Append("\n");
            sb.Append("  RecordNotifications: ").Append(RecordNotifications).Append("\n");
            sb.Append("  ExpiryDateTime: ").Append(ExpiryDateTime).Append("\n");
            sb.Append("  Title: ").Append(Title).Append("\n");
            sb.Append("  TitleKey: ").Append(TitleKey).Append("\n");
            sb.Append("  TitleArgs: ").Append(TitleArgs).Append("\n");
            sb.Append("  Body: ").Append(Body).Append("\n");
            sb.Append("  BodyKey: ").Append(BodyKey).Append("\n");
            sb.Append("  BodyArgs: ").Append(BodyArgs).Append("\n");
            sb.Append("  IconKey: ").Append(IconKey).Append("\n");
            sb.Append("  Color: ").Append(Color).Append("\n");
            sb.Append("  SoundKey: ").Append(SoundKey).Append("\n");
            sb.Append("  ThreadId: ").Append(ThreadId).Append("\n");
            sb.Append("  ActionKey: ").Append(ActionKey).Append("\n");
            sb.Append("  PublicationTimeToLiveSeconds: ").Append(PublicationTimeToLiveSeconds).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Get the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Indented output is for display and logging. Newtonsoft also reads
            // EmitDefaultValue=false from DataMember, so null members are skipped here too.
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

    }
}
