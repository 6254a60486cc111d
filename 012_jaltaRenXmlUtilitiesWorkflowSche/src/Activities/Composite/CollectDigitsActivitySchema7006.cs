using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("7.0.0.6-7.X")]
    [PFXmlName("CollectDigitsActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class CollectDigitsActivitySchema7006 : CollectDigitsActivitySchema7005
    {
        #region Constructors
        public CollectDigitsActivitySchema7006()
        {
            // Properties come from two classes: ID, the audit fields and NoDigitTimeout from
            // CollectDigitsActivitySchema6000, the rest from CollectDigitsActivitySchema7005; they
            // are static fields, so the class named decides which definition is used.
            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema6000.ID, CollectDigitsActivitySchema6000.ID, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema7005.SystemName, CollectDigitsActivitySchema7005.SystemName, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema7005.DisplayName, CollectDigitsActivitySchema7005.DisplayName, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema7005.Bookmark, CollectDigitsActivitySchema7005.Bookmark, Transformations.PassThroughNode);
            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema7005.Timeout, CollectDigitsActivitySchema7005.Timeout, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema7005.MediaRecord, CollectDigitsActivitySchema7005.MediaRecord, Transformations.PassThroughValue);

            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema6000.LastModifiedOn, CollectDigitsActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema6000.LastModifiedBy, CollectDigitsActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema6000.CreatedOn, CollectDigitsActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema6000.CreatedBy, CollectDigitsActivitySchema6000.CreatedBy, Transformations.PassThroughValue);

            // Both delays go through the integer-to-seconds lambda, so a stored 4 becomes
            // 00:00:04; TimeSpan.FromSeconds(2) is passed as the other argument, where the Ask
            // schemas pass 3.
            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema7005.MultiDigitDelay, CollectDigitsActivitySchema7005.MultiDigitDelay, Transformations.IntToTimeSpan(TimeSpan.FromSeconds(2), i => TimeSpan.FromSeconds(i)));
            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema6000.NoDigitTimeout, CollectDigitsActivitySchema6000.NoDigitTimeout, Transformations.IntToTimeSpan(TimeSpan.FromSeconds(2), i => TimeSpan.FromSeconds(i)));
            // BargeIn goes through PassThroughBool with true as its argument, while RetryCount is
            // passed through as a plain value.
            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema7005.BargeIn, CollectDigitsActivitySchema7005.BargeIn, Transformations.PassThroughBool(true));
            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema7005.RetryCount, CollectDigitsActivitySchema7005.RetryCount, Transformations.PassThroughValue);

            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema7005.ConfirmDigit, CollectDigitsActivitySchema7005.ConfirmDigit, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema7005.ConfirmInputPrompt, CollectDigitsActivitySchema7005.ConfirmInputPrompt, Transformations.PassThroughValue);
            // CollectedDataSettings uses the plural PassThroughNodes; the 8.X subclass replaces
            // this entry with its own namespace-fixing function.
            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema7005.CollectedDataSettings, CollectDigitsActivitySchema7005.CollectedDataSettings, Transformations.PassThroughNodes);

            // The four outcome branches each use the single-node PassThroughNode.
            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema7005.SuccessBranch, CollectDigitsActivitySchema7005.SuccessBranch, Transformations.PassThroughNode);
            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema7005.InvalidBranch, CollectDigitsActivitySchema7005.InvalidBranch, Transformations.PassThroughNode);
            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema7005.FailureBranch, CollectDigitsActivitySchema7005.FailureBranch, Transformations.PassThroughNode);
            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema7005.TimeoutBranch, CollectDigitsActivitySchema7005.TimeoutBranch, Transformations.PassThroughNode);

            Update<CollectDigitsActivitySchema7006>(CollectDigitsActivitySchema7005.AnnotationText, CollectDigitsActivitySchema7005.AnnotationText, Transformations.PassThroughValue);
        }
        #endregion Constructors

        #region Overrides
        public override bool IsMatch(XmlNode node)
        {
            Int32 foundInt = 0; 
            TimeSpan foundTime;
            if (XmlName.IsMatch(node))
            {
                // Only MultiDigitDelay is tested, not NoDigitTimeout. A bare integer such as "2"
                // is rejected before the TimeSpan check, because TimeSpan.TryParse would read it
                // as two days; "00:00:02" passes both checks and matches.
                if(!Int32.TryParse(CollectDigitsActivitySchema7005.MultiDigitDelay[node].Value, out foundInt))
                {
                    if(TimeSpan.TryParse(CollectDigitsActivitySchema7005.MultiDigitDelay[node].Value, out foundTime))
                    {
                        return true;
                    }
                    
                }
            }

            return false;
        }

        /// <summary>
        /// The empty body replaces the base PreProcess without calling it, so no preprocessing runs
        /// for this schema or for the 8.X subclass, which does not override it again.
        /// </summary>
        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
        }
        #endregion Overrides
    }
}
