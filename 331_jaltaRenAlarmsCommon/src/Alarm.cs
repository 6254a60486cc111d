/*
 * Holds a named set of conditions and actions and runs the actions when every condition holds.
 * Callers build the alarm or deserialize it, then call Initialize to give each condition its
 * target and property reader and each action its targets, before evaluating. EvaluateAndPerform
 * ties the steps together: EvaluateConditions ANDs the conditions, PerformActions runs the enabled
 * actions on a hit, and UnperformActions reverses them on a miss. The triggered flag is the only
 * state kept between evaluations, and it is not serialized, so a loaded alarm starts untriggered.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using jaltaRen.Alarms.Common;

namespace jaltaRen.Alarms.Common
{
	[Serializable]
	public class Alarm : ISerializable, ICloneable 
	{
		protected const string ALARM_CONDITIONS = "AlarmConditions";
		protected const string ALARM_ACTIONS = "AlarmActions";
		protected const string ALARM_NAME = "AlarmName";

		protected ArrayList		m_conditions;
		protected ArrayList		m_actions;
		/// <summary>
		/// Set after an evaluation that passes and cleared after a reversal; the overloads without
		/// targets use it to reverse only once, on the first miss after a hit.
		/// </summary>
		protected bool			m_isTriggered;
		protected string		m_strAlarmName;

		#region Properties

		/// <summary>
		/// Returns a copy, so editing the array does not change the alarm; use AddCondition and
		/// RemoveCondition instead.
		/// </summary>
		public virtual Condition[] Conditions 
		{
			get 
			{
				Condition[] conditionArray = new Condition[ m_conditions.Count ];
				m_conditions.CopyTo( conditionArray );
				return conditionArray;
			}
		}

		public virtual IAction[] Actions 
		{
			get 
			{
				IAction[] actionArray = new IAction[ m_actions.Count ];
				m_actions.CopyTo( actionArray );
				return actionArray;
			}
		}

		public virtual string AlarmName 
		{
			get { return m_strAlarmName; }
			set { m_strAlarmName = value; }
		}

		#endregion

		#region Constructors

		public Alarm()
			: this( new Condition[ 0 ], new IAction[ 0 ] ) { }

		public Alarm( Condition[] conditions )
			: this( conditions, new IAction[ 0 ] ) { }
		
		public Alarm( IAction[] actions )
			: this( new Condition[ 0 ], actions ) { }

		/// <summary>
		/// Copies the arrays into new lists, so later changes to the caller's arrays do not reach
		/// the alarm.
		/// </summary>
		public Alarm( Condition[] conditions, IAction[] actions ) 
		{
			m_conditions	= new ArrayList( conditions );
			m_actions		= new ArrayList( actions );
		}

		public Alarm( SerializationInfo serializationInfo, StreamingContext context ) 
		{
			m_conditions	= serializationInfo.GetValue( ALARM_CONDITIONS, typeof( ArrayList ) ) as ArrayList;
			m_actions		= serializationInfo.GetValue( ALARM_ACTIONS, typeof( ArrayList ) ) as ArrayList;
			// The name entry is optional: GetString throws when it is missing, and the alarm falls
			// back to an empty name.
			try
			{
				m_strAlarmName = serializationInfo.GetString( ALARM_NAME );
			}
			catch
			{
				m_strAlarmName = string.Empty;
			}
		}

		#endregion

		#region Initialize

		/// <summary>
		/// Call this after construction or deserialization and before evaluating, because the
		/// conditions' property reader is not serialized. All conditions get the same target and
		/// delegate, and all actions get the same table.
		/// </summary>
		public void Initialize( object conditionTarget, Hashtable actionTargets, GetPropertyValueDelegate getPropertyValueDelegate ) 
		{
			foreach( Condition condition in m_conditions ) 
			{
				condition.Initialize( conditionTarget, getPropertyValueDelegate );
			}

			foreach( IAction action in m_actions ) 
			{
				action.Initialize( actionTargets );
			}
		}

		#endregion

		#region Conditions and Actions Manipulators

		/// <summary>
		/// Add a condition to the internal condition list.
		/// </summary>
		/// <param name="condition">The condition to add.</param>
		public virtual void AddCondition( Condition condition ) 
		{
			m_conditions.Add( condition );
		}

		/// <summary>
		/// Remove a condition from the internal condition list.
		/// </summary>
		/// <param name="condition">The condition to remove.</param>
		public virtual void RemoveCondition( Condition condition ) 
		{
			// Removes only the first equal element and does nothing when there is none.
			m_conditions.Remove( condition );
		}

		/// <summary>
		/// Add an action to the internal action list.
		/// </summary>
		/// <param name="action">The action to add.</param>
		public virtual void AddAction( IAction action ) 
		{
			m_actions.Add( action );
		}
        
		/// <summary>
		/// Remove an action from the internal action list.
		/// </summary>
		/// <param name="action">The action to remove.</param>
		public virtual void RemoveAction( IAction action) 
		{
			m_actions.Remove( action );
		}

		#endregion
        
		#region Evaluate

		public virtual bool EvaluateAndPerform() 
		{
			return EvaluateAndPerform( true );
		}

		/// <summary>
		/// Actions run on every evaluation that passes, not only the first. Reversal happens only
		/// on a miss that follows a hit, so repeated misses call no action. With allowUnperform
		/// false, only actions flagged AlwaysUnperform are reversed.
		/// </summary>
		public virtual bool EvaluateAndPerform( bool allowUnperform ) 
		{
			bool retVal = EvaluateConditions();

			// If the alarm fires set the triggered flag and perform the actions,
			// If the alarm doesn't fire make sure the actions are unperformed
			if( retVal ) 
			{
				PerformActions();
				m_isTriggered = true;
			}
			else if( !retVal && m_isTriggered )
			{
				UnperformActions( allowUnperform );
				m_isTriggered = false;
			}
        
			return retVal;

		}

		public virtual bool EvaluateAndPerform( object conditionTarget, object actionTarget ) 
		{
			return EvaluateAndPerform( conditionTarget, actionTarget, true );
		}

		/// <summary>
		/// Unlike the overload without targets, this one reverses the actions on every miss,
		/// whether or not the alarm fired before.
		/// </summary>
		public virtual bool EvaluateAndPerform( object conditionTarget, object actionTarget, bool allowUnperform )
		{
			bool retVal = EvaluateConditions( conditionTarget );

			// If the alarm fires perform the actions,
			// If the alarm doesn't fire make sure the actions are unperformed
			if( retVal ) 
			{
				PerformActions( actionTarget );
				m_isTriggered = true;
			}
			else if( !retVal ) 
			{
				UnperformActions( actionTarget, allowUnperform );
				m_isTriggered = false;
			}

			return retVal;
		}

		/// <summary>
		/// ANDs the conditions and stops at the first that fails; with true, false, true the third
		/// is never evaluated. With no conditions the result is true, so an empty alarm fires on
		/// every evaluation.
		/// </summary>
		public virtual bool EvaluateConditions() 
		{
			bool retVal = true;

			foreach( Condition condition in m_conditions ) 
			{
				retVal = condition.Evaluate();

				if( !retVal ) 
				{
					break;
				}
			}

			return retVal;
		}

		public virtual bool EvaluateConditions( object conditionTarget ) 
		{
			bool retVal = true;

			foreach( Condition condition in m_conditions ) 
			{
				retVal = condition.Evaluate( conditionTarget );

				if( !retVal ) 
				{
					break;
				}
			}

			return retVal;
		}

		#endregion

		#region Actions

		public virtual void PerformActions() 
		{
			foreach( IAction action in m_actions ) 
			{
				if( !action.Disabled ) 
				{
					action.Perform();
				}
			}
		}

		public virtual void PerformActions( object actionTarget ) 
		{
			foreach( IAction action in m_actions ) 
			{
				if( !action.Disabled ) 
				{
					action.Perform( actionTarget );
				}
			}
		}

		public virtual void UnperformActions() 
		{
			UnperformActions( true );
		}

		/// <summary>
		/// An enabled action is reversed when the caller allows it or the action has
		/// AlwaysUnperform set; for example, allowUnperform false with AlwaysUnperform true still
		/// calls Unperform.
		/// </summary>
		public virtual void UnperformActions( bool allowUnperform ) 
		{
			foreach( IAction action in m_actions ) 
			{
				if( !action.Disabled ) 
				{
					if( allowUnperform || action.AlwaysUnperform )
					{
						action.Unperform();
					}
				}
			}
		}

		public virtual void UnperformActions( object actionTarget ) 
		{
			UnperformActions( actionTarget, true );
		}

		public virtual void UnperformActions( object actionTarget, bool allowUnperform )
		{
			foreach( IAction action in m_actions ) 
			{
				if( !action.Disabled ) 
				{
					if( allowUnperform || action.AlwaysUnperform )
					{
						action.Unperform( actionTarget );
					}
				}
			}
		}

		#endregion

		#region ISerializable Members

		/// <summary>
		/// The triggered flag is not written, so it is never restored.
		/// </summary>
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( ALARM_CONDITIONS, m_conditions );
			info.AddValue( ALARM_ACTIONS, m_actions );
			info.AddValue( ALARM_NAME, m_strAlarmName );
		}
                
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Clones each condition and action through its own Clone, so the copy's lists share no
		/// elements with this alarm.
		/// </summary>
		public object Clone() 
		{
			Condition[] conditions = new Condition[ m_conditions.Count ];

			for( int i = 0; i < m_conditions.Count; i++ ) 
			{
				Condition condition = m_conditions[ i ] as Condition;
				Condition cloneCondition = condition.Clone() as Condition;

				conditions[ i ] = cloneCondition;
			}

			IAction[] actions = new IAction[ m_actions.Count ];

			for( int i = 0; i < m_actions.Count; i++ ) 
			{
				IAction action = m_actions[ i ] as IAction;
				IAction cloneAction = action.Clone() as IAction;

				actions[ i ] = cloneAction;
			}

			Alarm retAlarm = new Alarm( conditions, actions );

			return retAlarm;
		}

		#endregion
	}
}
