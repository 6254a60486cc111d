/*
 * Declares the 6.X XML schema for the collect-digits activity. The class attributes give the
 * element name, its namespaces and its version. The static XmlProperty fields give each property
 * with its default text. Common properties are shared from Constants6X, while the digit-collection
 * ones are generated here. The constructor calls Add for this type, and
 * CollectDigitsActivitySchema7005 derives from this class to convert these properties.
 */
using System;

using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    /// <summary>
    /// The element is matched by the name ActivityCollectDigits in the given CLR namespace, and
    /// that namespace is also declared a second time without a prefix.
    /// </summary>
    [PFXmlName("ActivityCollectDigits", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sys", "clr-namespace:System;assembly=mscorlib")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlVersion("6.X")]
    public class CollectDigitsActivitySchema6000 : PFXmlSchema
    {
        #region XmlProperties

        public static XmlProperty ID = Constants6X.Properties.ID;

        public static XmlProperty Name = Constants6X.Properties.Name;

        public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;

        public static XmlProperty Description = Constants6X.Properties.Description;

        public static XmlProperty IsDirty = Constants6X.Properties.IsDirty;

        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;

        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;

        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;

        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;

        public static XmlProperty ConfirmationDigit = XmlProperty.Generate("ConfirmationDigit", "ONE");

        public static XmlProperty Attempts = XmlProperty.Generate("Attempts", "3");

        /// <summary>
        /// The value is in milliseconds: CollectDigitsActivitySchema7005 divides it by 1000, so
        /// this default of 2000 becomes 2 in MultiDigitDelay.
        /// </summary>
        public static XmlProperty InBetweenDigitDelay = XmlProperty.Generate("InBetweenDigitDelay", "2000");

        public static XmlProperty NoDigitTimeout = XmlProperty.Generate("NoDigitTimeout", "10000");

        public static XmlProperty ConfirmationPromptType = XmlProperty.Generate("ConfirmationPromptType", "System");

        public static XmlProperty ConfirmationPromptRefID = XmlProperty.Generate("ConfirmationPromptRefID", Guid.Empty.ToString());

        public static XmlProperty ConfirmationPromptName = XmlProperty.Generate("ConfirmationPromptName", "");

        public static XmlProperty CollectionSettings = XmlProperty.Generate("CollectionSettings", "", XmlNodeFormat.ParentQualifiedElement);

        #endregion XmlProperties

        #region Constructors

        public CollectDigitsActivitySchema6000() : base()
        {
            Add<CollectDigitsActivitySchema6000>();
        }

        #endregion Constructors
    }
}
