using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Workflow.ComponentModel;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Workflow.Telephony;

namespace jaltaRen.Ivr.Workflow.Activities.Conditions
{
    /// <summary>
    /// A variable-compare branch's condition: each of its conditions compares a call variable's
    /// value with a value (or with another call variable, named by its id), and the results are
    /// combined by their And/Or and groupings.
    /// </summary>
    public class ConditionVariableCompare : ConditionBase, ICloneable, IGroupByGuid<VariableCompareCondition, CombinationOperator>
    {
        private readonly VariableCompareConditionCollection m_conditions;
        private GuidGroupingContainer m_groupings = new GuidGroupingContainer();

        public ConditionVariableCompare()
            : this(new VariableCompareConditionCollection())
        {
        }

        public ConditionVariableCompare(VariableCompareConditionCollection conditionCollection)
        {
            ConditionName = string.Empty;
            m_conditions = conditionCollection;
        }

        public string ConditionName { get; set; }

        public bool IsReportable { get; set; }

        public List<VariableCompareCondition> VariableCompareConditions
        {
            get { return m_conditions.ToList<VariableCompareCondition>(); }
            set
            {
                m_conditions.Clear();
                m_conditions.AddRange(value);
            }
        }

        public GuidGroupingContainer Groupings
        {
            get { return m_groupings; }
            set { m_groupings = value ?? new GuidGroupingContainer(); }
        }

        IList<VariableCompareCondition> IGroupByGuid<VariableCompareCondition, CombinationOperator>.Members
        {
            get { return m_conditions; }
        }

        /// <summary>
        /// The comparisons as text: variable, operator, value, with their groupings and joins.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public jaltaRen.Math.Expression.Expression Expression
        {
            get { return new jaltaRen.Math.Expression.Expression(ToString()); }
        }

        public override bool Evaluate(Activity activity, IServiceProvider provider)
        {
            ActivityExecutionContext context = provider as ActivityExecutionContext;
            CallRecord callRecord = TelephonyActivityHelper.GetCallRecord(context);
            try
            {
                return callRecord != null && Evaluate(id =>
                {
                    var variable = callRecord.GetVariable(id);
                    return variable == null || variable.Data == null ? null : variable.Data.ToString();
                }, TelephonyActivityHelper.GetLoggingToken(context));
            }
            catch (Exception ex)
            {
                VwmLogWrapper.Log(ex, callRecord);
                return false;
            }
        }

        /// <summary>
        /// Whether the comparisons hold for the call variables' values (valueOf: a variable's
        /// value by id, null when the call has no such variable); false when there are none.
        /// </summary>
        public bool Evaluate(Func<Guid, string> valueOf, Token token)
        {
            if (m_conditions.Count == 0)
            {
                return false;
            }

            string expression = GuidGroupingHelper.Get_Grouping_Expression<VariableCompareCondition, CombinationOperator>(
                condition => Compare(valueOf(condition.Variable), condition.Operator, ResolveValue(condition.ValueToEvaluate, valueOf)) ? "TRUE" : "FALSE",
                condition => " " + condition.DecisionType + " ",
                this);
            bool match = (bool)new jaltaRen.Math.Expression.Expression(expression).Evaluate();
            Logger.Log(Level.Debug, token, String.Format("{0} - Variable compare: {1} = {2}", ConditionName, expression, match));
            return match;
        }

        /// <summary>
        /// The value compared with: the call variable's value when it names one by id, the text
        /// without its quotes otherwise ('' is the empty value).
        /// </summary>
        private static string ResolveValue(string value, Func<Guid, string> valueOf)
        {
            value = (value ?? string.Empty).Trim();
            Guid variableId;
            if (Guid.TryParse(value, out variableId))
            {
                string variableValue = valueOf(variableId);
                if (variableValue != null)
                {
                    return variableValue;
                }
            }

            if (value.Length > 1 && value[0] == '\'' && value[value.Length - 1] == '\'')
            {
                value = value.Substring(1, value.Length - 2);
            }

            return value;
        }

        /// <summary>
        /// One comparison: numbers when both sides are numbers, else text ignoring case
        /// (CaseContains alone minds case). Between takes "low,high", both included.
        /// </summary>
        public static bool Compare(string actual, eOperator op, string expected)
        {
            actual = actual ?? string.Empty;
            expected = expected ?? string.Empty;
            double actualNumber;
            double expectedNumber = 0;
            bool numeric = double.TryParse(actual, NumberStyles.Float, CultureInfo.InvariantCulture, out actualNumber)
                && double.TryParse(expected, NumberStyles.Float, CultureInfo.InvariantCulture, out expectedNumber);
            int order = numeric ? actualNumber.CompareTo(expectedNumber) : string.Compare(actual, expected, StringComparison.OrdinalIgnoreCase);

            switch (op)
            {
                case eOperator.GreaterThan:
                    return order > 0;
                case eOperator.GreaterThanOrEqual:
                    return order >= 0;
                case eOperator.LessThan:
                    return order < 0;
                case eOperator.LessThanOrEqual:
                    return order <= 0;
                case eOperator.Equal:
                case eOperator.CompareVariable:
                    return order == 0;
                case eOperator.NotEqual:
                    return order != 0;
                case eOperator.IsNumericallyEqualTo:
                    return numeric && order == 0;
                case eOperator.Contains:
                    return actual.IndexOf(expected, StringComparison.OrdinalIgnoreCase) >= 0;
                case eOperator.CaseContains:
                    return actual.Contains(expected);
                case eOperator.NotContains:
                    return actual.IndexOf(expected, StringComparison.OrdinalIgnoreCase) < 0;
                case eOperator.StartsWith:
                    return actual.StartsWith(expected, StringComparison.OrdinalIgnoreCase);
                case eOperator.EndsWith:
                    return actual.EndsWith(expected, StringComparison.OrdinalIgnoreCase);
                case eOperator.Length:
                    int length;
                    return int.TryParse(expected, out length) && actual.Length == length;
                case eOperator.Always:
                    return true;
                case eOperator.IsEmpty:
                    return actual.Length == 0;
                case eOperator.NotNull:
                    return actual.Length > 0;
                case eOperator.Between:
                    string[] bounds = expected.Split(',');
                    return bounds.Length == 2 && Compare(actual, eOperator.GreaterThanOrEqual, bounds[0].Trim()) && Compare(actual, eOperator.LessThanOrEqual, bounds[1].Trim());
                default:
                    return false;
            }
        }

        public object Clone()
        {
            VariableCompareConditionCollection conditions = new VariableCompareConditionCollection();
            conditions.AddRange(m_conditions.Clone());
            ConditionVariableCompare clone = new ConditionVariableCompare(conditions);
            clone.ConditionName = ConditionName;
            clone.IsReportable = IsReportable;
            clone.Groupings = Groupings.Clone();
            return clone;
        }

        public override string ToString()
        {
            return GuidGroupingHelper.Get_Grouping_Expression<VariableCompareCondition, CombinationOperator>(
                condition => condition.GetCallVariable().DisplayName + " " + condition.Operator + " " + condition.ValueToEvaluate,
                condition => " " + condition.DecisionType + " ",
                this);
        }
    }
}
