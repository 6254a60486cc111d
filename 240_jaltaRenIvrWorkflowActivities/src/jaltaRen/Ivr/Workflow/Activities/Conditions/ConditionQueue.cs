using System;
using System.Collections.Generic;
using System.Linq;
using System.Workflow.ComponentModel;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Telephony.Utils;
using jaltaRen.Workflow.Telephony;

namespace jaltaRen.Ivr.Workflow.Activities.Conditions
{
    /// <summary>
    /// A queue branch's condition: holds when the queue's statistics satisfy Expression (the
    /// queue conditions the dialog built, combined by their groupings). The queue is QueueId: a
    /// queue, a queue group or a call variable that holds one.
    /// </summary>
    public class ConditionQueue : ConditionBase, ICloneable
    {
        private readonly QueueConditionCollection m_conditions = new QueueConditionCollection();
        private GuidGroupingContainer m_groupings = new GuidGroupingContainer();
        private QueueExpression m_expression = new QueueExpression();
        private Guid m_queueId;

        public ConditionQueue()
        {
            ConditionName = string.Empty;
        }

        public ConditionQueue(QueueConditionCollection queueCollection, QueueExpression queueExpression)
            : this()
        {
            QueueConditions = queueCollection.ToList<QueueCondition>();
            Expression = queueExpression;
        }

        public string ConditionName { get; set; }

        /// <summary>
        /// The queue, queue group or call variable; the expression carries the same id.
        /// </summary>
        public Guid QueueId
        {
            get { return m_queueId != Guid.Empty ? m_queueId : m_expression.QueueID; }
            set
            {
                m_queueId = value;
                m_expression.QueueID = value;
            }
        }

        public bool IsReportable { get; set; }

        public GuidGroupingContainer Groupings
        {
            get { return m_groupings; }
            set { m_groupings = value ?? new GuidGroupingContainer(); }
        }

        public List<QueueCondition> QueueConditions
        {
            get { return m_conditions.ToList<QueueCondition>(); }
            set
            {
                m_conditions.Clear();
                m_conditions.AddRange(value);
            }
        }

        public QueueExpression Expression
        {
            get { return m_expression; }
            set
            {
                m_expression = value ?? new QueueExpression();
                if (m_queueId != Guid.Empty)
                {
                    m_expression.QueueID = m_queueId;
                }
            }
        }

        public override bool Evaluate(Activity activity, IServiceProvider provider)
        {
            ActivityExecutionContext context = provider as ActivityExecutionContext;
            bool result = false;
            try
            {
                string diagnosis = string.Empty;
                result = new QueueExpression(Expression.ToString(), QueueId).Evaluate(ref diagnosis, context);
                Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(context), String.Format("{0} - Evaluated Condition ({1}) - result = {2}", activity, diagnosis, result));
            }
            catch (Exception ex)
            {
                VwmLogWrapper.Log(ex, TelephonyActivityHelper.GetCallRecord(context));
            }

            return result;
        }

        public object Clone()
        {
            ConditionQueue clone = new ConditionQueue();
            clone.ConditionName = ConditionName;
            clone.IsReportable = IsReportable;
            clone.Groupings = Groupings.Clone();
            clone.QueueConditions = QueueConditions;
            clone.Expression = new QueueExpression(Expression.ToString(), QueueId);
            clone.QueueId = QueueId;
            return clone;
        }

        public override string ToString()
        {
            return Expression.ToString();
        }
    }
}
