/*
 * A WSE policy assertion that installs filters on the service side only. Its client filter
 * factories return null, while the service input and output filters each remove the first
 * wsse:Security element found in the envelope and then let the pipeline continue. ReadXml lets the
 * policy file name the assertion with whatever element name the extensions map registers for this
 * type, and it consumes only that start element. Both filters override the security hooks with
 * empty bodies. Errors during header removal are logged and swallowed, so messages keep flowing.
 */
using System.Collections.Generic;
using System.Xml;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Security;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.EnterpriseServices.Communications
{
    public class RemoveSecurityAssertion : SecurityPolicyAssertion
    {
        /// <summary>
        /// Returning null from both client factories means the assertion adds no filter when the
        /// policy is applied on the client side.
        /// </summary>
        public override SoapFilter CreateClientInputFilter(FilterCreationContext context)
        {
            return null;
        }

        public override SoapFilter CreateClientOutputFilter(FilterCreationContext context)
        {
            return null;
        }

        public override SoapFilter CreateServiceInputFilter(FilterCreationContext context)
        {
            // Each service filter receives the assertion so that it can pass ServiceActor and
            // ClientActor to its base constructor.
            return new ServiceInputFilter(this, context);
        }

        public override SoapFilter CreateServiceOutputFilter(FilterCreationContext context)
        {
            return new ServiceOutputFilter(this, context);
        }

        public override void ReadXml(XmlReader reader, IDictionary<string, System.Type> extensions)
        {
            if (reader == null)
            {
                throw new System.ArgumentNullException("reader");
            }

            if (extensions == null)
            {
                throw new System.ArgumentNullException("extensions");
            }

            // Find the qualified name for the assertion.
            string localName = null;
            // This is a linear scan of the extensions map. The first key whose registered type is
            // exactly RemoveSecurityAssertion becomes the expected element name, so the policy
            // file may use any name registered for this type.
            foreach (string name in extensions.Keys)
            {
                if (extensions[name] == typeof(RemoveSecurityAssertion))
                {
                    localName = name;
                    break;
                }
            }

            // Since the assertion has no data, just read the start element.
            reader.ReadStartElement(localName);
        }

        // ServiceInputFilter class
        public class ServiceInputFilter : ReceiveSecurityFilter
        {
            private RemoveSecurityAssertion parentAssertion;
            private FilterCreationContext filterContext;

            public ServiceInputFilter(RemoveSecurityAssertion parentAssertion,
                FilterCreationContext filterContext)
                : base(parentAssertion.ServiceActor,
                    false, parentAssertion.ClientActor)
            {
                this.parentAssertion = parentAssertion;
                this.filterContext = filterContext;
            }

            /// <summary>
            /// Replaces the base receive processing with header removal alone. Only the first XPath
            /// match is removed, so an envelope carrying several Security elements keeps the rest.
            /// </summary>
            public override SoapFilterResult ProcessMessage(SoapEnvelope envelope)
            {
                try
                {
                    XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(envelope.NameTable);
                    xmlNamespaceManager.AddNamespace("wsse", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
                    xmlNamespaceManager.AddNamespace("wsu", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
                    // The // axis searches the whole envelope document, not just the header. If
                    // the first match is not a direct child of the header, RemoveChild throws, the
                    // catch below logs the error, and the envelope is left unchanged.
                    XmlNode securityHeader = envelope.Header.SelectSingleNode("//wsse:Security",xmlNamespaceManager);
                    if (securityHeader != null)
                    {
                        envelope.Header.RemoveChild(securityHeader);
                    }
                }
                catch (System.Exception ex)
                {
                    // The error is logged and swallowed, and the message continues down the
                    // pipeline in either case.
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, "ProcessMessage on SoapInputFilter failed {0}", ex);
                }
                return SoapFilterResult.Continue;
            }  // End of ProcessMessage

            /// <summary>
            /// This override is empty, so this filter applies no security validation to incoming
            /// messages.
            /// </summary>
            public override void ValidateMessageSecurity(SoapEnvelope envelope, Microsoft.Web.Services3.Security.Security security)
            {
            } // End of ValidateMessageSecurity

        } // End of ServiceInputFilter class

        // ServiceOutputFilter class
        public class ServiceOutputFilter : SendSecurityFilter
        {
            public ServiceOutputFilter(RemoveSecurityAssertion parentAssertion, FilterCreationContext filterContext)
                : base(parentAssertion.ServiceActor, false, parentAssertion.ClientActor)
            {
            }

            /// <summary>
            /// Mirrors the input filter for outgoing responses, removing the first Security element
            /// found in the outgoing envelope.
            /// </summary>
            public override SoapFilterResult ProcessMessage(SoapEnvelope envelope)
            {
                try
                {
                    XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(envelope.NameTable);
                    xmlNamespaceManager.AddNamespace("wsse", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
                    xmlNamespaceManager.AddNamespace("wsu", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
                    XmlNode securityHeader = envelope.Header.SelectSingleNode("//wsse:Security",xmlNamespaceManager);
                    if (securityHeader != null)
                    {
                        envelope.Header.RemoveChild(securityHeader);
                    }
                }
                catch (System.Exception ex)
                {
                    // A failure here is logged with its own message text, so input-side and
                    // output-side errors can be told apart in the log.
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, "ProcessMessage on SoapOutputFilter failed {0}", ex);
                }
                return SoapFilterResult.Continue;
            }

            /// <summary>
            /// This override is empty, so this filter neither signs nor encrypts anything.
            /// </summary>
            public override void SecureMessage(SoapEnvelope envelope, Microsoft.Web.Services3.Security.Security security)
            {
            } // End of SecureMessage
        } // End of ServiceOutputFilter class
    } // End of RemoveSecurityAssertion class
}
