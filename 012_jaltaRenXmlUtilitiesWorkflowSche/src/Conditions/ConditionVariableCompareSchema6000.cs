/*
 * Declares the 6.X variable-compare condition. It uses the shared ConditionName and Groupings
 * properties from Constants6X, plus a parent-qualified VariableCompareConditions element that
 * holds the individual comparisons. The constructor registers these for this type, and the 7.X
 * schema reads its members from that container.
 */
namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    using jaltaRen.Xml.Utilities.Workflow.Attributes;

    [PFXmlVersion("6.X")]
    [PFXmlName("ConditionVariableCompare", "clr-namespace:jaltaRen.Ivr.Workflow.Activities.Conditions;Assembly=jaltaRen.Ivr.Workflow")]
    [PFXmlNamespace("http://schemas.microsoft.com/winfx/2006/xaml")]
    public class ConditionVariableCompareSchema6000 : Base.PFXmlSchema
    {
        #region Properties
        public static Base.XmlProperty ConditionName = Constants6X.Properties.ConditionName;
        public static Base.XmlProperty Groupings = Constants6X.Properties.Groupings;
        public static Base.XmlProperty VariableCompareConditions = Base.XmlProperty.Generate("VariableCompareConditions", string.Empty, Base.XmlNodeFormat.ParentQualifiedElement);
        #endregion

        public ConditionVariableCompareSchema6000()
        {
            this.Add<ConditionVariableCompareSchema6000>();
        }
    } // class
} //namespace
