/*
 * Describes the 8.X set-variables activity on top of the 7.X schema, with changed CLR namespace
 * strings and an added sap2010 presentation namespace. It declares no fields, so its constructor
 * only adds Update pairings, and each one maps an inherited 6.X or 7.X property onto itself.
 * Bookmark goes through BookmarkReferenceTransform, Variables through PassThroughNode, and the
 * rest through PassThroughValue. ChildrenToProcess and the empty PreProcess are inherited from
 * 7.X.
 */
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("8.X")]
    [PFXmlName("SetVariablesActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SetVariablesActivitySchema8000 : SetVariablesActivitySchema7000
    {
        public SetVariablesActivitySchema8000()
            : base()
        {
            // Source and target are the same static field in every pairing here, so each property
            // keeps its name from 7.X to 8.X and the transform is the only argument that varies.
            this.Update<SetVariablesActivitySchema8000>(
                SetVariablesActivitySchema6000.ID,
                SetVariablesActivitySchema6000.ID,
                Transformations.PassThroughValue);
            this.Update<SetVariablesActivitySchema8000>(
                SetVariablesActivitySchema7000.SystemName,
                SetVariablesActivitySchema7000.SystemName,
                Transformations.PassThroughValue);
            this.Update<SetVariablesActivitySchema8000>(
                SetVariablesActivitySchema7000.DisplayName,
                SetVariablesActivitySchema7000.DisplayName,
                Transformations.PassThroughValue);
            // Bookmark is the one value rewritten on the way to 8.X, through the bookmark
            // reference transform, as in the ANI activity's 8.X mapping.
            this.Update<SetVariablesActivitySchema8000>(
                SetVariablesActivitySchema7000.Bookmark,
                SetVariablesActivitySchema7000.Bookmark,
                Constants8X.Transformations.BookmarkReferenceTransform);
            // MediaRecord and AnnotationText, which 7.X left without a pairing, are paired here.
            this.Update<SetVariablesActivitySchema8000>(
                SetVariablesActivitySchema7000.MediaRecord,
                SetVariablesActivitySchema7000.MediaRecord,
                Transformations.PassThroughValue);
            // Variables again uses PassThroughNode, as it does in 7.X.
            this.Update<SetVariablesActivitySchema8000>(
                SetVariablesActivitySchema6000.Variables,
                SetVariablesActivitySchema6000.Variables,
                Transformations.PassThroughNode);

            this.Update<SetVariablesActivitySchema8000>(
                SetVariablesActivitySchema6000.LastModifiedOn,
                SetVariablesActivitySchema6000.LastModifiedOn,
                Transformations.PassThroughValue);
            this.Update<SetVariablesActivitySchema8000>(
                SetVariablesActivitySchema6000.LastModifiedBy,
                SetVariablesActivitySchema6000.LastModifiedBy,
                Transformations.PassThroughValue);
            this.Update<SetVariablesActivitySchema8000>(
                SetVariablesActivitySchema6000.CreatedOn,
                SetVariablesActivitySchema6000.CreatedOn,
                Transformations.PassThroughValue);
            this.Update<SetVariablesActivitySchema8000>(
                SetVariablesActivitySchema6000.CreatedBy,
                SetVariablesActivitySchema6000.CreatedBy,
                Transformations.PassThroughValue);
            this.Update<SetVariablesActivitySchema8000>(
                SetVariablesActivitySchema7000.AnnotationText,
                SetVariablesActivitySchema7000.AnnotationText,
                Transformations.PassThroughValue);
        }
    }
}
