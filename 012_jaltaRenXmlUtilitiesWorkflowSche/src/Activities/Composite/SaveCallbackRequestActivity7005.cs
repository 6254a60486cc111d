using System.Xml;
using System.Linq;
using System.Collections.Generic;

using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Common;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlName("SaveCallbackRequestActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlVersion("7.0.0.5")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SaveCallbackRequestActivity7005 : PFXmlSchema
    {
        #region Properties
        public static XmlProperty ID = Constants7X.Properties.ID;
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty LastModifiedOn = Constants7X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants7X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants7X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants7X.Properties.CreatedBy;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty ChildReportingEnabled = Constants7X.Properties.ChildReportingEnabled;
        /// <summary>
        /// These two properties belong to this activity alone, so they are built here with
        /// XmlProperty.Generate instead of being taken from Constants7X.
        /// </summary>
        public static XmlProperty CallbackRequestReason = XmlProperty.Generate("CallbackRequestReason", "Unknown");
        public static XmlProperty Result = XmlProperty.Generate("Result", "0");
        public static XmlProperty SuccessBranch = Constants7X.Properties.SuccessBranch;
        public static XmlProperty TimeoutBranch = Constants7X.Properties.TimeoutBranch;
        public static XmlProperty FailureBranch = Constants7X.Properties.FailureBranch;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;
        #endregion

        #region Initializer
        /// <summary>
        /// Initializes a new instance of the <see cref="SaveCallbackRequestActivity7005"/> class.
        /// </summary>
        public SaveCallbackRequestActivity7005()
        {
            this.Add<SaveCallbackRequestActivity7005>();
        }
        #endregion

        #region Methods
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Adds the Bookmark, SuccessBranch and FailureBranch nodes of the converted node to
            // the base list. Enumerable.Union leaves out any node the base already returned, so no
            // child is visited twice.
            return base.ChildrenToProcess(converted, context).Union(
                new List<XmlNode>
                    { 
                        Bookmark[converted], 
                        SuccessBranch[converted],
                        FailureBranch[converted]
                    });
        }

        public override bool IsMatch(XmlNode node)
        {
            if (XmlName.IsMatch(node) && Result[node] != null)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
