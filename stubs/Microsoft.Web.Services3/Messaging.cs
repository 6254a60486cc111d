// Stand-in for WSE 3.0's one-way messaging (SoapSender, SoapReceiver, SoapReceivers) and its
// client proxy base (WebServicesClientProtocol). soap.tcp messages travel over TCP in this
// stand-in's own framing (a length-prefixed path and envelope), so senders and receivers built on
// it talk to each other; http destinations are posted as SOAP over HTTP. Each side runs its
// policy's filters over the envelope.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Web.Services3.Addressing;
using Microsoft.Web.Services3.Design;

namespace Microsoft.Web.Services3.Messaging
{
    public class SoapSender
    {
        Policy policy = new Policy();

        public SoapSender(Uri destination) : this(new EndpointReference(destination)) { }

        public SoapSender(EndpointReference destination) { Destination = destination; }

        public EndpointReference Destination { get; set; }

        public void SetPolicy(Policy value) { policy = value ?? new Policy(); }

        public void SetPolicy(string policyName) { policy = Policy.Named(policyName); }

        public void Send(SoapEnvelope envelope)
        {
            Uri to = Destination.Address.Value;
            if (envelope.Context.Addressing.To == null) envelope.Context.Addressing.To = new To(to);
            envelope.WriteAddressing();
            if (!Policy.Run(policy.Filters((a, c) => a.CreateClientOutputFilter(c), true), envelope)) return;
            string xml = envelope.OuterXml;
            if (to.Scheme == "soap.tcp")
                Frames.Send(to, xml);
            else
                using (var client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                    client.Headers["SOAPAction"] = "\"" + (envelope.Context.Addressing.Action == null ? "" : envelope.Context.Addressing.Action.Value) + "\"";
                    client.UploadString(to, xml);
                }
        }

        public IAsyncResult BeginSend(SoapEnvelope envelope, AsyncCallback callback, object state)
        {
            var task = new Task(s => Send(envelope), state);
            if (callback != null) task.ContinueWith(t => callback(t));
            task.Start();
            return task;
        }

        public void EndSend(IAsyncResult result)
        {
            ((Task)result).GetAwaiter().GetResult();
        }
    }

    public abstract class SoapReceiver
    {
        Policy policy = new Policy();

        public void SetPolicy(Policy value) { policy = value ?? new Policy(); }

        public void SetPolicy(string policyName) { policy = Policy.Named(policyName); }

        protected abstract void Receive(SoapEnvelope message);

        internal void Dispatch(string xml)
        {
            SoapEnvelope envelope = SoapEnvelope.Parse(xml);
            if (Policy.Run(policy.Filters((a, c) => a.CreateServiceInputFilter(c), false), envelope))
                Receive(envelope);
        }
    }

    /// <summary>The receivers this process listens for, by address; one TCP listener a port.</summary>
    public static class SoapReceivers
    {
        static readonly object sync = new object();
        static readonly Dictionary<string, SoapReceiver> receivers = new Dictionary<string, SoapReceiver>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<int, TcpListener> listeners = new Dictionary<int, TcpListener>();

        public static int Count { get { lock (sync) return receivers.Count; } }

        public static void Add(EndpointReference endpoint, SoapReceiver receiver) { Add(endpoint.Address.Value, receiver); }

        public static void Add(Uri address, SoapReceiver receiver)
        {
            if (address.Scheme != "soap.tcp") throw new NotSupportedException("Only soap.tcp receivers can be hosted: " + address);
            lock (sync)
            {
                if (!listeners.ContainsKey(address.Port))
                {
                    IPAddress bind = address.IsLoopback ? IPAddress.Loopback : IPAddress.Any;
                    var listener = new TcpListener(bind, address.Port);
                    listener.Start();
                    listeners[address.Port] = listener;
                    new Thread(() => Accept(listener)) { IsBackground = true, Name = "SoapReceivers " + address.Port }.Start();
                }
                receivers[Key(address)] = receiver;
            }
        }

        public static void Remove(EndpointReference endpoint)
        {
            lock (sync) receivers.Remove(Key(endpoint.Address.Value));
        }

        public static void Clear()
        {
            lock (sync)
            {
                receivers.Clear();
                foreach (TcpListener l in listeners.Values) l.Stop();
                listeners.Clear();
            }
        }

        static string Key(Uri address) { return address.Port + address.AbsolutePath; }

        static void Accept(TcpListener listener)
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => Serve(client, ((IPEndPoint)listener.LocalEndpoint).Port));
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        static void Serve(TcpClient client, int port)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                string path = Frames.Read(stream), xml = Frames.Read(stream);
                SoapReceiver receiver;
                lock (sync) receivers.TryGetValue(port + path, out receiver);
                if (receiver != null) receiver.Dispatch(xml);
            }
        }
    }

    internal static class Frames
    {
        internal static void Send(Uri to, string xml)
        {
            using (var client = new TcpClient(to.Host, to.Port))
            using (NetworkStream stream = client.GetStream())
            {
                Write(stream, to.AbsolutePath);
                Write(stream, xml);
            }
        }

        static void Write(Stream stream, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            byte[] length = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(data.Length));
            stream.Write(length, 0, 4);
            stream.Write(data, 0, data.Length);
        }

        internal static string Read(Stream stream)
        {
            int length = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(ReadExactly(stream, 4), 0));
            return Encoding.UTF8.GetString(ReadExactly(stream, length));
        }

        static byte[] ReadExactly(Stream stream, int count)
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
    }
}

namespace Microsoft.Web.Services3
{
    /// <summary>Base of the WSE client proxies: SOAP over HTTP by System.Web.Services, with a policy and contexts.</summary>
    public class WebServicesClientProtocol : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        public WebServicesClientProtocol()
        {
            RequestSoapContext = new SoapContext();
            ResponseSoapContext = new SoapContext();
            Policy = new Design.Policy();
        }

        public SoapContext RequestSoapContext { get; private set; }
        public SoapContext ResponseSoapContext { get; private set; }
        public Design.Policy Policy { get; private set; }

        public void SetPolicy(Design.Policy policy) { Policy = policy ?? new Design.Policy(); }

        public void SetPolicy(string policyName) { Policy = Design.Policy.Named(policyName); }
    }
}
