/*
 * Describes the 7.x form of an inqueue activity element. Static XmlProperty fields give each
 * property with its default, and the constructor registers them. ChildrenToProcess adds the
 * bookmark and the two branch nodes to the children walked after conversion. The 8000 schema
 * derives from this class and maps each of these fields into its own form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("7.X")]
    [PFXmlName("ConnectToCallerActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inqueue;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwai", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inqueue;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ConnectToCallerActivitySchema7000 : PFXmlSchema
    {
        #region xml schema properties

        /// <summary>
        /// ID is taken from the 6.x constant set, unlike SystemName and the other shared
        /// properties, which come from the 7.x set.
        /// </summary>
        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty Timeout = Constants7X.Properties.Timeout;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        /// <summary>
        /// Defaults to Guid.Empty as text; the 8000 schema passes it through PassThroughGuid, which
        /// is also given Guid.Empty.
        /// </summary>
        public static XmlProperty SubroutineRefID = XmlProperty.Generate("SubroutineRefID", Guid.Empty.ToString());
        public static XmlProperty SubroutineName = XmlProperty.Generate("SubroutineName", "");
        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
        /// <summary>
        /// Built as a parent-qualified element holding a generated activity action, the same way as
        /// the branch properties of the conference schemas.
        /// </summary>
        public static XmlProperty NoPortAvailableBranch = XmlProperty.Generate("NoPortAvailableBranch", Constants7X.GenerateActivityAction, XmlNodeFormat.ParentQualifiedElement);
        public static XmlProperty FailureBranch = Constants7X.Properties.FailureBranch;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        #endregion xml schema properties

        public ConnectToCallerActivitySchema7000()
        {
            // Registers the static properties above for this type; the 8000 constructor relies on
            // this having run first, as C# calls base constructors before derived ones.
            Add<ConnectToCallerActivitySchema7000>();           
        }

        /// <summary>
        /// including child nodes
        /// </summary>
        /// <param name="converted"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Union with the base list removes repeats, so a node the base already returns is not
            // processed twice; Bookmark is walked alongside the two branch nodes.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>()
            {
                    Bookmark[converted],
                    NoPortAvailableBranch[converted],
                    FailureBranch[converted]
            });
        }
    }
}
