/*
 * Describes the 7.X and 8.X XML layouts of an inqueue workflow canvas element and how older canvas
 * nodes are carried into the 8.X layout. InqueueWorkflowCanvasSchema7000 declares the canvas
 * properties with their defaults. It also asks that its Bookmark and Activities nodes be processed
 * with the base children. InqueueWorkflowCanvasSchema8000 reuses those properties and registers
 * one update rule per property: most copy the value across, Bookmark goes through a bookmark
 * reference transform, Activities passes child nodes, and Type is remapped by
 * TransformWorkflowType8000. It also builds an 8.X canvas from a node of the obsolete voice canvas
 * schema, copying one property at a time and applying the same Type mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities
{
    [PFXmlVersion("8.X")]
    [PFXmlName("InqueueWorkflowCanvas", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("http://schemas.microsoft.com/netfx/2009/xaml/activities")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("http://schemas.microsoft.com/winfx/2006/xaml")]
    public class InqueueWorkflowCanvasSchema8000 : InqueueWorkflowCanvasSchema7000, IMakeObsolete<VoiceInqueueWorkflowCanvasSchema7000>
    {
        #region Statics
        /// <summary>
        /// Maps a 7.X workflow type string to its 8.X form through Constants8X.WorkflowTypeMap and
        /// returns the input unchanged when the map has no entry for it. Both the Type update rule
        /// and ConvertObsolete call it, so the two conversion paths give the same result for the
        /// same stored value.
        /// </summary>
        private static string TransformWorkflowType8000(string oldWorkflowType)
        {
            if (Constants8X.WorkflowTypeMap.ContainsKey(oldWorkflowType))
            {
                return Constants8X.WorkflowTypeMap[oldWorkflowType];
            }

            return oldWorkflowType;
        }
        #endregion

        /// <summary>
        /// Registers the 8.X schema, then adds one update rule per 7.X property. Target and source
        /// are the same property here because the 8.X layout keeps the 7.X names.
        /// </summary>
        public InqueueWorkflowCanvasSchema8000() : base()
        {
            this.Add<InqueueWorkflowCanvasSchema8000>();

            //convert all the element names into the new name
            this.Update<InqueueWorkflowCanvasSchema8000>(InqueueWorkflowCanvasSchema7000.ID, InqueueWorkflowCanvasSchema7000.ID, Transformations.PassThroughValue);
            this.Update<InqueueWorkflowCanvasSchema8000>(InqueueWorkflowCanvasSchema7000.SystemName, InqueueWorkflowCanvasSchema7000.SystemName, Transformations.PassThroughValue);
            this.Update<InqueueWorkflowCanvasSchema8000>(InqueueWorkflowCanvasSchema7000.DisplayName, InqueueWorkflowCanvasSchema7000.DisplayName, Transformations.PassThroughValue);
            // Bookmark is rewritten by the bookmark reference transform instead of being passed
            // through as is.
            this.Update<InqueueWorkflowCanvasSchema8000>(InqueueWorkflowCanvasSchema7000.Bookmark, InqueueWorkflowCanvasSchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            this.Update<InqueueWorkflowCanvasSchema8000>(InqueueWorkflowCanvasSchema7000.LastModifiedOn, InqueueWorkflowCanvasSchema7000.LastModifiedOn, Transformations.PassThroughValue);
            this.Update<InqueueWorkflowCanvasSchema8000>(InqueueWorkflowCanvasSchema7000.LastModifiedBy, InqueueWorkflowCanvasSchema7000.LastModifiedBy, Transformations.PassThroughValue);
            this.Update<InqueueWorkflowCanvasSchema8000>(InqueueWorkflowCanvasSchema7000.CreatedOn, InqueueWorkflowCanvasSchema7000.CreatedOn, Transformations.PassThroughValue);
            this.Update<InqueueWorkflowCanvasSchema8000>(InqueueWorkflowCanvasSchema7000.CreatedBy, InqueueWorkflowCanvasSchema7000.CreatedBy, Transformations.PassThroughValue);
            this.Update<InqueueWorkflowCanvasSchema8000>(InqueueWorkflowCanvasSchema7000.MediaRecord, InqueueWorkflowCanvasSchema7000.MediaRecord, Transformations.PassThroughValue);
            this.Update<InqueueWorkflowCanvasSchema8000>(InqueueWorkflowCanvasSchema7000.Timeout, InqueueWorkflowCanvasSchema7000.Timeout, Transformations.PassThroughValue);
            // The lambda discards its second argument, so the Type mapping never depends on the
            // context.
            this.Update<InqueueWorkflowCanvasSchema8000>(InqueueWorkflowCanvasSchema7000.Type, InqueueWorkflowCanvasSchema7000.Type, (v, c) => TransformWorkflowType8000(v));
            this.Update<InqueueWorkflowCanvasSchema8000>(InqueueWorkflowCanvasSchema7000.EnableValidationRule, InqueueWorkflowCanvasSchema7000.EnableValidationRule, Transformations.PassThroughValue);
            this.Update<InqueueWorkflowCanvasSchema8000>(InqueueWorkflowCanvasSchema7000.ContinuouslyExecute, InqueueWorkflowCanvasSchema7000.ContinuouslyExecute, Transformations.PassThroughValue);
            // Activities holds child activity nodes, so it uses PassThroughNodes rather than
            // PassThroughValue.
            this.Update<InqueueWorkflowCanvasSchema8000>(InqueueWorkflowCanvasSchema7000.Activities, InqueueWorkflowCanvasSchema7000.Activities, Transformations.PassThroughNodes);
            this.Update<InqueueWorkflowCanvasSchema8000>(InqueueWorkflowCanvasSchema7000.AnnotationText, InqueueWorkflowCanvasSchema7000.AnnotationText, Transformations.PassThroughValue);
        }

        /// <summary>
        /// Empty and does not call base.PreProcess, so no inherited pre-processing runs on 8.X
        /// canvas nodes.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
        }

        /// <summary>
        /// Builds a new 8.X canvas in context.CurrentDocument and fills it from a node laid out by
        /// the obsolete voice canvas schema. It reads each value through the
        /// VoiceInqueueWorkflowCanvasSchema7000 properties and writes it through the
        /// InqueueWorkflowCanvasSchema7000 ones. The obsoleteSchema argument is not read here.
        /// </summary>
        public XmlNode ConvertObsolete(XmlNode obsolete, VoiceInqueueWorkflowCanvasSchema7000 obsoleteSchema, XmlConversionContext context)
        {
            XmlNode converted = null;

            converted = GenerateNode(context.CurrentDocument, context);

            InqueueWorkflowCanvasSchema7000.ID[converted].Value = VoiceInqueueWorkflowCanvasSchema7000.ID[obsolete].Value;
            InqueueWorkflowCanvasSchema7000.SystemName[converted].Value = VoiceInqueueWorkflowCanvasSchema7000.SystemName[obsolete].Value;
            InqueueWorkflowCanvasSchema7000.DisplayName[converted].Value = VoiceInqueueWorkflowCanvasSchema7000.DisplayName[obsolete].Value;

            // XmlNode.RemoveAll clears the generated Bookmark node's children and attributes, so
            // only copied content remains. If the old node has no Bookmark, the converted one
            // stays empty.
            InqueueWorkflowCanvasSchema7000.Bookmark[converted].RemoveAll();
            if (VoiceInqueueWorkflowCanvasSchema7000.Bookmark[obsolete] != null)
            {
                // Only the first child of the old Bookmark is copied. ImportNode with deep set to
                // true makes a full copy owned by the converted document, which AppendChild
                // requires when the source belongs to another document.
                InqueueWorkflowCanvasSchema7000.Bookmark[converted].AppendChild(converted.OwnerDocument.ImportNode(VoiceInqueueWorkflowCanvasSchema7000.Bookmark[obsolete].FirstChild, true));
            }

            InqueueWorkflowCanvasSchema7000.LastModifiedOn[converted].Value = VoiceInqueueWorkflowCanvasSchema7000.LastModifiedOn[obsolete].Value;
            InqueueWorkflowCanvasSchema7000.LastModifiedBy[converted].Value = VoiceInqueueWorkflowCanvasSchema7000.LastModifiedBy[obsolete].Value;
            InqueueWorkflowCanvasSchema7000.CreatedOn[converted].Value = VoiceInqueueWorkflowCanvasSchema7000.CreatedOn[obsolete].Value;
            InqueueWorkflowCanvasSchema7000.CreatedBy[converted].Value = VoiceInqueueWorkflowCanvasSchema7000.CreatedBy[obsolete].Value;
            InqueueWorkflowCanvasSchema7000.MediaRecord[converted].Value = VoiceInqueueWorkflowCanvasSchema7000.MediaRecord[obsolete].Value;
            InqueueWorkflowCanvasSchema7000.Timeout[converted].Value = VoiceInqueueWorkflowCanvasSchema7000.Timeout[obsolete].Value;
            // Uses the same mapping as the Type update rule, so both conversion paths agree on the
            // 8.X type.
            InqueueWorkflowCanvasSchema7000.Type[converted].Value = TransformWorkflowType8000(VoiceInqueueWorkflowCanvasSchema7000.Type[obsolete].Value);
            InqueueWorkflowCanvasSchema7000.EnableValidationRule[converted].Value = VoiceInqueueWorkflowCanvasSchema7000.EnableValidationRule[obsolete].Value;
            InqueueWorkflowCanvasSchema7000.ContinuouslyExecute[converted].Value = VoiceInqueueWorkflowCanvasSchema7000.ContinuouslyExecute[obsolete].Value;

            // AnnotationText may be missing on the old node; in that case the converted node keeps
            // what GenerateNode gave it.
            if (VoiceInqueueWorkflowCanvasSchema7000.AnnotationText[obsolete] != null)
            {
                InqueueWorkflowCanvasSchema7000.AnnotationText[converted].Value = VoiceInqueueWorkflowCanvasSchema7000.AnnotationText[obsolete].Value;
            }

            // Only element children are copied, so text, whitespace and comment nodes under the
            // old Activities node are dropped. Each element is deep-imported and appended in its
            // original order.
            foreach (XmlNode node in VoiceInqueueWorkflowCanvasSchema7000.Activities[obsolete].ChildNodes.OfType<XmlElement>())
            {
                InqueueWorkflowCanvasSchema7000.Activities[converted].AppendChild(converted.OwnerDocument.ImportNode(node, true));
            }

            return converted;
        }

        /// <summary>
        /// Handles any obsolete schema. A voice canvas schema is passed to the typed overload; any
        /// other schema gets a freshly generated node that carries none of the old node's data.
        /// </summary>
        public XmlNode ConvertObsolete(XmlNode obsolete, PFXmlSchema obsoleteSchema, XmlConversionContext context)
        {
            if (obsoleteSchema is VoiceInqueueWorkflowCanvasSchema7000)
            {
                return ConvertObsolete(obsolete, (obsoleteSchema as VoiceInqueueWorkflowCanvasSchema7000), context);
            }

            return GenerateNode(context.CurrentDocument, context);
        }
    }

    /// <summary>
    /// Declares the 7.X canvas properties and their defaults, which the 8.X schema also reads and
    /// writes through. Type defaults to "Voice", EnableValidationRule to "True" and
    /// ContinuouslyExecute to "False", as bool.ToString produces them.
    /// </summary>
    [PFXmlVersion("7.X")]
    [PFXmlName("InqueueWorkflowCanvas", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("http://schemas.microsoft.com/netfx/2009/xaml/activities")]
    [PFXmlNamespace("http://schemas.microsoft.com/winfx/2006/xaml")]
    public class InqueueWorkflowCanvasSchema7000 : PFXmlSchema
    {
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

        public InqueueWorkflowCanvasSchema7000() : base()
        {
            this.Add<InqueueWorkflowCanvasSchema7000>();
        }

        /// <summary>
        /// Adds the converted canvas's Bookmark and Activities nodes to the base list of children
        /// to process. Union drops duplicates, so a node the base already returns is not processed
        /// twice.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode> 
            { 
                Bookmark[converted]
                , Activities[converted]
            });
        }
    }
}
