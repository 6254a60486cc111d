/*
 * Carries WebServiceSOAP to 8.X, where the element name becomes WebServiceSoap in the
 * ExecuteProcessChildren namespace with the prefix mrwaee. WebMethods is no longer unwrapped by
 * position; instead the old node is searched for SerializableMethod elements at any depth.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System.Xml;
using System.Linq;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using Schema = jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("8.X")]
    [PFXmlName("WebServiceSoap", "clr-namespace:Elderix.Routing.Workflow.Activities.Execution.ExecuteProcessChildren;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwaee", "clr-namespace:Elderix.Routing.Workflow.Activities.Execution.ExecuteProcessChildren;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class WebServiceSOAPSchema8000 : WebServiceSOAPSchema7000
    {
        public WebServiceSOAPSchema8000()
        {
            Update<WebServiceSOAPSchema8000>(Schema.WebServiceSOAPSchema6000.WebServiceUri, Schema.WebServiceSOAPSchema6000.WebServiceUri, Transformations.PassThroughValue);
            Update<WebServiceSOAPSchema8000>(Schema.WebServiceSOAPSchema6000.WebMethods, Schema.WebServiceSOAPSchema6000.WebMethods, TransformWebMedthods80);
        }

        static Func<XmlNode, XmlNode, XmlConversionContext, object> TransformWebMedthods80 = (oldNode, newNode, context) =>
        {
            // Elements are matched by local name, so any prefix qualifies. Each match is
            // deep-copied into the current document with ImportNode, because a node from one
            // XmlDocument cannot be inserted into another. ToList runs the query once. When
            // SerializableMethod elements are nested inside one another, both the outer and the
            // inner match are returned.
            return oldNode.SelectNodes("descendant::node()")
                                .OfType<XmlElement>()
                                .Where(n => n.LocalName == "SerializableMethod")
                                .Select(n => context.CurrentDocument.ImportNode(n, true))
                                .ToList();
        };
    }
}
