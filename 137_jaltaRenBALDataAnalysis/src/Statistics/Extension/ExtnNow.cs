/*
 * Keeps one extension's live statistics on top of DeviceNowData: display strings such as phone
 * display and phone state, external call counts and durations, not-present time and DND time as a
 * percentage. CreditConversation adds external ACD, non-ACD and outbound figures from a linked
 * conversation, and UpdateNotPresentTime accumulates not-present spans. The ForceState helpers
 * move the event state into or out of DND and call forwarding while no configured agent is logged
 * in. The string setters and the credit code set Dirty, and ResetStats zeroes the counters.
 */
using System;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{
    public class ExtnNow : DeviceNowData
    {
        string m_executingCallflowName;
        string m_executingActivityName;
        string m_phoneDisplay;
        string m_phoneState;
        string m_huntGroupDialable;
        string m_ani;
        string m_dtmf;
        string m_redirection;
        string m_dnis;
        int m_unavailablepercent;

        /// <summary>
        /// The base extension if this agent is logged he uses base other wise
        /// it stores the value that he logged in and should have 0 forever
        /// if he is a base everytime.
        /// </summary>
        public string BaseExtension { get; set; }
        /// <summary>
        /// The extension object that is representing his state
        /// </summary>
        public Extn MyExtn { get; protected set; }

        /// <summary>
        /// NotPresentStartTime is DateTime.MinValue while no not-present span is open.
        /// NotPresentTime is the total of closed spans in whole seconds.
        /// </summary>
        public DateTime NotPresentStartTime { get; protected set; }
        public int NotPresentTime { get; protected set; }

        /// <summary>
        /// Each string setter from here to DNIS stores the value and sets Dirty.
        /// </summary>
        public string ExecutingCallflowName
        {
            get { return m_executingCallflowName; }
            set
            {
                m_executingCallflowName = value;
                Dirty = true;
            }
        }

        public string ExecutingActivityName
        {
            get { return m_executingActivityName; }
            set
            {
                m_executingActivityName = value;
                Dirty = true;
            }
        }

        public string PhoneDisplay
        {
            get { return m_phoneDisplay; }
            set
            {
                m_phoneDisplay = value;
                Dirty = true;
            }
        }

        public string PhoneState
        {
            get { return m_phoneState; }
            set
            {
                m_phoneState = value;
                Dirty = true;
            }
        }

        public string HuntGroupDialable
        {
            get { return m_huntGroupDialable; }
            set
            {
                m_huntGroupDialable = value;
                Dirty = true;
            }
        }

        public string ANI
        {
            get { return m_ani; }
            set
            {
                m_ani = value;
                Dirty = true;
            }
        }

        public string DTMF
        {
            get { return m_dtmf; }
            set
            {
                m_dtmf = value;
                Dirty = true;
            }
        }

        public string Redirection
        {
            get { return m_redirection; }
            set
            {
                m_redirection = value;
                Dirty = true;
            }
        }

        public string DNIS
        {
            get { return m_dnis; }
            set
            {
                m_dnis = value;
                Dirty = true;
            }
        }
        
        /// <summary>
        /// Each read recomputes the value from the first and last event times, so a value set
        /// directly is replaced at the next read. The setter does not set Dirty.
        /// </summary>
        public int UnavailablePercent
        {
            get
            {
                UpdateUnavailablePercent();
                return m_unavailablepercent;
            }
            set { m_unavailablepercent = value; }
        }

        /// <summary>
        /// Talking time divided by Talking count, through GetSafeAverage.
        /// </summary>
        public int AvgHandleTime
        {
            get { return GetSafeAverage(GetTimeForState(AgentStates.Talking), GetCountsForState(AgentStates.Talking)); }
        }

        /// <summary>
        /// External-domain figures for the live view. They are plain auto-properties, so setting
        /// them does not mark Dirty; CreditConversation sets Dirty itself.
        /// </summary>
        public int ExternalACDCount { get; set; }
        public int ExternalACDDuration { get; set; }
        public int ExternalNonACDCount { get; set; }
        public int ExternalNonACDDuration { get; set; }
        public int ExternalOutboundCount { get; set; }
        public int ExternalOutboundDuration { get; set; }

        /// <summary>
        /// NotPresentStartTime starts at MinValue so that the first UpdateNotPresentTime call with
        /// shouldUpdateStartTime true opens a span.
        /// </summary>
        public ExtnNow(Extn extn) : base(extn, DataTypes.ExtensionNow)
        {
            BaseExtension = string.Empty;
            MyExtn = extn;

            NotPresentStartTime = DateTime.MinValue;
        }

        /// <summary>
        /// Clears the extension counters after the base reset and marks the record Dirty. Both
        /// event times are reset to MinValue, so the next read of UnavailablePercent also gives 0.
        /// </summary>
        public override void ResetStats()
        {
            base.ResetStats();

            ShortACDCount = 0;
            NotPresentTime = 0;
            LastEventReceived = DateTime.MinValue;
            FirstEventReceived = DateTime.MinValue;
            UnavailablePercent = 0; 
            ExternalACDCount = 0;
            ExternalACDDuration = 0;
            ExternalOutboundCount = 0;
            ExternalOutboundDuration = 0;
            ExternalNonACDCount = 0;
            ExternalNonACDDuration = 0; 
            Dirty = true;
        }
        /// <summary>
        /// Keeps only external-domain figures and the short-ACD count; internal segments are
        /// examined but not added. Dirty is set whenever the conversation is ACD or non-ACD for the
        /// device, even if no segment counted, but for outbound only when the domain is External.
        /// </summary>
        public void CreditConversation(ConvMetadata call)
        {
            Queue queue = call.GetQueueForDevice(Device);

            System.Collections.Generic.List<CallSegmentInfo> segments;
            if (call.IsACDConvForDevice(Device, out segments))
            {
                foreach (CallSegmentInfo segment in segments)
                {
                    // Uses the same rule as the interval ACD credit: on Legacy nodes a segment
                    // needs positive acdTime.
                    if (segment.isAcd == true && (segment.acdTime > 0 || Device.MediaServer.NodeType != jaltaRen.BAL.NodeTypes.Legacy))
                    {
                        // A segment shorter than the queue's ShortACDTalk counts as short. With a
                        // threshold of 10, an acdTime of 7 adds one and an acdTime of 10 does not.
                        // With no queue, nothing counts as short.
                        if (queue != null && segment.acdTime < queue.ShortACDTalk)
                        {
                            ShortACDCount++;
                        }
                        if (segment.domain == CallControl.Events.DeviceDomain.External)
                        {
                            ExternalACDCount++;
                            ExternalACDDuration += segment.acdTime;
                        }
                    }
                }
                Dirty = true;
            }
            
            if (call.IsNonACDConvForDevice(Device, out segments))
            {
                foreach (CallSegmentInfo segment in segments)
                {
                    if (segment.nonAcdTime > 0)
                    {
                        if (segment.domain == CallControl.Events.DeviceDomain.External)
                        {
                            ExternalNonACDCount++;
                            ExternalNonACDDuration += segment.nonAcdTime;
                        }
                    }
                }
                Dirty = true;
            }

            int outboundDurationSec = 0;
            CallControl.Events.DeviceDomain outboundDomain = CallControl.Events.DeviceDomain.External;
            if (call.IsOutboundCallForDevice(Device, out outboundDurationSec, out outboundDomain))
            {
                if (outboundDomain == CallControl.Events.DeviceDomain.External)
                {
                    ExternalOutboundCount++;
                    ExternalOutboundDuration += outboundDurationSec;
                    Dirty = true;
                }
            }
        }

        /// <summary>
        /// Returns null when no extension object is attached.
        /// </summary>
        protected override ConvMetadata GetCurrentLinkedCall()
        {
            if (MyExtn != null)
            {
                return MyExtn.GetLinkedCall();
            }
            return null;
        }

        protected override Queue GetCurrentQueue()
        {
            if (MyExtn != null)
            {
                return MyExtn.GetCurrentQueue();
            }
            return null;
        }

        protected override Extn GetDeviceAsExtn()
        {
            return MyExtn;
        }

        /// <summary>
        /// Uses the current queue's ShortACDTalk, or 0 when the extension has no current queue.
        /// </summary>
        protected override int GetShortCallThreshold()
        {
            int queueThreshold = 0;
            Queue queue = GetCurrentQueue();
            if (queue != null)
            {
                queueThreshold = queue.ShortACDTalk;
            }
            return queueThreshold;
        }

        /// <summary>
        /// With shouldUpdateStartTime true, opens a span if none is open; later opens keep the
        /// first start. With false, closes an open span, adds its whole seconds and resets the
        /// start to MinValue. For example, a span opened at 10:00:00 and closed at 10:02:30 adds
        /// 150. Closing with no open span does nothing.
        /// </summary>
        public void UpdateNotPresentTime(DateTime time, bool shouldUpdateStartTime = true)
        {
            if (shouldUpdateStartTime && NotPresentStartTime == DateTime.MinValue)
            {
                NotPresentStartTime = time;
            }

            if (!shouldUpdateStartTime && NotPresentStartTime != DateTime.MinValue)
            {
                // Both times are converted to UTC before subtracting, and the int cast drops
                // fractional seconds.
                NotPresentTime += (int)(time.ToUniversalTime() - NotPresentStartTime.ToUniversalTime()).TotalSeconds;
                NotPresentStartTime = DateTime.MinValue;
                Dirty = true;
            }
        }

        /// <summary>
        /// Expresses DNDDuration as a percentage of the rounded seconds between the first and last
        /// events, truncated to an int. A DNDDuration of 150 over a 600-second span gives 25. A
        /// missing event time, or equal first and last times, gives 0.
        /// </summary>
        protected void UpdateUnavailablePercent()
        {
            if (FirstEventReceived != DateTime.MinValue && LastEventReceived != DateTime.MinValue &&
                LastEventReceived != FirstEventReceived)
            {

                double totaldur = System.Math.Round((LastEventReceived - FirstEventReceived).TotalSeconds);
                UnavailablePercent = totaldur > 0 ? (int)((DNDDuration * 100) / totaldur) : 0;
            }
            else
            {
                UnavailablePercent = 0;
            }
        }

        /// <summary>
        /// Ignored while a configured agent is logged in. Otherwise it stores the forwarding flag
        /// and re-evaluates the state. The destination is kept only while forwarding is on, so
        /// turning forwarding off sets it to null.
        /// </summary>
        public void CreditCallForwarding(bool isForward, string forwardDestination)
        {
            Extn extn = MyExtn;
            if (extn != null && !extn.HasConfiguredAgentLoggedIn)
            {
                extn.IsCallForwardingEnabled = isForward;
                extn.CallForwardingDestination = extn.IsCallForwardingEnabled
                    ? forwardDestination
                    : null;
                ForceStateForCallForwarding();
            }
        }

        /// <summary>
        /// The forwarding check reads EventState after the DND check may have forced it, so this
        /// order matters when both DND and forwarding are on.
        /// </summary>
        protected override void ForceStateForExtensionSpecific()
        {
            ForceStateForDND();
            ForceStateForCallForwarding();
        }

        /// <summary>
        /// Moves Available or Unknown into CallForwarding when forwarding is on, and CallForwarding
        /// back to Available when it is off. Other states are left alone, as are extensions with a
        /// configured agent logged in.
        /// </summary>
        protected void ForceStateForCallForwarding()
        {
            Extn extn = MyExtn;
            if (extn != null && !extn.HasConfiguredAgentLoggedIn)
            {
                if (extn.IsCallForwardingEnabled)
                {
                    if (EventState == AgentStates.Available || EventState == AgentStates.Unknown)
                    {
                        ForceState(AgentStates.CallForwarding);
                    }
                }
                else
                {
                    if (!extn.IsCallForwardingEnabled && EventState
                        == AgentStates.CallForwarding)
                    {
                        ForceState(AgentStates.Available);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern for DND, reading Device rather than MyExtn. While DND is on, it
        /// also copies a non-null DND code and non-empty user notes into the reason and notes
        /// fields when they differ; otherwise the previous values stay.
        /// </summary>
        void ForceStateForDND()
        {
            Extn extn = Device as Extn;
            if (extn != null && !extn.HasConfiguredAgentLoggedIn)
            {
                if (extn.IsDND)
                {
                    if (EventState == AgentStates.Available || EventState == AgentStates.Unknown)
                    {
                        ForceState(AgentStates.DND);
                    }
                    if (IfDNDThisIsTheReason != extn.DNDCode && extn.DNDCode != null)
                    {
                        IfDNDThisIsTheReason = extn.DNDCode;
                    }
                    if (IfDNDThisIsTheNotes != extn.UserNotes && !string.IsNullOrEmpty(extn.UserNotes))
                    {
                        IfDNDThisIsTheNotes = extn.UserNotes;
                    }
                }
                else if (extn.IsDND == false && EventState == AgentStates.DND)
                {
                    ForceState(AgentStates.Available);
                }
            }
        }
        
        
        /// <summary>
        /// Returns the make-busy code and its start only while the device is an Extn in make-busy.
        /// Otherwise it returns null with the start at MinValue.
        /// </summary>
        protected override MKBCode GetMkBusyCode(Device device, out DateTime makeBusyStart)
        {
            MKBCode makeBusyCode = null;
            makeBusyStart = DateTime.MinValue;
            Extn extn = device as Extn;
            if (extn != null && extn.IsMKB)
            {
                makeBusyCode = extn.MKBCode;
                makeBusyStart = extn.MKBStart;
            }
            return makeBusyCode;
        }
        
        /// <summary>
        /// Returns the DND code and its start only while the device is an Extn in DND. Otherwise it
        /// returns null with the start at MinValue.
        /// </summary>
        protected override DNDCode GetDNDCode(Device device, out DateTime dndStart)
        {
            Extn extn = device as Extn;
            dndStart = DateTime.MinValue;
            if (extn != null && extn.IsDND)
            {
                dndStart = extn.DNDStart;
                return extn.DNDCode;
            }
            return null;
        }

        /// <summary>
        /// Reads MyExtn rather than the device argument. Returns an empty string when MyExtn is
        /// absent or not in DND.
        /// </summary>
        protected override string GetDNDNotes(Device device)
        {
            string notes = string.Empty;
            if (MyExtn != null && MyExtn.IsDND)
            {
                notes = MyExtn.UserNotes;
            }
            return notes;
        }

        
    }
}
