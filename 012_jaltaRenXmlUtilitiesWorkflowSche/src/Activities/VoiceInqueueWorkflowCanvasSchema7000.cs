/*
 * Describes the 7.X VoiceInqueueWorkflowCanvas element with the same property set as the 7.X
 * outbound and plain canvases: identity, audit, type, flag, timeout, media, activities and
 * annotation fields. The PFXmlMadeObsoleteBy attribute names InqueueWorkflowCanvasSchema8000 as
 * the schema that replaces it. ChildrenToProcess adds the bookmark and activities nodes to the
 * base list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities
{
    /// <summary>
    /// The replacing schema is named only through this attribute; no conversion method is defined
    /// in this class.
    /// </summary>
    [PFXmlMadeObsoleteBy(typeof(InqueueWorkflowCanvasSchema8000))]
    [PFXmlVersion("7.X")]
    [PFXmlName("VoiceInqueueWorkflowCanvas", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("http://schemas.microsoft.com/netfx/2009/xaml/activities")]
    [PFXmlNamespace("http://schemas.microsoft.com/winfx/2006/xaml")]
    public class VoiceInqueueWorkflowCanvasSchema7000 : PFXmlSchema
    {
        public VoiceInqueueWorkflowCanvasSchema7000()
        {
            Add<VoiceInqueueWorkflowCanvasSchema7000>();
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
        /// Type is generated with Voice as its value argument. EnableValidationRule and
        /// ContinuouslyExecute get the strings True and False from bool.ToString.
        /// </summary>
        public static XmlProperty Type = XmlProperty.Generate("Type", "Voice");
        public static XmlProperty EnableValidationRule = XmlProperty.Generate("EnableValidationRule", true.ToString());
        public static XmlProperty ContinuouslyExecute = XmlProperty.Generate("ContinuouslyExecute", false.ToString());
        public static XmlProperty Timeout = Constants7X.Properties.Timeout;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty Activities = Constants7X.Properties.Activities;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Union lists the base children first, then Bookmark and Activities, with duplicates
            // dropped.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>() { Bookmark[converted], Activities[converted] });
        }
    }
}
