/*
 * Lists the 6.X properties of the play-message activity: the shared identity and audit entries
 * from Constants6X, plus the timeout, prompt, file, barge and language settings generated here.
 * The constructor calls Add for this type.
 */
using System;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityPlay", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class PlayMessageActivitySchema6000 : PFXmlSchema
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
        /// Each generated property carries a name and an initial text, and non-text values are
        /// stored as strings; for example, false.ToString() gives "False" for BargeEnabled.
        /// </summary>
        public static XmlProperty Timeout = XmlProperty.Generate("Timeout", "3000");
        /// <summary>
        /// GreetingPromptName, FileName and LanguageType start as XamlConstants.Null rather than as
        /// an empty string.
        /// </summary>
        public static XmlProperty GreetingPromptName = XmlProperty.Generate("GreetingPromptName", XamlConstants.Null);
        public static XmlProperty GreetingPromptRefID = XmlProperty.Generate("GreetingPromptRefID", Guid.Empty.ToString());
        public static XmlProperty PromptType = XmlProperty.Generate("PromptType", "System");
        public static XmlProperty FileName = XmlProperty.Generate("FileName", XamlConstants.Null);
        public static XmlProperty BargeEnabled = XmlProperty.Generate("BargeEnabled", false.ToString());
        public static XmlProperty LanguageType = XmlProperty.Generate("LanguageType", XamlConstants.Null);

        /// <summary>
        /// The 7.X schema runs this constructor first, then removes FileName, LanguageType and the
        /// RemovedIn7X entries from what it sets up.
        /// </summary>
        public PlayMessageActivitySchema6000()
            : base()
        {
            this.Add<PlayMessageActivitySchema6000>();
        }
    }
}
