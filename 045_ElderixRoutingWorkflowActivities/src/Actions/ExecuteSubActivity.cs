using Elderix.Routing.Workflow.Activities.Execution;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;

namespace Elderix.Routing.Workflow.Activities.Actions
{
    using System;
    using System.Reactive.Concurrency;
    using System.Reactive.Linq;
    using System.Activities;
    using jaltaRen.Framework.Common.Logging;
    using global::Elderix.Routing.Workflow.Common.Media;

    /// <summary>
    /// Workflow Activity to execute a process as a subprocess
    /// </summary>
    public class ExecuteSubActivity : Activity
    {
        /// <summary>
        /// Executing process to use.
        /// Implements IExecuteProcess.
        /// </summary>
        public InArgument<IExecuteProcess> theProcess { get; set; }

        /// <summary>
        /// If true, execution will wait for sub-activity to finish before proceeding.
        /// If false, sub-activity becomes a background process and the original activity continues without waiting for its completion.
        /// </summary>
        public InArgument<bool> WaitForCompletion { get; set; }     

        /// <summary>
        /// Token.
        /// </summary>
        public InArgument<Token> token { get; set; }

        /// <summary>
        /// Parent Execute Activity
        /// </summary>
        public InArgument<ExecuteActivity> parent { get; set; }

        /// <summary>
        /// Maximum allowed time to execute, in seconds (can be exceeded)
        /// </summary>
        public InArgument<int> Timeout { get; set; }

        /// <summary>
        /// The result of the execution.
        /// </summary>
        public OutArgument<ExecutionResult> Result { get; set; }

        /// <summary>
        /// Barge-in option passed on to the sub-process. An argument left unset reads as false, the
        /// default for bool.
        /// </summary>
        public InArgument<bool> BargeIn { get; set; }

        /// <summary>
        /// Reference ID of a prompt, passed on to the sub-process with the barge-in option. Because
        /// the type is a Guid and not nullable, an argument left unset reads as Guid.Empty rather
        /// than null, so an absent prompt has to be recognised by that value.
        /// </summary>
        public InArgument<Guid> WaitingForExecutionPromptRefID { get; set; }

        /// <summary>
        /// Media object
        /// </summary>
        public InArgument<IMediaRecord> MediaRecord { get; set; }

    }
}
