/*
 * Groups condition items that must all hold for one target object. Alarm passes the target and
 * property-reading delegate through Initialize, which forwards the delegate to every item.
 * Evaluate then ANDs the items against the stored target or a given one. Only the item list is
 * serialized, so Initialize must restore the target.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace jaltaRen.Alarms.Common
{
	[Serializable]
	public class Condition : ISerializable, ICloneable 
	{
		protected const string CONDITION_ITEMS = "ConditionItems";
		protected const string CONDITION_TARGET = "ConditionTarget";

		protected ArrayList m_conditionItems;
		protected object	m_conditionTarget;
		
		#region Accessor Properties

		/// <summary>
		/// Returns a copy, so changing it does not alter the condition.
		/// </summary>
		public virtual IConditionItem[] ConditionItems 
		{
			get 
			{
				IConditionItem[] retArray = new IConditionItem[ m_conditionItems.Count ];
				m_conditionItems.CopyTo( retArray );
				return retArray;
			}
		}

		public virtual object ConditionTarget 
		{
			get { return m_conditionTarget; }
			set { m_conditionTarget = value; }
		}
		
		#endregion

		#region Constructors

		public Condition( object conditionTarget ) 
			: this( conditionTarget, new IConditionItem[ 0 ] ) 
		{
		}
        
		public Condition( object conditionTarget, IConditionItem[] conditionItems )
		{
			m_conditionTarget	= conditionTarget;
			m_conditionItems	= new ArrayList( conditionItems );
		}

		/// <summary>
		/// The target is not read here; Initialize sets it after loading.
		/// </summary>
		public Condition( SerializationInfo serializationInfo, StreamingContext context )
		{
            try
            {
                m_conditionItems = serializationInfo.GetValue( CONDITION_ITEMS, typeof( ArrayList ) ) as ArrayList;
            }
            catch( SerializationException )
            {
            }
		}

		#endregion

		#region Initialize

		/// <summary>
		/// Replaces any target set at construction.
		/// </summary>
		public void Initialize( object conditionTarget, GetPropertyValueDelegate getPropertyValueDelegate ) 
		{
			m_conditionTarget = conditionTarget;
			
			foreach( IConditionItem conditionItem in m_conditionItems ) 
			{
				conditionItem.Initialize( getPropertyValueDelegate );
			}
		}

		#endregion

		#region Condition Item Manipulation Methods

		public virtual void AddConditionItem( IConditionItem conditionItem ) 
		{
			m_conditionItems.Add( conditionItem );
		}

		/// <summary>
		/// Removes only the first equal item and ignores items that are not in the list.
		/// </summary>
		public virtual void RemoveConditionItem( IConditionItem conditionItem ) 
		{
			m_conditionItems.Remove( conditionItem );
		}

		#endregion

		#region Evaluate

		public bool Evaluate() 
		{
			return Evaluate( m_conditionTarget );
		}

		/// <summary>
		/// Stops at the first item that fails: with items that pass, fail, pass, the result is
		/// false and the third is never evaluated. With no items the result is true.
		/// </summary>
		public bool Evaluate( object conditionTarget ) 
		{
			bool retVal = true;

			foreach( IConditionItem conditionItem in m_conditionItems ) 
			{
				retVal = conditionItem.Evaluate( conditionTarget );

				if( !retVal ) 
				{
					break;
				}
			}

			return retVal;
		}
		
		#endregion

		#region ISerializable Members

		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( CONDITION_ITEMS, m_conditionItems );
		}
        
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Deep-copies the items through their own Clone but shares the target reference with the
		/// original.
		/// </summary>
		public object Clone() 
		{
			IConditionItem[] conditionItems = new IConditionItem[ m_conditionItems.Count ];

			for( int i = 0; i < m_conditionItems.Count; i++ ) 
			{
				IConditionItem conditionItem = m_conditionItems[ i ] as IConditionItem;
				IConditionItem cloneConditionItem = conditionItem.Clone() as IConditionItem;

				conditionItems[ i ] = cloneConditionItem;
			}

			return new Condition( m_conditionTarget, conditionItems );
		}

		#endregion
	}
}
