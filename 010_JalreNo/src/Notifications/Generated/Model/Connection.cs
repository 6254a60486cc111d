namespace JalreNo.Notifications.Generated.Model
{
    /// <summary>
    /// The websocket connection NotificationsService opens for its MQTT socket.
    /// </summary>
    public class Connection
    {
        public string WebsocketUrl { get; set; }
    }
}
