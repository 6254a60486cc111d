/*
 * Declares the 6.X schedule condition. Its name and groupings come from the shared Constants6X
 * properties, and Members holds the schedule members as a parent-qualified element with an empty
 * default. The constructor registers these properties for this type through Add.
 */
namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    using jaltaRen.Xml.Utilities.Workflow.Attributes;
    using jaltaRen.Xml.Utilities.Workflow.Base;

    [PFXmlVersion("6.X")]
    [PFXmlName("ConditionSchedule", "clr-namespace:jaltaRen.Ivr.Workflow.Activities.Conditions;Assembly=jaltaRen.Ivr.Workflow")]
    [PFXmlNamespace("http://schemas.microsoft.com/winfx/2006/xaml")]
    public class ConditionScheduleSchema6000 : PFXmlSchema
    {
        #region Properties
        public static XmlProperty ConditionName = Constants6X.Properties.ConditionName;
        public static XmlProperty Groupings = Constants6X.Properties.Groupings;
        public static XmlProperty Members = XmlProperty.Generate("Members", string.Empty, XmlNodeFormat.ParentQualifiedElement);
        #endregion

        public ConditionScheduleSchema6000()
        {
            this.Add<ConditionScheduleSchema6000>();
        }
    } // class
} //namespace
