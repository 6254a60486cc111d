/*
 * Spreads the time of a conferenced call over the devices that took part in it and credits each
 * device once. An instance is built from one call's events, and CreditDevicesForConference runs
 * fixed steps. It collects the uncredited conferenced SMDR events and the conference's earliest
 * RecordTime and latest RecordGenerated. It then maps each device to the SMDR records that name it
 * and builds a DeviceCallData time window per device and record, plus copies for queue groups, the
 * answering agent group, employees and the associated extension. Next it credits one chosen entry
 * per device, and finally handles records still uncredited and marks every conference record
 * credited. The fields carry state between these steps and are cleared after a full run, so an
 * instance serves a single pass.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    public class StatisticsConference
    {
        private const long THRESHOLD_EVENT_TIME_MATCH_SECONDS = 3;

        /// <summary>
        /// Private copy of the events passed in, so clearing it after crediting leaves the caller's
        /// list untouched; CreateDeviceCallData also scans its ACD events for per-device times.
        /// </summary>
        private List<CallEvent> callEvents;
        /// <summary>
        /// SMDR events whose records were conferenced and not yet credited when collected; input to
        /// device collection, the time fallback and the final crediting loop.
        /// </summary>
        private List<SMDRCallEvent> conferenceSMDRCallEvents;
        /// <summary>
        /// Each device with the SMDR records it can be credited from; one device can appear in
        /// several records, so its list can hold more than one record.
        /// </summary>
        private Dictionary<Device, List<ISMDRRecord>> devicesInConference;

        /// <summary>
        /// DateTime.MinValue means "not found yet" for both times; start becomes the earliest
        /// RecordTime and end the latest RecordGenerated over the conference records.
        /// </summary>
        private DateTime conferenceStartTime;
        private DateTime conferenceEndTime;

        /// <summary>
        /// Null or empty input leaves the copy empty, and CreditDevicesForConference then returns
        /// after its first step without crediting anything.
        /// </summary>
        public StatisticsConference(List<CallEvent> callEvents)
        {
            this.callEvents = new List<CallEvent>();
            if (callEvents != null && callEvents.Count > 0)
            {
                this.callEvents.AddRange(callEvents);
            }

            conferenceSMDRCallEvents = new List<SMDRCallEvent>();
            devicesInConference = new Dictionary<Device, List<ISMDRRecord>>();

            conferenceStartTime = DateTime.MinValue;
            conferenceEndTime = DateTime.MinValue;
        }

        /// <summary>
        /// The steps must run in this order because each fills state the next reads. The early
        /// returns skip the cleanup, so the collected events and times stay on the instance.
        /// </summary>
        public void CreditDevicesForConference()
        {
            //determine the start time and call duration of the conference
            BuildConferenceSMDRCallEventsAndCallTime();

            //if no SMDR records were extracted for the conference, just exit.
            if (conferenceSMDRCallEvents.Count ==0) return;

            //find all devices that a participate in the conference
            BuildDevicesInConference();

            //devices exist in the conferece on which the call duration of the conference should be credited
            if (devicesInConference.Count ==0) return;


            //create data for each device inhterited with the common start and end time of the conference
            CreateDeviceCallDataAndCreditDevices();

            //clean up
            devicesInConference.Clear();
            conferenceSMDRCallEvents.Clear();
            // Only the private copy is cleared; the list given to the constructor keeps its
            // events.
            callEvents.Clear();
        }

        /// <summary>
        /// Keeps an SMDR event when its record is non-null, not credited and conferenced, and
        /// widens the conference window with it. Example: records 10:00:05–10:04:00 and
        /// 10:00:02–10:03:30 give start 10:00:02 and end 10:04:00.
        /// </summary>
        private void BuildConferenceSMDRCallEventsAndCallTime()
        {

            //we need to find the call duration for the conferencing event
            foreach (CallEvent e in callEvents)
            {
                // Other event types, such as ACD events, are not used here; CreateDeviceCallData
                // reads them later.
                if (e is SMDRCallEvent)
                {
                    SMDRCallEvent smdrCallEvent = e as SMDRCallEvent;

                    //get the SMDR record correponding to this event
                    ISMDRRecord smdr = smdrCallEvent.SourceSMDRRecord;
                    if (smdr != null && !smdr.IsCredited && smdr.IsConferencedCall)
                    {
                        conferenceSMDRCallEvents.Add(smdrCallEvent);

                        // Testing for MinValue first makes the first matching record set the time
                        // outright; later records can only move it earlier.
                        if (conferenceStartTime == DateTime.MinValue ||
                                conferenceStartTime > smdr.Parser.RecordTime)
                        {
                            conferenceStartTime = smdr.Parser.RecordTime;
                        }

                        // Same pattern for the end, which can only move later.
                        if (conferenceEndTime == DateTime.MinValue ||
                                conferenceEndTime < smdr.Parser.RecordGenerated)
                        {
                            conferenceEndTime = smdr.Parser.RecordGenerated;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records are re-checked for null and IsCredited before their devices are taken.
        /// </summary>
        private void BuildDevicesInConference()
        {
            //get all the devices for the conference for crediting
            foreach (SMDRCallEvent smdrCallEvent in conferenceSMDRCallEvents)
            {
                ISMDRRecord smdrRecord = smdrCallEvent.SourceSMDRRecord;
                if (smdrRecord == null || smdrRecord.IsCredited) continue;

                // A device is added when any condition holds: the record has no media, the media
                // server can credit the record, the device is the record's calling or called agent
                // or extension, or it is a statistics queue, queue group or agent group. Devices
                // that meet none of these are left out.
                foreach (Device d in smdrRecord.GetUniqueDevicesToCredit())
                {
                    VoiceMediaServer voiceMediaServer = (VoiceMediaServer)smdrRecord.Media;

                    //Exluding non-Media devices
                    if (smdrRecord.Media == null || voiceMediaServer.CanCreditSMDR(smdrRecord) ||
                        d == smdrRecord.CalledAgent || d == smdrRecord.CalledExtn ||
                        d == smdrRecord.CallingAgent || d == smdrRecord.CallingExtn ||
                        d is StatisticsQueue || d is QueueGrp || d is AgentGrp)
                    {
                        AddDeviceToDevicesInConference(d, smdrRecord);
                    }
                }
            }
        }

        /// <summary>
        /// A null device is ignored. The record is appended to the device's list, so a device named
        /// by several records keeps them in collection order.
        /// </summary>
        private void AddDeviceToDevicesInConference(Device device, ISMDRRecord smdrRecord)
        {
            if (device != null)
            {
                List<ISMDRRecord> smdrRecords;
                if (devicesInConference.ContainsKey(device))
                {
                    smdrRecords = devicesInConference[device];
                }
                else
                {
                    smdrRecords = new List<ISMDRRecord>();
                    devicesInConference.Add(device, smdrRecords);
                }

                smdrRecords.Add(smdrRecord);
            }
        }

        /// <summary>
        /// Two passes. First, every DeviceCallData goes through CreditSMDRForDevice, but only the
        /// entry chosen for its device may credit, so each device is credited at most once; the
        /// other entries can still adjust record times. Second, each conference record still
        /// uncredited is handled by the settings below, and every non-null record is then marked
        /// credited.
        /// </summary>
        private void CreateDeviceCallDataAndCreditDevices()
        {
            Dictionary<Device, List<DeviceCallData>> deviceCallDataForDevices =  CreateDeviceCallDataForDevices();

            foreach (List<DeviceCallData> deviceCallDataList in deviceCallDataForDevices.Values)
            {
                DeviceCallData deviceCallDateToCredit = GetDeviceCallDataToCredit(deviceCallDataList);

                foreach (DeviceCallData deviceCallData in deviceCallDataList)
                {
                    // Reference comparison: only the exact instance returned by
                    // GetDeviceCallDataToCredit credits; when that is null, nothing in the list
                    // credits.
                    bool allowCrediting = deviceCallData == deviceCallDateToCredit;

                    CreditSMDRForDevice(deviceCallData, allowCrediting);
                }
            }

            //Credit the remaining statistics for the conference
            foreach (SMDRCallEvent e in conferenceSMDRCallEvents)
            {
                // Events with no record are skipped and not marked credited.
                if (e.SourceSMDRRecord == null) continue;

                ISMDRRecord smdrRecord = e.SourceSMDRRecord;
                // Records already credited skip this block but still reach the IsCredited
                // assignment below.
                if (!smdrRecord.IsCredited && smdrRecord.IsConferencedCall)
                {
                    //Crediting does not exist. Let's see if the Conferencing calls should be credited
                    if (StatisticGlobal.Settings.CreditCallDurationForConfernceCallsOnVirtualQueues)
                    {
                        //Let's take all the devices involved and credit
                        foreach (Device device in smdrRecord.GetUniqueDevicesToCredit())
                        {
                            // Each device listed by the record is credited straight from the
                            // record, without the per-device time windows built earlier.
                            device.CreditDevice(smdrRecord);
                        }
                    }

                    //Let's set the default inbound/outbound tracing to work
                    if ((smdrRecord.IsAnsweredNonACDCall || smdrRecord.IsAnsweredACDCall) &&
                        smdrRecord.CalledAgent != null && !smdrRecord.CalledAgent.IsCreatedFromStream && smdrRecord.CalledAgent.StatisticManager != null)
                    {
                        // An answered ACD or non-ACD call goes to the called agent's inbound
                        // trace, but only when that agent was not created from a stream and has a
                        // statistic manager.
                        smdrRecord.CalledAgent.StatisticManager.VoiceDeviceStatStream.UpdateInboundTrace(smdrRecord);
                    }
                    else if (StatisticGlobal.Settings.CreditCallDurationForConfernceCallsOnVirtualQueues)
                    {
                        // With the setting on, the calling agent's outbound trace is updated only
                        // for external outbound calls that were answered or whose media credits
                        // non-answered outbound calls.
                        if (smdrRecord.IsExternalOutboundCall && (smdrRecord.IsAnsweredOutboundCall || (smdrRecord.Media != null && smdrRecord.Media.CreditNonAnsweredOutboundCalls)) &&
                                smdrRecord.CallingAgent != null && !smdrRecord.CallingAgent.IsCreatedFromStream &&
                                smdrRecord.CallingAgent.StatisticManager != null)
                        {
                            Logger.Log(Level.Debug, "SMDRRecord Duration = {0}", smdrRecord.Parser.CallDurationTotalSecs);
                            smdrRecord.CallingAgent.StatisticManager.VoiceDeviceStatStream.UpdateOutboundTrace(smdrRecord);
                        }
                    }
                    else if (!StatisticGlobal.Settings.CreditCallDurationForConfernceCallsOnVirtualQueues)
                    {
                        // With the setting off, any outbound or external outbound record updates
                        // the calling agent's outbound trace, answered or not.
                        if (smdrRecord.IsOutboundCall || smdrRecord.IsExternalOutboundCall)
                        {
                            if (smdrRecord.CallingAgent != null && !smdrRecord.CallingAgent.IsCreatedFromStream &&
                                smdrRecord.CallingAgent.StatisticManager != null)
                            {
                                smdrRecord.CallingAgent.StatisticManager.VoiceDeviceStatStream.UpdateOutboundTrace(smdrRecord);
                            }
                        }
                    }
                }

                // Set for every non-null record in the list, whether or not a branch above ran, so
                // the record is skipped wherever IsCredited is checked.
                smdrRecord.IsCredited = true;
            }
        }


        /// <summary>
        /// Picks the entry that may credit a device: first one whose device is pegged in any party
        /// role; else one where the device is the called party of an answered ACD call; else the
        /// first entry; empty list gives null. Example: an agent with two entries, only the second
        /// pegged as called party, is credited from the second.
        /// </summary>
        DeviceCallData GetDeviceCallDataToCredit(IList<DeviceCallData> deviceCallDataList)
        {
           //1st option. Return the device call data for the device which would peg or
           //was pegged as one of party
           foreach (DeviceCallData deviceCallData in deviceCallDataList)
           {
               if (deviceCallData.PegDevice)
               {
                   return deviceCallData;
               }
           }

           //2nd option. Return the device from the ACD record.
           foreach (DeviceCallData deviceCallData in deviceCallDataList)
           {
               if (deviceCallData.DeviceToCredit == deviceCallData.SourceSMDRRecord.CalledParty &&
                   deviceCallData.SourceSMDRRecord.IsAnsweredACDCall)
               {
                   return deviceCallData;
               }
           }

           return deviceCallDataList.Count > 0 ? deviceCallDataList[0]  : null;
        }

        /// <summary>
        /// Builds DeviceCallData lists keyed by the device they credit. Queue groups, agent groups
        /// and employees are not processed from their own records; they get entries through the
        /// derived copies below. Extensions with an associated agent are skipped likewise.
        /// </summary>
        private Dictionary<Device, List<DeviceCallData>> CreateDeviceCallDataForDevices()
        {
            Dictionary<Device, List<DeviceCallData>> deviceCallDataForDevices = new Dictionary<Device, List<DeviceCallData>>();

            foreach (Device d in devicesInConference.Keys)
            {
                // A device already present as a key, because a derived entry for it was added
                // while an earlier device was handled, is not processed again from its own
                // records.
                if (!deviceCallDataForDevices.ContainsKey(d))
                {
                    //Exluding non-Media devices
                    if (!(d is QueueGrp) && !(d is AgentGrp) && !(d is Employee))
                    {
                        //we dont need to process the device for credit if this is just a device resource
                        if (!(d is VoiceExtn && ((VoiceExtn)d).AssocAgent != null))
                        {
                            List<ISMDRRecord> deviceRecords = devicesInConference[d];
                            foreach (ISMDRRecord smdrRecord in deviceRecords)
                            {
                                // Records whose account code is a classification code produce no
                                // entry for this device.
                                if (smdrRecord.AccountCode != null && smdrRecord.AccountCode.IsClassificationCode) continue;

                                DeviceCallData deviceCallData = CreateDeviceCallData(d, smdrRecord);

                                AddDeviceCallData(deviceCallData, deviceCallDataForDevices);

                                // Derived entries reuse the base entry's window and source record,
                                // keyed by the related device.
                                CreateDeviceCallDataForQueueGroups(deviceCallData, deviceCallDataForDevices);

                                CreateDeviceCallDataForAnsweringAgentGroup(deviceCallData, deviceCallDataForDevices);

                                CreateDeviceCallDataForEmployee(deviceCallData, deviceCallDataForDevices);

                                CreateDeviceCallDataForAssociatedExtension(deviceCallData, deviceCallDataForDevices);
                            }
                        }
                    }
                }
            }

            return deviceCallDataForDevices;
        }

        /// <summary>
        /// A null entry is ignored. Keys can be derived devices, not only devices collected from
        /// the conference records.
        /// </summary>
        private void AddDeviceCallData(DeviceCallData deviceCallData, Dictionary<Device, List<DeviceCallData>> deviceCallDataForDevices)
        {
            if (deviceCallData == null) return;

            List<DeviceCallData> deviceCallDataList;
            if (deviceCallDataForDevices.ContainsKey(deviceCallData.DeviceToCredit))
            {
                deviceCallDataList = deviceCallDataForDevices[deviceCallData.DeviceToCredit];
            }
            else
            {
                deviceCallDataList = new List<DeviceCallData>();
                deviceCallDataForDevices.Add(deviceCallData.DeviceToCredit, deviceCallDataList);
            }

            deviceCallDataList.Add(deviceCallData);
        }

        /// <summary>
        /// Finds one device's time window from one record in up to three ways. A calling party on a
        /// record not answered through ACD and with a third party takes the record's own times. An
        /// Agent, Extn or Queue takes times from the call's ACD events. A start or end still unset
        /// falls back to the conference SMDR records that list the device.
        /// </summary>
        private DeviceCallData CreateDeviceCallData(Device device, ISMDRRecord sourceSMDRRecord)
        {
            DateTime newCallStartTime = DateTime.MinValue;
            DateTime newCallEndTime = DateTime.MinValue;

            if (!sourceSMDRRecord.IsAnsweredACDCall && device == sourceSMDRRecord.CallingParty && sourceSMDRRecord.ThirdParty != null)
            {
                newCallStartTime = sourceSMDRRecord.Parser.RecordTime;
                newCallEndTime = sourceSMDRRecord.Parser.RecordGenerated;
            }
            else if (device is Agent || device is Extn || device is Queue)
            {
                // For a queue, remembers the agent of the last matching event, so later events for
                // that agent still match when their ACD record names another queue.
                Device oldDevice = null;
                foreach (CallEvent e in callEvents)
                {
                    if (e is ACDCallEvent)
                    {
                        ACDCallEvent acdCallEvent = e as ACDCallEvent;
                        // Ringing events are ignored; only events for an agent primary device
                        // count, and only when the record's called party is an agent, extension or
                        // trunk.
                        if (acdCallEvent.EventType != CallEventType.Ringing)
                        {
                            IACDRecord acdRecord = (IACDRecord)e.Record;
                            Device acdPrimaryDevice = acdCallEvent.PrimaryDevice;
                            if (device == acdPrimaryDevice ||
                                    (device is Queue && (device == acdRecord.Queue || acdPrimaryDevice == oldDevice)))
                            {

                                if (acdPrimaryDevice is VoiceAgent)
                                {
                                    if (sourceSMDRRecord.CalledParty is VoiceAgent || sourceSMDRRecord.CalledParty is VoiceExtn
                                                                                         || sourceSMDRRecord.CalledParty is Trunk)
                                    {
                                        if (newCallStartTime == DateTime.MinValue  || newCallStartTime > acdRecord.ACDTime)
                                        {
                                            newCallStartTime = acdRecord.ACDTime;
                                            if (device is Queue)
                                            {
                                                oldDevice = acdPrimaryDevice;
                                            }
                                        }

                                        if (device is Queue)
                                        {
                                            oldDevice = acdPrimaryDevice;
                                        }

                                        // The end comes from the first end-call event only.
                                        // Example: events at 10:01:00 and an end at 10:03:00 give
                                        // start 10:01:00 and end 10:03:00, 120 seconds.
                                        if (newCallEndTime == DateTime.MinValue && acdCallEvent.IsEndCallEvent())
                                        {
                                            newCallEndTime = acdRecord.ACDTime;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The start may not precede the conference. This also replaces an unset start
                // whenever the conference start is later, so the fallback may then run only for a
                // missing end.
                if (newCallStartTime < conferenceStartTime)
                {
                    newCallStartTime = conferenceStartTime;
                }
            }

            if (newCallStartTime == DateTime.MinValue || newCallEndTime == DateTime.MinValue)
            {
                foreach (SMDRCallEvent smdrCallEvent in conferenceSMDRCallEvents)
                {
                    ISMDRRecord smdrRecord = smdrCallEvent.SourceSMDRRecord;
                    if (smdrRecord != null)
                    {
                        HashSet<Device> devicesForCrediting = smdrRecord.GetUniqueDevicesToCredit();

                        if (device != null && devicesForCrediting.Contains(device))
                        {
                            // Other device types take the earliest start and latest end over all
                            // matching records. For Agent, Extn or Queue the widening stops once
                            // both times are set, so later records no longer count.
                            if (!(device is Agent || device is Extn || device is Queue) ||
                                    newCallStartTime == DateTime.MinValue || newCallEndTime == DateTime.MinValue)
                            {
                                if ((newCallStartTime == DateTime.MinValue || newCallStartTime > smdrRecord.Parser.RecordTime))
                                {
                                    newCallStartTime = smdrRecord.Parser.RecordTime;
                                }

                                if (newCallEndTime == DateTime.MinValue || newCallEndTime < smdrRecord.Parser.RecordGenerated)
                                {
                                    newCallEndTime = smdrRecord.Parser.RecordGenerated;
                                }
                            }
                        }
                    }
                }
            }

            return new DeviceCallData(device, newCallStartTime, newCallEndTime, sourceSMDRRecord);
        }


        /// <summary>
        /// For a statistics queue, adds a copy keyed by each queue group among the conference
        /// devices that contains this queue.
        /// </summary>
        private void CreateDeviceCallDataForQueueGroups(DeviceCallData relatedDeviceCallData, Dictionary<Device, List<DeviceCallData>> deviceCallDataForDevices)
        {
            if (relatedDeviceCallData == null || relatedDeviceCallData.SourceSMDRRecord == null) return;

            Device device = relatedDeviceCallData.DeviceToCredit;

            if (device is StatisticsQueue)
            {
                List<DeviceCallData> deviceCallDataForQueues = new List<DeviceCallData>();
                //check to see if the device is part of a queue group
                foreach (Device d in devicesInConference.Keys)
                {
                    if (d is QueueGrp)
                    {
                        if (((QueueGrp)d).Queues.ContainsValue((Queue)relatedDeviceCallData.DeviceToCredit as StatisticsQueue))
                        {
                            // One copy is added for each queue group in the conference that holds
                            // this queue, keyed by that queue group.
                            DeviceCallData deviceCallData = new DeviceCallData(d, relatedDeviceCallData.StartTime, relatedDeviceCallData.EndTime,
                                                                               relatedDeviceCallData.SourceSMDRRecord);
                            deviceCallDataForQueues.Add(deviceCallData);
                        }
                    }
                }

                foreach (DeviceCallData deviceCallData in deviceCallDataForQueues)
                {
                    AddDeviceCallData(deviceCallData, deviceCallDataForDevices);
                }
            }
        }

        /// <summary>
        /// Copies the window to the record's answering agent group, but only when the device is the
        /// record's called party and is a voice agent or extension.
        /// </summary>
        private void CreateDeviceCallDataForAnsweringAgentGroup(DeviceCallData relatedDeviceCallData, Dictionary<Device, List<DeviceCallData>> deviceCallDataForDevices)
        {
            if (relatedDeviceCallData == null || relatedDeviceCallData.SourceSMDRRecord == null) return;

            Device device = relatedDeviceCallData.DeviceToCredit;
            ISMDRRecord smdrRecord = relatedDeviceCallData.SourceSMDRRecord;

            if (smdrRecord.AnsweringAgentGrp != null && device == smdrRecord.CalledParty)
            {
                if (device is VoiceAgent || device is VoiceExtn)
                {
                    DeviceCallData deviceCallData = new DeviceCallData(smdrRecord.AnsweringAgentGrp, relatedDeviceCallData.StartTime, relatedDeviceCallData.EndTime,
                                                                   relatedDeviceCallData.SourceSMDRRecord);

                    AddDeviceCallData(deviceCallData, deviceCallDataForDevices);
                }
            }
        }

        /// <summary>
        /// Copies the window to the employee of each role the voice agent or extension plays in the
        /// record. A device in several roles yields several copies, one per matching employee.
        /// </summary>
        private void CreateDeviceCallDataForEmployee(DeviceCallData relatedDeviceCallData, Dictionary<Device, List<DeviceCallData>> deviceCallDataForDevices)
        {
            if (relatedDeviceCallData == null || relatedDeviceCallData.SourceSMDRRecord == null) return;

            Device device = relatedDeviceCallData.DeviceToCredit;
            ISMDRRecord smdrRecord = relatedDeviceCallData.SourceSMDRRecord;

            //deal with Calling Employee
            if (device is VoiceAgent || device is VoiceExtn)
            {
                if (smdrRecord.CallingEmployee != null && device == smdrRecord.CallingParty)
                {
                    DeviceCallData deviceCallData = new DeviceCallData(smdrRecord.CallingEmployee, relatedDeviceCallData.StartTime, relatedDeviceCallData.EndTime,
                                                                       relatedDeviceCallData.SourceSMDRRecord);

                    AddDeviceCallData(deviceCallData, deviceCallDataForDevices);
                }
            }

            //deal with Called Employee
            if (device is VoiceAgent || device is VoiceExtn)
            {
                if (smdrRecord.CalledEmployee != null && device == smdrRecord.CalledParty)
                {
                    DeviceCallData deviceCallData = new DeviceCallData(smdrRecord.CalledEmployee, relatedDeviceCallData.StartTime, relatedDeviceCallData.EndTime,
                                                                                     relatedDeviceCallData.SourceSMDRRecord);


                    AddDeviceCallData(deviceCallData, deviceCallDataForDevices);
                }
            }

            //deal with Third party employee employee
            if (device is VoiceAgent || device is VoiceExtn)
            {
                if (smdrRecord.ThirdEmployee != null && device == smdrRecord.ThirdParty)
                {
                    DeviceCallData deviceCallData = new DeviceCallData(smdrRecord.ThirdEmployee, relatedDeviceCallData.StartTime, relatedDeviceCallData.EndTime,
                                                                      relatedDeviceCallData.SourceSMDRRecord);

                    AddDeviceCallData(deviceCallData, deviceCallDataForDevices);
                }
            }
        }


        /// <summary>
        /// A voice agent's associated extension gets the same window and record as the agent.
        /// </summary>
        private void CreateDeviceCallDataForAssociatedExtension(DeviceCallData relatedDeviceCallData, Dictionary<Device, List<DeviceCallData>> deviceCallDataForDevices)
        {
            if (relatedDeviceCallData == null) return;

            Device device = relatedDeviceCallData.DeviceToCredit;

            if (device is VoiceAgent && ((VoiceAgent)device).AssocExtn != null)
            {
                DeviceCallData deviceCallData = new DeviceCallData(((VoiceAgent)device).AssocExtn, relatedDeviceCallData.StartTime, relatedDeviceCallData.EndTime,
                                                                   relatedDeviceCallData.SourceSMDRRecord);

                AddDeviceCallData(deviceCallData, deviceCallDataForDevices);
            }
        }


       /// <summary>
       /// For a voice agent, may first rewrite the record's parser times to the entry's window:
       /// with the setting on, only to shorten a longer record; with it off, whenever they differ
       /// and the window is not zero. This runs even when crediting is not allowed.
       /// </summary>
       private bool CreditSMDRForDevice(DeviceCallData deviceCallData, bool allowCrediting = true)
       {
           bool result = false;
           if (deviceCallData == null) return result;

           ISMDRRecord smdrRecord = deviceCallData.SourceSMDRRecord;
           ISMDRParser parser = smdrRecord.Parser;

           if (deviceCallData.DeviceToCredit is VoiceAgent)
           {
               bool updateSMDRRecord = false;
               if (StatisticGlobal.Settings.CreditCallDurationForConfernceCallsOnVirtualQueues &&
                        parser.CallDurationTotalSecs > deviceCallData.DurationInSeconds)
               {
                   updateSMDRRecord = true;
               }
               else if (!StatisticGlobal.Settings.CreditCallDurationForConfernceCallsOnVirtualQueues &&
                        parser.CallDurationTotalSecs != deviceCallData.DurationInSeconds &&
                        deviceCallData.DurationInSeconds != 0)
               {
                   updateSMDRRecord = true;
               }

               if (updateSMDRRecord)
               {
                   // The record's start keeps the answer delay. Example: window 10:01:00–10:03:00
                   // with 15 s to answer gives RecordStarted 10:00:45, RecordTime 10:01:00,
                   // RecordGenerated 10:03:00 and a 120 s duration.
                   if (parser.TimeToAnswerSecs > 0)
                   {
                       parser.RecordStarted = deviceCallData.StartTime.Subtract(TimeSpan.FromSeconds(parser.TimeToAnswerSecs));
                   }
                   else
                   {
                       parser.RecordStarted = deviceCallData.StartTime;
                   }

                   parser.RecordTime = deviceCallData.StartTime;
                   parser.RecordGenerated = deviceCallData.EndTime;
                   parser.SetCallDuration((int)deviceCallData.DurationInSeconds);
               }
           }

           if (allowCrediting)
           {
               Device d = deviceCallData.DeviceToCredit;

               // A failing CreditDevice is only logged at debug level; result and Credited stay
               // false.
               try
               {
                   result = d.CreditDevice(smdrRecord);
                   deviceCallData.Credited = result;
               }
               catch (Exception e)
               {
                   Logger.Log(Level.Debug, "Failed to credit the specified device[{0}] with error message: .{1}", d.ID, e.Message);
               }
           }

           return result;
       }

        /// <summary>
        /// One device's time window taken from one source SMDR record, plus whether crediting it
        /// succeeded.
        /// </summary>
        class DeviceCallData
        {
            private Device deviceToCredit;
            DateTime startTime;
            DateTime endTime;
            long duration;
            ISMDRRecord sourceSMDRRecord;
            bool credited;

            public DeviceCallData(Device device, DateTime startTime, DateTime endTime, ISMDRRecord sourceSMDRRecord)
            {
                deviceToCredit = device;
                this.startTime = startTime;
                this.endTime = endTime;
                this.sourceSMDRRecord = sourceSMDRRecord;
                credited = false;
                duration = (long)(endTime.Subtract(startTime).Duration().TotalSeconds);
            }

            public Device DeviceToCredit
            {
                get { return deviceToCredit; }
                set { deviceToCredit = value; }
            }

            public DateTime StartTime
            {
                get { return startTime; }
                set { startTime = value; }
            }

            public DateTime EndTime
            {
                get { return endTime; }
                set { endTime = value; }
            }

            public long DurationInSeconds
            {
                // Recomputed from the current start and end on every read, as an absolute
                // difference truncated to whole seconds. Example: 10:01:00.0 to 10:03:00.9 gives
                // 120, and swapped times give the same.
                get { return (long)(endTime.Subtract(startTime).Duration().TotalSeconds); }
                set { duration = value; }
            }

            public ISMDRRecord SourceSMDRRecord
            {
                get { return sourceSMDRRecord; }
                set { sourceSMDRRecord = value; }
            }

            public bool Credited
            {
                get { return credited; }
                set { credited = value; }
            }

            private bool PegDeviceAsCalledParty
            {
                get { return SourceSMDRRecord.CalledParty == DeviceToCredit && SourceSMDRRecord.CalledPegCount; }
            }

            private bool PegDeviceAsCallingParty
            {
                get { return SourceSMDRRecord.CallingParty == DeviceToCredit && SourceSMDRRecord.CallingPegCount; }
            }

            private bool PegDeviceAsThirdParty
            {
                get { return SourceSMDRRecord.ThirdParty == DeviceToCredit && SourceSMDRRecord.ThirdPegCount; }
            }

            /// <summary>
            /// True when the device is the record's called, calling or third party and the record's
            /// peg flag for that role is set.
            /// </summary>
            public bool PegDevice
            {
                get { return PegDeviceAsCalledParty || PegDeviceAsCallingParty || PegDeviceAsThirdParty; }
            }
        }
    }
}
