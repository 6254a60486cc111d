using System;
using System.Collections;
using System.Runtime.Serialization;

namespace jaltaRen.Alarms.Common
{
	/// <summary>
	/// Represents a list of values in an alarm condition.
	/// The property value must equal one of the values in the list to be determined true.
	/// </summary>
	[Serializable]
	public class ListConditionItem : IConditionItem, ISerializable, ICloneable
	{
		private const string PROPERTY_TO_EVALUATE = "propertyToEvaluate";
		private const string VALUE_LIST = "valueList";
		protected string m_propertyToEvaluate;
		protected ArrayList m_valueList;
		protected GetPropertyValueDelegate m_getPropertyValueDelegate;

		#region Properties

		/// <summary>
		/// Gets the list of values to evaluate
		/// </summary>
		public ArrayList ValueList
		{
			get
			{
				return m_valueList;
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ListConditionItem class.
		/// </summary>
		/// <param name="propertyToEvaluate">The name of the property on the conditions target to evaluate</param>
		/// <param name="valueList">The values to use for evaluation</param>
		/// <param name="getPropertyValueDelegate">A delegate to be uses to evaluate 
		/// <paramref name="propertyToEvaluate"/> on the target Condition object</param>
		public ListConditionItem(string propertyToEvaluate, ArrayList valueList, GetPropertyValueDelegate getPropertyValueDelegate)
		{
			this.m_propertyToEvaluate = propertyToEvaluate;
			// The list is held by reference, so later changes by the caller through ValueList or
			// the original list change what this item matches.
			this.m_valueList = valueList;
			this.m_getPropertyValueDelegate = getPropertyValueDelegate;
		}

		
		/// <summary>
		/// Initializes a new instance of the ListConditionItem class.
		/// </summary>
		/// <param name="serializationInfo">Object that holds serialized object data</param>
		/// <param name="context">The source and destination context for serialization</param>
		public ListConditionItem(SerializationInfo serializationInfo, StreamingContext context)
		{
			m_propertyToEvaluate = serializationInfo.GetValue(PROPERTY_TO_EVALUATE, typeof(string)) as string;
			// A missing list deserializes as null, which makes Evaluate throw inside its try block
			// and return false.
			m_valueList = serializationInfo.GetValue(VALUE_LIST, typeof(ArrayList)) as ArrayList;
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Initialize the property value delegate
		/// </summary>
		/// <param name="getPropertyValueDelegate">The delegate to use</param>
		public void Initialize(GetPropertyValueDelegate getPropertyValueDelegate)
		{
			m_getPropertyValueDelegate = getPropertyValueDelegate;
		}

		/// <summary>
		/// Gets or sets the property that should be evaluated by comparison
		/// </summary>
		public string PropertyToEvaluate
		{
			get { return m_propertyToEvaluate; }
			set { m_propertyToEvaluate = value; }
		}

		/// <summary>
		/// Gets or sets the delegate to be called to get the value of <c>PropertyToEvaluate</c>.
		/// </summary>
		public GetPropertyValueDelegate GetPropertyValueDelegate
		{
			get { return m_getPropertyValueDelegate; }
			set { m_getPropertyValueDelegate = value; }
		}

		/// <summary>
		/// Evaluate the list condition using the specified object
		/// </summary>
		/// <param name="objectToEvaluate">The object to evaluate the condition item on</param>
		/// <returns>True if the value equals one of the values in the list false if not</returns>
		public bool Evaluate(object objectToEvaluate)
		{
			bool matches = false;
			if (m_getPropertyValueDelegate != null)
			{
				object valueToCompare = m_getPropertyValueDelegate(objectToEvaluate, m_propertyToEvaluate);
				// A null value never matches, even if the list contains null.
				if (valueToCompare != null && valueToCompare is IComparable)
				{
					try
					{
						IComparable comparable = valueToCompare as IComparable;
						// An empty list leaves matches false, so the check never passes.
						foreach (object valueToTest in m_valueList)
						{
							// CompareTo on built-in types throws when a list entry has another
							// type, for instance an int entry against a long value; the whole
							// check then returns false even if a later entry would have matched,
							// so list entries must share the value's type.
							matches = (comparable.CompareTo(valueToTest) == 0);
							if (matches)
								break;
						}
					}
					catch (Exception)
					{
						matches = false;
					}
				}
			}
			return matches;
		}
		#endregion

		#region ISerializable Members

		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data. </param>
		/// <param name="context">The destination for this serialization.</param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue(PROPERTY_TO_EVALUATE, this.m_propertyToEvaluate);
			info.AddValue(VALUE_LIST, m_valueList);
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		public object Clone()
		{
			// The list itself is copied so the clone can be edited alone, but its entries are
			// shared.
			return new ListConditionItem(m_propertyToEvaluate, m_valueList.Clone() as ArrayList, m_getPropertyValueDelegate);
		}
		#endregion
	}
}
