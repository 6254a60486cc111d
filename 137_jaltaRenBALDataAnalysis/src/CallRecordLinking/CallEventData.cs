using Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    /// <summary>
    /// All information tracked associated with an event.
    /// This is parsed from a RawMessage
    /// </summary>
    public abstract class CallEventData
    {
        #region Constructors

        protected CallEventData()
        {
            Media = null;
            BaseEvent = null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Allow the event to update the list of participants on the conversation.
        /// </summary>
        /// <param name="callParticipants">The conversation's participant list</param>
        /// <param name="metaDataInfo"></param>
        public virtual void UpdateCallParticipants(IDictionary<Guid, string> callParticipants, ConvMetadata metaDataInfo)
        {
            // Rightly or wrongly, assume UpdateConversation will be called before any other methods on CallEventData.
            Device device = GetParticipantDevice();
            // Joined events add the participant device. Left events remove it. The secondary
            // device is considered only when a participant device exists.
            if (device != null)
            {
                if (IsParticipantJoinedEvent)
                {
                    if (!callParticipants.ContainsKey(device.PKey))
                    {
                        AddCallParticipants(callParticipants, device, metaDataInfo);
                    }
                }
                else if (IsParticipantLeftEvent)
                {
                    callParticipants.Remove(device.PKey);
                    // ACE Call trace
                    Level logLevel = Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Trace : Level.Debug;
                    if (Logger.ShouldLog(logLevel))
                        Logger.Log(logLevel, "LinkerTrace UpdateCallParticipants Remove {0} - Count {1} - {2}", device.ID, callParticipants.Count, metaDataInfo);
                }

                if (ShouldAddSecondaryDevice)
                {
                    device = GetSecondaryDevice();
                    if (device != null && !callParticipants.ContainsKey(device.PKey))
                    {
                        AddCallParticipants(callParticipants, device, metaDataInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Add a supplemental piece of information to the event.
        /// </summary>
        /// <param name="detail">The data to add</param>
        public void AddDetail(CallEventDetail detail)
        {
            // When a detail of the same name already exists, the new value is ignored and only
            // the existing value remains in Details.
            CallEventDetail existingDetail = details.FirstOrDefault(x => x.DetailName == detail.DetailName);
            if (existingDetail != null)
            {
                Logger.Log(Level.Warning, loggingToken, "Call event already has {0} value of '{1}'; will ignore new value of '{2}'", detail.DetailName, existingDetail.Value, detail.Value);
                return;
            }

            details.Add(detail);
        }

        /// <summary>
        /// Returns true if the device and supplemental call id associated with this event match the supplied
        /// device and callId
        /// </summary>
        /// <param name="dn">The device to check</param>
        /// <param name="targetCallId">The call id</param>
        /// <returns>True if the device and call Id match.</returns>
        public bool MatchesSupplementalCallId(string dn, string targetCallId)
        {
            // All three values must be non-empty; a match also needs a resolved Device.
            if (!string.IsNullOrEmpty(targetCallId) && !string.IsNullOrEmpty(dn) && !string.IsNullOrEmpty(SupplementalCallId))
            {
                if (Device != null && Device.Id == dn && targetCallId == SupplementalCallId)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
        #region Virtual methods

        public virtual Device GetParticipantDevice()
        {
            return RawDevice;
        }

        public virtual Device GetSecondaryDevice()
        {
            return SecondaryDevice;
        }

        /// <summary>
        /// Return the event type of the raw device.
        /// </summary>
        /// <returns></returns>
        public virtual int GetEventType()
        {
            // NOTE: The call event doesn't really have an event type.
            // It has more to do with the event type of the defined device.
            // Return the device's type.
            return (RawDevice == null) ? 0 : (int)RawDevice.Type;
        }

        /// <summary>
        /// Return the event cause.
        /// </summary>
        /// <returns></returns>
        public virtual int GetEventCause()
        {
            return 0;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Queues are recorded by their dialable number and other devices by their ID, both keyed
        /// by PKey.
        /// </summary>
        private void AddCallParticipants(IDictionary<Guid, string> callParticipants, Device device, ConvMetadata metaDataInfo)
        {
            if (!callParticipants.ContainsKey(device.PKey))
            {
                Queue queue = device as Queue;
                Level logLevel = Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Trace : Level.Debug;
                if (queue != null)
                {
                    callParticipants.Add(queue.PKey, queue.Dialable);
                    if (Logger.ShouldLog(logLevel))
                        Logger.Log(logLevel, "LinkerTrace AddCallParticipants Queue callParticipants Add {0} - count {1} - {2}", queue.Dialable, callParticipants.Count, metaDataInfo.ToString());
                }
                else
                {
                    callParticipants.Add(device.PKey, device.ID);
                    if (Logger.ShouldLog(logLevel))
                        Logger.Log(logLevel, "LinkerTrace AddCallParticipants Device callParticipants Add {0} - count  {1} - {2}", device.ID, callParticipants.Count, metaDataInfo.ToString());

                }
            }
        }

        #endregion

        #region Properties

        public MediaServer Media { get; protected set; }

        public jaltaRen.CallControl.Events.BaseEvent BaseEvent { get; protected set; }

        public Device RawDevice { get; protected set; }

        public Device SecondaryDevice { get; protected set; }

        /// <summary>
        /// The device that has been associated witht the event after processing.
        /// </summary>
        public CallEventDevice Device { get; set; }

        /// <summary>
        /// The state of the associated device after processing.
        /// </summary>
        public CallEventDeviceState DeviceState { get; set; }

        public IEnumerable<CallEventDetail> Details
        {
            get
            {
                return this.details;
            }
        }

        public IEnumerable<string> CallIds
        {
            get
            {
                return callIds;
            }
        }

        /// <summary>
        /// Something like a DevicePresent id that we know may map back to this call
        /// in a later event.
        /// </summary>
        public string SupplementalCallId { get; set; }

        protected HashSet<string> callIds = new HashSet<string>();

        public DateTime EventTime { get; protected set; }

        public bool IsCallStartEvent { get; set; }

        public virtual bool IsCallEndEvent
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsParticipantJoinedEvent
        {
            get
            {
                return false;
            }
        }

        protected virtual bool IsParticipantLeftEvent
        {
            get
            {
                return false;
            }
        }

        protected List<CallEventDetail> details = new List<CallEventDetail>();

        public virtual bool ShouldAddSecondaryDevice
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSegmentCloseEvent
        {
            get
            {
                return false;
            }
        }

        public long SegmentId { get; set; }

        public virtual bool IgnoreForTrace
        {
            get
            {
                return false;
            }
        }

        public virtual CallEventDataType TraceEventType
        {
            get
            {
                return CallEventDataType.Unknown;
            }
        }

        public long UniqueEventPkey { get; protected set; }

        public virtual DateTime OfferedToSystemTime
        {
            get
            {
                return this.EventTime;
            }
        }

        #endregion

        #region Variables

        protected static Token loggingToken = new Token(typeof(CallEventData));

        #endregion
    }
}
