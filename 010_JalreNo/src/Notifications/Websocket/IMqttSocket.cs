using System;
using System.Threading.Tasks;

namespace JalreNo.Notifications.Websocket
{
    /// <summary>
    /// The MQTT connection that NotificationsService subscribes through (MqttSocket).
    /// </summary>
    public interface IMqttSocket
    {
        string GetClientId();
        Task<object> Connect(MqttSocket.MqttConnectParam param);
        bool IsConnected();
        bool IsConnecting();
        Task Subscribe(MqttSocket.MqttSocketSubscriptionParam subscription);
        Task Unsubscribe(NotificationsService.UnsubscriptionParams unsubscriptionParams);
        Task Disconnect();
        IObservable<Message> AsMessageObservable();
        IObservable<MqttSocket.ConnectivityEvent> AsConnectivityObservable();
        IObservable<string> AsWebsocketObservable();
    }

    /// <summary>
    /// One MQTT client as MqttSocket drives it (MqttAdapter over MQTTnet).
    /// </summary>
    public interface IMqttAdapter
    {
        MqttSocket.Context Context { get; set; }
        string GetClientId();
        Task Connect(ConnectParam param);
        Task Disconnect();
        Task Subscribe(string filter);
        Task Unsubscribe(string filter);
        IObservable<ResponseObject> ConnectivityObservable();
        IObservable<Message> MessageObservable();
    }
}
