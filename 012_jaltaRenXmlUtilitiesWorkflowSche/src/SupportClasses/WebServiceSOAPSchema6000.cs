/*
 * Describes the 6.X WebServiceSOAP element, which has a WebServiceUri value and a WebMethods
 * collection. WebMethods uses the ParentQualifiedElement format, and ChildrenToProcess adds its
 * node to the base children so it is returned with them.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("6.X")]
    [PFXmlName("WebServiceSOAP", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class WebServiceSOAPSchema6000 : PFXmlSchema
    {
        public WebServiceSOAPSchema6000()
        {
            Add<WebServiceSOAPSchema6000>();
        }

        public static XmlProperty WebServiceUri = XmlProperty.Generate("WebServiceUri", string.Empty);
        public static XmlProperty WebMethods = XmlProperty.Generate("WebMethods", string.Empty, XmlNodeFormat.ParentQualifiedElement);

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Union puts the base children first and skips the WebMethods node if the base has
            // already returned it.
            return base.ChildrenToProcess(converted, context)
                        .Union(new List<XmlNode>() { WebMethods[converted] });
        }
    }
}
