/*
 * Describes the 8.X MenuActivity layout. Its element and its prefixed namespaces (mrwaid, mrwab)
 * point to a different CLR namespace, and it adds the sap2010 presentation namespace. The
 * constructor runs after the MenuActivitySchema7006 and 7005 constructors and registers mappings,
 * keyed to this class, that mostly map each property onto itself. It differs from 7006 in two
 * ways: Bookmark goes through Constants8X.Transformations.BookmarkReferenceTransform, and the two
 * delays are passed through as they are. IsMatch is inherited from MenuActivitySchema7006, and
 * PreProcess stays empty.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches;
using System;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("8.X")]
    [PFXmlName("MenuActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwaid", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("http://schemas.microsoft.com/netfx/2009/xaml/activities")]
    public class MenuActivitySchema8000 : MenuActivitySchema7006
    {
        public MenuActivitySchema8000()
        {
            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema6000.ID,
                MenuActivitySchema6000.ID,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema7005.SystemName,
                MenuActivitySchema7005.SystemName,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema7005.DisplayName,
                MenuActivitySchema7005.DisplayName,
                Transformations.PassThroughValue);

            // Bookmark is the one mapping here that uses a transformation from Constants8X; every
            // other mapping uses the general Transformations helpers.
            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema7005.Bookmark,
                MenuActivitySchema7005.Bookmark,
                Constants8X.Transformations.BookmarkReferenceTransform);

            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema7005.Timeout,
                MenuActivitySchema7005.Timeout,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema7005.MediaRecord,
                MenuActivitySchema7005.MediaRecord,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema6000.LastModifiedOn,
                MenuActivitySchema6000.LastModifiedOn,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema6000.LastModifiedBy,
                MenuActivitySchema6000.LastModifiedBy,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema6000.CreatedOn,
                MenuActivitySchema6000.CreatedOn,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema6000.CreatedBy,
                MenuActivitySchema6000.CreatedBy,
                Transformations.PassThroughValue);

            // Kept identical to the MenuActivitySchema7006 mapping, with the same PassThroughGuid
            // callback.
            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema6000.InstructionPromptRefID,
                MenuActivitySchema6000.InstructionPromptRefID,
                Transformations.PassThroughGuid(c => { return Guid.Empty; }));

            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema7005.MultiDigitDelay,
                MenuActivitySchema7005.MultiDigitDelay,
                Transformations.PassThroughValue);

            // NoDigitTimeout is copied as text in the same way.
            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema7005.NoDigitTimeout,
                MenuActivitySchema7005.NoDigitTimeout,
                Transformations.PassThroughValue);

            // Attempt counts and BargeIn keep the same helpers and arguments as in
            // MenuActivitySchema7006.
            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema7005.AttemptsInvalidDigit,
                MenuActivitySchema7005.AttemptsInvalidDigit,
                Transformations.PassThroughInt(3));

            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema7005.AttemptsTimeout,
                MenuActivitySchema7005.AttemptsTimeout,
                Transformations.PassThroughInt(3));

            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema7005.BargeIn,
                MenuActivitySchema7005.BargeIn,
                Transformations.PassThroughBool(true));

            // The branch containers are copied as nodes with PassThroughNodes and PassThroughNode,
            // as in MenuActivitySchema7006.
            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema7005.ChildBranches,
                MenuActivitySchema7005.ChildBranches,
                Transformations.PassThroughNodes);

            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema7005.NoMatchBranch,
                MenuActivitySchema7005.NoMatchBranch,
                Transformations.PassThroughNode);

            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema7005.FailureBranch,
                MenuActivitySchema7005.FailureBranch,
                Transformations.PassThroughNode);

            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema7005.TimeoutBranch,
                MenuActivitySchema7005.TimeoutBranch,
                Transformations.PassThroughNode);

            this.Update<MenuActivitySchema8000>(
                MenuActivitySchema7005.AnnotationText,
                MenuActivitySchema7005.AnnotationText,
                Transformations.PassThroughValue);
        }

        /// <summary>
        /// Repeats the empty override, so 8.X nodes also skip the 6.X branch regrouping of
        /// MenuActivitySchema7005.
        /// </summary>
        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
        }
    }
}
