/*
 * Warns about agents and extensions that are configured as not real time yet appear as a party in
 * SMDR records. Start loads such agents, then such extensions, into one device list, each tied to
 * the id and name of its node. HandleSmdrRecord checks the calling, called and third party of
 * every parsed record against the devices of the record's node. Finish reports every device that
 * matched, attaching the first record that matched it. Devices whose node key does not resolve to
 * a node row are never added, so they are never reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;

namespace jaltaRen.Validation.Validators
{
    public class HistoricalAgentActivityValidator : Validator
    {
        /// <summary>
        /// Agents come before extensions because of the load order in Start. Lookups take the first
        /// match, so this order decides which device a shared reporting number marks first.
        /// </summary>
        private readonly List<Device> historical = new List<Device>();

        public override string Name
        {
            get { return "Historical Agent Activity Validator"; }
        }

        public override string Description
        {
            get { return "Checks for agents and extensions that are historical but showing activity."; }
        }

        public override void Start()
        {
            LoadHistoricalAgents();
            LoadHistoricalExtensions();
        }

        public override void HandleSmdrRecord(int mediaId, SmdrRecord record)
        {
            // Records that failed to parse are ignored entirely.
            if (record.IsParsedSuccessfully)
            {
                ReportActivity(record, record.CallingParty, mediaId);
                ReportActivity(record, record.CalledParty, mediaId);
                ReportActivity(record, record.ThirdParty, mediaId);
            }
        }

        public override void Finish()
        {
            ReportErrors();
            base.Finish();
        }

        private void LoadHistoricalExtensions()
        {
            foreach (var extension in Context.YourSiteConfig.tblConfig_Extension.Cast<DSYourSite.tblConfig_ExtensionRow>().Where(extension => !extension.IsRealTime))
            {
                AddHistoricalDevice(extension.Reporting, extension.FKNode, DeviceType.Extension);
            }
        }

        private void LoadHistoricalAgents()
        {
            foreach (var agent in Context.YourSiteConfig.tblConfig_Agent.Cast<DSYourSite.tblConfig_AgentRow>().Where(agent => !agent.IsRealTime))
            {
                AddHistoricalDevice(agent.Reporting, agent.FKNode, DeviceType.Agent);
            }
        }

        /// <summary>
        /// Reporting is the number compared with SMDR parties; mediaKey is the primary key of the
        /// device's node.
        /// </summary>
        private void AddHistoricalDevice(string reporting, Guid mediaKey, DeviceType deviceType)
        {
            int mediaId;
            string mediaName;
            // The device is dropped when its key has no node row.
            if (GetMediaInfo(mediaKey, out mediaId, out mediaName))
            {
                historical.Add(new Device(reporting, deviceType, mediaId, mediaName));
            }
        }

        private bool GetMediaInfo(Guid mediaKey, out int mediaId, out string mediaName)
        {
            // Both out values are filled on every path: node id and name on a hit, 0 and an empty
            // string on a miss.
            DSYourSite.tblEnterpriseConfig_NodeRow node = Context.YourSiteConfig.tblEnterpriseConfig_Node.FindByPkey(mediaKey);
            bool foundNode;
            if (node != null)
            {
                mediaId = node.NodeID;
                mediaName = node.Name;
                foundNode = true;
            }
            else
            {
                mediaId = 0;
                mediaName = "";
                foundNode = false;
            }
            return foundNode;
        }

        private void ReportActivity(Record record, string reporting, int mediaId)
        {
            // Devices that are already marked are passed over, so each device keeps its first
            // matching record. When an agent and an extension share a reporting number on one
            // node, the first matching record marks the agent and a later one marks the extension.
            Device device = historical.FirstOrDefault(a => a.Reporting == reporting && !a.ShowsActivity && a.MediaId == mediaId);
            if (device != null)
            {
                device.RecordShowingActivity = record;
            }
        }

        private void ReportErrors()
        {
            int faultyDeviceCount = ActiveHistoricalDeviceCount();
            if (faultyDeviceCount > 0)
            {
                // The count is of devices, not records, since each device is marked at most once.
                ValidationResult validationResult = new ValidationResult(ValidationResultType.Warning, Name, faultyDeviceCount + " agents and extensions are marked as historical, but still showing activity", Name);
                // The sort key is the node name and reporting number joined into one string, so
                // numbers order as text: "Node 10" sorts before "Node 9".
                foreach (var device in historical.Where(historicalActivity => historicalActivity.ShowsActivity).OrderBy(activeDevice => activeDevice.MediaName + " " + activeDevice.Reporting))
                {
                    ReportActivityOnHistoricalDevice(device, validationResult);
                }
                Report(validationResult);
            }
        }

        private int ActiveHistoricalDeviceCount()
        {
            return historical.Count(a => a.ShowsActivity);
        }

        private static void ReportActivityOnHistoricalDevice(Device activeDevice, ValidationResult result)
        {
            // Each detail names the device type, number, node name and node id, and carries the
            // record that showed the activity.
            var detail = new ValidationResult.AdditionalDetail(string.Format("{0} {1} on {2} (node {3}) is marked as historical, but is showing activity", activeDevice.Type, activeDevice.Reporting, activeDevice.MediaName, activeDevice.MediaId));
            detail.AssociatedRecords.Add(activeDevice.RecordShowingActivity);
            result.AdditionalDetails.Add(detail);
        }

        private enum DeviceType
        {
            Agent,
            Extension
        }

        private class Device
        {
            public Device(string reporting, DeviceType type, int mediaId, string mediaName)
            {
                Reporting = reporting;
                Type = type;
                MediaId = mediaId;
                MediaName = mediaName;
            }

            public string Reporting { get; private set; }
            public DeviceType Type { get; private set; }
            public int MediaId { get; private set; }
            public string MediaName { get; private set; }
            /// <summary>
            /// A device counts as active as soon as any record is attached.
            /// </summary>
            public bool ShowsActivity
            {
                get { return RecordShowingActivity != null; }
            }
            public Record RecordShowingActivity { get; set; }
        }

    
    }
}
