/*
 * Describes the "ActivityExecute" workflow element at version 6.X as a schema. The class
 * attributes tie it to an XML element name, its namespaces and the version. Static XmlProperty
 * fields give each property a name and a default value, and the instance constructor hands the
 * class's own type to the inherited Add method.
 */
using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using System;
using System.Xml;
using System.Threading;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    /// <summary>
    /// The element name is paired with a clr-namespace string, and that same string is also
    /// declared as a namespace below, next to the "x" XAML namespace.
    /// </summary>
    [PFXmlName("ActivityExecute", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlVersion("6.X")]
    public class ExecuteActivitySchema6000
        : PFXmlSchema
    {
        /// <summary>
        /// These nine fields reuse the shared 6.X property objects from Constants6X rather than
        /// generating their own.
        /// </summary>
        public static XmlProperty ID;
        public static XmlProperty Name;
        public static XmlProperty FriendlyName;
        public static XmlProperty Description;
        public static XmlProperty IsDirty;
        public static XmlProperty LastModifiedOn;
        public static XmlProperty CreatedOn;
        public static XmlProperty LastModifiedBy;
        public static XmlProperty CreatedBy;

        /// <summary>
        /// These properties belong only to this activity, and each is generated with its own
        /// default in the static constructor.
        /// </summary>
        public static XmlProperty Timeout;
        public static XmlProperty WaitingForExecutionPromptRefID;
        public static XmlProperty WaitingForExecutionPromptName;
        public static XmlProperty CutOffPromptOnExecutionComplete;
        public static XmlProperty PromptType;
        public static XmlProperty WaitForCompletion;
        public static XmlProperty Process;

        static ExecuteActivitySchema6000()
        {
            ID = Constants6X.Properties.ID;
            Name = Constants6X.Properties.Name;
            FriendlyName = Constants6X.Properties.FriendlyName;
            Description = Constants6X.Properties.Description;
            IsDirty = Constants6X.Properties.IsDirty;
            LastModifiedOn = Constants6X.Properties.LastModifiedOn;
            CreatedOn = Constants6X.Properties.CreatedOn;
            LastModifiedBy = Constants6X.Properties.LastModifiedBy;
            CreatedBy = Constants6X.Properties.CreatedBy;
            // Defaults are stored as strings: the booleans become "False" and "True" through
            // bool.ToString, and the prompt reference defaults to Guid.Empty in its string form.
            Timeout = XmlProperty.Generate("Timeout", "10000");
            WaitingForExecutionPromptRefID = XmlProperty.Generate("WaitingForExecutionPromptRefID", Guid.Empty.ToString());
            WaitingForExecutionPromptName = XmlProperty.Generate("WaitingForExecutionPromptName", XamlConstants.Null);
            CutOffPromptOnExecutionComplete = XmlProperty.Generate("CutOffPromptOnExecutionComplete", false.ToString());
            PromptType = XmlProperty.Generate("PromptType", "System");
            WaitForCompletion = XmlProperty.Generate("WaitForCompletion", true.ToString());
            // Process alone passes a node format, ParentQualifiedElement, and it has an empty
            // default.
            Process = XmlProperty.Generate("Process", string.Empty, XmlNodeFormat.ParentQualifiedElement);
        }

        public ExecuteActivitySchema6000()
            : base()
        {
            this.Add<ExecuteActivitySchema6000>();
        }
    }
}
