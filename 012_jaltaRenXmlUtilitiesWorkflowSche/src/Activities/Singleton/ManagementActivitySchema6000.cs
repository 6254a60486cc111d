/*
 * Describes the 6.X form of a management activity element as a schema. The attributes give the
 * element name, its version tag and the XML namespaces it uses, and the static XmlProperty fields
 * list its properties. The static constructor fills those fields once. The first nine take shared
 * definitions from Constants6X.Properties, and the last four are made with XmlProperty.Generate
 * and a default value. The instance constructor then passes the type to Add. The 7.X schema
 * derives from this class and uses these fields as the source side of its mappings.
 */
using System;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityManagement", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class ManagementActivitySchema6000
        : PFXmlSchema
    {
        static ManagementActivitySchema6000()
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
            SubroutineID = XmlProperty.Generate("SubroutineID", Guid.Empty.ToString());
            SubroutineName = XmlProperty.Generate("SubroutineName", "");
            // The flag's default is bool.FalseString, the text "False". The 7.X mapping reads it
            // back through PassThroughBool(false).
            ResetRepeatCount = XmlProperty.Generate("ResetRepeatCount", bool.FalseString);
            ActivityName = XmlProperty.Generate("ActivityName", "");
        }

        public ManagementActivitySchema6000()
        {
            // Add is called with this concrete type, the same pattern each schema constructor here
            // follows.
            this.Add<ManagementActivitySchema6000>();
        }

        #region Methods - Properties

        public static XmlProperty ID;
        public static XmlProperty Name;
        public static XmlProperty FriendlyName;
        public static XmlProperty Description;
        public static XmlProperty IsDirty;
        public static XmlProperty LastModifiedOn;
        public static XmlProperty CreatedOn;
        public static XmlProperty LastModifiedBy;
        public static XmlProperty CreatedBy;
        public static XmlProperty SubroutineID;
        public static XmlProperty SubroutineName;
        public static XmlProperty ResetRepeatCount;
        public static XmlProperty ActivityName;

        #endregion
    }
}
