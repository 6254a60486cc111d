/*
 * Describes the 6.X ConditionDigitPattern element as two XmlProperty fields, ConditionName and
 * Patterns. Other code indexes these fields with a node to read the matching part. The 7.X and 8.X
 * schemas derive from this class and map these same fields forward.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ConditionDigitPattern", "clr-namespace:jaltaRen.Ivr.Workflow.Activities.Telephony.Conditions;Assembly=jaltaRen.Ivr.Workflow")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities.Telephony.Conditions;Assembly=jaltaRen.Ivr.Workflow")]
    public class ConditionDigitPatternSchema6000 : PFXmlSchema
    {
        #region Constructor
        public ConditionDigitPatternSchema6000()
        {
            Add<ConditionDigitPatternSchema6000>();
        }
        #endregion

        #region Properties
        public static XmlProperty ConditionName = XmlProperty.Generate("ConditionName", string.Empty);

        /// <summary>
        /// Patterns uses the ParentQualifiedElement format. ConditionDigitPatternSchema7000 reads
        /// the children of its first child as the pattern list.
        /// </summary>
        public static XmlProperty Patterns = XmlProperty.Generate("Patterns", string.Empty, XmlNodeFormat.ParentQualifiedElement);
        #endregion
    }
}
