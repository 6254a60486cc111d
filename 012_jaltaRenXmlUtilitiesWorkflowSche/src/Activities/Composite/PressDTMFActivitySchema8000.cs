/*
 * Defines the 8.X schema for the touch tone step by deriving from the 7.X schema and listing how
 * each property is carried over. Every property keeps its name and value except Bookmark, which
 * goes through BookmarkReferenceTransform. The class overrides neither IsMatch nor PreProcess, so
 * matching and pre-processing come from PressDTMFActivitySchema7000.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    #region version 8

    /// <summary>
    /// The 8.X touch tone step, matched under the Elderix routing namespace.
    /// </summary>
    [PFXmlVersion("8.X")]
    [PFXmlName("PressDTMFActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class PressDTMFActivitySchema8000 : PressDTMFActivitySchema7000{
        /// <summary>
        /// Maps the ID, the 7.X naming and media properties, the audit fields, the key sequence and
        /// the annotation text, in that order.
        /// </summary>
        public PressDTMFActivitySchema8000(){
            //version 6
            Update<PressDTMFActivitySchema8000>(PressDTMFActivitySchema6000.ID, PressDTMFActivitySchema6000.ID, Transformations.PassThroughValue);

            //version 7 static
            Update<PressDTMFActivitySchema8000>(PressDTMFActivitySchema7000.SystemName, PressDTMFActivitySchema7000.SystemName, Transformations.PassThroughValue);
            Update<PressDTMFActivitySchema8000>(PressDTMFActivitySchema7000.DisplayName, PressDTMFActivitySchema7000.DisplayName, Transformations.PassThroughValue);
            // Bookmark is the only property rewritten on the way to 8.X, matching the MakeCall 8.X
            // schema.
            Update<PressDTMFActivitySchema8000>(PressDTMFActivitySchema7000.Bookmark, PressDTMFActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<PressDTMFActivitySchema8000>(PressDTMFActivitySchema7000.MediaRecord, PressDTMFActivitySchema7000.MediaRecord, Transformations.PassThroughValue);

            //version 6 static
            Update<PressDTMFActivitySchema8000>(PressDTMFActivitySchema6000.LastModifiedOn, PressDTMFActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<PressDTMFActivitySchema8000>(PressDTMFActivitySchema6000.LastModifiedBy, PressDTMFActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<PressDTMFActivitySchema8000>(PressDTMFActivitySchema6000.CreatedOn, PressDTMFActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<PressDTMFActivitySchema8000>(PressDTMFActivitySchema6000.CreatedBy, PressDTMFActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            // DTMF and AnnotationText are taken from the 7.X schema as plain values, not from the
            // 6.X one.
            Update<PressDTMFActivitySchema8000>(PressDTMFActivitySchema7000.DTMF, PressDTMFActivitySchema7000.DTMF, Transformations.PassThroughValue);
            Update<PressDTMFActivitySchema8000>(PressDTMFActivitySchema7000.AnnotationText, PressDTMFActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
        }
    }
    #endregion //version 8
}
