/*
 * Defines three versions of the delay activity schema, each later class deriving from the earlier
 * one, so the 6.X, 7.X and 8.X constructors run in that order. Each constructor registers its own
 * class with Add. Before it registers, the 7.X constructor strips the properties that 7.X no
 * longer carries, including the old Delay, and afterwards it states how each 7.X property is
 * filled from a 6.X one. The main reshaping is that the Delay value becomes Duration through the
 * IntSecondsToTimeSpan transform. 8.X copies nearly everything unchanged and rewrites only the
 * bookmark, and the 7.X class adds the bookmark node to the children processed during conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    #region 8.X
    [PFXmlVersion("8.X")]
    [PFXmlName("DelayActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class DelayActivitySchema8000 : DelayActivitySchema7000
    {
        /// <summary>
        /// Every property maps to itself with its value passed through, except Bookmark, which runs
        /// through the 8.X bookmark reference transform. Timeout is named through the 7.X class
        /// here because the 7.X delay class declares its own Timeout from Constants7X. The answer
        /// schema differs: there, Timeout stays the field generated in 6.X.
        /// </summary>
        public DelayActivitySchema8000()
        {
            Add<DelayActivitySchema8000>();

            Update<DelayActivitySchema8000>(DelayActivitySchema6000.ID, DelayActivitySchema6000.ID, Transformations.PassThroughValue);
            Update<DelayActivitySchema8000>(DelayActivitySchema7000.SystemName, DelayActivitySchema7000.SystemName, Transformations.PassThroughValue);
            Update<DelayActivitySchema8000>(DelayActivitySchema7000.DisplayName, DelayActivitySchema7000.DisplayName, Transformations.PassThroughValue);
            Update<DelayActivitySchema8000>(DelayActivitySchema7000.Bookmark, DelayActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<DelayActivitySchema8000>(DelayActivitySchema7000.MediaRecord, DelayActivitySchema7000.MediaRecord, Transformations.PassThroughValue);
            Update<DelayActivitySchema8000>(DelayActivitySchema7000.Timeout, DelayActivitySchema7000.Timeout, Transformations.PassThroughValue);
            Update<DelayActivitySchema8000>(DelayActivitySchema6000.LastModifiedOn, DelayActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<DelayActivitySchema8000>(DelayActivitySchema6000.LastModifiedBy, DelayActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<DelayActivitySchema8000>(DelayActivitySchema6000.CreatedOn, DelayActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<DelayActivitySchema8000>(DelayActivitySchema6000.CreatedBy, DelayActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            // Duration was converted once, on the way from 6.X to 7.X, so here it is only copied.
            Update<DelayActivitySchema8000>(DelayActivitySchema7000.Duration, DelayActivitySchema7000.Duration, Transformations.PassThroughValue);
            Update<DelayActivitySchema8000>(DelayActivitySchema7000.AnnotationText, DelayActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
        }
    }
    #endregion

    #region 7.X
    [PFXmlVersion("7.X")]
    [PFXmlName("DelayActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class DelayActivitySchema7000 : DelayActivitySchema6000
    {
        /// <summary>
        /// This constructor runs after the 6.X constructor. The removals come before Add and the
        /// mappings. First the 6.X static properties found in RemovedIn7X are removed. Then Delay
        /// is removed by name; it is generated in this file rather than taken from Constants6X.
        /// </summary>
        public DelayActivitySchema7000()
        {
            Remove<DelayActivitySchema7000>(
                XmlProperty.GetStaticXmlProperties<DelayActivitySchema6000>(this)
                    .Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));
            Remove<DelayActivitySchema7000>(
                new[] { DelayActivitySchema6000.Delay });
            Add<DelayActivitySchema7000>();

            Update<DelayActivitySchema7000>(DelayActivitySchema6000.ID, DelayActivitySchema6000.ID, Transformations.PassThroughValue);
            Update<DelayActivitySchema7000>(DelayActivitySchema7000.SystemName, DelayActivitySchema6000.Name, Transformations.PassThroughValue);
            Update<DelayActivitySchema7000>(DelayActivitySchema7000.DisplayName, DelayActivitySchema6000.FriendlyName, Transformations.PassThroughValue);
            // The 6.X delay class has no Timeout, Bookmark, MediaRecord or AnnotationText, so none
            // of them is mapped here; 8.X maps them for the first time.
            Update<DelayActivitySchema7000>(DelayActivitySchema6000.LastModifiedOn, DelayActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<DelayActivitySchema7000>(DelayActivitySchema6000.LastModifiedBy, DelayActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<DelayActivitySchema7000>(DelayActivitySchema6000.CreatedOn, DelayActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<DelayActivitySchema7000>(DelayActivitySchema6000.CreatedBy, DelayActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            // Worked case: the 6.X Delay default "2" and the 7.X Duration default "0:0:2" both
            // describe two seconds, and the TimeSpan.FromSeconds(2) passed to the transform is the
            // same span. All three defaults agree, so changing one of them alone would make them
            // disagree.
            Update<DelayActivitySchema7000>(DelayActivitySchema7000.Duration, DelayActivitySchema6000.Delay, Transformations.IntSecondsToTimeSpan(TimeSpan.FromSeconds(2)));
        }

        public static XmlProperty SystemName = Constants7X.Properties.SystemName;

        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;

        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;

        /// <summary>
        /// Unlike the answer schema, this 7.X class declares its own Timeout, and the 8.X mapping
        /// reads this field.
        /// </summary>
        public static XmlProperty Timeout = Constants7X.Properties.Timeout;

        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;

        /// <summary>
        /// "0:0:2" is in the hours:minutes:seconds form that TimeSpan parses, which here means two
        /// seconds.
        /// </summary>
        public static XmlProperty Duration = XmlProperty.Generate("Duration", "0:0:2");

        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        /// <summary>
        /// Appends the node that Bookmark selects from the converted element to the base children.
        /// Union drops a repeat of the same node reference, so a bookmark node that the base
        /// already returns appears once. 8.X inherits this.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>
            {
                Bookmark[converted]
            });
        }
    }
    #endregion

    #region 6.X
    /// <summary>
    /// The 6.X element is named ActivityDelay. It declares an extra vcm prefix for another CLR
    /// namespace and one namespace without a prefix.
    /// </summary>
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityDelay", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("vcm", "clr-namespace:jaltaRen.Ivr.Workflow;Assembly=jaltaRen.Ivr.Workflow")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class DelayActivitySchema6000 : PFXmlSchema
    {
        /// <summary>
        /// As the oldest version in the chain, this constructor only registers its class.
        /// </summary>
        public DelayActivitySchema6000()
        {
            Add<DelayActivitySchema6000>();
        }


        public static XmlProperty ID = Constants6X.Properties.ID;

        public static XmlProperty Name = Constants6X.Properties.Name;

        public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;

        public static XmlProperty Description = Constants6X.Properties.Description;

        public static XmlProperty IsDirty = Constants6X.Properties.IsDirty;

        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;

        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;

        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;

        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;

        /// <summary>
        /// Delay is generated with the default text "2". It is the source for the 7.X Duration, and
        /// the 7.X constructor removes it by name after that mapping has been declared.
        /// </summary>
        public static XmlProperty Delay = XmlProperty.Generate("Delay", "2");
    }
    #endregion
}
