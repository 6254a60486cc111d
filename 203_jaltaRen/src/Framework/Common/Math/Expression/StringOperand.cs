/*
 * Wraps a string value for the expression evaluator and implements the comparison operations
 * against a right-hand operand, each returning a new BoolOperand named "Result". Each comparison
 * branches on the runtime type of the right side. A LongOperand has its own branch, and for
 * equality so does a BoolOperand; anything else is treated as a StringOperand, whose name or value
 * may first be tried as a date. Equality falls back to a wildcard pattern built from the right
 * value, while ordering falls back to numeric comparison. Any exception inside a comparison is
 * rethrown as an ArgumentException, so an unexpected right-side type surfaces that way.
 */
using System;
using System.Text.RegularExpressions;
using jaltaRen.Math.Expression;

namespace jaltaRen.Framework.Common.Math.Expression
{
    /// <summary>
	/// StringOperand class
	/// </summary>
	public class StringOperand : Operand, IComparisonOperations
	{
		/// <summary>
		/// Constructor.
		/// Construcst a new StringOperand using the specified variable name
		/// </summary>
		public StringOperand(string szVarName, object varValue) : base(szVarName,varValue){}

		/// <summary>
		/// Constructor.
		/// Constructs a new StringOperand using the specified variable name
		/// </summary>
		public StringOperand(string szVarName) : base(szVarName){}

		/// <summary>
		/// Return the value as a string
		/// </summary>
		public override string ToString()
		{
			// Returns the stored value, not the operand name; LongOperand.ToString returns the
			// name instead.
			return Value.ToString();
		}

		/// <summary>
		/// Extracts and sets the value from the string representation
		/// </summary>
		public override void ExtractAndSetValue(string szValue)
		{
			// Stores the text unchanged, with no parsing, so any string is accepted, including one
			// that looks numeric or like a date.
			m_VarValue=szValue;
		}

		#region IComparisonOperations Members

		public IOperand EqualTo(IOperand rhs)
		{
			BoolOperand boolOperand = new BoolOperand("Result");
			string strRHS = string.Empty;
			try
			{
				// The stored text is lowercased and compared with the lowercased boolean text, so
				// a stored "TRUE" or "true" equals a true right side.
				if (rhs is BoolOperand)
				{
					string lhsValue = (string)this.Value;
					bool rhsValue = Convert.ToBoolean((rhs as BoolOperand).Value);
					boolOperand.Value = ((string)this.Value).ToLower().Equals(rhsValue.ToString().ToLower());
				}
				else if (rhs is LongOperand)
				{
					// A LongOperand holds a double after parsing, so its text is the double's
					// default formatting: 5 becomes "5". The comparison is exact and
					// case-sensitive, so "05" does not equal 5.
					strRHS = Convert.ToString((rhs as LongOperand).Value);
					boolOperand.Value = ((string)this.Value).Equals(strRHS);
				}
				else
				{
					DateTime lhsDate;
					DateTime rhsDate;
					// A right side that is not a StringOperand makes this cast yield null, and the
					// resulting exception becomes the ArgumentException below.
					string szName = (rhs as StringOperand).Name.ToString();

					// The right side counts as a date if either its name or its value parses. The
					// name is tried first, so its date is used when both parse.
					if (DateTime.TryParse(szName, out rhsDate) || DateTime.TryParse((string)(rhs as StringOperand).Value, out rhsDate))
					{
						if (DateTime.TryParse((string)this.Value, out lhsDate))
						{
							// A right date with no time of day matches any moment on that day. The
							// left side is cut to its date part, so a left value carrying an
							// afternoon time still equals a right value naming only that day.
							if (rhsDate.TimeOfDay.Equals(TimeSpan.Zero))
							{
								boolOperand.Value = lhsDate.Date.Equals(rhsDate);
							}
							else
							{
								boolOperand.Value = lhsDate.Equals(rhsDate);
							}

							// Returning here skips the pattern match; if only the right side
							// parses as a date, control falls through to the text comparison
							// below.
							return boolOperand;
						}
					}

					// Two values that are both exactly "NULL" are reported as not equal.
					if ((rhs as StringOperand).Value.ToString() == "NULL" && this.Value.ToString() == "NULL")
					{
						boolOperand.Value = false;
						
					}
					else
					{
						// The right value becomes an anchored regular expression. After escaping,
						// "?" stands for any one character, and an asterisk ends up literal
						// because it is escaped again below. For example "a?c" gives "^a.c$",
						// which matches "abc".
						strRHS = Regex.Escape((string)(rhs as StringOperand).Value).Replace("\\?", ".").Replace("\\*", "*");
							strRHS = string.Format("{0}{1}{2}","^",strRHS,"$");
							strRHS = strRHS.Replace("*", "\\*");
							// This runs after asterisks were escaped, so the inserted ".*" stays a
							// wildcard: "55x" gives "^55.*$", matching "551234". An x inside
							// ordinary text, as in "box", also becomes a wildcard.
							strRHS = strRHS.Replace("x", ".*");

							Regex regex = new Regex(strRHS);
							// Because of the ^ and $ anchors the pattern must cover the whole left
							// value, and the match is case-sensitive.
							boolOperand.Value = regex.IsMatch((string)this.Value);
					}
				}
			}
			catch
			{
				// Every failure, including a non-string left value or an unsupported right type,
				// is reported with this one message.
				throw new ArgumentException("Argument invalid in StringOperand.Equals : rhs");
			}

			return boolOperand;
		}

		/// <summary>
		/// Mirrors EqualTo with each result negated, but has no "NULL" branch. Two "NULL" values
		/// therefore reach the pattern match, which succeeds, so the result is false, the same
		/// outcome EqualTo gives them.
		/// </summary>
		public IOperand NotEqualTo(IOperand rhs)
		{
			BoolOperand boolOperand = new BoolOperand("Result");
			string strRHS = string.Empty;

			try
			{
				if (rhs is BoolOperand)
				{
					string lhsValue = (string)this.Value;
					bool rhsValue = Convert.ToBoolean((rhs as BoolOperand).Value);
					// A case-insensitive comparison against "True" or "False" gives the same
					// outcome as the lowercasing in EqualTo, negated.
					boolOperand.Value = !((string)this.Value).Equals(rhsValue.ToString(), StringComparison.InvariantCultureIgnoreCase);
				}
				else if (rhs is LongOperand)
				{
					strRHS = Convert.ToString((rhs as LongOperand).Value);
					boolOperand.Value = !((string)this.Value).Equals(strRHS);
				}
				else
				{
					DateTime lhsDate;
					DateTime rhsDate;
					string szName = (rhs as StringOperand).Name.ToString();

					if (DateTime.TryParse(szName, out rhsDate) || DateTime.TryParse((string)(rhs as StringOperand).Value, out rhsDate))
					{
						if (DateTime.TryParse((string)this.Value, out lhsDate))
						{
							if (rhsDate.TimeOfDay.Equals(TimeSpan.Zero))
							{
								boolOperand.Value = !lhsDate.Date.Equals(rhsDate);
							}
							else
							{
								boolOperand.Value = !lhsDate.Equals(rhsDate);
							}

							return boolOperand;
						}
					}

					strRHS = Regex.Escape((string)(rhs as StringOperand).Value).Replace("\\?", ".").Replace("\\*", "*");
						strRHS = string.Format("{0}{1}{2}","^",strRHS,"$");
						strRHS = strRHS.Replace("*", "\\*");
						strRHS = strRHS.Replace("x", ".*");

						Regex regex = new Regex(strRHS);
						boolOperand.Value = !regex.IsMatch((string)this.Value);
				}
			}
			catch
			{
				throw new ArgumentException("Argument invalid in StringOperand.Equals : rhs");
			}

			return boolOperand;
		}

		/// <summary>
		/// Orders the string against the right side in one of three ways. A LongOperand gives text
		/// order. If both sides parse as dates, date order is used; otherwise numeric order is used
		/// when the right value parses as a number.
		/// </summary>
		public IOperand LessThan(IOperand rhs)
		{
			BoolOperand boolOperand = new BoolOperand("Result");
			try
			{
				if (rhs is LongOperand)
				{
					string strRHS = Convert.ToString((rhs as LongOperand).Value);
                    // This is culture-aware text ordering, not numeric: "10" against 9 compares
                    // "10" with "9", and since '1' sorts before '9' the result is true.
                    boolOperand.Value = ((string)this.Value).CompareTo(strRHS) < 0;
				}
				else
				{
					DateTime lhsDate;
					DateTime rhsDate;
					double cmp = 0;
					StringOperand rhsOperand = rhs as StringOperand;
					string szName = rhsOperand.Name.ToString();
					// The right side, by name or value, and the left value must both parse as
					// dates. If only the right does, a numeric right value still gets the next
					// branch.
					if ((DateTime.TryParse(szName, out rhsDate) || DateTime.TryParse((string)(rhs as StringOperand).Value, out rhsDate))
						&& DateTime.TryParse((string)this.Value, out lhsDate))
					{
						boolOperand.Value = lhsDate < rhsDate;
					}
					else if (double.TryParse(rhsOperand.Value.ToString(), out cmp))
					{
						boolOperand.Value = Convert.ToDouble(this.Value) < cmp;
					}
					else
					{
						// When there are no dates and the right value is not numeric, the
						// comparison is false rather than an error.
						boolOperand.Value = false;
					}
				}
			}
			catch
			{
				throw new ArgumentException("Argument invalid in StringOperand.LessThan : rhs");
			}

			return boolOperand;
		}

		/// <summary>
		/// Same branches as LessThan, with each test using &lt;= instead.
		/// </summary>
		public IOperand LessThanOrEqualTo(IOperand rhs)
		{
			BoolOperand boolOperand = new BoolOperand("Result");
			try
			{
				if (rhs is LongOperand)
				{
					string strRHS = Convert.ToString((rhs as LongOperand).Value);
                    boolOperand.Value = ((string)this.Value).CompareTo(strRHS) <= 0;
				}
				else
				{
					DateTime lhsDate;
					DateTime rhsDate;
					double cmp = 0;
					StringOperand rhsOperand = (rhs as StringOperand);
					string szName = rhsOperand.Name.ToString();
					if ((DateTime.TryParse(szName, out rhsDate) || DateTime.TryParse((string)(rhs as StringOperand).Value, out rhsDate))
						&& DateTime.TryParse((string)this.Value, out lhsDate))
					{
						boolOperand.Value = lhsDate <= rhsDate;
					}
					else if (double.TryParse(rhsOperand.Value.ToString(), out cmp))
					{
						boolOperand.Value = Convert.ToDouble(this.Value) <= cmp;
					}
					else
					{
						boolOperand.Value = false;
					}
				}
			}
			catch
			{
				throw new ArgumentException("Argument invalid in StringOperand.LessThanOrEqualTo : rhs");
			}

			return boolOperand;
		}

		/// <summary>
		/// Same branches as LessThan, with each test using &gt; instead.
		/// </summary>
		public IOperand GreaterThan(IOperand rhs)
		{
			BoolOperand boolOperand = new BoolOperand("Result");
			try
			{
				if (rhs is LongOperand)
				{
					string strRHS = Convert.ToString((rhs as LongOperand).Value);
                    boolOperand.Value = ((string)this.Value).CompareTo(strRHS) > 0;
				}
				else
				{
					DateTime lhsDate;
					DateTime rhsDate;
					double cmp = 0;
					StringOperand rhsOperand = (rhs as StringOperand);
					string szName = rhsOperand.Name.ToString();
					if ((DateTime.TryParse(szName, out rhsDate) || DateTime.TryParse((string)(rhs as StringOperand).Value, out rhsDate))
						&& DateTime.TryParse((string)this.Value, out lhsDate))
					{
						boolOperand.Value = lhsDate > rhsDate;
					}
					else if (double.TryParse(rhsOperand.Value.ToString(), out cmp))
					{
                        boolOperand.Value = Convert.ToDouble(this.Value) > cmp;
					}
					else
					{
						boolOperand.Value = false;
					}
				}
			}
			catch
			{
				throw new ArgumentException("Argument invalid in StringOperand.GreaterThan : rhs");
			}

			return boolOperand;
		}

		/// <summary>
		/// Same branches as LessThan, with each test using &gt;= instead.
		/// </summary>
		public IOperand GreaterThanOrEqualTo(IOperand rhs)
		{
			BoolOperand boolOperand = new BoolOperand("Result");
			try
			{
				if (rhs is LongOperand)
				{
					string strRHS = Convert.ToString((rhs as LongOperand).Value);
                    boolOperand.Value = ((string)this.Value).CompareTo(strRHS) >= 0;
				}
				else
				{
					DateTime lhsDate;
					DateTime rhsDate;
					double cmp = 0;
					StringOperand rhsOperand = (rhs as StringOperand);
					string szName = rhsOperand.Name.ToString();
					if ((DateTime.TryParse(szName, out rhsDate) || DateTime.TryParse((string)(rhs as StringOperand).Value, out rhsDate))
						&& DateTime.TryParse((string)this.Value, out lhsDate))
					{
						boolOperand.Value = lhsDate >= rhsDate;
					}
					else if (double.TryParse(rhsOperand.Value.ToString(), out cmp))
					{
						boolOperand.Value = Convert.ToDouble(this.Value) >= cmp;
					}
					else
					{
						boolOperand.Value = false;
					}
				}
			}
			catch
			{
				throw new ArgumentException("Argument invalid in StringOperand.GreaterThanOrEqualTo : rhs");
			}

			return boolOperand;
		}

		public IOperand Contains(IOperand rhs)
		{
			BoolOperand boolOperand = new BoolOperand("Result");
			try
			{
				if (rhs is LongOperand)
				{
					string strRHS = Convert.ToString((rhs as LongOperand).Value);
					// Case-insensitive substring search. An empty right value is found at index 0,
					// so it gives true.
					boolOperand.Value = ((string)this.Value).IndexOf(strRHS, StringComparison.InvariantCultureIgnoreCase) >= 0;
				}
				else
				{
					// The right value is used as plain text here, with none of the wildcard
					// handling that EqualTo applies.
					boolOperand.Value = ((string)this.Value).IndexOf((rhs as StringOperand).Value.ToString(), StringComparison.InvariantCultureIgnoreCase)>=0;
				}
			}
			catch
			{
				throw new ArgumentException("Argument invalid in StringOperand.Contains : rhs");
			}

			return boolOperand;
		}

		public IOperand StartsWith(IOperand rhs)
		{
			BoolOperand boolOperand = new BoolOperand("Result");
			try
			{
				if (rhs is LongOperand)
				{
					string strRHS = Convert.ToString((rhs as LongOperand).Value);
					// StartsWith with a string argument is culture-aware and case-sensitive,
					// unlike the case-insensitive Contains above.
					boolOperand.Value = ((string)this.Value).StartsWith(strRHS.ToString());
				}
				else
				{
					boolOperand.Value = ((string)this.Value).StartsWith((rhs as StringOperand).Value.ToString());
				}
			}
			catch
			{
				throw new ArgumentException("Argument invalid in StringOperand.Contains : rhs");
			}

			return boolOperand;
		}

		/// <summary>
		/// Tests whether the left string's length equals a number. A LongOperand gives the expected
		/// length; any other right side is compared by the length of its own text.
		/// </summary>
		public IOperand Length(IOperand rhs)
		{
			BoolOperand boolOperand = new BoolOperand("Result");
			try
			{
				if (rhs is LongOperand)
				{
                    int strRHS = -1;
                    // The right value is a double, so it must format as a whole number to parse: 5
                    // passes, while 2.5 fails, is logged and yields false.
                    if (int.TryParse(Convert.ToString((rhs as LongOperand).Value), out strRHS))
                    {
                        // The two-character literal '' counts as length zero; CreateOperand strips
                        // quotes only from longer literals, so it arrives with its quotes.
                        int currentLength = (string)this.Value == "''" ? 0 : ((string)this.Value).Length;
                        boolOperand.Value = currentLength == strRHS;
                    }
                    else
                    {
                        jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "{0} - Failed to Parse [{1}] To an Integer, when using Length, right hand side should be a number !", this, Convert.ToString((rhs as LongOperand).Value));
                        boolOperand.Value = false;
                    }
				}
				else
				{
					boolOperand.Value = ((string)this.Value).Length==(rhs as StringOperand).Value.ToString().Length;
				}
			}
			catch (Exception ex)
			{
                // The original exception is logged here because the ArgumentException thrown next
                // does not carry it.
                jaltaRen.Framework.Common.Logging.Logger.Log(ex);
				throw new ArgumentException("Argument invalid in StringOperand.Contains : rhs");
			}

			return boolOperand;
		}
		#endregion
	}
}
