using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("7.1.3.1-7.X")]
    [PFXmlName("ExecuteProcessWebService", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwae1", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class WebServiceProcessSchema7131 : WebServiceProcessSchema7000
    {
        /// <summary>
        /// true.ToString() gives "True"; the Attribute format is what lets both IsMatch overrides
        /// find it with HasAttribute.
        /// </summary>
        public static XmlProperty UseRestQueryString = XmlProperty.Generate("UseRestQueryString", true.ToString(), XmlNodeFormat.Attribute);

        /// <summary>
        /// base() runs the 7.0 constructor first, so its Update&lt;WebServiceProcessSchema7000&gt;
        /// registrations already exist; the calls below use this type as the type argument instead.
        /// </summary>
        public WebServiceProcessSchema7131()
            : base()
        {
            this.Add<WebServiceProcessSchema7131>();
            this.Update<WebServiceProcessSchema7131>(OutputMappings_Persisted, OutputMappings_Persisted, Transformations.PassThroughNodes);
            this.Update<WebServiceProcessSchema7131>(InputParameters_Persisted, InputParameters_Persisted, Transformations.PassThroughNodes);
            this.Update<WebServiceProcessSchema7131>(WebServiceType, WebServiceType, Transformations.PassThroughValue);
            this.Update<WebServiceProcessSchema7131>(Username, Username, Transformations.PassThroughValue);
            this.Update<WebServiceProcessSchema7131>(XmlSelectedNodeParentName, XmlSelectedNodeParentName, Transformations.PassThroughValue);
            this.Update<WebServiceProcessSchema7131>(Password, Password, Transformations.PassThroughValue);
            this.Update<WebServiceProcessSchema7131>(XmlSelectedNode, XmlSelectedNode, Transformations.PassThroughValue);
            this.Update<WebServiceProcessSchema7131>(Target, Target, TransformTarget);
            this.Update<WebServiceProcessSchema7131>(WebMethod, WebMethod, Transformations.PassThroughNode);
            this.Update<WebServiceProcessSchema7131>(HttpAction, HttpAction, Transformations.PassThroughValue);
            this.Update<WebServiceProcessSchema7131>(WebServiceInvoker_SOAP, WebServiceInvoker_SOAP, Transformations.PassThroughNode);
            this.Update<WebServiceProcessSchema7131>(WebServiceInvoker_REST, WebServiceInvoker_REST, Transformations.PassThroughNode);
        }

        public override bool IsMatch(XmlNode node)
        {
            // The opposite of the 7.0 attribute test, so for a node that passes XmlName.IsMatch,
            // the attribute decides which of the two schemas matches.
            return XmlName.IsMatch(node) && (node as XmlElement).HasAttribute(UseRestQueryString.Name.LocalName);
        }
    }
}
