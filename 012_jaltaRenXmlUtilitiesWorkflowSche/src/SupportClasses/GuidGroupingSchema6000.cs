/*
 * Describes the 6.X GuidGrouping element as a pair of condition references, StartingCondition and
 * EndingCondition, each defaulting to the string form of Guid.Empty.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("6.X")]
    [PFXmlName("GuidGrouping", "clr-namespace:jaltaRen.BusinessObjects;Assembly=jaltaRen.BusinessObjects")]
    [PFXmlNamespace("clr-namespace:jaltaRen.BusinessObjects;Assembly=jaltaRen.BusinessObjects")]
    public class GuidGroupingSchema6000 : PFXmlSchema
    {
        /// <summary>
        /// Static, so the 7.X schema can map both properties by their qualified names.
        /// </summary>
        public static XmlProperty StartingCondition = XmlProperty.Generate("StartingCondition", Guid.Empty.ToString());
        public static XmlProperty EndingCondition = XmlProperty.Generate("EndingCondition", Guid.Empty.ToString());

        public GuidGroupingSchema6000()
            : base()
        {
            Add<GuidGroupingSchema6000>();
        }
    }
}
