/*
 * Describes the 6.X ActivityHangup element. Its version, element name and namespace attributes
 * identify it, and the public static XmlProperty fields make up its properties, including the
 * shared warning and error properties. HangUpActivitySchema7000 derives from it and maps these
 * fields onto 7.X.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityHangup", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class HangUpActivitySchema6000
        : PFXmlSchema
    {
        #region Properties
        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty Name = Constants6X.Properties.Name;
        public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;
        public static XmlProperty Description = Constants6X.Properties.Description;
        public static XmlProperty IsDirty = Constants6X.Properties.IsDirty;
        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
        /// <summary>
        /// This is the one property generated here rather than taken from Constants6X; its default
        /// is the string "3000".
        /// </summary>
        public static XmlProperty Timeout = XmlProperty.Generate("Timeout", 3000.ToString());
        /// <summary>
        /// These four come from Constants6X, so whether 7.X keeps them depends on
        /// Constants7X.Properties.RemovedIn7X.
        /// </summary>
        public static XmlProperty HasWarnings = Constants6X.Properties.HasWarnings;
        public static XmlProperty HasErrors = Constants6X.Properties.HasErrors;
        public static XmlProperty Warnings = Constants6X.Properties.Warnings;
        public static XmlProperty Errors = Constants6X.Properties.Errors;
        #endregion Properties

        public HangUpActivitySchema6000()
            : base()
        {
            // Registers this type with the base; derived constructors run after this one.
            this.Add<HangUpActivitySchema6000>();
        }
    }
}
