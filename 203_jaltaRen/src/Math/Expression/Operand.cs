/*
 * Base for named expression values. Subclasses supply ExtractAndSetValue to parse text into the
 * stored object value.
 */
using System;
using jaltaRen.Common;

namespace jaltaRen.Math.Expression
{
	public abstract class Operand : IOperand
	{
		public Operand (String szVarName, object varValue)
		{
			m_szVarName = szVarName;
			m_VarValue = varValue;
		}

		/// <summary>
		/// Leaves the value null until Value is assigned or ExtractAndSetValue runs.
		/// </summary>
		public Operand (String szVarName)
		{
			m_szVarName = szVarName;
		}
		
		/// <summary>
		/// Returns the name, not the value. BoolOperand overrides this to show its value.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}

		public string Name   { 
            get
            {
                return m_szVarName;
            }
            set
            {
                m_szVarName = value;
            }
        }
		
		public object Value  { 
            get
            {
                return m_VarValue;
            }
            set
            {
                m_VarValue = value;
            } 
        }

		public abstract void ExtractAndSetValue(String szValue);

		protected string m_szVarName = "";
		protected object m_VarValue;
	}
}
