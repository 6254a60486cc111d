// Stand-in for WSE 3.0's SoapEnvelope, SoapContext, SoapFilter and the WS-Addressing headers:
// the envelope is an XmlDocument whose addressing headers are written into the SOAP header when
// it is sent and read back from it when it is received.
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Web.Services3.Addressing;

namespace Microsoft.Web.Services3
{
    public enum SoapFilterResult { Continue, Terminate }

    public abstract class SoapFilter
    {
        public abstract SoapFilterResult ProcessMessage(SoapEnvelope envelope);
    }

    public class SoapContext
    {
        public SoapContext() { Addressing = new AddressingHeaders(); }
        public AddressingHeaders Addressing { get; private set; }
    }

    public class SoapEnvelope : XmlDocument
    {
        public const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        public SoapEnvelope()
        {
            Context = new SoapContext();
            XmlElement envelope = CreateElement("soap", "Envelope", SoapNamespace);
            AppendChild(envelope);
            envelope.AppendChild(CreateElement("soap", "Header", SoapNamespace));
            envelope.AppendChild(CreateElement("soap", "Body", SoapNamespace));
        }

        public SoapContext Context { get; private set; }

        public XmlElement Envelope { get { return DocumentElement; } }

        public XmlElement Header
        {
            get { return (XmlElement)DocumentElement.GetElementsByTagName("Header", SoapNamespace)[0]; }
        }

        /// <summary>The envelope's header, made first when the envelope has none.</summary>
        public XmlElement CreateHeader()
        {
            if (DocumentElement.GetElementsByTagName("Header", SoapNamespace).Count == 0)
                DocumentElement.PrependChild(CreateElement("soap", "Header", SoapNamespace));
            return Header;
        }

        public XmlElement Body
        {
            get { return (XmlElement)DocumentElement.GetElementsByTagName("Body", SoapNamespace)[0]; }
        }

        public void SetBodyObject(object obj)
        {
            Body.RemoveAll();
            if (obj == null) return;
            var doc = new XmlDocument();
            using (XmlWriter w = doc.CreateNavigator().AppendChild())
                new XmlSerializer(obj.GetType()).Serialize(w, obj);
            Body.AppendChild(ImportNode(doc.DocumentElement, true));
        }

        public object GetBodyObject(Type type)
        {
            XmlElement first = null;
            foreach (XmlNode n in Body.ChildNodes)
                if (n is XmlElement) { first = (XmlElement)n; break; }
            if (first == null) return null;
            var serializer = new XmlSerializer(type);
            using (var reader = new XmlNodeReader(first))
                return serializer.CanDeserialize(reader) ? serializer.Deserialize(reader) : null;
        }

        /// <summary>Writes the addressing headers into the SOAP header.</summary>
        internal void WriteAddressing()
        {
            Context.Addressing.WriteTo(this);
        }

        internal static SoapEnvelope Parse(string xml)
        {
            var env = new SoapEnvelope();
            env.LoadXml(xml);
            env.Context.Addressing.ReadFrom(env);
            return env;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PolicyAttribute : Attribute
    {
        public PolicyAttribute(string policyName) { PolicyName = policyName; }
        public string PolicyName { get; private set; }
    }
}

namespace Microsoft.Web.Services3.Addressing
{
    public class AttributedUri
    {
        public AttributedUri(Uri value) { Value = value; }
        public Uri Value { get; set; }
        public override string ToString() { return Value == null ? string.Empty : Value.ToString(); }
    }

    public class Address : AttributedUri
    {
        public Address(Uri value) : base(value) { }
    }

    public class To : AttributedUri
    {
        public To(Uri value) : base(value) { }
    }

    public class Action
    {
        public Action(string value) { Value = value; }
        public string Value { get; set; }
        public override string ToString() { return Value; }
    }

    public class MessageID
    {
        public MessageID() : this(new Uri("uuid:" + Guid.NewGuid())) { }
        public MessageID(Uri value) { Value = value; }
        public Uri Value { get; private set; }
    }

    public class EndpointReference
    {
        public EndpointReference(Uri address) { Address = new Address(address); }
        public Address Address { get; private set; }
    }

    public class From : EndpointReference
    {
        public From(Uri address) : base(address) { }
    }

    public class ReplyTo : EndpointReference
    {
        public ReplyTo(Uri address) : base(address) { }
    }

    public class AddressingHeaders
    {
        public const string Namespace = "http://schemas.xmlsoap.org/ws/2004/08/addressing";

        public Action Action { get; set; }
        public To To { get; set; }
        public From From { get; set; }
        public ReplyTo ReplyTo { get; set; }
        public MessageID MessageID { get; set; }
        public EndpointReference Destination { get; set; }

        internal void WriteTo(SoapEnvelope env)
        {
            foreach (string name in new[] { "Action", "To", "From", "ReplyTo", "MessageID" })
            {
                XmlNode old = env.Header.SelectSingleNode("*[local-name()='" + name + "' and namespace-uri()='" + Namespace + "']");
                if (old != null) env.Header.RemoveChild(old);
            }
            if (MessageID == null) MessageID = new MessageID();
            Add(env, "Action", Action == null ? null : Action.Value);
            Add(env, "MessageID", MessageID.Value.ToString());
            Add(env, "To", To == null ? null : To.ToString());
            if (From != null) AddEndpoint(env, "From", From);
            if (ReplyTo != null) AddEndpoint(env, "ReplyTo", ReplyTo);
        }

        internal void ReadFrom(SoapEnvelope env)
        {
            string action = Text(env, "Action"), to = Text(env, "To"), id = Text(env, "MessageID");
            string from = Text(env, "From/*[local-name()='Address']"), replyTo = Text(env, "ReplyTo/*[local-name()='Address']");
            if (action != null) Action = new Action(action);
            if (to != null) To = new To(new Uri(to));
            if (id != null) MessageID = new MessageID(new Uri(id));
            if (from != null) From = new From(new Uri(from));
            if (replyTo != null) ReplyTo = new ReplyTo(new Uri(replyTo));
        }

        static void Add(SoapEnvelope env, string name, string value)
        {
            if (value == null) return;
            XmlElement e = env.CreateElement("wsa", name, Namespace);
            e.InnerText = value;
            env.Header.AppendChild(e);
        }

        static void AddEndpoint(SoapEnvelope env, string name, EndpointReference endpoint)
        {
            XmlElement e = env.CreateElement("wsa", name, Namespace);
            XmlElement a = env.CreateElement("wsa", "Address", Namespace);
            a.InnerText = endpoint.Address.ToString();
            e.AppendChild(a);
            env.Header.AppendChild(e);
        }

        static string Text(SoapEnvelope env, string path)
        {
            string[] steps = path.Split(new[] { '/' }, 2);
            XmlNode n = env.Header.SelectSingleNode("*[local-name()='" + steps[0] + "' and namespace-uri()='" + Namespace + "']" + (steps.Length > 1 ? "/" + steps[1] : ""));
            return n == null ? null : n.InnerText.Trim();
        }
    }
}
