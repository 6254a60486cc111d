using System;

namespace jaltaRen.Math.Expression
{
	/// <summary>
	/// Logical operator class
	/// </summary>
	public class LogicalOperator : ExpressionOperator
	{
		#region Constructors
		/// <summary>
		/// Constructor.
		/// Constructs a new logical operator using specified operator.
		/// </summary>
		/// <param name="cOperator">A valid logical operator as enumerated in LogicalOperators e.g LogicalOperators.And.</param>
		public LogicalOperator(char cOperator) : base(cOperator) {}

		/// <summary>
		/// Constructor.
		/// Constructs a new logical operator using specified operator.
		/// </summary>
		/// <param name="szOperator">A valid logical operator as enumerated in LogicalOperators e.g LogicalOperators.And.</param>
		public LogicalOperator(string szOperator) : base(szOperator) {}
		#endregion

		/// <summary>
		/// Operands must support ILogicalOperations.
		/// </summary>
		/// <param name="lhs">Left hand side</param>
		/// <param name="rhs">Right hand side</param>
		/// <returns>Returns the result of the evaluation</returns>
		public override IOperand Eval(IOperand lhs, IOperand rhs)
		{
			// Only the left side is type-checked; the right side goes to AND or OR unchanged.
			if (!(lhs is ILogicalOperations))
				throw new ArgumentException("Argument invalid in LogicalOperator.Eval - Invalid Expression : lhs");

			// The operator text is matched exactly, so only lower-case "and" and "or" are
			// evaluated.
			switch (m_szOperator)
			{
				case "and":
					return (lhs as ILogicalOperations).AND(rhs);
				case "or":
					return (lhs as ILogicalOperations).OR(rhs);
			}

			// Any other operator text ends here, because no case above returned.
			throw new ArgumentException("Unsupported Logical operation " + m_szOperator);
		}
	}
}
