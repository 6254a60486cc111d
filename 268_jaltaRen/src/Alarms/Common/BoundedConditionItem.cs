using System;
using System.Runtime.Serialization;

namespace jaltaRen.Alarms.Common
{
	/// <summary>
	/// Represents an upper and lower bound in an alarm condition.
	/// Allows evaluation of the bounds. Property values must be greater than or equal to the lower value
	/// and less than or equal to the upper value to be determined true.
	/// </summary>
	[Serializable]
	public class BoundedConditionItem : IConditionItem, ISerializable, ICloneable
	{
		private const string PROPERTY_TO_EVALUATE = "propertyToEvaluate";
		private const string LOWER_VALUE = "lowerValue";
		private const string UPPER_VALUE = "upperValue";
		protected string m_propertyToEvaluate;
		protected object m_lowerValue;
		protected object m_upperValue;
		protected GetPropertyValueDelegate m_getPropertyValueDelegate;

		#region Properties

		/// <summary>
		/// Gets or sets the conditions lower value
		/// </summary>
		public object LowerValue
		{
			get { return m_lowerValue; }
			set { m_lowerValue = value; }
		}

		/// <summary>
		/// Gets or sets the conditions upper value
		/// </summary>
		public object UpperValue
		{
			get { return m_upperValue; }
			set { m_upperValue = value; }
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the BoundedConditionItem class.
		/// </summary>
		/// <param name="propertyToEvaluate">The name of the property on the conditions target to evaluate</param>
		/// <param name="lowerValue">The value to use for lower end of the bounds</param>
		/// <param name="upperValue">The value to use for upper end of the bounds</param>
		/// <param name="getPropertyValueDelegate">A delegate to be uses to evaluate 
		/// <paramref name="propertyToEvaluate"/> on the target Condition object</param>
		public BoundedConditionItem(string propertyToEvaluate, object lowerValue, object upperValue, GetPropertyValueDelegate getPropertyValueDelegate)
		{
			this.m_propertyToEvaluate = propertyToEvaluate;
			this.m_lowerValue = lowerValue;
			this.m_upperValue = upperValue;
			this.m_getPropertyValueDelegate = getPropertyValueDelegate;
		}

		/// <summary>
		/// Initializes a new instance of the BoundedConditionItem class.
		/// </summary>
		/// <param name="serializationInfo">Object that holds serialized object data</param>
		/// <param name="context">The source and destination context for serialization</param>
		public BoundedConditionItem(SerializationInfo serializationInfo, StreamingContext context)
		{
			// The delegate is not serialized; Initialize must be called after deserialization, or
			// Evaluate always returns false.
			m_propertyToEvaluate = serializationInfo.GetValue(PROPERTY_TO_EVALUATE, typeof(string)) as string;
			m_lowerValue = serializationInfo.GetValue(LOWER_VALUE, typeof(object));
			m_upperValue = serializationInfo.GetValue(UPPER_VALUE, typeof(object));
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
		/// Evaluate the bounded condition item using the specified object
		/// </summary>
		/// <param name="objectToEvaluate">The object to evaluate the condition item on</param>
		/// <returns>True if object is within the bounds false if not</returns>
		public virtual bool Evaluate(object objectToEvaluate)
		{
			// Any failure path (no delegate, null or non-comparable value, conversion or
			// comparison error) leaves this false, so a broken check never fires the rule.
			bool matches = false;
			if (m_getPropertyValueDelegate != null)
			{
				object valueToCompare = m_getPropertyValueDelegate(objectToEvaluate, m_propertyToEvaluate);
				if (valueToCompare != null && valueToCompare is IComparable)
				{
					try
					{
						// Values are normalised before comparison so that tiny fractions do not
						// push a value just outside a bound, e.g. 4.999 rounds to 5.00 and matches
						// a lower bound of 5.
						if (valueToCompare is float )
						{
							valueToCompare = (float)System.Math.Round((float)valueToCompare, 2);
						}
						else if (valueToCompare is double)
						{
							valueToCompare = System.Math.Round((double)valueToCompare, 2);
						}
						else if (valueToCompare is TimeSpan)
						{
							TimeSpan ts = (TimeSpan)valueToCompare;
							// Rebuilding from whole units drops milliseconds and ticks, so 1:30.7
							// compares as 1:30.
							valueToCompare = new TimeSpan(ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
						}
						else if (valueToCompare is DateTime)
						{
							DateTime dt = (DateTime)valueToCompare;
							// The rebuilt DateTime drops sub-second parts and gets an unspecified
							// Kind.
							valueToCompare = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
						}

						IComparable comparable = valueToCompare as IComparable;
						if (valueToCompare is float)
						{
							matches = (comparable.CompareTo(Convert.ToSingle(this.m_lowerValue)) >= 0 && comparable.CompareTo(Convert.ToSingle(this.m_upperValue)) <= 0);
						}
						else if (valueToCompare is double)
						{
							// A double measured against TimeSpan bounds is taken to be in minutes:
							// bounds of 1:30 and 2:00 become 1.5 and 2.0. The check uses the lower
							// bound's type only, so both bounds must share it, and a null lower
							// bound throws and yields false.
							if (m_lowerValue.GetType().ToString() == "System.TimeSpan") 
							{
								matches = (comparable.CompareTo(System.Math.Round(Convert.ToDouble(((TimeSpan)this.m_lowerValue).TotalMinutes), 2)) >= 0 && comparable.CompareTo(System.Math.Round(Convert.ToDouble(((TimeSpan)this.m_upperValue).TotalMinutes),2)) <= 0);		
							}
							else
							{
								matches = (comparable.CompareTo(System.Math.Round(Convert.ToDouble(this.m_lowerValue), 2)) >= 0 && comparable.CompareTo(System.Math.Round(Convert.ToDouble(this.m_upperValue), 2)) <= 0);
							}
						}
						else if ((valueToCompare is TimeSpan) && !(m_lowerValue is TimeSpan))
						{
							// Numeric bounds on a TimeSpan value are read as seconds: bounds 60
							// and 120 match values from 1:00 to 2:00 inclusive.
							matches = (comparable.CompareTo(TimeSpan.FromSeconds(Convert.ToDouble(this.m_lowerValue))) >= 0 && comparable.CompareTo(TimeSpan.FromSeconds(Convert.ToDouble(this.m_upperValue))) <= 0);
						}
						else
						{
							// Both bounds are inclusive. Here the bounds must be of the value's
							// own type, since CompareTo of a built-in type throws on a different
							// type, which is caught and gives false.
							matches = (comparable.CompareTo(this.m_lowerValue) >= 0 && comparable.CompareTo(this.m_upperValue) <= 0);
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
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The delegate is left out because it cannot be stored; callers restore it with
			// Initialize.
			info.AddValue(PROPERTY_TO_EVALUATE, this.m_propertyToEvaluate);
			info.AddValue(LOWER_VALUE, m_lowerValue);
			info.AddValue(UPPER_VALUE, m_upperValue);
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		public virtual object Clone()
		{
			// The bounds are shared, not copied; for boxed value types this makes no difference.
			return new BoundedConditionItem(m_propertyToEvaluate, m_lowerValue, m_upperValue, m_getPropertyValueDelegate);
		}
		#endregion
	}
}
