/*
 * Holds the date and time used to test a schedule condition, stored as two StaticTestParameters
 * under the keys "Date" and "Time". The typed properties and the object indexer share those
 * entries.
 */
using System;
using System.Collections.Generic;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;

namespace YourSiteExplorer.Dialogs.Ivr.ConditionEditor
{
    public class ScheduleConditionTest : ITestParameterSource
    {
        private Dictionary<string, ITestParameter> mScheduleConditionParameters;

        public DateTime Date
        {
            get
            {
                return (DateTime)mScheduleConditionParameters["Date"].Value;
            }
            set
            {
                mScheduleConditionParameters["Date"].Value = value;
            }
        }

        public TimeSpan Time
        {
            get
            {
                return (TimeSpan)mScheduleConditionParameters["Time"].Value;
            }
            set
            {
                mScheduleConditionParameters["Time"].Value = value;
            }
        }

        /// <summary>
        /// The defaults are today's date at midnight and the current time of day cut to whole
        /// seconds: at 14:05:09.731, Time becomes 14:05:09.
        /// </summary>
        public ScheduleConditionTest()
        {
            DateTime now = DateTime.Now;
            mScheduleConditionParameters = new Dictionary<string, ITestParameter>() { 
                {"Date", new StaticTestParameter<string, DateTime>("Date") { Value = DateTime.Today}},
                {"Time", new StaticTestParameter<string, TimeSpan>("Time") { Value = new TimeSpan(now.Hour, now.Minute, now.Second)}}
            };
        }

        /// <summary>
        /// Keys are matched case-sensitively, so "date" reads as null and is ignored on write.
        /// Written values must be a boxed DateTime for "Date" and a TimeSpan for "Time", or the
        /// cast throws.
        /// </summary>
        public object this[object parameterID]
        {
            get
            {
                if ((parameterID is string) && mScheduleConditionParameters.ContainsKey((string)parameterID))
                {
                    return mScheduleConditionParameters[(string)parameterID].Value;
                }
                return null;
            }
            set
            {
                if ((parameterID is string) && mScheduleConditionParameters.ContainsKey((string)parameterID))
                {
                    mScheduleConditionParameters[(string)parameterID].Value = value;
                }
            }
        }
    }
}
