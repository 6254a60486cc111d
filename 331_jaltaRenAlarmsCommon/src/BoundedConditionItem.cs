/*
 * Checks whether one property of a target object lies within an inclusive range. The property is
 * read through a delegate given at construction or by Initialize. The delegate is not serialized,
 * so a deserialized item evaluates to false until Initialize runs. Only the property name and the
 * two bounds are stored.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Alarms.Common
{
	[Serializable]
	public class BoundedConditionItem : IConditionItem
	{
		// Serialization Constants
		private const string PROPERTY_TO_EVALUATE = "propertyToEvaluate";
		private const string LOWER_VALUE = "lowerValue";
		private const string UPPER_VALUE = "upperValue";

		protected string m_propertyToEvaluate;

		protected object m_lowerValue;
		protected object m_upperValue;

		protected GetPropertyValueDelegate m_getPropertyValueDelegate;

		#region Properties

		public object LowerValue 
		{
			get { return m_lowerValue; }
			set { m_lowerValue = value; }
		}

		public object UpperValue 
		{
			get { return m_upperValue; }
			set { m_upperValue = value; }
		}

		#endregion

		#region Constructors

		public BoundedConditionItem( string propertyToEvaluate, 
			                         object lowerValue, 
									 object upperValue,
			                         GetPropertyValueDelegate getPropertyValueDelegate ) 
		{
			m_propertyToEvaluate = propertyToEvaluate;

			m_lowerValue = lowerValue;
			m_upperValue = upperValue;
            
			m_getPropertyValueDelegate = getPropertyValueDelegate;
		}

		public BoundedConditionItem( SerializationInfo serializationInfo, StreamingContext context ) 
		{
			m_propertyToEvaluate = serializationInfo.GetValue( PROPERTY_TO_EVALUATE, typeof( string ) ) as string;

			m_lowerValue = serializationInfo.GetValue( LOWER_VALUE, typeof( object ) );
			m_upperValue = serializationInfo.GetValue( UPPER_VALUE, typeof( object ) );

		}
		
		#endregion

		#region Initialize

		public void Initialize( GetPropertyValueDelegate getPropertyValueDelegate ) 
		{
			m_getPropertyValueDelegate = getPropertyValueDelegate;
		}

		#endregion

		#region IConditionItem Members

		public string PropertyToEvaluate 
		{
			get { return m_propertyToEvaluate; }
			set { m_propertyToEvaluate = value; }
		}

		public GetPropertyValueDelegate GetPropertyValueDelegate 
		{
			get { return m_getPropertyValueDelegate; }
			set { m_getPropertyValueDelegate = value; }
		}

		/// <summary>
		/// Returns true when lower &lt;= value &lt;= upper by CompareTo. For example, a double 7.96
		/// is rounded to 8.0, which passes for bounds 5.0 and 8.0 but not for 5.0 and 7.9. A
		/// missing delegate, a null or non-comparable value, or a CompareTo that throws, such as a
		/// double compared with an int bound, all give false.
		/// </summary>
		public virtual bool Evaluate( object objectToEvaluate ) 
		{
			bool evaluates = false;

			if( m_getPropertyValueDelegate != null ) 
			{
				object propertyValue = m_getPropertyValueDelegate.Invoke( objectToEvaluate, m_propertyToEvaluate );

				if( propertyValue != null && propertyValue is IComparable ) 
				{				
					try
					{
						if( propertyValue is float)
						{	
							// Float values come in all screwy, round to the nearest tenth
							propertyValue = (float)Math.Round( (float)propertyValue, 1 );
						}
						else if( propertyValue is Double )
						{
							propertyValue = Math.Round( (Double)propertyValue, 1 );
						}
						else if( propertyValue is TimeSpan )
						{
							// Rebuilds the span from days, hours, minutes and seconds, dropping
							// fractions of a second; for example, 1:02:03.750 becomes 1:02:03 and
							// still meets an upper bound of 1:02:03.
							TimeSpan ts = (TimeSpan)propertyValue;
							propertyValue = new TimeSpan( ts.Days, ts.Hours, ts.Minutes, ts.Seconds );
						}

						IComparable propertyValueAsIComparable = propertyValue as IComparable;

						// With the built-in comparable types, a null lower bound passes and a null
						// upper bound fails, because they rank any instance above null.
						evaluates = ( ( propertyValueAsIComparable.CompareTo( m_lowerValue ) >= 0 ) && ( !( propertyValueAsIComparable.CompareTo( m_upperValue ) > 0 ) ) );
                    
					}
					catch( Exception )
					{
						evaluates = false;
					}
				}
			}

			return evaluates;
		}

		#endregion

		#region ISerializable Members

		public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( PROPERTY_TO_EVALUATE, m_propertyToEvaluate );

			info.AddValue( LOWER_VALUE, m_lowerValue );
			info.AddValue( UPPER_VALUE, m_upperValue );
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// The copy refers to the same bound objects and delegate.
		/// </summary>
		public virtual object Clone() 
		{
			return new BoundedConditionItem( m_propertyToEvaluate, m_lowerValue, m_upperValue, m_getPropertyValueDelegate );
		}

		#endregion
	}
}
