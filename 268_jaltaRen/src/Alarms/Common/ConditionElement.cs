/*
 * Declares a serializable, cloneable condition that reads one named property from a data object
 * through a supplied lookup delegate and evaluates it to true or false.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Alarms.Common
{
    #region delegates

    public delegate object GetPropertyValueDelegate(object dataObject, string propertyName);

    #endregion

    #region IConditionItem interface definition

    public interface IConditionItem : ISerializable, ICloneable
    {
        string PropertyToEvaluate { get; set; }
        GetPropertyValueDelegate GetPropertyValueDelegate { get; set; }
        void Initialize(GetPropertyValueDelegate getPropertyValueDelegate);
        Boolean Evaluate(object objectToEvaluate);
    }

    #endregion
}
