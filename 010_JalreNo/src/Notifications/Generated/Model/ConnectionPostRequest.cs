using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace JalreNo.Notifications.Generated.Model
{
    /// <summary>
    /// The body that asks for a websocket connection (NotificationsService.StartMqttConnection).
    /// </summary>
    public class ConnectionPostRequest
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum TransportEnum
        {
            [EnumMember(Value = "websocket")]
            WebsocketEnum
        }

        public TransportEnum? Transport { get; set; }
    }
}
