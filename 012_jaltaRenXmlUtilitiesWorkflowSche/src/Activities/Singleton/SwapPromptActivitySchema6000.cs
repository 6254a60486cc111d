/*
 * Describes the 6.X swap-prompt activity, which keeps its source and target prompts both as
 * reference IDs and as names. The static constructor takes the shared descriptors from Constants6X
 * and generates the four swap-specific ones. The constructor then calls Add with this type. The
 * 7.X schema uses the name pair to recover a reference when an ID is missing.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivitySwapPrompt", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]

    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class SwapPromptActivitySchema6000 : PFXmlSchema
    {
        public static readonly XmlProperty ID;
        public static readonly XmlProperty Name;
        public static readonly XmlProperty FriendlyName;
        public static readonly XmlProperty Description;
        public static readonly XmlProperty LastModifiedOn;
        public static readonly XmlProperty CreatedOn;
        public static readonly XmlProperty LastModifiedBy;
        public static readonly XmlProperty CreatedBy;

        /// <summary>
        /// Each RefId defaults to the string form of Guid.Empty and each name to an empty string.
        /// The 7.X converters treat such an ID as missing.
        /// </summary>
        public static readonly XmlProperty SourcePromptRefId;
        public static readonly XmlProperty TargetPromptRefId;
        public static readonly XmlProperty SourcePromptName;
        public static readonly XmlProperty TargetPromptName;

        static SwapPromptActivitySchema6000()
        {
            ID = Constants6X.Properties.ID;
            Name = Constants6X.Properties.Name;
            FriendlyName = Constants6X.Properties.FriendlyName;
            Description = Constants6X.Properties.Description;
            LastModifiedOn = Constants6X.Properties.LastModifiedOn;
            CreatedOn = Constants6X.Properties.CreatedOn;
            LastModifiedBy = Constants6X.Properties.LastModifiedBy;
            CreatedBy = Constants6X.Properties.CreatedBy;
            SourcePromptRefId = XmlProperty.Generate("SourcePromptRefId", Guid.Empty.ToString());
            TargetPromptRefId = XmlProperty.Generate("TargetPromptRefId", Guid.Empty.ToString());
            SourcePromptName = XmlProperty.Generate("SourcePromptName", string.Empty);
            TargetPromptName = XmlProperty.Generate("TargetPromptName", string.Empty);
        }

        public SwapPromptActivitySchema6000()
            : base()
        {
           // Runs after base(), once the PFXmlSchema constructor has finished.
           Add<SwapPromptActivitySchema6000>();
        }
    }
}
