/*
 * Sets or reads an employee's presence through a REST call to the enterprise server's employee
 * state endpoint. Execute first resolves EmployeeReference and PresenceReason into reporting
 * values, using configured employees, make busy and DND reasons, or media record variables.
 * Holding a lock on the instance's web service object, it then runs either a PUT of state and
 * reason or a GET that maps state and reason out of the response. Success goes to SuccessBranch
 * and any error goes to FailureBranch. Resume reruns Execute for this activity's own bookmark, or
 * schedules the branch whose handler owns the bookmark.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using jaltaRen.Framework.Common;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;
using System.ComponentModel;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Activities.Execution;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Activities.Extensions;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Configuration.BusinessObjects;
using System.Linq;
using System.Net.Http;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class PresenceActivity : ReportableActivity
    {
        /// <summary>
        /// This object is built once per activity instance. PerformUpdate and PerformRead rewrite
        /// its HTTP action, parameters and mappings on every call, which is why Execute locks on
        /// it.
        /// </summary>
        private readonly ExecuteProcessWebService mWebService;

        /// <summary>
        /// Its only use in this class is its registration as an implementation variable in
        /// CacheMetadata.
        /// </summary>
        Variable<IMediaRecord> MediaRecordVariable
        {
            get;
            set;
        }

        public PresenceActivity()
        {
            MediaRecordVariable = new Variable<IMediaRecord>();
            mWebService = new ExecuteProcessWebService
            {
                Target = string.Format("http{0}://{1}/renvovik/api/v1/employees/{{employee}}/state", 
                    jaltaRen.BAL.Settings.Common.SSL ? "s": "",
                    jaltaRen.BAL.Settings.Common.EnterpriseIPAddress),
                WebServiceType = WebServiceType.Rest
            };
        }

        //Incoming employee reference may be the Reporting ID of the employee (what MNAs connect to for presence updates) or the ID of the employee entity.
        /// <summary>
        /// Available on the screen
        /// </summary>
        [Category("Options"),
            GlobalizedProperty("EmployeeReference", Description = "Desc_EmployeeReference", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public string EmployeeReference { get; set; }
        
        /// <summary>
        /// An update sends this value as its enum name in the "state" parameter. A read only shows
        /// it in the trace message.
        /// </summary>
        [Category("Options"),
            GlobalizedProperty("PresenceState", Description = "Desc_PresenceState", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public PresenceAvailability PresenceState { get; set; }

        /// <summary>
        /// This may be the GUID of a make busy reason, a DND reason or a variable. Any other text
        /// is sent unchanged.
        /// </summary>
        [Category("Options"),
            GlobalizedProperty("PresenceReason", Description = "Desc_PresenceReason", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public string PresenceReason { get; set; }


        /// <summary>
        /// Update selects the PUT. Every other value selects the read in PerformRead.
        /// </summary>
        [Category("Options"),
            GlobalizedProperty("PresenceAction", Description = "Desc_PresenceAction", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public PresenceAction PresenceAction { get; set; }
        
        /// <summary>
        /// Resolves EmployeeReference to a reporting number: an ID matching a configured employee gives that employee's reporting number, any other ID is read as a variable.
        /// PresenceReason is resolved the same way against make busy and DND reasons.
        /// </summary>
        private void GetEmployeeReportingAndReason(IConfigProvider config, IMediaRecord mediaRecord, out string employeeValue, out string presenceValue)
        {
            // Both outputs start as the raw property text, so a reference that is not a GUID
            // passes through unchanged; for example, "1001" stays "1001".
            employeeValue = EmployeeReference;
            Guid employeeDeviceId;
            if (Guid.TryParse(EmployeeReference, out employeeDeviceId))
            {
                var employee = config.GetEmployeeById(employeeDeviceId);

                //If no reporting number is found, check to see if the string represents a variable. If we find if, retrieve the value of the variable.
                //Otherwise, we assume it is a device ID and the reporting ID needs to be looked up.
                if (employee == null)
                {
                    // A GUID that matches no configured employee is taken as a variable ID, and
                    // that variable's value in the media record is used.
                    employeeValue = mediaRecord.GetVariableData<string>(employeeDeviceId);
                    TraceHelper.ConversationLog(this, Level.Info, mediaRecord, "Found employee reporting number [{0}] ", employeeValue);
                }
                else
                {
                    TraceHelper.ConversationLog(this, Level.Info, mediaRecord, "Found employee reporting number [{0}] from supplied ID [{1}]", employee.Reporting, EmployeeReference);
                    employeeValue = employee.Reporting;
                }
            }

            presenceValue = PresenceReason;
            Guid presenceReasonId;
            if (Guid.TryParse(PresenceReason, out presenceReasonId))
            {
                // Make busy reasons are checked before DND reasons, so a GUID found in both lists
                // resolves to the make busy reporting value.
                MakeBusyReason mkbr = config.MakeBusyReasons.Query(mkb => mkb.FirstOrDefault(b => b.ID == presenceReasonId));
                if (mkbr == null)
                {
                    DNDReasonCode dndr = config.DNDReasons.Query(dnd => dnd.FirstOrDefault(d => d.ID == presenceReasonId));

                    if (dndr == null)
                    {
                        // A GUID that matches neither reason list is read as a variable ID in the
                        // media record.
                        var presenceReason = mediaRecord.GetVariableData<string>(presenceReasonId);
                        presenceValue = presenceReason;
                        TraceHelper.ConversationLog(this, Level.Info, mediaRecord, "Found Busy/DND reporting number [{0}]", presenceValue);
                        return;
                    }

                    presenceValue = dndr.Reporting;
                    TraceHelper.ConversationLog(this, Level.Info, mediaRecord, "Found DND reporting number [{0}] from supplied ID [{1}]", dndr.Reporting, PresenceReason);
                    return;
                }

                presenceValue = mkbr.Reporting;
                TraceHelper.ConversationLog(this, Level.Info, mediaRecord, "Found MKB reporting number [{0}] from supplied ID [{1}]", mkbr.Reporting, PresenceReason);
            }
        }

        /// <summary>
        /// Sends a PUT with the employee, state and reason parameters. The parameter list is
        /// cleared first because the same web service object is reused between calls. It returns
        /// true only when the execution result has no errors.
        /// </summary>
        private bool PerformUpdate(ActivityContext context, IMediaRecord mediaRecord, string employeeReporting, string presenceReason)
        {
            mWebService.HttpAction = HttpActionType.Put;
            mWebService.InputParameters_Persisted.Clear();
            mWebService.InputParameters_Persisted.Add(new ExecutionInputParameter("employee", employeeReporting));
            mWebService.InputParameters_Persisted.Add(new ExecutionInputParameter("state", PresenceState.ToString()));
            mWebService.InputParameters_Persisted.Add(new ExecutionInputParameter("reason", presenceReason));
            var result =  mWebService.Execute(false, true, GetLoggingToken(context), new ExecuteActivity(), mediaRecord);

            return result.HasErrors ? false : true;
        }
        
        private bool PerformRead(ActivityContext context, IMediaRecord mediaRecord, string employeeReporting)
        {
            mWebService.HttpAction = HttpActionType.Get;
            // The response is read from the "aggregate" node whose parent is "presence".
            mWebService.XmlSelectedNode = "aggregate";
            mWebService.XmlSelectedNodeParentName = "presence";

            mWebService.InputParameters_Persisted.Clear();
            mWebService.InputParameters_Persisted.Add(new ExecutionInputParameter("employee", employeeReporting));

            // Output mappings are cleared first, so each read on this instance sends exactly
            // one pair of mappings to the shared web service.
            mWebService.OutputMappings_Persisted.Clear();
            mWebService.OutputMappings_Persisted.Add(new ExecutionOutputMapping("state", "21F16854-FBEC-422F-BD9E-5D8C6FDAA81B"));
            mWebService.OutputMappings_Persisted.Add(new ExecutionOutputMapping("reason", "6A95A6E0-7CAA-4669-80EC-FB5DEE7FA973"));

            // Like the update, this returns true only when the execution result has no errors.
            var result =  mWebService.Execute(false, true, GetLoggingToken(context), new ExecuteActivity(), mediaRecord);
            return result.HasErrors ? false : true;
        }
        protected override void Execute(NativeActivityContext context)
        {
            BookmarkExtension.RegisterIndex(context, this);
            var mediaRecord = MediaRecord.Get(context);
            var config = context.GetExtension<IConfigProvider>();

            // These initial values are always replaced by the out parameters of the call below.
            var employee = "";
            var presenceReason = "";
            GetEmployeeReportingAndReason(config, mediaRecord, out employee, out presenceReason);
                   
            var traceMessage = string.Format("Setting presence for user [{0}] to state [{1}] with reason [{2}]", employee, PresenceState, presenceReason);
            TraceHelper.ConversationLog(this, Level.Info, mediaRecord, traceMessage);

            var success = false;
            // The lock keeps one execution's HTTP action, parameter and mapping lists, and call
            // together when the same activity instance runs on several threads.
            lock (mWebService)
            {
                if (PresenceAction == PresenceAction.Update)
                {
                    success = PerformUpdate(context, mediaRecord, employee, presenceReason);
                }
                else
                {
                    success = PerformRead(context, mediaRecord, employee);
                }
            }

            // Timeout and Invalid branches are never chosen here; only Resume reaches them.
            ScheduleNextAction(success ? SuccessBranch : FailureBranch, context);
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            metadata.AddImplementationVariable(MediaRecordVariable);

            base.CacheMetadata(metadata);
        }

        /// <summary>
        /// Only the success and failure handlers are reported, and only when they are bookmarkable
        /// themselves.
        /// </summary>
        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            List<IBookmarkable> children = new List<IBookmarkable>();

            if (SuccessBranch.Handler is IBookmarkable)
                children.Add(SuccessBranch.Handler as IBookmarkable);

            if (FailureBranch.Handler is IBookmarkable)
                children.Add(FailureBranch.Handler as IBookmarkable);

            return children;
        }

        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            // This activity's own bookmark reruns the whole of Execute, including the reference
            // resolution and the web call.
            if (bookmark.Equals(Bookmark))
            {
                Execute(context);
                return;
            }
            // A bookmark owned by a handler schedules that branch. One that matches none of the
            // four handlers returns without scheduling anything. A bookmark unknown to this
            // activity throws.
            if (this[bookmark] != null)
            {
                if (this[bookmark] == SuccessBranch.Handler)
                {
                    ScheduleNextAction(SuccessBranch, context);
                    return;
                }

                if (this[bookmark] == TimeoutBranch.Handler)
                {
                    ScheduleNextAction(TimeoutBranch, context);
                    return;
                }

                if (this[bookmark] == InvalidBranch.Handler)
                {
                    ScheduleNextAction(InvalidBranch, context);
                    return;
                } 

                if (this[bookmark] == FailureBranch.Handler)
                {
                    ScheduleNextAction(FailureBranch, context);
                    return;
                }
            }
            else
            {
                throw new InvalidOperationException("Unable to Resume Bookmark");
            }
        }
    }
}
