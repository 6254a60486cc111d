/*
 * Cross-checks each node's configured agents or extensions against the records seen for them. It
 * warns about devices marked real-time that produce ACD records but no MiTAI record. Start
 * registers one Media per node with a MiTAI attribute row, adding agents when the node uses ACD
 * hot desking and extensions otherwise. HandleAcdRecord sets the per-device flags "ACD record
 * seen" and "MiTAI record seen". Finish classifies each device and reports two kinds of warning
 * per node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jaltaRen.CallControl.Events;
using jaltaRen.CallControl.Events.Formatters;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;

namespace jaltaRen.Validation.Validators
{
	public class AgentsActiveNotMarkedValidator : Validator
	{
		private readonly Dictionary<int, Media> statusByMedia = new Dictionary<int, Media>();

		public override string Name
		{
			get { return "Advanced Realtime Validator"; }
		}

		public override string Description
		{
			get { return "Checks for Agents and Extensions that are not marked advanced realtime and reporting yet are showing activity, and Agents and Extensions that are marked for advanced realtime and reporting, but are not showing advanced data."; }
		}

		public override void Start()
		{
			foreach (var node in Context.YourSiteConfig.tblEnterpriseConfig_Node)
			{
				var mitaiRows = Context.YourSiteConfig.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Select("fknode = '" + node.Pkey + "'");
				if (mitaiRows.Length != 0)
				{
					var mitaiConfigRow = mitaiRows[0] as DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow;
					var media = new Media
					{
						IsConfiguredAsHotdesking = mitaiConfigRow.HasACDHotDesking,
                        Id = node.NodeID
					};

					statusByMedia[node.NodeID] = media;

                    // The hot-desking flag picks both the configuration table loaded here and
                    // which record field, agent or extension, is matched later in
                    // RealAcdEventReceived.
                    if (media.IsConfiguredAsHotdesking)
                    {
                        var agentCfgRows = Context.YourSiteConfig.tblConfig_Agent.Select("fknode = '" + node.Pkey + "'");
                        foreach (var row in agentCfgRows)
                        {
                            var cfgRow = (DSYourSite.tblConfig_AgentRow)row;
                            media.AddDevice(cfgRow.Reporting, cfgRow.IsEnabledForMitai, cfgRow.IsRealTime);
                        }
                    }
                    else
                    {
                        var extnCfgRows = Context.YourSiteConfig.tblConfig_Extension.Select("fknode = '" + node.Pkey + "'");
                        foreach (var row in extnCfgRows)
                        {
                            var cfgRow = (DSYourSite.tblConfig_ExtensionRow)row;
                            media.AddDevice(cfgRow.Reporting, cfgRow.IsEnabledForMitai, cfgRow.IsRealTime);
                        }
                    }
				}
			}
		}

		public override void HandleAcdRecord(int mediaId, AcdRecord record)
		{
			if (!statusByMedia.ContainsKey(mediaId))
			{
				return;
			}

			var status = statusByMedia[mediaId];

			// Only the listed record types count as ACD activity; StartupMaintenance records are
			// the MiTAI side, and any other type is ignored.
			switch (record.Type)
			{
				case AcdRecord.RecordType.AgentStatus:
				case AcdRecord.RecordType.ConfigurationSettings:
				case AcdRecord.RecordType.ExtensionStatus:
				case AcdRecord.RecordType.ReportingInternalCall:
				case AcdRecord.RecordType.ReportingRedirectionOnNoAnswerInternal:
				case AcdRecord.RecordType.ReportingRedirectionOnNoAnswerOutbound:
				case AcdRecord.RecordType.TelephonySettings:
				case AcdRecord.RecordType.TrunkAndDtmfStatus:
					RealAcdEventReceived(record, status);
					break;
                case AcdRecord.RecordType.StartupMaintenance:
                    RealMiTAIEventRecieved(record, status);
                    break;
			}
		}

        private static void RealMiTAIEventRecieved(Record record, Media media)
        {
            // The header is read outside the try, so the catch below covers only the DN lookup and
            // flag update.
            CallControlEventHeader header = PipeDelimitedFormatter.DesearializeHeader(record.RawRecord);

            try
            {
                // Feature notification events do not count as a MiTAI record for the device.
                if (header.EventType != EventType.CmiiFeatureNotificationEvent)
                {
                    var dn = header.DN;
                    media.ReportMitaiRecordFor(dn);
                }
            }
            catch (NullReferenceException)
            {
                //Some records have a "null" value in place of the device value for some reason, so this will slip through and must be caught
            }
        }

		private static void RealAcdEventReceived(AcdRecord record, Media media)
		{
			var agent = record.Agent;
			var extn = record.Extn;

			try
			{
                // Records whose agent or extension is not a configured device are dropped inside
                // ReportAcdRecordFor.
                media.ReportAcdRecordFor(media.IsConfiguredAsHotdesking ? agent : extn);
			} catch (NullReferenceException)
			{
			    //Some records have a "null" value in place of the device value for some reason, so this will slip through and must be caught
			}
		}

		public override void Finish()
		{
			foreach (var media in statusByMedia.Values)
			{
				ValidateMedia(media);
			}

			base.Finish();
		}

		private void ValidateMedia(Media media)
		{
            media.SortDevices();

            var devices = media.GetDeviceList();

            // Deferred query, evaluated again by each Count() and by the loop in
            // BuildFaultyDeviceText; no flags change in between, so the results agree.
            var faultyDevices = devices.Where(device => device.IsShowingActivityButMissingMitaiFlag);

		    if (faultyDevices.Count() > 0)
			{
                ReportFaultyDevices(media, faultyDevices, "may need to be set to advanced realtime and reporting");
			}

            var incompleteDevices = devices.Where(device => device.IsConfiguredProperlyButStillMissingMonitor);

            if (incompleteDevices.Count() > 0)
            {
                ReportFaultyDevices(media, incompleteDevices, "are configured for advanced realtime and reporting but don't have MiTAI monitors");
            }
		}

        private void ReportFaultyDevices(Media media, IEnumerable<DiscoveredDevice> devicesThatNeedToBeMonitored, string errorDescription)
        {
            // Summary such as "Node 3 has 2 agent(s) that may need to be set to advanced realtime
            // and reporting".
            var result = new ValidationResult(ValidationResultType.Warning, Name, string.Format("Node {0} has {1} {2}(s) that {3}", media.Id, devicesThatNeedToBeMonitored.Count(), media.DeviceType, errorDescription), Name);

            var listOfDevices = BuildFaultyDeviceText(media, devicesThatNeedToBeMonitored, errorDescription);
            result.AdditionalDetails.Add(new ValidationResult.AdditionalDetail(listOfDevices));

            Report(result);
        }

        private static string BuildFaultyDeviceText(Media media, IEnumerable<DiscoveredDevice> devicesThatNeedToBeMonitored, string errorDescription)
        {
            var listOfDevices = new StringBuilder();
            var hadAtLeastOneDevice = false;

            // Produces text such as "The following 2 agent(s) ...: 1001, 1002", with a comma
            // placed before every DN after the first.
            listOfDevices.AppendFormat("The following {0} {1} {2}: ", devicesThatNeedToBeMonitored.Count(), media.IsConfiguredAsHotdesking ? "agent(s)" : "extension(s)", errorDescription);
            foreach (var discrepantDevice in devicesThatNeedToBeMonitored)
            {
                if (hadAtLeastOneDevice)
                {
                    listOfDevices.AppendFormat(", {0}", discrepantDevice.DN);
                    continue;
                }

                listOfDevices.AppendFormat("{0}", discrepantDevice.DN);
                hadAtLeastOneDevice = true;
            }

            return listOfDevices.ToString();
        }


        /// <summary>
        /// The configuration flags and received flags can be set from outside but read only through
        /// the two classification properties below. Ordering is by DN.
        /// </summary>
        private class DiscoveredDevice : IComparable, IComparable<DiscoveredDevice>
        {
            public string DN { get; set; }
		    public bool IsRealTime { private get; set; }
            public bool IsEnabledForMitai { private get; set; }
            public bool MitaiRecordReceived { private get; set; }
            public bool AcdRecordReceived { private get; set; }

            public int CompareTo(object obj)
            {
                if (obj is DiscoveredDevice)
	            {
                    return CompareTo((DiscoveredDevice) obj);
	            }

                // Any object that is not a DiscoveredDevice compares as equal.
                return 0;
            }

            public int CompareTo(DiscoveredDevice other)
            {
                return DN.CompareTo(other.DN);
            }

            public bool IsShowingActivityButMissingMitaiFlag 
            { 
                get 
                { 
                    // For example, IsRealTime true, IsEnabledForMitai false, ACD record seen and
                    // no MiTAI record gives true. Once any MiTAI record arrives, the device is no
                    // longer flagged.
                    return IsRealTime && !IsEnabledForMitai && AcdRecordReceived && !MitaiRecordReceived;
                }
            }

            public bool IsConfiguredProperlyButStillMissingMonitor
            {
                get
                {
                    // Same as the other property, but for devices already enabled for MiTAI, so
                    // the two properties never both hold for one device.
                    return IsRealTime && IsEnabledForMitai && AcdRecordReceived && !MitaiRecordReceived;
                }
            }
        }
        
        private class Media
		{
			public bool IsConfiguredAsHotdesking { get; set; }
			public int Id { get; set; }
		    
            /// <summary>
            /// Keyed by the configured Reporting value, which is also the DN matched by the record
            /// handlers.
            /// </summary>
            private Dictionary<string, DiscoveredDevice> devices = new Dictionary<string, DiscoveredDevice>();

            public void AddDevice(string reporting, bool isEnabledForMitai, bool isRealTime)
            {
                var device = new DiscoveredDevice
                {
                    DN = reporting,
                    IsEnabledForMitai = isEnabledForMitai,
                    IsRealTime = isRealTime,
                };

                // A repeated Reporting value replaces the earlier device and its flags.
                devices[reporting] = device;
            }

            public void ReportMitaiRecordFor(string dn)
            {
                // Null or unknown DNs are ignored, so only configured devices are ever flagged.
                if (dn == null || !devices.ContainsKey(dn))
                {
                    return;
                }

                devices[dn].MitaiRecordReceived = true;
            }

            public void ReportAcdRecordFor(string dn)
            {
                if (dn == null || !devices.ContainsKey(dn))
                {
                    return;
                }

                devices[dn].AcdRecordReceived = true;
            }

		    public IEnumerable<DiscoveredDevice> GetDeviceList ()
		    {
                return devices.Values;
		    }

	        public string DeviceType
	        {
                get { return IsConfiguredAsHotdesking ? "agent" : "extension"; }
	        }

		    public void SortDevices()
		    {
                // Replaces the map with a new one filled in ascending DN order. Keying on DN keeps
                // the same keys, since AddDevice sets DN to the key.
                var sortedDevicesByDn = devices.OrderBy(device => device.Value.DN).ToDictionary(device => device.Value.DN, device => device.Value);

                devices = sortedDevicesByDn;
		    }
		}
	}
}
