/*
 * Saves the caller's most recent recording as a user-recording prompt member and then arms this
 * state's timeout. The recording's file comes from the call's last-recorded-filename variable.
 * When a PromptID is set, the recording is wrapped in a Prompt entity and queued through the MSMQ
 * singleton. If a cached prompt row already has the recording's name, that prompt is loaded,
 * emptied and reused. ManuallyUpdatePromptInDSVWM then mirrors the prompt into the cached VWM
 * configuration dataset. With an empty PromptID only the bare recording is queued, and on
 * non-server hosts the recorded file is read and compressed into the entity before queuing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Workflow.ComponentModel;
using jaltaRen.Lookup;
using System.IO;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Ivr.Common;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Ivr.Workflow;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using System.Data;
using jaltaRen.Ivr.Workflow.Configuration;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Csla;
using IPromptMemberRecording = global::Elderix.Routing.Workflow.Common.Prompt.IPromptMemberRecording;

namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityStateSavePrompt : ActivityStateTelephony
    {
        #region Properties

        /// <summary>
        /// Value reported by StateIdentifier for this state.
        /// </summary>
        const String cStateName = "stSavePrompt";

        public Guid PromptID
        {
            get { return m_promptID; }
            protected set { m_promptID = value; }
        }
        /// <summary>
        /// Guid.Empty selects the branch in Execute that queues only the recording and builds no
        /// Prompt entity.
        /// </summary>
        private Guid m_promptID = Guid.Empty;

        #endregion Properties.

        #region Constructors

        /// <summary>
        /// 
        /// </summary>
        /// <param name="context"></param>
        /// <param name="stateMachine"></param>
        /// <param name="promptID"></param>
        public ActivityStateSavePrompt(ActivityExecutionContext context, ActivityStateMachine stateMachine, Guid promptID)
            : base(context, string.Empty, stateMachine, 100)
        {
            this.PromptID = promptID;
        }

        #endregion Constructors.

        #region Methods

        public override string StateIdentifier
        {
            get { return cStateName; }
        }
        /// <summary>
        /// Executes the Asynchronous Activity.
        /// </summary>
        /// <returns></returns>
        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)

        {
           // The base result is captured first and returned unchanged at the end; nothing in the
           // save work below alters it.
           ActivityStateExecutionResult result = base.Execute(executionContext);
            if (PromptID != Guid.Empty)
            {
                CallRecord call = TelephonyActivityHelper.GetCallRecord(executionContext);
                // The recording takes its language from the call record's ActiveLanguage here,
                // while the empty-PromptID branch asks TelephonyActivityHelper for it instead.
                PromptRecording prompt = PromptRecording.New(call.GetVariableData<String>(SystemVariableConstants.NameLastRecordedFilename), call.ActiveLanguage, global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.UserRecording);
                if (prompt != null)
                {
                    // A fresh Prompt is the default target; it is swapped for the stored prompt
                    // below when a cached row with the same name exists.
                    Prompt promptRecord = Entity<Prompt>.New();
                    // The list always holds exactly this one recording, so prompts[0] is the new
                    // recording everywhere below.
                    List<IPromptMemberRecording> prompts = new List<IPromptMemberRecording>() { prompt };

                    String promptName = string.Empty;
                    if (prompts.Any())
                    {
                       // promptName drops the extension (a name like greeting.wav gives greeting),
                       // but it is only tested for emptiness later; the lookup and the saved Name
                       // both use the full recording name.
                       promptName = Path.GetFileNameWithoutExtension(prompts[0].Name);
                       // Looks up an existing cached prompt row by the name the prompt is saved under.
                       // Single quotes are doubled so a name such as O'Neil stays one string
                       // literal in the DataTable filter expression.
                       List<tblConfig_VWM_PromptsRow> promptDataRows = ConfigProviderSingleton.Instance.GetVWMData().tblConfig_VWM_Prompts.Select(
                       string.Format("{0} = '{1}'",
                       Prompt.Properties.Name.FieldName,
                       (prompts[0].Name ?? string.Empty).Replace("'", "''"))).OfType<tblConfig_VWM_PromptsRow>().ToList();
                       if (promptDataRows != null && promptDataRows.Any())
                       {
                           // The first matching row's key loads the stored Prompt. Its current
                           // members are ungrouped so the new recording becomes its only grouped
                           // member, and the loaded entity, keeping its existing ID, replaces the
                           // fresh one.
                           Prompt existingPrompt = WFPromptHelper.Load(promptDataRows.First().Pkey, executionContext);
                           if (existingPrompt != null)
                           {
                               existingPrompt.RemoveFromGroup(existingPrompt.Members.ToArray());
                               promptRecord = existingPrompt;
                           }
                       }
                    }
                    List<IEntity> entities = new List<IEntity>();
                    // On a client host (IsServer false) the audio bytes are read from the
                    // recording's full path and compressed into FileData. The recording is then
                    // queued on its own before the prompt is queued. On the server only the entity
                    // is collected, without file data.
                    prompts.ForEach((c) => 
                        { 
                            if (!BAL.Settings.Common.IsServer)
                            {
                                (c as PromptRecording).FileData = jaltaRen.Framework.IO.Compressor.Compress(File.ReadAllBytes(c.GetFullPath()));
                                MsmqSingleton.Instance.InsertUpdateEntity((c as PromptRecording));
                            }
                            entities.Add(c as PromptRecording);
                    });
                    // Grouping happens whether or not a stored prompt was found, so a fresh prompt
                    // gets the recording as its first member.
                    promptRecord.AddToGroup(entities.ToArray());
                    try
                    {
                        // Only a non-empty name leads to saving: Name is set to the full recording
                        // name and RemoveAllMembers is set before queuing, then the cached dataset
                        // is updated. With an empty name the prompt is neither queued nor cached.
                        if (!String.IsNullOrEmpty(promptName))
                        {
                            promptRecord.Name = prompts[0].Name;
                            promptRecord.RemoveAllMembers = true;
                            MsmqSingleton.Instance.InsertUpdateEntity(promptRecord);
                            ManuallyUpdatePromptInDSVWM(promptRecord, ActivityHelper.GetLoggingToken(executionContext));
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure while queuing or updating the cache is logged against the call
                        // and not rethrown, so the timeout below is still registered.
                        VwmLogWrapper.Log(Level.Error, String.Format(
                            "Could not save prompt to the DB {0}. Stack Track {1}", PromptID, ex.ToString()),
                            TelephonyActivityHelper.GetCallRecord(executionContext));
                    }
                }
            }
            else
            {
                // Without a PromptID only the bare recording is queued; on a server host it is
                // queued without FileData.
                CallRecord call = TelephonyActivityHelper.GetCallRecord(executionContext);
                String file = call.GetVariableData<String>(SystemVariableConstants.NameLastRecordedFilename);
                Languages playLanguage = TelephonyActivityHelper.GetActiveLanguage(executionContext);
                PromptRecording prompt = PromptRecording.New(file, playLanguage, global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.UserRecording);
                if (!BAL.Settings.Common.IsServer)
                {
                    prompt.FileData = jaltaRen.Framework.IO.Compressor.Compress(File.ReadAllBytes(prompt.GetFullPath()));
                }
                MsmqSingleton.Instance.InsertUpdateEntity(prompt);
            }
            // Timeout registration runs on both branches and also after a logged save failure.
            base.RegisterForTimeoutEvent(executionContext);
            return result;
        }
        /// <summary>
        /// Insert/Update Prompt in DS VWM then Accepts changes to the database.
        /// Generic method can be used for savinf prompt to DS VWM
        /// </summary>
        /// <param name="prompt"></param>
        /// <param name="token"></param>
        private void ManuallyUpdatePromptInDSVWM(Prompt prompt, Token token)
        {
            // Mirrors a saved Prompt into the cached VWM dataset so lookups see it without
            // reloading. If no prompt row has this Name, one is added; otherwise the member rows
            // for this prompt ID are deleted. In both cases one member row is then added per
            // Prompt member, the dataset is committed with AcceptChanges and the prompt lookup is
            // refreshed. Any exception is logged and swallowed.
            try
            {
                #region

                // Same name filter as in Execute, with single quotes doubled so the name stays one
                // filter literal.
                List<tblConfig_VWM_PromptsRow> promptDataRows = ConfigProviderSingleton.Instance.GetVWMData().tblConfig_VWM_Prompts.Select(
                    string.Format("{0} = '{1}'",
                    Prompt.Properties.Name.FieldName,
                    (prompt.Name ?? string.Empty).Replace("'", "''"))).OfType<tblConfig_VWM_PromptsRow>().ToList();

                if (!promptDataRows.Any())
                {
                    // Created and modified times use local time, and Pkey takes the Prompt's ID so
                    // that member rows can point at it through FKPrompt.
                    tblConfig_VWM_PromptsRow promptRecordingRow = ConfigProviderSingleton.Instance.GetVWMData().tblConfig_VWM_Prompts.NewtblConfig_VWM_PromptsRow();
                    promptRecordingRow.Category = prompt.Category;
                    promptRecordingRow.CreatedBy = prompt.CreatedBy;
                    promptRecordingRow.CreatedOn = DateTime.Now;
                    promptRecordingRow.Description = string.Empty;
                    promptRecordingRow.ModifiedBy = prompt.LastModifiedBy;
                    promptRecordingRow.ModifiedOn = DateTime.Now;                     
                    promptRecordingRow.Name = prompt.Name;
                    promptRecordingRow.Pkey = prompt.ID;
                    ConfigProviderSingleton.Instance.GetVWMData().tblConfig_VWM_Prompts.AddtblConfig_VWM_PromptsRow(promptRecordingRow);

                    Logger.Log(Level.Debug, token,  "{0} - adding new prompt {1}", this, prompt.Name);
                }
                else
                {
                    // in case the prompt already exists, Remove the existing records before inserting
                    Logger.Log(Level.Debug, token,  "{0} -  prompt {1} already exists", this, prompt.Name);
                    // Member rows are matched by the prompt's ID rather than by name, using
                    // PromptRefID as the filter column.
                    List<tblConfig_VWM_PromptMembersRow> promptMemberDataRows = ConfigProviderSingleton.Instance.GetVWMData().tblConfig_VWM_PromptMembers.Select(
                        string.Format("{0} = '{1}'",
                        PromptMember.Properties.PromptRefID.FieldName,
                        prompt.ID)).OfType<tblConfig_VWM_PromptMembersRow>().ToList();
                    Logger.Log(Level.Debug, token, "{0} - searching prompt members", this, prompt.Name);
                    if (promptMemberDataRows != null && promptMemberDataRows.Any())
                    {
                        Logger.Log(Level.Debug, token, "{0} -  prompt members found", this, prompt.Name);
                        foreach (tblConfig_VWM_PromptMembersRow row in promptMemberDataRows)
                        {
                            // Rows that DataSetUtil reports as not accessible are only logged and
                            // stay in the table.
                            if (DataSetUtil.IsAccessible(row))
                            {
                                Logger.Log(Level.Debug, token, "{0} - removing  prompt members {1}", this, row.Name);
                                ConfigProviderSingleton.Instance.GetVWMData().tblConfig_VWM_PromptMembers.RemovetblConfig_VWM_PromptMembersRow(row);
                            }
                            else
                            {
                                Logger.Log(Level.Debug, token, "{0} - prompt member row is not accessible ", this);
                            }
                        }
                    }
                }
                

                // Runs for new and existing prompts alike; each member row's Pkey reuses the
                // member ID, and both Name and ValueMember take the member name.
                foreach (PromptMember member in prompt.Members)
                {
                    tblConfig_VWM_PromptMembersRow promptMemberRecordingRow = ConfigProviderSingleton.Instance.GetVWMData().tblConfig_VWM_PromptMembers.NewtblConfig_VWM_PromptMembersRow();
                    promptMemberRecordingRow.CreatedBy = member.CreatedBy;
                    promptMemberRecordingRow.ExistsOnDisk = member.ExistsOnDisk;
                    promptMemberRecordingRow.FKPrompt = prompt.ID;
                    promptMemberRecordingRow.LanguageType = (Int32)member.Langauge;
                    promptMemberRecordingRow.ModifiedBy = member.LastModifiedBy;
                    promptMemberRecordingRow.ModifiedOn = member.LastModified;
                    promptMemberRecordingRow.Name = member.Name;
                    promptMemberRecordingRow.Priority = member.Priority;
                    promptMemberRecordingRow.PromptType = (Int32)member.PromptType;
                    promptMemberRecordingRow.ValueMember = member.Name;
                    promptMemberRecordingRow.CreatedBy = member.CreatedBy;
                    promptMemberRecordingRow.Pkey = member.ID;

                    ConfigProviderSingleton.Instance.GetVWMData().tblConfig_VWM_PromptMembers.AddtblConfig_VWM_PromptMembersRow(promptMemberRecordingRow);
                    Logger.Log(Level.Debug, "{0} - adding prompt members {1}", this, member.Name);
                }
                // AcceptChanges commits every pending addition and removal across the whole VWM
                // dataset, so these rows no longer show as changes afterwards.
                ConfigProviderSingleton.Instance.GetVWMData().AcceptChanges();
                
                // The lookup is refreshed after the commit so it reads the updated tables.
                ConfigProviderSingleton.Instance.RefreshPromptLookup();

                #endregion
            }
            catch (Exception ex)
            {
                // Errors end the cache update without reaching Execute; rows added before the
                // failure remain uncommitted.
                Logger.Log(ex); 
            }
        }

        #endregion Methods
    }
}
