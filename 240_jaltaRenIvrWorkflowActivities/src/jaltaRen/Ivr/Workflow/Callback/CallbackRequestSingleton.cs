using System;
using System.Workflow.ComponentModel;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.IQInterfaces;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.DataContracts;
using jaltaRen.Ivr.Workflow.Configuration;
using jaltaRen.Workflow.Telephony;

namespace jaltaRen.Ivr.Workflow.Callback
{
    /// <summary>
    /// Stores the callback requests a callflow makes or changes: each is stamped as modified and
    /// handed to the routing media queue (MsmqSingleton) as an entity to insert or update.
    /// </summary>
    public sealed class CallbackRequestSingleton
    {
        private static readonly Lazy<CallbackRequestSingleton> mInstance = new Lazy<CallbackRequestSingleton>(() => new CallbackRequestSingleton());

        private CallbackRequestSingleton()
        {
        }

        public static CallbackRequestSingleton Instance
        {
            get { return mInstance.Value; }
        }

        /// <summary>
        /// Stores the request of the call that the running activity handles.
        /// </summary>
        public void InsertUpdateCallbackRequest(CallbackRequest request, ActivityExecutionContext context)
        {
            InsertUpdateCallbackRequest(request, context.GetCallRecord(), context.GetDeviceId());
        }

        /// <summary>
        /// Gives the call's callback request (its outbound port's) the status and reason, and
        /// stores it; a call with no callback request changes nothing.
        /// </summary>
        public void InsertUpdateCallbackRequest(ActivityExecutionContext context, CallbackRequestStatus status, CallbackRequestReason reason)
        {
            CallbackRequest request = CallbackHelper.GetCallbackRequest(context);
            if (request == null)
            {
                Logger.Log(Level.Warning, context.GetLoggingToken(), String.Format("{0} - The call has no callback request to mark {1}/{2}.", this, status, reason));
                return;
            }

            request.Status = status;
            request.Reason = reason;
            InsertUpdateCallbackRequest(request, context);
        }

        public void InsertUpdateCallbackRequest(CallbackRequest request, CallRecord callRecord, IDeviceID deviceId)
        {
            request.ModifiedOn = DateTime.Now;
            Logger.Log(Level.DEBUG, String.Format("{0} - Callback request to {1} from {2} (call {3}) stored as {4}/{5}.", this, request.DestinationNumber,
                deviceId, callRecord == null ? null : callRecord.GlobalCallId, request.Status, request.Reason));
            MsmqSingleton.Instance.InsertUpdateEntity(request);
        }
    }
}
