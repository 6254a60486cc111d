/*
 * Immutable serializable pair of an ID string and a value string, set only through the
 * constructor; a default instance holds nulls.
 */
using System;

namespace Elderix.Routing.Workflow.Activities.Execution
{
    [Serializable]
    public struct ExecutionOutput
    {
        private readonly string mId;
        private readonly string mValue;

        public string ID { get { return mId; } }
        public string Value { get { return mValue; } }


        public ExecutionOutput(string id, string value)
        {
            mId = id;
            mValue = value;
        }
    }
}
