/*
 * Data for one defined variable: the key whose value it shows and an alarm color that overrides
 * its segment's color. It also holds a message color with the time that color changed, which
 * getMessageColor uses to pick the most recent. Empty colors mean unset, and the one-argument
 * constructor starts with both empty and the minimum time.
 */
using System;
using System.Drawing;

namespace jaltaRen.BAL.MessageDefinition
{
	[Serializable]
	public class VariableDefinitionInstance
	{
		VariableKey m_varKey;
		Color m_alarmColor;
		Color m_messageColor;
		DateTime m_dtMessageColor;

		private VariableDefinitionInstance() {}
		public VariableDefinitionInstance(VariableKey varKey) : this (varKey, Color.Empty, Color.Empty, DateTime.MinValue) {}
		public VariableDefinitionInstance(VariableKey varKey, Color AlarmColor, Color MessageColor, DateTime MessageColorChangedTime)
		{
			this.m_varKey = varKey;
			this.m_alarmColor = AlarmColor;
			this.m_messageColor = MessageColor;
			this.m_dtMessageColor = MessageColorChangedTime;
		}

		public VariableKey varKey
		{
			get {return m_varKey;}
			set {m_varKey = value;}
		}

		public Color AlarmColor
		{
			get {return m_alarmColor;}
			set {m_alarmColor = value;}
		}

		public Color MessageColor
		{
			get {return m_messageColor;}
			set {m_messageColor = value;}
		}

		public DateTime MessageColorChangedTime
		{
			get {return m_dtMessageColor;}
			set {m_dtMessageColor = value;}
		}
	}
}
