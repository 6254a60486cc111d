/*
 * A boolean operand for expression evaluation. Text is parsed as a true/false word or as an
 * integer, where any nonzero value is true. Logical AND and OR, equality and inequality all
 * require another BoolOperand and return a new operand named "Result". Ordering and string
 * operations throw NotSupportedException.
 */
using System;

namespace jaltaRen.Math.Expression
{
	public class BoolOperand : Operand, ILogicalOperations, IComparisonOperations
	{
		/// <summary>
		/// Holds the lower-cased names of the TRUE and FALSE members, so matching in
		/// ExtractAndSetValue ignores case.
		/// </summary>
		private static String TRUE_STR = Common.eTrueFalse.TRUE.ToString().ToLower();
		private static String FALSE_STR = Common.eTrueFalse.FALSE.ToString().ToLower();

		public BoolOperand(String szVarName, object varValue) : base (szVarName, varValue) {}
		public BoolOperand(String szVarName) : base (szVarName) {}

		public override string ToString()
		{
			return Value.ToString();
		}

		/// <summary>
		/// "TRUE" and "false" match the words; "5" becomes true and "0" false. Text such as "abc"
		/// raises a FormatException that keeps only the message. A null value throws from ToLower.
		/// </summary>
		public override void ExtractAndSetValue(String szValue)
		{
			try
			{
				if (szValue.ToLower().Equals (TRUE_STR))
				{
					m_VarValue = true;
				}
				else if (szValue.ToLower().Equals (FALSE_STR))
				{
					m_VarValue = false;
				}
				else
				{
					Int64 val = Convert.ToInt64 (szValue);
					m_VarValue = (val != 0) ? true : false;
				}
			}
			catch(FormatException fExp)
			{
				throw new FormatException (fExp.Message);
			}
		}

		/// <summary>
		/// Both values are unboxed to bool, so an operand whose value was never set throws instead
		/// of counting as false.
		/// </summary>
		public IOperand AND(IOperand rhs)
		{
			if (!(rhs is BoolOperand))
				throw new ArgumentException("Argument invalid in BoolOperand.&& : rhs");

			BoolOperand retVal = new BoolOperand("Result");
			retVal.Value = ((bool)Value && (bool)((Operand)rhs).Value) ? true : false;
			return retVal;
		}

		public IOperand OR(IOperand rhs)
		{
			if (!(rhs is BoolOperand))
				throw new ArgumentException("Argument invalid in BoolOperand.|| : rhs");
		
			BoolOperand retVal = new BoolOperand("Result");
			retVal.Value = ((bool)Value || (bool)((Operand)rhs).Value) ? true : false;
			return retVal;
		}

		public IOperand EqualTo(IOperand rhs)
		{
			if (!(rhs is BoolOperand))
				throw new ArgumentException("Argument invalid in BoolOperand.|| : rhs");

			BoolOperand retVal = new BoolOperand("Result");
			retVal.Value = ((bool)Value == (bool)((Operand)rhs).Value) ? true : false;
			return retVal;
		}

		public IOperand NotEqualTo(IOperand rhs)
		{
			if (!(rhs is BoolOperand))
				throw new ArgumentException("Argument invalid in BoolOperand.|| : rhs");

			BoolOperand retVal = new BoolOperand("Result");
			retVal.Value = ((bool)Value != (bool)((Operand)rhs).Value) ? true : false;
			return retVal;
		}

		/// <summary>
		/// Ordering and string operations have no boolean meaning here and always throw.
		/// </summary>
		public IOperand LessThan(IOperand rhs)
		{
			throw new NotSupportedException();
		}

		public IOperand LessThanOrEqualTo(IOperand rhs)
		{
			throw new NotSupportedException();
		}

		public IOperand GreaterThan(IOperand rhs)
		{
			throw new NotSupportedException();
		}

		public IOperand GreaterThanOrEqualTo(IOperand rhs)
		{
			throw new NotSupportedException();
		}

        public IOperand Contains(IOperand rhs)
        {
            throw new NotSupportedException();
        }


        public IOperand StartsWith(IOperand rhs)
        {
            throw new NotSupportedException();
        }

        public IOperand Length(IOperand rhs)
        {
            throw new NotSupportedException();
        }
    }
}
