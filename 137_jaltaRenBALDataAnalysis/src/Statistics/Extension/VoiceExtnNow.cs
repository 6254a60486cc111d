using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.CallControl.Events;
using jaltaRen.Realtime;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{
    /// <summary>
    /// Live state for a voice extension: its in-service rule, its clock, state crediting, and
    /// recovery after failover.
    /// </summary>
    public class VoiceExtnNow : ExtnNow
    {
        public VoiceExtnNow(VoiceExtn extn) : base(extn)
        {
            // Keeps DND changes on the extension reflected in this live state.
            extn.OnVoiceExtnIsDNDChanged += DeviceDNDChanged;
        }

        public bool OnFailover { get; protected set; }

        /// <summary>
        /// A logged-in hotdesking agent puts the extension in service, but only for voice
        /// media-server agents on extensions without ring groups.
        /// </summary>
        public override bool InService
        {
            get
            {
                VoiceExtn extn = Device as VoiceExtn;
                if (extn == null || extn.AssocAgent == null)
                    return base.InService;

                // Only do this check for AGN. 
                // 800107 - but not if it uses ring groups
                if (!(extn.AssocAgent.MediaServer is VoiceMediaServer))
                    return base.InService;
                if (extn.RingGroups.Count > 0)
                    return base.InService;

                return (extn.AssocAgent != null &&
                       extn.AssocAgent.IsHotdesking &&
                       extn.AssocAgent.LoggedIn) ||
                       base.InService;
                
            }
        }

        /// <summary>
        /// The extension's own MiTAI time is used when it has received no ACD call or is a
        /// ring-group extension. Otherwise, or when that time is unset (MinValue), the base clock
        /// is used.
        /// </summary>
        public override DateTime CurrentTime
        {
            get
            {
                DateTime mitaiTime = DateTime.MinValue;

                VoiceExtn extn = Device as VoiceExtn;
                if (extn != null)
                {
                    if (!extn.HasReceivedACD || extn.IsRingGroupExtn) //--checking ring group type
                    {
                        mitaiTime = extn.MitaiTime;
                    }
                }

                // Return the current utility clock time
                if (mitaiTime.Equals(DateTime.MinValue))
                    mitaiTime = base.CurrentTime;

                return mitaiTime;
            }
        }

        /// <summary>
        /// Only for extensions with ring groups, states other than None and LoggedOut are dropped
        /// while the extension is not in service.
        /// </summary>
        public override void CreditState(AgentStates state, DateTime time, AgentStates overridingState = AgentStates.Unknown)
        {
            VoiceExtn extn = Device as VoiceExtn;
            if (extn == null)
            {
                return;
            }

            // Agent not in service for the given extension.
            // 800107 -  but not if it uses ring groups
            if (extn.RingGroups.Count > 0 &&        // but not if no ring groups
                !InService &&
                !state.Equals(AgentStates.None) && // but not in as a None state
                !state.Equals(AgentStates.LoggedOut))    // nor as LoggedOut (crediting for logged in agent that is not in service will give an unavailable state)
            {
                return;
            }

            // While listening, Unavailable and NotPresent are credited as Idle, because no state
            // event arrives when the redirect ends and the extension would otherwise stay Not
            // Present.
            if ((Device as VoiceExtn).IsListening)
            {
                if (state == AgentStates.Unavailable || state == AgentStates.NotPresent)
                {
                    // The reason for this check is because BCM doesn't sent a state event when it
                    // UNREDIRECTS from an extension, so we need to force it back to Idle, else the
                    // extension remains in Not Present state when the user is (potentially) back at
                    // his desk and has ended his silent monitor call with someone else.
                    Logger.Log(Level.Detail, String.Format("VoiceExtnNow.CreditState Extension [{0}] is silent monitoring. Setting state to credit from [{1}] to Idle.", Device.ID, state));

                    state = AgentStates.Idle;
                }
            }

            // The base call must come first, because ExtnStateChanged reads PreviousState and
            // PreviousStateStartTime as updated by it.
            base.CreditState(state, time, overridingState);

            ((VoiceExtn)Device).ExtnStateChanged(PreviousState, PreviousStateStartTime, state, time);
        }

        /// <summary>
        /// Counters are cleared, but the available state and event state survive the reset because
        /// they carry on past midnight.
        /// </summary>
        public override void ResetStats()
        {
            // Save to apply after reset
            AgentAvailableState availableState = AvailableState;
            AgentStates eventState = EventState;

            base.ResetStats();

            // Restore the agent state, since that carries on past midnight
            AvailableState = availableState;
            EventState = eventState;

            Dirty = true;
        }

        #region Recovery

        /// <summary>
        /// Restores the live counters saved before failover. The durations are stored as TimeSpans
        /// and cut to whole seconds, so 12.9 s becomes 12.
        /// </summary>
        public override void RecoverState(ExtensionNowData data)
        {
            base.RecoverState(data);

            BaseExtension = data.BaseExtension;
            FirstContactReceived = data.FirstContactReceived;
            LastEventReceived = data.LastEventReceived;
            NotPresentTime = (int)data.NotPresentTime.TotalSeconds;
            Occupancy = (int)data.Occupancy.TotalSeconds;
            OnFailover = data.OnFailover;
            ShortACDCount = data.ShortACDCount;
            UnavailablePercent = data.UnavailablePercent;

            Dirty = true;
        }

        /// <summary>
        /// A saved None state keeps what is already in memory and returns before any field is
        /// overwritten.
        /// </summary>
        public void RecoverState(ExtensionStateData data)
        {
            var voiceExtn = Device as VoiceExtn;
            if (voiceExtn != null)
            {
                if ((AgentStates)data.EventState == AgentStates.None)
                {
                    // If state is none, use data that's already in memory
                    return;
                }

                base.RecoverState(data);

                ANI = data.ANI;
                DNIS = data.DNIS;
                DTMF = data.DTMF;
                ExecutingActivityName = data.ExecutingActivityName;
                ExecutingCallflowName = data.ExecutingCallflowName;
                HuntGroupDialable = data.HuntGroupDialable;
                PhoneDisplay = data.PhoneDisplay;
                PhoneState = data.PhoneState;
                Redirection = data.Redirection;

                if (Device is VoiceExtn)
                {
                    var extn = Device as VoiceExtn;
                    ExtensionStateData extensionStateData = data;
                    // One reason-code key is looked up both as an MKB code and as a DND code, so
                    // the type of the device found decides which flag is set.
                    var mkbCode = Device.DeviceManager.GetDeviceByPkey(extensionStateData.ReasonCodeIfMakeBusyOrDnd) as MKBCode;
                    extn.IsMKB = mkbCode != null;
                    extn.MKBCode = mkbCode;

                    var dndCode = Device.DeviceManager.GetDeviceByPkey(extensionStateData.ReasonCodeIfMakeBusyOrDnd) as DNDCode;
                    extn.IsDND = dndCode != null;
                    extn.DNDCode = dndCode;
                }

                if (!string.IsNullOrEmpty(data.GlobalCallID))
                {
                    // GlobalCallID is split on ';'. The first part creates the ID object, and the
                    // second and third parts set the primary and secondary IDs.
                    string[] idArray = data.GlobalCallID.Split(new char[] { ';' });
                    for (int i = 0; i < idArray.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(idArray[i]))
                        {
                            if (i == 0)
                            {
                                voiceExtn.LastGlobalCallId = new MiTAIGlobalCallId(idArray[i], string.Empty, string.Empty);
                            }

                            if (i == 1)
                            {
                                // If the first part is empty, no ID object is created here, and
                                // the earlier LastGlobalCallId is the one updated.
                                voiceExtn.LastGlobalCallId.PrimaryGlobalCallId = idArray[i];
                            }

                            if (i == 2)
                            {
                                voiceExtn.LastGlobalCallId.SecondaryGlobalCallId = idArray[i];
                            }
                        }
                    }
                }

                Dirty = true;
            }
        }
        #endregion
    }
}
