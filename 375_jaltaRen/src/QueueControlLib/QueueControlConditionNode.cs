/*
 * Holds one threshold condition of a queue control plan and tests a current integer value against
 * it. The constructor fixes the plan id, position, variable type, comparison operator, threshold
 * and logical operator, and read-only properties expose them. EvaluateThresholdCondition compares
 * the passed value with the stored threshold using the chosen comparison operator. The logical
 * operator is only stored and printed here, so joining this node's result with the next node's is
 * done elsewhere.
 */
using System;

namespace jaltaRen.QueueControlLib
{
    internal class QueueControlConditionNode
    {
        /// <summary>
        /// logical comparison operator on threshold the cdn
        /// </summary>
        public enum COMPARISON_OPERATOR
        {
            GREATER_THAN,
            GREATER_THAN_EQUAL_TO,
            LESS_THAN,
            LESS_THAN_EQUAL_TO,
            EQUALS,
            NOT_EQUAL_TO
        }

        /// <summary>
        /// logical operator between the cdn and the nextly cdn
        /// </summary>
        public enum LOGICAL_OPERATOR
        {
            AND,
            OR
        }

        /// <summary>
        /// Assigned only in the constructor; no member of this class changes them afterwards.
        /// </summary>
        protected Guid m_nPlanID;
        protected int m_nPosition;
        protected int m_nThresholdValue;
        protected QueueControlPlan.VariableTypes m_VariableType;
        protected COMPARISON_OPERATOR m_ComparisonOperator;
        protected LOGICAL_OPERATOR m_LogicalOperator;

        public Guid PlanID => m_nPlanID;
        public int Position => m_nPosition;
        public int ThresholdValue => m_nThresholdValue;
        public QueueControlPlan.VariableTypes VariableType => m_VariableType;
        public COMPARISON_OPERATOR ComparisonOperator => m_ComparisonOperator;
        public LOGICAL_OPERATOR LogicalOperator => m_LogicalOperator;

        /// <summary>
        /// Stores the values as given with no checks, so any position or threshold, including
        /// negative ones, is accepted.
        /// </summary>
        public QueueControlConditionNode(Guid planID, int position, QueueControlPlan.VariableTypes variableType, COMPARISON_OPERATOR comparisonOperator,
                                        int thresholdValue, LOGICAL_OPERATOR logicalOperator)
        {
            m_nPlanID = planID;
            m_nPosition = position;
            m_VariableType = variableType;
            m_ComparisonOperator = comparisonOperator;
            m_nThresholdValue = thresholdValue;
            m_LogicalOperator = logicalOperator;
        }

        /// <summary>
        /// generate a string representation
        /// </summary>
        /// <returns>string conatins condition node information</returns>
        public override String ToString()
        {
            return String.Format("Cond#:[{0}] VarType:[{1}] ComparisonOp:[{2}] ThresholdVal:[{3}] LogicalOp:[{4}]", m_nPosition, m_VariableType, m_ComparisonOperator, m_nThresholdValue, m_LogicalOperator);
        }

        /// <summary>
        /// evaluate the threshold condition using passed current value
        /// </summary>
        /// <param name="currentValue">int value for current value of real monitor variable</param>
        /// <returns>bool true if this cdn is fired by this comparsion</returns>
        public bool EvaluateThresholdCondition(int currentValue)
        {
            // Starts false so that an operator matching no case yields false instead of failing.
            bool bRet = false;

            // The current value is the left operand: with LESS_THAN and threshold 10, a current
            // value of 7 gives 7 < 10, true; a value of 10 gives false, where LESS_THAN_EQUAL_TO
            // would give true.
            switch (m_ComparisonOperator)
            {
                case COMPARISON_OPERATOR.LESS_THAN:
                    bRet = (currentValue < m_nThresholdValue);
                    break;
                case COMPARISON_OPERATOR.EQUALS:
                    bRet = (currentValue == m_nThresholdValue);
                    break;
                case COMPARISON_OPERATOR.GREATER_THAN:
                    bRet = (currentValue > m_nThresholdValue);
                    break;
                case COMPARISON_OPERATOR.LESS_THAN_EQUAL_TO:
                    bRet = (currentValue <= m_nThresholdValue);
                    break;
                case COMPARISON_OPERATOR.GREATER_THAN_EQUAL_TO:
                    bRet = (currentValue >= m_nThresholdValue);
                    break;
                case COMPARISON_OPERATOR.NOT_EQUAL_TO:
                    bRet = (currentValue != m_nThresholdValue);
                    break;
                // Reached only for an enum value outside the six declared names, such as one made
                // by a cast; the result then stays false.
                default:
                    break;

            }

            return bRet;
        }



    }
}
