// Stand-in for MQTTnet 2.8/3.x: message, topic filter, options and event types of the client API
// the program uses (the client itself is in MqttClient.cs).
using System;
using System.Text;
using MQTTnet.Protocol;
using MQTTnet.Serializer;

namespace MQTTnet.Protocol
{
    public enum MqttQualityOfServiceLevel { AtMostOnce = 0, AtLeastOnce = 1, ExactlyOnce = 2 }

    public enum MqttSubscribeReturnCode { SuccessMaximumQoS0 = 0, SuccessMaximumQoS1 = 1, SuccessMaximumQoS2 = 2, Failure = 0x80 }
}

namespace MQTTnet.Serializer
{
    public enum MqttProtocolVersion { V310 = 3, V311 = 4 }
}

namespace MQTTnet.Exceptions
{
    public class MqttCommunicationException : Exception
    {
        public MqttCommunicationException(string message) : base(message) { }
        public MqttCommunicationException(string message, Exception inner) : base(message, inner) { }
    }

    public class MqttCommunicationTimedOutException : MqttCommunicationException
    {
        public MqttCommunicationTimedOutException() : base("The MQTT operation timed out.") { }
    }
}

namespace MQTTnet.Channel
{
    /// <summary>How the client reaches the broker.</summary>
    public enum MqttChannelKind { Tcp, WebSocket }
}

namespace MQTTnet.Diagnostics
{
    public class MqttNetLogMessage
    {
        public MqttNetLogMessage(string source, string message, Exception exception)
        {
            Timestamp = DateTime.UtcNow; Source = source; Message = message; Exception = exception;
        }

        public DateTime Timestamp { get; private set; }
        public string Source { get; private set; }
        public string Message { get; private set; }
        public Exception Exception { get; private set; }

        public override string ToString()
        {
            return string.Format("[{0:O}] [{1}]: {2}{3}", Timestamp, Source, Message, Exception == null ? "" : " " + Exception);
        }
    }

    public class MqttNetLogMessagePublishedEventArgs : EventArgs
    {
        public MqttNetLogMessagePublishedEventArgs(MqttNetLogMessage traceMessage) { TraceMessage = traceMessage; }
        public MqttNetLogMessage TraceMessage { get; private set; }
    }

    public static class MqttNetGlobalLogger
    {
        public static event EventHandler<MqttNetLogMessagePublishedEventArgs> LogMessagePublished;

        internal static void Publish(string source, string message, Exception exception = null)
        {
            EventHandler<MqttNetLogMessagePublishedEventArgs> handler = LogMessagePublished;
            if (handler != null) handler(null, new MqttNetLogMessagePublishedEventArgs(new MqttNetLogMessage(source, message, exception)));
        }
    }
}

namespace MQTTnet
{
    public class MqttApplicationMessage
    {
        public string Topic { get; set; }
        public byte[] Payload { get; set; }
        public MqttQualityOfServiceLevel QualityOfServiceLevel { get; set; }
        public bool Retain { get; set; }
    }

    public static class MqttApplicationMessageExtensions
    {
        public static string ConvertPayloadToString(this MqttApplicationMessage message)
        {
            return message == null || message.Payload == null ? null : Encoding.UTF8.GetString(message.Payload);
        }
    }

    public class TopicFilter
    {
        public TopicFilter(string topic, MqttQualityOfServiceLevel qualityOfServiceLevel)
        {
            Topic = topic; QualityOfServiceLevel = qualityOfServiceLevel;
        }

        public string Topic { get; set; }
        public MqttQualityOfServiceLevel QualityOfServiceLevel { get; set; }
        public override string ToString() { return Topic + "@" + QualityOfServiceLevel; }
    }

    public class MqttApplicationMessageReceivedEventArgs : EventArgs
    {
        public MqttApplicationMessageReceivedEventArgs(string clientId, MqttApplicationMessage applicationMessage)
        {
            ClientId = clientId; ApplicationMessage = applicationMessage;
        }

        public string ClientId { get; private set; }
        public MqttApplicationMessage ApplicationMessage { get; private set; }
    }

    public class MqttFactory
    {
        public Client.IMqttClient CreateMqttClient() { return new Client.MqttClient(); }
    }
}

namespace MQTTnet.Client
{
    public class MqttClientConnectedEventArgs : EventArgs
    {
        public MqttClientConnectedEventArgs(bool isSessionPresent) { IsSessionPresent = isSessionPresent; }
        public bool IsSessionPresent { get; private set; }
    }

    public class MqttClientDisconnectedEventArgs : EventArgs
    {
        public MqttClientDisconnectedEventArgs(bool clientWasConnected, Exception exception)
        {
            ClientWasConnected = clientWasConnected; Exception = exception;
        }

        public bool ClientWasConnected { get; private set; }
        public Exception Exception { get; private set; }
    }

    public class MqttClientConnectResult
    {
        public MqttClientConnectResult(bool isSessionPresent) { IsSessionPresent = isSessionPresent; }
        public bool IsSessionPresent { get; private set; }
    }

    public class MqttSubscribeResult
    {
        public MqttSubscribeResult(TopicFilter topicFilter, Protocol.MqttSubscribeReturnCode returnCode)
        {
            TopicFilter = topicFilter; ReturnCode = returnCode;
        }

        public TopicFilter TopicFilter { get; private set; }
        public Protocol.MqttSubscribeReturnCode ReturnCode { get; private set; }
    }

    public class MqttClientCredentials
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public interface IMqttClientOptions
    {
        string ClientId { get; }
        Uri Server { get; }
        bool UseTls { get; }
        bool CleanSession { get; }
        MqttClientCredentials Credentials { get; }
        MqttApplicationMessage WillMessage { get; }
        TimeSpan KeepAlivePeriod { get; }
        TimeSpan CommunicationTimeout { get; }
        MqttProtocolVersion ProtocolVersion { get; }
    }

    public class MqttClientOptions : IMqttClientOptions
    {
        public string ClientId { get; set; }
        public Uri Server { get; set; }
        public bool UseTls { get; set; }
        public bool CleanSession { get; set; }
        public MqttClientCredentials Credentials { get; set; }
        public MqttApplicationMessage WillMessage { get; set; }
        public TimeSpan KeepAlivePeriod { get; set; }
        public TimeSpan CommunicationTimeout { get; set; }
        public MqttProtocolVersion ProtocolVersion { get; set; }
    }

    public class MqttClientOptionsBuilder
    {
        readonly MqttClientOptions options = new MqttClientOptions
        {
            ClientId = Guid.NewGuid().ToString("N"),
            CleanSession = true,
            KeepAlivePeriod = TimeSpan.FromSeconds(15),
            CommunicationTimeout = TimeSpan.FromSeconds(10),
            ProtocolVersion = MqttProtocolVersion.V311
        };

        public MqttClientOptionsBuilder WithClientId(string clientId) { options.ClientId = clientId; return this; }

        /// <summary>A ws:// or wss:// address, or host[:port] (taken as ws://).</summary>
        public MqttClientOptionsBuilder WithWebSocketServer(string uri)
        {
            options.Server = uri.Contains("://") ? new Uri(uri) : new Uri("ws://" + uri);
            return this;
        }

        public MqttClientOptionsBuilder WithTcpServer(string server, int? port = null)
        {
            options.Server = new Uri("tcp://" + server + ":" + (port ?? 1883));
            return this;
        }

        public MqttClientOptionsBuilder WithCredentials(string username, string password)
        {
            options.Credentials = new MqttClientCredentials { Username = username, Password = password };
            return this;
        }

        public MqttClientOptionsBuilder WithWillMessage(MqttApplicationMessage message) { options.WillMessage = message; return this; }
        public MqttClientOptionsBuilder WithTls() { options.UseTls = true; return this; }
        public MqttClientOptionsBuilder WithCleanSession(bool value = true) { options.CleanSession = value; return this; }
        public MqttClientOptionsBuilder WithKeepAlivePeriod(TimeSpan value) { options.KeepAlivePeriod = value; return this; }
        public MqttClientOptionsBuilder WithCommunicationTimeout(TimeSpan value) { options.CommunicationTimeout = value; return this; }
        public MqttClientOptionsBuilder WithProtocolVersion(MqttProtocolVersion value) { options.ProtocolVersion = value; return this; }
        public IMqttClientOptions Build() { return options; }
    }
}
