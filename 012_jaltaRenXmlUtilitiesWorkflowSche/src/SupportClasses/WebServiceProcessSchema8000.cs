/*
 * Describes the 8.X ExecuteProcessWebService element in the Elderix Execution CLR namespace and
 * builds on the 7131 schema. The constructor removes the inherited SOAP and REST invoker
 * properties, adds its own two invoker elements and pairs the remaining properties with
 * transformations. ChildrenToProcess chooses which child elements are walked. PreProcess puts a
 * node generated by WebServiceRESTSchema8000 into the REST invoker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses.Execution;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("8.X")]
    [PFXmlName("ExecuteProcessWebService", "clr-namespace:Elderix.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwae1", "clr-namespace:Elderix.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class WebServiceProcessSchema8000 : WebServiceProcessSchema7131
    {
        /// <summary>
        /// Compares case-sensitively: "REST" becomes "Rest" and "SOAP" becomes "Soap". Any other
        /// value, including "rest", an empty string or null, also becomes "Soap".
        /// </summary>
        private static Func<string, XmlConversionContext, string> UpdateWebServiceType8000 = (old, context) =>
        {
            if (old == "REST")
            {
                return "Rest";
            }
            else if (old == "SOAP")
            {
                return "Soap";
            }
            else
            {
                return "Soap";
            }
        };

        /// <summary>
        /// Both new invoker properties are parent-qualified child elements with an empty default.
        /// They take the place of the WebServiceInvoker_SOAP and WebServiceInvoker_REST properties
        /// removed in the constructor.
        /// </summary>
        public static XmlProperty WebServiceInvokerSoap = XmlProperty.Generate(nameof(WebServiceInvokerSoap), string.Empty, XmlNodeFormat.ParentQualifiedElement);
        public static XmlProperty WebServiceInvokerRest = XmlProperty.Generate(nameof(WebServiceInvokerRest), string.Empty, XmlNodeFormat.ParentQualifiedElement);

        public WebServiceProcessSchema8000()
        {
            Remove<WebServiceProcessSchema8000>(WebServiceProcessSchema6000.WebServiceInvoker_SOAP, WebServiceProcessSchema7000.WebServiceInvoker_REST);

            Add<WebServiceProcessSchema8000>();

            // Both persisted mapping lists use the same 8.X transformation as
            // ExecuteableProcessSchema8000, not the Convert_Array used for 7.X.
            Update<WebServiceProcessSchema8000>(WebServiceProcessSchema6000.OutputMappings_Persisted, WebServiceProcessSchema6000.OutputMappings_Persisted, Constants8X.Transformations.ExecuteProcessPersisitedMapParam);
            Update<WebServiceProcessSchema8000>(WebServiceProcessSchema6000.InputParameters_Persisted, WebServiceProcessSchema6000.InputParameters_Persisted, Constants8X.Transformations.ExecuteProcessPersisitedMapParam);
            Update<WebServiceProcessSchema8000>(WebServiceProcessSchema6000.WebServiceType, WebServiceProcessSchema6000.WebServiceType, UpdateWebServiceType8000);
            Update<WebServiceProcessSchema8000>(WebServiceProcessSchema6000.Username, WebServiceProcessSchema6000.Username, Transformations.PassThroughValue);
            Update<WebServiceProcessSchema8000>(WebServiceProcessSchema6000.XmlSelectedNodeParentName, WebServiceProcessSchema6000.XmlSelectedNodeParentName, Transformations.PassThroughValue);
            Update<WebServiceProcessSchema8000>(WebServiceProcessSchema6000.Password, WebServiceProcessSchema6000.Password, Transformations.PassThroughValue);
            Update<WebServiceProcessSchema8000>(WebServiceProcessSchema6000.XmlSelectedNode, WebServiceProcessSchema6000.XmlSelectedNode, Transformations.PassThroughValue);
            Update<WebServiceProcessSchema8000>(WebServiceProcessSchema6000.Target, WebServiceProcessSchema6000.Target, TransformTarget);
            Update<WebServiceProcessSchema8000>(WebServiceProcessSchema6000.WebMethod, WebServiceProcessSchema6000.WebMethod, Transformations.PassThroughNode);
            Update<WebServiceProcessSchema8000>(WebServiceProcessSchema7000.HttpAction, WebServiceProcessSchema7000.HttpAction, Transformations.PassThroughValue);
            // Here the two property arguments differ. The new WebServiceInvokerSoap is paired with
            // the 6.X WebServiceInvoker_SOAP, and the next line pairs WebServiceInvokerRest with
            // the 7.X WebServiceInvoker_REST, both as nodes.
            Update<WebServiceProcessSchema8000>(WebServiceInvokerSoap, WebServiceProcessSchema6000.WebServiceInvoker_SOAP, Transformations.PassThroughNode);
            Update<WebServiceProcessSchema8000>(WebServiceInvokerRest, WebServiceProcessSchema7000.WebServiceInvoker_REST, Transformations.PassThroughNode);
            Update<WebServiceProcessSchema8000>(WebServiceProcessSchema7131.UseRestQueryString, WebServiceProcessSchema7131.UseRestQueryString, Transformations.PassThroughValue);
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Does not call the base. It takes the direct children of the converted node and skips
            // any whose local name ends with ".ChangedProperties". It then adds the two persisted
            // lists, WebMethod and both invoker elements, and Union keeps each node once.
            return converted.ChildNodes.OfType<XmlNode>().Where(n => !n.LocalName.EndsWith(".ChangedProperties")).Union(new List<XmlNode> { WebServiceProcessSchema6000.OutputMappings_Persisted[converted], WebServiceProcessSchema6000.InputParameters_Persisted[converted], WebServiceProcessSchema6000.WebMethod[converted], WebServiceInvokerSoap[converted], WebServiceInvokerRest[converted] });
        }

        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            base.PreProcess(converted, original, context);

            var webServiceInvokerSchema = PFXmlSchema.GetInstance<WebServiceRESTSchema8000>();

            // Only the first child is removed, so an element that held one child ends up holding
            // just the generated node.
            if (WebServiceInvokerRest[converted].HasChildNodes)
            {
                WebServiceInvokerRest[converted].RemoveChild(WebServiceInvokerRest[converted].FirstChild);
            }

            // The node is generated against converted.OwnerDocument because AppendChild rejects a
            // node created by a different XmlDocument.
            WebServiceInvokerRest[converted].AppendChild(webServiceInvokerSchema.GenerateNode(converted.OwnerDocument, context));
        }

        public override bool IsMatch(XmlNode node)
        {
            // Matches on XmlName alone, without calling the base IsMatch.
            return XmlName.IsMatch(node);
        }
    }
}
