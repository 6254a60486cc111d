/*
 * Describes the 8.X query activity. It keeps the inherited 7.X properties and maps each one to
 * itself. Bookmark gets its own transform, and the definitions and branches pass through as whole
 * nodes. PreProcess replaces the 7.X step: instead of renaming and moving branches, it copies
 * across child elements of the original that the base schema's properties do not cover.
 */
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("8.X")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlName("QueryActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class DBQueryActivitySchema8000 : DBQueryActivitySchema7000
    {
        public DBQueryActivitySchema8000()
        {
            // The 6.X and 7.X constructors have already run at this point, so their Remove, Add
            // and Update calls come before these.
            Add<DBQueryActivitySchema8000>();
            Update<DBQueryActivitySchema8000>(ID, ID, Transformations.PassThroughValue);
            Update<DBQueryActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
            Update<DBQueryActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            // Bookmark is the only property rewritten by a transform rather than passed through.
            Update<DBQueryActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<DBQueryActivitySchema8000>(Timeout, Timeout, Transformations.PassThroughValue);
            Update<DBQueryActivitySchema8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            Update<DBQueryActivitySchema8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            Update<DBQueryActivitySchema8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            Update<DBQueryActivitySchema8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            Update<DBQueryActivitySchema8000>(DataProviderId, DataProviderId, Transformations.PassThroughValue);
            Update<DBQueryActivitySchema8000>(DataProviderName, DataProviderName, Transformations.PassThroughValue);
            Update<DBQueryActivitySchema8000>(QueryDefinition, QueryDefinition, Transformations.PassThroughNode);
            Update<DBQueryActivitySchema8000>(WriteDefinition, WriteDefinition, Transformations.PassThroughNode);
            Update<DBQueryActivitySchema8000>(SuccessBranch, SuccessBranch, Transformations.PassThroughNode);
            Update<DBQueryActivitySchema8000>(FailureBranch, FailureBranch, Transformations.PassThroughNode);
            Update<DBQueryActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
        }

        /// <summary>
        /// base.PreProcess is not called, so the 7.X variable renaming and branch copying do not
        /// run for this type.
        /// </summary>
        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
            // For an instance of this class, the base type is DBQueryActivitySchema7000.
            if (GetType().BaseType != typeof(PFXmlSchema))
            {
                var baseType = GetType().BaseType;
                var originalSchema = WorkflowXmlServices.Schemas.All[baseType];
                var baseProperties = mXmlProperties[baseType];

                // Keeps element children that are none of the base type's property nodes and are
                // not property elements of the base element. A property element is one named with
                // the base element's local name and a dot.
                var baseElements = original.ChildNodes.OfType<XmlElement>()
                                    .Where(n => n != null && !baseProperties.Values.Any(property => property[original] == n)
                                                         && !n.LocalName.StartsWith($"{originalSchema.XmlName.LocalName}."));

                // Each kept element is deep-cloned and appended after whatever processed already
                // holds.
                foreach (var element in baseElements)
                    processed.AppendChild(element.CloneNode(true));
            }
        }
    }
}
