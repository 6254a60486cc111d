/*
 * Holds one node's settings, loaded from the site dataset, and routes the node's incoming data and
 * alarm changes. The constructor loads the node row, lets the subclass fill the stream-keyed filer
 * map through AdjustDataFilers, resets those filers and raises the initial alarms. Load,
 * AdjustDataFilers, InitAlarms and the other abstract or virtual hooks run from this base
 * constructor, before any derived constructor body. Records, day changes, pulses and
 * buffered-record markers arrive from outside and go to the filer registered for the stream, or to
 * every filer. Alarm bits live in Alarms, and each change pushes the full flag set to AlarmWrapper
 * under the node's Pkey.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream;
using jaltaRen.Interfaces;
using jaltaRen.Services.EnterpriseServer.RealTime;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using System.Data;
using global::Elderix.PlatformGateway.Messaging;
using System.Linq;

namespace jaltaRen.Services.EnterpriseServer
{
    //+=============================================================================

    /// <summary>This is a base node that expose the characteristics of a node.
    /// Carrier, Tandem trunk and Peer are accessible using this base node.
    /// </summary>

    public abstract class Node
    {
        /// <summary>
        /// Pkey is the node row's key and also the key EvaluateAlarms reports under, so Load must
        /// set it before InitAlarms runs.
        /// </summary>
        public Guid Pkey { get; protected set; }
        public int Id { get; protected set; }
        public String Name { get; protected set; }
        public String IpAddress { get; protected set; }
        public String PbxName { get; protected set; }

        public String ComputerName { get; protected set; }
        public Guid ComputerID { get; protected set; }

        public Guid Site { get; set; }
        public string PresenceServerIpAddress { get; protected set; }

        public bool Licensed { get; protected internal set; }
        public bool IsValid { get; protected internal set; }

        public AlarmsData Alarms { get; protected set; }

        public jaltaRen.BAL.NodeTypes Type { get; protected internal set; }
        /// <summary>
        /// This property returns true if the Node Type is Voice
        /// </summary>
        public bool IsVoice
        {
            get { return BAL.MediaTypeHelper.IsVoiceMedia(Type); }
        }

        /// <summary>
        /// This property returns true if the node type is Mitai
        /// </summary>
        public bool IsMiTAI
        {
            get { return Type == jaltaRen.BAL.NodeTypes.SX2000withMiTAI; }
        }

        public bool IsVWM
        {
            get { return Type == jaltaRen.BAL.NodeTypes.VWM; }
        }

        /// <summary>
        /// Returns false for every node; the property is not virtual, so no subclass can change it.
        /// </summary>
        public bool IsOranda
        {
            get { return false; }
        }
        /// <summary>
        /// This property returns true if the Node Type is Exchange
        /// </summary>
        public bool IsExchange
        {
            get { return BAL.MediaTypeHelper.IsExchangeMedia(Type); }
        }

        /// <summary>
        /// This property returns true if the Node Type is Offboard.
        /// </summary>
        public bool IsOffboard
        {
            get { return BAL.MediaTypeHelper.IsOffboardMedia(Type); }
        }

        /// <summary>
        /// Set by LoadTimeZone from the site's time-zone key; Load throws if no valid key is found.
        /// </summary>
        public string TimeZoneName { get; set; }
        
        public EnterpriseServer MyEnterpriseServer { get; protected set; }

        public DateTime LastRefreshTime { get; protected set; }
        public abstract bool IsFilingInRealtime { get; }

        public bool IsRunningInSimulationMode { get; protected set; }

        public bool IgnoreSequenceErrors { get; protected set; }

        public bool FileAllEvents { get; protected set; }

        public bool IsExtendedACD { get; protected set; }

        public abstract DateTime CurrentDay { get; }   // Read only property 

        /// <summary>
        /// Holds at most one filer per stream type and is filled by the subclass's
        /// AdjustDataFilers. A stream with no entry makes GetFiler return null, and data for that
        /// stream is dropped without a log entry.
        /// </summary>
        protected Dictionary<StreamTypes, RecordFiler> m_dataFilers;

        protected Node(DSYourSite dsYourSite, Guid pkey, EnterpriseServer enterpriseServer)
        {
            Name = string.Empty;
            IpAddress = string.Empty;
            PbxName = string.Empty;
            IsRunningInSimulationMode = false;
            IsValid = true;
            FileAllEvents = false;
            IgnoreSequenceErrors = false;
            IsExtendedACD = false;
            m_dataFilers = new Dictionary<StreamTypes, RecordFiler>();
            Alarms = new AlarmsData();
            MyEnterpriseServer = enterpriseServer;

            // Load runs first because it sets Pkey, Id and Type, which filing and alarm reporting
            // use. A load failure, such as a bad time-zone key, throws out of the constructor.
            Load(dsYourSite, pkey);

            StartFiling();

            LastRefreshTime = DateTime.MinValue;

            // InitAlarms runs last, so its first alarm report goes out under the Pkey that Load
            // set.
            InitAlarms();
        }
        
        public abstract void SendSyncDBMsg();
        public abstract void QueryAllQueueStatus();
        
        
        /// <summary>
        /// Finds the node row by key and reads the node's SIP attributes from the global Yoursite
        /// dataset, not from the dsYourSite argument. Gateway and presence-server data are taken
        /// only when exactly one SIP row refers to the node.
        /// </summary>
        public void Load(DSYourSite dsYourSite, Guid pkey)
        {
            var nodeRow = dsYourSite.tblEnterpriseConfig_Node.FindByPkey(pkey);
            DataRow[] attrib = ((DataTable)jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS.tblEnterpriseConfig_Node_Attributes_SIP)
                .Select(string.Format("FKNode = '{0}'", pkey));
            string gatewayIP = "";
            // Zero or several matching SIP rows leave the gateway out and PresenceServerIpAddress
            // unset.
            if (attrib.Length == 1)
            {
                var row = attrib[0] as DSYourSite.tblEnterpriseConfig_Node_Attributes_SIPRow;
                if (!row.IsFKGatewayNull())
                {
                    var gatewayRow = dsYourSite.tblEnterprise_Gateway.FindByPkey(row.FKGateway);
                    if (gatewayRow != null)
                    {
                        gatewayIP = (string)((DataRow)gatewayRow)["Proxy"];
                        // The proxy is appended to the dataset row's own IPAddress, so IpAddress
                        // becomes a comma list. For example, node address A with proxy P gives
                        // "A,P".
                        nodeRow.IPAddress += "," + gatewayIP;
                    }
                }
                if (!row.IsPresenceServerNull())
                {
                    PresenceServerIpAddress = row.PresenceServer;
                }
            }
            Pkey = pkey;
            Id = nodeRow.NodeID;
            Name = nodeRow.Name;
            IpAddress = nodeRow.IPAddress;
            PbxName = string.Empty;
            // FKNodeType is cast directly to NodeTypes, and IsVoice, IsMiTAI, IsVWM and the other
            // type checks are all derived from it.
            Type = (BAL.NodeTypes)nodeRow.FKNodeType;
            Site = nodeRow.FKSite;

            // LoadConfig is the subclass hook that runs before the simulation check.
            // IsRunningInSimulationMode has a protected setter, so only subclass code can turn it
            // on before that check.
            LoadConfig(dsYourSite);
            LoadComputerName(dsYourSite, nodeRow);

            // If the Node is running in Simulation mode we need to configure it accordingly 
            if (IsRunningInSimulationMode)
            {
                SetSimulationConfigStrings();
            }

            // LoadTimeZone runs after the other fields are assigned. If it throws, the node is
            // left with its identity set but no time zone.
            LoadTimeZone(dsYourSite, nodeRow.FKSite);
        }
        protected abstract void LoadConfig(DSYourSite dsYourSite);
        protected abstract void SetSimulationConfigStrings();

        #region Event Handling

        /// <summary>
        /// For MiTAI nodes outside simulation, a record starting with "--y" gets the server time
        /// appended, and one starting with "--k" gets it appended to its class code. Other records
        /// pass through unchanged. The record then goes to the three-argument overload with filing
        /// requested; the base version of that overload does nothing.
        /// </summary>
        public void OnNewRecordReceived(StreamTypes streamType, string record)
        {
            if (IsMiTAI && !IsRunningInSimulationMode)
            {
                if (record.StartsWith("--y"))
                {
                    record = RecordHelper.AppendServerTime(record);
                }
                else if (record.StartsWith("--k"))
                {
                    record = RecordHelper.AppendServerTimeToClassCode(record);
                }
            }

            OnNewRecordReceived(streamType, record, true);
        }

        /// <summary>
        /// Every filer moves to newDay before queue status is queried again and the BAL statistics
        /// for this node Id are reset.
        /// </summary>
        public void OnNewDay(string record, DateTime newDay)
        {
            Logger.Log(Level.Info, "{0} media {1} is moving to a new day {2} based on the record {3}", Type, Id, newDay.ToString("yyyy/MM/dd"), record);
            foreach (RecordFiler filer in m_dataFilers.Values)
            {
                filer.StartNewDay(newDay);
            }
            QueryAllQueueStatus();
            MyEnterpriseServer.BALStateMachine.ResetStats(this.Id);
        }

        #endregion
        #region Filing
        protected abstract void AdjustDataFilers();

        /// <summary>
        /// Filers are reset only after the subclass has adjusted the map, so filers that are added
        /// and filers that are kept both start from a reset state.
        /// </summary>
        public void StartFiling()
        {
            AdjustDataFilers();
            foreach (RecordFiler filer in m_dataFilers.Values)
            {
                filer.Reset();
            }
        }
        public void StopFiling()
        {
            // Closes every filer but keeps the map itself.
            if (m_dataFilers != null)
            {
                foreach (RecordFiler filer in m_dataFilers.Values)
                {
                    filer.Close();
                }
            }
        }
        public void ResetDataLink(StreamTypes streamType)
        {
            foreach (RecordFiler filer in m_dataFilers.Values)
            {
                filer.Reset();
            }
        }

        /// <summary>
        /// Returns null when no filer is registered for the stream.
        /// </summary>
        public IStreamStatsData GetStreamStats(StreamTypes streamType)
        {
            IStreamStatsData result = null;
            RecordFiler filer = GetFiler(streamType);
            if (filer != null)
            {
                result = filer.StreamStats;
            }
            return result;
        }

        /// <summary>
        /// Map the device ids from the events to the correct Pkey
        /// </summary>
        /// <param name="record"></param>
        public void MassageDeviceIds(ConversationEvent record)
        {
            // The connection's pkey is overwritten only when its SIP endpoint matches a device;
            // otherwise the pkey keeps whatever value it had.
            if (record.ConnectionID != null)
            {
                Device device = ((DeviceMgr)MyEnterpriseServer.BALStateMachine.DeviceMgrAccessors).GetDeviceBySipEndpoint(record.ConnectionID.DeviceId);
                if (device != null)
                {
                    record.ConnectionID.DevicePkey = device.PKey;
                }
            }

            if (record.DeviceIds != null)
            {
                // Each id that matches a device gets that device's pkey, and an Employee match
                // also replaces the id with the employee's LineUri. An id with no match gets
                // Guid.Empty. The rebuilt list then replaces record.DeviceIds.
                List<DeviceId> deviceIds = record.DeviceIds.Select(deviceId =>
                                          {
                                              Device device = ((DeviceMgr)MyEnterpriseServer.BALStateMachine.DeviceMgrAccessors).GetDeviceBySipEndpoint(deviceId.Id);
                                              if (device != null)
                                              {
                                                  deviceId.DevicePkey = device.PKey;
                                                  if (device is Employee)
                                                  {
                                                      deviceId.Id = (device as Employee).LineUri;
                                                  }
                                              }
                                              else
                                              {
                                                  deviceId.DevicePkey = Guid.Empty;
                                              }
                                              return deviceId;
                                          }).ToList();
                record.DeviceIds = deviceIds;
            }
        }

        public void FileRecord(ConversationEvent record)
        {
            // Conversation events always go to the Mitai-stream filer. A node without that filer
            // drops them with no log entry.
            RecordFiler filer = GetFiler(StreamTypes.Mitai);
            if (filer != null)
            {
                // Device ids are mapped before filing so the filed record carries device pkeys
                // rather than raw endpoints.
                MassageDeviceIds(record);
                filer.FileRecord(record);
                if (filer.IsFilingBufferedRecords)
                {
                    // Counts records received while a buffered replay is in progress on this
                    // filer.
                    filer.IncrementBufferedRecordReceivedCount();
                }
            }
        }

        public void FileInfoRecord(string infoMsg, StreamTypes streamType)
        {
            RecordFiler filer = GetFiler(streamType);
            if (filer != null)
            {
                filer.FileInfoRecord(infoMsg);
            }
        }

        protected RecordFiler GetFiler(StreamTypes streamType)
        {
            // A missing stream returns null instead of letting the indexer throw
            // KeyNotFoundException.
            if (!m_dataFilers.ContainsKey(streamType))
            {
                return null;
            }
            return m_dataFilers[streamType];
        }

        public void FileInfoRecord(string infoMsg)
        {
            // The message is handed to every filer. A filer that overrides FileInfoRecord may
            // ignore it, as TrafficFiler does.
            foreach (RecordFiler recordFiler in m_dataFilers.Values)
            {
                recordFiler.FileInfoRecord(infoMsg);
            }
        }
        #endregion

        #region Alarms
        public void ClearAllAlarms()
        {
            // Clears every bit and then pushes the now-empty set.
            Alarms.Reset();
            EvaluateAlarms();
        }

        public void UpdateAlarms(AlarmTypes aAlarms, bool aIsAlerting)
        {
            UpdateAlarms((uint)aAlarms, aIsAlerting);
        }

        /// <summary>
        /// aAlarms may hold several bits at once. VWM nodes ignore every change, and nothing is
        /// pushed for them.
        /// </summary>
        public void UpdateAlarms(uint aAlarms, bool aIsAlerting)
        {
            if (!IsVWM)
            {
                if (aIsAlerting)
                {
                    Alarms.Set(aAlarms);
                }
                else
                {
                    Alarms.Clear(aAlarms);
                }
                EvaluateAlarms();
            }
        }

        public virtual void ResetAlarms()
        {
            ClearAllAlarms();
            foreach (RecordFiler filer in m_dataFilers.Values)
            {
                // Filers are reset after the alarms are cleared, and the "Alarms Reset" info line
                // is then written to each filer.
                filer.Reset();   // To provide warm restart capability.
            }
            FileInfoRecord("Alarms Reset");
        }

        public virtual void SetAlarmFromCollector(uint collectorAlarm)
        {
            // Applies only to voice nodes. The collector-owned bits are cleared first so that bits
            // the collector no longer reports drop off, and then the reported bits are set.
            // Because both steps go through UpdateAlarms, two alarm reports are pushed.
            if (IsVoice)
            {
                ResetCollectorAlarms();
                UpdateAlarms(collectorAlarm, true);
                // The ACD filer is reset whenever either the ACD link or the SMDR link is down
                // after the update.
                if (Alarms.IsSet(AlarmTypes.ACDLinkDown) || Alarms.IsSet(AlarmTypes.SMDRLinkDown))
                {
                    // To provide warm restart capability. SMDR and ACD Filers need to restart gracefully after reading Duplexes.
                    RecordFiler filer = GetACDFiler();
                    if (filer != null)
                    {
                        filer.Reset();
                    }
                }
            }
        }

        protected void ResetCollectorAlarms()
        {
            // Clears a fixed mask of bits; bits outside the mask keep their state.
            UpdateAlarms(0x03F00041u, false);
        }

        protected AcdRecordFiler GetACDFiler()
        {
            RecordFiler filer = GetFiler(StreamTypes.ACD);
            if (filer == null)
            {
                return null;
            }

            // Returns null both when there is no ACD filer and when the registered filer is not an
            // AcdRecordFiler.
            return filer as AcdRecordFiler;
        }

        protected SmdrRecordFiler GetSmdrFiler()
        {
            RecordFiler filer = GetFiler(StreamTypes.SMDR);
            if (filer == null)
            {
                return null;
            }

            return filer as SmdrRecordFiler;
        }

        protected virtual void InitAlarms()
        {
            // A new node starts with SMDR link down raised until a later update clears it.
            UpdateAlarms(AlarmTypes.SMDRLinkDown, true);
        }

        private void EvaluateAlarms()
        {
            // Pushes the whole flag set, not just the bits that changed.
            AlarmWrapper.UpdateAlarms(Pkey, Alarms.AlarmFlags);
        }

        #endregion
        //+==============================================================================

        /// <summary>
        /// It looks like the majority of the time, the computer name isn't set up, and the
        /// code uses the "Not Assigned" string to mean that.  Might be easier just to ignore the null table value and
        /// return "Not Assigned"
        /// </summary>
        /// <param name="dsYourSite"></param>
        /// <param name="nodeRow"></param>
        protected void LoadComputerName(DSYourSite dsYourSite, DSYourSite.tblEnterpriseConfig_NodeRow nodeRow)
        {
            // Any exception is logged and swallowed, so Load continues with an empty ComputerID
            // and ComputerName.
            try
            {
                ComputerID = Guid.Empty;
                ComputerName = string.Empty;
                if (nodeRow.IsFKComputerNameNull())
                {
                    // A missing computer key is logged as an error only for Mitai nodes; other
                    // node types skip it silently.
                    if (nodeRow.NodeType == Lookup.NodeTypes.Mitai)
                    {
                        Logger.Log(Level.Error, "Media {0} does not have a valid computer name", Id);
                    }
                    return;
                }
                var computerName = dsYourSite.tblEnterprise_Computer.FindByPkey(nodeRow.FKComputerName);
                if (computerName != null)
                {
                    string name = computerName.ComputerName;
                    // An empty name, or "Not assigned" in any letter case, counts as unassigned
                    // and leaves ComputerID as Guid.Empty.
                    if (string.IsNullOrEmpty(name) || string.Compare(name, "Not assigned", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        Logger.Log(Level.Warn, "Media {0} doesn't have computer name assigned", Id);
                    }
                    else
                    {
                        ComputerID = nodeRow.FKComputerName;
                        ComputerName = name;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        protected void LoadTimeZone(DSYourSite dsYourSite, Guid siteID)
        {
            var site = dsYourSite.tblEnterpriseConfig_Site.FindByPkey(siteID);
            if (site != null)
            {
                // Only keys 1 through 74 are accepted. For example, 12 resolves to a zone name,
                // while 0 or 75 is logged and throws.
                if (site.FKTimeZone > 0 && site.FKTimeZone < 75)
                {
                    TimeZoneName = TimeZone.GetZone(site.FKTimeZone);
                }
                else
                {
                    Logger.Log(Level.Error, "Invalid time zone Pkey {0} for node {1}", site.FKTimeZone, this.Id);
                    throw new DSYourSiteInternalDataLoadException("Falied to load Node Time Zone.");
                }
            }
            else
            {
                throw new DSYourSiteInternalDataLoadException("Falied to load Node Time Zone.");
            }
        }

        public virtual void ProcessAtMidnight()
        {
            foreach (var filer in m_dataFilers.Values)
            {
                filer.ProcessAtMidnight();
            }
        }

        /// <summary>
        /// Pulse is forwarded to every filer. TrafficFiler uses it to roll its file over to the
        /// node's current day.
        /// </summary>
        public virtual void Pulse()
        {
            foreach (var filer in m_dataFilers.Values)
            {
                filer.Pulse();
            }
        }

        /// <summary>
        /// The base implementation ignores records; subclasses that accept raw stream records
        /// override it.
        /// </summary>
        public virtual void OnNewRecordReceived(StreamTypes streamType, string record, bool bFileRecord)
        {
        }

        public virtual void OnNewRecordReceived(ConversationEvent record)
        {
        }

        public void OnBeginReceiveBufferedRecords(StreamTypes streamType)
        {
            // Switches the stream's filer into buffered mode. With no filer for the stream, this
            // does nothing.
            RecordFiler filer = GetFiler(streamType);
            if (filer != null)
            {
                filer.BeginFilingBufferedRecords();
            }
        }

        /// <summary>
        /// If the collector's count differs from the filer's own count, the filer's count is used.
        /// For example, 100 sent and 98 filed finishes with 98 and replies 98. If the filer is not
        /// buffering, the reply reports 0. A reply is sent only when a filer exists for the stream.
        /// </summary>
        public void OnEndReceiveBufferedRecords(StreamTypes streamType, int count)
        {
            RecordFiler filer = GetFiler(streamType);
            if (filer != null)
            {
                if (filer.IsFilingBufferedRecords)
                {
                    if (filer.BufferedRecordsFiledCount != count)
                    {
                        Logger.Log(Level.Error, "Buffered records sent: {0}, received: {1}", count, filer.BufferedRecordsFiledCount);
                        count = filer.BufferedRecordsFiledCount;
                    }

                    filer.FinishFilingBufferedRecords(count);
                }
                else
                {
                    Logger.Log(Level.Error, "OnEndReceiveBufferedRecords(). Currently not buffering {0} data for node {1}", streamType, Id);
                    count = 0;
                }

                MyEnterpriseServer.CollectorServer.SendToCollector(Id, CollectorServerMsg.CreateBufferedRecordsReceivedMsg(Id, streamType, count));
            }
        }
    }
}
