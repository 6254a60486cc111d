/*
 * Describes the 6.X ActivityRecord element as named XmlProperty fields with string defaults, which
 * RecordActivitySchema7005 inherits and maps into its 7.X properties. The attributes give the
 * version, element name and XAML namespaces tied to the schema, and the constructor calls Add with
 * this type.
 */
namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    using Base;
    using Attributes;
    using System;

    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityRecord", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class RecordActivitySchema6000 : PFXmlSchema
    {
        /// <summary>
        /// The shared properties come from Constants6X, so later schemas can pick them out with
        /// Constants7X.Properties.RemovedIn7X.Contains and map them by the same instances.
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
        public static XmlProperty Timeout = XmlProperty.Generate("Timeout", "3000");
        /// <summary>
        /// RecordActivitySchema7005 divides this value by 1000 when it maps it, so the default
        /// "2000" becomes 2.
        /// </summary>
        public static XmlProperty RecordingTimeout = XmlProperty.Generate("RecordingTimeout", "2000");
        public static XmlProperty RecordingInstructionPromptRefId = XmlProperty.Generate("RecordingInstructionPromptRefId", Guid.Empty.ToString());
        /// <summary>
        /// false.ToString() is the text "False"; 7005 maps this property into
        /// AppendTimestampToOutputFilename through PassThroughBool(true).
        /// </summary>
        public static XmlProperty AppendDateTimeStampToOutputPromptName = XmlProperty.Generate("AppendDateTimeStampToOutputPromptName", false.ToString());
        public static XmlProperty RecordingOutputPromptName = XmlProperty.Generate("RecordingOutputPromptName", string.Empty);
        public static XmlProperty ReturnCode = XmlProperty.Generate("ReturnCode", "DTMF_0");

        public RecordActivitySchema6000()
        {
            this.Add<RecordActivitySchema6000>();
        }
    }
}
