/*
 * Exception subclass that adds nothing beyond passing its message to the base Exception.
 */
using System;

namespace Elderix.Routing.Workflow.Activities.Execution.ExecuteProcessChildren
{
    public class CallbackRetrieveNoRecordException : Exception
    {
        public CallbackRetrieveNoRecordException(String message) : base(message) { }
    }
}
