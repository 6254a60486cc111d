// Stand-in for WSE 3.0's policy model (Policy, PolicyAssertion, FilterCreationContext, the
// security assertion and filters, IXmlElement): a policy is a list of assertions, each giving the
// filters that a sender or receiver runs over every envelope, in order.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;

namespace Microsoft.Web.Services3.Design
{
    public class FilterCreationContext
    {
        public FilterCreationContext(bool isClient) { IsClient = isClient; }
        public bool IsClient { get; private set; }
    }

    public abstract class PolicyAssertion
    {
        public abstract SoapFilter CreateClientInputFilter(FilterCreationContext context);
        public abstract SoapFilter CreateClientOutputFilter(FilterCreationContext context);
        public abstract SoapFilter CreateServiceInputFilter(FilterCreationContext context);
        public abstract SoapFilter CreateServiceOutputFilter(FilterCreationContext context);

        public virtual void ReadXml(XmlReader reader, IDictionary<string, Type> extensions) { }

        public virtual IEnumerable<KeyValuePair<string, Type>> GetExtensions()
        {
            return Enumerable.Empty<KeyValuePair<string, Type>>();
        }
    }

    public abstract class SecurityPolicyAssertion : PolicyAssertion
    {
        protected SecurityPolicyAssertion()
        {
            ServiceActor = string.Empty;
            ClientActor = string.Empty;
        }

        public string ServiceActor { get; set; }
        public string ClientActor { get; set; }
    }

    public class Policy
    {
        public Policy() : this(new PolicyAssertion[0]) { }

        public Policy(params PolicyAssertion[] assertions)
        {
            Assertions = new Collection<PolicyAssertion>(assertions.ToList());
        }

        public Collection<PolicyAssertion> Assertions { get; private set; }

        internal IEnumerable<SoapFilter> Filters(Func<PolicyAssertion, FilterCreationContext, SoapFilter> create, bool isClient)
        {
            var context = new FilterCreationContext(isClient);
            return Assertions.Select(a => create(a, context)).Where(f => f != null).ToList();
        }

        /// <summary>Named policies come from a WSE policy file, which this host does not have.</summary>
        internal static Policy Named(string name)
        {
            throw new InvalidOperationException("The policy '" + name + "' is not defined: no WSE policy configuration is loaded.");
        }

        /// <summary>Runs the filters in order; false when one ends the processing.</summary>
        internal static bool Run(IEnumerable<SoapFilter> filters, SoapEnvelope envelope)
        {
            foreach (SoapFilter f in filters)
                if (f.ProcessMessage(envelope) == SoapFilterResult.Terminate)
                    return false;
            return true;
        }
    }
}

namespace Microsoft.Web.Services3.Security
{
    /// <summary>The WS-Security header of a message: the tokens and elements it carries.</summary>
    public class Security
    {
        public Security() { Tokens = new Collection<object>(); Elements = new Collection<object>(); }
        public Collection<object> Tokens { get; private set; }
        public Collection<object> Elements { get; private set; }
    }

    public abstract class SendSecurityFilter : SoapFilter
    {
        protected SendSecurityFilter(string actor, bool isClient) : this(actor, isClient, null) { }

        protected SendSecurityFilter(string actor, bool isClient, string clientActor)
        {
            Actor = actor; IsClient = isClient;
        }

        public string Actor { get; private set; }
        public bool IsClient { get; private set; }

        public abstract void SecureMessage(SoapEnvelope envelope, Security security);

        public override SoapFilterResult ProcessMessage(SoapEnvelope envelope)
        {
            SecureMessage(envelope, new Security());
            return SoapFilterResult.Continue;
        }
    }

    public abstract class ReceiveSecurityFilter : SoapFilter
    {
        protected ReceiveSecurityFilter(string actor, bool isClient) : this(actor, isClient, null) { }

        protected ReceiveSecurityFilter(string actor, bool isClient, string clientActor)
        {
            Actor = actor; IsClient = isClient;
        }

        public string Actor { get; private set; }
        public bool IsClient { get; private set; }

        public abstract void ValidateMessageSecurity(SoapEnvelope envelope, Security security);

        public override SoapFilterResult ProcessMessage(SoapEnvelope envelope)
        {
            ValidateMessageSecurity(envelope, new Security());
            return SoapFilterResult.Continue;
        }
    }
}

namespace Microsoft.Web.Services3.Xml
{
    public interface IXmlElement
    {
        XmlElement GetXml(XmlDocument document);
        void LoadXml(XmlElement element);
    }

    /// <summary>Reads and writes the SOAP 1.2 role and mustUnderstand attributes of a header block.</summary>
    public class Soap12
    {
        public const string Namespace = "http://www.w3.org/2003/05/soap-envelope";

        public void SetActorAttribute(XmlDocument document, XmlElement element, string actor)
        {
            element.SetAttribute("role", Namespace, actor);
        }

        public string GetActorAttribute(XmlElement element)
        {
            return element.GetAttribute("role", Namespace);
        }

        public void SetMustUnderstand(XmlDocument document, XmlElement element, bool mustUnderstand)
        {
            element.SetAttribute("mustUnderstand", Namespace, mustUnderstand ? "true" : "false");
        }

        public bool GetMustUnderstand(XmlElement element)
        {
            string value = element.GetAttribute("mustUnderstand", Namespace);
            return value == "true" || value == "1";
        }
    }
}

// Namespaces the parts name in a using directive without using a type from them.
