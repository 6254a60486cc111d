/*
 * Describes the 6.X ActivityMenu XML element as a schema. Static XmlProperty fields name each
 * attribute or element it carries: the shared definitions come from Constants6X, and the
 * menu-specific ones are generated here with their default text. The constructor registers them
 * through Add. The newer menu schemas derive from this class, so these same fields also name the
 * 6.X source properties when an older menu is converted.
 */
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityMenu", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sys", "clr-namespace:System;assembly=mscorlib")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class MenuActivitySchema6000 : PFXmlSchema
    {
        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty Name = Constants6X.Properties.Name;
        public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;
        public static XmlProperty Description = Constants6X.Properties.Description;
        public static XmlProperty IsDirty = Constants6X.Properties.IsDirty;
        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
        public static XmlProperty InstructionPromptRefID = XmlProperty.Generate("InstructionPromptRefID", XamlConstants.Null);
        public static XmlProperty PromptType = XmlProperty.Generate("PromptType", "Unknown");
        /// <summary>
        /// Unlike its siblings, this property is generated with
        /// XmlNodeFormat.ParentQualifiedElement, so its node format differs from the others defined
        /// here.
        /// </summary>
        public static XmlProperty RepeatInstructionsDigits = XmlProperty.Generate("RepeatInstructionsDigits", "", XmlNodeFormat.ParentQualifiedElement);
        public static XmlProperty BargeEnabled = XmlProperty.Generate("BargeEnabled", true.ToString());
        public static XmlProperty InBetweenDigitDelay = XmlProperty.Generate("InBetweenDigitDelay", "2000");
        /// <summary>
        /// Its XML name is Timeout. MenuActivitySchema7005 maps it to NoDigitTimeout by integer
        /// division, so the default 5000 becomes 5.
        /// </summary>
        public static XmlProperty Timeout60 = XmlProperty.Generate("Timeout", "5000");
        public static XmlProperty Attempts = XmlProperty.Generate("Attempts", "3");

        public MenuActivitySchema6000() : base()
        {
            // Every derived menu schema reaches this call through base() before making its own
            // Remove, Add and Update calls.
            this.Add<MenuActivitySchema6000>();
        }
    }
}
