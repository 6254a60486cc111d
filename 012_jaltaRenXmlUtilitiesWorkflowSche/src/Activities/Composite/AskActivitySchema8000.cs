using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    /// <summary>
    /// Schema for 8.X question activities. The element and the mrwaid prefix move to the Elderix
    /// namespace, while the assembly name stays the same.
    /// </summary>
    [PFXmlVersion("8.X")]
    [PFXmlName("AskActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwaid", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class AskActivitySchema8000 : AskActivitySchema7006
    {
        #region Constructors

        public AskActivitySchema8000()
        {
            // Only the type argument differs from the 7006 calls here; each call keeps the 7005
            // field as both source and target.
            Update<AskActivitySchema8000>(AskActivitySchema7005.ID, AskActivitySchema7005.ID, Transformations.PassThroughValue);
            Update<AskActivitySchema8000>(AskActivitySchema7005.SystemName, AskActivitySchema7005.SystemName, Transformations.PassThroughValue);
            Update<AskActivitySchema8000>(AskActivitySchema7005.DisplayName, AskActivitySchema7005.DisplayName, Transformations.PassThroughValue);
            // First changed entry: Bookmark uses
            // Constants8X.Transformations.BookmarkReferenceTransform where 7006 used
            // PassThroughNode.
            Update<AskActivitySchema8000>(AskActivitySchema7005.Bookmark, AskActivitySchema7005.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);

            Update<AskActivitySchema8000>(AskActivitySchema7005.LastModifiedOn, AskActivitySchema7005.LastModifiedOn, Transformations.PassThroughValue);
            Update<AskActivitySchema8000>(AskActivitySchema7005.CreatedOn, AskActivitySchema7005.CreatedOn, Transformations.PassThroughValue);
            Update<AskActivitySchema8000>(AskActivitySchema7005.LastModifiedBy, AskActivitySchema7005.LastModifiedBy, Transformations.PassThroughValue);
            Update<AskActivitySchema8000>(AskActivitySchema7005.CreatedBy, AskActivitySchema7005.CreatedBy, Transformations.PassThroughValue);

            Update<AskActivitySchema8000>(AskActivitySchema7005.Timeout, AskActivitySchema7005.Timeout, Transformations.PassThroughValue);
            Update<AskActivitySchema8000>(AskActivitySchema7005.MediaRecord, AskActivitySchema7005.MediaRecord, Transformations.PassThroughValue);

            Update<AskActivitySchema8000>(AskActivitySchema7005.ChildBranches, AskActivitySchema7005.ChildBranches, Transformations.PassThroughNodes);
            Update<AskActivitySchema8000>(AskActivitySchema7005.NoMatchBranch, AskActivitySchema7005.NoMatchBranch, Transformations.PassThroughNode);
            Update<AskActivitySchema8000>(AskActivitySchema7005.TimeoutBranch, AskActivitySchema7005.TimeoutBranch, Transformations.PassThroughNode);
            Update<AskActivitySchema8000>(AskActivitySchema7005.InvalidBranch, AskActivitySchema7005.InvalidBranch, Transformations.PassThroughNode);

            Update<AskActivitySchema8000>(AskActivitySchema7005.Question, AskActivitySchema7005.Question, Transformations.PassThroughValue);
            // The attempt counts keep PassThroughInt(3), as in 7006.
            Update<AskActivitySchema8000>(AskActivitySchema7005.AttemptsInvalidDigit, AskActivitySchema7005.AttemptsInvalidDigit, Transformations.PassThroughInt(3));
            Update<AskActivitySchema8000>(AskActivitySchema7005.AttemptsTimeout, AskActivitySchema7005.AttemptsTimeout, Transformations.PassThroughInt(3));
            // Second changed entry: NoDigitTimeout passes through as it stands, with no
            // IntToTimeSpan step, in line with the inherited IsMatch accepting only time-span
            // text.
            Update<AskActivitySchema8000>(AskActivitySchema7005.NoDigitTimeout, AskActivitySchema7005.NoDigitTimeout, Transformations.PassThroughValue);

            Update<AskActivitySchema8000>(AskActivitySchema7005.AnnotationText, AskActivitySchema7005.AnnotationText, Transformations.PassThroughValue);
        }

        #endregion Constructors
    }
}
