/*
 * Maps a 6.X schedule-member condition onto its 7.X form. The constructor registers the 7.X type
 * and then pairs each inherited property with a transformation. Most values pass through
 * unchanged, while Convert_DaysOfWeek rebuilds DaysOfWeek as a list of sys:DayOfWeek entries in
 * the mscorlib clr namespace. BusinessScheduleID is declared here but gets no mapping in this
 * constructor; the 8.X schema is the one that maps it.
 */
namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    using System;
    using System.Linq;
    using System.Xml;
    using jaltaRen.Xml.Utilities.Workflow;
    using jaltaRen.Xml.Utilities.Workflow.Attributes;
    using jaltaRen.Xml.Utilities.Workflow.Base;

    [PFXmlVersion("7.X")]
    [PFXmlName("ConditionScheduleMember", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwaidc", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("sys", "clr-namespace:System;assembly=mscorlib")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class ConditionScheduleMemberSchema7000 : ConditionScheduleMemberSchema6000
    {
        public static XmlProperty BusinessScheduleID = XmlProperty.Generate("BusinessScheduleID", Guid.Empty.ToString());

        public ConditionScheduleMemberSchema7000()
        {
            this.Add<ConditionScheduleMemberSchema7000>();
            this.Update<ConditionScheduleMemberSchema7000>(ID, ID, Transformations.PassThroughValue);
            this.Update<ConditionScheduleMemberSchema7000>(Name, Name, Transformations.PassThroughValue);
            this.Update<ConditionScheduleMemberSchema7000>(ScheduleMemberType, ScheduleMemberType, Transformations.PassThroughValue);
            this.Update<ConditionScheduleMemberSchema7000>(HolidayID, HolidayID, Transformations.PassThroughValue);
            this.Update<ConditionScheduleMemberSchema7000>(StartDate, StartDate, Transformations.PassThroughValue);
            this.Update<ConditionScheduleMemberSchema7000>(EndDate, EndDate, Transformations.PassThroughValue);
            this.Update<ConditionScheduleMemberSchema7000>(StartTime, StartTime, Transformations.PassThroughValue);
            this.Update<ConditionScheduleMemberSchema7000>(EndTime, EndTime, Transformations.PassThroughValue);
            // DaysOfWeek uses the overload that takes a converter over the old node, the new node
            // and the context, since its content is rebuilt rather than copied as a value.
            this.Update<ConditionScheduleMemberSchema7000>(DaysOfWeek, Convert_DaysOfWeek);
            this.Update<ConditionScheduleMemberSchema7000>(OrderedIndex, OrderedIndex, Transformations.PassThroughInt(0));
            // GroupingData is paired with DecisionType rather than with itself, unlike every other
            // passthrough mapping in this constructor.
            this.Update<ConditionScheduleMemberSchema7000>(GroupingData, DecisionType, Transformations.PassThroughValue);
            this.Update<ConditionScheduleMemberSchema7000>(DecisionType, DecisionType, Transformations.PassThroughValue);
        } // ConditionScheduleMemberSchema7000()

        /// <summary>
        /// Because this override is empty, the base PreProcess is not called for this type.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
        } // PreProcess()

        #region Private methods
        private static System.Func<XmlNode, XmlNode, XmlConversionContext, object> Convert_DaysOfWeek = (oldCondition, newCondition, context) =>
        {
            XmlNode xDaysOfWeek = ConditionScheduleMemberSchema6000.DaysOfWeek[oldCondition];
            // A missing or childless DaysOfWeek element yields null instead of an empty list.
            if (xDaysOfWeek != null && xDaysOfWeek.HasChildNodes)
            {
                XmlNode xChildIDValue = PFXmlSchema.GetInstance<ListSchema7000>().GenerateNode("sys:DayOfWeek", context.CurrentDocument, context);
                foreach (XmlElement dow in xDaysOfWeek.SelectNodes(".//*").OfType<XmlElement>().Where(n => n.LocalName == "DayOfWeek"))
                {
                    XmlElement child = context.CurrentDocument.CreateElement("sys", "DayOfWeek", "clr-namespace:System;assembly=mscorlib");
                    child.InnerText = dow.InnerText;
                    xChildIDValue.AppendChild(child);
                }
                return xChildIDValue;
            } // if ()
            return null;
        }; // Convert_DaysOfWeek
        #endregion
    } // class
} // namespace
