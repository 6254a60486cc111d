using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace JalreNo.Notifications.Generated.Model
{
    /// <summary>
    /// How a subscription's notifications are delivered; the proxy subscribes over the websocket.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum Transports
    {
        [EnumMember(Value = "websocket")]
        WebsocketEnum
    }
}
