using System;
using System.Collections.Generic;
using System.Linq;
using Elderix.Routing.Common.Reporting;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common.DataContracts;

namespace jaltaRen.Workflow.Reporting
{
    /// <summary>
    /// The IVR call flows' reporting, kept per device DN (the port the call is on): the port's call
    /// record (transferred, failed transfer, abandoned), the branch conditions the call ends in and
    /// its callback queue record, as 313's reporting records. A submitted record is written to the
    /// reporting log token; no service, queue or filer in the tree takes these records further.
    /// </summary>
    public sealed class ReportingProviderSingleton
    {
        private static readonly Lazy<ReportingProviderSingleton> mInstance = new Lazy<ReportingProviderSingleton>(() => new ReportingProviderSingleton());

        private readonly object mSync = new object();
        private readonly Dictionary<string, PortReportingDataRequest> mPorts = new Dictionary<string, PortReportingDataRequest>();
        private readonly Dictionary<string, Dictionary<string, ConditionReportingDataRequest>> mConditions = new Dictionary<string, Dictionary<string, ConditionReportingDataRequest>>();
        private readonly Dictionary<string, CallbackQueueReportingDataRequest> mCallbacks = new Dictionary<string, CallbackQueueReportingDataRequest>();

        private ReportingProviderSingleton()
        {
        }

        public static ReportingProviderSingleton Instance
        {
            get { return mInstance.Value; }
        }

        /// <summary>
        /// A transfer of the call on the device ended: transferred, or a failed transfer.
        /// </summary>
        public void CallTransferred(string deviceDN, bool transferred)
        {
            lock (mSync)
            {
                PortReportingDataRequest port = GetPort(deviceDN);
                port.IsCallTransferred = transferred;
                port.IsFailedTransfer = !transferred;
            }
        }

        /// <summary>
        /// Once the call on the device is marked abandoned, later calls do not clear it.
        /// </summary>
        public void SetCallAbandoned(string deviceDN, bool abandoned)
        {
            lock (mSync)
            {
                PortReportingDataRequest port = GetPort(deviceDN);
                port.IsAbandonedCall = port.IsAbandonedCall || abandoned;
            }
        }

        /// <summary>
        /// The call left the branch (callflow, subroutine, branch) by a transfer: its condition is
        /// marked terminated by transfer and submitted.
        /// </summary>
        public void SetConditionTerminatedByTransfer(string deviceDN, string branchName, string callflowName, string subroutineName)
        {
            ConditionReportingDataRequest condition;
            lock (mSync)
            {
                Dictionary<string, ConditionReportingDataRequest> conditions;
                if (!mConditions.TryGetValue(deviceDN, out conditions))
                {
                    conditions = new Dictionary<string, ConditionReportingDataRequest>();
                    mConditions[deviceDN] = conditions;
                }

                condition = new ConditionReportingDataRequest
                {
                    BranchFriendlyName = branchName,
                    BranchSystemName = branchName,
                    CallflowName = callflowName,
                    SubroutineName = subroutineName
                };
                string uniqueName = condition.ToUniqueBranchSystemName();
                ConditionReportingDataRequest found;
                if (conditions.TryGetValue(uniqueName, out found))
                {
                    condition = found;
                }
                else
                {
                    condition.StartConditionDateTime = DateTime.Now;
                    condition.IsDirty = true;
                    conditions[uniqueName] = condition;
                }
                condition.IsTerminatedByTransfer = true;
            }
            Submit(condition, "Terminated by transfer set to true");
        }

        /// <summary>
        /// The call flow on the device hung up: every condition not yet submitted is submitted,
        /// and the device's conditions are dropped.
        /// </summary>
        public void SubmitAllConditionsOnCallflowHangUp(string deviceDN)
        {
            List<ConditionReportingDataRequest> conditions;
            lock (mSync)
            {
                Dictionary<string, ConditionReportingDataRequest> held;
                if (!mConditions.TryGetValue(deviceDN, out held))
                {
                    return;
                }
                mConditions.Remove(deviceDN);
                conditions = held.Values.Where(c => c.IsDirty).ToList();
            }
            foreach (ConditionReportingDataRequest condition in conditions)
            {
                Submit(condition, "callflow has executed a hangup activity, submit all outstanding conditions");
            }
        }

        public void SetCallbackQueueId(Guid queueRefId, string deviceDN)
        {
            lock (mSync)
            {
                GetCallback(deviceDN).QueueRefId = queueRefId;
            }
        }

        public void SetCallbackGlobalId(MiTAICallId globalCallId, string deviceDN)
        {
            lock (mSync)
            {
                GetCallback(deviceDN).GlobalCallID = globalCallId;
            }
        }

        public void SetCallbackRequeue(string deviceDN)
        {
            lock (mSync)
            {
                GetCallback(deviceDN).Requeued = true;
            }
        }

        public void SetCallbackMaxRetriesExceeded(string deviceDN)
        {
            lock (mSync)
            {
                GetCallback(deviceDN).MaxRetriesExceeded = true;
            }
        }

        public void CallbackAnswered(string deviceDN)
        {
            lock (mSync)
            {
                GetCallback(deviceDN).Answered = true;
            }
        }

        /// <summary>
        /// A condition is submitted once; a second submit only logs that it already was.
        /// </summary>
        private void Submit(ConditionReportingDataRequest condition, string description)
        {
            lock (mSync)
            {
                if (!condition.IsDirty)
                {
                    Logger.Log(Level.Info, jaltaRen.Ivr.Workflow.LoggingTokens.Reporting, "[{0}] - {1} has already been submitted", description, condition);
                    return;
                }
                condition.IsDirty = false;
                condition.Duration = DateTime.Now.Subtract(condition.StartConditionDateTime);
            }
            Logger.Log(Level.Info, jaltaRen.Ivr.Workflow.LoggingTokens.Reporting, "[{0}] - {1}", description, condition);
        }

        private PortReportingDataRequest GetPort(string deviceDN)
        {
            PortReportingDataRequest port;
            if (!mPorts.TryGetValue(deviceDN, out port))
            {
                port = new PortReportingDataRequest(deviceDN);
                mPorts[deviceDN] = port;
            }
            return port;
        }

        private CallbackQueueReportingDataRequest GetCallback(string deviceDN)
        {
            CallbackQueueReportingDataRequest callback;
            if (!mCallbacks.TryGetValue(deviceDN, out callback))
            {
                callback = new CallbackQueueReportingDataRequest();
                mCallbacks[deviceDN] = callback;
            }
            return callback;
        }
    }
}
