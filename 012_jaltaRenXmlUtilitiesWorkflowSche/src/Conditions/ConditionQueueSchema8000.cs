/*
 * Carries a 7.X ConditionQueue over to the 8.X namespaces. In 7.X, QueueEntity is already a
 * reference element. The constructor therefore passes QueueEntity, Groupings, Members and
 * Expression through as nodes, and ConditionName as a value. PreProcess repeats the flattening
 * from ConditionQueueSchema7000 against the original and converted nodes.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    [PFXmlVersion("8.X")]
    [PFXmlName("ConditionQueue", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwaidc", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwae", "clr-namespace:Elderix.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("pcb", "clr-namespace:jaltaRen.Configuration.BusinessObjects;assembly=jaltaRen.Configuration")]

    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class ConditionQueueSchema8000 : ConditionQueueSchema7000
    {
        public ConditionQueueSchema8000() : base()
        {
            // PassThroughNode copies the existing reference element, so no Guid lookup happens at
            // this version.
            Update<ConditionQueueSchema8000>(ConditionQueueSchema7000.QueueEntity, ConditionQueueSchema7000.QueueEntity, Transformations.PassThroughNode);

            Update<ConditionQueueSchema8000>(ConditionQueueSchema6000.ConditionName, ConditionQueueSchema6000.ConditionName, Transformations.PassThroughValue);

            Update<ConditionQueueSchema8000>(ConditionQueueSchema6000.Groupings, ConditionQueueSchema6000.Groupings, Transformations.PassThroughNode);

            Update<ConditionQueueSchema8000>(ConditionQueueSchema7000.Members, ConditionQueueSchema7000.Members, Transformations.PassThroughNodes);

            Update<ConditionQueueSchema8000>(ConditionQueueSchema6000.Expression, ConditionQueueSchema6000.Expression, Transformations.PassThroughNode);
        }

        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            var children = new List<XmlElement>();

            // Entries from QueueConditions are gathered first, so for a duplicate ID the
            // QueueConditions copy is kept over the Members copy.
            if (QueueConditions[original] != null)
            {
                var conditions = QueueConditions[original];

                children.AddRange(conditions.SelectNodes("descendant::node()").OfType<XmlElement>().Where(n => n.LocalName == "QueueCondition"));
            }

            if (Members[original] != null)
            {
                var members = Members[original];

                children.AddRange(members.SelectNodes("descendant::node()").OfType<XmlElement>().Where(n => n.LocalName == "QueueCondition"));
            }

            // The ToList snapshot is needed because ChildNodes is live; removing children while
            // iterating it directly would skip some.
            Members[converted].ChildNodes.OfType<XmlElement>().ToList().ForEach(c => Members[converted].RemoveChild(c));

            // Only conditions that carry an ID are kept, one per ID. Each copy is imported into
            // the converted document and stripped of its child elements and its Parent attribute.
            // It is then appended to Members.
            children.Where(c => c.HasAttribute("ID")).GroupBy(c => c.Attributes["ID"].Value).Select(c => c.First()).ToList().ForEach(old =>
            {
                var conditionNode = converted.OwnerDocument.ImportNode(old, true);

                conditionNode.ChildNodes.OfType<XmlElement>().ToList().ForEach(c => conditionNode.RemoveChild(c));

                conditionNode.Attributes.RemoveNamedItem("Parent");

                Members[converted].AppendChild(conditionNode);
            });

        }
    }
}
