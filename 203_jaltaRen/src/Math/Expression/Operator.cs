/*
 * Abstract base for operators that keeps the operator text given to the constructor and returns it
 * from ToString.
 */
namespace jaltaRen.Math.Expression
{
	/// <summary>
	/// Operator class
	/// </summary>
	public abstract class Operator
	{
		#region Member vars
		private string m_Operator;// An operator
		#endregion

		#region Constructors
		public Operator(string strOperator)
		{
			m_Operator=strOperator;
		}
		#endregion

		public override string ToString()
		{
			return m_Operator;
		}
	}
}
