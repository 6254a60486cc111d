using System;
using System.Collections;
using jaltaRen.Framework.Common.Math.Expression;
using jaltaRen.Math.Expression;
using Elderix.Routing.Workflow.Common.Media;
using Token = jaltaRen.Framework.Common.Logging.Token;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions
{
    public partial class VariableCompareExpression
    {
        /// <summary>
        /// Evaluates the comparison against the call: each string operand naming a call variable
        /// is replaced by that variable's value on the media record, as QueueExpression does for
        /// its operands. printOutExpression is the expression as parsed, expressionResult the
        /// same text with the values put in.
        /// </summary>
        public bool Evaluate(out string printOutExpression, out string expressionResult, IMediaRecord mediaRecord, Token loggingToken)
        {
            base.GetPostFixNotation(ExpressionType.StringCompare);

            printOutExpression = base.ExpressionStr.ToLower();
            expressionResult = printOutExpression;

            var tmpArray = new ArrayList(base.m_ExpressionTokens);
            for (int i = 0; i < tmpArray.Count; i++)
            {
                var operand = tmpArray[i] as StringOperand;
                if (operand == null)
                {
                    continue;
                }

                string keyValue = string.Empty;
                var narg = ExpressionHelper.UpdateOperandWithMediaRecordValue(operand, mediaRecord, loggingToken ?? new Token(string.Empty), ref keyValue);
                if (narg != null)
                {
                    m_ExpressionTokens[i] = narg;
                    expressionResult = expressionResult.Replace(operand.Name, !string.IsNullOrEmpty(keyValue) ? keyValue : Convert.ToString(narg.Value));
                }
            }

            return (bool)EvaluateRPN();
        }
    }
}
