/*
 * Puts an incoming caller into a pooled conference and drives that conference while the caller
 * waits for an agent: music on hold, prompts, ringing, DTMF collection, the agent invitation,
 * supervisor monitoring and teardown. Answer takes a conference from the endpoint's pool, joins
 * two impersonated controller call legs (tone and music), adds the caller through a back-to-back
 * leg, waits for the MCU join notification and routes both controller legs to the caller. Later
 * calls such as OfferToAgent, Speak, StartAudioPlayback and SilentMonitor rewrite MCU audio routes
 * to choose who hears what. CallState, guarded by mSync, gates transfers, offers, music and
 * teardown. MCU attendance events count listed participants and call RemoveParticipants when the
 * conference empties; that sets HANGUP and disposes every registered subscription and the
 * conference.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rtc.Collaboration;
using Microsoft.Rtc.Collaboration.AudioVideo;
using Microsoft.Rtc.Signaling;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Messaging;
using Elderix.PlatformGateway.Speech;
using jaltaRen.BAL.Settings;
using jaltaRen.Common;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Speech;
using Elderix.Routing.Workflow.Common.Telephony;

namespace jaltaRen.Routing.Microsoft.MediaProviders
{
    internal partial class UcmaQueuedAudioVideoCallSession : IAudioVideoCallSession
    {
        #region Member Variables

        /// <summary>
        /// Supplies the conference pool and DefaultDomain for the impersonated controller URIs; the
        /// constructor casts it to UcmaSipEndpoint to build the controller conversations.
        /// </summary>
        readonly ILocalEndpoint mEndpoint;
        /// <summary>
        /// The caller's original call; its CallId seeds CallId and the custom header, its state
        /// stream drives cleanup on hangup, and Hangup and Transfer are delegated to it.
        /// </summary>
        readonly IAudioVideoCallSession mIncomingCallLeg;

        /// <summary>
        /// Guards mCallState, the mDisposables list and the conference teardown in
        /// ClearDisposableResources; Monitor locks are reentrant, so Dispose can hold it while
        /// RemoveParticipants takes it again on the same thread.
        /// </summary>
        private object mSync = new object();
        /// <summary>
        /// Rx subscriptions from Answer, CreateToneController and MonitorAgentCallOnHold;
        /// ClearDisposableResources disposes them all and then empties the list, so handlers stop
        /// firing after teardown.
        /// </summary>
        private List<IDisposable> mDisposables = new List<IDisposable>();
        /// <summary>
        /// Listed (roster-visible) participants that have joined minus those that have left; the
        /// attendance handler compares it against 1 to decide when to tear the conference down.
        /// </summary>
        private int mConferenceParticipantCount = 0;
        /// <summary>
        /// Set by Answer from the endpoint's pool and set to null by ClearDisposableResources after
        /// disposal; several methods check it for null so they do nothing before Answer or after
        /// teardown.
        /// </summary>
        private UcmaConferenceAudioVideoCallSession mConferenceCallSession = null;
        /// <summary>
        /// Provides MOHPlayer, which streams music into the music controller leg's flow, keyed by
        /// CallId.
        /// </summary>
        private IEndpoint mMusicPlayer;
        /// <summary>
        /// The caller's leg inside the conference as returned by AddToConference; its FromUri
        /// selects the caller for controller routing, and IsCustomer compares against its
        /// conversation's local participant URI.
        /// </summary>
        private UcmaAudioVideoCallSession mIncomingBackCallLeg;
        
        /// <summary>
        /// Selects the language folder of the ringing tone; OfferToAgent overwrites it with the
        /// requested language.
        /// </summary>
        private Languages mLanguages = Languages.AmericanEnglish;

        /// <summary>
        /// Volatile because the ringing loop and public playback requests read it from other
        /// threads; while true, StartRingingPlayback keeps looping and the public
        /// StartAudioPlayback skips its files.
        /// </summary>
        private volatile bool mOfferingToAgent;
        /// <summary>
        /// True while the private StartAudioPlayback is playing a prompt, so StartMusicOnHold does
        /// not start music over it.
        /// </summary>
        private volatile bool mPlayingAudio;
        DeviceState mCallState;
        /// <summary>
        /// Keyed by lower-cased participant URI and true when that participant's first MCU media
        /// channel reports OnHold; property events update only keys already present, and
        /// RemoveOnHoldStatusByAgent adds the agent's key.
        /// </summary>
        private readonly Dictionary<String, Boolean> mHoldStatus;
        /// <summary>
        /// Sent with the caller's conference join and with the agent invite, carrying the caller's
        /// original call id under the custom header name.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> mCustomHeader;

        /// <summary>
        /// The tone controller pushes raw tone values here; ObserveDtmfTones casts them to eDigit,
        /// and subscribers get only tones raised after they subscribe.
        /// </summary>
        private readonly Subject<int> mDtmfSubject = new Subject<int>();
        /// <summary>
        /// At most one session per supervisor URI, capped by MaximumNumberOfSupervisorsForOneCall;
        /// entries are removed when their back-to-back call terminates or on teardown.
        /// </summary>
        private IList<UcmaSupervisorAudioVideoCallSession> mSupervisorCallSessions;
        /// <summary>
        /// Created by CreateToneController after the caller is routed to the tone leg, and attached
        /// to that leg's media flow.
        /// </summary>
        private ToneController mToneController;
        /// <summary>
        /// Impersonation URI of the tone controller leg, built in the endpoint's default domain.
        /// </summary>
        private readonly String cToneControllerSip;
        
        /// <summary>
        /// Separate conversation on the same endpoint that joins the conference as the tone
        /// controller; it receives DTMF-enabled routes, and its MCU session is used to find
        /// participants and to dial out.
        /// </summary>
        private readonly AudioVideoCall mToneControllerCallLeg;
        /// <summary>
        /// Separate conversation on the same endpoint whose media flow carries music on hold into
        /// the conference.
        /// </summary>
        private readonly AudioVideoCall mMusicControllerCallLeg;

        /// <summary>
        /// Answer arms it with the caller's URI, the attendance handler signals it with every
        /// joined URI, and Answer waits on it for up to 5000 ms.
        /// </summary>
        private ParticipantAttendanceEvent mParticipantJoinedMcuEvent;

        /// <summary>
        /// Destination of the latest OfferToAgent; SetDTMFRoutes looks it up in the MCU, and the
        /// route methods compare against it to choose between agent and client disconnect
        /// exceptions.
        /// </summary>
        public String AgentToInvite;

        #endregion

        #region Constructor

        /// <summary>
        /// Only builds state: the two controller call legs are created here but join nothing until
        /// Answer. The explicit cast throws InvalidCastException if the endpoint is any other
        /// ILocalEndpoint implementation.
        /// </summary>
        public UcmaQueuedAudioVideoCallSession(ILocalEndpoint endpoint, IAudioVideoCallSession call, IEndpoint musicPlayer)
        {
            CallState = DeviceState.Idle;
            mEndpoint = endpoint;
            mIncomingCallLeg = call;
            mMusicPlayer = musicPlayer;
            
            // Starts as the caller's call id; Answer replaces it with the conference id, which
            // then keys music on hold and the log lines.
            CallId = mIncomingCallLeg.CallId;
            AgentSipAddress = String.Empty;
            AgentToInvite = String.Empty;

            mParticipantJoinedMcuEvent = new ParticipantAttendanceEvent();

            mCustomHeader = new List<KeyValuePair<String, String>>
                                {
                                    new KeyValuePair<string, string>("X-Elderix-CustomerCallId", mIncomingCallLeg.CallId),
                                };
            CustomHeaders = call.CustomHeaders;

            mHoldStatus = new Dictionary<string, bool>();
            mToneControllerCallLeg = new AudioVideoCall(new Conversation(((UcmaSipEndpoint)mEndpoint).Endpoint));
            mMusicControllerCallLeg = new AudioVideoCall(new Conversation(((UcmaSipEndpoint)mEndpoint).Endpoint));
            cToneControllerSip = String.Format("sip:_cElderixLyncIvrToneController_@{0}", mEndpoint.DefaultDomain);
            mSupervisorCallSessions = new List<UcmaSupervisorAudioVideoCallSession>();
        }

        public String AgentName { get; set; }
        public String AgentLegCallId { get; set; }
        private String ControlCallSipAddress { get; set; }
        public String OtherPartyCallId { get; set; }
        public String ThirdPartyCallId { get; set; }

        #endregion
        #region IAudioVideoCallSession Members

        public string CallId { get; set; }
        /// <summary>
        /// Falls back to CallId only when there is no incoming leg; the setter discards any
        /// assigned value.
        /// </summary>
        public string GlobalCallId
        {
            get { return mIncomingCallLeg == null ? CallId : mIncomingCallLeg.GlobalCallId; }
            set { }
        }

        public Int32 ConferenceParticipantCount
        {
            get { return mConferenceParticipantCount; }
        }

        public DeviceState CallState
        {
            get
            {
                lock (mSync)
                {
                    return mCallState;
                }
            }
            set
            {
                lock (mSync)
                {
                    mCallState = value;
                }
            }
        }

        public string ToUri { get; set; }
        public string ToOriginatingUri { get; set; }
        public string ToName { get; set; }

        public string FromId { get; set; }
        public string FromUri { get; set; }
        public string FromName { get; set; }
        public string ReferredBy { get; set; }
        
        public string OriginServer { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public DateTime AnsweredTime { get; set; }

        public ConcurrentDictionary<string, string> Tags { get; set; }

        public bool IsDisposed { get; set; }
        public ILocalEndpoint LocalEndpoint { get; set; }
        public String AgentSipAddress { get; set; }
        public bool IsInConference { get; set; }

        public Dictionary<String, String> CustomHeaders { get; set; }
        public Token LoggingToken { get; set; }

        /// <summary>
        /// Starts RemoveParticipants without awaiting it; faults are only logged. The lock covers
        /// just the synchronous start, and RemoveParticipants' own state check stops a second
        /// teardown.
        /// </summary>
        public void Dispose()
        {
            lock (mSync)
            {
                RemoveParticipants().LogExceptions();
            }
        }


        public async Task Answer()
        {
            // Times the whole Answer, failures included; the finally block logs a warning when it
            // took more than 2000 ms.
            var stopwatch = new Stopwatch();

            try
            {
                stopwatch.Start();

                if (mIncomingCallLeg == null)
                {
                    throw new MediaProviderFailureException("There is no incoming call!");
                }

                // Rejects a caller that is already hanging up before a pooled conference is taken.
                if (mIncomingCallLeg.CallState == DeviceState.HANGING_UP ||
                    mIncomingCallLeg.CallState == DeviceState.HANGUP)
                {
                    throw new MediaProviderFailureException("Incoming call is not in an active state!");
                }
                
                // A null result, whether from an empty pool or a different session type, makes
                // Answer hang up the caller and throw.
                mConferenceCallSession = mEndpoint.FetchConferenceFromPool() as UcmaConferenceAudioVideoCallSession;
                if (mConferenceCallSession == null)
                {
                    if (mIncomingCallLeg != null)
                    {
                        Logger.Log(Level.Warning, "Unable to obtain a conference to queue caller: [{0}], Failing Answer!", mIncomingCallLeg.FromUri);
                    }
                    else
                    {
                        Logger.Log(Level.Warning, "Unable to obtain a conference to queue Unknwon caller, Failing Answer!");
                    }
                    await Hangup(true, true);
                    throw new MediaProviderFailureException("Unable to Answer Queued Call!");
                }
                // From here on CallId is the conference id, not the caller's call id.
                CallId = mConferenceCallSession.ConferenceId;
               
                var destinationA = mConferenceCallSession;

                await destinationA.Answer();

                // These accessors look up the control leg's MCU session each time they run, so the
                // conference must be answered first; FromEventPattern attaches the handler on
                // subscribe and detaches it when the subscription is disposed.
                Action<EventHandler<ParticipantEndpointAttendanceChangedEventArgs<AudioVideoMcuParticipantEndpointProperties>>>
                    addhandlerParticipantAttendanceChanged = handler => mConferenceCallSession.ControlCallLeg.AudioVideoCall.Conversation.ConferenceSession.AudioVideoMcuSession.ParticipantEndpointAttendanceChanged += handler;

                Action<EventHandler<ParticipantEndpointAttendanceChangedEventArgs<AudioVideoMcuParticipantEndpointProperties>>>
                    removehandlerParticipantAttendanceChanged = handler => mConferenceCallSession.ControlCallLeg.AudioVideoCall.Conversation.ConferenceSession.AudioVideoMcuSession.ParticipantEndpointAttendanceChanged -= handler;

                var ParticipantEndpointChanged = Observable.Select(
                    Observable.FromEventPattern(addhandlerParticipantAttendanceChanged, removehandlerParticipantAttendanceChanged),
                        (arg) => arg);

                // Each attendance event starts the async handler without awaiting it, so events
                // can be handled concurrently; LogExceptions logs any fault. The subscription is
                // released in ClearDisposableResources.
                RegisterDisposable(ParticipantEndpointChanged.Subscribe(arg => HandleConferenceMcuParticipantAttendanceChanged(arg.Sender, arg.EventArgs).LogExceptions()));

                // When the caller reaches HANGUP, the caller's back-to-back leg is removed from
                // the conference and the customer back-to-back call is terminated; errors are
                // logged and go no further.
                var callStateChanged = mIncomingCallLeg.ObserveCallState();
                RegisterDisposable(callStateChanged.Subscribe(async s =>
                    {
                        Logger.Log(Level.Information, "[{0}] - Incoming call previous state [{1}] changed to [{2}]",
                            mIncomingCallLeg.CallId, s.PreviousState, s.CurrentState);
                        if (s.CurrentState == DeviceState.HANGUP)
                        {
                            try
                            {
                                // Terminate back to back call after removing it from the conference
                                if (mIncomingBackCallLeg != null && mConferenceCallSession != null)
                                {
                                    await mConferenceCallSession.RemoveFromConference(mIncomingBackCallLeg.FromUri);
                                }

                                if (mConferenceCallSession != null && mConferenceCallSession.CustomerB2BCall != null)
                                {
                                    var terminateTask = mConferenceCallSession.CustomerB2BCall.TerminateAsync();
                                    // Waits at most 10 seconds. If the delay finishes first, only
                                    // a warning is logged, and the terminate task keeps running
                                    // uncancelled.
                                    var completedTask = await Task.WhenAny(terminateTask, Task.Delay(TimeSpan.FromSeconds(10)));

                                    if (completedTask != terminateTask)
                                    {
                                        var logMessage = String.Format("{0} - Timed out trying to Hangup!", CallId);
                                        Logger.Log(Level.Warning, logMessage);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(ex);
                            }
                        }
                    }));

                // Both controller legs must be joined and established before their routes to the
                // caller are changed further down.
                await SetupControllerCallLeg(mConferenceCallSession, cToneControllerSip, mToneControllerCallLeg);

                var ServiceSipAddress = String.Format("sip:_cElderixLyncMusicParticipant_@{0}",
                                                      mEndpoint.DefaultDomain);

                await SetupControllerCallLeg(mConferenceCallSession, ServiceSipAddress, mMusicControllerCallLeg);

                ControlCallSipAddress = mConferenceCallSession.ControlCallSipAddress;

                // Armed before AddToConference, since the attendance handler may signal the
                // caller's join while the add is still in progress.
                mParticipantJoinedMcuEvent.SetParticipant(mIncomingCallLeg.FromUri);

                // The as-cast yields null for any other session type, which sends control to the
                // hang-up branch below.
                mIncomingBackCallLeg =
                    await mConferenceCallSession.AddToConference(mIncomingCallLeg,
                        global::Elderix.PlatformGateway.Interfaces.InviteMode.Client,
                        ConferenceJoinMode.Client,
                        mCustomHeader) as UcmaAudioVideoCallSession;

                if (mIncomingBackCallLeg != null)
                {
                    // Blocks this thread for up to 5000 ms; a timeout is only logged, and route
                    // setup continues anyway.
                    if (!mParticipantJoinedMcuEvent.WaitOne(5000))
                    {
                        Logger.Log(Level.Error, "Failed to Receive Mcu Join Notification on Ani: [{0}].",
                            mIncomingCallLeg.FromUri);
                    }


                    // Takes both controller legs out of the default mix and routes each one to and
                    // from the caller, so music and tone detection reach the caller's audio.
                    await ModifyAudioRouteForCallLeg(mConferenceCallSession, mMusicControllerCallLeg,
                        mIncomingBackCallLeg.FromUri);
                    await ModifyAudioRouteForCallLeg(mConferenceCallSession, mToneControllerCallLeg,
                        mIncomingBackCallLeg.FromUri);

                    // QUEUED marks a successful answer; Transfer and OfferToAgent accept it, and
                    // StartMusicOnHold does not refuse it.
                    CreateToneController();
                    CallState = DeviceState.QUEUED;
                }
                else
                {
                    if (mIncomingCallLeg != null)
                    {
                        Logger.Log(Level.Warning,
                            "Unable to bring customer: [{0}] into conference: [{1}], Failing Answer!",
                            mIncomingCallLeg.FromUri, CallId);
                    }
                    else
                    {
                        Logger.Log(Level.Warning,
                           "Unable to bring customer: [{0}] into conference: [{1}], Failing Answer!");
                    }
                    // Forces the caller's leg down before the failure is reported to the caller of
                    // Answer.
                    await Hangup(true, true);
                    throw new MediaProviderFailureException("Unable to Answer Queued Call!");
                }
            }
            finally
            {
                stopwatch.Stop();
                if (stopwatch.ElapsedMilliseconds > 2000)
                {
                    Logger.Log(Level.Warning, "Bringing caller into Acd conference took: [{0}] ms!",
                               stopwatch.ElapsedMilliseconds);
                }
            }
        }
    
        /// <summary>
        /// Dials out from the tone controller leg's MCU session. inviteTask.Wait blocks the calling
        /// thread for up to timeoutMs; the returned task carries the translated UCMA exception, a
        /// TimeoutException, or true.
        /// </summary>
        public Task ConferenceParty(String destination, int timeoutMs)
        {
            var tcs = new TaskCompletionSource<Boolean>();

            var mcuSession = mToneControllerCallLeg.Conversation.ConferenceSession.AudioVideoMcuSession;

            var inviteTask = mcuSession.DialOutAsync(destination, new McuDialOutOptions()).ContinueWith(t =>
            {
                if (t.Exception != null)
                {
                    var inner = UcmaExceptionHelper.TranslateException(t.Exception);
                    tcs.SetException(inner);
                }
                else
                {
                    tcs.SetResult(true);
                }
            });

            if (!inviteTask.Wait(timeoutMs))
            {
                tcs.SetException(new TimeoutException("Timeout"));
            }

            Logger.Log(Level.Information, "{0} - Successfully invited [{1}] to conference [{2}]", this, destination,
                       mcuSession.ConferenceSession.ConferenceUri);

            return tcs.Task;
        }

        #region IAudioVideoCallSession Members


        /// <summary>
        /// Hands off to the incoming leg's Hangup without awaiting it, so the returned task is
        /// already complete; true is passed in place of isAleg.
        /// </summary>
        public Task Hangup(bool isAleg = true, bool force = false)
        {
            if (mIncomingCallLeg == null)
            {
                return Task.FromResult<Object>(null);
            }

            mIncomingCallLeg.Hangup(true, force);
            return Task.FromResult<Object>(null);
        }

        public void RegisterDisposable(IDisposable item)
        {
            // Locked like ClearDisposableResources, so registering while teardown runs does not
            // race with the list being cleared.
            if (item != null)
                lock (mSync)
                    mDisposables.Add(item);
        }

        #endregion

        /// <summary>
        /// Each raw tone value from mDtmfSubject is cast to eDigit; no tone is buffered for late
        /// subscribers.
        /// </summary>
        public IObservable<eDigit> ObserveDtmfTones()
        {
            return mDtmfSubject.Select(e => (eDigit) e);
        }

        /// <summary>
        /// The cap is checked before the existing-session lookup, so once the cap is reached even a
        /// level change for a supervisor already on the call returns false. A new supervisor is
        /// invited with a timeout of the given number of milliseconds.
        /// </summary>
        public Task SilentMonitor(String supervisorUrl, SilentMonitorLevel silentMonitorLevel, String agentName, String agentNumber, Int32 timeout)
        {
            var tc = new TaskCompletionSource<bool>();
            if (mSupervisorCallSessions.Count >= Settings.Default.MaximumNumberOfSupervisorsForOneCall)
            {
                Logger.Log(Level.Warning, "{0} -  Ignore the request. The maximum number of supervisors for a call [{0}] has been reached.", Settings.Default.MaximumNumberOfSupervisorsForOneCall);
                tc.SetResult(false);
                return tc.Task;
            }
            var supervisorCallSession = mSupervisorCallSessions.FirstOrDefault(s => s.SupervisorSipAddress == supervisorUrl);
            if (supervisorCallSession == null)
            {
                var callId = mIncomingCallLeg != null ? mIncomingCallLeg.CallId : CallId;
                // The header value joins the caller's call id and the agent's address with a
                // vertical bar, for example callId|agentUri.
                var custHdrs = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("X-Elderix-SilentMonitorId", (callId + "|" + AgentSipAddress)) };
                // The invite is not awaited; the continuation records the session and switches
                // routing on a thread-pool thread, then completes tc.
                mConferenceCallSession.InviteSupervisorToConference(supervisorUrl, AgentSipAddress, TimeSpan.FromMilliseconds(timeout), custHdrs)
                    .ContinueWith(t =>
                    {
                        if (!t.IsFaulted)
                        {
                            supervisorCallSession = t.Result as UcmaSupervisorAudioVideoCallSession;
                            if (supervisorCallSession != null)
                            {
                                // The subscription is stored on the session so
                                // SupervisorB2BCallStateChanged and RemoveSupervisorCallSessions
                                // can dispose it with the session.
                                supervisorCallSession.SupervisorB2BCallStateDisposable = supervisorCallSession.SupervisorB2BCallState.Subscribe(SupervisorB2BCallStateChanged);
                                supervisorCallSession.SupervisorSipAddress = supervisorUrl;
                                supervisorCallSession.AgentSipAddress = AgentSipAddress;
                                supervisorCallSession.MonitoringLevel = silentMonitorLevel;
                                mSupervisorCallSessions.Add(supervisorCallSession);
                                SwitchSilentMonitorMode(mConferenceCallSession.ControlCallLeg.AudioVideoCall, supervisorCallSession.AudioVideoCall, silentMonitorLevel);
                            }
                            tc.SetResult(true);
                        }
                        else
                            if (t.Exception != null)
                                tc.SetException(t.Exception);
                            else
                                tc.SetResult(false);

                    });
            }
            else
            {
                // An existing supervisor is only re-routed when the requested level differs from
                // its recorded MonitoringLevel.
                if (supervisorCallSession.MonitoringLevel != silentMonitorLevel)
                {
                    SwitchSilentMonitorMode(mConferenceCallSession.ControlCallLeg.AudioVideoCall, supervisorCallSession.AudioVideoCall, silentMonitorLevel);
                    supervisorCallSession.MonitoringLevel = silentMonitorLevel;
                }
                else
                {
                    Logger.Log(Level.Information,
                                    "{0} -  Ignore the request. The same level of monitoring call already exists. Level:[{1}] Agent:[{2}] Supervisor:[{3}]",
                                    this, supervisorCallSession.MonitoringLevel, supervisorCallSession.AgentSipAddress, supervisorCallSession.SupervisorSipAddress);
                    tc.SetResult(true);
                }
            }
            return tc.Task;
        }

        /// <summary>
        /// When a supervisor's back-to-back call reaches Terminated, its session is found by
        /// supervisor URI, taken out of the list, and both its state subscription and the session
        /// are disposed.
        /// </summary>
        private void SupervisorB2BCallStateChanged(SupervisorB2BCallStateEventArgs supervisorB2BCallState)
        {
            if (supervisorB2BCallState != null)
            {
                Logger.Log(Level.Information, "Supervisor call session state changed from {0} to {1}", supervisorB2BCallState.BackToBackCallStateChangedEventArgs.PreviousState, supervisorB2BCallState.BackToBackCallStateChangedEventArgs.State);

                if (supervisorB2BCallState.BackToBackCallStateChangedEventArgs.State.Equals(BackToBackCallState.Terminated))
                {
                    var supervisorCallSession = mSupervisorCallSessions.FirstOrDefault(s => s.SupervisorSipAddress == supervisorB2BCallState.SupervisorSipAddress);
                    if (supervisorCallSession != null)
                    {
                        mSupervisorCallSessions.Remove(supervisorCallSession);
                        if (supervisorCallSession.SupervisorB2BCallStateDisposable != null) supervisorCallSession.SupervisorB2BCallStateDisposable.Dispose();
                        supervisorCallSession.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Sequence: route control-leg audio to the chosen leg, pause 200 ms, speak through the
        /// control leg, then restore the music leg's route and set routing back to Both. Returns
        /// true even when there is no conference.
        /// </summary>
        public async Task<Boolean> Speak(CallLeg callLeg, String language, String voice, String text, Boolean bargeIn)
        {
            if (mConferenceCallSession != null)
            {
                await SetCallLeg(callLeg);

                await Task.Delay(200);

                await mConferenceCallSession.ControlCallLeg.Speak(callLeg, language, voice, text, bargeIn);
          
                await ResetAudioRouteForMusicOnHold();
                await SetCallLeg(AudioPlaybackChannel.Both).ConfigureAwait(false);
            }

            return true;
        }

        /// <summary>
        /// Skips the request during an agent offer so the ringing loop keeps the caller's channel;
        /// otherwise it delegates to the private overload as a non-ringing playback.
        /// </summary>
        public async Task<Boolean> StartAudioPlayback(List<String> sourceFiles, AudioPlaybackChannel target,
            Boolean bargeIn)
        {
            if (mConferenceCallSession != null)
            {
                if (mOfferingToAgent)
                {
                    // If we are in the process of offering to agent, do no let other sources start playing music.
                    Logger.Log(Level.Information, "[{0}] - Will not play file: [{1}] as the call is being offered to an agent", CallId, sourceFiles.First());
                    return true;
                }
                await StartAudioPlayback(sourceFiles, target, false, bargeIn);
            }
            return true;
        }

        /// <summary>
        /// Stops playback on the conference control leg; before Answer or after teardown it returns
        /// a completed task.
        /// </summary>
        public Task StopAudioPlayback()
        {
            if (mConferenceCallSession != null && mConferenceCallSession.ControlCallLeg != null)
            {
                return mConferenceCallSession.ControlCallLeg.StopAudioPlayback();
            }
            return Task.FromResult<Object>(null);
        }

        /// <summary>
        /// The state check and the switch to TRANSFERRING share one lock, so a concurrent Transfer
        /// or OfferToAgent sees TRANSFERRING and backs off. Connected is the state set during an
        /// agent offer, so transfers are refused while one is running.
        /// </summary>
        public async Task Transfer(String destination, TransferTypes type, String ringtone, int timeoutMs)
        {
            DeviceState prevState;

            lock (mSync)
            {
                if (CallState == DeviceState.CONFERENCING || CallState == DeviceState.TRANSFERRING ||
                    CallState == DeviceState.Connected)
                {
                    Logger.Log(Level.Warning,
                               "[{0}] - Ignoring transfer request to destination: [{1}], call is in an invalid state:[{2}]",
                               CallId, destination, CallState);
                    return;
                }

                prevState = CallState;
                CallState = DeviceState.TRANSFERRING;
            }

            try
            {
                Logger.Log(Level.Information, "{0} -  Destination:{1}  TransferTypes:{2}", this, destination,
                           type);

                if (mIncomingCallLeg != null)
                    await mIncomingCallLeg.Transfer(destination, null, type, ringtone, timeoutMs);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warning,
                           "[{0}] - Failed transfer request to destination: [{1}], message:[{2}]",
                           CallId, destination, e.Message);
                throw;
            }
            finally
            {
                // The previous state comes back in every outcome, success included, since the
                // transfer is carried out by the incoming leg.
                CallState = prevState;
            }
        }

        /// <summary>
        /// Holds the call in Connected while the agent is invited and plays ringing to the caller
        /// in the meantime. On success the call goes ACTIVE, the agent's address is recorded and
        /// hold monitoring starts; on failure the previous state and music on hold come back and
        /// the exception is rethrown.
        /// </summary>
        public async Task OfferToAgent(String destination, TransferTypes type, Languages language, Int32 timeoutMs)
        {
            DeviceState prevState;

            lock (mSync)
            {
                if (CallState == DeviceState.CONFERENCING || CallState == DeviceState.TRANSFERRING ||
                    CallState == DeviceState.Connected)
                {
                    Logger.Log(Level.Warning,
                               "[{0}] - Ignoring offer to agent request to destination: [{1}], call is in an invalid state:[{2}]",
                               CallId, destination, CallState);
                    return;
                }

                prevState = CallState;
                // Connected blocks new transfers and offers and makes StartMusicOnHold refuse, so
                // the ringing loop's playbacks do not restart music.
                CallState = DeviceState.Connected;

                mLanguages = language;
                mOfferingToAgent = true;

                AgentToInvite = destination;
                // Cleared for the duration of the offer, so route building matches no agent and
                // the attendance handler treats the call as having no agent yet.
                AgentSipAddress = String.Empty;
            }

            //Need this as we cannot disable CE when setting audio routing.
            await StopMusicWithoutWait();

            // The failure is held here so playback can be stopped and routes reset before it is
            // rethrown.
            Exception handledException = null;

            // Not awaited: the ringing loop runs alongside the invite until mOfferingToAgent is
            // cleared in the finally below.
            StartRingingPlayback(mLanguages).LogExceptions();
            try
            {
                await mConferenceCallSession.InviteToConference(global::Elderix.PlatformGateway.Interfaces.ConferenceInviteMode.Client,
                    destination, TimeSpan.FromMilliseconds(timeoutMs), mCustomHeader);

                CallState = DeviceState.ACTIVE;
            }
            catch (Exception e)
            {
                handledException = e;
                CallState = prevState;
     
                Logger.Log(Level.Warning,
                     "[{0}] - Failed offer to agent request to destination: [{1}], message:[{2}]",
                     CallId, destination, e.Message);
            }
            finally
            {
                // Clearing the flag ends the ringing loop after its current file;
                // StopAudioPlayback below cuts that file short.
                mOfferingToAgent = false;
            }

            await StopAudioPlayback();
            await ResetAudioRouteForMusicOnHold();

            if (handledException == null)
            {
                // Lower-cased to match the lower-cased keys the hold handler uses in mHoldStatus.
                AgentSipAddress = destination.ToLower();

                // Adds or resets the agent's hold entry to false, then subscribes to the agent
                // call's property changes; each successful offer adds another subscription.
                RemoveOnHoldStatusByAgent();
                MonitorAgentCallOnHold();
                try
                {
                    await mIncomingCallLeg.SendMessage(AgentSipAddress);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Warning, "[{0}] Unable to send IM message back to caller. Message: [{1}]",
                        CallId, ex.Message);
                }
            }
            else
            {
                // The state was already restored to prevState, so music resumes when, for example,
                // prevState was QUEUED; if prevState was ACTIVE, StartMusicOnHold refuses it.
                await StartMusicOnHold();

                throw handledException;
            }
            PrintParticipants();
        }

        /// <summary>
        /// Delegates to the conference session, so it needs Answer to have run and teardown not to
        /// have cleared the conference.
        /// </summary>
        public Task RemoveFromConference(string uri)
        {
            return mConferenceCallSession.RemoveFromConference(uri);
        }

        public Task CancelBridge()
        {
            return mConferenceCallSession != null ? mConferenceCallSession.CancelInviteToConference() : new TaskCompletionSource<bool>(false).Task;
        }

        /// <summary>
        /// Refused in Connected (agent offer running) and ACTIVE (agent talking); skipped while a
        /// prompt is playing. Otherwise the player streams into the music leg's flow under CallId,
        /// which after Answer is the conference id.
        /// </summary>
        public Task StartMusicOnHold()
        {
            DeviceState currentState;

            lock (mSync)
            {
                currentState = CallState;

                if (currentState == DeviceState.Connected || currentState == DeviceState.ACTIVE)
                {
                    Logger.Log(Level.Warning,
                               "[{0}] - Ignoring start MOH request to destination, call is in an invalid state:[{1}]",
                               CallId, currentState);
                    return Task.FromResult<Object>(null);
                }
            }

            if (!mPlayingAudio)
            {
                if (mMusicControllerCallLeg != null && mMusicPlayer != null)
                {
                    mMusicPlayer.MOHPlayer.PlayMusic(CallId, mMusicControllerCallLeg.Flow);
                }
                else
                {
                    Logger.Log(this, Level.Warning, "Unable to play music on hold for conference: [{0}]",
                               mConferenceCallSession.ConferenceId);
                }
            }

            return Task.FromResult<Object>(null);
        }


        /// <summary>
        /// Waits on the player's stop, passing true; any failure is logged and not rethrown.
        /// </summary>
        public async Task StopMusicOnHold()
        {
            try
            {
                if (mMusicControllerCallLeg != null && mMusicPlayer != null)
                {
                    await
                        mMusicPlayer.MOHPlayer.StopMusic(CallId, mMusicControllerCallLeg.Flow, true);
                }
                else
                {
                    Logger.Log(this, Level.Warning, "Unable to stop music on hold for conference: [{0}]",
                               mConferenceCallSession.ConferenceId);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        public Task PerformConferenceAction(String conferenceMember, ConferenceActionType action, List<String> filenames)
        {
            return null;
        }
        #endregion


        #region Methods

        
        /// <summary>
        /// Sets routes on the supervisor's leg: every remote participant is routed into it, and
        /// output goes to the customer only for MonitorAndWhisper and to the agent unless the level
        /// is MonitorOnly. For example, MonitorOnly removes both outgoing routes; any other level
        /// except MonitorAndWhisper keeps only the agent's.
        /// </summary>
        protected void SwitchSilentMonitorMode(AudioVideoCall controlCallLeg, AudioVideoCall silentMonitorCallLeg, SilentMonitorLevel mode)
        {
            try
            {
                Logger.Log(Level.Detailed, "Call to switch to silent monitor mode {0}. The conference room is {1}", mode, AgentSipAddress);
                PrintParticipants();
                var incomingRoutes = new List<IncomingAudioRoute>();
                var outgoingRoutes = new List<OutgoingAudioRoute>();

                // Routes are built from the control leg's participant list but applied to the
                // supervisor leg's MCU routing.
                foreach (var p in controlCallLeg.Conversation.ConferenceSession.GetRemoteParticipantEndpoints())
                {
                    var incoming = new IncomingAudioRoute(p) { Operation = RouteUpdateOperation.AddRouting };
                    incomingRoutes.Add(incoming);

                    var outgoing = new OutgoingAudioRoute(p);
                    if (IsCustomer(p.Participant.Uri))
                    {
                        outgoing.Operation = mode == SilentMonitorLevel.MonitorAndWhisper
                                                 ? RouteUpdateOperation.AddRouting
                                                 : RouteUpdateOperation.RemoveRouting;
                        outgoingRoutes.Add(outgoing);
                    }
                    else
                        if (p.Participant.Uri.Equals(AgentSipAddress, StringComparison.InvariantCultureIgnoreCase))
                        {
                            outgoing.Operation = mode == SilentMonitorLevel.MonitorOnly
                                                     ? RouteUpdateOperation.RemoveRouting
                                                     : RouteUpdateOperation.AddRouting;
                            outgoingRoutes.Add(outgoing);
                        }
                }

                var logMessageIncoming = new StringBuilder("Incoming routes:  ");
                foreach (var incomingRoute in incomingRoutes)
                {
                    logMessageIncoming.Append("To ").Append(incomingRoute.Operation).Append(" ").Append(incomingRoute.RemoteSource.Participant.Uri).Append(";");
                }
                Logger.Log(Level.Information, logMessageIncoming.ToString());
                var logMessageOut = new StringBuilder("Outgoing routes:  ");
                foreach (var outgoingRoute in outgoingRoutes)
                {
                    logMessageOut.Append("To ").Append(outgoingRoute.Operation).Append(" ").Append(outgoingRoute.RemoteSink.Participant.Uri).Append(";");
                }
                Logger.Log(Level.Information, logMessageOut.ToString());
                if (silentMonitorCallLeg != null && silentMonitorCallLeg.AudioVideoMcuRouting != null)
                {
                    // Starts the route update without waiting for it; the callback ends it and
                    // logs either success or the exception.
                    silentMonitorCallLeg.AudioVideoMcuRouting.BeginUpdateAudioRoutes(outgoingRoutes, incomingRoutes,
                                                                                       delegate(IAsyncResult ar)
                                                                                           {
                                                                                               try
                                                                                               {
                                                                                                   silentMonitorCallLeg.AudioVideoMcuRouting.
                                                                                                       EndUpdateAudioRoutes(
                                                                                                           ar);
                                                                                                   Logger.Log(
                                                                                                       Level.Information,
                                                                                                       string.Format(
                                                                                                           "End switching of silent monitor mode for {0} to {1}",
                                                                                                           AgentSipAddress,
                                                                                                           mode.ToString()));
                                                                                               }
                                                                                               catch (Exception ex)
                                                                                               {
                                                                                                   Logger.Log(Level.Error,
                                                                                                              "EndUpdateAudioRoutes",
                                                                                                              ToString() + " - " + ex.ToString());
                                                                                               }
                                                                                           },
                                                                                       null);
                }
            }
            catch (OperationFailureException op)
            {
                Logger.Log(Level.Error, op.ToDetailedString());
            }
            catch (ConferenceFailureException co)
            {
                Logger.Log(Level.Error, co.ToDetailedString());
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex.ToString());
            }
        }

        /// <summary>
        /// Maps playback channels to call legs: BChannel to Agent, AChannel to Caller, anything
        /// else to Both.
        /// </summary>
        public async Task SetCallLeg(AudioPlaybackChannel target)
        {
            var callLeg = CallLeg.Both;

            switch (target)
            {
                case AudioPlaybackChannel.BChannel:
                    callLeg = CallLeg.Agent;
                    break;
                case AudioPlaybackChannel.AChannel:
                    callLeg = CallLeg.Caller;
                    break;
                default:
                    callLeg = CallLeg.Both;
                    break;
            }

            await SetCallLeg(callLeg);
        }
        /// <summary>
        /// Rewrites the control leg's routes: every participant is routed into it, while output
        /// goes to the customer unless the target is Agent and to the agent unless the target is
        /// Caller. For example, Caller keeps the customer's outgoing route and removes the agent's.
        /// Participants that are neither keep their current routing, and failures are logged, not
        /// thrown.
        /// </summary>
        public async Task SetCallLeg(global::Elderix.Routing.Workflow.Common.Telephony.CallLeg callLeg)
        {
            try
            {
                Logger.Log(Level.Information, "Call to set call leg to [{0}]. The conference room is for [{1}]", callLeg, AgentSipAddress);
                // Missing conference state turns the call into a logged no-op, so playback can go
                // ahead without routing.
                if (mConferenceCallSession == null || mConferenceCallSession.ControlCallLeg == null || mConferenceCallSession.ControlCallLeg.AudioVideoCall == null)
                {
                    Logger.Log(Level.Warning, "Could not set call leg to [{0}]. The conference room is for {1}", callLeg, AgentSipAddress);
                    return;
                }
                var incomingRoutes = new List<IncomingAudioRoute>();
                var outgoingRoutes = new List<OutgoingAudioRoute>();

                foreach (var p in mConferenceCallSession.ControlCallLeg.AudioVideoCall.Conversation.ConferenceSession.GetRemoteParticipantEndpoints())
                {
                    var incoming = new IncomingAudioRoute(p) { Operation = RouteUpdateOperation.AddRouting };

                    incomingRoutes.Add(incoming);

                    var outgoing = new OutgoingAudioRoute(p);

                    if (IsCustomer(p.Participant.Uri))
                    {
                        outgoing.Operation = callLeg == CallLeg.Agent ? RouteUpdateOperation.RemoveRouting : RouteUpdateOperation.AddRouting;
                        outgoingRoutes.Add(outgoing);
                    }
                    else if (p.Participant.Uri.Equals(AgentSipAddress, StringComparison.InvariantCultureIgnoreCase))
                    {
                        outgoing.Operation = callLeg == CallLeg.Caller ? RouteUpdateOperation.RemoveRouting : RouteUpdateOperation.AddRouting;
                        outgoingRoutes.Add(outgoing);
                    }
                }

                var logMessageIncoming = new StringBuilder("Incoming routes:  ");
                foreach (var incomingRoute in incomingRoutes)
                {
                    logMessageIncoming.Append("To ")
                        .Append(incomingRoute.Operation).Append(" ")
                        .Append(incomingRoute.RemoteSource.Participant.Uri).Append(";");
                }
                Logger.Log(Level.Information, logMessageIncoming.ToString());
                var logMessageOut = new StringBuilder("Outgoing routes:  ");
                foreach (var outgoingRoute in outgoingRoutes)
                {
                    logMessageOut.Append("To ")
                        .Append(outgoingRoute.Operation).Append(" ")
                        .Append(outgoingRoute.RemoteSink.Participant.Uri).Append(";");
                }
                Logger.Log(Level.Information, logMessageOut.ToString());
                if (mConferenceCallSession.ControlCallLeg.AudioVideoCall.AudioVideoMcuRouting != null)
                {
                    await mConferenceCallSession.ControlCallLeg.AudioVideoCall.AudioVideoMcuRouting.UpdateAudioRoutesAsync(outgoingRoutes, incomingRoutes);
                    Logger.Log(Level.Information, string.Format("Set call leg to [{0}] for [{1}] successfully", callLeg, AgentSipAddress));
                }
            }
            catch (OperationFailureException op)
            {
                Logger.Log(Level.Error, op.ToDetailedString());
            }
            catch (ConferenceFailureException co)
            {
                Logger.Log(Level.Error, co.ToDetailedString());
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex.ToString());
            }
        }

        /// <summary>
        /// Builds MediaDir/System/&lt;language string value&gt;/name for the ringing file.
        /// </summary>
        private string GetRingingToneFilePath(Languages language, String name)
        {
           var languageString = StringEnum.GetStringValue(language);
            return Path.Combine(Path.Combine(Path.Combine(jaltaRen.BAL.Settings.Common.MediaDir, PromptTypes.System.ToString()), languageString), name);
        }

        /// <summary>
        /// WaitForRemoteParticipant blocks for up to about 2.5 seconds. A missing endpoint faults
        /// the task with an agent-disconnected exception if the URI equals AgentToInvite
        /// (case-sensitive comparison), otherwise with a client-disconnected one. A found endpoint
        /// is taken out of the default MCU mix, and the continuation completes the task.
        /// </summary>
        public Task RemoveParticipantFromDefaultMcuRoute(string participantUri)
        {
            var tcs = new TaskCompletionSource<bool>();

            Logger.Log(Level.Information, "{0} - Waiting for [{1}] to Join Mcu before removing participant from default McuRoute", this, participantUri);

            if (String.IsNullOrEmpty(participantUri))
            {
                tcs.SetException(new Exception());
                Logger.Log(Level.Error, "{0} - Failed to remove from Default Mcu route - participantUri NOT set.");

                return tcs.Task;
            }

            var endpoint = WaitForRemoteParticipant(participantUri);

            if (endpoint == null)
            {
                if (participantUri == AgentToInvite)
                {
                    tcs.SetException(new MediaProviderAgentDisconnectedException("Agent Disconnected"));
                }
                else
                {
                    tcs.SetException(new MediaProviderClientDisconnectedException("Client Disconnected"));
                }
            }
            else
            {
                Logger.Log(Level.Information, "{0} - Removing [{1}] from Default Mcu route.", this, participantUri);
                mConferenceCallSession.ControlCallLeg.AudioVideoCall.Conversation.ConferenceSession.
                    AudioVideoMcuSession.
                    RemoveFromDefaultMcuRoutingAsync(endpoint,
                                                     new RemoveFromDefaultRoutingOptions()).ContinueWith(t =>
                                                     {
                                                         if (t.Exception != null)
                                                         {
                                                             var logMessage = String.Format("Failed to remove [{0}] from Default Mcu route.", participantUri);
                                                             Logger.Log(Level.Error, "{0} - {1}", this, logMessage);
                                                             tcs.SetException(new Exception());
                                                         }
                                                         else
                                                         {
                                                             Logger.Log(Level.Information,
                                                                        "{0} - Successfully removed [{1}] from Default Mcu route.",
                                                                        this, participantUri);
                                                             tcs.SetResult(true);
                                                         }
                                                     });
            }

            return tcs.Task;
        }

        /// <summary>
        /// Mirrors RemoveParticipantFromDefaultMcuRoute, with the same blocking wait and exception
        /// choice, but adds the endpoint to the default MCU mix.
        /// </summary>
        public Task AddParticipantToDefaultMcuRoute(string participantUri)
        {
            var tcs = new TaskCompletionSource<bool>();

            Logger.Log(Level.Information, "{0} - Waiting for [{1}] to Join Mcu before adding participant to default McuRoute", this, participantUri);

            if (String.IsNullOrEmpty(participantUri))
            {
                tcs.SetException(new Exception());
                Logger.Log(Level.Error, "{0} - Failed to add to Default Mcu route - participantUri NOT set.");

                return tcs.Task;
            }

            var endpoint = WaitForRemoteParticipant(participantUri);

            if (endpoint == null)
            {
                if (participantUri == AgentToInvite)
                {
                    tcs.SetException(new MediaProviderAgentDisconnectedException("Agent Disconnected"));
                }
                else
                {
                    tcs.SetException(new MediaProviderClientDisconnectedException("Client Disconnected"));
                }
            }
            else
            {
                Logger.Log(Level.Information, "{0} - Adding [{1}] to Default Mcu route.", this, participantUri);

                mConferenceCallSession.ControlCallLeg.AudioVideoCall.Conversation.ConferenceSession.AudioVideoMcuSession.AddDefaultMcuRoutingAsync(endpoint, new AddToDefaultRoutingOptions()).ContinueWith(t =>
                {
                    if (t.Exception != null)
                    {
                        var logMessage = String.Format("Failed to add [{0}] to Default Mcu route.", participantUri);
                        Logger.Log(Level.Error, "{0} - {1}", this, logMessage);
                        tcs.SetException(new Exception());
                    }
                    else
                    {
                        Logger.Log(Level.Information, "{0} - Successfully Added [{1}] to Default Mcu route.", this, participantUri);
                        tcs.SetResult(true);
                    }
                });
            }

            return tcs.Task;
        }

        /// <summary>
        /// The conversation impersonates the given URI, joins the conference as a trusted
        /// participant, and only then establishes the audio/video call, which connects it to the
        /// conference's MCU.
        /// </summary>
        private async Task SetupControllerCallLeg(UcmaConferenceAudioVideoCallSession ucmaConference, String impersonationUri, AudioVideoCall callLeg)
        {
            Logger.Log(this, Level.Information, "Attempting to Join [{0}] to Conference: [{1}]", impersonationUri, ucmaConference.ConferenceId);

            var conferenceJoinOptions = new ConferenceJoinOptions
                                            {
                                                JoinMode = JoinMode.TrustedParticipant,
                                            };

            callLeg.Conversation.Impersonate(impersonationUri, String.Empty, String.Empty);
            await callLeg.Conversation.ConferenceSession.JoinConferenceAsync(ucmaConference.Conference.ConferenceUri, conferenceJoinOptions);
            
            await callLeg.EstablishAsync(new AudioVideoCallEstablishOptions());

            Logger.Log(this, Level.Information, "Successfully Joined [{0}] to Conference: [{1}] by using AudioVideoCall [{2}]", impersonationUri, mConferenceCallSession.ConferenceId, callLeg.CallId);
        }

        /// <summary>
        /// Takes the controller's own endpoint out of default routing, then adds routing in both
        /// directions between the controller leg and the remote participant whose URI contains
        /// remoteParticipantUri, ignoring case.
        /// </summary>
        private async Task ModifyAudioRouteForCallLeg(UcmaConferenceAudioVideoCallSession ucmaConference, AudioVideoCall callLeg, string remoteParticipantUri)
        {
            var controllerParticipant = ucmaConference.GetParticipantEndpoint(callLeg, ParticipantEndpointType.LocalControl);
            await ucmaConference.RemoveParticipantFromDefaultRouting(callLeg, controllerParticipant);


            var clientParticipant = ucmaConference.GetParticipantEndpoint(callLeg, ParticipantEndpointType.Remote,
                                                                          p => UcmaHelper.Contains(p.Participant.Uri, remoteParticipantUri, StringComparison.OrdinalIgnoreCase));

            await ucmaConference.ModifyAudioRouting(callLeg, clientParticipant, RouteUpdateOperation.AddRouting,
                                                    RouteUpdateOperation.AddRouting);
        }
        #endregion
        #region Events

        /// <summary>
        /// Each ToneReceived event from the tone leg's flow is logged and pushed into mDtmfSubject;
        /// the subscription is registered so teardown detaches it.
        /// </summary>
        private  void CreateToneController()
        {
            mToneController = new ToneController();
            mToneController.AttachFlow(mToneControllerCallLeg.Flow);

            var disposable = Observable.Select(Observable.FromEventPattern<ToneControllerEventArgs>(
                e => mToneController.ToneReceived += e, e => mToneController.ToneReceived -= e), arg => arg)
                .Subscribe(arg =>
                               {
                                   Logger.Log(Level.Information, "{0} - Received DTMF: [{1}] on CallID: [{2}]",
                         this, arg.EventArgs.Tone, CallId);
                                   mDtmfSubject.OnNext(arg.EventArgs.Tone);
                               });

            RegisterDisposable(disposable);

            Logger.Log(Level.Information, "_toneController: Ready");
        }

        /// <summary>
        /// The indexer adds the key when it is missing, so this starts tracking the agent with a
        /// not-on-hold value.
        /// </summary>
        private void RemoveOnHoldStatusByAgent()
        {
            if (!string.IsNullOrEmpty(AgentSipAddress))
            {
                mHoldStatus[AgentSipAddress] = false;
            }
        }

        /// <summary>
        /// Acts only on Media changes of participants already in mHoldStatus and reads just the
        /// first media channel. CheckMusicOnHold runs for every such event, even when the hold
        /// value did not change.
        /// </summary>
        private async Task HandleConferenceMcuParticipantPropertyChanged(ParticipantEndpointPropertiesChangedEventArgs<AudioVideoMcuParticipantEndpointProperties> arg)
        {
            var userAtHost = arg.ParticipantEndpoint.Participant.Uri.ToLower();
            if (arg.ChangedPropertyNames.Contains("Media") && mHoldStatus.ContainsKey(userAtHost))
            {
                Logger.Log(this, Level.Information, "[Participant {0} 's Media Channel State is [{1}]", userAtHost, arg.Properties.Media[0].Status);
                var isOnHold = arg.Properties.Media[0].Status == McuMediaChannelStatus.OnHold;
                if (isOnHold != mHoldStatus[userAtHost])
                {
                    mHoldStatus[userAtHost] = isOnHold;
                }

                await CheckMusicOnHold();
            }
        }
        /// <summary>
        /// Watches the agent's call: the agent back-to-back call's second leg when one exists,
        /// otherwise the control leg. Its MCU property changes feed the hold handler without
        /// awaiting it.
        /// </summary>
        private void MonitorAgentCallOnHold()
        {
            if (mConferenceCallSession != null)
            {
                Action<EventHandler<ParticipantEndpointPropertiesChangedEventArgs<AudioVideoMcuParticipantEndpointProperties>>> subscripedParticipantPropertiesChanged;
                Action<EventHandler<ParticipantEndpointPropertiesChangedEventArgs<AudioVideoMcuParticipantEndpointProperties>>> unsubscripedParticipantPropertiesChanged;
                var agentCall = mConferenceCallSession.AgentB2BCall != null ? mConferenceCallSession.AgentB2BCall.Call2 as AudioVideoCall : mConferenceCallSession.ControlCallLeg.AudioVideoCall;

                if (agentCall != null)
                {
                    subscripedParticipantPropertiesChanged = (handler) => agentCall.Conversation.ConferenceSession.AudioVideoMcuSession.ParticipantEndpointPropertiesChanged += handler;
                    unsubscripedParticipantPropertiesChanged = (handler) => agentCall.Conversation.ConferenceSession.AudioVideoMcuSession.ParticipantEndpointPropertiesChanged -= handler;

                    var ParticipantEndpointPropertiesChanged = Observable.Select(
                        Observable.FromEventPattern(subscripedParticipantPropertiesChanged, unsubscripedParticipantPropertiesChanged),
                            (arg) => arg.EventArgs);

                    Action<ParticipantEndpointPropertiesChangedEventArgs<AudioVideoMcuParticipantEndpointProperties>> handlerParticipantPropertiesChanged =
                        (arg) => HandleConferenceMcuParticipantPropertyChanged(arg).LogExceptions();

                    IDisposable onHoldSubscriptionResult = ParticipantEndpointPropertiesChanged.Subscribe(handlerParticipantPropertiesChanged);

                    RegisterDisposable(onHoldSubscriptionResult);
                }
            }
        }

        /// <summary>
        /// The count is of participants not on hold. If any tracked
        /// participant is on hold, the call goes Held and music is requested. Otherwise it goes
        /// Active and music stops. With an empty map, 0 &lt; 0 is false, so the call always goes
        /// Active.
        /// </summary>
        private async Task CheckMusicOnHold()
        {
            var notOnHoldCount = mHoldStatus.Values.Where(p => p.Equals(false)).Count();
            // For example, with only the agent tracked and on hold, 0 < 1 gives HELD, which
            // StartMusicOnHold accepts because it refuses only Connected and ACTIVE.
            if (notOnHoldCount < mHoldStatus.Count)
            {
                CallState = DeviceState.HELD;
                await StartMusicOnHold();
            }
            else
            {
                // ACTIVE is set first, so any later StartMusicOnHold is refused until the state
                // changes again.
                CallState = DeviceState.ACTIVE;
                await StopMusicWithoutWait();
            }
        }

        /// <summary>
        /// Differs from StopMusicOnHold only by passing false as StopMusic's last argument;
        /// OfferToAgent and CheckMusicOnHold use it, and failures are logged.
        /// </summary>
        private async Task StopMusicWithoutWait()
        {
            try
            {
                if (mMusicControllerCallLeg != null && mMusicPlayer != null)
                {
                    await mMusicPlayer.MOHPlayer.StopMusic(CallId, mMusicControllerCallLeg.Flow, false);
                }
                else
                {
                    Logger.Log(this, Level.Warning, "Unable to stop music on hold for conference: [{0}]",
                               mConferenceCallSession.ConferenceId);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        void PrintParticipants()
        {
        }

        /// <summary>
        /// Reapplies the music leg's routing to the caller after a prompt or speech has rewritten
        /// routes; before Answer has added the caller it does nothing.
        /// </summary>
        private async Task ResetAudioRouteForMusicOnHold()
        {
            if (mConferenceCallSession != null && mMusicControllerCallLeg != null && mIncomingBackCallLeg != null)
            {
                await ModifyAudioRouteForCallLeg(mConferenceCallSession, mMusicControllerCallLeg, mIncomingBackCallLeg.FromUri);
            }
        }

        /// <summary>
        /// Ignored once the conference is terminated. Joins raise the listed count, record the
        /// agent's display name, signal the join event with each URI, and set DTMF routes. Leaves
        /// lower the count and may start teardown; any exception is logged.
        /// </summary>
        private async Task HandleConferenceMcuParticipantAttendanceChanged(Object sender, ParticipantEndpointAttendanceChangedEventArgs<AudioVideoMcuParticipantEndpointProperties> arg)
        {
            try
            {
                if (mConferenceCallSession != null && mConferenceCallSession.State != ConferenceState.Terminated)
                {
                    var conv = sender as Conversation;
                    var convUri = conv != null ? conv.Id : "UnknownOrLoggedOff";
                    foreach (var p in arg.Joined)
                    {
                        Logger.Log(Level.Information, "[Mcu] {0} has Joined the Conference Mcu.", p.Key.Participant.Uri);

                        if (p.Key.Participant.RosterVisibility == ConferencingRosterVisibility.Listed)
                        {
                            mConferenceParticipantCount++;
                            Logger.Log(Level.Information, String.Format("participant {0} has joined conversation {1}, count = {2}", p.Key.Participant.UserAtHost, convUri, mConferenceParticipantCount));
                        }
                        else
                        {
                            Logger.Log(Level.Information, String.Format("hidden participant {0} has joined conversation {1}", p.Key.Participant.UserAtHost, convUri));
                        }

                        if (p.Key.Participant.Uri.Equals(AgentSipAddress, StringComparison.InvariantCultureIgnoreCase))
                        {
                            AgentName = p.Key.Participant.DisplayName;
                        }

                        mParticipantJoinedMcuEvent.Signal(p.Key.Participant.Uri);

                        // Runs for every joined participant and can block for about 2.5 seconds in
                        // WaitForRemoteParticipant while the agent is not yet in the MCU.
                        await SetDTMFRoutes();
                    }
                    foreach (var p in arg.Left)
                    {
                        Logger.Log(Level.Information, "[Mcu] {0} has Left the Conference Mcu.", p.Key.Participant.Uri);

                        // Captured before the agent's address is cleared, so the teardown test
                        // below still knows an agent was connected.
                        var bIsAgentSet = !String.IsNullOrEmpty(AgentSipAddress);
                        if (p.Key.Participant.Uri.Equals(AgentSipAddress, StringComparison.InvariantCultureIgnoreCase))
                        {
                            AgentSipAddress = String.Empty;
                        }

                        if (p.Key.Participant.RosterVisibility == ConferencingRosterVisibility.Listed)
                        {
                            mConferenceParticipantCount--;
                            Logger.Log(Level.Information, String.Format("participant {0} has left conversation {1}, count = {2}, is transfer in progress = {3}", p.Key.Participant.UserAtHost, convUri, mConferenceParticipantCount, mConferenceCallSession.IsInvitingParticipant));
                            // Reads as (no agent and count below 1) or (agent set, count at most
                            // 1, no invite in progress). For example, caller plus agent make 2;
                            // the agent leaves, the count drops to 1 and teardown starts unless an
                            // invite is running.
                            if (!bIsAgentSet && mConferenceParticipantCount < 1 ||
                                bIsAgentSet && mConferenceParticipantCount <= 1 && !mConferenceCallSession.IsInvitingParticipant)
                            {
                                await RemoveParticipants();
                            }
                        }
                        else
                        {
                            Logger.Log(Level.Information, String.Format("hidden participant {0} has left conversation {1}", p.Key.Participant.UserAtHost, convUri));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Runs once: the locked check on HANGING_UP and HANGUP makes later calls return. Playback
        /// is stopped, every participant is removed through the control leg, and supervisors are
        /// removed. The finally still sets HANGUP and clears resources if removal fails.
        /// </summary>
        private async Task RemoveParticipants()
        {
            lock (mSync)
            {
                if (CallState == DeviceState.HANGING_UP || CallState == DeviceState.HANGUP)
                {
                    Logger.Log(Level.Warning,
                               "[{0}] - Ignoring remove participants request, call is in an invalid state:[{1}]",
                               CallId, CallState);
                    return;
                }

                CallState = DeviceState.HANGING_UP;
            }

            try
            {
                await StopAudioPlayback();
                await mConferenceCallSession.RemoveAllParticipantsFromConference(
                    mConferenceCallSession.ControlCallLeg);
                // Skipped when participant removal throws; the finally then clears resources
                // without disposing supervisor sessions.
                RemoveSupervisorCallSessions();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning,
                           "[{0}] - Could not remove all participiants from the conference. Error [{1}] -> [{2}]",
                           CallId, ex.Message, ex.TargetSite);
            }
            finally
            {
                CallState = DeviceState.HANGUP;
                ClearDisposableResources();
            }
        }

        /// <summary>
        /// Does nothing until OfferToAgent has set AgentToInvite. It then adds a DTMF-enabled
        /// incoming route from the agent's endpoint to the tone leg, so the agent's keypresses
        /// reach the ToneController too.
        /// </summary>
        private async Task SetDTMFRoutes()
        {
            Logger.Log(Level.Information, "{0} - Waiting for [{1}] to Join Mcu before setting DTMF routes", this, AgentToInvite);
            if ((mToneControllerCallLeg != null) && !String.IsNullOrEmpty(AgentToInvite))
            {

                Logger.Log(Level.Information, "{0} - Setting Audio Route for: {1}", this, AgentToInvite);
                var endpoint = WaitForRemoteParticipant(AgentToInvite);
                if (endpoint != null)
                {
                    Logger.Log(Level.Information, "{0} - Endpoint removed from default mix: {1}", this, endpoint.Participant.Uri);

                    var incoming = new IncomingAudioRoute(endpoint) { IsDtmfEnabled = true, Operation = RouteUpdateOperation.AddRouting };
                    var audioVideoMcuRouting = mToneControllerCallLeg.AudioVideoMcuRouting;

                    var routes = new List<IncomingAudioRoute> { incoming };

                    await audioVideoMcuRouting.UpdateAudioRoutesAsync(routes, null);

                    Logger.Log(Level.Information, "{0} - Audio Route Modified on: {1}", this, endpoint.Participant.Uri);
                }
            }
        }

        /// <summary>
        /// Polls the tone leg's MCU roster up to 10 times, sleeping 250 ms between rounds, so it
        /// blocks its thread for about 2.5 seconds at most. An endpoint matches when its phone URI
        /// contains the value or its URI equals it ignoring case. Exceptions stop the polling, are
        /// logged and give null.
        /// </summary>
        private ParticipantEndpoint WaitForRemoteParticipant(string remoteUri)
        {
            var count = 10;

            var mcuSession = mToneControllerCallLeg.Conversation.ConferenceSession.AudioVideoMcuSession;

            try
            {
                while (count-- > 0)
                {

                    foreach (var endpoint in mcuSession.GetRemoteParticipantEndpoints())
                    {
                        if (endpoint != null)
                        {
                            if (endpoint.Participant.PhoneUri.Contains(remoteUri) ||
                                endpoint.Participant.Uri.Equals(remoteUri, StringComparison.InvariantCultureIgnoreCase))
                            {
                                Logger.Log(Level.Information, "{0} - Found Endpoint Participant in the Mcu: [{1}]", this, endpoint.Participant.Uri);
                                return endpoint;
                            }
                        }
                    }

                    Thread.Sleep(250);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            Logger.Log(Level.Error, "{0} - Failed to retrieve Mcu Endpoint Participant [{1}] after {2} trials", this, remoteUri, count);
            return null;
        }

        /// <summary>
        /// Compares, ignoring case, against the local participant URI of the caller's conversation
        /// in the conference; it is false before Answer has added the caller.
        /// </summary>
        private Boolean IsCustomer(String sipAddress)
        {
            return (mIncomingBackCallLeg != null && mIncomingBackCallLeg.AudioVideoCall != null && mIncomingBackCallLeg.AudioVideoCall.Conversation.LocalParticipant.Uri.ToLower() == sipAddress.ToLower());
        }

        /// <summary>
        /// Stops music (waiting for it) and any current playback, routes audio to the target,
        /// pauses 200 ms, plays the files, then restores the music route and Both routing.
        /// mPlayingAudio covers only the playback window, and music is requested again afterwards,
        /// which StartMusicOnHold refuses in Connected or ACTIVE.
        /// </summary>
        private async Task StartAudioPlayback(List<String> sourceFiles, AudioPlaybackChannel target, bool ringing, Boolean bargeIn)
        {
            if (mConferenceCallSession != null)
            {
                await StopMusicOnHold();
                await StopAudioPlayback();

                try
                {
                    mPlayingAudio = true;

                    await SetCallLeg(target);

                    await Task.Delay(200);

                    await mConferenceCallSession.ControlCallLeg.StartAudioPlayback(sourceFiles, target, bargeIn);

                    await ResetAudioRouteForMusicOnHold();
                    await SetCallLeg(AudioPlaybackChannel.Both);
                }
                finally
                {
                    mPlayingAudio = false;
                }

                await StartMusicOnHold();
            }
        }

        /// <summary>
        /// Plays the ringing file to the caller over and over while the offer flag stays set; a
        /// playback exception ends the loop after a warning.
        /// </summary>
        private async Task StartRingingPlayback(Languages language)
        {
            while (mOfferingToAgent)
            {
                try
                {
                    var files = new List<string>() { GetRingingToneFilePath(language, Settings.Default.DefaultRingingFile) };
                    await StartAudioPlayback(files, AudioPlaybackChannel.AChannel, true, false);
                }
                catch (Exception)
                {
                    Logger.Log(Level.Warning, "[{0}] - Unable to play ringing file: [{1}]", CallId,
                               Settings.Default.DefaultRingingFile);
                    break;
                }
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Under the lock, disposes every registered subscription, empties the list, then disposes
        /// the conference and sets the field to null, turning the null-checking methods into
        /// no-ops.
        /// </summary>
        private void ClearDisposableResources()
        {
            lock (mSync)
            {
                mDisposables.ForEach(a => a.Dispose());
                mDisposables.Clear();

                if (mConferenceCallSession != null)
                {
                    mConferenceCallSession.Dispose();
                    mConferenceCallSession = null;
                }
            }
        }
        /// <summary>
        /// Disposes each supervisor's state subscription and session, then empties the list.
        /// </summary>
        private void RemoveSupervisorCallSessions()
        {
            if (mSupervisorCallSessions != null)
            {
                foreach (var supervisorCallSession in mSupervisorCallSessions)
                {
                    if (supervisorCallSession.SupervisorB2BCallStateDisposable != null) supervisorCallSession.SupervisorB2BCallStateDisposable.Dispose();
                    supervisorCallSession.Dispose();
                }
                mSupervisorCallSessions.Clear();
            }
            Logger.Log(Level.Information, "[{0}] - Removed all supervisor call sessions", CallId);
        }
        #endregion
    }
}
