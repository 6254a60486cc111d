/*
 * Provides a WSE 3 policy assertion that strips the WS-Security header from SOAP envelopes on the
 * service side. It strips the header from both incoming requests and outgoing responses. The
 * client-side factory methods return null, so a client using this policy gets no filters. ReadXml
 * consumes the assertion's element from the policy file: it looks up which registered extension
 * key maps to this class and reads a start element with that name. Each filter searches the
 * envelope for a wsse:Security element and removes it from the header. Any exception is logged and
 * swallowed, and the message always continues down the pipeline.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Security;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.EnterpriseServices.Communications
{
    public class RemoveSecurityAssertion : SecurityPolicyAssertion
    {
        /// <summary>
        /// Returning null installs no filter, so messages a client receives under this policy are
        /// left as they are.
        /// </summary>
        public override SoapFilter CreateClientInputFilter(FilterCreationContext context)
        {
            return null;
        }

        /// <summary>
        /// Likewise no filter for messages a client sends.
        /// </summary>
        public override SoapFilter CreateClientOutputFilter(FilterCreationContext context)
        {
            return null;
        }

        /// <summary>
        /// Each call builds a new input filter tied to this assertion's service and client actors.
        /// </summary>
        public override SoapFilter CreateServiceInputFilter(FilterCreationContext context)
        {
            return new RemoveSecurityAssertion.ServiceInputFilter(this, context);
        }

        /// <summary>
        /// Outgoing responses get their own filter, which applies the same header removal as the
        /// input filter.
        /// </summary>
        public override SoapFilter CreateServiceOutputFilter(FilterCreationContext context)
        {
            return new RemoveSecurityAssertion.ServiceOutputFilter(this, context);
        }

        /// <summary>
        /// Called while the policy file is parsed. Only the start element is consumed; no
        /// attributes or child content are read.
        /// </summary>
        public override void ReadXml(XmlReader reader, IDictionary<string, Type> extensions)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            if (extensions == null)
            {
                throw new ArgumentNullException("extensions");
            }

            string xmlNamespace = null;
            // Takes the first key whose registered type is this class. If several keys map to it,
            // the dictionary's enumeration order decides which one is used.
            foreach (string ns in extensions.Keys)
            {
                if (extensions[ns] == typeof(RemoveSecurityAssertion))
                {
                    xmlNamespace = ns;
                    break;
                }
            }

            reader.ReadStartElement(xmlNamespace);
        }

        public class ServiceInputFilter : ReceiveSecurityFilter
        {
            private RemoveSecurityAssertion parentAssertion;
            private FilterCreationContext filterContext;

            /// <summary>
            /// The actors come from the parent assertion. The false argument makes this a
            /// service-side receive filter.
            /// </summary>
            public ServiceInputFilter(RemoveSecurityAssertion parentAssertion, FilterCreationContext filterContext)
                : base(parentAssertion.ServiceActor, false, parentAssertion.ClientActor)
            {
                this.parentAssertion = parentAssertion;
                this.filterContext = filterContext;
            }

            /// <summary>
            /// The "//" query searches the whole envelope, not only the header's direct children.
            /// If the match is not a direct child of the header, RemoveChild throws, and the catch
            /// below logs it. Only the first match is removed.
            /// </summary>
            public override SoapFilterResult ProcessMessage(SoapEnvelope envelope)
            {
                try
                {
                    XmlNamespaceManager manager = new XmlNamespaceManager(envelope.NameTable);
                    manager.AddNamespace("wsse",
                            "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
                    manager.AddNamespace("wsu", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");

                    XmlNode securityHeaderNode = envelope.Header.SelectSingleNode("//wsse:Security", manager);
                    if (securityHeaderNode != null)
                    {
                        envelope.Header.RemoveChild(securityHeaderNode);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "ProcessMessage on SoapInputFilter failed {0}", e);
                }
                // Continue is returned even after a logged failure, so a message whose header
                // could not be removed still reaches the service.
                return SoapFilterResult.Continue;
            }

            /// <summary>
            /// The empty body means this filter adds no validation step of its own.
            /// </summary>
            public override void ValidateMessageSecurity(SoapEnvelope envelope, Security security)
            {
            }
        }

        public class ServiceOutputFilter : SendSecurityFilter
        {
            public ServiceOutputFilter(RemoveSecurityAssertion parentAssertion, FilterCreationContext filterContext)
                : base(parentAssertion.ServiceActor, false, parentAssertion.ClientActor)
            { }

            /// <summary>
            /// Applies the same search-and-remove steps to responses before they leave the service.
            /// </summary>
            public override SoapFilterResult ProcessMessage(SoapEnvelope envelope)
            {
                try
                {
                    XmlNamespaceManager manager = new XmlNamespaceManager(envelope.NameTable);
                    manager.AddNamespace("wsse",
                            "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
                    manager.AddNamespace("wsu", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");

                    XmlNode securityHeaderNode = envelope.Header.SelectSingleNode("//wsse:Security", manager);
                    if (securityHeaderNode != null)
                    {
                        envelope.Header.RemoveChild(securityHeaderNode);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "ProcessMessage on SoapOutputFilter failed {0}", e);
                }

                return SoapFilterResult.Continue;
            }

            /// <summary>
            /// The empty body means nothing is added to outgoing messages by this filter.
            /// </summary>
            public override void SecureMessage(SoapEnvelope envelope, Security security)
            {
            }
        }
    }
}
