using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis;
using EventType = Elderix.PlatformGateway.Messaging.EventType;
using EventCause = Elderix.PlatformGateway.Messaging.EventCause;
using DeviceState = Elderix.PlatformGateway.Messaging.DeviceState;
using DeviceId = Elderix.PlatformGateway.Messaging.DeviceId;
using ConnectionId = Elderix.PlatformGateway.Messaging.ConnectionId;
using DeviceType = Elderix.PlatformGateway.Messaging.DeviceType;

namespace jaltaRen.BAL.DataAnalysis.Event
{
    /// <summary>
    /// Wraps a platform conversation event and resolves its primary and secondary devices through
    /// the device manager.
    /// </summary>
    public class AgnConvEvent : ConvEvent
    {
        #region Properties

        /// <summary>
        /// Internal representation of all the event data
        /// </summary>
        public global::Elderix.PlatformGateway.Messaging.ConversationEvent MyConversationEvent { get; protected set; }

        //Basic
        public override EventType EventType
        {
            get { return MyConversationEvent.EventType; }
        }

        public override EventCause EventCause
        {
            get { return MyConversationEvent.Cause; }
        }

        public override DeviceState DeviceState
        {
            get { return MyConversationEvent.DeviceState; }
        }

        public override DateTime EventTime
        {
            // Platform time is converted to local time, so comparisons with other event times
            // assume the same local clock.
            get { return MyConversationEvent.Time.ToLocalTime(); }
        }

        /// <summary>
        /// Unique GlobalCallId for the call.
        /// </summary>
        public override string GlobalCallId
        {
            get
            {
                // Without a connection id the call cannot be identified and null is returned.
                if (MyConversationEvent.ConnectionID != null)
                    return MyConversationEvent.ConnectionID.CallId;

                return null;

            }
        }

        public override object UserData
        {
            get { return MyConversationEvent.UserData; }
        }

        //Lookups
        public override MKBCode MKBCode
        {
            get
            {
                return string.IsNullOrEmpty(MyConversationEvent.MKBCode)
                    ? null
                    : DeviceMgr.GetMKBCode(MyConversationEvent.MKBCode, Media != null ? Media.FKSite : Guid.Empty);
            }
        }

        public override DNDCode DNDCode
        {
            get
            {
                return string.IsNullOrEmpty(MyConversationEvent.DNDCode)
                    ? null
                    : DeviceMgr.GetDNDCode(MyConversationEvent.DNDCode, Media != null ? Media.FKSite : Guid.Empty);
            }
        }

        public override string[] Groups
        {
            get { return MyConversationEvent.Groups; }
        }

        public DeviceId Caller
        {
            get
            {
                if (MyConversationEvent.ConnectionID == null)
                    return null;
                foreach (var dev in MyConversationEvent.DeviceIds)
                {
                    // Without a connection id there is no caller; otherwise the caller is the first device id
                    // that differs from the connection's own device.
                    if (dev.Id != MyConversationEvent.ConnectionID.DeviceId)
                        return dev;
                }
                return null;
            }
        }

        public override List<DeviceId> DeviceIDs
        {
            get { return MyConversationEvent.DeviceIds; }
        }

        public override ConnectionId ConnectionID
        {
            get { return MyConversationEvent.ConnectionID; }
        }

        public override List<ConnectionId> ConnectionIDs
        {
            get { return MyConversationEvent.ConnectionIDs; }
        }
        #endregion Properties
        #region UniqId Methods

        public override string OriginalCallId
        {
            get { return MyConversationEvent.FreeSwitchOriginatingCallid; }
        }
        #endregion

        /// <summary>
        /// Indicates if the event has a valid caller deviceId as set in the native telephony event.
        /// </summary>
        public bool HasValidCaller
        {
            get 
            {
                var deviceIdColl = MyConversationEvent.DeviceIds;
                // A caller counts as valid as soon as any device id is present, whatever its type.
                if (deviceIdColl != null && deviceIdColl.Count > 0)
                    return true;
                else
                    return false;
            }
        }

        public AgnConvEvent(global::Elderix.PlatformGateway.Messaging.ConversationEvent message, StatisticMgr deviceMgr, string mediaId)
            : base(message, deviceMgr, mediaId)
        {
            MyConversationEvent = message;

            // Device resolution needs the media server's site; without media no devices or device
            // types are set.
            if (Media != null)
            {
                string primaryDeviceId;
                string secondaryDeviceId;
                GetPrimaryDevice(MyConversationEvent, out primaryDeviceId, out secondaryDeviceId);

                if (!string.IsNullOrEmpty(primaryDeviceId))
                {
                    // The primary device is looked up within the media server's site.
                    PrimaryDevice = DeviceMgr.GetDeviceBySipEndpoint(Media.FKSite, primaryDeviceId);
                }
                else
                {
                    // No primary id in the event means the media server itself stands in as the
                    // primary device.
                    PrimaryDevice = Media;
                }

                if (!string.IsNullOrEmpty(secondaryDeviceId))
                {
                    // In OCS 8 we are not sure which is the primary device. That is we derive the primary 
                    // device id from the connection id. As this device could be the SUP, we also parse
                    // the device ids and see if we can distinguish it.
                    SecondaryDevice = DeviceMgr.GetDeviceBySipEndpoint(secondaryDeviceId);
                }
            }
            else
            {
                Logger.Log(Framework.Common.Logging.Level.Critical, "Cannot locate media server for event {0}",
                    ToStringVerbose());
                return;
            }

            // Add device types detected
            if (MyConversationEvent.DeviceIds != null)
            {
                foreach (var cendevid in MyConversationEvent.DeviceIds)
                {
                    AddDeviceIdType(cendevid);
                }
            }
        }

        /// <summary>
        /// To get the primary device id for an event
        /// </summary>
        public static void GetPrimaryDevice(global::Elderix.PlatformGateway.Messaging.ConversationEvent evt, out string primaryDevice, out string secondaryDevice)
        {
            primaryDevice = null;
            secondaryDevice = null;

            try
            {
                if (evt.ConnectionID != null)
                {
                    primaryDevice = evt.ConnectionID.DeviceId;

                    //the GetPrimary devices is not really used when the primary device(s) are not null
                    //we just check the secondary device and never utilize the primary result.
                    //The secondary device(s) will potentially set the zoneid when it contains a queue, or ivr.
                    if (evt.DeviceIds != null)
                    {
                        foreach (DeviceId device in evt.DeviceIds)
                        {
                            // Because the loop keeps overwriting, with devices A, B and C around
                            // primary A the secondary ends as C.
                            if (device != null && !string.IsNullOrEmpty(device.Id) && !(device.Id).Equals(primaryDevice))
                            {
                                secondaryDevice = device.Id;
                            }
                        }
                    }
                }
                else
                {
                    Logger.Log(Level.Debug, "Device ID is null.");
                }

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception occured when getting primary device for an event.");
                Logger.Log(ex);
            }
        }
    }
}
