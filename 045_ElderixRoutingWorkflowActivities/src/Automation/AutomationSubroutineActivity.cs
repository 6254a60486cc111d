/*
 * Runs a subroutine workflow in two scheduled steps. First a child SetVariablesActivity writes the
 * configured input parameters into the call's media record; then a child SubroutineActivity runs
 * the subroutine chosen by SubroutineId. Both children read the media record through one
 * implementation variable that Execute fills from the MediaRecord argument. When the subroutine
 * completes, its error code and string are read back from call variables. Depending on SetError,
 * SetErrorOnSuccess and GoToParentOnFailure, the activity then writes its own error values,
 * resumes the parent workflow bookmark, or copies subroutine variables back into parent variables.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Workflow.Activities.Automation
{
    public class AutomationSubroutineActivity : RoutingActivity
    {
        /// <summary>
        /// This internal child applies InputParameters to the media record; it is declared in
        /// CacheMetadata so Execute may schedule it.
        /// </summary>
        private SetVariablesActivity SetVariables { get; set; }
        private SubroutineActivity RunSubroutine { get; set; }

        /// <summary>
        /// Holds the media record for both children, whose MediaRecord InArguments read it, so it
        /// must be set before either child is scheduled.
        /// </summary>
        readonly Variable<IMediaRecord> mMediaRecordVariable;

        /// <summary>
        /// Gets or sets the workflow Id.
        /// </summary>
        [Category("Subroutine")]
        [GlobalizedProperty("SubroutineId", Description = "Desc_SubroutineId", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = 0)]
        public Guid SubroutineId { get; set; }

        /// <summary>
        /// Gets or sets the subroutine's input parameters.
        /// </summary>
        [Category("Subroutine")]
        [GlobalizedProperty("InputParameters", Description = "Desc_InputParameters", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = 1)]
        public SetVariableContainer InputParameters { get; set; }

        /// <summary>
        /// Gets or sets the subroutine's output parameter mappings.
        /// </summary>
        [Category("Subroutine")]
        [GlobalizedProperty("OutputParameters", Description = "Desc_OutputParameters", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = 2)]
        public List<AutoSubOutputMapping> OutputParameters { get; set; }

        /// <summary>
        /// Gets or sets whether on the subroutine failure we should go back to the parent.
        /// </summary>
        [Category("Error Handling")]
        [GlobalizedProperty("GoToParentOnFailure", Description = "Desc_GoToParentOnFailure", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = 0)]
        public bool GoToParentOnFailure { get; set; }

        /// <summary>
        /// Gets or sets whether to set Error Code and Error String on Call Variables
        /// </summary>
        [Category("Error Handling")]
        [GlobalizedProperty("SetError", Description = "Desc_SetError", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = 1)]
        public bool SetError { get; set; }

        /// <summary>
        /// Gets or sets whether to set Error Code and Error String on Call Variables if the subroutine succeeds but we want to go to the failure branch of the parent workflow.
        /// </summary>
        [Category("Error Handling")]
        [GlobalizedProperty("SetErrorOnSuccess", Description = "Desc_SetErrorOnSuccess", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = 2)]
        public bool SetErrorOnSuccess { get; set; }

        /// <summary>
        /// Gets or sets the Error Code to set on the Call Variables.
        /// </summary>
        [Category("Error Handling")]
        [GlobalizedProperty("ErrorCode", Description = "Desc_ErrorCode", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = 3)]
        public int ErrorCode { get; set; }

        /// <summary>
        /// Gets or sets the Error String to set on the Call Variables.
        /// </summary>
        [Category("Error Handling")]
        [GlobalizedProperty("ErrorString", Description = "Desc_ErrorString", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = 4)]
        public string ErrorString { get; set; }

        /// <summary>
        /// Builds both children once; the placeholder variable list and random subroutine ID are
        /// overwritten in Execute before either child runs.
        /// </summary>
        public AutomationSubroutineActivity()
            : base()
        {
            mMediaRecordVariable = new Variable<IMediaRecord>();

            SetVariables = new SetVariablesActivity()
            {
                MediaRecord = new InArgument<IMediaRecord>(mMediaRecordVariable),
                Variables = new SetVariableContainer()
                {
                    Name = "Input Parameters",
                    Variables = new VariableContainer[]
                    {
                        new VariableContainer()
                        {
                            CallVariableName = "",
                            CallVariableID = Guid.NewGuid(),
                            Action = ""
                        }
                    }
                }
            };
            RunSubroutine = new SubroutineActivity()
            {
                IsInternal = true,
                MediaRecord = new InArgument<IMediaRecord>(mMediaRecordVariable),
                SubroutineId = Guid.NewGuid()
            };
        }

        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context);
            // Copies the incoming media record into the implementation variable; without this, the
            // children's MediaRecord arguments would read null.
            context.SetValue(mMediaRecordVariable, MediaRecord.Get(context));

            Log(context, "Initializing Internal Activities...");

            // The configured inputs and subroutine ID are placed on the child activities just
            // before the first one is scheduled.
            SetVariables.Variables = InputParameters;
            RunSubroutine.SubroutineId = SubroutineId;

            Log(context, "Setting Input Parameters...");
            // Only the first step is scheduled here; the subroutine starts from
            // OnSetVariablesCompleted, so the inputs are always written before it runs.
            context.ScheduleActivity(SetVariables, OnSetVariablesCompleted, OnSetVariablesFaulted);
        }

        protected virtual void OnSetVariablesCompleted(NativeActivityContext context, ActivityInstance completed)
        {
            Log(context, "Input Parameters Set");
            Log(context, "Executing Subroutine...");
            // The second step is reached only after the inputs are in the media record; its
            // completion callback reads the results.
            context.ScheduleActivity(RunSubroutine, OnRunSubroutineCompleted, OnRunSubroutineFaulted);
        }
        /// <summary>
        /// Only logs; RunSubroutine is scheduled solely from the completed callback, so after this
        /// fault the subroutine does not run.
        /// </summary>
        protected virtual void OnSetVariablesFaulted(NativeActivityContext context, Exception exception, ActivityInstance faulted)
        {
            Log(context, "Error Setting Input Parameters:");
            Log(context, exception, true);
        }

        /// <summary>
        /// The first two names are the call variables this activity writes its configured
        /// ErrorString and ErrorCode to; the last two are where the subroutine's own error string
        /// and code are read from.
        /// </summary>
        private static string AutomationErrorString = "<<PlinkoTestErrorString>>";
        private static string AutomationErrorCode = "<<PlinkoTestResult>>";
        private static string AutomationSubroutineErrorString = "<<PlinkoSubroutineErrorString>>";
        private static string AutomationSubroutineErrorCode = "<<PlinkoSubroutineErrorCode>>";

        protected virtual void OnRunSubroutineCompleted(NativeActivityContext context, ActivityInstance completed)
        {
            Log(context, Level.Info, "Subroutine Execution Complete");
            var mediaRecord = MediaRecord.Get(context);

            // The subroutine reports its result through these call variables; a code of 0 counts
            // as success, and any other value, positive or negative, counts as failure.
            var returnCode = mediaRecord.GetVariableData<int>(AutomationSubroutineErrorCode);
            var returnString = mediaRecord.GetVariableData<string>(AutomationSubroutineErrorString);

            if (returnCode != 0)
            {
                Log(context, Level.Error, "Error In Subroutine Execution:");
                Log(context, Level.Error, string.Format("Error Code: {0}", returnCode));
                Log(context, Level.Error, returnString);

                // On failure the configured error is written only when SetError is on and
                // SetErrorOnSuccess is off. For example, SetError=true and SetErrorOnSuccess=true
                // with returnCode 5 writes nothing and only logs.
                if (SetError && !SetErrorOnSuccess)
                {
                    Log(context, Level.Info, "Setting Error on Failure:");
                    Log(context, Level.Info, string.Format("Error Code: {0}", ErrorCode));
                    Log(context, Level.Info, string.Format("Error String: {0}", ErrorString));
                    mediaRecord.UpdateVariableData(AutomationErrorCode, ErrorCode);
                    // An empty or null ErrorString leaves the error string variable untouched,
                    // while the code is still written.
                    if (!string.IsNullOrEmpty(ErrorString))
                    {
                        mediaRecord.UpdateVariableData(AutomationErrorString, ErrorString);
                    }
                }

                if (GoToParentOnFailure)
                {
                    Log(context, Level.Info, "Returning to Parent Workflow on Failure...");
                    // Resuming ParentWorkflowBookmark hands control back to the parent workflow;
                    // any result other than Success is logged and turned into an exception.
                    var bookmarkResult = BookmarkExtension.Resume(context, ParentWorkflowBookmark.Instance);
                    if (bookmarkResult != BookmarkResumptionResult.Success)
                    {
                        TraceHelper.ConversationLog(this, Level.Warning, MediaRecord.Get(context), string.Format("GoTo Resume Failed [{0}]", bookmarkResult.ToString()));
                        // Thrown from the completion callback, so nothing further happens in this
                        // run.
                        throw new WorkflowApplicationException("GoTo Has Failed - Unable to Resume Workflow");
                    }
                }
            }
            else
            {
                // With both flags on, a successful subroutine is reported as a failure: the error
                // values are written and the output mappings are skipped.
                if (SetError && SetErrorOnSuccess)
                {
                    Log(context, Level.Info, "Setting Error on Success:");
                    Log(context, Level.Info, string.Format("Error Code: {0}", ErrorCode));
                    Log(context, Level.Info, string.Format("Error String: {0}", ErrorString));
                    mediaRecord.UpdateVariableData(AutomationErrorCode, ErrorCode);
                    if (!string.IsNullOrEmpty(ErrorString))
                    {
                        mediaRecord.UpdateVariableData(AutomationErrorString, ErrorString);
                    }

                    // GoToParentOnFailure applies here too, returning to the parent even though
                    // the subroutine returned 0.
                    if (GoToParentOnFailure)
                    {
                        Log(context, Level.Info, "Returning to Parent Workflow on Success as Failure...");
                        var bookmarkResult = BookmarkExtension.Resume(context, ParentWorkflowBookmark.Instance);
                        if (bookmarkResult != BookmarkResumptionResult.Success)
                        {
                            TraceHelper.ConversationLog(this, Level.Warning, MediaRecord.Get(context), string.Format("GoTo Resume Failed [{0}]", bookmarkResult.ToString()));
                            throw new WorkflowApplicationException("GoTo Has Failed - Unable to Resume Workflow");
                        }
                    }
                }
                else
                {
                    // Output mappings run only when the subroutine returned 0 and the
                    // error-on-success path was not taken. A null list counts as empty, and
                    // entries with an empty Mapping are skipped, but an empty Output is not
                    // filtered out.
                    var nonemptyMappings = (OutputParameters ?? new List<AutoSubOutputMapping>()).Where(op => op.Mapping != Guid.Empty);
                    Log(context, string.Format("Performing {0} Output Mappings...", nonemptyMappings.Count()));
                    foreach (var mapping in nonemptyMappings)
                    {
                        // Each mapping is copied in its own try, so one bad variable is logged and
                        // the rest still run. For example, with three mappings where the second
                        // fails, the first and third are still updated.
                        try
                        {
                            Log(context, string.Format("Updating Variable[{0}] with value from Variable[{1}]...", mapping.Mapping.ToString(), mapping.Output.ToString()));

                            // Get Value from Subroutine
                            var value = mediaRecord.GetVariableData<object>(mapping.Output);

                            // Set Value to Parent
                            mediaRecord.UpdateVariableData(mapping.Mapping, value);
                        }
                        catch (Exception e)
                        {
                            Log(context, e, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Logs the subroutine's fault; no error variables or output mappings are written, since
        /// those happen only in OnRunSubroutineCompleted.
        /// </summary>
        protected virtual void OnRunSubroutineFaulted(NativeActivityContext context, Exception exception, ActivityInstance faulted)
        {
            Log(context, "Error Executing Subroutine:");
            Log(context, exception, true);
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            // The workflow runtime lets an activity use only the variables and children declared
            // in its metadata, so these declarations are what allow Execute to set the variable
            // and schedule both children.
            metadata.AddImplementationVariable(mMediaRecordVariable);

            metadata.AddImplementationChild(SetVariables);
            metadata.AddImplementationChild(RunSubroutine);
        }
    }
}
