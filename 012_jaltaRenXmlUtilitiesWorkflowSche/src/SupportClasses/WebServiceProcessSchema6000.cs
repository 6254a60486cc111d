/*
 * Declares the 6.X ExecuteProcessWebService element through ten properties that describe a web
 * service call, with defaults such as SOAP for WebServiceType and XamlConstants.Null for Username,
 * Password and the selected node values. Four properties are held as ParentQualifiedElement nodes
 * and Target as an attribute. ChildrenToProcess adds those four element nodes to whatever the base
 * returns, so they are visited as children. Later versions reuse these static fields in their
 * Update calls.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ExecuteProcessWebService", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class WebServiceProcessSchema6000 : PFXmlSchema
    {
        /// <summary>
        /// The two persisted collections, WebMethod and WebServiceInvoker_SOAP are the element-form
        /// properties that ChildrenToProcess queues.
        /// </summary>
        public static XmlProperty OutputMappings_Persisted = XmlProperty.Generate("OutputMappings_Persisted", string.Empty, XmlNodeFormat.ParentQualifiedElement);
        public static XmlProperty InputParameters_Persisted = XmlProperty.Generate("InputParameters_Persisted", string.Empty, XmlNodeFormat.ParentQualifiedElement);
        public static XmlProperty WebServiceType = XmlProperty.Generate("WebServiceType", "SOAP");
        public static XmlProperty Username = XmlProperty.Generate("Username", XamlConstants.Null);
        public static XmlProperty XmlSelectedNodeParentName = XmlProperty.Generate("XmlSelectedNodeParentName", XamlConstants.Null);
        public static XmlProperty Password = XmlProperty.Generate("Password", XamlConstants.Null);
        public static XmlProperty XmlSelectedNode = XmlProperty.Generate("XmlSelectedNode", XamlConstants.Null);
        /// <summary>
        /// The only property declared in Attribute form here; the 7.X TransformTarget also handles
        /// Target when it is written as a property element.
        /// </summary>
        public static XmlProperty Target = XmlProperty.Generate("Target", string.Empty, XmlNodeFormat.Attribute);
        public static XmlProperty WebMethod = XmlProperty.Generate("WebMethod", string.Empty, XmlNodeFormat.ParentQualifiedElement);
        public static XmlProperty WebServiceInvoker_SOAP = XmlProperty.Generate("WebServiceInvoker_SOAP", string.Empty, XmlNodeFormat.ParentQualifiedElement);

        public WebServiceProcessSchema6000()
        {
            this.Add<WebServiceProcessSchema6000>();
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Union returns the base nodes first and then only the new ones, so a node the base
            // already returns is not repeated.
            return base.ChildrenToProcess(converted, context)
                .Union(new List<XmlNode>() { OutputMappings_Persisted[converted]
                    , InputParameters_Persisted[converted]
                    , WebMethod[converted]
                    , WebServiceInvoker_SOAP[converted]
                });
        }
    }
}
