/*
 * Describes the 8.X email activity. It keeps the 7.X property set but is named under a different
 * CLR namespace, with new prefixes and an added sap2010 activities presentation namespace. The
 * class declares no fields, so every unqualified property name here resolves to a field inherited
 * from the 7.X or 6.X schema. C# runs the base constructors first, so the 6.X and 7.X removals,
 * registrations and mappings are already in place when this constructor declares its 8.X mappings
 * from 7.X values.
 */
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("8.X")]
    [PFXmlName("EmailActivity",
    "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", 
        "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", 
        "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais",
        "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", 
        "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class EmailActivitySchema8000 
        : EmailActivitySchema7000
    {
        public EmailActivitySchema8000()
        {
            // With no fields of its own, the class uses the same inherited property object on both
            // sides of each mapping, so only the transformation decides how a value changes from
            // 7.X to 8.X.
            this.Update<EmailActivitySchema8000>(ID, EmailActivitySchema6000.ID, Transformations.PassThroughValue);
            this.Update<EmailActivitySchema8000>(SystemName, EmailActivitySchema7000.SystemName, Transformations.PassThroughValue);
            this.Update<EmailActivitySchema8000>(DisplayName, EmailActivitySchema7000.DisplayName, Transformations.PassThroughValue);
            // Bookmark is the one value not passed through. It goes through the shared 8.X
            // bookmark reference transform, and its node is also among the children listed by the
            // inherited ChildrenToProcess.
            this.Update<EmailActivitySchema8000>(Bookmark, EmailActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            this.Update<EmailActivitySchema8000>(MediaRecord, EmailActivitySchema7000.MediaRecord, Transformations.PassThroughValue);
            this.Update<EmailActivitySchema8000>(LastModifiedOn, EmailActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            this.Update<EmailActivitySchema8000>(LastModifiedBy, EmailActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            this.Update<EmailActivitySchema8000>(CreatedOn, EmailActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            this.Update<EmailActivitySchema8000>(CreatedBy, EmailActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            this.Update<EmailActivitySchema8000>(BodyText, EmailActivitySchema7000.BodyText, Transformations.PassThroughValue);
            // Mapped with PassThroughBool and false as its argument, not as plain text, which
            // matches the field's "False" default.
            this.Update<EmailActivitySchema8000>(EmailTemplateContainsCallVariables, EmailActivitySchema7000.EmailTemplateContainsCallVariables, Transformations.PassThroughBool(false));
            this.Update<EmailActivitySchema8000>(BccField, EmailActivitySchema6000.BccField, Transformations.PassThroughValue);
            this.Update<EmailActivitySchema8000>(FromField, EmailActivitySchema7000.FromField, Transformations.PassThroughValue);
            this.Update<EmailActivitySchema8000>(ToField, EmailActivitySchema6000.ToField, Transformations.PassThroughValue);
            // As in 7.X, Priority falls back to "Normal".
            this.Update<EmailActivitySchema8000>(Priority, EmailActivitySchema6000.Priority, Transformations.PassThroughValueOrDefault("Normal"));
            this.Update<EmailActivitySchema8000>(Subject, EmailActivitySchema6000.Subject, Transformations.PassThroughValue);
            this.Update<EmailActivitySchema8000>(CcField, EmailActivitySchema6000.CcField, Transformations.PassThroughValue);
            this.Update<EmailActivitySchema8000>(EmailTemplate, EmailActivitySchema6000.EmailTemplate, Transformations.PassThroughValue);
            this.Update<EmailActivitySchema8000>(SMTPServerRefId, EmailActivitySchema6000.SMTPServerRefId, Transformations.PassThroughValue);
            this.Update<EmailActivitySchema8000>(MailFormat, EmailActivitySchema6000.MailFormat, Transformations.PassThroughValue);
            // The Attachments node is carried over with PassThroughNode here, while the 7.X
            // constructor's mapping for this property uses Convert_Attachments.
            this.Update<EmailActivitySchema8000>(Attachments, EmailActivitySchema6000.Attachments, Transformations.PassThroughNode);
            // AnnotationText, first defined for 7.X, now takes its value from that 7.X property.
            this.Update<EmailActivitySchema8000>(AnnotationText, EmailActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
        }        
    }
}
