/*
 * Decides a routing branch by testing statistics of a queue entity against an ordered set of queue
 * conditions that can be grouped with parentheses. Groupings name a starting and an ending
 * condition by GUID. CreateQueueExpressionString turns the conditions and groupings into one
 * expression string, and Evaluate wraps that string in a QueueExpression, runs it against
 * QueueEntity and logs the outcome. GetSmartHeaderTitle builds a localized, shortened version of
 * the same expression for display. All readers share mConditions, which the QueueConditions setter
 * refills in place and which GetQueueCollection and Members hand out directly.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Application.Data;
using jaltaRen.Common;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using System.Resources;
using System.Globalization;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions
{
    [Serializable]
    public class ConditionQueue : ConditionBase, IGroupByGuid<QueueCondition, CombinationOperator>, ICloneable
    {
        #region Members
        /// <summary>
        /// Both lookup tables are built once, when the type is first used, from the culture that is
        /// current at that moment. Later culture changes do not update them.
        /// </summary>
        private static readonly IDictionary<eOperator, string> mOperatorResourceLookup = LocalizableEnumConverter<eOperator>.GetLocalizedLookupTable(CultureInfo.CurrentCulture);
        private static readonly IDictionary<eQueueStatType, string> mQueueStatTypeResourceLookup = LocalizableEnumConverter<eQueueStatType>.GetLocalizedLookupTable(CultureInfo.CurrentCulture);

        #region mConditions - QueueConditionList
        /// <summary>
        ///   Gets a list of QueueConditions.
        /// </summary>
        QueueConditionCollection mConditions;
        #endregion

        #endregion

        #region Properties
        /// <summary>
        /// Evaluate only acts on an IEntityReference or a String here. Any other value leaves the
        /// base result in place.
        /// </summary>
        public object QueueEntity { get; set; }

        public QueueExpression Expression { get; set; }
        
        #region Groupings - GuidGroupingContainer
        /// <summary>
        ///   Gets or sets the Groupings.
        /// </summary>
        /// <value>The Groupings.</value>
        public GuidGroupingContainer Groupings
        {
            get; set;
        }
        #endregion
        #region Queue Conditions
        /// <summary>
        /// Gets a list of all conditions.
        /// </summary>
        /// <value></value>
        /// <returns>A List of Queue Condition.</returns>
        public List<QueueCondition> QueueConditions
        {
            // Each read returns a new list. Adding to it or removing from it does not change the
            // stored conditions.
            get { return mConditions.ToList<QueueCondition>(); }
            set
            {
                // The same collection instance is kept and refilled. Code holding it through
                // GetQueueCollection or Members sees the new contents.
                if (mConditions == null)
                {
                    mConditions = new QueueConditionCollection();
                }

                mConditions.Clear();
                mConditions.AddRange(value);
            }
        }
        #endregion
        #region Is Reportable
        /// <summary>
        /// Gets whether the condition is reportable or non-reportable.
        /// </summary>
        /// <value></value>
        /// <returns>A boolean indicating whether the condition is reportable or non-reportable.</returns>
        public bool IsReportable { get; set; }
        #endregion

        #endregion

        #region Constructors
        public ConditionQueue()
        {
            ConditionName = String.Empty;
            Groupings = new GuidGroupingContainer();
            QueueConditions = new List<QueueCondition>();
            Expression = new QueueExpression();
        }

        public ConditionQueue(QueueConditionCollection queueCollection, QueueExpression queueExpression) :
            this(queueCollection, queueExpression, new GuidGroupingContainer())
        {
        }

        public ConditionQueue(QueueConditionCollection queueCollection, QueueExpression queueExpression, GuidGroupingContainer groupings) :
            this(queueCollection, queueExpression, groupings, String.Empty)
        {
        }

        /// <summary>
        /// this() runs first and sets defaults, which are then overwritten. The items of
        /// queueCollection are copied, while groupings and queueExpression are stored as given. A
        /// null queueCollection makes ToList throw.
        /// </summary>
        public ConditionQueue(QueueConditionCollection queueCollection, QueueExpression queueExpression, GuidGroupingContainer groupings, string name)
            : this()
        {
            ConditionName = name ?? String.Empty;
            Groupings = groupings;
            QueueConditions = queueCollection.ToList<QueueCondition>();
            Expression = queueExpression;
        }
        #endregion
        #region helpers

        /// <summary>
        /// Unlike QueueConditions, this returns the live collection, not a copy.
        /// </summary>
        public QueueConditionCollection GetQueueCollection()
        {
            return mConditions;
        }

        /// <summary>
        /// Creates a conditional evaluation string in the format
        /// "(ID==Guid0[&amp;,|][(]ID=Guid1[&amp;,|][)]...[&amp;,|][(]IDX[)])" based on any grouping that may have been selected from the UI.
        /// </summary>
        public string CreateQueueExpressionString()
        {
            var builder = new StringBuilder();

            var queueConditions = GetQueueCollection();

            var conditionGroupings = Groupings;

            // These map each condition ID to how many groupings open at it and how many close at
            // it.
            var conditionGroupStartLevelDict = new Dictionary<Guid, int>();
            var conditionGroupEndLevelDict = new Dictionary<Guid, int>();

            foreach (var item in queueConditions.Cast<QueueCondition>())
            {
                //For each condition, count the multiple times it's used as the start of a grouping
                conditionGroupStartLevelDict.Add(item.ID, conditionGroupings.GuidConditionGroupings.Count(gg => gg.StartingCondition == item.ID));

                //For each condition, count the multiple times it's used as the end of a grouping
                conditionGroupEndLevelDict.Add(item.ID, conditionGroupings.GuidConditionGroupings.Count(gg => gg.EndingCondition == item.ID));
            }

            // Every condition except the last is rendered with true as its final argument. For
            // example, with conditions A, B, C and one grouping from A to B, A gets start 1 and
            // end 0, B gets 0 and 1, and C gets 0 and 0.
            for (var index = 0; index < queueConditions.Count - 1; index++)
            {
                var startNum = conditionGroupStartLevelDict[queueConditions[index].ID];
                var endNum = conditionGroupEndLevelDict[queueConditions[index].ID];

                builder.Append(queueConditions[index].GetConditionAsEnumString(startNum, endNum, true));
            }

            // With no conditions the result is an empty string.
            if (queueConditions.Count > 0)
            {
                var startNum = conditionGroupStartLevelDict[queueConditions[queueConditions.Count - 1].ID];
                var endNum = conditionGroupEndLevelDict[queueConditions[queueConditions.Count - 1].ID];

                builder.Append(queueConditions[queueConditions.Count - 1].GetConditionAsEnumString(startNum, endNum, false));
            }

            return builder.ToString();
        }

        public string GetSmartHeaderTitle()
        {
            var expressionBuilder = new StringBuilder();
            var groups = this.Groupings.GetGroupings().ToList();

            // Conditions are taken in SequenceNumber order and matched to groupings by
            // QueueConditionId. CreateQueueExpressionString instead uses collection order and ID.
            this.GetQueueCollection().AsEnumerable<QueueCondition>().OrderBy(qcc => qcc.SequenceNumber).ToList().ForEach(qcc =>
            {
                // One "(" is written for each grouping that starts here, so two groups opening at
                // the same condition give "((".
                groups.Where(gg => gg.StartingCondition == qcc.QueueConditionId).ForEach(gg => expressionBuilder.Append("("));

                string valueToEvaluate = qcc.ValueToEvaluate;

                // An empty value is shown as VariableCompareExpression.EmptyString, which also
                // goes through the GUID check below.
                if (valueToEvaluate == string.Empty)
                {
                    valueToEvaluate = VariableCompareExpression.EmptyString;
                }
                // If the value is a GUID that matches a call variable, its display name is shown.
                // Otherwise the raw text stays.
                if (Guid.TryParse(valueToEvaluate, out Guid guidResult))
                {
                    CallVariable callVariable = LookUpManager.CallVariableAll.Find(c => guidResult == c.ID);

                    if (callVariable != null)
                    {
                        valueToEvaluate = callVariable.DisplayName;
                    }
                }

                expressionBuilder.AppendFormat("{0} {1} {2}", mQueueStatTypeResourceLookup[qcc.StatType], mOperatorResourceLookup[qcc.Operator], valueToEvaluate);

                groups.Where(gg => gg.EndingCondition == qcc.QueueConditionId).ForEach(gg => expressionBuilder.Append(")"));

                // If SequenceNumbers run 0 to n-1, every condition except the last is followed by
                // its DecisionType.
                if (qcc.SequenceNumber < this.QueueConditions.Count - 1)
                {
                    expressionBuilder.AppendFormat(" {0} ", qcc.DecisionType);
                }
            });

            string result = expressionBuilder.ToString();

            // Titles over 50 characters are cut to exactly 50. A 70-character expression keeps
            // only its first 50 characters, which may drop closing parentheses.
            if (result.Length > 50)
            {
                result = result.Substring(0, 50);
            }

            return result;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Evaluates the expression built from the queue conditions against the queue entity.
        /// Returns false when there are no conditions or when the evaluation fails.
        /// </summary>
        /// <param name="activity"></param>
        /// <param name="context"></param>
        /// <param name="record"></param>
        public override bool Evaluate(Activity activity, NativeActivityContext context, IMediaRecord record)
        {
            // This base result is returned as-is only when conditions exist and QueueEntity is
            // neither an IEntityReference nor a String.
            bool result = base.Evaluate(activity, context, record);

            try
            {
                if (QueueConditions.Count > 0)
                {
                    // The evaluation fills this with details that go into the log message.
                    string expressionResultsDictionary = String.Empty;
                    // A new expression is built from the current conditions on every call. The
                    // Expression property is not used here.
                    QueueExpression expression = new QueueExpression(CreateQueueExpressionString());

                    if (QueueEntity is IEntityReference)
                        result = expression.Evaluate(context, QueueEntity as IEntityReference, record, out expressionResultsDictionary);
                    else if (QueueEntity is String)
                        result = expression.Evaluate(context, QueueEntity.ToString(), record, out expressionResultsDictionary);

                    var message = String.Format("{0} - Evaluated Condition ({1}) - result = {2}", activity, expressionResultsDictionary, result);

                    TraceHelper.ConversationLog(this, Level.Trace, record, message);

                    // Every evaluation goes to the conversation log, but only matches are also
                    // written to the database trace.
                    if (result)
                        TraceHelper.DbTraceLog(this, context, record, message);

                }
                else
                    result = false;
            }
            catch (ArgumentException e)
            {
                // An ArgumentException, such as a duplicate condition ID, is logged with the
                // activity name and then as the exception itself. The branch then does not match.
                TraceHelper.ConversationLog(this, Level.Error, record, "{0} - Argument Exception Occurred", activity);
                TraceHelper.ConversationLog(this, record, e, false);
                result = false;
            }
            catch (Exception ex)
            {
                // Any other failure also yields false instead of propagating.
                TraceHelper.ConversationLog(this, record, ex, false);
                result = false;
            }

            return result;
        }

        public override string ToString()
        {
            // Unlike GetSmartHeaderTitle, this uses the raw enum values and the stored text and is
            // not truncated.
            return GuidGroupingHelper.Get_Grouping_Expression(member => String.Format("{0} {1} {2}", member.StatType, member.Operator, member.ValueToEvaluate),
                 memberJoin => String.Format(" {0} ", memberJoin.DecisionType), this);
        }
        #endregion

        #region IGroupByGuidImplementation
        /// <summary>
        /// Gets the Members.
        /// </summary>
        /// <value>The Members.</value>
        public IList<QueueCondition> Members
        {
            // This exposes the live collection for the grouping interface, for example to
            // GuidGroupingHelper in ToString.
            get { return mConditions; }
        }
        #endregion
        #region Clone Members
        public override object Clone()
        {
            // The new instance starts with default members, and each one is replaced below.
            ConditionQueue cloned = new ConditionQueue();

            var queueConditionsList = new List<QueueCondition>();

            foreach (QueueCondition condition in this.QueueConditions)
            {
                var clonedCondition = condition.Clone();
                // The ID is set to the original's, so the copied groupings, which refer to
                // conditions by ID, still match the cloned conditions.
                clonedCondition.ID = condition.ID;
                queueConditionsList.Add(clonedCondition);
            }
            
            cloned.QueueConditions = queueConditionsList;

            cloned.Groupings = new GuidGroupingContainer();
            foreach (GuidGrouping item in this.Groupings.GetGroupings())
            {
                // New GuidGrouping objects are created, so editing the clone's groupings leaves
                // the original's unchanged.
                cloned.Groupings.AddGrouping(new GuidGrouping(item.StartingCondition, item.EndingCondition));
            }

            if (Expression != null)
                cloned.Expression = Expression.Clone();

            cloned.ConditionName = this.ConditionName;

            // An entity that is not ICloneable is shared by reference with the clone.
            if (QueueEntity is ICloneable)
                cloned.QueueEntity = (QueueEntity as ICloneable).Clone();
            else
                cloned.QueueEntity = QueueEntity;

            cloned.IsReportable = this.IsReportable;

            return cloned;
        }
        #endregion
        #region NotImplemented
        public override bool Evaluate(NativeActivityContext context, params object[] parameters)
        {
            throw new NotImplementedException();
        }

        public override bool Equals(ICondition other)
        {
            ConditionQueue otherAsQueue = other as ConditionQueue;

            if (otherAsQueue != null)
            {
                // Because && binds tighter than ||, the entities match in two cases. Either the
                // other entity is a string equal to this entity's text, or both are entity
                // references with equal Reference. In the string case only the other side's type
                // is checked, and a null entity here never matches a string.
                if (otherAsQueue.QueueEntity is string && otherAsQueue.QueueEntity.ToString() == QueueEntity?.ToString() ||
                    otherAsQueue.QueueEntity is IEntityReference && QueueEntity is IEntityReference && ((IEntityReference)otherAsQueue.QueueEntity).Reference == ((IEntityReference)QueueEntity).Reference)
                {
                    // Conditions are compared only on StatType, Operator and ValueToEvaluate.
                    // DecisionType and IDs are not part of this comparison.
                    return ConditionBase.AreEquivalent(this, otherAsQueue, 
                        (a, b) => { return a.StatType == b.StatType && a.Operator == b.Operator && a.ValueToEvaluate == b.ValueToEvaluate; });
                }
            }

            // A different condition type or a different queue entity always means not equal.
            return false;
        }
        #endregion
    }
}
