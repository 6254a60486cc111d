using System;

namespace jaltaRen.Math.Expression
{
	/// <summary>
	/// VariableOperand class
	/// </summary>
	public class VariableOperand : LongOperand
	{
		#region Constructors
		/// <summary>
		/// Constructor. Construcst a new LongOperand using the specified variable name.
		/// </summary>
		public VariableOperand(string szVarName) : base(szVarName){}
		#endregion

		/// <summary>
		/// Extracts and sets the value from the string representation.
		/// </summary>
		/// <param name="szValue">String representation</param>
		public override void ExtractAndSetValue(string szValue)
		{
			// Keeps the statistic name as text without parsing it; the inherited operations
			// convert it when they run and use 0 if it is not numeric.
			m_VarValue=szValue;
		}
	}
}
