/*
 * Rewrites a text expression into a form passed to JsEvaluate.Eval and returns the boolean result
 * together with the rewritten text. ReplaceStringValues goes through every word of the expression.
 * It turns and, or and not into &&, || and !, and replaces words found in the variable map with
 * their values, quoting values that are neither unsigned integers nor booleans. EvaluateExpression
 * wraps the rewrite and the evaluation so that any failure is logged and reported as false.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.RenvoVik.Services
{
    public static class ExpressionHandler
    {
        /// <summary>
        /// Filled once by the static constructor and only read afterwards. Keys use the
        /// dictionary's default comparer, so only the exact lowercase words are converted.
        /// </summary>
        private static Dictionary<string, string> mLogicalOperators;

        static ExpressionHandler()
        {
            mLogicalOperators = new Dictionary<string, string>();
            mLogicalOperators.Add("and", "&&");
            mLogicalOperators.Add("or", "||");
            mLogicalOperators.Add("not", "!");
        }

        private static string ReplaceStringValues(string expression, IDictionary<string, string> variableMapping)
        {
            // Each match is a run of word characters. Operator words are checked before the
            // variable map, so a variable named and, or or not is never substituted, and a word
            // found in neither map is returned unchanged.
            return Regex.Replace(expression, @"\b\w+\b", match =>
            {
                string key = match.Value;
                string logicalOperator;
                if (mLogicalOperators.TryGetValue(key, out logicalOperator))
                {
                    return logicalOperator;
                }

                string value;
                if (variableMapping.TryGetValue(key, out value))
                {
                    // Do not change values that are expected to be numbers or boolean for expression evaluation
                    // This is because putting quotation marks around numbers or booleans makes the mathematical expression invalid for evaluation
                    ulong l;
                    bool b;
                    if (!ulong.TryParse(value, out l) && !bool.TryParse(value, out b))
                    {
                        // Backslashes are doubled before quotes are escaped, so the added
                        // backslashes are not escaped again; for example a"b becomes "a\"b". A
                        // null value becomes an empty quoted string.
                        string escapedValue = (value ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"");
                        return "\"" + escapedValue + "\"";
                    }
                    // Reached only for unsigned integers and booleans. A boolean in any casing,
                    // such as True, is written as lowercase true, while a number such as 42 is
                    // inserted as it is.
                    return bool.TryParse(value, out b) ? (b ? "true" : "false") : value;
                }
                return key;
            }, RegexOptions.IgnoreCase);
        }

        public static Tuple<bool, string> EvaluateExpression(string expression, IDictionary<string, string> variableMapping)
        {
            bool result = false;

            string modifiedExpression = expression;
            try
            {
                modifiedExpression = ReplaceStringValues(expression, variableMapping);
                result = JsEvaluate.Eval(modifiedExpression);
            }
            catch (Exception ex)
            {
                // The exception is only logged. The caller gets false and, if the rewrite itself
                // threw, the original expression text.
                Logger.Log(ex);
            }
            return (new Tuple<bool, string>(result, modifiedExpression));

        }
    }

}
