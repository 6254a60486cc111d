/*
 * Upgrades a 6.X ActivityHangup to the 7.X HangUpActivity element. The constructor runs after the
 * 6.X one and removes the properties Constants7X lists as gone. It then registers the 7.X fields
 * and maps each kept value through a pass-through Update. ChildrenToProcess adds the converted
 * element's Bookmark node to the base's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("7.X")]
    [PFXmlName("HangUpActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class HangUpActivitySchema7000
        : HangUpActivitySchema6000
    {
        public HangUpActivitySchema7000()
        {
            // Narrows the 6.X static properties gathered for this instance down to those in
            // RemovedIn7X, then removes them.
            this.Remove<HangUpActivitySchema7000>(from xp in XmlProperty.GetStaticXmlProperties<HangUpActivitySchema6000>(this)
                                                  where Constants7X.Properties.RemovedIn7X.Contains(xp)
                                                  select xp);
            this.Add<HangUpActivitySchema7000>();

            this.Update<HangUpActivitySchema7000>(ID, ID, Transformations.PassThroughValue);
            // The target property comes first and its 6.X source second: Name becomes SystemName,
            // and FriendlyName becomes DisplayName.
            this.Update<HangUpActivitySchema7000>(SystemName, Name, Transformations.PassThroughValue);
            this.Update<HangUpActivitySchema7000>(DisplayName, FriendlyName, Transformations.PassThroughValue);
            this.Update<HangUpActivitySchema7000>(Timeout, Timeout, Transformations.PassThroughValue);
            this.Update<HangUpActivitySchema7000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            this.Update<HangUpActivitySchema7000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            this.Update<HangUpActivitySchema7000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            this.Update<HangUpActivitySchema7000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Union keeps each node once, so Bookmark is not listed twice if the base already
            // returned it.
            return base.ChildrenToProcess(converted, context)
                       .Union(new List<XmlNode>
                              {
                                  Bookmark[converted]
                              });
        }

        /// <summary>
        /// Static fields are initialized before any instance constructor runs, so the constructor
        /// above can use them even though they are declared after it. Bookmark, MediaRecord and
        /// AnnotationText get no Update in this class.
        /// </summary>
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;
    }
}
