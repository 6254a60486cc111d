/*
 * Converts ConditionSchedule from 7.X to 8.X. ConditionName and Groupings pass through unchanged.
 * Members goes through MembersNamespaceFix, which returns a single list node typed for
 * ConditionScheduleMember in the 8.X mrwaidc namespace.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    [PFXmlVersion("8.X")]
    [PFXmlName("ConditionSchedule", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwaidc", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class ConditionScheduleSchema8000 : ConditionScheduleSchema7000
    {
        public ConditionScheduleSchema8000()
        {
            Add<ConditionScheduleSchema8000>();

            Update<ConditionScheduleSchema8000>(ConditionScheduleSchema6000.ConditionName, ConditionScheduleSchema6000.ConditionName, Transformations.PassThroughValue);

            Update<ConditionScheduleSchema8000>(ConditionScheduleSchema6000.Groupings, ConditionScheduleSchema6000.Groupings, Transformations.PassThroughNode);

            Update<ConditionScheduleSchema8000>(ConditionScheduleSchema6000.Members, ConditionScheduleSchema6000.Members, MembersNamespaceFix);
        }

        /// <summary>
        /// Handles two cases. If the first child of old is a list wrapper, it is reused. Otherwise
        /// a new list is built around the bare members. A first child that is a text node has
        /// LocalName "#text", which fails the List test and takes the second path.
        /// </summary>
        private System.Func<XmlNode, XmlConversionContext, XmlNode> MembersNamespaceFix = new System.Func<XmlNode, XmlConversionContext, XmlNode>((old, context) =>
        {
            // An empty Members element yields an empty generated list.
            if (old.FirstChild != null && old.FirstChild.LocalName.Contains("List"))
            {
                // A deep copy of the list and all of its members, imported into the new document.
                var conditionScheduleMemberCollection = context.CurrentDocument.ImportNode(old.FirstChild, true);

                // The attribute is looked up by qualified name, so only one written with the x
                // prefix matches. Without that attribute, the list keeps its old type argument.
                var typeAttr = conditionScheduleMemberCollection.Attributes["x:TypeArguments"];

                if (typeAttr != null)
                    typeAttr.Value = "mrwaidc:ConditionScheduleMember";

                return conditionScheduleMemberCollection;
            }
            else
            {
                // Builds a fresh list typed mrwaidc:ConditionScheduleMember, then imports every
                // child of old into it in order, including non-element nodes.
                var conditionScheduleMemberCollection = PFXmlSchema.GetInstance<ListSchema7000>().GenerateNode("mrwaidc:ConditionScheduleMember", context.CurrentDocument, context);

                foreach (var member in old.ChildNodes.OfType<XmlNode>())
                {
                    conditionScheduleMemberCollection.AppendChild(context.CurrentDocument.ImportNode(member, true));
                }

                return conditionScheduleMemberCollection;
            }
        });

        public override bool IsMatch(XmlNode node)
        {
            // Defers entirely to the inherited match rule.
            return base.IsMatch(node);
        }
    }
}
