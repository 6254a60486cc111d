/*
 * Describes the record activity in 8.X by extending RecordActivitySchema7006 and mapping each
 * inherited property onto itself with a transformation. The constructor has no explicit base()
 * call, but C# still runs the base constructor before these Update calls. The element and its
 * static-branch namespace use the mrwais prefix, and a separate mrwab prefix is declared for the
 * base activities namespace.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using static jaltaRen.Xml.Utilities.Workflow.Schemas.Constants8X;


namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
	/// <summary>
	/// The 8.X schema for the record step. It derives from RecordActivitySchema7006, and its
	/// namespaces move to Elderix, with a separate mrwab prefix for the base activities namespace.
	/// </summary>
	[PFXmlVersion("8.X")]
	[PFXmlName("RecordActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
	[PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
	[PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
	[PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
	[PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
	public class RecordActivitySchema8000 : RecordActivitySchema7006
	{
		public RecordActivitySchema8000()
		{
			Update<RecordActivitySchema8000>(ID, ID, Transformations.PassThroughValue);
			Update<RecordActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
			Update<RecordActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
			// As in the offer schemas, only Bookmark goes through BookmarkReferenceTransform.
			Update<RecordActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
			// MediaRecord passes through as a value here, while both offer schemas copy it as a
			// node.
			Update<RecordActivitySchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
			Update<RecordActivitySchema8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
			Update<RecordActivitySchema8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
			Update<RecordActivitySchema8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
			Update<RecordActivitySchema8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
			Update<RecordActivitySchema8000>(RecordingOutputFilename, RecordingOutputFilename, Transformations.PassThroughValue);
			// AppendTimestampToOutputFilename falls back to true, unlike the false defaults used
			// by the offer flags.
			Update<RecordActivitySchema8000>(AppendTimestampToOutputFilename, AppendTimestampToOutputFilename, Transformations.PassThroughBool(true));
			Update<RecordActivitySchema8000>(RecordingTimeout, RecordingTimeout, Transformations.PassThroughValue);
			// TerminatingDigit is the only property in these schemas given a text default, "ONE",
			// through PassThroughValueOrDefault.
			Update<RecordActivitySchema8000>(TerminatingDigit, TerminatingDigit, Transformations.PassThroughValueOrDefault("ONE"));
			Update<RecordActivitySchema8000>(RecordingConfirmationPromptRefId, RecordingConfirmationPromptRefId, Transformations.PassThroughValue);
			Update<RecordActivitySchema8000>(RecordingInstructionPromptRefId, RecordingInstructionPromptRefId, Transformations.PassThroughValue);
			// The save, discard and review branches are copied with PassThroughNode, while the
			// prompt references and filename above pass as values.
			Update<RecordActivitySchema8000>(SaveBranch, SaveBranch, Transformations.PassThroughNode);
			Update<RecordActivitySchema8000>(DiscardBranch, DiscardBranch, Transformations.PassThroughNode);
			Update<RecordActivitySchema8000>(ReviewBranch, ReviewBranch, Transformations.PassThroughNode);
			Update<RecordActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
		}
	}
}
