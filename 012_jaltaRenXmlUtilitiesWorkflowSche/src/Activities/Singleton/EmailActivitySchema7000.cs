/*
 * Defines the 7.X email activity schema and how a 6.X email element is converted into it. The
 * class inherits the 6.X property fields. Its constructor removes the ones that 7.X drops,
 * together with Body, then registers its own fields and maps each 7.X property to a 6.X source
 * with a transformation. Most values pass through unchanged: Name and FriendlyName become
 * SystemName and DisplayName, Body becomes BodyText, and Attachments is rebuilt as a list by
 * Convert_Attachments. ChildrenToProcess adds the attachment and bookmark nodes to the children
 * handled after conversion, and PreProcess is left empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Collections;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("7.X")]
    [PFXmlName("EmailActivity",
    "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", 
        "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais",
        "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", 
        "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class EmailActivitySchema7000 
        : EmailActivitySchema6000
    {
        /// <summary>
        /// SystemName, DisplayName, Bookmark, MediaRecord and AnnotationText come from the shared
        /// 7.X constants, while BodyText, FromField and EmailTemplateContainsCallVariables are
        /// generated here.
        /// </summary>
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty BodyText = XmlProperty.Generate("BodyText", String.Empty);
        public static XmlProperty FromField = XmlProperty.Generate("FromField", String.Empty);
        /// <summary>
        /// false.ToString() yields "False", so the default is stored as that text and not as a
        /// boolean.
        /// </summary>
        public static XmlProperty EmailTemplateContainsCallVariables = XmlProperty.Generate("EmailTemplateContainsCallVariables", false.ToString());
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        public EmailActivitySchema7000() 
        {
            // The static properties of the 6.X schema are filtered by the RemovedIn7X list, and
            // the matches are removed before Add registers this class's fields.
            Remove<EmailActivitySchema7000>(XmlProperty.GetStaticXmlProperties<EmailActivitySchema6000>(this).Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));
            // Body is removed by name because 7.X carries the same text as BodyText, which the
            // mapping below fills from Body.
            Remove<EmailActivitySchema7000>(EmailActivitySchema6000.Body);

            Add<EmailActivitySchema7000>();

            // Each Update names the 7.X property, the 6.X property it is read from, and the
            // function that produces the new value. ID maps to itself because this class inherits
            // the 6.X field unchanged.
            Update<EmailActivitySchema7000>(ID, EmailActivitySchema6000.ID, Transformations.PassThroughValue);
            Update<EmailActivitySchema7000>(SystemName, EmailActivitySchema6000.Name, Transformations.PassThroughValue);
            Update<EmailActivitySchema7000>(DisplayName, EmailActivitySchema6000.FriendlyName, Transformations.PassThroughValue);
            Update<EmailActivitySchema7000>(LastModifiedOn, EmailActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<EmailActivitySchema7000>(LastModifiedBy, EmailActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<EmailActivitySchema7000>(CreatedOn, EmailActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<EmailActivitySchema7000>(CreatedBy, EmailActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            Update<EmailActivitySchema7000>(BodyText, EmailActivitySchema6000.Body, Transformations.PassThroughValue);
            Update<EmailActivitySchema7000>(BccField, EmailActivitySchema6000.BccField, Transformations.PassThroughValue);
            Update<EmailActivitySchema7000>(ToField, EmailActivitySchema6000.ToField, Transformations.PassThroughValue);
            // If no usable value comes through, Priority falls back to "Normal", which matches the
            // field default.
            Update<EmailActivitySchema7000>(Priority, EmailActivitySchema6000.Priority, Transformations.PassThroughValueOrDefault("Normal"));
            Update<EmailActivitySchema7000>(Subject, EmailActivitySchema6000.Subject, Transformations.PassThroughValue);
            Update<EmailActivitySchema7000>(CcField, EmailActivitySchema6000.CcField, Transformations.PassThroughValue);
            Update<EmailActivitySchema7000>(EmailTemplate, EmailActivitySchema6000.EmailTemplate, Transformations.PassThroughValue);
            Update<EmailActivitySchema7000>(SMTPServerRefId, EmailActivitySchema6000.SMTPServerRefId, Transformations.PassThroughValue);
            Update<EmailActivitySchema7000>(MailFormat, EmailActivitySchema6000.MailFormat, Transformations.PassThroughValue);
            Update<EmailActivitySchema7000>(Attachments, EmailActivitySchema6000.Attachments, Convert_Attachments);
        }

        /// <summary>
        /// Builds the 7.X Attachments list from the old node. Only when the old node exists and its
        /// first child has children of its own is that first child converted by
        /// ListSchema7000.ArrayToList, read with the 6.X array schema. A null node, an empty node,
        /// or a first child with no children each yield an empty x:String list created in
        /// context.CurrentDocument. For example, an old node whose first child holds two entries
        /// goes through ArrayToList, and the same node with an empty first child gives the empty
        /// list.
        /// </summary>
        private static Func<XmlNode, XmlNode, XmlConversionContext, object> Convert_Attachments
            = (oldSettings, newSettings, context)
                =>
            {
                if (oldSettings != null && oldSettings.HasChildNodes)
                {
                    // Only the first child is inspected, and any later children of the old node
                    // are not read.
                    XmlNode strings = oldSettings.FirstChild;
                    if (strings.HasChildNodes)
                    {
                        return Schemas.ListSchema7000.ArrayToList(oldSettings.FirstChild, PFXmlSchema.GetInstance<ArraySchema6000>(), context);
                    }
                    return PFXmlSchema.GetInstance<Schemas.ListSchema7000>().GenerateNode("x:String", context.CurrentDocument, context);
                }
                return PFXmlSchema.GetInstance<Schemas.ListSchema7000>().GenerateNode("x:String", context.CurrentDocument, context);
            };

        /// <summary>
        /// Adds the converted element's Attachments and Bookmark nodes to the base children. Union
        /// drops duplicates, so a node the base already returns is listed once.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>
            {
                Attachments[converted],
                EmailActivitySchema7000.Bookmark[converted]
            });
        }

        /// <summary>
        /// The base PreProcess is not called, so no pre-processing runs for this schema or for
        /// EmailActivitySchema8000, which inherits this override.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {

        }
    }
}
