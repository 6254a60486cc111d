/*
 * Moves GuidGrouping into the 7.X–8.X Configuration namespace and keeps the StartingCondition and
 * EndingCondition values as they are.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("7.X-8.X")]
    [PFXmlName("GuidGrouping", "clr-namespace:jaltaRen.Configuration.BusinessObjects;assembly=jaltaRen.Configuration")]
    [PFXmlNamespace("pcb", "clr-namespace:jaltaRen.Configuration.BusinessObjects;assembly=jaltaRen.Configuration")]
    public class GuidGroupingSchema7000 : GuidGroupingSchema6000
    {
        public GuidGroupingSchema7000()
            : base()
        {
            // Both properties map onto themselves with PassThroughValue; the extra parentheses and
            // the GuidGroupingSchema6000 qualifier refer to the same inherited fields.
            Update<GuidGroupingSchema7000>((GuidGroupingSchema6000.StartingCondition), GuidGroupingSchema6000.StartingCondition, Transformations.PassThroughValue);
            Update<GuidGroupingSchema7000>((GuidGroupingSchema6000.EndingCondition), GuidGroupingSchema6000.EndingCondition, Transformations.PassThroughValue);
        }

        /// <summary>
        /// Empty override, so the base PreProcess is not called.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
        }
    }
}
