using System;
using System.Runtime.Serialization;
using jaltaRen.Alarms.Common;

namespace jaltaRen.WinForms.Monitors
{
	/// <summary>
	/// A BoundedConditionItem that should always return a constant value.
	/// </summary>
	[Serializable]
	public class ConstantBoundedConditionItem : BoundedConditionItem
	{
        #region Variables
        /// <summary>
        /// Key used in SerializationInfo; changing it breaks reading data written earlier.
        /// </summary>
        private const string CONSTANT_RETURN_VALUE = "constantReturnValue";

		private bool m_constantReturn;

		#endregion

		#region Public properties
		/// <summary>
		/// Gets or sets the value to return always
		/// </summary>
		public bool ConstantReturn
		{
			get{return m_constantReturn;}
			set{m_constantReturn = value;}
		}
		#endregion

		/// <summary>
		/// Creates an instance of a class inherited from ConstantBoundedConditionItem
		/// </summary>
		/// <param name="propertyToEvaluate">property to query in the Evaluate function</param>
		/// <param name="lowerValue">Object for the lower bound</param>
		/// <param name="upperValue">Object for the upper bound</param>
		public ConstantBoundedConditionItem(bool constantReturn, string propertyToEvaluate, object lowerValue, object upperValue) : base(propertyToEvaluate, lowerValue, upperValue, null)
		{
			m_constantReturn = constantReturn;
		}

        /// <summary>
        /// Method used by the serialization framework to reinflate the object.
        /// </summary>
        /// <param name="serializationInfo"></param>
        /// <param name="context"></param>
        public ConstantBoundedConditionItem(SerializationInfo serializationInfo, StreamingContext context) : base(serializationInfo, context)
        {
            // Deserialisation constructor; the key must match the one written in GetObjectData,
            // and a missing entry throws.
            m_constantReturn = (bool) serializationInfo.GetValue(CONSTANT_RETURN_VALUE, typeof(bool));
        }

		/// <summary>
		/// Evaluates the given object using the comparer functions.  The object is expected to be of the type given for the Condition this Item is attached to.
		/// </summary>
		/// <param name="objectToEvaluate">Object of the type that is being checked for condition.</param>
		/// <returns>A boolean indicating if the object matches the Condition item.</returns>
		public override bool Evaluate(object objectToEvaluate)
		{
			// Ignores the object and the bounds, so the condition is always met or never met as
			// fixed at construction.
			return ConstantReturn;
        }

        /// <summary>
        /// Serializes the class in an ISerializable manner so the class can successfully pass over RemotingServer.
        /// </summary>
        /// <param name="info">Contains the SerializationInfo that defines what data is to be serialized.</param>
        /// <param name="context">Contains the source and specified information about the destination for the SerializationInfo.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data goes first so the base fields are written alongside the constant value
            // under a separate key.
            base.GetObjectData(info, context);

            // Add the values to the SerializationInfo
            info.AddValue(CONSTANT_RETURN_VALUE, m_constantReturn);
        }

        public override object Clone()
        {
            return new ConstantBoundedConditionItem(m_constantReturn, m_propertyToEvaluate, m_lowerValue, m_upperValue);
        }

    }
}
