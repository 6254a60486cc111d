/*
 * Drives a collect-digits activity as an attempt-counting state machine. The only state it builds
 * is a playback-and-confirm state, which ActivityStateHelper creates from the activity's
 * collection settings, confirmation prompt and confirmation digit. SetProperties copies the
 * attempts, the in-between-digit delay and the no-digit timeout from the ActivityCollectDigits
 * found in the context. Reset puts that saved timeout back on the root state whenever the root is
 * a play state and is current.
 */
using System.Collections.Generic;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Ivr.Workflow;
using System.Workflow.ComponentModel;
using jaltaRen.Ivr.Common;

namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityStateMachineCollectDigits : ActivityStateMachineAttempts
    {
        #region properties
        /// <summary>
        /// Settings for the variables the digits are collected into; BuildStateTree hands this list
        /// to the confirm state.
        /// </summary>
        protected List<VariableCollectionSetting> CollectionSettings { get; set; }

        protected jaltaRen.Ivr.Common.CallRecord CallRecord { get; set; }

        public int InBetweenDigitDelay { get; set; }
        /// <summary>
        /// No-digit timeout captured in SetProperties; Reset writes it back onto a root play state.
        /// </summary>
        public int OriginalTimeout { get; set; }

        #endregion

        #region constructors
        public ActivityStateMachineCollectDigits()
        {
            CollectionSettings = new List<VariableCollectionSetting>();
        }

        /// <summary>
        /// The settings are copied into a new list, so adding to this machine's list leaves the
        /// activity's own list untouched.
        /// </summary>
        public ActivityStateMachineCollectDigits(ActivityExecutionContext context, int maxAttempts)
            : base(context, maxAttempts)
        {
            ActivityCollectDigits activity = ActivityHelper.GetActivity<ActivityCollectDigits>(context);
            CollectionSettings = new List<VariableCollectionSetting>(activity.CollectionSettings);
        }
        #endregion

        /// <summary>
        /// Returns null when no ActivityCollectDigits is found in the context. Otherwise the
        /// confirmation digit is mapped to a return code, and the confirm state is built to answer
        /// Confirmation or NoConfirmation, using MaxAttempts and the activity's NoDigitTimeout.
        /// </summary>
        protected override ActivityStateBase BuildStateTree(ActivityExecutionContext context)
        {
            if (CallRecord == null)
                CallRecord = TelephonyActivityHelper.GetCallRecord(context);

            ActivityStateBase state = null;

            ActivityCollectDigits activity = ActivityHelper.GetActivity<ActivityCollectDigits>(context);
            if (activity != null)
            {
                eActivityReturns returnCode = EnumsActivities.ConvertDigitToReturnCode(activity.ConfirmationDigit);

                state = ActivityStateHelper.CreateCollectedDigitPlayBackConfirmState(context, this, activity.ConfirmationPromptRefID, this.CollectionSettings,
                    new List<eActivityReturns> { eActivityReturns.Confirmation, eActivityReturns.NoConfirmation }, returnCode, this.MaxAttempts, activity.NoDigitTimeout, null);
            }

            return state;
        }

        public override void SetProperties(ActivityExecutionContext executionContext)
        {
            base.SetProperties(executionContext);

            ActivityCollectDigits activity = ActivityHelper.GetActivity<ActivityCollectDigits>(executionContext);
            // AddRange appends to the list as it stands rather than replacing it.
            CollectionSettings.AddRange(activity.CollectionSettings);
            MaxAttempts = activity.Attempts;
            InBetweenDigitDelay = activity.InBetweenDigitDelay;
            OriginalTimeout = activity.NoDigitTimeout;
        }
       
        public override void Reset(ActivityExecutionContext context)
        {
            base.Reset(context);
            if (CurrentState is ActivityStatePlay && CurrentState == RootState)
            {
                 CurrentState.Timeout = this.OriginalTimeout;             
            }
        }
    }
}
