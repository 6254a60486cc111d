using System;
using System.Runtime.Serialization;
using jaltaRen.Framework.Common.DataBindingUtilities;
using jaltaRen.Ivr.Common.Properties;


namespace jaltaRen.Ivr.Common.CallbackConfig
{
    /// <summary>
    /// Enumeration of Priority Types
    /// </summary>
    public enum CallbackRequestPriorityType : int
    {
        /// <summary>
        /// HIGH Priority
        /// </summary>
        [LocalizedName(EnumName = "HIGH", ValueType = typeof(Resource))]
        HIGH,

        /// <summary>
        /// NORMAL Priority
        /// </summary>
        [LocalizedName(EnumName = "NORMAL", ValueType = typeof(Resource))]
        NORMAL,

        /// <summary>
        /// LOW Priority
        /// </summary>
        [LocalizedName(EnumName = "LOW", ValueType = typeof(Resource))]
        LOW
    }

    /// <summary>
    /// Class containing the Database Priority value.
    /// </summary>
    [DataContract(IsReference = true)]
    public class CallbackRequestPriorityTypeConfig
    {
        #region Constructor
        /// <summary>
        /// Has no members, so it serializes as an empty contract.
        /// </summary>
        public CallbackRequestPriorityTypeConfig()
        {
        }

        #endregion
    }
}
