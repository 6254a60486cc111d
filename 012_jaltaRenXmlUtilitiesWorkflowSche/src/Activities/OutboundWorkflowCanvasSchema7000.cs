/*
 * Describes the 7.X layout of an OutboundWorkflowCanvas element as a set of static XmlProperty
 * fields, most taken from Constants7X.Properties and three generated here. The constructor calls
 * Add with this type. ChildrenToProcess extends the base class's list of child nodes with this
 * canvas's bookmark and activities nodes. OutboundWorkflowCanvasSchema8000 inherits these fields
 * and uses each one as both source and target of its updates.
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
    /// The attributes tie this schema to 7.X documents and to the OutboundWorkflowCanvas element in
    /// the CLR namespace bound to the prwab prefix, and declare the standard XAML namespaces
    /// alongside it.
    /// </summary>
    [PFXmlVersion("7.X")]
    [PFXmlName("OutboundWorkflowCanvas", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("http://schemas.microsoft.com/netfx/2009/xaml/activities")]
    [PFXmlNamespace("http://schemas.microsoft.com/winfx/2006/xaml")]
    public class OutboundWorkflowCanvasSchema7000 : PFXmlSchema
    {
        public OutboundWorkflowCanvasSchema7000()
        {
            Add<OutboundWorkflowCanvasSchema7000>();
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
        /// Type is generated here rather than taken from Constants7X, with Voice as its value
        /// argument.
        /// </summary>
        public static XmlProperty Type = XmlProperty.Generate("Type", "Voice");
        /// <summary>
        /// true.ToString() and false.ToString() give the capitalized strings True and False, so
        /// these two properties are generated with that text.
        /// </summary>
        public static XmlProperty EnableValidationRule = XmlProperty.Generate("EnableValidationRule", true.ToString());
        public static XmlProperty ContinuouslyExecute = XmlProperty.Generate("ContinuouslyExecute", false.ToString());
        public static XmlProperty Timeout = Constants7X.Properties.Timeout;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty Activities = Constants7X.Properties.Activities;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Union keeps the base children first, then Bookmark, then Activities, and drops
            // duplicates, so a node the base already returns is not listed twice.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>() { Bookmark[converted], Activities[converted] });
        }
    }
}
