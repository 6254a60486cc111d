/*
 * Describes the XML shape of a SendFaxActivity element in two workflow formats and how to carry it
 * from the 7.X shape into the 8.X shape. SendFaxActivitySchema7000 holds one static XmlProperty
 * per setting, each with a name and a default text, and registers itself with Add in its
 * constructor. SendFaxActivitySchema8000 derives from it, so building an 8.X schema runs the 7.X
 * constructor first; the 8.X constructor then registers its own type and pairs each 7.X property
 * with itself through a transformation via Update. ChildrenToProcess, declared on the 7.X class
 * and inherited by the 8.X one, adds the Bookmark child to the nodes the base schema hands on for
 * processing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    /// <summary>
    /// PFXmlName gives the same local name as the 7.X class, SendFaxActivity, but a different
    /// clr-namespace string. The prefix set replaces prwais and prwab with mrwais and mrwab and
    /// adds sap2010.
    /// </summary>
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlVersion("8.X")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlName("SendFaxActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlNamespace("x","http://schemas.microsoft.com/winfx/2006/xaml")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlNamespace("sap2010","http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlNamespace("mrwais","clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlNamespace("mrwab","clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SendFaxActivitySchema8000 : SendFaxActivitySchema7000
    {
        /// <summary>
        /// By the time this body runs, the base constructor has already registered the 7.X type.
        /// Each of the 23 fields declared on SendFaxActivitySchema7000 then gets exactly one
        /// Update, naming the same property as both source and target along with the transformation
        /// that moves it.
        /// </summary>
        public SendFaxActivitySchema8000()
        {
            this.Add<SendFaxActivitySchema8000>();

            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.ID, SendFaxActivitySchema7000.ID, Transformations.PassThroughValue);
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.SystemName, SendFaxActivitySchema7000.SystemName, Transformations.PassThroughValue);
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.DisplayName, SendFaxActivitySchema7000.DisplayName, Transformations.PassThroughValue);
            // Bookmark is the only fax property run through an 8.X-specific transformation from
            // Constants8X. Every other property uses one of the general Transformations helpers.
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.Bookmark, SendFaxActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.MediaRecord, SendFaxActivitySchema7000.MediaRecord, Transformations.PassThroughValue);
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.LastModifiedOn, SendFaxActivitySchema7000.LastModifiedOn, Transformations.PassThroughValue);
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.LastModifiedBy, SendFaxActivitySchema7000.LastModifiedBy, Transformations.PassThroughValue);
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.CreatedOn, SendFaxActivitySchema7000.CreatedOn, Transformations.PassThroughValue);
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.CreatedBy, SendFaxActivitySchema7000.CreatedBy, Transformations.PassThroughValue);
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.BodyText, SendFaxActivitySchema7000.BodyText, Transformations.PassThroughValue);
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.BccField, SendFaxActivitySchema7000.BccField, Transformations.PassThroughValue);
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.FromField, SendFaxActivitySchema7000.FromField, Transformations.PassThroughValue);
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.ToField, SendFaxActivitySchema7000.ToField, Transformations.PassThroughValue);
            // Priority is the only text property given an explicit value here. The "Normal" passed
            // in matches the default declared on the 7.X Priority field, so the two places must be
            // changed together.
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.Priority, SendFaxActivitySchema7000.Priority, Transformations.PassThroughValueOrDefault("Normal"));
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.Subject, SendFaxActivitySchema7000.Subject, Transformations.PassThroughValue);
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.CcField, SendFaxActivitySchema7000.CcField, Transformations.PassThroughValue);
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.EmailTemplate, SendFaxActivitySchema7000.EmailTemplate, Transformations.PassThroughValue);
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.SMTPServerRefId, SendFaxActivitySchema7000.SMTPServerRefId, Transformations.PassThroughValue);
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.MailFormat, SendFaxActivitySchema7000.MailFormat, Transformations.PassThroughValue);
            // Attachments is the only property moved with PassThroughNode rather than
            // PassThroughValue. It is also the only 7.X property generated with
            // XmlNodeFormat.ParentQualifiedElement instead of the format the other Generate calls
            // use.
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.Attachments, SendFaxActivitySchema7000.Attachments, Transformations.PassThroughNode);
            // Timeout and EmailTemplateContainsCallVariables are declared on the 7.X schema and
            // are carried into the 8.X form; the flag defaults to false when missing or unparsable.
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.Timeout, SendFaxActivitySchema7000.Timeout, Transformations.PassThroughValue);
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.EmailTemplateContainsCallVariables, SendFaxActivitySchema7000.EmailTemplateContainsCallVariables, Transformations.PassThroughBool(false));
            this.Update<SendFaxActivitySchema8000>(SendFaxActivitySchema7000.AnnotationText, SendFaxActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
        }
    }
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlVersion("7.X")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlName("SendFaxActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlNamespace("x","http://schemas.microsoft.com/winfx/2006/xaml")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlNamespace("prwais","clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlNamespace("prwab","clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SendFaxActivitySchema7000 : jaltaRen.Xml.Utilities.Workflow.Base.PFXmlSchema
    {
        /// <summary>
        /// ID and the created and modified fields come from Constants6X.Properties. SystemName,
        /// DisplayName, Bookmark, MediaRecord and AnnotationText come from Constants7X.Properties.
        /// Only the fax-specific fields are generated in this class.
        /// </summary>
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty ID = Constants6X.Properties.ID;
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        /// <summary>
        /// Each generated property is built from a name and a default text. Timeout's default is
        /// the string "3000". The GUID and boolean defaults are produced with ToString, so
        /// EmailTemplateContainsCallVariables starts as the text "False".
        /// </summary>
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty Timeout = jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty.Generate("Timeout", "3000");
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty MailFormat = jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty.Generate("MailFormat", "Text");
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty SMTPServerRefId = jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty.Generate("SMTPServerRefId", Guid.Empty.ToString());
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty FromField = jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty.Generate("FromField", string.Empty);
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty ToField = jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty.Generate("ToField", string.Empty);
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty Subject = jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty.Generate("Subject", string.Empty);
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty BodyText = jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty.Generate("BodyText", string.Empty);
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty EmailTemplate = jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty.Generate("EmailTemplate", string.Empty);
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty EmailTemplateContainsCallVariables = jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty.Generate("EmailTemplateContainsCallVariables", false.ToString());        
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty Priority = jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty.Generate("Priority", "Normal");
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty BccField = jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty.Generate("BccField", string.Empty);
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty CcField = jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty.Generate("CcField", string.Empty);
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty Attachments = jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty.Generate("Attachments", string.Empty, Base.XmlNodeFormat.ParentQualifiedElement);
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        /// <summary>
        /// Registers the 7.X type. When an 8.X instance is built, this runs before the 8.X
        /// constructor adds its own registration.
        /// </summary>
        public SendFaxActivitySchema7000()
        {
            this.Add<SendFaxActivitySchema7000>();
        }

        /// <summary>
        /// Starts from the children the base schema selects for the converted node and adds the
        /// node that the Bookmark property finds on it. The list is built when the method is
        /// called. Union keeps each node once, comparing XmlNode instances by reference, so a
        /// Bookmark node already in the base result is not yielded twice.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, Base.XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>
            {
                SendFaxActivitySchema7000.Bookmark[converted]                
            });
        }
    }
}
