/*
 * Condition item whose Evaluate result is a fixed Boolean chosen at construction. The object under
 * test and the stored bounds are never consulted. The fixed value is serialized under its own key
 * after the base data and is carried over by Clone.
 */
using System;
using System.Data;
using jaltaRen.Alarms.Common;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace jaltaRen.WinForms.Monitors
{
    [Serializable()]
    public class ConstantBoundedConditionItem : BoundedConditionItem
    {
        private const string CONSTANT_RETURN_VALUE = "constantReturnValue";
        
        private bool m_constantReturn;

        public bool ConstantReturn
        {
            get
            {
                return m_constantReturn;
            }
            set
            {
                m_constantReturn = value;
            }
        }

        /// <summary>
        /// Passes the property name and bounds to the base class with null as the final argument.
        /// The constant return value is stored separately.
        /// </summary>
        public ConstantBoundedConditionItem(bool constantReturn, string propertyToEvaluate, object lowerValue, object upperValue)
            :base(propertyToEvaluate,lowerValue,upperValue,null)
        {
            m_constantReturn = constantReturn;
        }
		
        /// <summary>
        /// Deserializes the base fields first, then the constant. If the constant's key is missing,
        /// GetValue throws.
        /// </summary>
        public ConstantBoundedConditionItem(SerializationInfo serializationInfo, StreamingContext context)
            :base(serializationInfo,context)
        {
            m_constantReturn = (bool)serializationInfo.GetValue(CONSTANT_RETURN_VALUE, typeof(bool));
        }

        /// <summary>
        /// Ignores objectToEvaluate entirely. For example, with ConstantReturn set to false, every
        /// input evaluates to false, whatever the bounds.
        /// </summary>
        public override bool Evaluate(object objectToEvaluate)
        {           
            return this.ConstantReturn;
        }
        
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(CONSTANT_RETURN_VALUE,m_constantReturn);
        }		

        /// <summary>
        /// Rebuilds the item from the base class's protected property name and bounds plus the
        /// constant. The base constructor again receives null for its final argument.
        /// </summary>
        public override object Clone() 
        {
            return new ConstantBoundedConditionItem(m_constantReturn,m_propertyToEvaluate,m_lowerValue,m_upperValue);
        }
    }
}
