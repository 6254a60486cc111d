/*
 * Base for expression operators, which keep their symbol as a string. The ArithmeticOperator
 * subclass requires the left operand to support arithmetic. It dispatches "+", "-", "*", "/" and
 * "%" to the matching method on that operand, and any other symbol throws ArgumentException.
 */
using System;

namespace jaltaRen.Math.Expression
{
	public abstract class ExpressionOperator : IOperator
	{
		public ExpressionOperator(char cOperator)
		{
			m_szOperator = new String (cOperator, 1);
		}

		public ExpressionOperator(String szOperator)
		{
			m_szOperator = szOperator;
		}

		/// <summary>
		/// Receives the left and right operands in source order and returns a new operand holding
		/// the result.
		/// </summary>
		public abstract IOperand Eval(IOperand lhs, IOperand rhs);	
		
		public override string ToString()
		{
			return m_szOperator;
		}

		public string Value  { 
            get
            {
                return m_szOperator;
            }
            set
            {
                m_szOperator = value;
            }
        }

		protected string m_szOperator = "";
	}

	public class ArithmeticOperator : ExpressionOperator
	{
		public ArithmeticOperator(char cOperator) : base (cOperator)	{}
		public ArithmeticOperator(String szOperator) : base (szOperator){}

		/// <summary>
		/// Only the left operand is type-checked here. Handling of the right operand is left to the
		/// left operand's method.
		/// </summary>
		public override IOperand Eval(IOperand lhs, IOperand rhs)
		{
			if (!(lhs is IArithmeticOperations))
					throw new ArgumentException("Argument invalid in ArithmeticOperator.Eval - Invalid Expression : lhs");

			switch (m_szOperator)
			{
				case "+": 
					return ((IArithmeticOperations)lhs).Plus(rhs);
				case "-":
					return ((IArithmeticOperations)lhs).Minus(rhs);
				case "*":
					return ((IArithmeticOperations)lhs).Multiply(rhs);
				case "/":
					return ((IArithmeticOperations)lhs).Divide(rhs);
				case "%":
					return ((IArithmeticOperations)lhs).Modulo(rhs);
			}

			throw new ArgumentException("Unsupported Arithmetic operation " + m_szOperator);
		}

	}

	
}
