/*
 * Value holders for message variables. VariableInstance holds one value, which is null until
 * assigned, and is created only inside this assembly. VariableValueCollection looks keys up in its
 * owner's current value table on every access, so it sees the table each Initialize builds.
 * Unknown keys return null.
 */
using System;

namespace jaltaRen.BAL.MessageDefinition
{
	public class VariableInstance
	{
		object m_varValue;

		internal VariableInstance() 
		{
			m_varValue = null;
		}

		public object Value
		{
			get {return m_varValue;}
			set{m_varValue = value;}
		}
	}

	public class VariableValueCollection
	{
		MsgDefinition m_parent;
		internal VariableValueCollection(MsgDefinition parent)
		{
			m_parent = parent;
		}
		public VariableInstance this[eVARIABLE_NAME varName] { get { return this[varName, System.Guid.Empty]; } }
		public VariableInstance this[eVARIABLE_NAME varName, Guid deviceID]
		{
			get
			{
				VariableKey varKey;
				varKey.varName = varName;
				varKey.deviceID = deviceID;

				return this[varKey];
			}
		}
		public VariableInstance this[VariableKey varKey]
		{
			get
			{
				VariableInstance retVal = null;
				if (m_parent.m_hVariableValues.ContainsKey(varKey))
				{
					retVal = m_parent.m_hVariableValues[varKey] as VariableInstance;
				}
				return retVal;
			}
		}
		
	}
}
