/*
 * Checks whether one property of a target equals any value in a list, comparing with CompareTo.
 * Like the bounded item, it reads the property through a delegate that is not serialized and must
 * be restored by Initialize. Only the property name and the list are stored.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace jaltaRen.Alarms.Common
{
	[Serializable]
	public class ListConditionItem : IConditionItem 
	{
		// Serialization Constants
		private const string PROPERTY_TO_EVALUATE = "propertyToEvaluate";
		private const string VALUE_LIST = "valueList";

		protected string m_propertyToEvaluate;

		protected ArrayList m_valueList;

		protected GetPropertyValueDelegate m_getPropertyValueDelegate;

		#region Accessor Properties

		/// <summary>
		/// Returns the live list, so changes made by callers affect later evaluations.
		/// </summary>
		public ArrayList ValueList 
		{
			get { return m_valueList; }
		}

		#endregion

		#region Constructors

		public ListConditionItem( string propertyToEvaluate, 
			                      ArrayList valueList,
			                      GetPropertyValueDelegate getPropertyValueDelegate ) 
		{
			m_propertyToEvaluate = propertyToEvaluate;
			m_valueList = valueList;
            
			m_getPropertyValueDelegate = getPropertyValueDelegate;
		}

		public ListConditionItem( SerializationInfo serializationInfo, StreamingContext context ) 
		{
			m_propertyToEvaluate = serializationInfo.GetValue( PROPERTY_TO_EVALUATE, typeof( string ) ) as string;
			
			m_valueList = serializationInfo.GetValue( VALUE_LIST, typeof( ArrayList ) ) as ArrayList;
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
		/// An empty list, a null or non-comparable value, or a missing delegate gives false. A
		/// throw ends the search: for an int 5 and the list "A", 5, comparing 5 with "A" throws
		/// before 5 is reached, so the result is false.
		/// </summary>
		public bool Evaluate( object objectToEvaluate ) 
		{
			bool evaluates = false;

			if( m_getPropertyValueDelegate != null ) 
			{
				object propertyValue = m_getPropertyValueDelegate.Invoke( objectToEvaluate, m_propertyToEvaluate );

				if( propertyValue != null && propertyValue is IComparable ) 
				{				
					try
					{
						IComparable propertyValueAsIComparable = propertyValue as IComparable;

						foreach( object valueListValue in m_valueList ) 
						{
							// A match needs CompareTo to return zero, so an int 5 compared with a
							// long 5 throws and does not match.
							evaluates = ( propertyValueAsIComparable.CompareTo( valueListValue ) == 0 );

							if( evaluates ) 
							{
								break;
							}
						}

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

		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( PROPERTY_TO_EVALUATE, m_propertyToEvaluate );

			info.AddValue( VALUE_LIST, m_valueList );
		}

		#endregion

		#region ICloneable Members

		public object Clone() 
		{
			// ArrayList.Clone is shallow: the copy gets its own list but shares the value objects
			// and the delegate.
			return new ListConditionItem( m_propertyToEvaluate, m_valueList.Clone() as ArrayList, m_getPropertyValueDelegate );
		}

		#endregion
	}
}
