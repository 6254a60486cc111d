/*
 * Holds a numeric operand whose value is kept as a double. Arithmetic and comparisons convert both
 * sides with TryParseDouble; arithmetic returns a new LongOperand named "Result" and comparisons a
 * new BoolOperand named "Result", leaving both inputs unchanged. A value that cannot be converted
 * is logged and treated as 0 instead of raising an error.
 */
using System;

namespace jaltaRen.Math.Expression
{
	/// <summary>
	/// LongOperand class
	/// </summary>
	public class LongOperand : Operand, IArithmeticOperations, IComparisonOperations
	{
		#region Constructors
		/// <summary>
		/// Constructor. Construcst a new LongOperand using the specified variable name.
		/// </summary>
		public LongOperand(string szVarName) : base(szVarName){}
		#endregion

		/// <summary>
		/// Returns the variable name.
		/// </summary>
		public override string ToString()
		{
			// Returns the name, not the value. For operands from CreateOperand the name is the
			// literal text, such as "42", or the total seconds of a parsed time span.
			return m_szVarName;
		}

		/// <summary>
		/// Extracts and sets the value from the string representation.
		/// </summary>
		/// <param name="szValue">String representation</param>
		public override void ExtractAndSetValue(string szValue)
		{
			try
			{
				// Stores a double; unparseable text is logged by TryParseDouble and becomes 0.
				m_VarValue=TryParseDouble(szValue);
			}
			catch(FormatException fe)
			{
				throw new ArgumentException(fe.Message);
			}
		}

		#region IArithmeticOperations Members

		public IOperand Plus(IOperand rhs)
		{
			// The right side only needs to be an Operand, because its value goes through the same
			// conversion; a VariableOperand holding numeric text works here.
			return new LongOperand("Result"){Value = (TryParseDouble(this.Value) + TryParseDouble((rhs as Operand).Value))};
		}

		public IOperand Minus(IOperand rhs)
		{
			return new LongOperand("Result"){Value = TryParseDouble(this.Value) - TryParseDouble((rhs as Operand).Value)};
		}

		public IOperand Multiply(IOperand rhs)
		{
			return new LongOperand("Result"){Value = TryParseDouble(this.Value) * TryParseDouble((rhs as Operand).Value)};
		}

		public IOperand Divide(IOperand rhs)
		{
			// Double division does not throw: 1 / 0 gives positive infinity and 0 / 0 gives NaN,
			// and Modulo by 0 also gives NaN.
			return new LongOperand("Result"){Value = TryParseDouble(this.Value) / TryParseDouble((rhs as Operand).Value)};
		}

		public IOperand Modulo(IOperand rhs)
		{
			return new LongOperand("Result"){Value = TryParseDouble(this.Value) % TryParseDouble((rhs as Operand).Value)};
		}

		#endregion

		#region IComparisonOperations Members

		public IOperand EqualTo(IOperand rhs)
		{
			// Exact double equality, so values that differ only by rounding, such as 0.1 + 0.2
			// against 0.3, compare unequal.
			return new BoolOperand("Result"){Value = (TryParseDouble(this.Value) == TryParseDouble((rhs as Operand).Value))};
		}

		public IOperand NotEqualTo(IOperand rhs)
		{
			return new BoolOperand("Result"){Value = (TryParseDouble(this.Value) != TryParseDouble((rhs as Operand).Value))};
		}

		public IOperand LessThan(IOperand rhs)
		{
			return new BoolOperand("Result"){Value = (TryParseDouble(this.Value) < TryParseDouble((rhs as Operand).Value))};
		}

		public IOperand LessThanOrEqualTo(IOperand rhs)
		{
			return new BoolOperand("Result"){Value = (TryParseDouble(this.Value) <= TryParseDouble((rhs as Operand).Value))};
		}

		public IOperand GreaterThan(IOperand rhs)
		{
			return new BoolOperand("Result"){Value = (TryParseDouble(this.Value) > TryParseDouble((rhs as Operand).Value))};
		}

		public IOperand GreaterThanOrEqualTo(IOperand rhs)
		{
			return new BoolOperand("Result"){Value = (TryParseDouble(this.Value) >= TryParseDouble((rhs as Operand).Value))};
		}

		public IOperand Contains(IOperand rhs)
		{
			BoolOperand boolOperand = new BoolOperand("Result");
			try
			{
				string strRHS = Convert.ToString((rhs as Operand).Value);
				// Works on the formatted text, ignoring case: 1234 formats as "1234", so a right
				// value of 23 is contained.
				boolOperand.Value = (Convert.ToString(this.Value).IndexOf(strRHS, StringComparison.InvariantCultureIgnoreCase) >=0);
			}
			catch
			{
				throw new ArgumentException("Argument invalid in LongOperand.Contains : rhs");
			}

			return boolOperand;
		}

		public IOperand StartsWith(IOperand rhs)
		{
			BoolOperand boolOperand = new BoolOperand("Result");
			try
			{
				string strRHS = Convert.ToString((rhs as Operand).Value);
				// Text prefix test on the formatted values, so 1234 starts with 12.
				boolOperand.Value = Convert.ToString(this.Value).StartsWith(strRHS.ToString());
			}
			catch
			{
				throw new ArgumentException("Argument invalid in LongOperand.Contains : rhs");
			}

			return boolOperand;
		}

		public IOperand Length(IOperand rhs)
		{
            BoolOperand boolOperand = new BoolOperand("Result");
            try
            {
                int strRHS = -1;
                if (int.TryParse(Convert.ToString((rhs as Operand).Value), out strRHS))
                {
                    // The length is that of the formatted value, so 12345 has length 5. The
                    // literal '' counts as 0, as in StringOperand.Length.
                    int currentLength = Convert.ToString(this.Value) == "''" ? 0 : Convert.ToString(this.Value).Length;
                    boolOperand.Value = currentLength == strRHS;
                }
                else
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "{0} - Failed to Parse [{1}] To an Integer, when using Length, right hand side should be a number !", this, Convert.ToString((rhs as Operand).Value));
                    boolOperand.Value = false;
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(ex);
                throw new ArgumentException("Argument invalid in LongOperand.Contains : rhs");
            }

			return boolOperand;
		}

		#endregion

        double TryParseDouble(object value)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, ex);
                return 0;
            }
        }
	}
}
