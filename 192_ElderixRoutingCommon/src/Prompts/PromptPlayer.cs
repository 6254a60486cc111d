/*
 * Turns a configured prompt into the flat list of recordings a caller hears, then hands that list
 * to a playback callback supplied by the caller. Play gathers the members through
 * GetMembersToPlay. That method converts the prompt's members for the player's language through
 * ConvertMembers and ConvertMember, and can add a cached beep at the end. A variable member that
 * holds a prompt id is expanded recursively, and mExpandingPrompts stops a prompt from expanding
 * itself again. A queue-statistic member reads live queue or queue-group state and is spoken
 * through the text-to-speech provider as a number or a duration.
 */
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.TextToSpeech;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.Text;

namespace Elderix.Routing.Common.Prompts
{
    public class PromptPlayer : IPromptPlayer
    {
        #region Private field declarations

        /// <summary>
        /// Beep recordings are cached per language and shared by every player in the process; the
        /// dictionary is static and is locked on itself in AppendBeep.
        /// </summary>
        private readonly static Dictionary<Languages, PromptRecording> m_beeps = new Dictionary<Languages, PromptRecording>();

        /// <summary>
        /// Holds the ids of prompts being expanded right now through nested prompt variables.
        /// ConvertMember adds an id before it recurses and removes it in a finally block. So if
        /// prompt A points to B and B points back to A, expansion stops at the second A instead of
        /// recursing without end. The set belongs to each instance and is not locked.
        /// </summary>
        private readonly HashSet<Guid> mExpandingPrompts = new HashSet<Guid>();

        /// <summary>
        /// Supplies the variables read during conversion: prompt variables,
        /// &lt;&lt;Language&gt;&gt;, &lt;&lt;UpiqRoundToNearestMinute&gt;&gt; and
        /// &lt;&lt;WorkflowType&gt;&gt;. It also receives &lt;&lt;LastWaveFilePlayed&gt;&gt; and is
        /// the source of the logging token.
        /// </summary>
        private readonly IMediaRecord mMediaRecord;
        /// <summary>
        /// Members are filtered on this language, and it is assigned to members tagged
        /// Languages.None. It is also the key into the shared beep cache.
        /// </summary>
        private readonly Languages mLanguage;

        private readonly IAlarmProvider mAlarmProvider;
        private readonly IRealtimeProvider mRealtimeProvider;
        private readonly ITextToSpeechProvider mTextToSpeechProvider;
        private readonly IObservableEntityCache mEntityCache;

        /// <summary>
        /// Loads a nested prompt by id when a prompt variable refers to another prompt.
        /// </summary>
        private IPromptHelper mPromptHelper;
        private readonly Token mToken;

        #endregion

        #region Constructor(s)

        public PromptPlayer(IMediaRecord mediaRecord, Languages language, IAlarmProvider alarmProvider, IRealtimeProvider realtimeProvider, ITextToSpeechProvider textToSpeechProvider, IObservableEntityCache entityCache, IConfigProvider configProvider)
        {
            mLanguage = language;
            mMediaRecord = mediaRecord;
            mAlarmProvider = alarmProvider;
            mRealtimeProvider = realtimeProvider;
            mTextToSpeechProvider = textToSpeechProvider;
            mEntityCache = entityCache;
            mPromptHelper = new PromptHelper(mMediaRecord, configProvider, mLanguage, textToSpeechProvider, entityCache);

            mToken = LoggingTokens.GetRedirectToken(mediaRecord);
        }

        #endregion

        #region IPromptPlayer implementaiton

        /// <summary>
        /// Returns true only when at least one recording was collected and the callback ran without
        /// throwing. An empty list is logged and returns false without calling the callback. Any
        /// exception from the callback or from writing the variable is logged and yields false. The
        /// callback runs synchronously, so &lt;&lt;LastWaveFilePlayed&gt;&gt; is written only after
        /// it returns.
        /// </summary>
        public bool Play(bool appendBeep, Prompt prompt, Action<IList<IPromptMemberRecording>> PlayPromptCallback)
        {
            try
            {
                var memberCount = 0;
                StringBuilder promptNameBuilder = new StringBuilder();
                // Starts with an empty name builder and a count of zero, and GetMembersToPlay
                // fills both for the log lines below.
                var membersToPlay = GetMembersToPlay(appendBeep, prompt, ref promptNameBuilder, ref memberCount);

                if (membersToPlay.Count == 0)
                {
                    Logger.Log(Level.Debug, mToken, "There are no prompt members to play for [{0}] in the language of [{1}].", promptNameBuilder, mLanguage);
                    return false;
                }
                else
                {
                    Logger.Log(Level.Debug, mToken, "{0} - Playing Prompts [{1}]<Members{2}>.", prompt.Name, promptNameBuilder, memberCount);
                }

                PlayPromptCallback(membersToPlay);
                // Stores the path of the final recording. When a beep was appended, this is the
                // beep rather than the last prompt member.
                if (membersToPlay.Count >= 1)
                    mMediaRecord.UpdateVariableData("<<LastWaveFilePlayed>>", membersToPlay[membersToPlay.Count - 1].GetFullPath(), false);

                return true;
            }
            catch (Exception e)
            {
                VwmLogWrapper.Log(this, e, mMediaRecord, true);
            }

            return false;
        }

        /// <summary>
        /// Builds the play list for one prompt and accumulates log data in the ref arguments. The
        /// name builder gets " | " and then the prompt name: a fresh builder given "Welcome" reads
        /// "Welcome", and a second call with "Hold" gives "Welcome | Hold". The beep is appended
        /// even when the prompt has no members, so an empty prompt with appendBeep yields a
        /// one-item list. Exceptions are logged, and whatever was collected before the failure is
        /// returned.
        /// </summary>
        public IList<IPromptMemberRecording> GetMembersToPlay(bool appendBeep, Prompt prompt, ref StringBuilder promptNameBuilder, ref int memberCount)
        {
            List<IPromptMemberRecording> membersToPlay = new List<IPromptMemberRecording>();

            try
            {
                if (promptNameBuilder.Length > 0)
                {
                    promptNameBuilder.Append(" | ");
                }

                promptNameBuilder.Append(prompt.Name);

                if (prompt.Members.Count > 0)
                {
                    // Counts the prompt's configured members, including those in other languages,
                    // not the recordings produced. A prompt with two English and two French
                    // members adds 4, even if one language plays.
                    memberCount = (memberCount + prompt.Members.Count);
                    membersToPlay.AddRange(this.ConvertPromptMembers(prompt, true));
                }

                if (appendBeep)
                {
                    AppendBeep(ref membersToPlay);
                }
            }
            catch (Exception e)
            {
                VwmLogWrapper.Log(this, e, mMediaRecord, true);
            }

            return membersToPlay;
        }

        /// <summary>
        /// Delegates to the two-argument overload with a post delay of 200.
        /// </summary>
        public void Stop(Guid requestID)
        {
            this.Stop(requestID, 200);
        }

        public void Stop(Guid requestID, Int32 postDelay)
        {
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Converts using this player's own media record.
        /// </summary>
        protected List<IPromptMemberRecording> ConvertPromptMembers(Prompt prompt, bool inMemory)
        {
            return ConvertMembers(prompt, mMediaRecord);
        }

        /// <summary>
        /// Throws when mediaRecord is null, before any member is touched. Every text, variable,
        /// recording or queue-provider member with no language first gets the player's language, on
        /// both the entry and its value. This alters the prompt object that was passed in. Members
        /// are then picked for the player's language, falling back to en-US, and then to all
        /// members. Each picked member goes through ConvertMember, and the results are concatenated
        /// in order.
        /// </summary>
        public List<IPromptMemberRecording> ConvertMembers(Prompt prompt, IMediaRecord mediaRecord)
        {
            var membersToPlay = new List<IPromptMemberRecording>();
            var startTime = DateTime.Now;
            if (mediaRecord is null)
            {
                throw new InvalidOperationException("Call Record is null. Please setup Call Record before using prompt in the runtime.");
            }

            foreach (var promptMember in prompt.Members)
            {
                if (promptMember.Value.PromptType == PromptTypes.Text || promptMember.Value.PromptType == PromptTypes.Variable || promptMember.Value.PromptType == PromptTypes.Recording || promptMember.Value.PromptType == PromptTypes.QueueProvider)
                {
                    // Only members tagged None are changed. Members already tagged for another
                    // language keep that tag, and the filter below drops them.
                    if (promptMember.Langauge == Languages.None)
                    {
                        promptMember.Langauge = mLanguage;
                        promptMember.Value.Language = mLanguage; //FORCE: Prompt to set language
                    }
                }
            }
            if (prompt.Members != null)
            {
                var thisLangMembers = prompt.Members.FilterOnLanguage(mLanguage);
                if (thisLangMembers.Count <= 0)
                {
                    // For example, with a French player and a prompt holding only en-US members,
                    // the French filter is empty, so the en-US members are used.
                    Logger.Log(Level.Warning, mToken, "Using Language variable as en-US since no active language");
                    thisLangMembers = prompt.Members.FilterOnLanguage(Languages.English_UnitedStates);
                }
                if (thisLangMembers.Count <= 0)
                { //Append non language specifc prompts IN EXISTING ORDER
                    // Reached when neither filter matched, for example a French player whose
                    // prompt has only Spanish members. All members are then played whatever their
                    // language.
                    thisLangMembers.AddRange(prompt.Members);
                }
                foreach (var histMember in thisLangMembers)
                {
                    var IPromptMember = histMember.Value;
                    membersToPlay.AddRange(ConvertMember(mediaRecord, IPromptMember));
                }
            }

            // Elapsed wall-clock seconds, measured with DateTime.Now. The line is logged whenever
            // any measurable time passed.
            double executionTime = (DateTime.Now.Subtract(startTime).TotalSeconds);
            if (executionTime > 0)
            {
                Logger.Log(Level.Debug, mToken, "[{0}] - PERFORMANCE - Conversion of Prompts to flatlist took {1}s", this, executionTime);
            }

            return membersToPlay;
        }

        /// <summary>
        /// Converts one member into zero or more recordings according to its type. A variable that
        /// resolves to another prompt is replaced by that prompt's recordings, without a beep.
        /// Other variables convert themselves through ConvertToRecordings. Queue-provider members
        /// become spoken statistics, and application members yield nothing. Every other type is
        /// added through an "as" cast, which adds null when the member is not an
        /// IPromptMemberRecording. Exceptions, including a failed cast, are logged, and the
        /// recordings gathered so far are returned.
        /// </summary>
        protected List<IPromptMemberRecording> ConvertMember(IMediaRecord MediaRecord, IPromptMember member)
        {
            var membersToPlay = new List<IPromptMemberRecording>();

            try
            {
                switch (member.PromptType)
                {
                    case PromptTypes.Variable:
                        var dynamicMember = (IPromptMemberDynamic)member;
                        if (dynamicMember is PromptVariable promptVariable)
                        {
                            var variable = MediaRecord.GetVariable(promptVariable.VariableId, false);
                            // The variable must exist, have the prompt-entity type and hold data
                            // whose string form parses as a Guid. Otherwise the member falls
                            // through to ConvertToRecordings below.
                            if (variable != null && variable.VariableType == VariableType.PromptEntity && Guid.TryParse(variable.Data.ToString(), out Guid promptId))
                            {
                                var nestedMemberCount = 0;
                                StringBuilder nestedNameBuilder = new StringBuilder();
                                // Nested prompts recurse through GetMembersToPlay; a prompt
                                // variable that points back to a prompt already being expanded
                                // is skipped.
                                if (!mExpandingPrompts.Add(promptId))
                                {
                                    Logger.Log(Level.Warning, mToken, "Prompt [{0}] is already being expanded; skipping nested reference.", promptId);
                                    // Leaves the switch, so the repeated reference adds no
                                    // recordings and ConvertToRecordings is not called for it.
                                    break;
                                }
                                try
                                {
                                    // The nested name and count go to local variables that are
                                    // then dropped, so the outer log shows only the outer prompt.
                                    // The nested prompt is loaded again on every reference.
                                    membersToPlay.AddRange(GetMembersToPlay(false, mPromptHelper.Load(promptId), ref nestedNameBuilder, ref nestedMemberCount));
                                }
                                finally
                                {
                                    // Runs even when loading or converting throws, so a failed
                                    // expansion does not block later references. A prompt
                                    // referenced twice side by side, rather than nested, plays
                                    // twice.
                                    mExpandingPrompts.Remove(promptId);
                                }
                                break;
                            }
                        }
                        membersToPlay.AddRange(dynamicMember.ConvertToRecordings(MediaRecord));
                        break;

                    case PromptTypes.QueueProvider:
                        membersToPlay.AddRange(ConvertQueueStatToPromptMember(member, MediaRecord));
                        break;

                    case PromptTypes.Application:
                        //Prompt uses server Cache - Currently not in use
                        break;
                    default:
                        membersToPlay.Add(member as IPromptMemberRecording);
                        Logger.Log(Level.Debug, mToken, "Adding Prompt member {0}.", member);
                        break;
                }
            }
            catch (Exception e)
            {
                VwmLogWrapper.Log(this, e, mMediaRecord, true);
            }

            return membersToPlay;
        }

        /// <summary>
        /// Resolves the member's queue reference and speaks one statistic for it. If the reference
        /// id also names a variable on the media record, that variable's Guid data replaces it. The
        /// id is tried first as a queue, then as a queue group. The matching realtime state is
        /// converted using the language, rounding flag and workflow type read from the record's
        /// variables. Any miss is logged and yields an empty list.
        /// </summary>
        private List<IPromptMemberRecording> ConvertQueueStatToPromptMember(IPromptMember member, IMediaRecord MediaRecord)
        {
            List<IPromptMemberRecording> returnPromptMemberList = new List<IPromptMemberRecording>();

            // Without a realtime provider, no statistic can be read, so an empty list is returned.
            if (mRealtimeProvider == null) //This should never happen...
            {
                Logger.Log(Level.Error, mToken, $"{ToString() } - Realtime Provider not Setup.");
                return returnPromptMemberList;
            }

            var queue = ((PromptQueue)(member)).QueueRefID;
            var id = MediaRecord.GetVariable(queue, false);
            if (id != null)
            {
                queue = MediaRecord.GetVariableData<Guid>(queue);
            }

            // Queue is checked before queue group, so an id known as both is treated as a queue.
            if (mEntityCache.DeviceExists<QueueBase>(queue))
            {
                QueueState qsInfo = mRealtimeProvider.GetQueueState(queue);
                if (qsInfo != null)
                {
                    eQueueStatType statType = ((PromptQueue)(member)).QueueStatsType;
                    Boolean upiqRoundToNearestMinute = MediaRecord.GetVariableData<Boolean>("<<UpiqRoundToNearestMinute>>");

                    Logger.Log(Level.Debug, mToken, "[{0}] - Converting queue stat [{1}] for queue [{2}: {3}] to a prompt. Language: [{4}], Round to nearest minute [{5}]", this, statType, qsInfo.QueueReporting, qsInfo.QueueName,
                        (Languages)MediaRecord.GetVariableData<Int32>("<<Language>>"), upiqRoundToNearestMinute);
                    List<IPromptMemberRecording> statPrompts = ConvertToQueueStatByLanguage(statType, qsInfo, (Languages)MediaRecord.GetVariableData<Int32>("<<Language>>"), upiqRoundToNearestMinute,
                        MediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>"));
                    if (statPrompts.Count > 0)
                    {
                        returnPromptMemberList.AddRange(statPrompts);
                    }
                    else
                    {
                        Logger.Log(Level.Error, mToken, "[{0}] - Unable to convert QueueStats for ID [{1}]", this, queue.ToString());
                    }
                }
                else
                {
                    Logger.Log(Level.Error, mToken, "[{0}] - RealtimeProvider return NULL for QueueState on Queue ID [{1}]", this, queue.ToString());
                }
            }
            else if (mEntityCache.DeviceExists<QueueGroup>(queue))
            {
                QueueGroupState qgsInfo = mRealtimeProvider.GetQueueGroupState(queue);
                if (qgsInfo != null)
                {
                    eQueueStatType statType = ((PromptQueue)(member)).QueueStatsType;
                    Boolean upiqRoundToNearestMinute = MediaRecord.GetVariableData<Boolean>("<<UpiqRoundToNearestMinute>>");

                    Logger.Log(Level.Debug, mToken, "[{0}] - Converting queue stat [{1}] for queue group [{2}: {3}] to a prompt. Language: [{4}], Round to nearest minute [{5}]", this, statType, qgsInfo.QueueGroupReporting,
                        qgsInfo.QueueGroupName, (Languages)MediaRecord.GetVariableData<Int32>("<<Language>>"), upiqRoundToNearestMinute);
                    List<IPromptMemberRecording> statPrompts = ConvertToQueueStatByLanguage(statType, qgsInfo, (Languages)MediaRecord.GetVariableData<Int32>("<<Language>>"), upiqRoundToNearestMinute,
                        MediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>"));
                    if (statPrompts.Count > 0)
                    {
                        returnPromptMemberList.AddRange(statPrompts);
                    }
                    else
                    {
                        Logger.Log(Level.Error, mToken, "[{0}] - Unable to convert QueueStats for ID [{1}]", this, queue.ToString());
                    }
                }
                else
                {
                    Logger.Log(Level.Error, mToken, "[{0}] - RealtimeProvider return NULL for QueueGroupState on Queue ID [{1}]", this, queue.ToString());
                }
            }
            else
            {
                Logger.Log(Level.Error, mToken, "[{0}] - Lookup unable to match Queue or QueueGroup on ID [{1}]", this, queue.ToString());
            }

            return returnPromptMemberList;
        }

        /// <summary>
        /// Maps the requested statistic of one queue to text-to-speech recordings. Counts go
        /// through ConvertNumber with no gender. Durations go through ConvertTime as whole seconds,
        /// and Convert.ToInt32 rounds, so 90.6 s becomes 91. Answered average time uses the
        /// ConvertTime overload without the rounding flag. Any statistic type not listed is spoken
        /// as the estimated wait time.
        /// </summary>
        protected List<IPromptMemberRecording> ConvertToQueueStatByLanguage(eQueueStatType statType, QueueState stats, Languages language, Boolean roundToNearestMinute, WorkflowType workflowType)
        {
            switch (statType)
            {
                case eQueueStatType.LongestWait:
                    return mTextToSpeechProvider.ConvertTime(Convert.ToInt32(stats.LongestWaitingConversationDuration.TotalSeconds), language, roundToNearestMinute, false);

                case eQueueStatType.ConversationsWaiting:
                    return mTextToSpeechProvider.ConvertNumber(stats.WaitingConversations, language, ePFGender.None, false);

                case eQueueStatType.EstimatedWaitTime:
                    // Adds one to the waiting count for the current conversation, except in the
                    // call-after-delay workflow, where the offset is 0. For example, 4 waiting
                    // conversations pass 5 normally and 4 in that workflow to
                    // CalculateEstimatedWaitTime, together with the available agent count.
                    var queuePosition = 1;
                    if (workflowType is WorkflowType.CallAfterDelayWorkflow)
                    {
                        queuePosition = 0; //Legacy where current call is not included in conversationsWaiting
                    }
                    var estimatedWaitTime = ActivityHelper.CalculateEstimatedWaitTime(stats.EstimatedWaitTimeForNewConversations, stats.WaitingConversations + queuePosition, stats.AgentsAvailable);
                    return mTextToSpeechProvider.ConvertTime(Convert.ToInt32(estimatedWaitTime.TotalSeconds), language, roundToNearestMinute, false);

                case eQueueStatType.AgentsAvailable:
                    return mTextToSpeechProvider.ConvertNumber(stats.AgentsAvailable, language, ePFGender.None, false);

                case eQueueStatType.AgentsIdle:
                    return mTextToSpeechProvider.ConvertNumber(stats.AgentsIdle, language, ePFGender.None, false);

                case eQueueStatType.AgentsReady:
                    return mTextToSpeechProvider.ConvertNumber(stats.AgentsUnavailable, language, ePFGender.None, false);

                case eQueueStatType.AbandonedAvgTime:
                    return mTextToSpeechProvider.ConvertTime(Convert.ToInt32(stats.AbandonedConversationsAverageDurationToday.TotalSeconds), language, roundToNearestMinute, false);

                case eQueueStatType.AnsweredAvgTime:
                    return mTextToSpeechProvider.ConvertTime(Convert.ToInt32(stats.AnsweredConversationsAverageDurationToday.TotalSeconds), language, false); //Convert answered avg not to nearest minute... Enforced

                default:
                    var position = 1;
                    if (workflowType is WorkflowType.CallAfterDelayWorkflow)
                    {
                        position = 0; //Legacy where current call is not included in conversationsWaiting
                    }
                    var waitTime = ActivityHelper.CalculateEstimatedWaitTime(stats.EstimatedWaitTimeForNewConversations, stats.WaitingConversations + position, stats.AgentsAvailable);
                    return mTextToSpeechProvider.ConvertTime(Convert.ToInt32(waitTime.TotalSeconds), language, roundToNearestMinute, false);
            }
        }

        /// <summary>
        /// Applies the same mapping as the queue overload to the aggregated state of a queue group.
        /// A statistic handled in only one overload falls to the estimated-wait default in the
        /// other.
        /// </summary>
        protected List<IPromptMemberRecording> ConvertToQueueStatByLanguage(eQueueStatType statType, QueueGroupState stats, Languages language, Boolean roundToNearestMinute, WorkflowType workflowType)
        {
            switch (statType)
            {
                case eQueueStatType.LongestWait:
                    return mTextToSpeechProvider.ConvertTime(Convert.ToInt32(stats.LongestWaitingConversationDuration.TotalSeconds), language, roundToNearestMinute, false);

                case eQueueStatType.ConversationsWaiting:
                    return mTextToSpeechProvider.ConvertNumber(stats.WaitingConversations, language, ePFGender.None, false);

                case eQueueStatType.EstimatedWaitTime:
                    // The same position offset applies as for a single queue: 1 for the current
                    // conversation, 0 in the call-after-delay workflow.
                    var queuePosition = 1;
                    if (workflowType is WorkflowType.CallAfterDelayWorkflow)
                    {
                        queuePosition = 0; //Legacy where current call is not included in conversationsWaiting
                    }
                    var estimatedWaitTime = ActivityHelper.CalculateEstimatedWaitTime(stats.EstimatedWaitTimeForNewConversations, stats.WaitingConversations + queuePosition, stats.AgentsAvailable);
                    return mTextToSpeechProvider.ConvertTime(Convert.ToInt32(estimatedWaitTime.TotalSeconds), language, roundToNearestMinute, false);

                case eQueueStatType.AgentsAvailable:
                    return mTextToSpeechProvider.ConvertNumber(stats.AgentsAvailable, language, ePFGender.None, false);

                case eQueueStatType.AgentsIdle:
                    return mTextToSpeechProvider.ConvertNumber(stats.AgentsIdle, language, ePFGender.None, false);

                case eQueueStatType.AgentsReady:
                    return mTextToSpeechProvider.ConvertNumber(stats.AgentsUnavailable, language, ePFGender.None, false);

                case eQueueStatType.AbandonedAvgTime:
                    return mTextToSpeechProvider.ConvertTime(Convert.ToInt32(stats.AbandonedConversationsAverageDurationToday.TotalSeconds), language, roundToNearestMinute, false);

                case eQueueStatType.AnsweredAvgTime:
                    return mTextToSpeechProvider.ConvertTime(Convert.ToInt32(stats.AnsweredConversationsAverageDurationToday.TotalSeconds), language, false); //Convert answered avg not to nearest minute... Enforced

                default:
                    var position = 1;
                    if (workflowType is WorkflowType.CallAfterDelayWorkflow)
                    {
                        position = 0; //Legacy where current call is not included in conversationsWaiting
                    }
                    var waitTime = ActivityHelper.CalculateEstimatedWaitTime(stats.EstimatedWaitTimeForNewConversations, stats.WaitingConversations + position, stats.AgentsAvailable);
                    return mTextToSpeechProvider.ConvertTime(Convert.ToInt32(waitTime.TotalSeconds), language, roundToNearestMinute, false);
            }
        }

        /// <summary>
        /// Adds the beep for the player's language, creating its in-memory recording on first use.
        /// The lock makes the check and create atomic across all players, so each language gets
        /// exactly one shared instance. That same object is appended on every play in that
        /// language.
        /// </summary>
        protected void AppendBeep(ref List<IPromptMemberRecording> membersToPlay)
        {
            Logger.Log(Level.Trace, mToken, "Play - Appending Beep...");
            lock (m_beeps)
            {
                if (!m_beeps.ContainsKey(mLanguage))
                {
                    m_beeps[mLanguage] = PromptRecording.NewInMemory("beep.wav", mLanguage);
                }
                membersToPlay.Add(m_beeps[mLanguage]);
            }
        }

        #endregion
    }
}
