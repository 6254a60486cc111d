/*
 * Resolves a prompt id to a prompt for one language and turns it into recordings to play, along
 * with an estimate of how long they take. Load looks the id up as a prompt, or else as a call
 * variable on the media record. A Guid value points to another prompt, a file path becomes a
 * one-recording prompt, and any other value becomes a prompt that speaks the variable. It then
 * attaches members filtered by language and ordered by priority, and hands the text-to-speech
 * provider to the members that speak values. LoadMembersToPlay gives the loaded prompt to a player
 * and captures the recordings the player passes back. CalculatePromptTimeout adds up recording
 * lengths, storing each file's measured length in the config provider's shared map so later calls
 * can reuse it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using Csla;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Common.TextToSpeech;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;

namespace Elderix.Routing.Common.Prompts
{
    public partial class PromptHelper : IPromptHelper
    {
        private readonly IMediaRecord mMediaRecord;
        private readonly Languages mLanguage;
        private readonly ITextToSpeechProvider mTextToSpeechProvider;
        private readonly IObservableEntityCache mEntityCache;
        private readonly IConfigProvider mConfigProvider;

        /// <summary>
        /// Only mediaRecord is null-checked; the other dependencies are stored exactly as passed.
        /// </summary>
        public PromptHelper(IMediaRecord mediaRecord, IConfigProvider configProvider, Languages language, ITextToSpeechProvider textToSpeechProvider, IObservableEntityCache entityCache)
        {
            if (mediaRecord == null)
                throw new ArgumentNullException(nameof(mediaRecord));

            mMediaRecord = mediaRecord;
            mLanguage = language;
            mTextToSpeechProvider = textToSpeechProvider;
            mEntityCache = entityCache;
            mConfigProvider = configProvider;
        }

        public Prompt Load(Guid guid)
        {
            var watch = new Stopwatch();
            watch.Start();
            try
            {
                // Guid.Empty returns a new prompt with no lookup; the finally block still logs the
                // elapsed time.
                if (guid == Guid.Empty)
                    return Prompt.New();

                var prompt = GetByID(guid);
                if (prompt == null)
                {
                    // No prompt has this id, so the same guid is tried as a call variable id on
                    // the media record.
                    var littleCallVariable = mMediaRecord.GetVariable(guid, false);
                    if (littleCallVariable != null && littleCallVariable.Data != null)
                    {
                        // A Guid value points to another prompt. The guid is replaced with that
                        // prompt's ID so the member query below uses it; if that prompt is missing
                        // too, Load ends with an empty Prompt.New().
                        if (littleCallVariable.Data is Guid)
                        {
                            prompt = GetByID(((Guid)(littleCallVariable.Data)));
                            if (prompt != null)
                                guid = prompt.ID;
                        }
                        else
                        {
                            // Quotes are stripped before the path test, so a value stored as
                            // "C:\a.wav" in quotes is tested as C:\a.wav.
                            var stringData = littleCallVariable.Data.ToString().Replace("\"", "");
                            if (stringData.IsValidFilePath())
                            {
                                prompt = Prompt.New();
                                prompt.Name = "Variable Wav File";
                                var promptRecording = PromptRecording.New(stringData, mLanguage, PromptTypes.UploadedWav);
                                prompt.AddToGroup(new IEntity[] { promptRecording });
                                // Returns early, so no members are queried and SetupPrompt does
                                // not run for this one-recording prompt.
                                return prompt;
                            }

                            // Any other value becomes a prompt holding one PromptVariable that
                            // points at the variable. It falls through to the member query, which
                            // still uses the variable's guid as PromptRefID.
                            prompt = Prompt.New();
                            prompt.Name = "Variable Data Value";
                            var promptVariable = new PromptVariable(Guid.NewGuid()) { VariableId = littleCallVariable.ID };
                            prompt.AddToGroup(new IEntity[] { promptVariable });
                        }
                    }
                }


                if (prompt != null)
                {
                    var watch3 = new Stopwatch();
                    watch3.Start();
                    // Members are matched on prompt reference and language and ordered by
                    // Priority; each query runs against the data store and is timed on its own.
                    var promptMembers = new PromptMemberCollection().Where(PromptMember.Properties.PromptRefID, guid).Where(PromptMember.Properties.Langauge, mLanguage).OrderBy(PromptMember.Properties.Priority).Load();
                    watch3.Stop();
                    Logger.Log(Level.Debug, mMediaRecord.GetRedirectToken(), "{0} - Time To Load Prompt Members [{1}]: [{2} miliseconds]", new object[] { this, promptMembers.Count, watch3.ElapsedMilliseconds.ToString() });

                    prompt.AddToGroup(promptMembers.ToArray());
                    // Providers are assigned only when there are members to receive them.
                    if (prompt.Members.Count > 0)
                        SetupPrompt(prompt);
                    return prompt;
                }
                return Prompt.New();
            }
            finally
            {
                watch.Stop();
                Logger.Log(Level.Debug, mMediaRecord.GetRedirectToken(), "{0} - Time To Load Prompts: [{1} miliseconds]", new object[] { this, watch.ElapsedMilliseconds.ToString() });
            }
        }

        /// <summary>
        /// Returns null when the prompt has no members, when any exception is thrown (it is
        /// logged), or when the player does not call back. Otherwise it returns the list the
        /// callback last assigned before Play returned.
        /// </summary>
        public IList<IPromptMemberRecording> LoadMembersToPlay(IPromptPlayerFactory promptPlayerFactory, IAlarmProvider alarmProvider, IMediaRecord mediaRecord, Guid promptId, bool appendBeep)
        {
            IList<IPromptMemberRecording> promptMembers  =  null;
            try
            {
                var prompt = Load(promptId);
                if (prompt.Members.Count > 0)
                {
                    // The player is built with the constructor's media record, while the site id
                    // below is read from the mediaRecord argument.
                    var player = promptPlayerFactory.PromptPlayer(mMediaRecord, mLanguage, alarmProvider);
                    player.Play(appendBeep, prompt, membersToPlay =>
                    {
                        // Under site-based security, uploaded WAV members get the call's
                        // <<SiteId>> variable and other members get the prompt's SiteRefId;
                        // without it, uploaded members get Guid.Empty.
                        var siteId = jaltaRen.Configuration.BusinessObjects.LookUpManager.Enterprise.UseSiteBasedSecurity
                            ? mediaRecord.GetVariableData<Guid>("<<SiteId>>")
                            : Guid.Empty;

                        membersToPlay.ForEach(member =>
                        {
                            member.SiteRefId = member.PromptType == PromptTypes.UploadedWav ? siteId : prompt.SiteRefId;
                        });

                        promptMembers = membersToPlay;
                    });
                }
                else
                {
                    Logger.Log(Level.Warning, mMediaRecord.GetRedirectToken(), "{0} - PromptID [{1}] does not have any PromptMembers.", new object[] { this, promptId });
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return promptMembers;
        }

        /// <summary>
        /// Example: recordings of 3 s and 2.25 s give 5.75 s with the 500 ms buffer. An empty list
        /// gives 0.5 s, so the five-minute fallback applies only when the sum is -0.5 s or less. A
        /// member whose length fails counts as one minute.
        /// </summary>
        public TimeSpan CalculatePromptTimeout(IList<IPromptMemberRecording> promptsToPlay)
        {
            var promptTimeout = new TimeSpan();

            foreach (var promptMemberRecording in promptsToPlay)
            {
                promptTimeout = promptTimeout + (ConvertStringToTimeSpan(promptMemberRecording));
            }
            promptTimeout = promptTimeout + (TimeSpan.FromMilliseconds(500));//Add half a second for a buffer

            return promptTimeout.TotalSeconds > 0 ? promptTimeout : TimeSpan.FromMinutes(5);
        }

        private TimeSpan ConvertStringToTimeSpan(IPromptMemberRecording promptMemberRecording)
        {
            try
            {
                string length;
                // The map is keyed by full file path and shared through the config provider, so a
                // file measured once is not opened again by later calls.
                if (mConfigProvider.PromptMembersPlayedMap.TryGetValue(promptMemberRecording.GetFullPath(), out length))
                {
                    promptMemberRecording.SetLength(length);
                }
                else
                {
                    // If the file cannot be read, the exception is thrown before TryAdd, so
                    // nothing is cached and one minute is returned.
                    promptMemberRecording.SetLength(GetLengthAsString(promptMemberRecording.GetFullPath()));
                    mConfigProvider.PromptMembersPlayedMap.TryAdd(promptMemberRecording.GetFullPath(), promptMemberRecording.Length);
                }

                // The "g" format with the invariant culture parses the padded form from
                // GetLengthAsString. An empty length makes this throw, so it lands in the
                // one-minute fallback.
                return TimeSpan.ParseExact(promptMemberRecording.Length, "g", CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return new TimeSpan(0, 0, 1, 0);
            }
        }

        /// <summary>
        /// Returns an empty string when the measured length equals TimeSpan.MinValue; otherwise it
        /// returns exactly 16 characters.
        /// </summary>
        private static string GetLengthAsString(string path)
        {
            var ts = SoundInfo.GetSoundLength(path);
            if (ts == TimeSpan.MinValue)
            {
                return string.Empty;
            }

            var tsString = ts.ToString("c");
            // "00:00:05.2500000" is already 16 characters and is kept. "00:00:05" becomes
            // "00:00:05.0000000". A length over a day, such as "1.00:00:05.2500000", is cut to
            // "1.00:00:05.25000".
            return tsString.Length >= 16 ? tsString.Substring(0, 16) : new StringBuilder(tsString).Append('.').ToString().PadRight(16, '0');
        }

        /// <summary>
        /// A null variable yields a member with an empty id and no Value set.
        /// </summary>
        public static PromptMember CreateVariableMember(CallVariable var)
        {
            var promptMember = PromptMember.New(Guid.Empty);
            if (var == null)
                return promptMember;

            var promptVariable = new PromptVariable { VariableId = var.ID, Name = var.Name };
            promptMember.Value = (IPromptMember)promptVariable;
            promptMember.Name = var.Name;

            return promptMember;
        }

        protected Prompt GetByID(Guid id)
        {
            var watch = new Stopwatch();
            watch.Start();
            var prompt = Prompt.GetByID(id);
            watch.Stop();
            // Logs "NULL" as the name when no prompt has the id; the null is returned to the
            // caller, which falls back to the variable lookup.
            Logger.Log(Level.Debug, mMediaRecord.GetRedirectToken(), "{0} Time to retrieve Prompt [{1}] [{2}ms]", new object[] { this, prompt == null ? "NULL": prompt.Name, watch.ElapsedMilliseconds });

            return prompt;
        }

        /// <summary>
        /// Hands the call's text to speech provider to the members that speak their values
        /// (variables and queue statistics).
        /// </summary>
        private void SetupPrompt(Prompt prompt)
        {
            foreach (PromptMember member in prompt.Members)
            {
                // Checked in this order, so a value implementing both interfaces gets the provider
                // only through IPromptMemberDynamic; members of other types are left as they are.
                if (member.Value is IPromptMemberDynamic dynamicMember)
                    dynamicMember.TextToSpeechProvider = mTextToSpeechProvider;
                else if (member.Value is IPromptMemberQueueStats queueStatsMember)
                    queueStatsMember.TextToSpeechProvider = mTextToSpeechProvider;
            }
        }

        /// <summary>
        /// Used as the "{0}" prefix in every log message from this class.
        /// </summary>
        public override string ToString()
        {
            return "[PromptHelper]";
        }
    }
}
