using System;
using System.Collections.Generic;
using System.Linq;
using System.Workflow.ComponentModel;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities;
using jaltaRen.Ivr.Workflow.Activities.User_Input.States;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Builds chains of call states by linking each state to the next per return code through
    /// SetChild. Each method returns the head state.
    /// </summary>
    public static class ActivityStateHelper
    {
        /// <summary>
        /// This method will return a "tree" of activity states that collect the digits for each 
        /// variable collection setting and, when a confirmation prompt is given, ask the caller 
        /// for a confirmation of the inputed digits.
        /// </summary>
        /// <param name="ConfirmationPromptRefId">If prompt id is Guid.Empty the the confirmation menu state will NOT be build and return statecollect digits</param>
        /// <param name="maxAttempts">The number of attempts that is restored between two collected settings</param>
        public static ActivityStateBase CreateCollectedDigitPlayBackConfirmState(ActivityExecutionContext context, ActivityStateMachine stateMachine, Guid ConfirmationPromptRefId, List<VariableCollectionSetting> variableCollectionSettings, List<eActivityReturns> terminatingReturnCodes, eActivityReturns successCode, int maxAttempts, int timeoutInMS, jaltaRen.Ivr.Workflow.Activities.User_Input.States.ActivityStateValidator validator)
        {
            ActivityStateBase head = null;
            ActivityStateBase tail = null;
            // A reset between settings is only needed when there is more than one setting. Without
            // it, later settings would start with the attempts already used up by earlier ones.
            bool addReset = variableCollectionSettings != null && variableCollectionSettings.Count > 1; //Fixes BUG001253

            // A null list passes the addReset check but then throws here. An empty list returns
            // null.
            for (int i = 0; i < variableCollectionSettings.Count; i++)
            {
                VariableCollectionSetting setting = variableCollectionSettings[i];

                // The reset goes in front of every setting except the first. The last condition
                // always holds for i inside the loop.
                PrefixWithAttemptReset(context, stateMachine, (addReset && i > 0 && !(i > variableCollectionSettings.Count)), successCode, ref tail, maxAttempts);

                // Holds the reset state just added, or the previous tail when no reset was added,
                // so the new collect state can be attached after it.
                ActivityStateBase tailReset = tail;

                ActivityStateBase newHead = CreateCollectedDigitState(context, stateMachine, setting, terminatingReturnCodes, successCode, timeoutInMS, ref ConfirmationPromptRefId, ref tail, validator);

                if (head == null)
                {
                    head = newHead;
                }

                // Links the reset state, or the previous setting's tail, to the next collect state
                // on Success and on Failure. With two settings the chain is: collect1, then
                // confirm1, then reset, then collect2, then confirm2.
                if (tailReset != null)
                {
                    //Fixes BUG001253
                    tailReset.SetChild(newHead, eActivityReturns.Failure, eActivityReturns.Success);
                }
            }

            return head;
        }

        private static void PrefixWithAttemptReset(ActivityExecutionContext context, ActivityStateMachine stateMachine, bool resetNeeded, eActivityReturns successCode, ref ActivityStateBase tail, int numberOfAttempts)
        {
            ActivityStateBase resetState = null;

            if (resetNeeded)
            {
                resetState = new ActivityStateResetAttempts(context, stateMachine as ActivityStateMachineAttempts, numberOfAttempts);
            }

            if (tail != null && resetState != null)
            {
                // A confirm menu moves on only on successCode, so that is the code wired to the
                // reset. Any other tail moves on on both Success and Failure.
                if (tail is ActivityStateMenu)
                {
                    tail.SetChild(resetState, successCode);
                }
                else
                {
                    //Fixes BUG001253
                    tail.SetChild(resetState, eActivityReturns.Failure, eActivityReturns.Success);
                }

                // The reset becomes the new tail, so the next collect state is linked after it.
                tail = resetState;
            }
        }

        /// <summary>
        /// This method will either returns a VariableCollectionActivity with tail set initially ot the VariableConfirmationActivity if it was created and assigned to the 
        /// VariableCollectionActivity or only the VariableCollectionActivity with the tail at that level. This was created to reduce redundant code.
        /// </summary>
        /// <param name="ConfirmationPromptRefId">This prompt id will be use to confirm the completed digits. If Guid.Empty then we will NOT use the confirmation. Remember, we will use ConfirmCollectedDigit as the in-memory ref name</param>
        private static ActivityStateBase CreateCollectedDigitState(ActivityExecutionContext context, ActivityStateMachine stateMachine, VariableCollectionSetting variableCollectionSettings, List<eActivityReturns> terminatingReturnCodes, eActivityReturns successCode, int timeoutInMS, ref Guid ConfirmationPromptRefId, ref ActivityStateBase tail, ActivityStateValidator validator)
        {
            if (variableCollectionSettings == null) { throw new ArgumentNullException("variablecollectionSettings"); }

            ActivityStateBase head = null;

            head = new ActivityStateCollectDigits(context, stateMachine, variableCollectionSettings, timeoutInMS);

            if (ConfirmationPromptRefId != Guid.Empty)
            {
                ActivityStateMenu confirmMenu = new ActivityStateMenu(context, stateMachine, ConfirmationPromptRefId, "ConfirmCollectedDigit", timeoutInMS);

                // With a validator, collected digits go to the validator first. A failed check
                // loops back to collection, and only valid digits reach the confirm menu.
                if (validator != null)
                {
                    validator.SetChild(confirmMenu, eActivityReturns.Success);
                    validator.SetChild(head, eActivityReturns.Failure);
                    head.SetChild(validator, eActivityReturns.Success);
                }
                else
                {
                    head.SetChild(confirmMenu, eActivityReturns.Success);
                }

                confirmMenu.SetChild(confirmMenu, eActivityReturns.Repeat);
                // On Failure, on the pound code, on any digit or on a terminating code, the caller
                // is sent back to enter the digits again. Only successCode ends the chain.
                confirmMenu.SetChild(head, eActivityReturns.Failure, eActivityReturns.SuccessPoundCode);

                confirmMenu.SetAllDigitChild(head);
                confirmMenu.SetChild(head, terminatingReturnCodes.ToArray());
                // Registered last, so if successCode is also one of the codes above, this end
                // mapping applies, assuming a later SetChild replaces an earlier one.
                confirmMenu.SetChild(ActivityStateEnd.Instance, successCode);

                tail = confirmMenu;
            }
            else
            {

                tail = head;
                // Without confirmation, collection ends the chain on Success, Failure or pound.
                // The tail is the collect state itself.
                head.SetChild(ActivityStateEnd.Instance, eActivityReturns.Success, eActivityReturns.Failure, eActivityReturns.SuccessPoundCode);
            }

            return head;
        }
        #region BuildRecordingTree method
        /// <summary>
        /// Convenience overloads that default to no next state, no in-memory recording, no filename
        /// and no timestamp.
        /// </summary>
        public static ActivityStateBase BuildRecordingTreeState(ActivityExecutionContext context, ActivityStateMachine stateMachine, Guid recordingMessagePromptId, int recordingTimeout, int activityTimeout, ActivityStateBase recordingMenu)
        {
            return BuildRecordingTreeState(context, stateMachine, recordingMessagePromptId, recordingTimeout, activityTimeout, recordingMenu, null, false);
        }

        public static ActivityStateBase BuildRecordingTreeState(ActivityExecutionContext context, ActivityStateMachine stateMachine, Guid recordingMessagePromptId, int recordingTimeout, int activityTimeout, ActivityStateBase recordingMenu, ActivityStateBase nextActivityStateToExecuteOnSuccess, bool InMemory)
        {
            return BuildRecordingTreeState(context, stateMachine, recordingMessagePromptId, recordingTimeout, activityTimeout, recordingMenu, nextActivityStateToExecuteOnSuccess, InMemory, string.Empty, false);
        }

        public static ActivityStateBase BuildRecordingTreeState(ActivityExecutionContext context, ActivityStateMachine stateMachine, Guid recordingMessagePromptId, int recordingTimeout, int activityTimeout, ActivityStateBase recordingMenu, ActivityStateBase nextActivityStateToExecuteOnSuccess, bool InMemory, string aRecordingFilename, bool aAppendDateTimeStampToRecordingFilename)
        {
            ActivityStateBase head = null;

            // Any exception while building is logged against the call record. Head may then be
            // null, or a chain that is only partly linked.
            try
            {
                //Play initial prompt
                head = new ActivityStatePlay(context, stateMachine, "RecInstructions", recordingMessagePromptId, true, 100, true);

                // Uses the given filename, with an optional date-time stamp. The caller can key
                // pound to stop recording.
                ActivityStateBase record = new ActivityStateRecord(context, string.Empty, stateMachine, aRecordingFilename, true, recordingTimeout){AppendDateTimeStampToFilename=aAppendDateTimeStampToRecordingFilename};

                head.SetChild(record, eActivityReturns.Success, eActivityReturns.SuccessPoundCode);

                //ask to confirm recording
                ActivityStateMenu confirmRecord = new ActivityStateMenu(context, stateMachine, SystemManagementPromptsConstants.RecordingPlaybackPrompt.ID, "RecConfirm", activityTimeout);

                confirmRecord.SetChild(confirmRecord, eActivityReturns.Repeat);
                // Any digit saves the recording. Menu, transfer, exit, failure and success codes
                // delete it and lead back to the instructions prompt, so the caller records again.
                confirmRecord.SetAllDigitChild(BuildSaveRecordingTree(context, stateMachine, ref recordingMenu, nextActivityStateToExecuteOnSuccess, InMemory));
                // head is passed as the delete chain's return target, so after a delete the caller
                // hears the instructions again and re-records.
                confirmRecord.SetChild(BuildDeleteRecordingTree(context, stateMachine, ref head, InMemory), eActivityReturns.TranferNumber, eActivityReturns.ExitIVR, eActivityReturns.Failure, eActivityReturns.Success, eActivityReturns.SuccessPoundCode);

                record.SetChild(confirmRecord, eActivityReturns.Success, eActivityReturns.SuccessPoundCode);
            }
            catch (Exception ex)
            {
                VwmLogWrapper.Log(ex, TelephonyActivityHelper.GetCallRecord(context));
            }

            return head;
        }

        private static ActivityStateBase BuildSaveRecordingTree(ActivityExecutionContext context, ActivityStateMachine stateMachine, ref ActivityStateBase recordingMenu, ActivityStateBase nextActivityStateToExecute, bool InMemory)
        {
            //Save the in-memory prompt
            ActivityStateSavePrompt saveRecording = new ActivityStateSavePrompt(context, stateMachine, InMemory ? Guid.Empty : SystemManagementPromptsConstants.RecordingSavedPrompt.ID);

            //play "your recording has been saved"
            ActivityStatePlay playSaveRecording = new ActivityStatePlay(context, stateMachine, SystemManagementPromptsConstants.RecordingSavedPrompt.ID);

            //always play that the recording was saved even if we fail (no memory). if we fail, we will not go any further in the process. otherwise, we will go back to agent in person flow or a recording menu where we can re-record
            saveRecording.SetChild(playSaveRecording, eActivityReturns.SuccessPoundCode, eActivityReturns.Success, eActivityReturns.Failure);


            // after play finishes
            // play the next prompt, if nextActivityStateToExecute is given
            // play the recording menu, otherwise
            if (nextActivityStateToExecute != null)
            {
                // Success moves on to the next state, while pound still returns to the recording
                // menu.
                playSaveRecording.SetChild(nextActivityStateToExecute, eActivityReturns.Success);
                playSaveRecording.SetChild(recordingMenu, eActivityReturns.SuccessPoundCode);
            }
            else
            {
                // recordingMenu may be null, so this link's target is whatever the caller
                // supplied.
                playSaveRecording.SetChild(recordingMenu, eActivityReturns.Success, eActivityReturns.SuccessPoundCode);
            }

            return saveRecording;
        }

        /// <summary>
        /// A call to recordingMenu must be handled upstream
        /// </summary>
        public static ActivityStateBase BuildDeleteRecordingTree(ActivityExecutionContext context, ActivityStateMachine stateMachine, ref ActivityStateBase recordingMenu, bool InMemory)
        {
            //Play that the recording was deleted
            ActivityStatePlay playDeletedRecording = new ActivityStatePlay(context, stateMachine, SystemManagementPromptsConstants.RecordingDeletedPrompt.ID);

            //If the prompt that we played was the default, even if we fail, go back to the previouse menu
            playDeletedRecording.SetChild(recordingMenu, eActivityReturns.Success, eActivityReturns.Failure, eActivityReturns.SuccessPoundCode);

            //When return, go back to the recording menu state
            ActivityStateBase deleteRecording = new ActivityStateDeletePrompt(context, stateMachine, InMemory ? Guid.Empty : SystemManagementPromptsConstants.RecordingDeletedPrompt.ID);
            // The deleted-prompt message is played whatever the delete returns, and then the
            // caller always goes back to recordingMenu.
            deleteRecording.SetChild(playDeletedRecording, eActivityReturns.SuccessPoundCode, eActivityReturns.Success, eActivityReturns.Failure);

            return deleteRecording;
        }
        #endregion
    }
}
