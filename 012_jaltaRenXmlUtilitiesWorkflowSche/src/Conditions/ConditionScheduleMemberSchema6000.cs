/*
 * Describes the 6.X form of a schedule-member condition. Each static XmlProperty field names one
 * attribute or element and gives it a default value, and the constructor registers them for this
 * type through Add. The 7.X and 8.X schemas derive from this class and reuse these same fields as
 * the source side of their mappings.
 */
namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    using System;
    using jaltaRen.Xml.Utilities.Workflow.Attributes;
    using jaltaRen.Xml.Utilities.Workflow.Base;

    [PFXmlVersion("6.X")]
    [PFXmlName("ConditionScheduleMember", "clr-namespace:jaltaRen.Ivr.Workflow.Activities.Condition;Assembly=jaltaRen.Ivr.Workflow")]
    [PFXmlNamespace("http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities.Condition;Assembly=jaltaRen.Ivr.Workflow")]
    public class ConditionScheduleMemberSchema6000 : PFXmlSchema
    {
        #region Properties
        public static XmlProperty ID = XmlProperty.Generate("ID", Guid.Empty.ToString());
		public static XmlProperty Name = XmlProperty.Generate("Name", "1");
        public static XmlProperty ScheduleMemberType = XmlProperty.Generate("ScheduleMemberType", "DOW");
        public static XmlProperty HolidayID = XmlProperty.Generate("HolidayID", Guid.Empty.ToString());
        /// <summary>
        /// DateTime.Now is read once, when the type's static fields are first initialized, so these
        /// date and time defaults keep that moment for the life of the process rather than the time
        /// each node is built.
        /// </summary>
        public static XmlProperty StartDate = XmlProperty.Generate("StartDate", DateTime.Now.ToString());
        public static XmlProperty EndDate = XmlProperty.Generate("EndDate", DateTime.Now.ToString());
        public static XmlProperty StartTime = XmlProperty.Generate("StartTime", DateTime.Now.ToShortTimeString());
        public static XmlProperty EndTime = XmlProperty.Generate("EndTime", DateTime.Now.ToString());
        public static XmlProperty DaysOfWeek = XmlProperty.Generate("DaysOfWeek", "", XmlNodeFormat.ParentQualifiedElement);
        public static XmlProperty OrderedIndex = XmlProperty.Generate("OrderedIndex", "1");
        public static XmlProperty GroupingData = XmlProperty.Generate("GroupingData", "Or");
        public static XmlProperty DecisionType = XmlProperty.Generate("DecisionType", "Or");
        #endregion

        public ConditionScheduleMemberSchema6000()
        {
            this.Add<ConditionScheduleMemberSchema6000>();
        }
    } // class
} // namespace
