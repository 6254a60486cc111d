/*
 * Defines the 7.X form of the management activity and how a 6.X element maps onto it. It derives
 * from the 6.X schema, so the base constructor and its Add run first. This constructor then
 * removes 6.X properties, adds its own, and uses Update to pair each 7.X property with a 6.X
 * source and a transformation. Its static constructor fills seven new fields, five of them from
 * Constants7X.Properties. ChildrenToProcess adds the bookmark node to the children the base
 * reports, and PreProcess is overridden with an empty body.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Linq;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [Attributes.PFXmlVersion("7.X")]
    [Attributes.PFXmlName("ManagementActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [Attributes.PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [Attributes.PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [Attributes.PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ManagementActivitySchema7000
        : ManagementActivitySchema6000
    {
        static ManagementActivitySchema7000()
        {
            SystemName = Constants7X.Properties.SystemName;
            DisplayName = Constants7X.Properties.DisplayName;
            Bookmark = Constants7X.Properties.Bookmark;
            MediaRecord = Constants7X.Properties.MediaRecord;
            SubroutineId = XmlProperty.Generate("SubroutineId", Guid.Empty.ToString());
            // TargetActivity is the only property here generated with
            // XmlNodeFormat.ParentQualifiedElement; the others use the default format or shared
            // definitions.
            TargetActivity = XmlProperty.Generate("TargetActivity", string.Empty, XmlNodeFormat.ParentQualifiedElement);
            AnnotationText = Constants7X.Properties.AnnotationText;
        }

        public ManagementActivitySchema7000()
        {
            // Of the properties held in the 6.X static fields, only those listed in
            // Constants7X.Properties.RemovedIn7X are removed in this call.
            this.Remove<ManagementActivitySchema7000>(
                XmlProperty.GetStaticXmlProperties<ManagementActivitySchema6000>(this)
                    .Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp))
            );

            // SubroutineID and ActivityName are also removed by hand, yet both still serve as the
            // 6.X sources of SubroutineId and TargetActivity in the mappings below.
            this.Remove<ManagementActivitySchema7000>(ManagementActivitySchema6000.SubroutineID);
            this.Remove<ManagementActivitySchema7000>(ManagementActivitySchema6000.ActivityName);

            this.Add<ManagementActivitySchema7000>();

            // Update takes the 7.X property, then the 6.X property it is read from, then the
            // transformation. For example, 6.X Name feeds SystemName and FriendlyName feeds
            // DisplayName.
            this.Update<ManagementActivitySchema7000>(ManagementActivitySchema6000.ID, ManagementActivitySchema6000.ID, Transformations.PassThroughValue);
            this.Update<ManagementActivitySchema7000>(SystemName, ManagementActivitySchema6000.Name, Transformations.PassThroughValue);
            this.Update<ManagementActivitySchema7000>(DisplayName, ManagementActivitySchema6000.FriendlyName, Transformations.PassThroughValue);
            this.Update<ManagementActivitySchema7000>(ManagementActivitySchema6000.LastModifiedOn, ManagementActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            this.Update<ManagementActivitySchema7000>(ManagementActivitySchema6000.LastModifiedBy, ManagementActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            this.Update<ManagementActivitySchema7000>(ManagementActivitySchema6000.CreatedOn, ManagementActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            this.Update<ManagementActivitySchema7000>(ManagementActivitySchema6000.CreatedBy, ManagementActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            // The two names differ only in case: the 6.X SubroutineID value is carried into the
            // 7.X SubroutineId property.
            this.Update<ManagementActivitySchema7000>(SubroutineId, ManagementActivitySchema6000.SubroutineID, Transformations.PassThroughValue);
            this.Update<ManagementActivitySchema7000>(ManagementActivitySchema6000.SubroutineName, ManagementActivitySchema6000.SubroutineName, Transformations.PassThroughValue);
            // This is the only boolean mapping. PassThroughBool is given false, which agrees with
            // the 6.X default of bool.FalseString.
            this.Update<ManagementActivitySchema7000>(ManagementActivitySchema6000.ResetRepeatCount, ManagementActivitySchema6000.ResetRepeatCount, Transformations.PassThroughBool(false));
            // TargetActivity is filled from ActivityName through the goto schema's
            // ConvertGoToTarget rather than passed through.
            this.Update<ManagementActivitySchema7000>(TargetActivity, ManagementActivitySchema6000.ActivityName, GoToActivitySchema7000.ConvertGoToTarget);
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Union keeps the base children first and then the node that Bookmark selects from the
            // converted element. A bookmark node already in the base sequence is not repeated.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>() { Bookmark[converted] });
        }

        /// <summary>
        /// The empty body replaces the inherited PreProcess, and base.PreProcess is not called, so
        /// this schema does nothing at this step.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
        }

        #region Methods - Properties

        public static XmlProperty SystemName;
        public static XmlProperty DisplayName;
        public static XmlProperty Bookmark;
        public static XmlProperty MediaRecord;
        public static XmlProperty SubroutineId;
        public static XmlProperty TargetActivity;
        public static XmlProperty AnnotationText;

        #endregion
    }
}
