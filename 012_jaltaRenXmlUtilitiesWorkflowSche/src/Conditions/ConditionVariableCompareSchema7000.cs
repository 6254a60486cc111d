/*
 * Maps a 6.X variable-compare condition onto the 7.X form, where the comparisons sit under a new
 * Members element instead of VariableCompareConditions. The name passes through as a value and the
 * groupings as a whole node, while Convert_Members fills Members from the old container.
 */
namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    using jaltaRen.Xml.Utilities.Workflow.Attributes;
    using jaltaRen.Xml.Utilities.Workflow.Base;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;

    [PFXmlVersion("7.X")]
    [PFXmlName("ConditionVariableCompare", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwaidc", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class ConditionVariableCompareSchema7000 : ConditionVariableCompareSchema6000
    {
        #region Properties
        /// <summary>
        /// Declared here because the 6.X schema has no Members property; the 8.X schema reuses it.
        /// </summary>
        public static XmlProperty Members = XmlProperty.Generate("Members", string.Empty, XmlNodeFormat.ParentQualifiedElement);
        #endregion

        public ConditionVariableCompareSchema7000()
        {
            this.Add<ConditionVariableCompareSchema7000>();
            this.Update<ConditionVariableCompareSchema7000>(ConditionName, ConditionName, Transformations.PassThroughValue);
            this.Update<ConditionVariableCompareSchema7000>(Groupings, Groupings, Transformations.PassThroughNode);
            this.Update<ConditionVariableCompareSchema7000>(Members, Convert_Members);
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // The child nodes of <VariableCompareConditions> declared in the base class are
            // processed here as well.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode> { Groupings[converted], Members[converted], VariableCompareConditions[converted] });
        } // ChildrenToProcess()

        /// <summary>
        /// Because this override is empty, the base PreProcess is not called for this type.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
        } // PreProcess()

        #region Private Members
        /// <summary>
        /// Returns the child nodes of the first child under VariableCompareConditions, which drops
        /// the wrapper inside the container. For example, a container holding a wrapper with
        /// conditions A and B yields A and B. These are the old document's own nodes, produced
        /// lazily by OfType. The old node must carry VariableCompareConditions, and a childless one
        /// yields null.
        /// </summary>
        private static System.Func<XmlNode, XmlNode, XmlConversionContext, object> Convert_Members = (oldMembers, newMembers, context) =>
        {
            XmlNode xConditions = VariableCompareConditions[oldMembers];
            if (xConditions.HasChildNodes)
            {
                return xConditions.FirstChild.ChildNodes.OfType<XmlNode>();
            }
            return null;
        }; // Convert_Members
        #endregion
    } // class
} // namespace
