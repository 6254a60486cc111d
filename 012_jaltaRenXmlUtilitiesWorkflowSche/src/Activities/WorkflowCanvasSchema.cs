/*
 * Describes two schemas for the same WorkflowCanvas element and namespace, told apart only by the
 * Type value in IsMatch. WorkflowCanvasSchema7005 needs a Type beginning with WorkflowType_, which
 * is the form RootActivitySchema7000 writes when converting 6.X roots.
 * LanguageBuggedWorkflowCanvasSchema7006 needs a Type that neither has that prefix nor parses as
 * FrameworkData.WorkflowType, and it is marked obsolete by WorkflowCanvasSchema7006. Both add
 * their Bookmark and Activities nodes to the children processed after conversion. Most of their
 * properties are the shared Constants7X.Properties instances.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using FrameworkData = jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using static jaltaRen.Xml.Utilities.Workflow.Schemas.Constants7X;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities
{
    [PFXmlVersion("7.0.0.6")]
    [PFXmlMadeObsoleteBy(typeof(WorkflowCanvasSchema7006))]
    [PFXmlName("WorkflowCanvas", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities"), PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities"), PFXmlNamespace("http://schemas.microsoft.com/netfx/2009/xaml/activities"), PFXmlNamespace("http://schemas.microsoft.com/winfx/2006/xaml")]
    public class LanguageBuggedWorkflowCanvasSchema7006 : PFXmlSchema
    {
        public LanguageBuggedWorkflowCanvasSchema7006()
        {
            Add<LanguageBuggedWorkflowCanvasSchema7006>();
        }
        /// <summary>
        /// Adds the Bookmark and Activities nodes to the base children. Union drops repeats by
        /// reference, so a node the base already returns is not processed twice.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>
            {
                Bookmark[converted],
                Activities[converted]
            });
        }
        public override bool IsMatch(XmlNode node)
        {
            // Example: WorkflowType_Voice fails the prefix test and belongs to 7.0.0.5. A numeric
            // string such as 1 is accepted by Enum.TryParse, so it fails the second test. Only a
            // value that is neither, compared case-sensitively, matches here.
            return XmlName.IsMatch(node) && !Type[node].Value.StartsWith("WorkflowType_") && !System.Enum.TryParse(Type[node].Value, false, out FrameworkData.WorkflowType type);
        }

        /// <summary>
        /// These alias shared Constants7X.Properties objects, so both canvas schemas read and write
        /// through the same XmlProperty instances. Type, EnableValidationRule and
        /// ContinuouslyExecute are generated separately for each class.
        /// </summary>
        public static XmlProperty ID = Constants7X.Properties.ID;
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty LastModifiedOn = Constants7X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants7X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants7X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants7X.Properties.CreatedBy;
        public static XmlProperty Type = XmlProperty.Generate("Type", "Voice");
        public static XmlProperty EnableValidationRule = XmlProperty.Generate("EnableValidationRule", true.ToString());
        public static XmlProperty ContinuouslyExecute = XmlProperty.Generate("ContinuouslyExecute", false.ToString());
        public static XmlProperty Timeout = Constants7X.Properties.Timeout;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty Activities = Constants7X.Properties.Activities;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;
    }


    [PFXmlVersion("7.0.0.5")]
    [PFXmlName("WorkflowCanvas", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities"), PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities"), PFXmlNamespace("http://schemas.microsoft.com/netfx/2009/xaml/activities"), PFXmlNamespace("http://schemas.microsoft.com/winfx/2006/xaml")]
    public class WorkflowCanvasSchema7005 : PFXmlSchema
    {
        public WorkflowCanvasSchema7005()
        {
            Add<WorkflowCanvasSchema7005>();
        }
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>
            {
                Bookmark[converted],
                Activities[converted]
            });
        }
        public override bool IsMatch(XmlNode node)
        {
            // Matches only on the prefix, so any WorkflowType_ value qualifies, such as
            // WorkflowType_Management produced from a 6.X subroutine.
            return XmlName.IsMatch(node) && Type[node].Value.StartsWith("WorkflowType_");
        }

        public static XmlProperty ID = Constants7X.Properties.ID;
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty LastModifiedOn = Constants7X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants7X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants7X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants7X.Properties.CreatedBy;
        /// <summary>
        /// Generated for this class rather than shared; ConvertObsolete overwrites the Voice
        /// default with a prefixed value.
        /// </summary>
        public static XmlProperty Type = XmlProperty.Generate("Type", "Voice");
        public static XmlProperty EnableValidationRule = XmlProperty.Generate("EnableValidationRule", true.ToString());
        public static XmlProperty ContinuouslyExecute = XmlProperty.Generate("ContinuouslyExecute", false.ToString());
        public static XmlProperty Timeout = Constants7X.Properties.Timeout;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty Activities = Constants7X.Properties.Activities;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;
    }
}
