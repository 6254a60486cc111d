/*
 * Maps WebServiceSOAP from 6.X to 7.X under the prefix prwae1. The constructor removes
 * WebServiceUri for this type before adding the type. It then pairs WebServiceUri with itself and
 * sends WebMethods through Convert_WebMethods, which unwraps the list inside the WebMethods
 * element.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System.Xml;
using System.Linq;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using Schema = jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("7.X")]
    [PFXmlName("WebServiceSOAP", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwae1", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class WebServiceSOAPSchema7000 : WebServiceSOAPSchema6000
    {
        public WebServiceSOAPSchema7000()
        {
            // WebServiceUri is removed for this type here and is then mapped again by the Update
            // two lines below, in that order.
            Remove<WebServiceSOAPSchema7000>(WebServiceUri);
            Add<WebServiceSOAPSchema7000>();
            Update<WebServiceSOAPSchema7000>(Schema.WebServiceSOAPSchema6000.WebServiceUri, Schema.WebServiceSOAPSchema6000.WebServiceUri, Transformations.PassThroughValue);
            Update<WebServiceSOAPSchema7000>(Schema.WebServiceSOAPSchema6000.WebMethods, Schema.WebServiceSOAPSchema6000.WebMethods, Convert_WebMethods);
        }

        /// <summary>
        /// This override is empty, so no PreProcess logic from the base runs for this version.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
        }

        /// <summary>
        /// Returns the children of the first child of oldSettings. For
        /// &lt;WebMethods&gt;&lt;List&gt;&lt;M1/&gt;&lt;M2/&gt;&lt;/List&gt;&lt;/WebMethods&gt; it
        /// yields M1 and M2. It returns null when oldSettings is null or empty, or when its first
        /// child has no children.
        /// </summary>
        static Func<XmlNode, XmlNode, XmlConversionContext, object> Convert_WebMethods = (oldSettings, newSettings, context) =>
        {
            if(oldSettings != null && oldSettings.HasChildNodes)
            {
                var oldCollectionNode = oldSettings.FirstChild;
                if(oldCollectionNode.HasChildNodes)
                {
                    return oldCollectionNode.ChildNodes.OfType<XmlNode>();
                }

                return null;
            }
            return null;
        };
    }
}
