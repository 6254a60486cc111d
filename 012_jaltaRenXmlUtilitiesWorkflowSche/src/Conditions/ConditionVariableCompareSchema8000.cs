namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using jaltaRen.Xml.Utilities.Workflow.Attributes;
    using jaltaRen.Xml.Utilities.Workflow.Base;

    /// <summary>
    /// Version 8 variable-compare condition. The version 8 format no longer uses the
    /// VariableCompareConditions container and puts the conditions directly under Members.
    /// </summary>
    [PFXmlVersion("8.X")]
    [PFXmlName("ConditionVariableCompare", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwaidc", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class ConditionVariableCompareSchema8000 : ConditionVariableCompareSchema7000
    {
        public ConditionVariableCompareSchema8000()
        {
            this.Update<ConditionVariableCompareSchema8000>(ConditionName, ConditionName, Transformations.PassThroughValue);
            this.Update<ConditionVariableCompareSchema8000>(Groupings, Groupings, Transformations.PassThroughNode);
            this.Update<ConditionVariableCompareSchema8000>(Members, Members, Transformations.PassThroughNode);
        }

        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            // The base pre-processing is left empty, so this call has no effect now. It still
            // keeps any later base logic running first.
            base.PreProcess(converted, original, context);

            // In schema version 8, we stopped using the containers <VariableCompareConditions> and <Members> tags
            // so we need to move our conditions to <Members>  But, this is the "Preprocess" function.  The XML hasn't
            // been traversed so it is not converted yet. Therefore, I'll queue up the conditions and move them after
            // the conversion.
            List<XmlElement> queuedConditions = new List<XmlElement>();

            // If we were using the VariableCompareConditions container before (7 and older), move the 
            // conditions to Members.
            if (VariableCompareConditions[original] != null) // Version 6 and 7 use "VariableCompareConditions">
            {
                XmlNode xOldConditions = VariableCompareConditions[original];
                // This searches at any depth, so conditions nested under intermediate array or
                // list wrappers are also found.
                queuedConditions.AddRange(xOldConditions.SelectNodes("descendant::node()").OfType<XmlElement>().Where(n => n.LocalName == "VariableCompareCondition"));
            }
            // Conditions from both containers are collected. If one condition appears under both,
            // it is appended twice.
            if (Members[original] != null)
            {
                XmlNode xOldConditions = Members[original];
                queuedConditions.AddRange(xOldConditions.SelectNodes("descendant::node()").OfType<XmlElement>().Where(n => n.LocalName == "VariableCompareCondition"));
            } // if

            // Clean out the <Members> container.  We'll fill it with our version 8 upgrade below.
            Members[converted].ChildNodes.OfType<XmlElement>().ToList().ForEach(c =>
            {
                // Removing the children from a materialised list avoids changing ChildNodes while
                // it is being enumerated. Only elements are removed; text and comment nodes stay.
                Members[converted].RemoveChild(c);
            });

            // Move the version 7 or older conditions to version 8 in the <Members> container
            queuedConditions.ForEach(old =>
            {
                // Importing into the converted document is required before the node can be
                // appended there.
                XmlNode conditionNode = converted.OwnerDocument.ImportNode(old, true);
                conditionNode.ChildNodes.OfType<XmlElement>().ToList().ForEach(c =>
                {
                    // The child elements are dropped, so only the condition's attributes carry
                    // over.
                    conditionNode.RemoveChild(c);
                });
                // The Parent attribute is dropped from every moved condition. If the attribute is
                // absent, nothing happens.
                conditionNode.Attributes.RemoveNamedItem("Parent");
                Members[converted].AppendChild(conditionNode);
            });
        } // PreProcess()
    } // class
} // namespace
