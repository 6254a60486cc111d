/*
 * Maps the 7.X schedule-member condition onto the 8.X form, whose element and prefix live in a
 * different clr namespace. The constructor registers the 8.X type and repeats the 7.X passthrough
 * mappings, with two differences. BusinessScheduleID is now carried over, defaulting to the string
 * form of Guid.Empty. DaysOfWeek is copied as an existing node by DaysOfWeekNamespace instead of
 * being rebuilt from day entries.
 */
namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    using jaltaRen.Xml.Utilities.Workflow.Attributes;
    using jaltaRen.Xml.Utilities.Workflow.Base;
    using System;
    using System.Xml;

    [PFXmlVersion("8.X")]
    [PFXmlName("ConditionScheduleMember", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwaidc", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("sys", "clr-namespace:System;assembly=mscorlib")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class ConditionScheduleMemberSchema8000 : ConditionScheduleMemberSchema7000
    {

        public ConditionScheduleMemberSchema8000()
        {
            this.Add<ConditionScheduleMemberSchema8000>();
            this.Update<ConditionScheduleMemberSchema8000>(ID, ID, Transformations.PassThroughValue);
            this.Update<ConditionScheduleMemberSchema8000>(Name, Name, Transformations.PassThroughValue);
            this.Update<ConditionScheduleMemberSchema8000>(ScheduleMemberType, ScheduleMemberType, Transformations.PassThroughValue);
            this.Update<ConditionScheduleMemberSchema8000>(HolidayID, HolidayID, Transformations.PassThroughValue);
            this.Update<ConditionScheduleMemberSchema8000>(BusinessScheduleID, BusinessScheduleID, Transformations.PassThroughValueOrDefault(Guid.Empty.ToString()));
            this.Update<ConditionScheduleMemberSchema8000>(StartDate, StartDate, Transformations.PassThroughValue);
            this.Update<ConditionScheduleMemberSchema8000>(EndDate, EndDate, Transformations.PassThroughValue);
            this.Update<ConditionScheduleMemberSchema8000>(StartTime, StartTime, Transformations.PassThroughValue);
            this.Update<ConditionScheduleMemberSchema8000>(EndTime, EndTime, Transformations.PassThroughValue);
            this.Update<ConditionScheduleMemberSchema8000>(DaysOfWeek, DaysOfWeek, DaysOfWeekNamespace);
            this.Update<ConditionScheduleMemberSchema8000>(OrderedIndex, OrderedIndex, Transformations.PassThroughInt(0));
            this.Update<ConditionScheduleMemberSchema8000>(GroupingData, DecisionType, Transformations.PassThroughValue);
            this.Update<ConditionScheduleMemberSchema8000>(DecisionType, DecisionType, Transformations.PassThroughValue);
        } // ConditionScheduleMemberSchema8000()

        #region Private methods
        /// <summary>
        /// Deep-imports the first child of the old DaysOfWeek node into the document being written,
        /// then changes an s: prefix in its x:TypeArguments to sys:, the prefix this schema
        /// declares for the mscorlib clr namespace.
        /// </summary>
        private static Func<XmlNode, XmlConversionContext, XmlNode> DaysOfWeekNamespace = (old, context) =>
        {
            XmlNode xNode = context.CurrentDocument.ImportNode(old.FirstChild, true);
            XmlAttribute xAttr = xNode.Attributes["x:TypeArguments"];
            // A node without the attribute, or whose value starts with any other prefix, is
            // returned unchanged.
            if (xAttr != null && xAttr.Value.StartsWith("s:"))
            {
                // Replace rewrites every s: in the value, not only the leading one; for example
                // s:DayOfWeek becomes sys:DayOfWeek.
                xAttr.Value = xAttr.Value.Replace("s:", "sys:");
            }
            return xNode;
        }; // DaysOfWeekNamespace
        #endregion
    } // class
} // namespace
