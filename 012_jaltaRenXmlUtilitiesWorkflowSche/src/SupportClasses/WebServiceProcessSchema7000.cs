using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Linq;
using System.Xml;


namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("7.0-7.1.0.0")]
    [PFXmlName("ExecuteProcessWebService", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwae1", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class WebServiceProcessSchema7000 : WebServiceProcessSchema6000
    {
        public static XmlProperty MediaRecord = XmlProperty.Generate("MediaRecord", XamlConstants.Null);
        public static XmlProperty HttpAction = XmlProperty.Generate("HttpAction", "Get");
        public static XmlProperty WebServiceInvoker_REST = XmlProperty.Generate("WebServiceInvoker_REST", string.Empty, XmlNodeFormat.ParentQualifiedElement);

        /// <summary>
        /// Strips one wrapper level. For
        /// &lt;OutputMappings_Persisted&gt;&lt;Array&gt;&lt;A/&gt;&lt;B/&gt;&lt;/Array&gt;&lt;/OutputMappings_Persisted&gt;
        /// it returns A and B as a lazily filtered sequence of the array's child nodes. It returns
        /// null when the old node is null, has no children, or its first child has none.
        /// </summary>
        private static Func<XmlNode, XmlNode, XmlConversionContext, object> Convert_Array = (oldSettings, newSettings, context) =>
        {
            if(oldSettings != null && oldSettings.HasChildNodes)
            {
                XmlNode array = oldSettings.FirstChild;
                if (array.HasChildNodes)
                {
                    return array.ChildNodes.OfType<XmlNode>();
                }                
            }
            return null;
        };

        public static Func<XmlNode, XmlNode, XmlConversionContext, object> TransformTarget = 
            (oldNode, newNode, context) =>
            {
                // An existing attribute node gives its Value directly; otherwise Target may have
                // been written as a property element on the current node.
                if (oldNode != null)
                {
                    return oldNode.Value;
                }

                // Only direct element children named ExecuteProcessWebService.Target are checked.
                // For
                // <ExecuteProcessWebService.Target><x:String>abc</x:String></ExecuteProcessWebService.Target>,
                // the first descendant element with local name String gives abc.
                XmlElement tempNode = context.CurrentNode.ChildNodes.OfType<XmlElement>().FirstOrDefault(n => n.LocalName == "ExecuteProcessWebService.Target");
                if (tempNode != null)
                {
                    XmlElement tempTextNode = tempNode.SelectNodes("descendant::node()").OfType<XmlElement>().FirstOrDefault(n => n.LocalName == "String");
                    if (tempTextNode == null)
                    {
                        // Returns an empty string, not null, whenever no String element or no
                        // Target element is found.
                        return string.Empty;
                    }

                    return tempTextNode.InnerText;
                }

                return string.Empty;
            };

        public WebServiceProcessSchema7000()
            : base()
        {
            this.Add<WebServiceProcessSchema7000>();
            this.Update<WebServiceProcessSchema7000>(OutputMappings_Persisted, OutputMappings_Persisted, Convert_Array);
            this.Update<WebServiceProcessSchema7000>(InputParameters_Persisted, InputParameters_Persisted, Convert_Array);
            this.Update<WebServiceProcessSchema7000>(WebServiceType, WebServiceType, Transformations.PassThroughValue);
            this.Update<WebServiceProcessSchema7000>(Username, Username, Transformations.PassThroughValue);
            this.Update<WebServiceProcessSchema7000>(XmlSelectedNodeParentName, XmlSelectedNodeParentName, Transformations.PassThroughValue);
            this.Update<WebServiceProcessSchema7000>(Password, Password, Transformations.PassThroughValue);
            this.Update<WebServiceProcessSchema7000>(XmlSelectedNode, XmlSelectedNode, Transformations.PassThroughValue);
            this.Update<WebServiceProcessSchema7000>(Target, Target, TransformTarget);
            this.Update<WebServiceProcessSchema7000>(WebMethod, WebMethod, Transformations.PassThroughNode);
            this.Update<WebServiceProcessSchema7000>(WebServiceInvoker_SOAP, WebServiceInvoker_SOAP, Transformations.PassThroughNode);
        }

        public override bool IsMatch(XmlNode node)
        {
            // Whether the UseRestQueryString attribute is present, whatever its value, decides
            // between this schema and 7131; only its local name is compared.
            return XmlName.IsMatch(node) && !(node as XmlElement).HasAttribute(WebServiceProcessSchema7131.UseRestQueryString.Name.LocalName);
        }

        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
        }
    }
}
