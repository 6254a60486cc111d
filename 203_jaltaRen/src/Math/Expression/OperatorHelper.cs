using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace jaltaRen.Math.Expression
{
	/// <summary>
	/// Compares two operands with one of the operators "=", "!=", "&lt;", "&lt;=", "&gt;" and
	/// "&gt;=". The left operand decides how the right one is read.
	/// </summary>
	public class ComparisonOperator : ExpressionOperator
	{
		public ComparisonOperator(string szOperator) : base(szOperator) {}

		public override IOperand Eval(IOperand lhs, IOperand rhs)
		{
			var comparable = lhs as IComparisonOperations;
			if (comparable == null)
				throw new ArgumentException("Argument invalid in ComparisonOperator.Eval - Invalid Expression : lhs");

			switch (m_szOperator)
			{
				case "=":
					return comparable.EqualTo(rhs);
				case "!=":
					return comparable.NotEqualTo(rhs);
				case "<":
					return comparable.LessThan(rhs);
				case "<=":
					return comparable.LessThanOrEqualTo(rhs);
				case ">":
					return comparable.GreaterThan(rhs);
				case ">=":
					return comparable.GreaterThanOrEqualTo(rhs);
			}

			throw new ArgumentException("Unsupported Comparison operation " + m_szOperator);
		}
	}

	/// <summary>
	/// The operators of the expression language, by kind and precedence (highest first):
	/// "*", "/", "%"; "+", "-"; comparisons; "and"; "or". Expressions are lower-cased before
	/// they are split, so "AND" and "Or" work too.
	/// </summary>
	public static class OperatorHelper
	{
		private static readonly string[] sArithmetic = { "+", "-", "*", "/", "%" };
		// Longer operators first, so the splitter takes "<=" before "<".
		private static readonly string[] sComparison = { "<=", ">=", "!=", "=", "<", ">" };
		private static readonly string[] sLogical = { "and", "or" };

		public static bool IsOperator(string szToken)
		{
			return szToken == "(" || szToken == ")" || Precedence(szToken) > 0;
		}

		public static IOperator CreateOperator(string szOperator)
		{
			if (sArithmetic.Contains(szOperator))
				return new ArithmeticOperator(szOperator);
			if (sComparison.Contains(szOperator))
				return new ComparisonOperator(szOperator);
			if (sLogical.Contains(szOperator))
				return new LogicalOperator(szOperator);

			throw new ArgumentException("Unknown operator " + szOperator);
		}

		public static bool IsHigherPrecOperator(string szOperator1, string szOperator2)
		{
			return Precedence(szOperator1) > Precedence(szOperator2);
		}

		public static bool IsLowerPrecOperator(string szOperator1, string szOperator2)
		{
			return Precedence(szOperator1) < Precedence(szOperator2);
		}

		public static bool IsEqualPrecOperator(string szOperator1, string szOperator2)
		{
			return Precedence(szOperator1) == Precedence(szOperator2);
		}

		/// <summary>
		/// A pattern whose matches are the brackets and the operators of the given kinds; it
		/// captures them, so splitting with it keeps them as tokens. Words only match whole.
		/// </summary>
		public static string GetOperatorsRegEx(ExpressionType exType)
		{
			var operators = new List<string> { @"\(", @"\)" };
			if ((exType & ExpressionType.ET_COMPARISON) != 0)
				operators.AddRange(sComparison.Select(Regex.Escape));
			if ((exType & ExpressionType.ET_ARITHMETIC) != 0)
				operators.AddRange(sArithmetic.Select(Regex.Escape));
			if ((exType & ExpressionType.ET_LOGICAL) != 0)
				operators.AddRange(sLogical.Select(word => @"\b" + word + @"\b"));

			return "(" + string.Join("|", operators) + ")";
		}

		private static int Precedence(string szOperator)
		{
			switch (szOperator)
			{
				case "*":
				case "/":
				case "%":
					return 5;
				case "+":
				case "-":
					return 4;
				case "or":
					return 1;
				case "and":
					return 2;
				default:
					return sComparison.Contains(szOperator) ? 3 : 0;
			}
		}
	}
}
