/*
 * Implements EXPR: parses the first argument into an ExpressionNode and evaluates it against the
 * remaining arguments, returning the result as text. Parsed trees are kept per function instance
 * in a map keyed by the exact expression text.
 */
using System;

namespace SqlFunctions
{
    class ExprFunction : SqlFunction, IFunction
    {
        public string Documentation()
        {
            string szInfo = "<rsb:info title='EXPR ( expression )' desc='Evaluates the expression.'><ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string /><input name='expression' desc='The expression. Operators allowed are +, -, *, /, ==, !=, >, <, >=, and <=.' required='true' /><output desc='The value of the expression.' xs:type='string'/></rsb:info>";
            return szInfo;
        }

        /// <summary>
        /// Grows by one entry for each distinct expression text that parses; nothing here removes
        /// entries.
        /// </summary>
        private EntryMap<String, ExpressionNode> expressions = new EntryMap<String, ExpressionNode>();

        public override string Evaluate(string[] args)
        {
            // To avoid parsing the expression on every execution, parsed
            // expressions are cached by their text.

            if (args.Length < 1)
            {
                throw CacheErrors.l("EXPR", "You must set one parameter.", new object[0]);
            }

            string szExpression = args[0];
            ExpressionNode oExpr = null;

            // Keys must match exactly, so texts that differ only in spacing are parsed and stored
            // separately.
            if (this.expressions.ContainsKey(szExpression))
            {
                oExpr = this.expressions.JY(szExpression);
            }
            else
            {
                try
                {
                    oExpr = ExpressionNode.Parse(szExpression);
                    // A null parse result is treated as an error. The ArgumentException is caught
                    // just below and rethrown as a ScriptException like any other parse failure.
                    // Nothing is stored in that case, so a failing text is parsed again on each
                    // call.
                    if (oExpr == null)
                    {
                        throw new ArgumentException("The expression is empty.");
                    }
                    this.expressions.Ji(szExpression, oExpr);
                }
                catch (Exception ex)
                {
                    throw new ScriptException("EXPR", CoreHelpers.GetExceptionMessage(ex));
                }
            }

            // Everything after the expression is passed on as its arguments; with a single
            // argument the array is empty.
            string[] args2 = new string[args.Length - 1];
            SystemHelper.CopyArray(args, 1, args2, 0, args.Length - 1);

            try {
                // Only ExpressionException is rewrapped; any other exception from evaluation
                // propagates as it is.
                return oExpr.EvaluateToString(args2);
            }
            catch (ExpressionException ex)
            {
                throw new ScriptException("EXPR", CoreHelpers.GetExceptionMessage(ex));
            }
            
        }

    }
}
