using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches;
using System;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("7.0.0.6-7.X")]
    [PFXmlName("MenuActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwaid", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("http://schemas.microsoft.com/netfx/2009/xaml/activities")]

    public class MenuActivitySchema7006 : MenuActivitySchema7005
    {
        /// <summary>
        /// base() runs the MenuActivitySchema7005 constructor, and through it
        /// MenuActivitySchema6000's, before any mapping here, so the property set is already in its
        /// 7.X shape.
        /// </summary>
        public MenuActivitySchema7006() : base()
        {
            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema6000.ID,
                MenuActivitySchema6000.ID,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema7005.SystemName,
                MenuActivitySchema7005.SystemName,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema7005.DisplayName,
                MenuActivitySchema7005.DisplayName,
                Transformations.PassThroughValue);

            // Bookmark and the branch containers are copied as nodes rather than as values, using
            // PassThroughNode, or PassThroughNodes for ChildBranches.
            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema7005.Bookmark,
                MenuActivitySchema7005.Bookmark,
                Transformations.PassThroughNode);

            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema7005.Timeout,
                MenuActivitySchema7005.Timeout,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema7005.MediaRecord,
                MenuActivitySchema7005.MediaRecord,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema6000.LastModifiedOn,
                MenuActivitySchema6000.LastModifiedOn,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema6000.LastModifiedBy,
                MenuActivitySchema6000.LastModifiedBy,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema6000.CreatedOn,
                MenuActivitySchema6000.CreatedOn,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema6000.CreatedBy,
                MenuActivitySchema6000.CreatedBy,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema6000.InstructionPromptRefID,
                MenuActivitySchema6000.InstructionPromptRefID,
                Transformations.PassThroughGuid(c => { return Guid.Empty; }));

            // An int seconds value becomes a TimeSpan, so 2 gives 00:00:02 and 5 gives 00:00:05.
            // The first argument is TimeSpan.FromSeconds(2).
            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema7005.MultiDigitDelay,
                MenuActivitySchema7005.MultiDigitDelay,
                Transformations.IntToTimeSpan(TimeSpan.FromSeconds(2), i => TimeSpan.FromSeconds(i)));

            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema7005.NoDigitTimeout,
                MenuActivitySchema7005.NoDigitTimeout,
                Transformations.IntToTimeSpan(TimeSpan.FromSeconds(2), i => TimeSpan.FromSeconds(i)));

            // Attempt counts stay integers and are passed through with 3 as the argument.
            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema7005.AttemptsInvalidDigit,
                MenuActivitySchema7005.AttemptsInvalidDigit,
                Transformations.PassThroughInt(3));

            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema7005.AttemptsTimeout,
                MenuActivitySchema7005.AttemptsTimeout,
                Transformations.PassThroughInt(3));

            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema7005.BargeIn,
                MenuActivitySchema7005.BargeIn,
                Transformations.PassThroughBool(true));

            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema7005.ChildBranches,
                MenuActivitySchema7005.ChildBranches,
                Transformations.PassThroughNodes);

            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema7005.NoMatchBranch,
                MenuActivitySchema7005.NoMatchBranch,
                Transformations.PassThroughNode);

            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema7005.FailureBranch,
                MenuActivitySchema7005.FailureBranch,
                Transformations.PassThroughNode);

            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema7005.TimeoutBranch,
                MenuActivitySchema7005.TimeoutBranch,
                Transformations.PassThroughNode);

            this.Update<MenuActivitySchema7006>(
                MenuActivitySchema7005.AnnotationText,
                MenuActivitySchema7005.AnnotationText,
                Transformations.PassThroughValue);
        }

        public override bool IsMatch(XmlNode node)
        {
            if (base.XmlName.IsMatch(node))
            { 
                //Check that MultiDigitDelay is *not* a 6.X value
                int i = -1;
                TimeSpan ts = new TimeSpan(-1);

                return !int.TryParse(MenuActivitySchema7005.MultiDigitDelay[node].Value, out i)
                    && TimeSpan.TryParse(MenuActivitySchema7005.MultiDigitDelay[node].Value, out ts);
            }

            return false;
        }

        /// <summary>
        /// Left empty so the branch regrouping in MenuActivitySchema7005.PreProcess does not run.
        /// Branches are carried over by the node mappings in the constructor instead.
        /// </summary>
        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {

        }
    }
}
