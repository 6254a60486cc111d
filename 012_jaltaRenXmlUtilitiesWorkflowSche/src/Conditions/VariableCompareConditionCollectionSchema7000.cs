/*
 * Describes the VariableCompareConditionCollection element for versions 7.X through 8.X in one
 * class, under the Configuration IntelligentQueue namespace, and maps each property it names onto
 * itself with PassThroughValue.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{

    [PFXmlVersion("7.X-8.X")]
    [PFXmlName("VariableCompareConditionCollection", "clr-namespace:jaltaRen.Configuration.BusinessObjects.IntelligentQueue;assembly=jaltaRen.Configuration")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("pcbi", "clr-namespace:jaltaRen.Configuration.BusinessObjects.IntelligentQueue;assembly=jaltaRen.Configuration")]
    public class VariableCompareConditionCollectionSchema7000 : VariableCompareConditionCollectionSchema6000
    {
        /// <summary>
        /// base() runs the 6.X constructor before this body, so the base setup is in place when Add
        /// and the Update calls below run.
        /// </summary>
        public VariableCompareConditionCollectionSchema7000()
            : base()
        {
            Add<VariableCompareConditionCollectionSchema7000>();

            // xName and the six properties below are not declared in this class; they are
            // inherited, and each one is mapped onto itself.
            Update<VariableCompareConditionCollectionSchema7000>(xName, xName, Transformations.PassThroughValue);

            Update<VariableCompareConditionCollectionSchema7000>(AllowEdit, AllowEdit, Transformations.PassThroughValue);
            Update<VariableCompareConditionCollectionSchema7000>(AllowNew, AllowNew, Transformations.PassThroughValue);
            Update<VariableCompareConditionCollectionSchema7000>(AllowRemove, AllowRemove, Transformations.PassThroughValue);
            Update<VariableCompareConditionCollectionSchema7000>(RaiseListChangedEvents, RaiseListChangedEvents, Transformations.PassThroughValue);
            Update<VariableCompareConditionCollectionSchema7000>(RaisePropertyChangedEventOnChildren, RaisePropertyChangedEventOnChildren, Transformations.PassThroughValue);
            Update<VariableCompareConditionCollectionSchema7000>(TotalNumberOfRecords, TotalNumberOfRecords, Transformations.PassThroughValue);
        }
    }
}
