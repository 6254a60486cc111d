namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    using jaltaRen.Xml.Utilities.Workflow.Attributes;
    using System.Xml;

    [PFXmlVersion("7.0.0.6-7.X")]
    [PFXmlName("RecordActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class RecordActivitySchema7006 : RecordActivitySchema7005
    {
        /// <summary>
        /// Every mapping uses the same property as target and source, because the element shape
        /// matches 7005 except for the timeout value.
        /// </summary>
        public RecordActivitySchema7006()
            : base()
        {
            // Mapped properties
            this.Update<RecordActivitySchema7006>(RecordActivitySchema7005.ID, RecordActivitySchema7005.ID, Transformations.PassThroughValue);
            this.Update<RecordActivitySchema7006>(RecordActivitySchema7005.SystemName, RecordActivitySchema7005.SystemName, Transformations.PassThroughValue);
            this.Update<RecordActivitySchema7006>(RecordActivitySchema7005.DisplayName, RecordActivitySchema7005.DisplayName, Transformations.PassThroughValue);
            // Bookmark is passed as a node, not a value, because it holds child elements such as
            // the one that carries BookmarkID.
            this.Update<RecordActivitySchema7006>(RecordActivitySchema7005.Bookmark, RecordActivitySchema7005.Bookmark, Transformations.PassThroughNode);
            this.Update<RecordActivitySchema7006>(RecordActivitySchema7005.MediaRecord, RecordActivitySchema7005.MediaRecord, Transformations.PassThroughValue);
            this.Update<RecordActivitySchema7006>(RecordActivitySchema7005.LastModifiedOn, RecordActivitySchema7005.LastModifiedOn, Transformations.PassThroughValue);
            this.Update<RecordActivitySchema7006>(RecordActivitySchema7005.LastModifiedBy, RecordActivitySchema7005.LastModifiedBy, Transformations.PassThroughValue);
            this.Update<RecordActivitySchema7006>(RecordActivitySchema7005.CreatedOn, RecordActivitySchema7005.CreatedOn, Transformations.PassThroughValue);
            this.Update<RecordActivitySchema7006>(RecordActivitySchema7005.CreatedBy, RecordActivitySchema7005.CreatedBy, Transformations.PassThroughValue);
            this.Update<RecordActivitySchema7006>(RecordActivitySchema7005.RecordingOutputFilename, RecordActivitySchema7005.RecordingOutputFilename, Transformations.PassThroughValue);
            this.Update<RecordActivitySchema7006>(RecordActivitySchema7005.AppendTimestampToOutputFilename, RecordActivitySchema7005.AppendTimestampToOutputFilename, Transformations.PassThroughBool(true));
            // The number becomes seconds, so 2 becomes TimeSpan.FromSeconds(2).
            // TimeSpan.FromMinutes(2) is passed as the other argument.
            this.Update<RecordActivitySchema7006>(RecordActivitySchema7005.RecordingTimeout, RecordActivitySchema7005.RecordingTimeout, Transformations.IntToTimeSpan(System.TimeSpan.FromMinutes(2), n => System.TimeSpan.FromSeconds(n)));
            // An empty or missing terminating digit becomes "ONE", the same as the 7005 default.
            this.Update<RecordActivitySchema7006>(RecordActivitySchema7005.TerminatingDigit, RecordActivitySchema7005.TerminatingDigit, Transformations.PassThroughValueOrDefault("ONE"));
            this.Update<RecordActivitySchema7006>(RecordActivitySchema7005.RecordingConfirmationPromptRefId, RecordActivitySchema7005.RecordingConfirmationPromptRefId, Transformations.PassThroughValue);
            this.Update<RecordActivitySchema7006>(RecordActivitySchema7005.RecordingInstructionPromptRefId, RecordActivitySchema7005.RecordingInstructionPromptRefId, Transformations.PassThroughValue);

            // Parent Transformed childelements
            this.Update<RecordActivitySchema7006>(RecordActivitySchema7005.SaveBranch, RecordActivitySchema7005.SaveBranch, Transformations.PassThroughNode);
            this.Update<RecordActivitySchema7006>(RecordActivitySchema7005.DiscardBranch, RecordActivitySchema7005.DiscardBranch, Transformations.PassThroughNode);
            this.Update<RecordActivitySchema7006>(RecordActivitySchema7005.ReviewBranch, RecordActivitySchema7005.ReviewBranch, Transformations.PassThroughNode);

            this.Update<RecordActivitySchema7006>(RecordActivitySchema7005.AnnotationText, RecordActivitySchema7005.AnnotationText, Transformations.PassThroughValue);


        }

        /// <summary>
        /// Calls XmlName.IsMatch instead of base.IsMatch, because the 7005 check requires an
        /// integer timeout and would always reject what this method accepts.
        /// </summary>
        public override bool IsMatch(XmlNode node)
        {
            // If this node has a numeric recording timeout, the version doesn't match.
            int intValue;
            System.TimeSpan spanValue;
            // The integer test must come first, because TimeSpan.TryParse("2") also succeeds and
            // reads it as two days. For example, "2" is rejected here and "00:02:00" is accepted.
            return XmlName.IsMatch(node)
                && RecordActivitySchema6000.RecordingTimeout[node] != null
                && ! int.TryParse(RecordActivitySchema6000.RecordingTimeout[node].Value, out intValue)
                && System.TimeSpan.TryParse(RecordActivitySchema6000.RecordingTimeout[node].Value, out spanValue);
        }

        /// <summary>
        /// Left empty so the save, review and discard templates from
        /// RecordActivitySchema7005.PreProcess are not added to branches that the mappings already
        /// copy.
        /// </summary>
        public override void PreProcess(XmlNode processed, XmlNode original, Base.XmlProcessContext context)
        {
        }

    }
}
