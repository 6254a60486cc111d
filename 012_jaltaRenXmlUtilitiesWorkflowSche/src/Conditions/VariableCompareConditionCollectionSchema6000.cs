/*
 * Describes the 6.X VariableCompareConditionCollection element from the IntelligentQueue business
 * objects namespace as a set of XmlProperty fields with defaults. The name comes from the shared
 * Constants6X definition. Five boolean flags default to bool.TrueString, and TotalNumberOfRecords
 * defaults to "0".
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    [PFXmlVersion("6.X")]
    [PFXmlName("VariableCompareConditionCollection", "clr-namespace:jaltaRen.BusinessObjects.IntelligentQueue;Assembly=jaltaRen.BusinessObjects")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.BusinessObjects.IntelligentQueue;Assembly=jaltaRen.BusinessObjects")]
    public class VariableCompareConditionCollectionSchema6000 : PFXmlSchema
    {
        #region Constructor
        public VariableCompareConditionCollectionSchema6000()
        {
            Add<VariableCompareConditionCollectionSchema6000>();
        }
        #endregion

        #region Properties
        public static XmlProperty xName = Constants6X.Properties.Name;

        /// <summary>
        /// Defaults are text, not typed values: bool.TrueString is the string "True".
        /// </summary>
        public static XmlProperty AllowEdit = XmlProperty.Generate("AllowEdit", bool.TrueString);

        public static XmlProperty AllowNew = XmlProperty.Generate("AllowNew", bool.TrueString);

        public static XmlProperty AllowRemove = XmlProperty.Generate("AllowRemove", bool.TrueString);

        public static XmlProperty RaiseListChangedEvents = XmlProperty.Generate("RaiseListChangedEvents", bool.TrueString);

        public static XmlProperty RaisePropertyChangedEventOnChildren = XmlProperty.Generate("RaisePropertyChangedEventOnChildren", bool.TrueString);

        /// <summary>
        /// The record count default is the string "0", matching the text form of the other
        /// defaults.
        /// </summary>
        public static XmlProperty TotalNumberOfRecords = XmlProperty.Generate("TotalNumberOfRecords", "0");
        #endregion
    }
}
