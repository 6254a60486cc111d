using System;
using System.Collections;
using System.Runtime.Serialization;

namespace jaltaRen.Alarms.Common
{
	/// <summary>
	/// Substitute for the property on some class to be evaluated.
	/// A condition holds a list of condition items; the condition is met
	/// only when all of its items evaluate to true.
	/// </summary>
	[Serializable]
	public class Condition : ISerializable, ICloneable
	{
		#region Protected Members

		protected const string CONDITION_ITEMS = "ConditionItems";
		protected const string CONDITION_TARGET = "ConditionTarget";
		protected ArrayList m_conditionItems;
		protected object m_conditionTarget;
		#endregion

		#region Properties

		/// <summary>
		/// Cache of items, commonly an array of properties watched on the target object.
		/// Each of these objects determines if the target should respond.
		/// </summary>
		public virtual IConditionItem[] ConditionItems
		{
			get
			{
				// A copy is returned so callers cannot add or remove items behind the condition's
				// back; use AddConditionItem and RemoveConditionItem instead.
				IConditionItem[] items = new IConditionItem[m_conditionItems.Count];
				this.m_conditionItems.CopyTo(items);
				return items;
			}
		}

		/// <summary>
		/// The object to be evaluated conditionally.  Usually a jaltaRen Alarm.
		/// </summary>
		public object ConditionTarget
		{
			get
			{
				return m_conditionTarget;
			}
			set
			{
				m_conditionTarget = value;
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Constructs the Condition.
		/// </summary>
		/// <param name="conditionTarget">The object to be evaluated.</param>
		public Condition(object conditionTarget) : this(conditionTarget, new IConditionItem[0])
		{
		}

		/// <summary>
		/// Overloaded constructor that accepts a collection of conditions
		/// </summary>
		/// <param name="conditionTarget">The object to be evaluated.</param>
		/// <param name="conditionItems">An array of objects that, when all evaluated to true,
		/// mean the conditionTarget meets the condition.</param> 
		public Condition(object conditionTarget, IConditionItem[] conditionItems)
		{
			m_conditionTarget = conditionTarget;
			m_conditionItems = new ArrayList(conditionItems);
		}

		/// <summary>
		/// Constructs the Condition class given a serialization info and stream.
		/// </summary>
		/// <param name="serializationInfo"></param>
		/// <param name="context"></param>
		public Condition(SerializationInfo serializationInfo, StreamingContext context)
		{
			// The target is not restored here; it and every item's delegate must be set through
			// Initialize before evaluating.
			try
			{
				// Missing or unreadable item data yields an empty condition rather than a failed
				// load.
				m_conditionItems = serializationInfo.GetValue(CONDITION_ITEMS, typeof(ArrayList)) as ArrayList;
			}
			catch (SerializationException)
			{

			}
			// An empty condition always evaluates true, so a rule with no checks fires on every
			// target.
			if (m_conditionItems == null)
				m_conditionItems = new ArrayList();
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Initialize this condition by its target and the delegate to use to retrieve 
		/// properties
		/// </summary>
		/// <param name="conditionTarget">The target of the condition</param>
		/// <param name="getPropertyValueDelegate">The delegate to use for retrieving 
		/// property values.</param>
		public void Initialize(object conditionTarget, GetPropertyValueDelegate getPropertyValueDelegate)
		{
			this.m_conditionTarget = conditionTarget;
			// Items added after this call keep whatever delegate they were built with.
			foreach (IConditionItem item in this.m_conditionItems)
			{
				item.Initialize(getPropertyValueDelegate);
			}
		}

		/// <summary>
		/// Adds a condition item to this condition for evaluation.
		/// </summary>
		/// <param name="conditionItem">The condition item object to add to this condition</param>
		public virtual void AddConditionItem(IConditionItem conditionItem)
		{
			this.m_conditionItems.Add(conditionItem);
		}

		/// <summary>
		/// Removes a condition item from this condition's collection of condition items.
		/// </summary>
		/// <param name="conditionItem">The item to remove</param>
		public virtual void RemoveConditionItem(IConditionItem conditionItem)
		{
			// Removal uses Equals, which for these item types is reference equality, so only the
			// very instance added is removed.
			this.m_conditionItems.Remove(conditionItem);
		}

		/// <summary>
		/// Evalutes <c>ConditionTarget</c> to determine if the conditions are met
		/// </summary>
		/// <returns><c>True</c> if the condition is matched.</returns>
		public bool Evaluate()
		{
			return this.Evaluate(this.m_conditionTarget);
		}

		/// <summary>
		/// Evaluates the condition against the given object
		/// </summary>
		/// <param name="conditionTarget">Object to be evaluated</param>
		/// <returns><c>True</c> if the object is evaluated as true</returns>
		public bool Evaluate(object conditionTarget)
		{
			// Starts true so that an empty item list matches; the first failing item stops
			// evaluation.
			bool match = true;
			foreach (IConditionItem conditionItem in this.m_conditionItems)
			{
				match = conditionItem.Evaluate(conditionTarget);
				if (match == false)
					break;
			}
			return match;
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
			// Only the items are saved; the target is runtime state supplied again by Initialize.
			info.AddValue(CONDITION_ITEMS, this.m_conditionItems);
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		public object Clone()
		{
			IConditionItem[] conditionItems = new IConditionItem[m_conditionItems.Count];
			for(int i = 0; i < m_conditionItems.Count; i++)
			{
				// Each item is cloned so editing the copy's checks leaves the original rule
				// untouched; a null item would throw here.
				IConditionItem item = m_conditionItems[i] as IConditionItem;
				IConditionItem copy = item.Clone() as IConditionItem;
				conditionItems[i] = copy;
			}
			// The target is shared with the copy, not cloned.
			return new Condition(m_conditionTarget, conditionItems);
		}
		#endregion
	}
}
