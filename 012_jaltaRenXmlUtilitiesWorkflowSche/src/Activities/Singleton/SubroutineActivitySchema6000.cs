/*
 * Describes the 6.X subroutine activity element for the workflow conversion code. The attributes
 * name the element and its namespaces, and the static constructor fills the property descriptors
 * once per type. The instance constructor then calls Add with this type. The 7.X subroutine schema
 * derives from this one and uses these same descriptors as the sources it converts from.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivitySubroutine", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]

    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class SubroutineActivitySchema6000 : PFXmlSchema
    {
        public static readonly XmlProperty ID;
        public static readonly XmlProperty Name;
        public static readonly XmlProperty FriendlyName;
        public static readonly XmlProperty Description;
        public static readonly XmlProperty IsDirty;
        public static readonly XmlProperty LastModifiedOn;
        public static readonly XmlProperty CreatedOn;
        public static readonly XmlProperty LastModifiedBy;
        public static readonly XmlProperty CreatedBy;

        public static readonly XmlProperty SubroutineID;
        public static readonly XmlProperty SubroutineName;
        public static readonly XmlProperty ResetRepeatCount;
        public static readonly XmlProperty ActivityName;

        /// <summary>
        /// Marks an ActivityName that means the parent call flow. The 7.X target converter compares
        /// the old value against it with exact, case-sensitive string equality. The field is not
        /// readonly, so assigning it elsewhere changes what matches.
        /// </summary>
        public static string ActivityName_GoToParentWorkflow;

        static SubroutineActivitySchema6000()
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
            // Defaults are stored as strings: the string form of Guid.Empty here, and "False" from
            // false.ToString() for ResetRepeatCount.
            SubroutineID = XmlProperty.Generate("SubroutineID", Guid.Empty.ToString());
            SubroutineName = XmlProperty.Generate("SubroutineName", "");
            ResetRepeatCount = XmlProperty.Generate("ResetRepeatCount", false.ToString());
            ActivityName = XmlProperty.Generate("ActivityName", string.Empty);
            ActivityName_GoToParentWorkflow = "Parent Call Flow";
        }

        public SubroutineActivitySchema6000()
            : base()
        {
           // Runs after base(), so the PFXmlSchema constructor has already finished.
           Add<SubroutineActivitySchema6000>();
        }
    }
}
