using System;
using System.Workflow.ComponentModel;
using jaltaRen.Interfaces.Activities;
using jaltaRen.IQInterfaces;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Ivr.Workflow;
using jaltaRen.Ivr.Workflow.Activities;

namespace jaltaRen.Workflow.Telephony.Activities
{
    /// <summary>
    /// A state that drives the call's line: it carries its own request id, the port's device and a
    /// timeout in milliseconds. ProcessMessage hands a timeout to HandleTimeoutMessage and a DTMF
    /// digit to HandleDigitMessage; other messages are left to the derived state. Its wait starts
    /// when it executes and is tracked by ActivityTimeoutService on the activity message queue.
    /// </summary>
    public abstract class ActivityStateTelephony : ActivityStateBase, ITimeoutTrackable
    {
        protected ActivityStateTelephony(ActivityExecutionContext context, string name, ActivityStateMachine stateMachine)
            : this(context, name, stateMachine, 0)
        {
        }

        protected ActivityStateTelephony(ActivityExecutionContext context, string name, ActivityStateMachine stateMachine, int timeout)
            : base(context, name, stateMachine)
        {
            ID = Guid.NewGuid();
            Timeout = timeout;
            IPort port = context == null ? null : TelephonyActivityHelper.GetPort<IPort>(context);
            DeviceID = port == null ? null : port.DeviceID;
        }

        public Guid ID { get; private set; }

        public IDeviceID DeviceID { get; protected set; }

        public DateTime StartTime { get; set; }

        public string MessageQueueName
        {
            get { return ActivityTimeoutService.ActivityMessageQueueName; }
        }

        protected void RegisterForTimeoutEvent(ActivityExecutionContext executionContext)
        {
            executionContext.GetService<ActivityTimeoutService>().Register(executionContext, this);
        }

        protected void UnregisterForTimeoutEvent(ActivityExecutionContext executionContext)
        {
            executionContext.GetService<ActivityTimeoutService>().Unregister(executionContext, this);
        }

        /// <summary>
        /// Starts the state's wait again, timeout ms from now; the state keeps that Timeout until
        /// it is set again (the machines put back the first state's own on Reset).
        /// </summary>
        protected void ResetTimeout(ActivityExecutionContext executionContext, int timeout)
        {
            UnregisterForTimeoutEvent(executionContext);
            Timeout = timeout;
            RegisterForTimeoutEvent(executionContext);
        }

        /// <summary>
        /// Starts the state's wait again, for its Timeout.
        /// </summary>
        protected void ResetTimeout(ActivityExecutionContext executionContext)
        {
            ResetTimeout(executionContext, Timeout);
        }

        /// <summary>
        /// A state with a Timeout starts its wait as it is entered (Listen and HeldTransfer leave
        /// through their timeout without registering it themselves).
        /// </summary>
        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            if (Timeout > 0)
            {
                RegisterForTimeoutEvent(executionContext);
            }
            return base.Execute(executionContext);
        }

        public override ActivityStateBase ProcessMessage(ActivityExecutionContext executionContext, object response)
        {
            if (response is ActivityTimeoutEventArgs)
            {
                return HandleTimeoutMessage(executionContext, (ActivityTimeoutEventArgs)response);
            }
            if (response is TelephonyResponseDTMFDigit)
            {
                return HandleDigitMessage(executionContext, (TelephonyResponseDTMFDigit)response);
            }
            return base.ProcessMessage(executionContext, response);
        }

        /// <summary>
        /// This state's own timeout goes to its Timeout child; a timeout another state registered
        /// is ignored.
        /// </summary>
        protected virtual ActivityStateBase HandleTimeoutMessage(ActivityExecutionContext executionContext, ActivityTimeoutEventArgs responseTimeout)
        {
            return responseTimeout.TimeoutItem == this ? GetChild(eActivityReturns.Timeout) : null;
        }

        protected virtual ActivityStateBase HandleDigitMessage(ActivityExecutionContext executionContext, TelephonyResponseDTMFDigit digitResponse)
        {
            return null;
        }
    }
}
