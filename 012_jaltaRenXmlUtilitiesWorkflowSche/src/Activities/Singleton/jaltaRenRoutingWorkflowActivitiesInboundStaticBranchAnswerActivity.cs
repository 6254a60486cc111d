/*
 * Defines three versions of the answer activity schema as a chain in which each later class
 * derives from the one before, so building an 8.X schema runs the 6.X constructor, then the 7.X
 * one, then the 8.X one. The attributes give each class its version string, its element name with
 * CLR namespace, and the prefixes it declares. Each constructor registers its own class with Add,
 * and the later ones use Update to say how each property is filled from a property of the previous
 * version and which value transformation applies. The 7.X step also removes properties dropped
 * after 6.X and adds the bookmark node to the children handled during conversion.
 */
using System.Linq;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    #region 8000

    [PFXmlVersion("8.X")]
    [PFXmlName("AnswerActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class AnswerActivitySchema8000 : AnswerActivitySchema7000
    {
        /// <summary>
        /// Every mapping copies a property to its same-named counterpart with the value passed
        /// through, except Bookmark. The element name and prefixes change only through the class
        /// attributes. ID and Timeout are named through the 6.X class because the 7.X answer class
        /// declares neither of them; static fields are inherited, so either class name reaches the
        /// same object.
        /// </summary>
        public AnswerActivitySchema8000()
        {
            Add<AnswerActivitySchema8000>();

            
            Update<AnswerActivitySchema8000>(AnswerActivitySchema6000.ID, AnswerActivitySchema6000.ID, Transformations.PassThroughValue);
            Update<AnswerActivitySchema8000>(AnswerActivitySchema7000.SystemName, AnswerActivitySchema7000.SystemName, Transformations.PassThroughValue);
            Update<AnswerActivitySchema8000>(AnswerActivitySchema7000.DisplayName, AnswerActivitySchema7000.DisplayName, Transformations.PassThroughValue);
            // Bookmark is the only value here that is not passed through: the shared 8.X bookmark
            // reference transform rewrites it, as it does in the delay and terminate 8.X schemas.
            Update<AnswerActivitySchema8000>(AnswerActivitySchema7000.Bookmark, AnswerActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            // 6.X has no MediaRecord or AnnotationText, and the 7.X constructor maps neither, so
            // 8.X is the first version that gives them mappings.
            Update<AnswerActivitySchema8000>(AnswerActivitySchema7000.MediaRecord, AnswerActivitySchema7000.MediaRecord, Transformations.PassThroughValue);
            Update<AnswerActivitySchema8000>(AnswerActivitySchema6000.Timeout, AnswerActivitySchema6000.Timeout, Transformations.PassThroughValue);
            Update<AnswerActivitySchema8000>(AnswerActivitySchema6000.LastModifiedOn, AnswerActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<AnswerActivitySchema8000>(AnswerActivitySchema6000.LastModifiedBy, AnswerActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<AnswerActivitySchema8000>(AnswerActivitySchema6000.CreatedOn, AnswerActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<AnswerActivitySchema8000>(AnswerActivitySchema6000.CreatedBy, AnswerActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            Update<AnswerActivitySchema8000>(AnswerActivitySchema7000.AnnotationText, AnswerActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
        }
    }
    #endregion

    #region 7000
    [PFXmlVersion("7.X")]
    [PFXmlName("AnswerActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class AnswerActivitySchema7000 : AnswerActivitySchema6000
    {
        /// <summary>
        /// This constructor runs after the 6.X constructor has already called Add for the 6.X
        /// class. It first removes each static 6.X property that appears in the shared RemovedIn7X
        /// list, then registers this class, and then maps the remaining properties. Description,
        /// IsDirty, HasWarnings, HasErrors, Warnings and Errors receive no mapping.
        /// </summary>
        public AnswerActivitySchema7000()
        {
            Remove<AnswerActivitySchema7000>(
                XmlProperty.GetStaticXmlProperties<AnswerActivitySchema6000>(this)
                    .Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));
            Add<AnswerActivitySchema7000>();
            Update<AnswerActivitySchema7000>(AnswerActivitySchema6000.ID, AnswerActivitySchema6000.ID, Transformations.PassThroughValue);
            // The arguments are the new property, then the old property it is filled from, then
            // the value transform. In this case the 7.X SystemName takes the unchanged value of
            // the 6.X Name, and on the next line DisplayName takes FriendlyName.
            Update<AnswerActivitySchema7000>(AnswerActivitySchema7000.SystemName, AnswerActivitySchema6000.Name, Transformations.PassThroughValue);
            Update<AnswerActivitySchema7000>(AnswerActivitySchema7000.DisplayName, AnswerActivitySchema6000.FriendlyName, Transformations.PassThroughValue);
            Update<AnswerActivitySchema7000>(AnswerActivitySchema6000.Timeout, AnswerActivitySchema6000.Timeout, Transformations.PassThroughValue);
            Update<AnswerActivitySchema7000>(AnswerActivitySchema6000.LastModifiedOn, AnswerActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<AnswerActivitySchema7000>(AnswerActivitySchema6000.LastModifiedBy, AnswerActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<AnswerActivitySchema7000>(AnswerActivitySchema6000.CreatedOn, AnswerActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<AnswerActivitySchema7000>(AnswerActivitySchema6000.CreatedBy, AnswerActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
        }

        /// <summary>
        /// These 7.X properties come from the shared Constants7X set. SystemName and DisplayName
        /// replace the 6.X Name and FriendlyName, while Bookmark, MediaRecord and AnnotationText
        /// have no 6.X counterpart.
        /// </summary>
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;

        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;

        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;

        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;

        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        /// <summary>
        /// Adds the node that the Bookmark property selects from the converted element to the base
        /// list of children. Union yields distinct items, and XmlNode compares by reference, so if
        /// the base list already holds the bookmark node it is not listed twice. The 8.X class
        /// inherits this override.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<System.Xml.XmlNode> ChildrenToProcess(System.Xml.XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new System.Collections.Generic.List<System.Xml.XmlNode>
            {
                Bookmark[converted]
            });
        }
    }
    #endregion

    #region 6000
    /// <summary>
    /// In 6.X the element is named ActivityAnswer and lives in a different CLR namespace, and the
    /// last namespace is declared without a prefix.
    /// </summary>
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityAnswer", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class AnswerActivitySchema6000 : PFXmlSchema
    {
        /// <summary>
        /// 6.X is the root of this chain, so the constructor removes and maps nothing and only
        /// registers the class.
        /// </summary>
        public AnswerActivitySchema6000()
        {
            Add<AnswerActivitySchema6000>();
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
        /// Timeout is generated here with the default text "3000" instead of being taken from
        /// Constants6X. Both the 7.X and the 8.X mappings read this same object.
        /// </summary>
        public static XmlProperty Timeout = XmlProperty.Generate("Timeout", "3000");

        public static XmlProperty HasWarnings = Constants6X.Properties.HasWarnings;

        public static XmlProperty HasErrors = Constants6X.Properties.HasErrors;

        public static XmlProperty Warnings = Constants6X.Properties.Warnings;

        public static XmlProperty Errors = Constants6X.Properties.Errors;
    }
    #endregion
}
