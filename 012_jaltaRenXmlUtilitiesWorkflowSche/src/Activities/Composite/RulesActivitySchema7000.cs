/*
 * Converts the 6.X ActivityDecisionRules element into the 7.X RulesActivity. The constructor first
 * removes the inherited 6.X properties listed in Constants7X.Properties.RemovedIn7X. It then maps
 * Name to SystemName and FriendlyName to DisplayName, passes the timeout, audit and RulesName
 * values through, and reshapes RuleIds with Convert_RuleIds. PreProcess copies the first success
 * and fault branch children of the original element into the wrappers of the processed
 * SuccessBranch and FailureBranch nodes. ChildrenToProcess adds Bookmark and both branch nodes to
 * the inherited selection, which already includes RuleIds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches;


namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{

    [PFXmlVersion("7.X")]
    [PFXmlName("RulesActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", XamlValues.Namespaces.XamlNamespace)]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]

    public class RulesActivitySchema7000 : RulesActivitySchema6000
    {
        public RulesActivitySchema7000()
        {
            // The static properties of the 6.X class are filtered to members of RemovedIn7X, so
            // only 6.X properties on that list are passed to Remove. This runs before Add.
            Remove<RulesActivitySchema7000>(XmlProperty.GetStaticXmlProperties<RulesActivitySchema6000>(this).Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));
            Add<RulesActivitySchema7000>();

            // The 6.X fields carry their class prefix because this class does not redeclare them.
            // The first argument is the 7.X target and the second is the 6.X source.
            Update<RulesActivitySchema7000>(RulesActivitySchema6000.ID, RulesActivitySchema6000.ID, Transformations.PassThroughValue);
            // Name and FriendlyName carry over under the 7.X names SystemName and DisplayName.
            Update<RulesActivitySchema7000>(SystemName, RulesActivitySchema6000.Name, Transformations.PassThroughValue);
            Update<RulesActivitySchema7000>(DisplayName, RulesActivitySchema6000.FriendlyName, Transformations.PassThroughValue);
            Update<RulesActivitySchema7000>(RulesActivitySchema6000.Timeout, RulesActivitySchema6000.Timeout, Transformations.PassThroughValue);

            Update<RulesActivitySchema7000>(RulesActivitySchema6000.LastModifiedOn, RulesActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<RulesActivitySchema7000>(RulesActivitySchema6000.LastModifiedBy, RulesActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<RulesActivitySchema7000>(RulesActivitySchema6000.CreatedOn, RulesActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<RulesActivitySchema7000>(RulesActivitySchema6000.CreatedBy, RulesActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            Update<RulesActivitySchema7000>(RulesActivitySchema6000.RulesName, RulesActivitySchema6000.RulesName, Transformations.PassThroughValue);
            // RuleIds is the only property here with a custom transform.
            Update<RulesActivitySchema7000>(RulesActivitySchema6000.RuleIds, RulesActivitySchema6000.RuleIds, Convert_RuleIds);
        }

        /// <summary>
        /// These 7.X properties are new in this class. Bookmark, MediaRecord and AnnotationText get
        /// no Update mapping from 6.X in this constructor.
        /// </summary>
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;

        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty SuccessBranch = Constants7X.Properties.SuccessBranch;
        public static XmlProperty FailureBranch = Constants7X.Properties.FailureBranch;

        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // The base here is the 6.X override, so the result holds the base children, RuleIds,
            // Bookmark and both branches, each at most once.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>() { Bookmark[converted], SuccessBranch[converted], FailureBranch[converted] });
        }

        /// <summary>
        /// Takes the old RuleIds node and returns the children of its first child, or null. For
        /// example, a RuleIds element holding one wrapper with two inner elements yields those two
        /// nodes. A RuleIds with no children, or whose first child is empty, yields null. Children
        /// after the first are ignored, and the second and third arguments are not read.
        /// </summary>
        private static Func<XmlNode, XmlNode, XmlConversionContext, object> Convert_RuleIds = (oldSettings, newSettings, context) =>
        {
            if (oldSettings == null)
            {
                return null;
            }
            else
            {
                if (oldSettings.HasChildNodes)
                {
                    //We're already in the correct format.
                    var xml = oldSettings.FirstChild;
                    if (xml.HasChildNodes)
                    {
                        // OfType wraps the live ChildNodes list lazily, so the nodes are read only
                        // when the caller enumerates the result.
                        return xml.ChildNodes.OfType<XmlNode>();
                    }
                    else
                    {
                      return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        };


        /// <summary>
        /// Children that GroupBySchemaType leaves without a schema type are keyed as PFXmlSchema,
        /// since a dictionary key cannot be null. Only the first original child of each branch
        /// schema type is deep-cloned, and a missing branch leaves its wrapper untouched.
        /// </summary>
        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
            // Create mappings from source schema type to source node:
            IDictionary<System.Type, IGrouping<System.Type, XmlNode>> mappings = WorkflowXmlServices
                .GroupBySchemaType(original.ChildNodes.OfType<XmlNode>())
                .ToDictionary(g => g.Key != null ? g.Key : typeof(PFXmlSchema));

            // If branch exists, append it to the wrapper elements:
            if (mappings.ContainsKey(typeof(SuccessBranchSchema6000)))
            {
                // The FirstChild of the processed SuccessBranch node is the wrapper that receives
                // the clone. Any further SuccessBranchSchema6000 children are ignored.
                SuccessBranch[processed]
                    .FirstChild
                    .AppendChild(mappings[typeof(SuccessBranchSchema6000)].First().CloneNode(deep: true));
            }

            // Fault branches from 6.X land in the 7.X FailureBranch.
            if (mappings.ContainsKey(typeof(FaultBranchSchema6000)))
            {
                FailureBranch[processed]
                    .FirstChild
                    .AppendChild(mappings[typeof(FaultBranchSchema6000)].First().CloneNode(deep: true));
            }
        }

    }
}
