/*
 * Maps a 6.X schedule condition onto the 7.X form. The name passes through as a value and the
 * groupings as a whole node, while Convert_Members turns the 6.X array of members into a 7.X list.
 * ChildrenToProcess adds the converted Groupings and Members nodes to the children it returns.
 */
namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    using jaltaRen.Xml.Utilities.Workflow.Attributes;
    using jaltaRen.Xml.Utilities.Workflow.Base;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;

    [PFXmlVersion("7.X")]
    [PFXmlName("ConditionSchedule", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwaidc", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class ConditionScheduleSchema7000 : ConditionScheduleSchema6000
    {
        public ConditionScheduleSchema7000()
        {
            this.Add<ConditionScheduleSchema7000>();
            this.Update<ConditionScheduleSchema7000>(ConditionName, ConditionName, Transformations.PassThroughValue);
            this.Update<ConditionScheduleSchema7000>(Groupings, Groupings, Transformations.PassThroughNode);
            this.Update<ConditionScheduleSchema7000>(Members, Convert_Members);
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Union drops duplicates, so a node that the base already returns is not listed twice.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode> { Groupings[converted], Members[converted] });
        } // ChildrenToProcess()

        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
        } // PreProcess()

        #region Private Members
        /// <summary>
        /// Requires the old node to carry a Members element. Only its first child is handed to
        /// ArrayToList as the array, read with the ArraySchema6000 instance, and a childless
        /// Members yields null.
        /// </summary>
        private static System.Func<XmlNode, XmlNode, XmlConversionContext, object> Convert_Members = (oldCondition, newCondition, context) =>
        {
            XmlNode xMembers = Members[oldCondition];
            if (xMembers.HasChildNodes)
            {
                return ListSchema7000.ArrayToList(xMembers.FirstChild, PFXmlSchema.GetInstance<ArraySchema6000>(), context);
            } // if ()
            return null;
        }; // Convert_Members
        #endregion
    } // class
} // namespace
