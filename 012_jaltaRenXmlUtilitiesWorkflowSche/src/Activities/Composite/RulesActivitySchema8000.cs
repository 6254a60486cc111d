/*
 * Maps the 7.X RulesActivity to the 8.X form, which points at a different CLR namespace and adds
 * the sap2010 and sys prefixes. Each Update in the constructor pairs a property with itself, since
 * all of them are static fields of this class or its bases, and chooses a transform. Bookmark goes
 * through the 8.X bookmark reference transform, RuleIds through RuleIdsTransform80,
 * StopEvaluatingAtFirstMatch through a boolean pass-through, and the rest pass through. PreProcess
 * is overridden empty, so the branch copying of RulesActivitySchema7000.PreProcess is not done
 * here, and the branches are handed over by PassThroughNode.
 */
using System;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("8.X")]
    [PFXmlName("RulesActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", XamlValues.Namespaces.XamlNamespace)]
    [PFXmlNamespace("sap2010", XamlValues.Namespaces.ActivitiesNamespace)]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("sys", XamlValues.Namespaces.SystemNamespace)]
    public class RulesActivitySchema8000 : RulesActivitySchema7000
    {

        /// <summary>
        /// This is an instance field whose initializer runs before the constructor body, so it is
        /// set when passed to Update. It collects every descendant element of the old RuleIds node
        /// whose local name is Guid, in any namespace and at any depth. It then imports a deep copy
        /// of each into context.CurrentDocument. For example, RuleIds holding a wrapper with two
        /// Guid elements gives two imported Guid elements, and the wrapper is dropped. Select is
        /// deferred, so the import happens only when the result is enumerated.
        /// </summary>
        private Func<XmlNode, XmlNode, XmlConversionContext, object> RuleIdsTransform80 = (oldProperty, newProperty, context) =>
            {
                return oldProperty.SelectNodes("descendant::node()")
                   .OfType<XmlElement>()
                   .Where(n => n.LocalName == "Guid")
                   .Select((XmlElement id) => context.CurrentDocument.ImportNode(id, deep: true));
            };

        public RulesActivitySchema8000()
        {
            Add<RulesActivitySchema8000>();

            Update<RulesActivitySchema8000>(RulesActivitySchema6000.ID, RulesActivitySchema6000.ID, Transformations.PassThroughValue);
            Update<RulesActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
            Update<RulesActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            Update<RulesActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<RulesActivitySchema8000>(RulesActivitySchema6000.LastModifiedOn, RulesActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<RulesActivitySchema8000>(RulesActivitySchema6000.LastModifiedBy, RulesActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<RulesActivitySchema8000>(RulesActivitySchema6000.CreatedOn, RulesActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<RulesActivitySchema8000>(RulesActivitySchema6000.CreatedBy, RulesActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            Update<RulesActivitySchema8000>(RulesActivitySchema6000.RulesName, RulesActivitySchema6000.RulesName, Transformations.PassThroughValue);
            Update<RulesActivitySchema8000>(RulesActivitySchema6000.RuleIds, RulesActivitySchema6000.RuleIds, RuleIdsTransform80);
            // StopEvaluatingAtFirstMatch is new in 8.X and declared only here. PassThroughBool
            // gets false, the same value the property is generated with.
            Update<RulesActivitySchema8000>(StopEvaluatingAtFirstMatch, StopEvaluatingAtFirstMatch, Transformations.PassThroughBool(false));
            Update<RulesActivitySchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            Update<RulesActivitySchema8000>(RulesActivitySchema6000.Timeout, RulesActivitySchema6000.Timeout, Transformations.PassThroughValue);
            Update<RulesActivitySchema8000>(SuccessBranch, SuccessBranch, Transformations.PassThroughNode);
            Update<RulesActivitySchema8000>(FailureBranch, FailureBranch, Transformations.PassThroughNode);
            Update<RulesActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
        }

        /// <summary>
        /// Overrides RulesActivitySchema7000.PreProcess without calling it, so no branch clones are
        /// appended to the wrapper nodes.
        /// </summary>
        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
            // Do nothing.
        }

        /// <summary>
        /// A static field, so its initializer has run before any instance constructor uses it, even
        /// though it is declared after the constructor.
        /// </summary>
        public static XmlProperty StopEvaluatingAtFirstMatch = XmlProperty.Generate("StopEvaluatingAtFirstMatch", false.ToString());
    }

}
