/*
 * Tracks after-call work timers for agents in a dictionary keyed by agent PKey string, or by PKey
 * plus "_" plus a message id for MCC agents, and guards it with one lock object. Agent
 * state-change and classification-code events start, mark or cancel timers. A background thread
 * removes expired timers, then waits on the lock's monitor until the nearest expiry or 60 seconds.
 * Notify cuts that wait short whenever a timer is added or Stop is called.
 * PopulateActiveWorktimerList seeds timers from agents already in a work-timer state, and
 * Intercept hands AcceptCall messages for voice agents with a timer to that timer's instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.Common.Installation;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream;

namespace jaltaRen.Services.EnterpriseServer
{
    /// <summary>
    /// Timer state lives only in m_activeTimers and is changed under locker; the
    /// IStateControlInterceptor role is served by Intercept at the end of the class.
    /// </summary>
    public class PFWorktimerManager : IStateControlInterceptor
    {
        #region Properties

        /// <summary>
        /// Intercept overwrites these three fields with the client details of the most recent
        /// AcceptCall that hit an active timer; the IP and name initializers hold until then.
        /// </summary>
        public long CollectorClientHandle;
        public string CollectorClientIP = "127.0.0.1";
        public string CollectorClientName = "Software WKT";

        #endregion
        #region Members
        /// <summary>
        /// One monitor serves both as the mutual-exclusion lock for m_activeTimers and as the
        /// wait/pulse channel between the management thread and Notify. Monitor locks are
        /// reentrant, so a method holding it can call another that locks it again.
        /// </summary>
        private readonly object locker = new object();
        /// <summary>
        /// Upper bound on a single wait of the management loop; each pass resets minTimeToSleep to
        /// this value, so expiry is rechecked at least every 60 seconds even when no timer is due
        /// sooner.
        /// </summary>
        protected const int defaultMaxSeconds = 60;

        /// <summary>
        /// Voice and Conv timers use the bare PKey.ToString() (a Guid string) as key, while MCC
        /// timers use PKey + "_" + message id, so one MCC agent can hold several timers at once.
        /// RemoveWorktimerInstance relies on this prefix form.
        /// </summary>
        protected Dictionary<string, PFWorktimerInstance> m_activeTimers = new Dictionary<string, PFWorktimerInstance>();
        /// <summary>
        /// Stays null until the first Start; m_endLoop is read at the top of every loop pass, so
        /// the thread exits only after its current wait ends.
        /// </summary>
        protected Thread m_mgmtLoop;
        protected bool m_endLoop;
        /// <summary>
        /// Smallest TimeTilExpiry among live timers, capped at defaultMaxSeconds; lowered by every
        /// HandleWorktimerStart, recomputed by HandleExpiredWorktimers, and used as the loop's wait
        /// time.
        /// </summary>
        protected TimeSpan minTimeToSleep = new TimeSpan(0, 0, defaultMaxSeconds);

        /// <summary>
        /// Classification code entered automatically on new voice timers and submitted for
        /// non-compliant agents; while it is null SubmitNonCompliantCode returns without doing
        /// anything.
        /// </summary>
        protected Device m_defaultCode;

        protected StatisticMgr  mStatisticMgr;

        #endregion

        #region Constructor

        /// <summary>
        /// The management thread is not started here; the first HandleWorktimerStart calls Start.
        /// </summary>
        public PFWorktimerManager(StatisticMgr statisticMgr)
        {
            mStatisticMgr = statisticMgr;
        }

        #endregion



        /// <summary>
        /// Counts dictionary entries, not agents: an MCC agent with three message timers counts as
        /// three.
        /// </summary>
        public int Count
        {
            get { return m_activeTimers.Count; }
        }

      
        public Device DefaultClassificationCode
        {
            get { return m_defaultCode; }
            set { m_defaultCode = value; }
        }

        /// <summary>
        /// Once a thread has been created, later calls return at once. The thread is a background
        /// thread, so it does not keep the process alive at shutdown.
        /// </summary>
        public virtual void Start()
        {
            if (m_mgmtLoop != null)
                return;

            m_mgmtLoop = new Thread(new ThreadStart(WorktimerMgmtLoop));
            m_mgmtLoop.Priority = ThreadPriority.BelowNormal;
            m_mgmtLoop.IsBackground = true;
            m_mgmtLoop.Name = "PFWorktimerManager";
            m_mgmtLoop.Start();
        }

        /// <summary>
        /// Rebuilds timers from the statistic manager's current agents. For each MCCAgent it starts
        /// one timer per WorkTimerInstances entry (message id to start time); for each ConvAgent
        /// with IsWorkTimer and a recorded start time, it starts one timer. This method does not
        /// take locker itself; each HandleWorktimerStart takes it while inserting.
        /// </summary>
        public void PopulateActiveWorktimerList()
        {
            // Use Try/catch to prevent eroor in case when process is started
            // when statistcack client is not connected to RTServer. 
            try
            {
                // Only MCC and Conv agents are selected; voice agents get no timer from this
                // method.
                var agents = (from n in mStatisticMgr.Agents.Values where (n is MCCAgent || n is ConvAgent) select n);

                foreach (Agent agnt in agents)
                {
                    var Mccagent = agnt as MCCAgent;

                    if (Mccagent != null)
                        foreach (string MessageID in Mccagent.WorkTimerInstances.Keys)
                        {
                            // Passing the message id also sets the agent's
                            // SpecificWorktimerMessageIdForEvent, so after the loop that property
                            // holds the last id enumerated.
                            this.HandleWorktimerStart(Mccagent, Mccagent.WorkTimerInstances[MessageID], MessageID);
                        }
                    
                    var convAgent = agnt as ConvAgent;

                    if (convAgent != null && convAgent.IsWorkTimer)
                    {
                        DateTime wrapUpTimer = convAgent.WorkTimerStartTime;
                        // DateTime.MinValue means no start time was recorded; such agents are
                        // skipped.
                        if (wrapUpTimer != DateTime.MinValue)
                        {
                            this.HandleWorktimerStart(convAgent, wrapUpTimer);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception abandons the remaining agents; timers already added stay, and the
                // exception's details are not logged.
                Logger.Log(Level.Error, new Token(typeof(PFWorktimerManager)),
                                            "We have failed to populate Active Worktimer list");
            }
        }

        /// <summary>
        /// The flag is set before the pulse so the woken loop sees it. The loop then returns from
        /// its wait, runs its 10 ms pause and exits instead of waiting out up to minTimeToSleep.
        /// </summary>
        public void Stop()
        {
            m_endLoop = true;
            this.Notify();
        }

    
        #region Internal Methods
        /// <summary>
        /// Pulse wakes at most one waiter, and only the management thread waits on locker. If the
        /// loop is not waiting at that moment, nothing is lost, because its next pass recomputes
        /// minTimeToSleep from every timer.
        /// </summary>
        private void Notify()
        {
            lock (locker)
            {
                Monitor.Pulse(locker);
            }
        }

        /// <summary>
        /// Monitor.Wait releases locker for the duration of the wait, so event handlers can change
        /// m_activeTimers meanwhile; it returns on timeout or Pulse and holds the lock again on
        /// return. Virtual, so a derived class can replace the waiting.
        /// </summary>
        protected virtual void Sleep(TimeSpan timeToSleep)
        {
            lock (locker)
            {
                Monitor.Wait(locker,timeToSleep);
            }
        }


        /// <summary>
        /// Exceptions from an iteration are logged with message and stack and the loop keeps
        /// running. The 10 ms pause in finally runs on every pass, so a pass that keeps throwing is
        /// still spaced out.
        /// </summary>
        protected void WorktimerMgmtLoop()
        {
            while (!m_endLoop)
            {
                Stopwatch sw = new Stopwatch();

                try
                {
                    sw.Restart();

                    this.PerformSingleIteration();
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, new Token(typeof(PFWorktimerManager)),
                        "Unable to manage jaltaRen worktimers: {0} {1}", e.Message, e.StackTrace);
                }
                finally
                {
                    Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// The order matters: handling expiries first recomputes minTimeToSleep, and the wait then
        /// uses the fresh value. For example, timers with 12 s and 45 s left give a wait of at most
        /// 12 s, unless Notify ends it earlier.
        /// </summary>
        protected void PerformSingleIteration()
        {
            this.HandleExpiredWorktimers();

            this.Sleep(minTimeToSleep);
        }

        /// <summary>
        /// Voice agents are judged by the state of their associated VoiceExtn, MCC agents by
        /// SpecificWorktimerMessageIdForEvent, and Conv agents by their state and IsWorkTimer. In
        /// each branch the start check runs before the cancel check.
        /// </summary>
        public void OnAgentStateChange(object sender, AgentStateChangedEventArgs e)
        {
            var agent = sender as Agent;
            var voiceAgent = sender as VoiceAgent;
            VoiceExtn voiceExtn = null;

            if(voiceAgent != null)
            {
                voiceExtn = voiceAgent.AssocExtn as VoiceExtn;
            }

            // Agents whose queue needs no timer are ignored, except a voice agent whose extension
            // shows a cancel event, so a timer already running can still be ended.
            if(AssociatedQueueDoesNotNeedWorktimer(agent))
            {
                if(voiceExtn == null || !IsWorktimerCanceledEvent(voiceExtn))
                {
                    return;
                }
            }

         
            // The extension-based checks below look up the timer under the extension's AssocAgent
            // key, while the start and cancel calls use the sender's key. When the two links
            // disagree, the event is logged and dropped.
            if (voiceAgent != null && voiceExtn != null && voiceExtn.AssocAgent != voiceAgent)
            {
                Logger.Log(Level.Info, new Token(typeof(PFWorktimerManager)),
                              "Agent {0} linked to extension {1}, but the extension wasn't linked to the agent",
                              voiceAgent.ID, voiceExtn.ID);
                return;
            }

            // Each Is*Event check and the add or remove that follows it run under one lock, so
            // they see the same dictionary; the nested methods lock again reentrantly.
            lock (locker)
            {
                if (voiceAgent != null)
                {
                    if (voiceExtn != null && IsWorktimerStartEvent(voiceExtn))
                    {
                        this.HandleWorktimerStart(voiceAgent, voiceExtn, e.CurrentTime);
                        // The instance is inserted first, so this check can find its key and
                        // cancel it at once when a code was already entered during the call.
                        this.CancelWorktimerIfClassificationCodeEnteredDuringCall(voiceAgent, voiceExtn);
                    }
                    else if (voiceExtn != null && IsWorktimerCanceledEvent(voiceExtn))
                    {
                        // The cancel check already confirmed that the key exists, which
                        // CancelWorktimer's indexer needs.
                        this.CancelWorktimer(voiceAgent.PKey.ToString());
                    }
                    else if (IsNonCompliantClassificationCodeRequired(agent))
                    {
                        // No timer transition applies here; a voice agent that leaves a call
                        // without a mandatory code gets the default code submitted for it.
                        SubmitNonCompliantCode(agent);
                    }
                }
                else if (agent is MCCAgent)
                {
                    var mccAgent = (agent as MCCAgent);
                    if (IsWorktimerStartEvent(mccAgent))
                    {
                        this.HandleWorktimerStart(mccAgent, e.CurrentTime);
                    }
                    else if(IsWorktimerCanceledEvent(mccAgent))
                    {
                        // "*" clears every timer of this agent: the bare PKey is a Guid string, so
                        // RemoveWorktimerInstance also removes all "PKey_id" entries. MCC and Conv
                        // cancels remove the entry directly, so the instance's own CancelWorktimer
                        // is not called.
                        if(mccAgent.SpecificWorktimerMessageIdForEvent == "*") 
                            this.RemoveWorktimerInstance(mccAgent.PKey.ToString());
                        else
                            this.RemoveWorktimerInstance(mccAgent.PKey.ToString() + "_" + mccAgent.SpecificWorktimerMessageIdForEvent);
                    }
                }
                else if (agent is ConvAgent)
                {
                    var convAgent = (agent as ConvAgent);

                    if (IsWorktimerStartEvent(convAgent))
                    {
                        this.HandleWorktimerStart(convAgent, e.CurrentTime);
                        this.CancelWorktimerIfClassificationCodeEnteredDuringCall(convAgent);
                    }
                    else if (IsWorktimerCanceledEvent(convAgent))
                    {                       
                        // Removed directly, like MCC timers, without calling the instance's
                        // CancelWorktimer.
                        this.RemoveWorktimerInstance(convAgent.PKey.ToString());                     
                    }
                }
            }
        }

        /// <summary>
        /// Returns silently when the agent, its queue, the default code or its media server is
        /// missing. Otherwise it builds an ACD classification-code record stamped with the media
        /// server's ACDTime and injects it for that media server, but only when the parser returned
        /// a non-empty record.
        /// </summary>
        private void SubmitNonCompliantCode(Agent agent)
        {
            if(agent == null)
            {
                return;
            }

            if (agent.AssocQueue == null)
            {
                return;
            }

            if (DefaultClassificationCode == null)
            {
                return;
            }

            if (agent.MediaServer == null)
            {
                return;
            }
                        
            string cc = SX2KACDParser.CreateClassificationCodeRecord(((VoiceMediaServer)(agent.MediaServer as VoiceMediaServer)).ACDTime, agent.AssocExtn.ID, agent.ID, DefaultClassificationCode.ID);

            

            if (!string.IsNullOrEmpty(cc))
            {
                EnterpriseServer.GetInstance().RealtimeServer.InjectACDRecord(agent.MediaServer.PKey, cc);
            }
        }

        /// <summary>
        /// True only for a move from InUse or OnHold to Free or Ready, on a queue that requires a
        /// code, with no code since the last idle. Example: InUse to Ready with the flag false
        /// gives true; OnHold to PendingOut gives false.
        /// </summary>
        private bool IsNonCompliantClassificationCodeRequired(Agent agent)
        {
            bool nonCompliantClassificationCodeRequred = false;

            if (agent != null && agent.AssocQueue != null)
            {
                AgentStates oldState = agent.PreviousOveridingState;
                AgentStates newState = agent.GetOverridingState();

                if (oldState == AgentStates.InUse || oldState == AgentStates.OnHold)
                {
                    if (newState == AgentStates.Free || newState == AgentStates.Ready)
                    {
                        if (agent.AssocQueue.IsClassificationCodeMandatory && !agent.ClassificationCodeReceivedSinceLastIdle)
                        {
                            nonCompliantClassificationCodeRequred = true;
                        }
                    }   
                }        
            }

            return nonCompliantClassificationCodeRequred;
        }

        /// <summary>
        /// Voice variant: the "code received" flag is read from the extension, not the agent. It
        /// acts only when the agent has a timer and its VoiceQueue has CancelWKTOnClassCode set.
        /// </summary>
        private void CancelWorktimerIfClassificationCodeEnteredDuringCall(VoiceAgent agent, VoiceExtn extn)
        {
            //If the user entered in a classification code since the last COS (ie during their last call),
            //Then shut the worktimer off - they presumably are done doing after call work.

            if (m_activeTimers.ContainsKey(agent.PKey.ToString()))
            {
                VoiceQueue queue = agent.AssocQueue as VoiceQueue;
                if (queue != null && queue.CancelWKTOnClassCode && extn.ClassificationCodeReceivedSinceLastIdle)
                {
                    if (Logger.ShouldLog(Level.Debug))
                    {
                        Logger.Log(Level.Debug, new Token(typeof(PFWorktimerManager)),
                            "Canceling PBX worktimer because a classification code has already been entered");
                    }

                     

                    this.CancelWorktimer(agent.PKey.ToString());
                }
            }
        }

        /// <summary>
        /// Conv variant: the flag is read from the agent, and the queue is AssocQueue, not the
        /// WorktimerQueue that supplied the timer's settings.
        /// </summary>
        private void CancelWorktimerIfClassificationCodeEnteredDuringCall(ConvAgent agent)
        {
            //If the user entered in a classification code since the last COS (ie during their last call),
            //Then shut the worktimer off - they presumably are done doing after call work.

            if (m_activeTimers.ContainsKey(agent.PKey.ToString()))
            {
                var queue = agent.AssocQueue as ConvQueue;
                if (queue != null && queue.CancelWKTOnClassCode && agent.ClassificationCodeReceivedSinceLastIdle)
                {
                    if (Logger.ShouldLog(Level.Debug))
                    {
                        Logger.Log(Level.Debug, new Token(typeof(PFWorktimerManager)),
                            "Canceling PBX worktimer because a classification code has already been entered");
                    }

                    this.CancelWorktimer(agent.PKey.ToString());
                }
            }
        }

        /// <summary>
        /// Parsed as noQueue || ((notVoiceQueue || codeOptional) &amp;&amp; wrapUpDisabled).
        /// Example: a VoiceQueue with a mandatory code and wrap-up disabled gives false, so the
        /// agent is still processed; a non-voice queue with wrap-up disabled gives true.
        /// </summary>
        private static bool AssociatedQueueDoesNotNeedWorktimer(Agent agent)
        {
            var queue = agent.AssocQueue as VoiceQueue;

            return (agent.AssocQueue == null || ((queue == null || !queue.IsClassificationCodeMandatory)) && !agent.AssocQueue.IsWrapUpTimeEnabled);
        }

        /// <summary>
        /// The agent comes from a VoiceExtn's AssocAgent or is the ConvAgent itself; other devices
        /// are ignored. Only the bare PKey key is checked, so MCC message timers are never reached
        /// here. The instance is always marked as having a code, but it is cancelled only when
        /// KillOnClassificationCode is set.
        /// </summary>
        public void OnClassificationCodeEntered(object sender, ClassificationCodeEnteredArgs args)
        {
            Agent agent;
            if (args.Device == null || args.AccountCode == null) { return; }

            if(args.Device is VoiceExtn) { agent = (args.Device as VoiceExtn).AssocAgent; }
            else if(args.Device is ConvAgent) { agent = args.Device as ConvAgent; }
            else { return; }

            if (agent == null)
            {
                return;
            }


            lock (locker)
            {
                if (!args.AccountCode.IsClassificationCode)
                {
                    Logger.Log(Level.Info, new Token(typeof(PFWorktimerManager)),
                               "Classification code callback hit on extn {0} with regular account code {1}",
                               args.Device.ID, args.AccountCode.ID);
                    return;
                }

                if (!m_activeTimers.ContainsKey(agent.PKey.ToString()))
                {
                    if (Logger.ShouldLog(Level.Debug))
                    {
                        Logger.Log(Level.Debug, new Token(typeof(PFWorktimerManager)),
                                "Called for non-PFWKT extension/agent");
                    }
                    return;
                }

                // A false flag is only logged; processing continues.
                if (agent.ClassificationCodeReceivedSinceLastIdle == false && Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, new Token(typeof(PFWorktimerManager)),
                               "Classification code callback called but Agent/Extn {0}'s ClassCodeReceived flag is set to false", args.Device.ID);
                }

                PFWorktimerInstance instance = m_activeTimers[agent.PKey.ToString()];
                instance.ClassificationCodeEnteredByUser = true;

                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, new Token(typeof(PFWorktimerManager)),
                            "Classification code received for agent {0} (KillOnClassificationCode is {1})", instance.Agent.ID, instance.KillOnClassificationCode);
                }

                if (!instance.KillOnClassificationCode)
                {
                    return;
                }

                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, new Token(typeof(PFWorktimerManager)),
                        "Killing worktimer for {0} because a classification code was entered", instance.Agent.ID);
                }

                this.CancelWorktimer(instance.Agent.PKey.ToString());
            }
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Keys are copied first because CancelWorktimer removes entries, and changing a Dictionary
        /// while enumerating its Keys throws. minTimeToSleep resets to 60 s and drops to the
        /// smallest live TimeTilExpiry; for example, timers with 30 s and 90 s left give 30 s.
        /// Every timer is logged at Info on each pass.
        /// </summary>
        protected virtual void HandleExpiredWorktimers()
        {
            lock (locker)
            {
                string[] keys = new string[m_activeTimers.Keys.Count];
                m_activeTimers.Keys.CopyTo(keys,0);

                minTimeToSleep = TimeSpan.FromSeconds(defaultMaxSeconds);

                //Find all the timers that have expired
                foreach (string key in keys)
                {
                    PFWorktimerInstance instance = m_activeTimers[key];
                    Logger.Log(Level.Info, new Token(typeof(PFWorktimerManager)),
                        "HandleExpiredWorktimers AgentID [{0}] CurrentTime [{1}] ExpiryTime [{2}] TimeTilExpiry [{3}] ", instance.Agent.ID, instance.CurrentTime, instance.Expiry, instance.TimeTilExpiry);

                    if (!instance.IsExpired)
                    {
                        if (instance.TimeTilExpiry < minTimeToSleep)
                        {
                            minTimeToSleep = instance.TimeTilExpiry;
                        }
                        continue;
                    }

                    Logger.Log(Level.Info, new Token(typeof(PFWorktimerManager)),
                               "Killing worktimer for {0};{1} because its time has elapsed", instance.Agent.ID, instance.MessageId);

                    this.CancelWorktimer(key);
                }
            }
        }

        /// <summary>
        /// Removes the key equal to keyToCancel; passing a bare agent PKey also removes that
        /// agent's MCC per-message timers. It takes the lock, which is reentrant, so
        /// callers that already hold the lock can call it.
        /// </summary>
        protected void RemoveWorktimerInstance(string keyToCancel)
        {
            lock (locker)
            {

                // Matches are collected first and removed in a second loop, since removing during
                // enumeration of Keys would throw.
                List<string> timerKeysToRemove = new List<string>();
                Guid agentKey;
                // Example: a Guid string removes itself plus "<guid>_A" and "<guid>_B"; "<guid>_A"
                // fails Guid parsing, so only that exact key goes.
                bool wholeAgent = Guid.TryParse(keyToCancel, out agentKey);

                foreach (string key in m_activeTimers.Keys)
                {
                    if (key == keyToCancel || (wholeAgent && key.StartsWith(keyToCancel + "_")))
                    {
                        timerKeysToRemove.Add(key);
                    }
                }

                //Remove the old instance if it exists
                foreach (string key in timerKeysToRemove)
                {
                    Agent oldAgent = m_activeTimers[key].Agent;

                    if (Logger.ShouldLog(Level.Debug))
                    {
                        Logger.Log(Level.Debug, new Token(typeof(PFWorktimerManager)),
                        "Removing worktimer for agent " + oldAgent.ID + ";" + m_activeTimers[key].MessageId);
                    }

                    VoiceAgent voiceAgent = oldAgent as VoiceAgent;

                    try
                    {
                        // The handler is detached here only for voice agents and only when
                        // KillOnClassificationCode is set. A failure to detach is logged at Debug
                        // and does not stop the removal.
                        if (voiceAgent != null && voiceAgent.AssocExtn is VoiceExtn)
                        {
                            if (m_activeTimers[key].KillOnClassificationCode)
                            {
                                (voiceAgent.AssocExtn as VoiceExtn).OnClassificationCodeEntered -= this.OnClassificationCodeEntered;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        if (voiceAgent != null && Logger.ShouldLog(Level.Debug))
                        {
                            Logger.Log(Level.Debug, new Token(typeof(PFWorktimerManager)),
                                "Unable to remove listener from extn {0}: {1}",
                                m_activeTimers[key.ToString()].Agent.AssocExtn.ID, e.Message);
                        }
                    }

                    m_activeTimers.Remove(key);
                }
            }
        }

        /// <summary>
        /// Requires a VoiceQueue and allows one timer per agent; an existing timer is left as it
        /// is, not restarted. The duration comes from GetWorkTimerDuration, the flags come from the
        /// queue, and the instance comes from the virtual factory, whose null result is logged and
        /// aborts the start.
        /// </summary>
        protected void HandleWorktimerStart(VoiceAgent agent, VoiceExtn extn, DateTime wtStartTime)
        {
            VoiceQueue queue = agent.AssocQueue as VoiceQueue;
            if (queue == null)
            {
                Logger.Log(Level.Warning, new Token(typeof(PFWorktimerManager)),
                    "Voice Agent has no associated queue; unable to determine worktimer settings");
                return;
            }

            if (m_activeTimers.ContainsKey(agent.PKey.ToString()))
            {
                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, new Token(typeof(PFWorktimerManager)),
                        "Voice Agent already has active worktimer instance");
                }
                return;
            }

            TimeSpan wtDuration = this.GetWorkTimerDuration(agent, queue);

            bool killOnClassCode = queue.IsClassificationCodeMandatory;
            bool classCodeSinceLastPeriod = queue.CancelWKTOnClassCode;

            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(Level.Debug, new Token(typeof(PFWorktimerManager)),
                    "Starting worktimer for Voice agent {0} (IsWrapUpTimeEnabled is {1}, CancelPFWorktimerOnClassCode is {2}, ClassificationCodeReceivedSinceLastIdle is {3})",
                    agent.ID, queue.IsWrapUpTimeEnabled, queue.CancelWKTOnClassCode, extn.ClassificationCodeReceivedSinceLastIdle);
            }

            PFVoiceWorktimerInstance instance = this.CreateWorktimerInstance(agent, wtDuration, wtStartTime, classCodeSinceLastPeriod, killOnClassCode);
            if (instance == null)
            {
                Logger.Log(Level.Error, new Token(typeof(PFWorktimerManager)),
                    "Unable to create worktimer manager instance for {0}", agent.ID);
                return;
            }

            // If the queue requires a code, none has arrived since idle, and the agent came from
            // InUse, OnHold or PendingOut, m_defaultCode is entered on the new instance as it is,
            // even if null.
            if(killOnClassCode && !extn.ClassificationCodeReceivedSinceLastIdle)
            {
                if(agent.PreviousOveridingState == AgentStates.InUse
                || agent.PreviousOveridingState == AgentStates.OnHold
                || agent.PreviousOveridingState == AgentStates.PendingOut)
                {
                    instance.EnterClassificationCode(this.m_defaultCode);
                }
            }

            // When called from OnAgentStateChange the caller already holds locker, so the
            // ContainsKey check above and this insert happen under one lock.
            lock (locker)
            {
                m_activeTimers[agent.PKey.ToString()] = instance;

                if (instance.TimeTilExpiry < minTimeToSleep)
                {
                    minTimeToSleep = instance.TimeTilExpiry;
                }

                if (classCodeSinceLastPeriod)
                {
                    // Removing before adding leaves exactly one subscription, since removing a
                    // delegate that is not attached does nothing.
                    extn.OnClassificationCodeEntered -= this.OnClassificationCodeEntered;
                    extn.OnClassificationCodeEntered += this.OnClassificationCodeEntered;
                }
            }

            // Start creates the loop on the first timer; Notify wakes a waiting loop so it
            // recomputes its wait for the new, possibly sooner, expiry.
            this.Start();
            this.Notify();
        }

        /// <summary>
        /// Settings come from WorktimerQueue rather than AssocQueue, and the duration is that
        /// queue's WrapUpDuration with no agent-level value.
        /// </summary>
        protected void HandleWorktimerStart(ConvAgent convAgent, DateTime wtStartTime, string MessageID = "")
        {
            ConvQueue queue = convAgent.WorktimerQueue as ConvQueue;
            if (queue == null)
            {
                Logger.Log(Level.Warning, new Token(typeof(PFWorktimerManager)),
                    "ConvAgent has no worktimer queue set; unable to determine worktimer settings");
                return;
            }

            if (m_activeTimers.ContainsKey(convAgent.PKey.ToString()))
            {
                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, new Token(typeof(PFWorktimerManager)),
                        "Agent already has active worktimer instance: {0}", convAgent.PKey.ToString());
                }
                return;
            }

            bool killOnClassCode = queue.IsClassificationCodeMandatory;
            bool classCodeSinceLastPeriod = queue.CancelWKTOnClassCode;

            PFWorktimerInstance instance = new PFAgnWorktimerInstance(convAgent, convAgent.WorktimerQueue.WrapUpDuration, wtStartTime, this, mStatisticMgr, classCodeSinceLastPeriod, killOnClassCode);
            lock (locker)
            {
                m_activeTimers[convAgent.PKey.ToString()] = instance;

                if (instance.TimeTilExpiry < minTimeToSleep)
                {
                    minTimeToSleep = instance.TimeTilExpiry;
                }

                if (classCodeSinceLastPeriod)
                {
                    convAgent.OnClassificationCodeEntered -= this.OnClassificationCodeEntered;
                    convAgent.OnClassificationCodeEntered += this.OnClassificationCodeEntered;
                }
            }
            this.Start();
            this.Notify();
        }

        /// <summary>
        /// A non-empty MessageID argument replaces the agent's SpecificWorktimerMessageIdForEvent
        /// before anything else; an empty id ends the call. The duration is the queue's
        /// WrapUpDuration, and no classification-code handler is attached for MCC timers.
        /// </summary>
        protected void HandleWorktimerStart(MCCAgent mccAgent, DateTime wtStartTime, string MessageID = "")
        {
            if (!string.IsNullOrEmpty(MessageID)) mccAgent.SpecificWorktimerMessageIdForEvent = MessageID;
            if (mccAgent.SpecificWorktimerMessageIdForEvent == string.Empty) return;

            if (mccAgent.AssocQueue == null)
            {
                Logger.Log(Level.Warning, new Token(typeof(PFWorktimerManager)),
                    "MCC Agent has no associated queue; unable to determine worktimer settings");
                return;
            }

            if (m_activeTimers.ContainsKey(mccAgent.PKey.ToString() + "_" + mccAgent.SpecificWorktimerMessageIdForEvent))
            {
                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, new Token(typeof(PFWorktimerManager)),
                        "MCC Agent already has active worktimer instance: {0}", mccAgent.PKey.ToString() + mccAgent.SpecificWorktimerMessageIdForEvent);
                }
                return;
            }

            Logger.Log(Level.Info, new Token(typeof(PFWorktimerManager)),
                "Starting worktimer for MCC agent {0} IsWrapUpTimeEnabled is {1}",
                mccAgent.ID , mccAgent.AssocQueue.IsWrapUpTimeEnabled);


            PFWorktimerInstance instance = new ALVOTOWorktimerInstance(mccAgent, mccAgent.AssocQueue.WrapUpDuration, wtStartTime, this, mStatisticMgr, mccAgent.SpecificWorktimerMessageIdForEvent);
            lock (locker)
            {
                m_activeTimers[mccAgent.PKey.ToString() + "_" + mccAgent.SpecificWorktimerMessageIdForEvent] = instance;

                if (instance.TimeTilExpiry < minTimeToSleep)
                {
                    minTimeToSleep = instance.TimeTilExpiry;
                }
            }
            this.Start();
            this.Notify();
        }

        
      
        /// <summary>
        /// Returns the smaller of the queue's WrapUpDuration and the agent's WorkTimerDuration, and
        /// the agent's on a tie. Examples: queue 30 s, agent 45 s gives 30 s; queue 60 s, agent 45
        /// s gives 45 s; an agent zero is logged as a warning and usually wins.
        /// </summary>
        public virtual TimeSpan GetWorkTimerDuration(VoiceAgent agent, VoiceQueue queue)
        {
            if (agent.WorkTimerDuration == TimeSpan.Zero)
            {
                Logger.Log(Level.Warning, new Token(typeof(PFWorktimerManager)), "COS Worktimer duration is set to ZERO");
            }
            if (queue.WrapUpDuration < (agent.WorkTimerDuration))
            {
                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, new Token(typeof(PFWorktimerManager)),
                        "Using Queue Worktimer Duration: {0}s", queue.WrapUpDuration.TotalSeconds);
                }

                return queue.WrapUpDuration;
            }

            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(Level.Debug, new Token(typeof(PFWorktimerManager)),
                    "Using COS Worktimer Duration: {0}s", agent.WorkTimerDuration.TotalSeconds);
            }

            return agent.WorkTimerDuration;
        }

        /// <summary>
        /// The key must exist, or the indexer throws KeyNotFoundException; every caller checks
        /// first. The instance runs its own cancel before removal, and a bare Guid key also removes
        /// the agent's prefixed entries.
        /// </summary>
        public virtual void CancelWorktimer(string key)
        {
            m_activeTimers[key].CancelWorktimer();
            this.RemoveWorktimerInstance(key);
        }

        /// <summary>
        /// The target is cast with "as", so a non-VoiceAgent reaches the instance as null. The two
        /// bool arguments are passed on in the order received.
        /// </summary>
        protected virtual PFVoiceWorktimerInstance CreateWorktimerInstance(object target, TimeSpan timerDuration, DateTime startTime, bool killWorktimerOnClassificationCode, bool usingClassificationCode)
        {
            return new PFVoiceWorktimerInstance(target as VoiceAgent, timerDuration, startTime, killWorktimerOnClassificationCode, usingClassificationCode, this, mStatisticMgr);
        }

        //switching state from occupied back to available
        private bool IsWorktimerCanceledEvent(VoiceExtn extn)
        {
            // Cancel applies when the extension is now Available or Idle and its associated agent
            // has a timer; an extension with no agent never cancels.
            AgentStates state = extn.GetOverridingState();

            //Previously, the canceled event was "pendingout".  But the problem is that a conditional worktimer
            //also has a pendingout state - and IsWorktimerCanceledEvent gets called before IsWorktimerStartEvent
            //which means that the instance is immediately removed before it has a chance to set properly.  So instead,
            //we just switch to Available or Idle which will only access the "Done" button.
            if (state == AgentStates.Available || state == AgentStates.Idle)
            {
                if (extn.AssocAgent != null)
                {
                    return m_activeTimers.ContainsKey(extn.AssocAgent.PKey.ToString());
                }
            }
            return false;
        }

        private bool IsWorktimerCanceledEvent(MCCAgent mccAgent)
        {
            // "*" returns true even when the agent has no timers; otherwise the exact "PKey_id"
            // key must exist, and an empty id gives false.
            if (mccAgent.SpecificWorktimerMessageIdForEvent != string.Empty)
            {
                if (mccAgent.SpecificWorktimerMessageIdForEvent == "*") return true;

                return m_activeTimers.ContainsKey(mccAgent.PKey.ToString() + "_" + mccAgent.SpecificWorktimerMessageIdForEvent);
            }
            return false;
        }

        private bool IsWorktimerCanceledEvent(ConvAgent agent)
        {
            // Idle cancels from any previous state; Available cancels only when coming from
            // PendingOut, and in both cases only if a timer exists. Example: PendingOut to
            // Available gives true; InUse to Available gives false.
            AgentStates state = agent.GetOverridingState();
            AgentStates previousState = agent.PreviousOveridingState;

            //Previously, the canceled event was "pendingout".  But the problem is that a conditional worktimer
            //also has a pendingout state - and IsWorktimerCanceledEvent gets called before IsWorktimerStartEvent
            //which means that the instance is immediately removed before it has a chance to set properly.  So instead,
            //we just switch to Available or Idle which will only access the "Done" button.
            if ((state == AgentStates.Available && previousState == AgentStates.PendingOut) || (state == AgentStates.Idle))
            {
                return m_activeTimers.ContainsKey(agent.PKey.ToString());
            }
            return false;
        }


        //switch state to pending out from occupied
        private bool IsWorktimerStartEvent(VoiceExtn extn)
        {
            // A voice timer starts when the extension enters PendingOut and its associated agent
            // has no timer yet; the agent is read from the extension without a null check.
            if (extn.GetOverridingState() == AgentStates.PendingOut)
            {
                return !m_activeTimers.ContainsKey(extn.AssocAgent.PKey.ToString());
            }
            return false;
        }

        private bool IsWorktimerStartEvent(MCCAgent mccAgent)
        {
            // Only a concrete message id, not empty and not "*", with no timer yet counts as a
            // start.
            if (mccAgent.SpecificWorktimerMessageIdForEvent != string.Empty && mccAgent.SpecificWorktimerMessageIdForEvent != "*")
            {
                return !m_activeTimers.ContainsKey(mccAgent.PKey.ToString() + "_" + mccAgent.SpecificWorktimerMessageIdForEvent);
            }
            return false;
        }

        //Worktimer queue must be setup properly.
        private bool IsWorktimerStartEvent(ConvAgent convAgent)
        {
            // For Conv agents the start comes from the agent's IsWorkTimer flag, not a state
            // transition, and requires a WorktimerQueue and no existing timer.
            if (convAgent.WorktimerQueue != null)
            {
                if (m_activeTimers.ContainsKey(convAgent.PKey.ToString()) == false)
                {
                    return convAgent.IsWorkTimer;
                }
            }
            return false;
        }
        #endregion





        /// <summary>
        /// Only AcceptCall is considered, and the agent key comes from a VoiceExtn's associated
        /// agent or a VoiceAgent, so Conv and MCC timers never match. It returns false without
        /// touching state when nothing matches; otherwise it returns the instance's own Intercept
        /// result.
        /// </summary>
        public bool Intercept(jaltaRen.BAL.DataAnalysis.Devices.Device device, DeviceCtrlMsg msg, long clientHandle, string clientMachineIP, string clientUserName)
        {
            if (msg.ActionType != DeviceCtrlActionType.AcceptCall)
            {
                return false;
            }
            
            Guid agentPKey = Guid.Empty;

            if (device is VoiceExtn && (device as VoiceExtn).AssocAgent != null)
            {
                agentPKey = (device as VoiceExtn).AssocAgent.PKey;
            }
            else if (device is VoiceAgent)
            {
                agentPKey = device.PKey;
            }

            PFWorktimerInstance instance;
            lock (locker)
            {
                // Only the lookup runs under locker; the instance's Intercept below runs after the
                // lock is released.
                if (agentPKey == Guid.Empty || !m_activeTimers.TryGetValue(agentPKey.ToString(), out instance))
                {
                    return false;
                }
            }

            // These fields are updated only for intercepted calls, before delegating, replacing
            // the previous client's values.
            this.CollectorClientHandle = clientHandle;
            this.CollectorClientIP = clientMachineIP;
            this.CollectorClientName = clientUserName;


            return instance.Intercept(device, msg, clientHandle, clientMachineIP,  clientUserName);
        }
      
    }
}
