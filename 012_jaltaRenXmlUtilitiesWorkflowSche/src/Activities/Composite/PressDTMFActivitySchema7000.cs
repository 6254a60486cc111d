/*
 * Describes the 7.X press-DTMF activity and how a 6.X one maps to it. The constructor removes the
 * 6.X properties listed in Constants7X, plus DTMFToPress. It then adds the 7.X properties and maps
 * the rest forward, renaming Name, FriendlyName and DTMFToPress to SystemName, DisplayName and
 * DTMF. Bookmark joins the children to process, and pre-processing does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("7.X")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlName("PressDTMFActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class PressDTMFActivitySchema7000 : PressDTMFActivitySchema6000
    {
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;

        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;

        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;

        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;

        public static XmlProperty DTMF = XmlProperty.Generate("DTMF", "123");

        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        public PressDTMFActivitySchema7000()
        {
            Remove<PressDTMFActivitySchema7000>(XmlProperty.GetStaticXmlProperties<PressDTMFActivitySchema6000>(this).Where((XmlProperty xp) => Constants7X.Properties.RemovedIn7X.Contains(xp)));
            // DTMFToPress is dropped here as well, yet its value still reaches DTMF through the
            // last Update below.
            Remove<PressDTMFActivitySchema7000>(new[] { DTMFToPress });
            Add<PressDTMFActivitySchema7000>();
            Update<PressDTMFActivitySchema7000>(PressDTMFActivitySchema6000.ID, PressDTMFActivitySchema6000.ID, Transformations.PassThroughValue);
            Update<PressDTMFActivitySchema7000>(SystemName, PressDTMFActivitySchema6000.Name, Transformations.PassThroughValue);
            Update<PressDTMFActivitySchema7000>(DisplayName, PressDTMFActivitySchema6000.FriendlyName, Transformations.PassThroughValue);
            Update<PressDTMFActivitySchema7000>(PressDTMFActivitySchema6000.LastModifiedOn, PressDTMFActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<PressDTMFActivitySchema7000>(PressDTMFActivitySchema6000.LastModifiedBy, PressDTMFActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<PressDTMFActivitySchema7000>(PressDTMFActivitySchema6000.CreatedOn, PressDTMFActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<PressDTMFActivitySchema7000>(PressDTMFActivitySchema6000.CreatedBy, PressDTMFActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            Update<PressDTMFActivitySchema7000>(DTMF, PressDTMFActivitySchema6000.DTMFToPress, Transformations.PassThroughValue);
        }

        /// <summary>
        /// Only Bookmark is added to the base list. Union drops it if the base already returned it.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>
            {
                Bookmark[converted]
            });
        }

        /// <summary>
        /// Left empty, so none of the renaming or child copying done by the query activity's
        /// PreProcess happens for this element.
        /// </summary>
        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
        }
    }
}
