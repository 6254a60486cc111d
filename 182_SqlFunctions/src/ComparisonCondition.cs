/*
 * Represents one binary comparison in a condition tree; each side is a token or a nested function.
 * It can render itself as SQL or fold itself to a bool. Evaluate may first replace a right-hand
 * function with a string literal obtained from the provider. When both sides are then literals, it
 * compares them as numbers, booleans or strings, in that order of precedence. A comparison that
 * cannot be decided, or that throws, returns the condition object itself, so callers get either a
 * bool or this instance.
 */
using System;
using System.Globalization;

namespace SqlFunctions
{
	internal class ComparisonCondition : SqlCondition
	{
		public SqlFunction2 LeftFunction;

		public SqlFunction2 RightFunction;

		public SqlToken LeftToken;

		public string Operator;

		public SqlToken RightToken;

		/// <summary>
		/// Sentinel meaning no decision. It is compared by reference, so no parsed value can be
		/// mistaken for it.
		/// </summary>
		private static object NoResult = new object();

		public ComparisonCondition()
		{
			this.LeftToken = new SqlToken("", ValueKind.Identifier);
		}

		/// <summary>
		/// Chains to the token constructor with an empty identifier as the right token, then stores
		/// the function. AppendRight checks RightFunction first, so the empty token is not written
		/// while the function is set.
		/// </summary>
		public ComparisonCondition(SqlToken left, string op, SqlFunction2 right) : this(left, op, new SqlToken("", ValueKind.Identifier))
		{
			this.RightFunction = right;
		}

		public ComparisonCondition(SqlToken left, string op, SqlToken right)
		{
			this.LeftToken = left;
			this.Operator = op;
			this.RightToken = right;
		}

		/// <summary>
		/// The left side gets an empty identifier token, and the function stored below takes
		/// precedence over it in AppendLeft.
		/// </summary>
		public ComparisonCondition(SqlFunction2 left, string op, SqlFunction2 right) : this(new SqlToken("", ValueKind.Identifier), op, right)
		{
			this.LeftFunction = left;
		}

		public ComparisonCondition(SqlFunction2 left, string op, SqlToken right) : this(new SqlToken("", ValueKind.Identifier), op, right)
		{
			this.LeftFunction = left;
		}

		public override bool IsConstant()
		{
			bool result = true;
			return result;
		}

		public override SqlCondition Clone()
		{
			// The copy receives the same token and function references rather than new objects, so
			// a change made through one is seen by the other.
			ComparisonCondition copy = new ComparisonCondition(this.LeftToken, this.Operator, this.RightToken);
			copy.RightFunction = this.RightFunction;
			copy.LeftFunction = this.LeftFunction;
			SqlCondition result = copy;
			return result;
		}

		public override void AppendSql(TextBuilder builder, NameQuoter quoter)
		{
			builder.JY("(");
			this.AppendLeft(builder, quoter);
			// With no operator, only the left side is written, as in '(col)'. The operator is
			// upper-cased, so 'is not' is written 'IS NOT'.
			bool noOperator = this.Operator == null || !(this.Operator.Length > 0);
			if (!noOperator)
			{
				builder.JY(" ").JY(this.Operator.ToUpper()).JY(" ");
				this.AppendRight(builder, this.RightToken, quoter);
			}
			builder.JY(")");
		}

		private void AppendLeft(TextBuilder builder, NameQuoter quoter)
		{
			// A left function wins over the token. Parameter tokens are rendered with Render;
			// every other token goes through SqlTokenizer.FormatToken.
			if (this.LeftFunction != null)
			{
				builder.JY(this.LeftFunction.RenderSql());
			}
			else if (this.LeftToken.IsParameter())
			{
				builder.JY(this.LeftToken.Render(quoter));
			}
			else
			{
				builder.JY(SqlTokenizer.FormatToken(this.LeftToken, quoter));
			}
		}

		private void AppendRight(TextBuilder builder, SqlToken token, NameQuoter quoter)
		{
			if (this.RightFunction != null)
			{
				builder.JY(this.RightFunction.RenderSql());
			}
			else if (token.IsParameter())
			{
				builder.JY(token.Render(quoter));
			}
			else
			{
				builder.JY(SqlTokenizer.FormatToken(token, quoter));
			}
		}

		public override object Evaluate(FunctionProviderBase provider)
		{
			object result;
			// The provider step runs only when a provider is given and the right side is a
			// function whose Kind is Function.
			bool skipFunction = provider == null || this.RightFunction == null || this.RightFunction.Kind != ItemKind.Function;
			if (!skipFunction)
			{
				// If provider.s returns false for the function, the condition is returned
				// unchanged, without trying a literal comparison.
				if (!provider.s(this.RightFunction))
				{
					result = this;
					return result;
				}
				string value = provider.r(this.RightFunction);
				// A non-null value turns the right side into a string literal. The function is
				// dropped and RightToken is changed in place, so later rendering writes the token
				// instead of the call.
				if (value != null)
				{
					this.RightFunction = null;
					this.RightToken.Text = value;
					this.RightToken.Kind = ValueKind.String;
				}
			}
			// Null counts as a literal here, but no branch below handles it on its own. For
			// example, NULL = NULL leaves the outcome at NoResult.
			bool bothLiteral = this.IsLiteral(this.LeftToken) && this.IsLiteral(this.RightToken);
			if (bothLiteral)
			{
				object outcome = ComparisonCondition.NoResult;
				try
				{
					// Numbers take precedence: if either side is a number, both sides go through
					// ToNumber, and a non-number side becomes NoResult. Example: 5 IS NULL gives
					// 5.0 and NoResult, so IS yields false; 5 = 'a' stays undecided.
					if (this.LeftToken.Kind == ValueKind.Number || this.RightToken.Kind == ValueKind.Number)
					{
						outcome = this.CompareNumbers(this.ToNumber(this.LeftToken), this.ToNumber(this.RightToken), this.Operator);
					}
					else if (this.LeftToken.Kind == ValueKind.Boolean || this.RightToken.Kind == ValueKind.Boolean)
					{
						outcome = this.CompareBooleans(this.ToBoolean(this.LeftToken), this.ToBoolean(this.RightToken), this.Operator);
					}
					else if (this.LeftToken.Kind == ValueKind.String || this.RightToken.Kind == ValueKind.String)
					{
						outcome = this.CompareStrings(this.ToText(this.LeftToken), this.ToText(this.RightToken), this.Operator);
					}
				}
				catch (Exception)
				{
				}
				// A parse failure, such as malformed number text, is swallowed by the catch above.
				// The outcome stays NoResult and the condition is returned unfolded.
				if (outcome != ComparisonCondition.NoResult)
				{
					result = outcome;
				}
				else
				{
					result = this;
				}
			}
			else
			{
				result = this;
			}
			return result;
		}

		private object ToNumber(SqlToken token)
		{
			object result;
			if (token.Kind == ValueKind.Number)
			{
				// Parsed with the invariant culture, so '.' is the decimal separator whatever the
				// current locale. Unparsable text throws, and Evaluate catches that.
				result = double.Parse(token.Text, CultureInfo.InvariantCulture);
			}
			else
			{
				result = ComparisonCondition.NoResult;
			}
			return result;
		}

		private object ToBoolean(SqlToken token)
		{
			object result;
			if (token.Kind == ValueKind.Boolean)
			{
				// bool.Parse accepts 'true' or 'false' in any letter case and throws on anything
				// else, which Evaluate catches.
				result = bool.Parse(token.Text);
			}
			else
			{
				result = ComparisonCondition.NoResult;
			}
			return result;
		}

		private object ToText(SqlToken token)
		{
			object result;
			if (token.Kind == ValueKind.String)
			{
				result = token.Text;
			}
			else
			{
				result = ComparisonCondition.NoResult;
			}
			return result;
		}

		private bool IsLiteral(SqlToken token)
		{
			bool result = token.Kind == ValueKind.Number || token.Kind == ValueKind.Boolean || token.Kind == ValueKind.String || token.Kind == ValueKind.Null;
			return result;
		}

		private object CompareNumbers(object left, object right, string op)
		{
			object result;
			// IS and IS NOT are tested before the sentinel check, so they decide even against
			// NoResult. A number against a non-number gives false for IS and true for IS NOT.
			if (op.Equals("IS"))
			{
				result = left.Equals(right);
			}
			else if (op.Equals("IS NOT"))
			{
				result = !left.Equals(right);
			}
			else if (left == ComparisonCondition.NoResult || right == ComparisonCondition.NoResult)
			{
				result = ComparisonCondition.NoResult;
			}
			else
			{
				double leftValue = (double)left;
				double rightValue = (double)right;
				if (op.Equals("="))
				{
					// = and != use Equals on the boxed doubles, so '1' and '1.0' both parse to 1.0
					// and compare equal.
					result = left.Equals(right);
				}
				else if (op.Equals("!="))
				{
					result = !left.Equals(right);
				}
				else if (op.Equals(">"))
				{
					result = leftValue > rightValue;
				}
				else if (op.Equals("<"))
				{
					result = leftValue < rightValue;
				}
				else if (op.Equals(">="))
				{
					result = leftValue >= rightValue;
				}
				else if (op.Equals("<="))
				{
					result = leftValue <= rightValue;
				}
				else
				{
					// An operator not listed here leaves the comparison undecided.
					result = ComparisonCondition.NoResult;
				}
			}
			return result;
		}

		private object CompareBooleans(object left, object right, string op)
		{
			object result;
			if (op.Equals("IS"))
			{
				result = left.Equals(right);
			}
			else if (op.Equals("IS NOT"))
			{
				result = !left.Equals(right);
			}
			else if (left == ComparisonCondition.NoResult || right == ComparisonCondition.NoResult)
			{
				result = ComparisonCondition.NoResult;
			}
			else if (op.Equals("="))
			{
				result = left.Equals(right);
			}
			else if (op.Equals("!="))
			{
				result = !left.Equals(right);
			}
			else
			{
				result = ComparisonCondition.NoResult;
			}
			return result;
		}

		private object CompareStrings(object left, object right, string op)
		{
			object result;
			// A null side makes the result false rather than undecided.
			if (left != null && right != null)
			{
				if (op.Equals("IS"))
				{
					result = left.Equals(right);
				}
				else if (op.Equals("IS NOT"))
				{
					result = !left.Equals(right);
				}
				else if (left == ComparisonCondition.NoResult || right == ComparisonCondition.NoResult)
				{
					result = ComparisonCondition.NoResult;
				}
				else
				{
					string leftText = left.ToString();
					string rightText = right.ToString();
					if (op.Equals("="))
					{
						result = left.Equals(right);
					}
					else if (op.Equals("!="))
					{
						result = !left.Equals(right);
					}
					else if (op.Equals(">"))
					{
						// Ordering uses string.CompareTo, which follows the current culture's sort
						// rules, while = and != above use ordinal Equals.
						result = leftText.CompareTo(rightText) > 0;
					}
					else if (op.Equals("<"))
					{
						result = leftText.CompareTo(rightText) < 0;
					}
					else if (op.Equals(">="))
					{
						result = leftText.CompareTo(rightText) >= 0;
					}
					else if (op.Equals("<="))
					{
						result = leftText.CompareTo(rightText) <= 0;
					}
					else
					{
						result = ComparisonCondition.NoResult;
					}
				}
			}
			else
			{
				result = false;
			}
			return result;
		}
	}
}
