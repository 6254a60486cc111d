/*
 * Turns a token's text into a typed operand by testing it against an ordered series of forms, then
 * calling ExtractAndSetValue on the new operand. The first match wins. The order is queue
 * statistic names, then three fixed caller fields, then boolean words, then integers, then time
 * spans, and finally any other text as a string.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Common;

namespace jaltaRen.Math.Expression
{
    public class OperandHelper
    {

        #region Constants
        /// <summary>
        /// Lowercased names of the eTrueFalse members, matched case-insensitively against the
        /// token.
        /// </summary>
        private static string TRUE_STR = eTrueFalse.TRUE.ToString().ToLower();
        private static string FALSE_STR = eTrueFalse.FALSE.ToString().ToLower();
        #endregion

        #region Methods
        /// <summary>
        /// Returns the appropriate operand for the given variable name.
        /// </summary>
        /// <param name="szVarName">Variable name</param>
        /// <returns>Newly created Operand object</returns>
        public static Operand CreateOperand(string szVarName)
        {
            Operand operand = null;
            // An empty token yields null rather than an operand.
            if (szVarName.Length > 0)
            {
                // The token is matched case-insensitively against every eQueueStatType value and
                // is itself stored as the value.
                if (IsQueueVariable(szVarName))
                {
                    operand = new VariableOperand(szVarName);
                    operand.ExtractAndSetValue(szVarName);
                }
                else if (szVarName.ToLower().Equals("dnis") || szVarName.ToLower().Equals("ani") || szVarName.ToLower().Equals("redirect"))
                {
                    operand = new Framework.Common.Math.Expression.StringOperand(szVarName);
                    operand.ExtractAndSetValue(szVarName);
                }
                else if (szVarName.ToLower().Equals(TRUE_STR) || szVarName.ToLower().Equals(FALSE_STR))
                {
                    operand = new BoolOperand(szVarName.ToLower());
                    operand.ExtractAndSetValue(szVarName);
                }
                else
                {
                    long outLong = -1;
                    TimeSpan outTimeSpan = TimeSpan.Zero;
                    if (long.TryParse(szVarName, out outLong))
                    {
                        // A multi-digit number with a leading zero stays text so the zero is kept.
                        // "0123" becomes a StringOperand, while "0" and "123" become LongOperands.
                        if (szVarName.Length > 1 && szVarName.StartsWith("0"))
                        {
                            operand = new Framework.Common.Math.Expression.StringOperand(szVarName);
                            operand.ExtractAndSetValue(szVarName);
                        }
                        else
                        {
                            operand = new LongOperand(szVarName);
                            operand.ExtractAndSetValue(szVarName);
                        }
                    }
                    else if (TimeSpan.TryParse(szVarName, out outTimeSpan))
                    {
                        // Integers were handled above, so a token such as "00:01:30" reaches here
                        // and becomes an operand named "90" holding 90 seconds.
                        operand = new LongOperand(outTimeSpan.TotalSeconds.ToString());
                        operand.ExtractAndSetValue(operand.Name);
                    }
                    else
                    {
                        operand = new Framework.Common.Math.Expression.StringOperand(szVarName);
                        // Surrounding single quotes are removed only when something lies between
                        // them: "'abc'" stores abc, while "''" keeps both quotes.
                        if (szVarName.StartsWith("'") && szVarName.EndsWith("'") && szVarName.Length > 2)
                        {
                            szVarName = szVarName.Substring(1, szVarName.Length - 2);
                        }
                        operand.ExtractAndSetValue(szVarName);
                    }
                }
            }
            return operand;
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Enumerates all eQueueStatType values on each call, comparing names without regard to
        /// case.
        /// </summary>
        static private bool IsQueueVariable(string variable)
        {
            List<KeyValuePair<Enum, string>> statTypes = ResourceEnumConverter.GetValues(typeof(eQueueStatType));
            foreach (KeyValuePair<Enum, string> keyValue in statTypes)
            {
                if (keyValue.Key.ToString().ToLower().Equals(variable.ToLower()))
                    return true;
            }
            return false;
        }
        #endregion
    }
}
