/*
 * Fills a transformed configuration DataSet with built-in prompts and removes unwanted prompts and
 * prompt members. Each Create method calls TransformUtil to add prompts described by constants
 * objects. For composite prompts it then attaches members: a <<...>> placeholder rendered as
 * text-to-speech, and often a recorded file referenced through another constant's FileName. The
 * methods share only the DataSet passed in and the mPromptTable name, and the callback and UPiQ
 * methods do nothing unless that table is present. Every method but the last logs and swallows
 * exceptions, so one failing call skips the rest of that method without stopping its caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Elderix.Routing.Workflow.Common.Prompt;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;

namespace BackupRestorer.Transformations
{
    public partial class TransformerChain : IDataTransformer
    {
        /// <summary>
        /// Creates system prompts that are needed by SIP existing sites
        /// </summary>
        /// <param name="aTransformedData">Transformed configuration data</param>
        private static void CreateSystemPrompts(DataSet aTransformedData)
        {
            // Logged before any work; if a later call throws, the completion message is replaced
            // by the error entry from the catch block.
            Logger.Log(Level.Info, "Creating system prompts...");

            // One try block covers every call, so the calls run strictly in order and the first
            // exception skips all that follow it.
            try
            {
                // These three prompts are created from their constants alone, with no members
                // added afterwards.
                TransformUtil.CreateSystemPrompt(SystemPromptsConstants.NoInputPrompt, aTransformedData);
                TransformUtil.CreateSystemPrompt(SystemPromptsConstants.GoodbyePrompt, aTransformedData);
                TransformUtil.CreateSystemPrompt(SystemPromptsConstants.InvalidChoicePrompt, aTransformedData);

                // The confirmation prompt is composite: first the prompt row is created, then
                // members are added under its ID, which the member calls expect to exist.
                TransformUtil.CreateSystemPrompt(SystemPromptsConstants.ConfirmationPrompt, aTransformedData);
                // The spoken placeholder is added with number 1 and the recorded confirmation file
                // with number 2, so each member of the prompt gets a distinct number.
                TransformUtil.AddPromptMember(aTransformedData, SystemPromptsConstants.ConfirmationPrompt.ID, "<<LastCollectedDigits>>", PromptTypes.TextToSpeech, 1);
                // Only the FileName of the EnteredConfirmPrompt constant is used here; this call
                // does not create that prompt.
                TransformUtil.AddPromptMember(aTransformedData, SystemPromptsConstants.ConfirmationPrompt.ID, SystemPromptsConstants.EnteredConfirmPrompt.FileName, PromptTypes.Prompt, 2);

                // Built the same way as the confirmation prompt, with the callback date and time
                // placeholder in place of the collected digits.
                TransformUtil.CreateSystemPrompt(SystemPromptsConstants.ConfirmCallbackDateTimePrompt, aTransformedData);
                TransformUtil.AddPromptMember(aTransformedData, SystemPromptsConstants.ConfirmCallbackDateTimePrompt.ID, "<<CallbackPreferredDateTime>>", PromptTypes.TextToSpeech, 1);
                TransformUtil.AddPromptMember(aTransformedData, SystemPromptsConstants.ConfirmCallbackDateTimePrompt.ID, SystemPromptsConstants.EnteredConfirmPrompt.FileName, PromptTypes.Prompt, 2);

                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.ExitManagementActivityPrompt, aTransformedData);

                TransformUtil.CreateSystemPrompt(SystemPromptsConstants.ConfirmCallbackDateTimePrompt, aTransformedData);
                TransformUtil.AddPromptMember(aTransformedData, SystemPromptsConstants.ConfirmCallbackDateTimePrompt.ID, "<<CallbackPreferredDateTime>>", PromptTypes.TextToSpeech, 1);
                TransformUtil.AddPromptMember(aTransformedData, SystemPromptsConstants.ConfirmCallbackDateTimePrompt.ID, SystemPromptsConstants.EnteredConfirmPrompt.FileName, PromptTypes.Prompt, 2);
                TransformUtil.AddPromptMember(aTransformedData, SystemPromptsConstants.ConfirmCallbackDateTimePrompt.ID, "<<CallbackPreferredDateTime>>", PromptTypes.TextToSpeech, 1);
                TransformUtil.AddPromptMember(aTransformedData, SystemPromptsConstants.ConfirmCallbackDateTimePrompt.ID, SystemPromptsConstants.EnteredConfirmPrompt.FileName, PromptTypes.Prompt, 2);

                // CreatePrompt takes an explicit number and prompt type, unlike
                // CreateSystemPrompt; here the type is Prompt, then Recording on the next line,
                // then Sample for each remaining sample constant.
                TransformUtil.CreatePrompt(SystemManagementPromptsConstants.SampleGreetingPrompt, aTransformedData, 0, PromptTypes.Prompt);
                TransformUtil.CreatePrompt(SystemManagementPromptsConstants.SampleMgmtRecordedGreetingPrompt, aTransformedData, 0, PromptTypes.Recording);
                // Every sample prompt is created with number 0 and type Sample, and none of them
                // gets members.
                TransformUtil.CreatePrompt(SystemSamplePromptConstants.SampleClosed, aTransformedData, 0, PromptTypes.Sample);
                TransformUtil.CreatePrompt(SystemSamplePromptConstants.SampleClosedHoliday, aTransformedData, 0, PromptTypes.Sample);
                TransformUtil.CreatePrompt(SystemSamplePromptConstants.SampleEmergencyMode, aTransformedData, 0, PromptTypes.Sample);
                TransformUtil.CreatePrompt(SystemSamplePromptConstants.SampleEnterpriseLevelBusiness, aTransformedData, 0, PromptTypes.Sample);
                TransformUtil.CreatePrompt(SystemSamplePromptConstants.SampleEntryLevelBusiness, aTransformedData, 0, PromptTypes.Sample);
                TransformUtil.CreatePrompt(SystemSamplePromptConstants.SampleHoursOfOperation, aTransformedData, 0, PromptTypes.Sample);
                TransformUtil.CreatePrompt(SystemSamplePromptConstants.SampleLanguageMenu, aTransformedData, 0, PromptTypes.Sample);
                TransformUtil.CreatePrompt(SystemSamplePromptConstants.SampleMenuMessage, aTransformedData, 0, PromptTypes.Sample);
                TransformUtil.CreatePrompt(SystemSamplePromptConstants.SampleMenuOutbound, aTransformedData, 0, PromptTypes.Sample);
                TransformUtil.CreatePrompt(SystemSamplePromptConstants.SampleOfferCallback, aTransformedData, 0, PromptTypes.Sample);
                TransformUtil.CreatePrompt(SystemSamplePromptConstants.SampleOfferOutbound, aTransformedData, 0, PromptTypes.Sample);
                TransformUtil.CreatePrompt(SystemSamplePromptConstants.SampleShippingInstructions, aTransformedData, 0, PromptTypes.Sample);
                // The agent greeting prompt receives a single member, the
                // <<AgentGreetingRecording>> placeholder spoken as text-to-speech.
                TransformUtil.CreateSystemPrompt(SystemPromptsConstants.AgentGreetingPrompt, aTransformedData);
                // Unlike the other members in this file, this one is added with number 0.
                TransformUtil.AddPromptMember(aTransformedData, SystemPromptsConstants.AgentGreetingPrompt.ID, "<<AgentGreetingRecording>>", PromptTypes.TextToSpeech, 0);

                // Reached only when every call above returned without throwing.
                Logger.Log(Level.Info, "Completed creating system prompts");
            }
            catch (Exception ex)
            {
                // The exception is logged with its message and stack trace and not rethrown, so
                // the caller carries on with a partly seeded DataSet.
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Create the default management prompts required
        /// </summary>
        /// <param name="aTransformedData">Transformed configuration data</param>
        private static void CreateManagementPrompts(DataSet aTransformedData)
        {
            // Same pattern as CreateSystemPrompts: a start log, one try block around all calls,
            // and an error log in place of the completion log on failure.
            Logger.Log(Level.Info, "Creating default management prompts...");

            try
            {
                // Instruction and status prompts that need no members are created directly from
                // their constants.
                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.EmergencyInstructionsPrompt, aTransformedData);
                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.ExitManagementActivityPrompt, aTransformedData);
                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.InstructionPrompt, aTransformedData);
                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.InvalidPasswordPrompt, aTransformedData);

                // The deleted-recording prompt gets one member: the name of the last recording,
                // spoken as text-to-speech with number 1.
                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.RecordingDeletedPrompt, aTransformedData);
                TransformUtil.AddPromptMember(aTransformedData, SystemManagementPromptsConstants.RecordingDeletedPrompt.ID, "<<LastRecordingFilename>>", PromptTypes.TextToSpeech, 1);
                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.RecordingInstructionsPrompt, aTransformedData);
                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.RecordingPlaybackInstructionsPrompt, aTransformedData);

                // Playback is composite: the recording name with number 1, then the playback
                // instructions file with number 2.
                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.RecordingPlaybackPrompt, aTransformedData);
                TransformUtil.AddPromptMember(aTransformedData, SystemManagementPromptsConstants.RecordingPlaybackPrompt.ID, "<<LastRecordingFilename>>", PromptTypes.TextToSpeech, 1);
                // The instructions file is referenced by the FileName of the
                // RecordingPlaybackInstructionsPrompt constant, whose prompt row was created just
                // above.
                TransformUtil.AddPromptMember(aTransformedData, SystemManagementPromptsConstants.RecordingPlaybackPrompt.ID, SystemManagementPromptsConstants.RecordingPlaybackInstructionsPrompt.FileName, PromptTypes.Prompt, 2);

                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.RecordingSavedPrompt, aTransformedData);
                TransformUtil.AddPromptMember(aTransformedData, SystemManagementPromptsConstants.RecordingSavedPrompt.ID, "<<LastRecordingFilename>>", PromptTypes.TextToSpeech, 1);

                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.SystemEmergencyModeSetPrompt, aTransformedData);
                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.SystemNormalModeSetPrompt, aTransformedData);

                // The member set here is the collected digits with number 1, then the device mode
                // instructions file with number 2.
                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.SetDeviceModeOfOperationInstructionsPrompt, aTransformedData);
                TransformUtil.AddPromptMember(aTransformedData, SystemManagementPromptsConstants.SetDeviceModeOfOperationInstructionsPrompt.ID, "<<LastCollectedDigits>>", PromptTypes.TextToSpeech, 1);
                // Only the constant's FileName is read, so this member refers to the file before
                // the DeviceModeOfOperationInstructionsPrompt row is created on the next line.
                TransformUtil.AddPromptMember(aTransformedData, SystemManagementPromptsConstants.SetDeviceModeOfOperationInstructionsPrompt.ID, SystemManagementPromptsConstants.DeviceModeOfOperationInstructionsPrompt.FileName, PromptTypes.Prompt, 2);
                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.DeviceModeOfOperationInstructionsPrompt, aTransformedData);

                // The emergency and normal mode confirmations share one shape: the collected
                // digits with number 1, then an "is now operating" file with number 2.
                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.DeviceIsNowInEmergencyModePrompt, aTransformedData);
                TransformUtil.AddPromptMember(aTransformedData, SystemManagementPromptsConstants.DeviceIsNowInEmergencyModePrompt.ID, "<<LastCollectedDigits>>", PromptTypes.TextToSpeech, 1);
                TransformUtil.AddPromptMember(aTransformedData, SystemManagementPromptsConstants.DeviceIsNowInEmergencyModePrompt.ID, SystemManagementPromptsConstants.IsNowOperatingInEmergencyModePrompt.FileName, PromptTypes.Prompt, 2);

                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.DeviceIsNowInNormalModePrompt, aTransformedData);
                TransformUtil.AddPromptMember(aTransformedData, SystemManagementPromptsConstants.DeviceIsNowInNormalModePrompt.ID, "<<LastCollectedDigits>>", PromptTypes.TextToSpeech, 1);
                TransformUtil.AddPromptMember(aTransformedData, SystemManagementPromptsConstants.DeviceIsNowInNormalModePrompt.ID, SystemManagementPromptsConstants.IsNowOperatingInNormalModePrompt.FileName, PromptTypes.Prompt, 2);

                // The remaining menu instruction prompts are plain and get no members.
                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.SelectRecordPromptsOrSetModeOfOperationInstructionPrompt, aTransformedData);
                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.RecordNewGreetingOrSwapInstructionsPrompt, aTransformedData);
                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.SetModeOfOperationInstructionsPrompt, aTransformedData);
                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.ChangeStateOfDeviceInstructionsPrompt, aTransformedData);
                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.RecordPromptsOrRecordNewGreetingInstructionsPrompt, aTransformedData);
                TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.RecordAnotherPromptInstructionPrompt, aTransformedData);

                TransformUtil.DeletePromptMember(SystemManagementPromptsConstants.RecordingSavedPrompt.ID, "<<LastRecordingFilename>>", aTransformedData);

                // The SIP prompts below are added only when the license information reports SIPCC;
                // an exception from the license lookup is caught by the catch block like any
                // other.
                if (TransformUtil.GetLicenseInformation().IsLicensedForSIPCC)
                {
                    Logger.Log(Level.Info, "Creating default SIP management prompts...");

                    // SIP part 1 carries two members: the collected digits, then the FileName of
                    // the Part2 constant. Part 2 is not created as a prompt of its own here, only
                    // referenced by file name.
                    TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.SetSIPDeviceModeOfOperationInstructionsPrompt_Part1, aTransformedData);
                    TransformUtil.AddPromptMember(aTransformedData, SystemManagementPromptsConstants.SetSIPDeviceModeOfOperationInstructionsPrompt_Part1.ID, "<<LastCollectedDigits>>", PromptTypes.TextToSpeech, 1);
                    TransformUtil.AddPromptMember(aTransformedData, SystemManagementPromptsConstants.SetSIPDeviceModeOfOperationInstructionsPrompt_Part1.ID, SystemManagementPromptsConstants.SetSIPDeviceModeOfOperationInstructionsPrompt_Part2.FileName, PromptTypes.Prompt, 2);
                    TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.SIPDeviceModeOfOperationInstructionsPrompt, aTransformedData);

                    // The SIP mode confirmations reuse the same "is now operating" files as the
                    // non-SIP prompts above.
                    TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.SIPDeviceIsNowInEmergencyModePrompt, aTransformedData);
                    TransformUtil.AddPromptMember(aTransformedData, SystemManagementPromptsConstants.SIPDeviceIsNowInEmergencyModePrompt.ID, "<<LastCollectedDigits>>", PromptTypes.TextToSpeech, 1);
                    TransformUtil.AddPromptMember(aTransformedData, SystemManagementPromptsConstants.SIPDeviceIsNowInEmergencyModePrompt.ID, SystemManagementPromptsConstants.IsNowOperatingInEmergencyModePrompt.FileName, PromptTypes.Prompt, 2);

                    TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.SIPDeviceIsNowInNormalModePrompt, aTransformedData);
                    TransformUtil.AddPromptMember(aTransformedData, SystemManagementPromptsConstants.SIPDeviceIsNowInNormalModePrompt.ID, "<<LastCollectedDigits>>", PromptTypes.TextToSpeech, 1);
                    TransformUtil.AddPromptMember(aTransformedData, SystemManagementPromptsConstants.SIPDeviceIsNowInNormalModePrompt.ID, SystemManagementPromptsConstants.IsNowOperatingInNormalModePrompt.FileName, PromptTypes.Prompt, 2);

                    TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.SetSIPModeOfOperationInstructionsPrompt, aTransformedData);
                    TransformUtil.CreateSystemPrompt(SystemManagementPromptsConstants.ChangeStateOfSIPDeviceInstructionsPrompt, aTransformedData);
                }

                // Logged only when every call above, including the SIP branch when licensed,
                // finished without throwing.
                Logger.Log(Level.Info, "Completed creating default management prompts");
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the DataSet keeps every prompt and
                // member created before the failing call.
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Create the default callback prompts required
        /// </summary>
        /// <param name="aTransformedData">Transformed configuration data</param>
        private static void CreateDefaultCallbackPrompts(DataSet aTransformedData)
        {
            // This start message is written even when the prompt table is absent and nothing else
            // happens.
            Logger.Log(Level.Info, "Creating default callback prompts...");

            // Guard clause: without the table named by mPromptTable the method returns silently,
            // with no completion or error log.
            if (aTransformedData.Tables.Contains(mPromptTable))
            {
                // The try block sits inside the guard, so only failures from the prompt calls are
                // logged.
                try
                {
                    // Most callback prompts are plain and are created one by one from
                    // SystemCallbackPromptsConstants.
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanRequestPhoneNumberPrompt, aTransformedData);
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanInvalidPhoneNumberPrompt, aTransformedData);

                    // The submit confirmation prompt is the one composite callback prompt: the
                    // collected digits with number 1, then the CallbackPlanEnteredConfirmtPrompt
                    // file with number 2.
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanSubmitConfirmPrompt, aTransformedData);
                    TransformUtil.AddPromptMember(aTransformedData, SystemCallbackPromptsConstants.CallbackPlanSubmitConfirmPrompt.ID, "<<LastCollectedDigits>>", PromptTypes.TextToSpeech, 1);
                    TransformUtil.AddPromptMember(aTransformedData, SystemCallbackPromptsConstants.CallbackPlanSubmitConfirmPrompt.ID, SystemCallbackPromptsConstants.CallbackPlanEnteredConfirmtPrompt.FileName, PromptTypes.Prompt, 2);

                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanRecordingMessagePrompt, aTransformedData);
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanConfirmRecordingMessagePrompt, aTransformedData);
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanPreferredTimePrompt, aTransformedData);
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanInvalidPreferredTimePrompt, aTransformedData);
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanSubmittedConfirmationPrompt, aTransformedData);
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanCancelConfirmationPrompt, aTransformedData);
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanSubmissionCallerPrompt, aTransformedData);
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanClientGreetingPrompt, aTransformedData);
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanClientFailurePrompt, aTransformedData);

                    // The agent-facing callback prompts are all plain and follow the caller-facing
                    // ones.
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanAgentInstructionPrompt, aTransformedData);
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanAgentCallersMessagePrompt, aTransformedData);
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanAgentPreConnectPrompt, aTransformedData);
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanAgentConnectingPrompt, aTransformedData);
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanAgentRequeuePrompt, aTransformedData);
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanAgentRejectPrompt, aTransformedData);
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanAgentWebInstructionPrompt, aTransformedData);
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanAgentAbandonInstructionPrompt, aTransformedData);
                    TransformUtil.CreateSystemPrompt(SystemCallbackPromptsConstants.CallbackPlanSubmitHPIQConfirmationPrompt, aTransformedData);

                    // Written only when the table existed and every creation call returned without
                    // throwing.
                    Logger.Log(Level.Info, "Completed creating default callback prompts");
                }
                catch (Exception ex)
                {
                    // Logged and swallowed, as in the other Create methods, so any prompts already
                    // created stay in the DataSet.
                    Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Create the default uPiQ prompts required
        /// </summary>
        /// <param name="aTransformedData">Transformed configuration data</param>
        private static void CreateDefaultUpiqPrompts(DataSet aTransformedData)
        {
            // As in CreateDefaultCallbackPrompts, this start message is logged even when no work
            // follows.
            Logger.Log(Level.Info, "Creating default UPiQ prompts...");

            // The same guard on the mPromptTable table; when it is missing, neither UPiQ prompt is
            // created.
            if (aTransformedData.Tables.Contains(mPromptTable))
            {
                try
                {
                    // Each UPiQ prompt is created and then given one text-to-speech member with
                    // number 1: the caller's position for this prompt.
                    TransformUtil.CreateSystemPrompt(SystemUpiqPromptsConstants.UpiqYourPositionPrompt, aTransformedData);
                    TransformUtil.AddPromptMember(aTransformedData, SystemUpiqPromptsConstants.UpiqYourPositionPrompt.ID, "<<UpiqPosition>>", PromptTypes.TextToSpeech, 1);
                    // The same shape for the expected wait time, using the
                    // <<UpiqExpectedWaitTime>> placeholder.
                    TransformUtil.CreateSystemPrompt(SystemUpiqPromptsConstants.ExpectedWaitTimePrompt, aTransformedData);
                    TransformUtil.AddPromptMember(aTransformedData, SystemUpiqPromptsConstants.ExpectedWaitTimePrompt.ID, "<<UpiqExpectedWaitTime>>", PromptTypes.TextToSpeech, 1);

                    // Only reached when all four calls above return without throwing.
                    Logger.Log(Level.Info, "Completed creating default UPiQ prompts");
                }
                catch (Exception ex)
                {
                    // The failure is logged with its stack trace and not rethrown.
                    Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Remove the prompts that are duplicates by design and not supposed ot be included
        /// </summary>
        /// <param name="aTransformedData">Transformed configuration data</param>
        private static void DeleteUnusedPrompts(DataSet aTransformedData)
        {
            // Deletes fixed system prompts by id, with one try block around all of them.
            Logger.Log(Level.Info, "Deleteing unused prompts...");

            try
            {
                // Each Guid is parsed from its literal on every call; a malformed literal would
                // throw FormatException, which the catch block logs.
                TransformUtil.DeleteSystemPrompt(new Guid("9bff9184-ed10-487b-902b-01a3ab9b233b"), aTransformedData);
                TransformUtil.DeleteSystemPrompt(new Guid("d3d2f8e0-d5a8-461e-9e62-044d7e608ce4"), aTransformedData);

                TransformUtil.DeleteSystemPrompt(new Guid("aef99fbe-ac84-452b-8c60-0d438d53947d"), aTransformedData);
                TransformUtil.DeleteSystemPrompt(new Guid("a36e3e09-2b8a-4ab0-bd07-43b0b5ff22f7"), aTransformedData);
                TransformUtil.DeleteSystemPrompt(new Guid("a5b90668-cdfd-426f-ab82-4e12fa0d93b9"), aTransformedData);
                TransformUtil.DeleteSystemPrompt(new Guid("9e0af2fd-c771-49c2-9c4e-e3181d4ab8b8"), aTransformedData);

                // Guid parsing ignores letter case, so the upper-case literals parse the same way
                // as the lower-case ones above.
                TransformUtil.DeleteSystemPrompt(new Guid("41F2855E-A758-4863-B0A3-94302B208DE4"), aTransformedData);
                TransformUtil.DeleteSystemPrompt(new Guid("FB46E4DD-9FCA-4aed-8D48-7E6FD05ED8F5"), aTransformedData);
                TransformUtil.DeleteSystemPrompt(new Guid("9303AA5B-DC24-476A-8C5C-497BE9C93348"), aTransformedData);

                // Only written when all nine deletions return without throwing.
                Logger.Log(Level.Info, "Completed deleteing unused prompts");
            }
            catch (Exception ex)
            {
                // A failure in one deletion skips the deletions after it and is only logged.
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Remove the Portuguese prompt members.
        /// </summary>
        /// <param name="aTransformedData">Transformed configuration data</param>
        private static void RemovePromptMembersPortugesePortual(DataSet aTransformedData)
        {
            // Selects the member rows whose integer LanguageType is 10. The query is deferred and
            // runs again on each enumeration. Field<int> throws when the column holds DBNull, and
            // the table lookup is not guarded, so errors here reach the caller: this method has no
            // try block.
            IEnumerable<DataRow> ptPTmemberList = from t in aTransformedData.Tables["tblConfig_VWM_PromptMembers"].AsEnumerable()
                                                  where t.Field<int>("LanguageType") == 10
                                                  select t;
            // Any() runs the query once to test for matches, and ToList below runs it again to
            // collect them.
            if (ptPTmemberList.Any())
            {
                // Copy the matches first so rows can be deleted while iterating.
                List<DataRow> rows = ptPTmemberList.ToList();
                // The loop works over the copied list, so deleting rows does not change the
                // sequence being iterated.
                foreach (DataRow row in rows)
                {
                    // Delete marks a row as Deleted, and the change is left for the DataSet's
                    // change tracking to apply; a row added since the last AcceptChanges is
                    // removed from the table at once.
                    row.Delete();
                }
            }
        }
    }
}
