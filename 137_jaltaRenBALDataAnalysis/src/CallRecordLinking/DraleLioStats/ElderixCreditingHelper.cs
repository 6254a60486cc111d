/*
 * Classifies a directory number (DN) on a media-server node by looking it up in DeviceMgr: IVR
 * port, plain extension, ring-group member, queue or ring group. It also builds integer date and
 * time keys and decides whether a caller number counts as internal. Each lookup passes the node ID
 * as a string, and some search only that node while the "AnyMediaServer" variants search every
 * media server. CheckForIVRPulse first turns two call events into raw reporting events and then
 * hands the DN to IsIVRPort. No state is kept here, and exceptions in CheckForIVRPulse and
 * IsCallerInternal are logged and turned into false.
 */
#region Usings

using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Framework.ContactCenterManagement.Interfaces.CallControl.CallControlEvents;
using jaltaRen.Framework.ContactCenterManagement.Interfaces.CallControl.CallControlEvents.Formatters;
using Elderix.DraleLio.Reporting;

#endregion Usings

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats
{
    /// <summary>
    /// Helpers for crediting DraleLio statistics: device classification against DeviceMgr, date and
    /// time keys, and logging.
    /// </summary>
    internal static class ElderixCreditingHelper
    {
        /// <summary>
        /// Returns true only for exactly two events on the same monitored DN, the first CallTrying
        /// and the second CallClearedEvent, where that DN on the first event's node is an IVR port;
        /// any other count or pattern gives false.
        /// </summary>
        public static bool CheckForIVRPulse(DeviceMgr deviceMgr, List<CallEventData> callEvents)
        {
            bool retVal = false;
            try
            {
                if (callEvents.Count == 2)
                {
                    // Overwrites each base event's NodeID with its Media.ID parsed as an int, so
                    // the caller's event objects are changed. A non-numeric ID throws
                    // FormatException, which the catch logs before returning false.
                    callEvents[0].BaseEvent.NodeID = int.Parse(callEvents[0].Media.ID);
                    callEvents[1].BaseEvent.NodeID = int.Parse(callEvents[1].Media.ID);
                    DralelioRawReportingEvent firstEvent = (DralelioRawReportingEvent)MiTaiToDralelioReportingEventTranslator.ToDralelioRawReportingEvent(callEvents[0].BaseEvent);
                    DralelioRawReportingEvent secondEvent = (DralelioRawReportingEvent)MiTaiToDralelioReportingEventTranslator.ToDralelioRawReportingEvent(callEvents[1].BaseEvent);

                    if (firstEvent.MonitoredDN == secondEvent.MonitoredDN
                        && firstEvent.Type == EventType.CallTrying
                        && secondEvent.Type == EventType.CallClearedEvent)
                    {
                        return IsIVRPort(deviceMgr, firstEvent.NodeID, firstEvent.MonitoredDN);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return retVal;
        }

        public static bool IsIVRPort(DeviceMgr deviceMgr, int nodeID, string dn)
        {
            Extn extension = deviceMgr.GetExtn(nodeID.ToString(), dn);
            if (extension != null)
                return deviceMgr.IsIVRPort(extension.ExtensionType);
            return false;
        }
        public static bool IsIVRPortAnyMediaServer(DeviceMgr deviceMgr, int nodeID, string dn)
        {
            Extn extension = deviceMgr.GetExtnAnyMediaServer(nodeID.ToString(), dn);
            if (extension != null)
                return deviceMgr.IsIVRPort(extension.ExtensionType);
            return false;
        }

        /// <summary>
        /// The extension is looked up on this node only, but the agent check searches any media
        /// server. A DN that is also some agent's reporting DN therefore yields null, and
        /// IsExtension and IsExtensionARingGroupMember treat it as not an extension.
        /// </summary>
        public static Extn GetExtension(DeviceMgr deviceMgr, int nodeID, string dn)
        {
            Extn extension = deviceMgr.GetExtn(nodeID.ToString(), dn);
            if( extension != null)
            {
                Agent agent = deviceMgr.GetAgentByReportingDNAnyMediaServer(nodeID.ToString(), dn);
                if (agent == null)
                    return extension;
            }
            return null;
        }

        public static bool IsExtension(DeviceMgr deviceMgr, int nodeID, string dn)
        {
            if (GetExtension(deviceMgr, nodeID, dn) != null)
                return true;
            return false;
        }

        public static bool IsExtensionARingGroupMember(DeviceMgr deviceMgr, int nodeID, string dn)
        {
            VoiceExtn extension = GetExtension(deviceMgr, nodeID, dn) as VoiceExtn;
            if (extension != null)
                return extension.IsRingGroupExtn;
            return false;
        }

        /// <summary>
        /// Both checks must pass: a queue with this DN exists on any media server, and the device
        /// scan on this node reports a voice or ACD voice queue device.
        /// </summary>
        public static bool IsDnQueue(DeviceMgr deviceMgr, int nodeID, string dn)
        {
            Queue queue = deviceMgr.GetQueueAnyMediaServer(nodeID.ToString(), dn);
            if (queue != null)
            {
                DeviceTypes type = deviceMgr.ScanAllDeviceWithDN(nodeID.ToString(), dn);
                return type == DeviceTypes.ACDVoiceQueueDevice || type == DeviceTypes.VoiceQueueDevice ? true : false;
            }
            return false;
        }

        /// <summary>
        /// Unlike IsDnQueue, the queue must be on this node. Its IsRingGroup flag is then cleared
        /// unless the device scan reports a voice or ACD voice queue type.
        /// </summary>
        public static bool IsDnRingGroup(DeviceMgr deviceMgr, int nodeID, string dn)
        {
            bool retVal = false;
            Queue queue = deviceMgr.GetQueue(nodeID.ToString(), dn);
            if (queue != null)
            {
                retVal = queue.IsRingGroup;
                DeviceTypes type = deviceMgr.ScanAllDeviceWithDN(nodeID.ToString(), dn);
                if (type != DeviceTypes.ACDVoiceQueueDevice && type != DeviceTypes.VoiceQueueDevice)
                    retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Falls back to Simul when there is no queue, when the queue is not a RingGroup, or when
        /// its IsRingGroup flag is false.
        /// </summary>
        public static RingAlgorithm GetRingGroupType(DeviceMgr deviceMgr, int nodeID, string dn)
        {
            RingAlgorithm retVal = RingAlgorithm.Simul;
            Queue queue = deviceMgr.GetQueue(nodeID.ToString(), dn);
            RingGroup ringGroup = queue as RingGroup;
            if (ringGroup != null && ringGroup.IsRingGroup)
            {
                retVal = ringGroup.RingingAlgorithm;
            }
            return retVal;
        }

        /// <summary>
        /// Packs the parts as Year*10000 + Month*100 + Day, so the decimal digits read year, then
        /// two-digit month, then two-digit day.
        /// </summary>
        public static int CalculateDateKey(DateTime curDate)
        {
            return ((curDate.Day) + (curDate.Month * 100) + (curDate.Year * 10000));
        }

        /// <summary>
        /// Same packing for the time of day; for example 14:05:09 gives 9 + 500 + 140000 = 140509.
        /// </summary>
        public static int CalculateTimeKey(DateTime curDate)
        {
            return ((curDate.Second) + (curDate.Minute * 100) + (curDate.Hour * 10000));
        }


        /// <summary>
        /// A caller is internal if the number is an extension on any media server or an agent
        /// reporting DN on this node. Otherwise, on a voice media server with regional settings, a
        /// non-empty number shorter than LocalNumberMinLength also counts as internal. When that
        /// minimum is 0, no number is shorter, so only an info message is logged.
        /// </summary>
        public static bool IsCallerInternal(int mediaServerNodeID,string callerNumber, DeviceMgr mDeviceMgr)
        {
            bool retVal = false;
            try
            {
                string combined = callerNumber;

                // agent or extension
                Extn extension = mDeviceMgr.GetExtnAnyMediaServer(mediaServerNodeID.ToString(), combined);
                Agent agent = mDeviceMgr.GetAgentByReportingDN(mediaServerNodeID.ToString(), combined);
                retVal = extension != null || agent != null;
                // what about 3-digit internal calls
                if (!retVal)
                {
                    if (mDeviceMgr.IsVoiceMedia(mediaServerNodeID.ToString()))
                    {
                        VoiceMediaServer media = mDeviceMgr.GetMedia(mediaServerNodeID.ToString()) as VoiceMediaServer;
                        if (media.PhoneRegionalSettings != null)
                        {
                            short minInternalCount = media.PhoneRegionalSettings.LocalNumberMinLength;
                            if (!string.IsNullOrEmpty(combined) && combined.Length < minInternalCount)
                            {
                                return true;
                            }
                            else if (minInternalCount == 0)
                                Logger.Log(Level.Info, @"The 'Minimum digits to dial locally' has not been configured for the Media Server location.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return retVal;
        }

        /// <summary>
        /// QueueFacts logs its dispatch failures at Critical level through this wrapper.
        /// </summary>
        public static void LogMessage(Level level, string message)
        {
            Logger.Log(level, message);
        }
    }
}
