/*
 * Describes the 6.X email activity element as a set of static XmlProperty fields, each with a name
 * and a default value, under the XML name and namespaces given by the class attributes. The
 * constructor calls Add with this class as the type argument. The 7.X schema derives from this
 * class and uses these same fields as the source side of its mappings, so renaming or dropping one
 * here affects the conversion as well.
 */
using System;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityEmail",
    "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", 
        "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class EmailActivitySchema6000 
        : PFXmlSchema
    {
        /// <summary>
        /// The first nine fields reuse shared property objects from Constants6X rather than
        /// generating new ones, so the 7.X schema can match them against
        /// Constants7X.Properties.RemovedIn7X.
        /// </summary>
        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty Name = Constants6X.Properties.Name;
        public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;
        public static XmlProperty Description = Constants6X.Properties.Description;
        public static XmlProperty IsDirty = Constants6X.Properties.IsDirty;
        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
        public static XmlProperty Body = XmlProperty.Generate("Body", String.Empty);
        public static XmlProperty BccField = XmlProperty.Generate("BccField", String.Empty);
        public static XmlProperty ToField = XmlProperty.Generate("ToField", String.Empty);
        /// <summary>
        /// Priority defaults to "Normal", the same fallback the 7.X and 8.X mappings give
        /// PassThroughValueOrDefault.
        /// </summary>
        public static XmlProperty Priority = XmlProperty.Generate("Priority", "Normal");
        public static XmlProperty Subject = XmlProperty.Generate("Subject", String.Empty);
        public static XmlProperty CcField = XmlProperty.Generate("CcField", String.Empty);
        public static XmlProperty EmailTemplate = XmlProperty.Generate("EmailTemplate", String.Empty);
        public static XmlProperty SMTPServerRefId = XmlProperty.Generate("SMTPServerRefId", Guid.Empty.ToString());
        public static XmlProperty MailFormat = XmlProperty.Generate("MailFormat", "Text");
        /// <summary>
        /// Attachments is the only property here generated with an explicit XmlNodeFormat, and the
        /// 7.X schema rebuilds it with Convert_Attachments instead of passing its value through.
        /// </summary>
        public static XmlProperty Attachments = XmlProperty.Generate("Attachments", String.Empty, XmlNodeFormat.ParentQualifiedElement);

        public EmailActivitySchema6000() 
        {
            Add<EmailActivitySchema6000>();
        }
    }

}
