using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Linq;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis.Event;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    /// <summary>
    /// Holds the current state of a call-specific conversation.
    /// Contains all the information required to create a new EF tombstone.
    /// </summary>
    public abstract class ConversationDetailSegment
    {
        /// <summary>
        /// Mark the conversation as completed.
        /// </summary>
        /// <param name="data"></param>
        public abstract void Close(CallEventData data);

        /// <summary>
        /// Get any new information from the call that hasn't been added.
        /// </summary>
        /// <param name="data"></param>
        public abstract void UpdateDetails(CallEventData data);

        #region Methods

        /// <summary>
        /// Return whether the event that was passed in is a duplicate of what the details object would expect to see next.
        /// There are some call scenerios where calls are passed up by multiple media, in which case any subsequent calls
        /// are duplicates, and should not be recorded.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public abstract bool IsDuplicate(CallEventData data);

        /// <summary>
        /// Link the previous conversation to the current one.
        /// </summary>
        /// <param name="segment"></param>
        public abstract void Link(ConversationDetailSegment segment);

        /// <summary>
        /// A null startData leaves every field unset except IsClassificationCode. A non-null
        /// startData must carry Media, because its PKey is read without a check.
        /// </summary>
        protected ConversationDetailSegment(CallEventData startData, ConvMetadata conv, ConversationDetailSegment previousSegment)
        {
            if (startData != null)
            {
                Conversation = conv;
                EventData = startData;
                PreviousSegment = previousSegment;

                // The event is stamped with this segment's UniqueId here, and again whenever
                // UniqueId is assigned.
                startData.SegmentId = UniqueId;

                // All three times start at the event time, so a segment that is never updated has
                // zero duration.
                ConvEndTime = startData.EventTime;

                SegmentStartTime = startData.EventTime;
                SegmentEndTime = startData.EventTime;

                Media = startData.Media.PKey;

                // If this isn't the first call in the chain, use the original values anyways.
                if (previousSegment != null)
                {
                    // Caller and dialled-party fields carry over from the previous segment so
                    // every segment in a chain reports the same origin.
                    ConvStartTime = previousSegment.ConvStartTime;
                    FromName = previousSegment.FromName;
                    FromAddress = previousSegment.FromAddress;
                    ToName = previousSegment.ToName;
                    ToId = previousSegment.ToId;
                    OriginatingParty = previousSegment.OriginatingParty;
                    OriginatingId = previousSegment.OriginatingId;
                }
                else
                {
                    // CiscoPGW conversation has a has a TimeCreated of MinValue for CALL_STATE_READY, we do not
                    // want to update the Conv start Time so ConvStartTime will be equal to the time of last state change to
                    // PGW Ready
                    if (conv.IsRealTime == false && conv.TimeCreated == DateTime.MinValue)
                    {
                        ConvStartTime = conv.TimeOfLastStateChange;
                    }
                    else
                    {
                        ConvStartTime = conv.TimeCreated;
                    }

                    // Commas are stripped from names and addresses so they do not break the CSV
                    // report columns.
                    FromName = GetEscapedCommaString(conv.GetData("FromName"));
                    FromAddress = GetEscapedCommaString(conv.GetData("FromAddress"));
                    OriginatingParty = GetEscapedCommaString(conv.GetData("ToAddress"));
                    OriginatingId = TryGetDevicePkey(OriginatingParty, conv);
                }

                // Switch from checking for PBX Data to CBM PFProcessInboundEvent
                if (string.IsNullOrEmpty(FromName))
                {
                    // Fallbacks run even for chained segments, filling any value that is still
                    // empty.
                    FromName = GetEscapedCommaString(conv.GetData("PFCALLERNAME"));
                }
                if (string.IsNullOrEmpty(FromAddress))
                {
                    string ani = conv.GetData("PFANI");

                    // There are two important conditions where we are attempting to fill out From Address by querying the conv.GetData("PFANI")
                    // 1) For Agent Logins it is advantageous to use the Employee Primary Key DN or the extn dn (same thing) 
                    //    as the From in our conversation record.
                    // 2) For inbound calls that from nbr routed legs where the CBM Event "PF From Address" was set to the 
                    //    raw ani instead of the ACD.From address the "PFANI" will exist as well.
                    //    (In CallFlow the original call legs that made this outbound call start their route tag with "From Nbr:"
                    if (string.IsNullOrEmpty(ani))
                    {
                        // Without PFANI, the raw FromAddress is used. Unlike the earlier path, it
                        // is not comma-stripped here.
                        ani = conv.GetData("FromAddress");
                    }
                    FromAddress = ani;
                }

                // Switch from checking for PBX Data to CBM PFProcessInboundEvent
                if (string.IsNullOrEmpty(OriginatingParty))
                {
                    OriginatingParty = conv.GetData("PFDNIS");
                    OriginatingId = TryGetDevicePkey(OriginatingParty, conv);

                }
            }
            // This runs even when startData is null; Conversation is then null and the result is
            // false.
            IsClassificationCode = IsClassCode();
        }

        /// <summary>
        /// Flags the call as an Inbound Classification Code
        /// </summary>
        /// <returns></returns>
        bool IsClassCode()
        {
            // This is a classification code only when the conversation's latest event is a
            // DeviceFieldChanged whose secondary device is an AccCode flagged as a classification
            // code.
            ConvEvent lastPGWEvent = Conversation != null ? Conversation.CurrentEvent : null;
            if (lastPGWEvent != null
                && lastPGWEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.DeviceFieldChanged
                && lastPGWEvent.SecondaryDevice != null
                && lastPGWEvent.SecondaryDevice is AccCode
                && (lastPGWEvent.SecondaryDevice as AccCode).IsClassificationCode)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Attempts to find a Device in the device manager with the specified SIP endpoint.
        /// If it finds it, it returns the Pkey.  Otherwise it returns an empty key.
        /// </summary>
        /// <param name="dialable"></param>
        /// <param name="conv"></param>
        /// <returns></returns>
        static Guid TryGetDevicePkey(string dialable, ConvMetadata conv)
        {
            if (!string.IsNullOrEmpty(dialable))
            {
                Device device = conv.MyDeviceMgr.GetDeviceBySipEndpoint(dialable);
                // A media server match is not a party to the call, so Guid.Empty is returned
                // instead.
                if (device != null && !(device is MediaServer))
                {
                    return device.PKey;
                }
            }
            return Guid.Empty;
        }

        /// <summary>
        /// CDR-552/CDR-547 Remove any comma from the From Name in the CDR 
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        protected string GetEscapedCommaString(string inputString)
        {
            if (!string.IsNullOrEmpty(inputString) && (inputString.Contains(",")))
            {
                 //Create Report CSV with multiple values and Comma-Correction
                 inputString = inputString.Replace(",", "");
            }

            return inputString;
        }

        /// <summary>
        /// Sets the last time in data.
        /// </summary>
        /// <param name="data"></param>
        public virtual void EndConversation(CallEventData data)
        {
            //This gets overriden by child classes.
            ConvEndTime = data.EventTime;
        }

        /// <summary>
        /// Set Queue information for the AccountCode.
        /// CDR-299 - Set the LastMetCallQueue to the AccountCode at the end of the 
        /// Conversation.
        /// </summary>
        /// <param name="queue">Queue that will be set for the Account Code</param>
        /// <returns>NONE</returns>
        public void SetQueueForAccountCode(Queue queue)
        {
            if (queue != null)
            {
                CurrentQueueKey = queue.PKey;
                CurrentQueueReporting = queue.ID;
            }
        }

        /// <summary>
        /// Stamp the Note with the segment start time.
        /// Set the segment start end end times to the first Answer start time and on-hold stop time.
        /// </summary>
        /// <param name="firstAns"></param>
        /// <param name="lastHangUp"></param>
        public void SetClassificationStartAndEnd(ConversationDetailSegment firstAns, ConversationDetailSegment lastHangUp)
        {
            // Setting NOTE to a properly formatted date.
            this.Note = SegmentStartTime.ToString(Properties.Settings.Default.CDR_ClassCode_NoteTimeStampFormat);
            if(firstAns != null)
            {
                this.SegmentStartTime = firstAns.SegmentStartTime;
            }
            if(lastHangUp != null)
            {
                // The end takes lastHangUp's start time, not its end time.
                this.SegmentEndTime = lastHangUp.SegmentStartTime;
            }
        }

        #endregion

        #region Properties

        public ConvMetadata Conversation   { get; set; }
        public CallEventData  EventData     { get; set; }
        private long mUniqueId;
        public long           UniqueId
        {
            get
            {
                return mUniqueId;
            }
            set
            {
                mUniqueId = value;
                if (EventData != null)
                {
                    EventData.SegmentId = value;
                }
            }
        }
        public string ConvId { get; protected set; }
        public CallType ConvType { get; set; }

        protected Disposition mSegmentDisposition;
        public Disposition SegmentDisposition
        {
            get
            {
                return mSegmentDisposition;
            }
            set
            {
                mSegmentDisposition = value;
            }
        }

        public DateTime       ConvStartTime { get; protected set; }
        public DateTime       ConvEndTime   { get; protected set; }

        public DateTime SegmentStartTime { get; protected set; }
        public DateTime SegmentEndTime { get; protected set; }
        public Guid   Media { get; protected set; }

        public string FromName      { get; protected set; }
        public string FromAddress   { get; protected set; }
        public string ToName        { get; protected set; }
        public Guid   ToId          { get; protected set; }
        public Guid   OriginatingId { get; protected set; }
        public string OriginatingParty { get; protected set; }
        public Guid   AnsweringId   { get; protected set; }
        public string AnsweringParty { get; protected set; }
        public Guid   AccountCodePkey { get; protected set; }
        public string AccountCodeReporting { get; protected set; }
        public string Note { get; protected set; }
        public ConversationDetailSegment PreviousSegment { get; protected set; }
        public string GlobalCallIds { get; protected set; }

        public Guid CurrentQueueKey { get; set; }
        public string CurrentQueueReporting { get; set; }

        public bool IsClassificationCode { get; private set; }

        #endregion
    }
}
