/*
 * Describes the 6.X GuidGroupingContainer element from the BusinessObjects namespace, which holds
 * one GuidConditionGroupings value; the constructor passes its own type to the base Add method.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("6.X")]
    [PFXmlName("GuidGroupingContainer", "clr-namespace:jaltaRen.BusinessObjects;Assembly=jaltaRen.BusinessObjects")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.BusinessObjects;Assembly=jaltaRen.BusinessObjects")]
    public class GuidGroupingContainerSchema6000 : PFXmlSchema
    {
        /// <summary>
        /// Uses the ParentQualifiedElement format; the 7.X subclass reads this node through its
        /// indexer, both in conversion and in ChildrenToProcess.
        /// </summary>
        public static XmlProperty GuidConditionGroupings = XmlProperty.Generate("GuidConditionGroupings", string.Empty, XmlNodeFormat.ParentQualifiedElement);

        public GuidGroupingContainerSchema6000()
            : base()
        {
            Add<GuidGroupingContainerSchema6000>();
        }
    }
}
