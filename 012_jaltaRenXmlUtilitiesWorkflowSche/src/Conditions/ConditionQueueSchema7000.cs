/*
 * Converts a 6.X ConditionQueue to the 7.X routing form. QueueId is dropped and replaced by a
 * QueueEntity element built in Convert_QueueEntity, which uses the id to decide whether the
 * condition names a call variable, a queue or a queue group. ConditionName, Groupings, Members and
 * Expression are carried over unchanged. PreProcess rewrites the converted Members as a flat,
 * de-duplicated list of QueueCondition elements taken from the original. ChildrenToProcess queues
 * the converted QueueEntity, Groupings, Members and Expression for further conversion.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    [PFXmlVersion("7.X")]
    [PFXmlName("ConditionQueue", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwaidc", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwae", "clr-namespace:jaltaRen.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities")]
    
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class ConditionQueueSchema7000 : ConditionQueueSchema6000
    {
        public ConditionQueueSchema7000() : base()
        {
            // Takes QueueId out for 7.X. Convert_QueueEntity still reads it from the old node
            // through the inherited static field.
            Remove<ConditionQueueSchema7000>(new XmlProperty[] { ConditionQueueSchema6000.QueueId });
            Add<ConditionQueueSchema7000>();
            
            Update<ConditionQueueSchema7000>(QueueEntity, Convert_QueueEntity);


            Update<ConditionQueueSchema7000>(ConditionQueueSchema6000.ConditionName, ConditionQueueSchema6000.ConditionName, Transformations.PassThroughValue);

            Update<ConditionQueueSchema7000>(ConditionQueueSchema6000.Groupings, ConditionQueueSchema6000.Groupings, Transformations.PassThroughNode);

            Update<ConditionQueueSchema7000>(Members, Members, Transformations.PassThroughNodes);

            Update<ConditionQueueSchema7000>(ConditionQueueSchema6000.Expression, ConditionQueueSchema6000.Expression, Transformations.PassThroughNode);
        }

        public static XmlProperty QueueEntity = XmlProperty.Generate("QueueEntity", "", XmlNodeFormat.ParentQualifiedElement);
        
        /// <summary>
        /// Returns null, so no reference is built, when QueueId does not parse as a Guid, when no
        /// lookup service is available, or when neither lookup identifies the id.
        /// </summary>
        static Func<XmlNode, XmlNode, XmlConversionContext, object> Convert_QueueEntity = new Func<XmlNode, XmlNode, XmlConversionContext, object>((oldCondition, newCondition, context) =>
        {
            Guid id;

            if (Guid.TryParse(QueueId[oldCondition].Value, out id))
            {
                var configService = context.GetService<Base.ConversionServices.IXmlConfigService>();
                var backupService = context.GetService<Base.ConversionServices.BackupRestoreDataService>();

                // When the configuration service is present, it alone decides the result. The
                // backup data is searched only when no configuration service was returned.
                if (configService != null)
                {
                    // Classifies the id by CLR type name. CallVariable yields
                    // QueueFromVariableReference. QueueBase, or a type whose immediate base is
                    // QueueBase, yields QueueReference. QueueGroup yields QueueFromGroupReference.
                    // Any other type gives null.
                    var type = configService.GetType(id);

                    if (type.Name == "CallVariable")
                    {
                        // The Reference attribute holds the id in Guid's default hyphenated
                        // lowercase text form.
                        var reference = context.CurrentDocument.CreateElement("prwae", "QueueFromVariableReference", "clr-namespace:jaltaRen.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities");

                        reference.SetAttribute("Reference", id.ToString());

                        return reference;
                    }
                    else if (type.Name == "QueueBase" || type.BaseType.Name == "QueueBase")
                    {
                        var reference = context.CurrentDocument.CreateElement("prwae", "QueueReference", "clr-namespace:jaltaRen.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities");

                        reference.SetAttribute("Reference", id.ToString());

                        return reference;
                    }
                    else if (type.Name == "QueueGroup")
                    {
                        var reference = context.CurrentDocument.CreateElement("prwae", "QueueFromGroupReference", "clr-namespace:jaltaRen.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities");

                        reference.SetAttribute("Reference", id.ToString());

                        return reference;
                    }

                    return null;
                }
                else if (backupService != null)
                {
                    
                    // Tables are checked in a fixed order: CallVariables, then Queues, then
                    // QueueGroups. The first table with a row whose Pkey text equals the id string
                    // wins. The match is on text, so Pkey must render exactly like
                    // Guid.ToString().
                    if(backupService.CallVariables != null && backupService.CallVariables.Rows.OfType<System.Data.DataRow>().Any(dr => dr["Pkey"].ToString() == id.ToString()))
                    {
                        var reference = context.CurrentDocument.CreateElement("prwae", "QueueFromVariableReference", "clr-namespace:jaltaRen.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities");

                        reference.SetAttribute("Reference", id.ToString());

                        return reference;
                    }
                    else if(backupService.Queues != null && backupService.Queues.Rows.OfType<System.Data.DataRow>().Any(dr => dr["Pkey"].ToString() == id.ToString()))
                    {
                        var reference = context.CurrentDocument.CreateElement("prwae", "QueueReference", "clr-namespace:jaltaRen.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities");

                        reference.SetAttribute("Reference", id.ToString());

                        return reference;
                    }
                    else if (backupService.QueueGroups != null && backupService.QueueGroups.Rows.OfType<System.Data.DataRow>().Any(dr => dr["Pkey"].ToString() == id.ToString()))
                    {
                        var reference = context.CurrentDocument.CreateElement("prwae", "QueueFromGroupReference", "clr-namespace:jaltaRen.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities");

                        reference.SetAttribute("Reference", id.ToString());

                        return reference;
                    }

                    return null;
                }

                return null;
            }

            return null;
        });

        public static XmlProperty Members = XmlProperty.Generate("Members", "", XmlNodeFormat.ParentQualifiedElement);

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // These nodes are read from the converted node, not from the original. Union keeps
            // each node only once if the base has already returned it.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>() { QueueEntity[converted],
                                                                                          Groupings[converted],
                                                                                          Members[converted],
                                                                                          Expression[converted]});
        }

        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            var children = new List<XmlElement>();

            if (QueueConditions[original] != null)
            {
                var conditions = QueueConditions[original];

                // descendant::node() reaches conditions at any depth. Matching on LocalName
                // ignores prefix and namespace.
                children.AddRange(conditions.SelectNodes("descendant::node()").OfType<XmlElement>().Where(n => n.LocalName == "QueueCondition"));
            }

            if (Members[original] != null)
            {
                var members = Members[original];

                children.AddRange(members.SelectNodes("descendant::node()").OfType<XmlElement>().Where(n => n.LocalName == "QueueCondition"));
            }

            // ToList takes a snapshot first, because ChildNodes is live and removing nodes while
            // iterating it would skip some. Only element children are removed.
            Members[converted].ChildNodes.OfType<XmlElement>().ToList().ForEach(c => Members[converted].RemoveChild(c));

            // Conditions without an ID are dropped, and for a repeated ID the first occurrence
            // wins. Example: QueueConditions with IDs 1 and 2, plus Members with ID 2, gives two
            // members, 1 and 2, both copied from QueueConditions.
            children.Where(c => c.HasAttribute("ID")).GroupBy(c => c.Attributes["ID"].Value).Select(c => c.First()).ToList().ForEach(old =>
            {
                // ImportNode is needed because a node from the original document cannot be
                // appended to the converted document directly.
                var conditionNode = converted.OwnerDocument.ImportNode(old, true);

                // Child elements are stripped so that each condition is flat. Any nested
                // conditions were already collected as entries of their own.
                conditionNode.ChildNodes.OfType<XmlElement>().ToList().ForEach(c => conditionNode.RemoveChild(c));

                conditionNode.Attributes.RemoveNamedItem("Parent");

                Members[converted].AppendChild(conditionNode);
            });

        }
    }
}
