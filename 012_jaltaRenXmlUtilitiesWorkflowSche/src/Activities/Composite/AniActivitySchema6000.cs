/*
 * Declares the 6.X schema for the ActivityDecisionAni element: the attributes on the class give
 * its version, its element name with CLR namespace, and the x, sys and default namespace mappings,
 * while the constructor registers the class and the static fields expose the property definitions
 * it shares.
 */
namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    using System.Xml;

    using jaltaRen.Xml.Utilities.Workflow.Attributes;
    using jaltaRen.Xml.Utilities.Workflow.Base;

    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityDecisionAni", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sys", "clr-namespace:System;assembly=mscorlib")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class AniActivitySchema6000: PFXmlSchema
    {
        #region Constructors

        public AniActivitySchema6000()
        {
            // Passes AniActivitySchema6000 as the type argument to the base class's Add; a
            // subclass built through this constructor runs this same call with this same type
            // argument.
            Add<AniActivitySchema6000>();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Every property here is taken as is from Constants6X.Properties, so this schema holds the
        /// same XmlProperty instances as any other schema that reads those constants.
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
        #endregion Properties

    }
}
