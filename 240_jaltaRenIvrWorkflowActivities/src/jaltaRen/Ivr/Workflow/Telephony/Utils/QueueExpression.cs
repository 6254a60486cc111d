using System;
using System.Collections;
using System.Workflow.ComponentModel;
using jaltaRen.Common;
using jaltaRen.Ivr.Common;
using jaltaRen.Math.Expression;
using jaltaRen.Workflow.Telephony;

namespace jaltaRen.Ivr.Workflow.Telephony.Utils
{
    /// <summary>
    /// A queue condition's expression over the queue's statistics ("number_calls_waiting > 5 and
    /// path_dnd = false"): each statistic named is replaced by the queue's current value, then the
    /// expression is evaluated (in a callflow through QueueExpressionExtensions).
    /// </summary>
    [Serializable]
    public class QueueExpression : Expression
    {
        public QueueExpression()
            : this(string.Empty, Guid.Empty)
        {
        }

        public QueueExpression(string expression)
            : this(expression, Guid.Empty)
        {
        }

        public QueueExpression(string expression, Guid queueId)
            : base(expression)
        {
            QueueID = queueId;
        }

        public Guid QueueID { get; set; }

        /// <summary>
        /// True for an empty expression (no conditions to check); diagnosisMessage gets the
        /// expression with the values put in.
        /// </summary>
        public bool Evaluate(ref string diagnosisMessage, IQueueStats stats)
        {
            diagnosisMessage = (ExpressionStr ?? string.Empty).ToLower();
            if (string.IsNullOrEmpty(ExpressionStr))
            {
                return true;
            }

            GetPostFixNotation();
            ArrayList tokens = new ArrayList(m_ExpressionTokens);
            for (int i = 0; i < tokens.Count; i++)
            {
                VariableOperand variable = tokens[i] as VariableOperand;
                eQueueStatType statType;
                if (variable == null || !Enum.TryParse(variable.Name, true, out statType))
                {
                    continue;
                }

                if (stats == null)
                {
                    throw new ArgumentException(string.Format("No statistics for queue {0}", QueueID));
                }

                int value = stats.GetStat(statType);
                Operand operand;
                if (statType == eQueueStatType.PATH_DND || statType == eQueueStatType.IS_QUEUE_CLOSED_FROM_SCHEDULE)
                {
                    operand = new BoolOperand(variable.Name, value != 0);
                }
                else
                {
                    operand = new LongOperand(variable.Name);
                    operand.ExtractAndSetValue(value.ToString());
                }

                m_ExpressionTokens[i] = operand;
                diagnosisMessage = diagnosisMessage.Replace(variable.Name, Convert.ToString(operand.Value));
            }

            return (bool)EvaluateRPN();
        }

        public override string ToString()
        {
            return ExpressionStr;
        }
    }
}

namespace jaltaRen.Ivr.Workflow
{
    /// <summary>
    /// A queue expression evaluated in a running callflow: the statistics of its queue from the
    /// runtime's IQueueStatsProvider (by QueueID, else the queue id, DN or name that the call
    /// variable with that id holds). Kept apart from QueueExpression so that the expression itself
    /// needs no WF3 types.
    /// </summary>
    public static class QueueExpressionExtensions
    {
        public static bool Evaluate(this Telephony.Utils.QueueExpression expression, ref string diagnosisMessage, ActivityExecutionContext context)
        {
            IQueueStatsProvider provider = context == null ? null : context.GetService<IQueueStatsProvider>();
            if (provider == null)
            {
                throw new InvalidOperationException("No queue statistics service in the workflow runtime");
            }

            IQueueStats stats = provider.GetQueueStats(expression.QueueID);
            CallRecord callRecord = TelephonyActivityHelper.GetCallRecord(context);
            var variable = callRecord == null ? null : callRecord.GetVariable(expression.QueueID);
            if (stats == null && variable != null && variable.Data != null)
            {
                Guid queueId;
                stats = Guid.TryParse(variable.Data.ToString(), out queueId) ? provider.GetQueueStats(queueId) : provider.GetQueueStats(variable.Data.ToString());
            }

            return expression.Evaluate(ref diagnosisMessage, stats);
        }
    }
}
