/*
 * String-comparison expression parsed with ExpressionType.StringCompare. Validate checks that the
 * text parses and evaluates by putting the placeholder "[lookup]" in every string operand. The
 * parameterless Evaluate delegates to the four-argument Evaluate with an empty MediaRecord. Two
 * instances are equal when their expression text matches.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Math.Expression;
using jaltaRen.Math.Expression;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using System;
using System.Collections;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions
{
    [Serializable]
    public partial class VariableCompareExpression : Expression
    {
        #region Properties

        public MediaRecord CallInfo { get; set; }

        public VariableCompareExpression(string expr)
            : base(expr)
        { }

        public VariableCompareExpression()
            : base(string.Empty)
        { }

        /// <summary>
        /// Returns false on any parse or evaluation error. Replaced tokens stay in
        /// m_ExpressionTokens afterwards.
        /// </summary>
        public bool Validate()
        {
            bool isValid = false;

            try
            {
                base.GetPostFixNotation(ExpressionType.StringCompare);

                // Walking a copy lets the loop write into m_ExpressionTokens without invalidating
                // its enumerator.
                var tmpArray = new ArrayList(base.m_ExpressionTokens);

                foreach (var token in tmpArray)
                {
                    if (token is StringOperand)
                    {
                        var narg = new StringOperand("[lookup]");
                        narg.ExtractAndSetValue("[lookup]");
                        m_ExpressionTokens[tmpArray.IndexOf(token)] = narg;
                    }
                }

                EvaluateRPN();
                isValid = true;
            }
            catch (Exception e)
            {
                isValid = false;
            }

            return isValid;
        }

        public override object Evaluate()
        {
            string printOutExpression;
            string expressionResult;

            // Discards the printable-expression and result-text outputs and returns only the
            // evaluation result.
            return Evaluate(out printOutExpression, out expressionResult, new MediaRecord(null, null), null);
        }

        public override string ToString()
        {
            return base.ExpressionStr;
        }

        public VariableCompareExpression Clone()
        {
            return new VariableCompareExpression(this.ExpressionStr);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if(!(obj is VariableCompareExpression))
            {
                return false;
            }

            var vce = obj as VariableCompareExpression;

            // Compares by exact expression text, so "a = b" and "a=b" are not equal.
            return ToString().Equals(vce.ToString());
        }


        public static string EmptyString = "''";

        #endregion
    }
}
