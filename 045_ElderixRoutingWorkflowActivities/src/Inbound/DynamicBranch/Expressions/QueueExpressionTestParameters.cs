/*
 * Holds per-statistic values that QueueExpression.TestExpression passes to
 * ExpressionHelper.GetVariableValue, so an expression can be checked without live queue
 * statistics.
 */
using jaltaRen.Common;
using System.Collections.Generic;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions
{
    /// <summary>
    /// Container for object to hold values to be used when testing an expression
    /// </summary>
    public class QueueExpressionTestParameters
    {
        #region Member Variables

        private Dictionary<eQueueStatType, object> m_testValues;

        #endregion

        public QueueExpressionTestParameters()
        {
            m_testValues = new Dictionary<eQueueStatType, object>();
        }

        /// <summary>
        /// Adding a statistic again replaces its earlier value, so the last value given wins.
        /// </summary>
        public void AddTestParameter(eQueueStatType parameter, object value)
        {
            if (m_testValues.ContainsKey(parameter))
            {
                m_testValues[parameter] = value;
            }
            else
            {
                m_testValues.Add(parameter, value);
            }
        }

        /// <summary>
        /// Returns null for a statistic that was never added, so callers cannot tell it apart from
        /// one added with a null value.
        /// </summary>
        public object GetTestParameter(eQueueStatType parameter)
        {
            if (m_testValues.ContainsKey(parameter))
            {
                return m_testValues[parameter];
            }

            return null;
        }
    }
}
