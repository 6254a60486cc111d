/*
 * Gives every action the disabled and always-unperform flags, both false at construction.
 * Performing, reversing, initializing, serializing and cloning are left to subclasses.
 */
using System.Collections;
using System.Runtime.Serialization;

namespace jaltaRen.Alarms.Common
{
	public abstract class BaseAction : IAction
	{
		protected bool m_bDisabled;
		/// <summary>
		/// Read by Alarm.UnperformActions: when true, the action is reversed even when the caller
		/// disallows reversal.
		/// </summary>
		protected bool m_bAlwaysUnperform;

		#region abstract methods

		public abstract void Perform();
		public abstract void Perform( object actionTarget );
		public abstract void Unperform();
		public abstract void Unperform( object actionTarget );
		public abstract void Initialize( Hashtable actionTargets );
		public abstract void GetObjectData(SerializationInfo info, StreamingContext context);
		public abstract object Clone();

		#endregion
        
		public BaseAction()
		{
			m_bDisabled = false;
			m_bAlwaysUnperform = false;
		}

		#region Properties

		public virtual bool Disabled 
		{
			get { return m_bDisabled; }
			set { m_bDisabled = value; }
		}

		public virtual bool AlwaysUnperform
		{
			get { return m_bAlwaysUnperform; }
			set { m_bAlwaysUnperform = value; }
		}

		#endregion
	}
}
