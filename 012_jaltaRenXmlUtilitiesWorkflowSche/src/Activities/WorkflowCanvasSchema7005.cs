/*
 * Describes the 7.X WorkflowCanvas element and is the base of WorkflowCanvasSchema7006 and,
 * through it, WorkflowCanvasSchema8000. Both subclasses reuse these static property fields as
 * source and target of their updates. The constructor calls Add for this type only, and no updates
 * are declared at this level. ChildrenToProcess appends the bookmark and activities nodes to
 * whatever the base class returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities
{
    [PFXmlName("WorkflowCanvas", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlVersion("7.X")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("http://schemas.microsoft.com/netfx/2009/xaml/activities")]
    [PFXmlNamespace("http://schemas.microsoft.com/winfx/2006/xaml")]
    public class WorkflowCanvasSchema7005 : PFXmlSchema
    {
        public WorkflowCanvasSchema7005()
            : base()
        {
            Add<WorkflowCanvasSchema7005>();
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Bookmark[converted] and Activities[converted] are looked up on the node being
            // processed. Union keeps the base order first and skips any node that is already
            // present.
            IEnumerable<XmlNode> children = base.ChildrenToProcess(converted, context);
            return children.Union(new List<XmlNode>() { Bookmark[converted], Activities[converted] });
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
        /// Type is created here rather than taken from Constants7X, with Voice as its value
        /// argument. WorkflowCanvasSchema7006.IsMatch reads this field to test an element's type.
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
