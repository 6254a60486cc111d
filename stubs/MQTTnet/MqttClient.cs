// Stand-in for MQTTnet's client: MQTT 3.1/3.1.1 over TCP (TLS by SslStream) or over a WebSocket
// (ClientWebSocket, subprotocol "mqtt"). It connects (CONNECT/CONNACK), subscribes and
// unsubscribes (waiting for SUBACK/UNSUBACK), publishes, receives PUBLISH packets (acknowledging
// QoS 1 and 2) on a reader thread, and sends PINGREQ on the keep-alive period.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet.Diagnostics;
using MQTTnet.Exceptions;
using MQTTnet.Protocol;
using MQTTnet.Serializer;

namespace MQTTnet.Client
{
    public interface IMqttClient : IDisposable
    {
        event EventHandler<MqttApplicationMessageReceivedEventArgs> ApplicationMessageReceived;
        event EventHandler<MqttClientConnectedEventArgs> Connected;
        event EventHandler<MqttClientDisconnectedEventArgs> Disconnected;
        bool IsConnected { get; }
        Task<MqttClientConnectResult> ConnectAsync(IMqttClientOptions options);
        Task DisconnectAsync();
        Task<IList<MqttSubscribeResult>> SubscribeAsync(params TopicFilter[] topicFilters);
        Task UnsubscribeAsync(params string[] topics);
        Task PublishAsync(MqttApplicationMessage message);
    }

    public class MqttClient : IMqttClient
    {
        readonly object writeLock = new object();
        readonly ConcurrentDictionary<ushort, TaskCompletionSource<byte[]>> pending = new ConcurrentDictionary<ushort, TaskCompletionSource<byte[]>>();
        TaskCompletionSource<byte[]> connack;
        IMqttClientOptions options;
        Stream stream;
        IDisposable transport;
        Timer keepAlive;
        int packetId;
        volatile bool connected;

        public event EventHandler<MqttApplicationMessageReceivedEventArgs> ApplicationMessageReceived;
        public event EventHandler<MqttClientConnectedEventArgs> Connected;
        public event EventHandler<MqttClientDisconnectedEventArgs> Disconnected;

        public bool IsConnected { get { return connected; } }

        public async Task<MqttClientConnectResult> ConnectAsync(IMqttClientOptions clientOptions)
        {
            options = clientOptions;
            try
            {
                await OpenTransport();
                connack = new TaskCompletionSource<byte[]>();
                new Thread(ReadLoop) { IsBackground = true, Name = "MQTT reader " + options.ClientId }.Start();
                Send(0x10, ConnectBody());
                byte[] ack = await WithTimeout(connack.Task);
                if (ack.Length < 2 || ack[1] != 0)
                    throw new MqttCommunicationException("The broker refused the connection (return code " + (ack.Length < 2 ? -1 : ack[1]) + ").");
                connected = true;
                var period = options.KeepAlivePeriod;
                if (period > TimeSpan.Zero) keepAlive = new Timer(_ => { try { Send(0xC0, new byte[0]); } catch (Exception) { } }, null, period, period);
                MqttNetGlobalLogger.Publish("MqttClient", "Connected to " + options.Server);
                bool sessionPresent = (ack[0] & 1) == 1;
                EventHandler<MqttClientConnectedEventArgs> handler = Connected;
                if (handler != null) handler(this, new MqttClientConnectedEventArgs(sessionPresent));
                return new MqttClientConnectResult(sessionPresent);
            }
            catch (Exception e)
            {
                MqttNetGlobalLogger.Publish("MqttClient", "Connecting to " + options.Server + " failed.", e);
                Close(e);
                throw e is MqttCommunicationException ? e : new MqttCommunicationException(e.Message, e);
            }
        }

        public Task DisconnectAsync()
        {
            if (stream != null)
            {
                try { Send(0xE0, new byte[0]); } catch (Exception) { }
            }
            Close(null);
            return Task.CompletedTask;
        }

        public async Task<IList<MqttSubscribeResult>> SubscribeAsync(params TopicFilter[] topicFilters)
        {
            ushort id = NextId();
            var body = new List<byte>(Id(id));
            foreach (TopicFilter f in topicFilters)
            {
                body.AddRange(Str(f.Topic));
                body.Add((byte)f.QualityOfServiceLevel);
            }
            byte[] ack = await Request(0x82, id, body.ToArray());
            var results = new List<MqttSubscribeResult>();
            for (int i = 0; i < topicFilters.Length; i++)
                results.Add(new MqttSubscribeResult(topicFilters[i], i + 2 < ack.Length ? (MqttSubscribeReturnCode)ack[i + 2] : MqttSubscribeReturnCode.Failure));
            return results;
        }

        public async Task UnsubscribeAsync(params string[] topics)
        {
            ushort id = NextId();
            var body = new List<byte>(Id(id));
            foreach (string t in topics) body.AddRange(Str(t));
            await Request(0xA2, id, body.ToArray());
        }

        public Task PublishAsync(MqttApplicationMessage message)
        {
            var body = new List<byte>(Str(message.Topic));
            if (message.QualityOfServiceLevel != MqttQualityOfServiceLevel.AtMostOnce) body.AddRange(Id(NextId()));
            if (message.Payload != null) body.AddRange(message.Payload);
            Send((byte)(0x30 | ((int)message.QualityOfServiceLevel << 1) | (message.Retain ? 1 : 0)), body.ToArray());
            return Task.CompletedTask;
        }

        public void Dispose() { Close(null); }

        async Task OpenTransport()
        {
            Uri server = options.Server;
            if (server.Scheme == "ws" || server.Scheme == "wss")
            {
                var ws = new ClientWebSocket();
                ws.Options.AddSubProtocol("mqtt");
                Uri target = options.UseTls && server.Scheme == "ws" ? new UriBuilder(server) { Scheme = "wss", Port = server.IsDefaultPort ? -1 : server.Port }.Uri : server;
                using (var cts = new CancellationTokenSource(options.CommunicationTimeout))
                    await ws.ConnectAsync(target, cts.Token);
                transport = ws;
                stream = new WebSocketStream(ws);
            }
            else
            {
                var tcp = new TcpClient();
                await tcp.ConnectAsync(server.Host, server.Port > 0 ? server.Port : (options.UseTls ? 8883 : 1883));
                transport = tcp;
                stream = tcp.GetStream();
                if (options.UseTls)
                {
                    var ssl = new SslStream(stream, false);
                    await ssl.AuthenticateAsClientAsync(server.Host);
                    stream = ssl;
                }
            }
        }

        byte[] ConnectBody()
        {
            var body = new List<byte>();
            bool v311 = options.ProtocolVersion != MqttProtocolVersion.V310;
            body.AddRange(Str(v311 ? "MQTT" : "MQIsdp"));
            body.Add((byte)(v311 ? 4 : 3));
            byte flags = (byte)(options.CleanSession ? 0x02 : 0);
            MqttApplicationMessage will = options.WillMessage;
            if (will != null) flags |= (byte)(0x04 | ((int)will.QualityOfServiceLevel << 3) | (will.Retain ? 0x20 : 0));
            if (options.Credentials != null && options.Credentials.Username != null) flags |= 0x80;
            if (options.Credentials != null && options.Credentials.Password != null) flags |= 0x40;
            body.Add(flags);
            int keepAliveSeconds = (int)Math.Min(ushort.MaxValue, options.KeepAlivePeriod.TotalSeconds);
            body.Add((byte)(keepAliveSeconds >> 8)); body.Add((byte)keepAliveSeconds);
            body.AddRange(Str(options.ClientId ?? string.Empty));
            if (will != null)
            {
                body.AddRange(Str(will.Topic));
                byte[] payload = will.Payload ?? new byte[0];
                body.Add((byte)(payload.Length >> 8)); body.Add((byte)payload.Length);
                body.AddRange(payload);
            }
            if ((flags & 0x80) != 0) body.AddRange(Str(options.Credentials.Username));
            if ((flags & 0x40) != 0) body.AddRange(Str(options.Credentials.Password));
            return body.ToArray();
        }

        async Task<byte[]> Request(byte header, ushort id, byte[] body)
        {
            if (!connected) throw new MqttCommunicationException("The client is not connected.");
            var tcs = new TaskCompletionSource<byte[]>();
            pending[id] = tcs;
            Send(header, body);
            try { return await WithTimeout(tcs.Task); }
            finally { pending.TryRemove(id, out tcs); }
        }

        async Task<byte[]> WithTimeout(Task<byte[]> task)
        {
            if (await Task.WhenAny(task, Task.Delay(options.CommunicationTimeout)) != task)
                throw new MqttCommunicationTimedOutException();
            return await task;
        }

        void Send(byte header, byte[] body)
        {
            var packet = new List<byte> { header };
            int length = body.Length;
            do
            {
                byte b = (byte)(length % 128);
                length /= 128;
                if (length > 0) b |= 0x80;
                packet.Add(b);
            } while (length > 0);
            packet.AddRange(body);
            byte[] data = packet.ToArray();
            Stream s = stream;
            if (s == null) throw new MqttCommunicationException("The client is not connected.");
            lock (writeLock)
            {
                s.Write(data, 0, data.Length);
                s.Flush();
            }
        }

        void ReadLoop()
        {
            Exception failure = null;
            try
            {
                while (true)
                {
                    int header = stream.ReadByte();
                    if (header < 0) break;
                    int length = 0, multiplier = 1, b;
                    do
                    {
                        b = stream.ReadByte();
                        if (b < 0) throw new EndOfStreamException();
                        length += (b & 127) * multiplier;
                        multiplier *= 128;
                    } while ((b & 128) != 0);
                    byte[] body = ReadExactly(length);
                    Dispatch(header, body);
                }
            }
            catch (Exception e)
            {
                failure = e;
            }
            if (connack != null) connack.TrySetException(failure ?? new MqttCommunicationException("The connection was closed."));
            Close(failure);
        }

        void Dispatch(int header, byte[] body)
        {
            switch (header >> 4)
            {
                case 2: connack.TrySetResult(body); break;
                case 3: Received(header, body); break;
                case 4: case 5: case 7: break;
                case 6: Send(0x70, body.Take(2).ToArray()); break;
                case 9: case 11:
                    TaskCompletionSource<byte[]> tcs;
                    if (body.Length >= 2 && pending.TryGetValue((ushort)(body[0] << 8 | body[1]), out tcs)) tcs.TrySetResult(body);
                    break;
            }
        }

        void Received(int header, byte[] body)
        {
            var qos = (MqttQualityOfServiceLevel)((header >> 1) & 3);
            int topicLength = body[0] << 8 | body[1];
            string topic = Encoding.UTF8.GetString(body, 2, topicLength);
            int offset = 2 + topicLength;
            if (qos != MqttQualityOfServiceLevel.AtMostOnce)
            {
                byte[] id = { body[offset], body[offset + 1] };
                offset += 2;
                Send(qos == MqttQualityOfServiceLevel.AtLeastOnce ? (byte)0x40 : (byte)0x50, id);
            }
            var message = new MqttApplicationMessage
            {
                Topic = topic,
                Payload = body.Skip(offset).ToArray(),
                QualityOfServiceLevel = qos,
                Retain = (header & 1) == 1
            };
            EventHandler<MqttApplicationMessageReceivedEventArgs> handler = ApplicationMessageReceived;
            if (handler != null) handler(this, new MqttApplicationMessageReceivedEventArgs(options.ClientId, message));
        }

        byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0) throw new EndOfStreamException();
                read += n;
            }
            return buffer;
        }

        void Close(Exception failure)
        {
            bool wasConnected = connected;
            connected = false;
            if (keepAlive != null) { keepAlive.Dispose(); keepAlive = null; }
            IDisposable t = transport;
            transport = null;
            stream = null;
            if (t != null) t.Dispose();
            if (wasConnected)
            {
                MqttNetGlobalLogger.Publish("MqttClient", "Disconnected.", failure);
                EventHandler<MqttClientDisconnectedEventArgs> handler = Disconnected;
                if (handler != null) handler(this, new MqttClientDisconnectedEventArgs(true, failure));
            }
        }

        ushort NextId()
        {
            int id = Interlocked.Increment(ref packetId) & 0xFFFF;
            return (ushort)(id == 0 ? 1 : id);
        }

        static byte[] Id(ushort id) { return new[] { (byte)(id >> 8), (byte)id }; }

        static byte[] Str(string s)
        {
            byte[] data = Encoding.UTF8.GetBytes(s ?? string.Empty);
            var r = new byte[data.Length + 2];
            r[0] = (byte)(data.Length >> 8); r[1] = (byte)data.Length;
            Buffer.BlockCopy(data, 0, r, 2, data.Length);
            return r;
        }
    }

    /// <summary>Reads and writes MQTT bytes as binary WebSocket messages.</summary>
    internal class WebSocketStream : Stream
    {
        readonly ClientWebSocket socket;
        byte[] buffer = new byte[0];
        int offset;

        public WebSocketStream(ClientWebSocket socket) { this.socket = socket; }

        public override int Read(byte[] target, int targetOffset, int count)
        {
            while (offset >= buffer.Length)
            {
                var chunk = new byte[8192];
                WebSocketReceiveResult r = socket.ReceiveAsync(new ArraySegment<byte>(chunk), CancellationToken.None).GetAwaiter().GetResult();
                if (r.MessageType == WebSocketMessageType.Close) return 0;
                buffer = chunk.Take(r.Count).ToArray();
                offset = 0;
            }
            int n = Math.Min(count, buffer.Length - offset);
            Buffer.BlockCopy(buffer, offset, target, targetOffset, n);
            offset += n;
            return n;
        }

        public override void Write(byte[] source, int sourceOffset, int count)
        {
            socket.SendAsync(new ArraySegment<byte>(source, sourceOffset, count), WebSocketMessageType.Binary, true, CancellationToken.None).GetAwaiter().GetResult();
        }

        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override void Flush() { }
        public override long Seek(long o, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
