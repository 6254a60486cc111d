using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("7.0.0.6-7.X")]
    [PFXmlName("AskActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwaid", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class AskActivitySchema7006 : AskActivitySchema7005
    {
        #region Constructors

        public AskActivitySchema7006()
        {
            // Each Update call names the source property, the target property and the
            // transformation for this schema type; here source and target are always the same
            // static field from AskActivitySchema7005.
            Update<AskActivitySchema7006>(AskActivitySchema7005.ID, AskActivitySchema7005.ID, Transformations.PassThroughValue);
            Update<AskActivitySchema7006>(AskActivitySchema7005.SystemName, AskActivitySchema7005.SystemName, Transformations.PassThroughValue);
            Update<AskActivitySchema7006>(AskActivitySchema7005.DisplayName, AskActivitySchema7005.DisplayName, Transformations.PassThroughValue);
            // Bookmark, like the four branch properties further down, is given a node
            // transformation rather than PassThroughValue; ChildBranches gets the plural
            // PassThroughNodes.
            Update<AskActivitySchema7006>(AskActivitySchema7005.Bookmark, AskActivitySchema7005.Bookmark, Transformations.PassThroughNode);

            Update<AskActivitySchema7006>(AskActivitySchema7005.LastModifiedOn, AskActivitySchema7005.LastModifiedOn, Transformations.PassThroughValue);
            Update<AskActivitySchema7006>(AskActivitySchema7005.CreatedOn, AskActivitySchema7005.CreatedOn, Transformations.PassThroughValue);
            Update<AskActivitySchema7006>(AskActivitySchema7005.LastModifiedBy, AskActivitySchema7005.LastModifiedBy, Transformations.PassThroughValue);
            Update<AskActivitySchema7006>(AskActivitySchema7005.CreatedBy, AskActivitySchema7005.CreatedBy, Transformations.PassThroughValue);

            Update<AskActivitySchema7006>(AskActivitySchema7005.Timeout, AskActivitySchema7005.Timeout, Transformations.PassThroughValue);
            Update<AskActivitySchema7006>(AskActivitySchema7005.MediaRecord, AskActivitySchema7005.MediaRecord, Transformations.PassThroughValue);

            Update<AskActivitySchema7006>(AskActivitySchema7005.ChildBranches, AskActivitySchema7005.ChildBranches, Transformations.PassThroughNodes);
            Update<AskActivitySchema7006>(AskActivitySchema7005.NoMatchBranch, AskActivitySchema7005.NoMatchBranch, Transformations.PassThroughNode);
            Update<AskActivitySchema7006>(AskActivitySchema7005.TimeoutBranch, AskActivitySchema7005.TimeoutBranch, Transformations.PassThroughNode);
            Update<AskActivitySchema7006>(AskActivitySchema7005.InvalidBranch, AskActivitySchema7005.InvalidBranch, Transformations.PassThroughNode);

            Update<AskActivitySchema7006>(AskActivitySchema7005.Question, AskActivitySchema7005.Question, Transformations.PassThroughValue);
            // The two attempt counts go through PassThroughInt with 3 as its argument, the same
            // number that 7005 uses as text for these properties.
            Update<AskActivitySchema7006>(AskActivitySchema7005.AttemptsInvalidDigit, AskActivitySchema7005.AttemptsInvalidDigit, Transformations.PassThroughInt(3));
            Update<AskActivitySchema7006>(AskActivitySchema7005.AttemptsTimeout, AskActivitySchema7005.AttemptsTimeout, Transformations.PassThroughInt(3));
            // NoDigitTimeout moves from a whole number to a TimeSpan: the lambda turns an integer
            // i into i seconds, so 7 becomes 00:00:07, and TimeSpan.FromSeconds(3) is passed
            // beside it, matching the 7005 value of "3".
            Update<AskActivitySchema7006>(AskActivitySchema7005.NoDigitTimeout, AskActivitySchema7005.NoDigitTimeout, Transformations.IntToTimeSpan(TimeSpan.FromSeconds(3), i => TimeSpan.FromSeconds(i)));

            Update<AskActivitySchema7006>(AskActivitySchema7005.AnnotationText, AskActivitySchema7005.AnnotationText, Transformations.PassThroughValue);
        }

        #endregion Constructors

        #region Overrides

        public override bool IsMatch(XmlNode node)
        {
            Int32 foundInt = 0;
            TimeSpan foundTime;

            if (XmlName.IsMatch(node))
            {
                // The integer test comes first because TimeSpan.TryParse also accepts a bare
                // integer, reading "3" as three days; rejecting integers here leaves them to the
                // 7005 schema, so "00:00:03" matches and "3" does not.
                if (!Int32.TryParse(AskActivitySchema7005.NoDigitTimeout[node].Value, out foundInt))
                {
                    if(TimeSpan.TryParse(AskActivitySchema7005.NoDigitTimeout[node].Value, out foundTime))
                    {
                        return true;
                    }
                    
                }
            }

            return false;

        }

        #endregion Overrides
    }
}
