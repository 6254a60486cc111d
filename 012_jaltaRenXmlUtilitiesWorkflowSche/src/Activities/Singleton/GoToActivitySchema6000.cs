/*
 * Describes the 6.X form of a go-to activity element. The version, element name and namespace
 * attributes identify it, and the public static XmlProperty fields list its properties: mostly
 * shared Constants6X properties, plus ActivityName and ResetRepeatCount. GoToActivitySchema7000
 * derives from this class and maps these fields onto its own.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityGoto", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class GoToActivitySchema6000
        : PFXmlSchema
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
        /// <summary>
        /// Default is string.Empty. GoToActivitySchema7000 turns this value into a TargetActivity
        /// reference through ConvertGoToTarget.
        /// </summary>
        public static XmlProperty ActivityName = XmlProperty.Generate("ActivityName", string.Empty);
        /// <summary>
        /// ConvertGoToTarget compares this sentinel with == (ordinal, case-sensitive) to choose a
        /// generated parent workflow bookmark instead of a lookup by name.
        /// </summary>
        public static string ActivityName_GoToParentWorkflow = "Parent Call Flow";
        /// <summary>
        /// The default is false.ToString(), which is the string "False".
        /// </summary>
        public static XmlProperty ResetRepeatCount = XmlProperty.Generate("ResetRepeatCount", false.ToString());

        public GoToActivitySchema6000()
            : base()
        {
            this.Add<GoToActivitySchema6000>();
        }
    }
}
