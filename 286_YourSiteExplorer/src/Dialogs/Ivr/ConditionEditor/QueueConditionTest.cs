/*
 * Keeps one set of queue statistics for testing a queue condition, one typed parameter per
 * eQueueStatType, and can turn a ConditionQueue into a test expression string. Each statistic
 * lives in a StaticTestParameter in a dictionary owned by the instance. The named properties and
 * the object indexer read and write the same entries, so a value set one way is seen the other
 * way. A new instance starts with every statistic at its type's default: 0, TimeSpan.Zero or
 * false. CreateTestExpression is static and never touches the stored statistics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Common;

namespace YourSiteExplorer.Dialogs.Ivr.ConditionEditor
{
    /// <summary>
    /// An instance of a Queue Condition test. Queue Condition tests are only 
    /// loosely related to the branch Queue Conditions structure.
    /// </summary>
    public class QueueConditionTest : ITestParameterSource
    {
        /// <summary>
        /// Each key maps to a parameter whose T fixes the type that entry accepts: the counts and
        /// SERVICE_LEVEL are int, the times are TimeSpan, and PATH_DND and PATH_UNAVAILABLE are
        /// bool. The typed properties below cast to the same T, so changing an entry's T here also
        /// means changing its property type.
        /// </summary>
        private Dictionary<eQueueStatType, ITestParameter> mQueueStatParameters = new Dictionary<eQueueStatType, ITestParameter>() {
            {eQueueStatType.AGENTS_AVAILABLE, new StaticTestParameter<eQueueStatType, int>(eQueueStatType.AGENTS_AVAILABLE)},
            {eQueueStatType.AGENTS_IDLE, new StaticTestParameter<eQueueStatType, int>(eQueueStatType.AGENTS_IDLE)},
            {eQueueStatType.AGENTS_UNAVAILABLE, new StaticTestParameter<eQueueStatType, int>(eQueueStatType.AGENTS_UNAVAILABLE)},
            {eQueueStatType.AVERAGE_TIME_TO_ABANDON, new StaticTestParameter<eQueueStatType, TimeSpan>(eQueueStatType.AVERAGE_TIME_TO_ABANDON)},
            {eQueueStatType.AVERAGE_TIME_TO_ANSWER, new StaticTestParameter<eQueueStatType, TimeSpan>(eQueueStatType.AVERAGE_TIME_TO_ANSWER)},
            {eQueueStatType.CALL_LOAD, new StaticTestParameter<eQueueStatType, int>(eQueueStatType.CALL_LOAD)},
            {eQueueStatType.EXPECTED_WAIT_TIME, new StaticTestParameter<eQueueStatType, TimeSpan>(eQueueStatType.EXPECTED_WAIT_TIME)},
            {eQueueStatType.LONGEST_WAIT_TIME, new StaticTestParameter<eQueueStatType, TimeSpan>(eQueueStatType.LONGEST_WAIT_TIME)},
            {eQueueStatType.NUMBER_CALLS_WAITING, new StaticTestParameter<eQueueStatType, int>(eQueueStatType.NUMBER_CALLS_WAITING)},
            {eQueueStatType.PATH_DND, new StaticTestParameter<eQueueStatType, bool>(eQueueStatType.PATH_DND)},
            {eQueueStatType.PATH_UNAVAILABLE, new StaticTestParameter<eQueueStatType, bool>(eQueueStatType.PATH_UNAVAILABLE)},
            {eQueueStatType.SERVICE_LEVEL, new StaticTestParameter<eQueueStatType, int>(eQueueStatType.SERVICE_LEVEL)},
            {eQueueStatType.LAST_QUEUE_UPDATE_RECEIVED, new StaticTestParameter<eQueueStatType, TimeSpan>(eQueueStatType.LAST_QUEUE_UPDATE_RECEIVED)}
        };

        /// <summary>
        /// Each property below forwards to its dictionary entry: the getter unboxes the stored
        /// object, and the setter boxes the value, which the parameter casts back to its T.
        /// </summary>
        public int AGENTS_AVAILABLE
        {
            get
            {
                return (int)mQueueStatParameters[eQueueStatType.AGENTS_AVAILABLE].Value;
            }
            set
            {
                mQueueStatParameters[eQueueStatType.AGENTS_AVAILABLE].Value = value;
            }
        }

        public int AGENTS_IDLE
        {
            get
            {
                return (int)mQueueStatParameters[eQueueStatType.AGENTS_IDLE].Value;
            }
            set
            {
                mQueueStatParameters[eQueueStatType.AGENTS_IDLE].Value = value;
            }
        }

        public int AGENTS_UNAVAILABLE
        {
            get
            {
                return (int)mQueueStatParameters[eQueueStatType.AGENTS_UNAVAILABLE].Value;
            }
            set
            {
                mQueueStatParameters[eQueueStatType.AGENTS_UNAVAILABLE].Value = value;
            }
        }

        public TimeSpan AVERAGE_TIME_TO_ABANDON
        {
            get
            {
                return (TimeSpan)mQueueStatParameters[eQueueStatType.AVERAGE_TIME_TO_ABANDON].Value;
            }
            set
            {
                mQueueStatParameters[eQueueStatType.AVERAGE_TIME_TO_ABANDON].Value = value;
            }
        }

        public TimeSpan AVERAGE_TIME_TO_ANSWER
        {
            get
            {
                return (TimeSpan)mQueueStatParameters[eQueueStatType.AVERAGE_TIME_TO_ANSWER].Value;
            }
            set
            {
                mQueueStatParameters[eQueueStatType.AVERAGE_TIME_TO_ANSWER].Value = value;
            }
        }

        public int CALL_LOAD
        {
            get
            {
                return (int)mQueueStatParameters[eQueueStatType.CALL_LOAD].Value;
            }
            set
            {
                mQueueStatParameters[eQueueStatType.CALL_LOAD].Value = value;
            }
        }

        public TimeSpan EXPECTED_WAIT_TIME
        {
            get
            {
                return (TimeSpan)mQueueStatParameters[eQueueStatType.EXPECTED_WAIT_TIME].Value;
            }
            set
            {
                mQueueStatParameters[eQueueStatType.EXPECTED_WAIT_TIME].Value = value;
            }
        }

        public TimeSpan LONGEST_WAIT_TIME
        {
            get
            {
                return (TimeSpan)mQueueStatParameters[eQueueStatType.LONGEST_WAIT_TIME].Value;
            }
            set
            {
                mQueueStatParameters[eQueueStatType.LONGEST_WAIT_TIME].Value = value;
            }
        }

        public int NUMBER_CALLS_WAITING
        {
            get
            {
                return (int)mQueueStatParameters[eQueueStatType.NUMBER_CALLS_WAITING].Value;
            }
            set
            {
                mQueueStatParameters[eQueueStatType.NUMBER_CALLS_WAITING].Value = value;
            }
        }

        public bool PATH_DND
        {
            get
            {
                return (bool)mQueueStatParameters[eQueueStatType.PATH_DND].Value;
            }
            set
            {
                mQueueStatParameters[eQueueStatType.PATH_DND].Value = value;
            }
        }

        public bool PATH_UNAVAILABLE
        {
            get
            {
                return (bool)mQueueStatParameters[eQueueStatType.PATH_UNAVAILABLE].Value;
            }
            set
            {
                mQueueStatParameters[eQueueStatType.PATH_UNAVAILABLE].Value = value;
            }
        }

        public int SERVICE_LEVEL
        {
            get
            {
                return (int)mQueueStatParameters[eQueueStatType.SERVICE_LEVEL].Value;
            }
            set
            {
                mQueueStatParameters[eQueueStatType.SERVICE_LEVEL].Value = value;
            }
        }
        
        public TimeSpan LAST_QUEUE_UPDATE_RECEIVED
        {
            get
            {
                return (TimeSpan)mQueueStatParameters[eQueueStatType.LAST_QUEUE_UPDATE_RECEIVED].Value;
            }
            set
            {
                mQueueStatParameters[eQueueStatType.LAST_QUEUE_UPDATE_RECEIVED].Value = value;
            }
        }


        /// <summary>
        /// Gives generic access by identifier. A key that is not an eQueueStatType, or an enum
        /// value absent from the dictionary, reads as null and is silently ignored on write. A
        /// written value must be boxed as the entry's exact type, for example an int for
        /// AGENTS_IDLE; a long or a null for that entry throws when the parameter casts it.
        /// </summary>
        public object this[object parameterID]
        {
            get
            {
                if (parameterID is eQueueStatType && mQueueStatParameters.ContainsKey((eQueueStatType)parameterID))
                {
                    return mQueueStatParameters[((eQueueStatType)parameterID)].Value;
                }
                return null;
            }
            set
            {
                if (parameterID is eQueueStatType && mQueueStatParameters.ContainsKey((eQueueStatType)parameterID))
                {
                    mQueueStatParameters[((eQueueStatType)parameterID)].Value = value;
                }
            }
        }

        /// <summary>
        /// Concatenates each condition's enum string in collection order, passing how many
        /// groupings open and close at that condition. An empty collection gives an empty string.
        /// </summary>
        public static string CreateTestExpression(ConditionQueue target)
        {
            StringBuilder testExpr = new StringBuilder();
            QueueConditionCollection qc = target.GetQueueCollection();
            GuidGroupingContainer ggc = target.Groupings;

            #region Generate StartGroup Map
            // For each condition ID, these maps count how many groupings start (startMap) and end
            // (endMap) at it. Example: with groupings A..B and A..C over conditions A, B, C,
            // startMap is A=2, B=0, C=0 and endMap is A=0, B=1, C=1. A condition ID that appears
            // twice in the collection makes Add throw.
            Dictionary<Guid, int> startMap = new Dictionary<Guid, int>();
            Dictionary<Guid, int> endMap = new Dictionary<Guid, int>();

            foreach (QueueCondition cond in qc)
            {
                startMap.Add(cond.ID, ggc.GuidConditionGroupings.Count(gg => gg.StartingCondition == cond.ID));
                endMap.Add(cond.ID, ggc.GuidConditionGroupings.Count(gg => gg.EndingCondition == cond.ID));
            }
            #endregion

            // Every condition but the last is passed true as the third argument. The loop stops
            // one short so the last condition can be handled below with false.
            for (int i = 0; i < qc.Count - 1; i++)
            {
                var startGroup = startMap[qc[i].ID];
                var endGroup = endMap[qc[i].ID];

                testExpr.Append(qc[i].GetConditionAsEnumString(startGroup, endGroup, true));
            }

            // Guards the empty collection, where qc.Count - 1 would be -1. With a single condition
            // the loop above does nothing and only this call runs.
            if (qc.Count > 0)
            {
                var startGroup = startMap[qc[qc.Count - 1].ID];
                var endGroup = endMap[qc[qc.Count - 1].ID];

                testExpr.Append(qc[qc.Count - 1].GetConditionAsEnumString(startGroup, endGroup, false));
            }

            return testExpr.ToString();
        }
    }
}
