/*
 * Base node for voice and exchange media servers that turns configured connection strings into
 * per-stream record filers and routes incoming records through them. LoadConfig reads the node's
 * attribute row by node type and sets the SMDR, ACD and traffic connection strings, and
 * SetSimulationConfigStrings can replace them with local TCP endpoints. AdjustDataFilers then
 * creates or closes filers in m_dataFilers to match which strings are non-empty. Incoming records
 * are filed and, for licensed nodes, forwarded to the BAL state machine. Alarms follow collector
 * messages, license events and the midnight rollover, and Pulse injects a periodic refresh event
 * for exchange media.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using System.Data;
using jaltaRen.Interfaces;
using jaltaRen.Framework.Common.Logging;
using System.Collections;
using jaltaRen.BAL;
using jaltaRen.RTStream;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Services.EnterpriseServer.MCC;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using System.IO;
using System.Net;
using jaltaRen.Configuration.EnterpriseServices;

namespace jaltaRen.Services.EnterpriseServer
{
    public class SmdrNode : Node
    {
        protected static string ParseConnectionString(string input)
        {
            String ipaddress = "";
            try
            {
                String[] tmpStrArr = input.Split(":".ToCharArray());
                if (tmpStrArr.Length >= 2)
                {
                    System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(tmpStrArr[0],
                    "TCP;(?<ipAddress>.*)",
                        System.Text.RegularExpressions.RegexOptions.Compiled |
                        System.Text.RegularExpressions.RegexOptions.Singleline);
                    if (m.Success)
                    {
                        ipaddress = m.Groups["ipAddress"].Value;
                    }
                    else
                    {
                        ipaddress = tmpStrArr[0];
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return ipaddress;
        }

        //Keep these defined for convenience
        protected string m_SmdrConnectionString = string.Empty;
        /// <summary>
        /// These three strings are set by LoadConfig and SetSimulationConfigStrings;
        /// AdjustDataFilers reads an empty value as "no filer for this stream" and a non-empty one
        /// as "keep or create a filer".
        /// </summary>
        protected string m_AcdConnectionString = string.Empty;
        protected string m_trafficConnectionString = string.Empty;

        #region Constructor
        public SmdrNode(DSYourSite dsYourSite, Guid pkey, EnterpriseServer enterpriseServer)
            : base(dsYourSite, pkey, enterpriseServer)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// The day comes from the ACD filer when one exists, so it follows that filer's rollover
        /// rather than the clock; a node without an ACD filer falls back to the local date.
        /// </summary>
        public override DateTime CurrentDay
        {
            get
            {
                AcdRecordFiler acdFiler = GetACDFiler();

                if (acdFiler != null)
                {
                    return acdFiler.CurrentDay;
                }
                else
                {
                    return DateTime.Today;
                }
            }
        }
        /// <summary>
        /// True only once the ACD filer has stream statistics holding at least one record; a node
        /// with no ACD filer never reports realtime filing.
        /// </summary>
        public override bool IsFilingInRealtime
        {
            get
            {
                AcdRecordFiler acdFiler = GetACDFiler();

                return acdFiler != null && acdFiler.StreamStats != null && acdFiler.StreamStats.RecordCount > 0;
            }
        }
        #endregion

        #region Call Center Status

        /// <summary>
        /// For node types that support it, sends the collector one device-state query per
        /// configured queue whose FKNode equals this node's key, addressed by the queue's Reporting
        /// value. Queues are read from the global dataset, and rows that are not typed queue rows
        /// are skipped.
        /// </summary>
        public override void QueryAllQueueStatus()
        {
            if (!SupportsQueryingQueueStatus)
            {
                return;
            }

            DSYourSite dsYourSite = Global.YoursiteDS;
            string queryString = string.Format("FKNode = '{0}'", Pkey);
            DataRow[] queues = dsYourSite.tblConfig_Queue.Select(queryString);
            foreach (DataRow queue in queues)
            {
                DSYourSite.tblConfig_QueueRow queueRow = queue as DSYourSite.tblConfig_QueueRow;
                if (queueRow != null)
                {
                    //Send a device state query message
                    MyEnterpriseServer.CollectorServer.SendToCollector(Id, CollectorServerMsg.CreateDeviceStateQueryMsg(Id, queueRow.Reporting, DeviceFamily.Queue));
                }
            }
        }

        /// <summary>
        /// Indicates if the node supports querying queue status from the PBX
        /// </summary>
        private bool SupportsQueryingQueueStatus
        {
            get
            {
                // Only the ICProPBX node type returns true; every other type makes
                // QueryAllQueueStatus return at once.
                NodeTypes nodeType = (NodeTypes)this.Type;

                if (nodeType == NodeTypes.ICProPBX)
                {
                    return true;
                }

                return false;
            }
        }

        #endregion

        #region On Stream Events

        /// <summary>
        /// Files the record through the ACD filer first, then forwards it to the state machine as
        /// an ACD record only when the node is licensed and the router proxy is not in safe mode.
        /// The filer is used without a null check, so it depends on AdjustDataFilers having created
        /// an ACD filer for this node.
        /// </summary>
        public void OnVWMRecordReceived(DateTime timeStamp, string record)
        {
            AcdRecordFiler filer = GetACDFiler();
            filer.FileVWMRecord(timeStamp, record);
            if (Licensed)
            {
                if (!IVRRouterProxy.SafeMode)
                {
                    MyEnterpriseServer.BALStateMachine.OnRecordReceived(this, StreamTypes.ACD, record);
                }
            }
        }

        /// <summary>
        /// Routes one record from a stream. Records starting with "INFO" are filed as info records
        /// and go no further. Others are filed when bFileRecord is set; otherwise exchange nodes
        /// only update their stream statistics. Licensed nodes with a parseable filer then pass the
        /// record to the state machine and test for swapped streams. A stream with no filer drops
        /// the record.
        /// </summary>
        public override void OnNewRecordReceived(StreamTypes streamType, string record, bool bFileRecord)
        {
            RecordFiler filer = GetFiler(streamType);

            try
            {
                if (filer != null)
                {
                    // The INFO test comes first, so info lines are never counted as regular
                    // records or sent to the state machine.
                    if (record.StartsWith("INFO"))
                    {
                        filer.FileInfoRecord(record);
                        return;
                    }

                    if (bFileRecord)
                    {
                        filer.FileRecord(record);
                    }
                    else if (IsExchange)
                    {
                        // With filing off, exchange nodes still count the record in their
                        // statistics, stamped with the current time; other node types neither file
                        // nor count it.
                        filer.StreamStats.Update(record, true, Utility.Now);
                    }

                    if (this.Licensed && filer.IsParseable)
                    {
                        MyEnterpriseServer.BALStateMachine.OnRecordReceived(this, streamType, record);

                        // The swap check sees only records the state machine also received.
                        CheckMixedStreams(streamType, record);
                    }
                }
            }
            finally
            {
                // Runs even after the INFO return or an exception, so every record that reached a
                // filer is counted while that filer is filing buffered records.
                if (filer != null && filer.IsFilingBufferedRecords)
                {
                    filer.IncrementBufferedRecordReceivedCount();
                }
            }
        }

        /// <summary>
        /// Decodes the first size bytes as ASCII, files them as one record, and tells the collector
        /// how many bytes arrived; a stream with no filer does nothing and sends nothing.
        /// </summary>
        public void OnDataBlockReceived(StreamTypes streamType, byte[] data, int size)
        {
            RecordFiler filer = GetFiler(streamType);


            if (filer != null)
            {
                filer.FileRecord(Encoding.ASCII.GetString(data, 0, size));
                MyEnterpriseServer.CollectorServer.SendToCollector(Id, CollectorServerMsg.CreateDataBlockReceivedMsg(Id, streamType, size));
            }
        }


        #endregion

        #region User Initiated Events
        public override void SendSyncDBMsg()
        {

            //Send this to collector
            if (Type == NodeTypes.ICProPBX)
            {
                // Only ICProPBX nodes ask the collector for a database sync; other types ignore
                // the request.
                MyEnterpriseServer.CollectorServer.SendToCollector(Id, CollectorServerMsg.CreateDBSyncMsg());
            }
        }

        /// <summary>
        /// After the base reset, a voice node whose collector is not logged in gets NodeOffline set
        /// again, so a manual reset cannot clear that alarm while the collector is away.
        /// </summary>
        public override void ResetAlarms()
        {
            // reset all alarms
            base.ResetAlarms();

            if (IsVoice)
            {
                if (!MyEnterpriseServer.CollectorServer.IsCollectorLoggedIn(Id))
                {
                    UpdateAlarms(AlarmTypes.NodeOffline, true);
                    Logger.Log(Level.Detail, "Setting NodeOffline alarm; IsCollectorLoggedIn=false for node {0}", Id);
                }
            }
        }

        /// <summary>
        /// Non-voice nodes ignore collector alarms. For voice nodes the collector alarms are
        /// cleared and replaced by the given value; if the result shows either link-down alarm, the
        /// ACD filer is reset so monitoring starts over.
        /// </summary>
        public override void SetAlarmFromCollector(uint collectorAlarm)
        {
            if (IsVoice)
            {
                ResetCollectorAlarms();
                UpdateAlarms(collectorAlarm, true);

                //If something happened to the ACD link, we should reset monitoring
                if (Alarms.IsSet(AlarmTypes.ACDLinkDown) || Alarms.IsSet(AlarmTypes.SMDRLinkDown))
                {
                    //Reset monitoring            
                    RecordFiler filer = GetACDFiler();
                    if (filer != null)
                    {
                        filer.Reset();
                    }
                }
            }
        }

        #endregion

        #region Scheduled Events
        public override void ProcessAtMidnight()
        {
            base.ProcessAtMidnight();

            // After the base rollover, clears the alarms named by this fixed value.
            UpdateAlarms(277512u, false);
        }

        #endregion

        #region Pulsing
        /// <summary>
        /// For exchange media, injects a refresh-start event into the Exchange stream on the first
        /// pulse, and afterwards when at least five minutes have passed and the clock minute is a
        /// multiple of five. Example: after a refresh at 10:00:30, a pulse at 10:05:10 does not
        /// fire (4:40 elapsed), one at 10:05:40 does; if no pulse lands in minute 5, the next
        /// chance is minute 10.
        /// </summary>
        public override void Pulse()
        {
            base.Pulse();

            if (MediaTypeHelper.IsExchangeMedia(Type))
            {
                if (LastRefreshTime == DateTime.MinValue || (DateTime.Now.Subtract(LastRefreshTime) >= TimeSpan.FromMinutes(5) && DateTime.Now.Minute % 5 == 0))
                {
                    OnNewRecordReceived(StreamTypes.Exchange, MCCEventGenerator.GetMCCEventGenerator(Id).MakeEventServerRefreshStart(DateTime.Now));
                    LastRefreshTime = DateTime.Now;
                }
            }
        }

        #endregion

        /// <summary>
        /// Clears the three connection strings, then reads this node's row from the attribute table
        /// for its type; exactly one row must match, so zero or several count as not found. From
        /// that row it takes the filing and simulation flags, and the connection strings only when
        /// not simulating, with traffic set only when its column is not null. Types without a table
        /// use fixed strings. A row that is not found still runs LoadExtendedACD and then throws
        /// DSYourSiteInternalDataLoadException.
        /// </summary>
        protected override void LoadConfig(DSYourSite dsYourSite)
        {
            bool tableFound = true;
            string queryString = string.Format("FKNode = '{0}'", Pkey);

            IsRunningInSimulationMode = false;

            m_SmdrConnectionString = string.Empty;
            m_AcdConnectionString = string.Empty;
            m_trafficConnectionString = string.Empty;
            switch ((NodeTypes)Type)
            {
                case NodeTypes.SX200ACDwithRealTime:
                    DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200RTRow[] rows5 =
                        dsYourSite.tblEnterpriseConfig_Node_Attributes_SX200RT.Select(queryString) as DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200RTRow[];
                    if (rows5 != null && rows5.Length == 1)
                    {
                        FileAllEvents = rows5[0].FileAllACDStreamRedundantEvents;
                        IgnoreSequenceErrors = rows5[0].IgnoreACDRTSeqErrorsAsRecordErrors;
                        IsRunningInSimulationMode = rows5[0].RunInSimulationMode;
                        if (!IsRunningInSimulationMode)
                        {
                            m_SmdrConnectionString = rows5[0].SMDRComportSettings;
                            m_AcdConnectionString = rows5[0].ACDComportSettings;
                            if (!rows5[0].IsTrafficComportSettingsNull())
                            {
                                m_trafficConnectionString = rows5[0].TrafficComportSettings;
                            }
                        }
                    }
                    else
                    {
                        tableFound = false;
                    }
                    break;
                case NodeTypes.SX2000ACD:
                    DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000ACDRow[] rows2 =
                        dsYourSite.tblEnterpriseConfig_Node_Attributes_SX2000ACD.Select(queryString) as DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000ACDRow[];
                    if (rows2 != null && rows2.Length == 1)
                    {
                        FileAllEvents = rows2[0].FileAllACDStreamRedundantEvents;
                        IgnoreSequenceErrors = rows2[0].IgnoreACDRTSeqErrorsAsRecordErrors;

                        IsRunningInSimulationMode = rows2[0].RunInSimulationMode;
                        if (!IsRunningInSimulationMode)
                        {
                            m_SmdrConnectionString = rows2[0].SMDRComportSettings;
                            m_AcdConnectionString = rows2[0].ACDComportSettings;
                            if (!rows2[0].IsTrafficComportSettingsNull())
                            {
                                m_trafficConnectionString = rows2[0].TrafficComportSettings;
                            }
                        }
                    }
                    else
                    {
                        tableFound = false;
                    }
                    break;
                case NodeTypes.SX200ACD:
                    DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200Row[] rows1 =
                        dsYourSite.tblEnterpriseConfig_Node_Attributes_SX200.Select(queryString) as DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200Row[];
                    if (rows1 != null && rows1.Length == 1)
                    {
                        IsRunningInSimulationMode = rows1[0].RunInSimulationMode;
                        if (!IsRunningInSimulationMode)
                        {
                            m_SmdrConnectionString = rows1[0].SMDRComportSettings;
                            // This type has no ACD stream, so AdjustDataFilers creates no ACD
                            // filer for it; in simulation mode SetSimulationConfigStrings also
                            // leaves its ACD string empty.
                            m_AcdConnectionString = string.Empty;
                            if (!rows1[0].IsTrafficComportSettingsNull())
                            {
                                m_trafficConnectionString = rows1[0].TrafficComportSettings;
                            }
                        }

                    }
                    else
                    {
                        tableFound = false;
                    }
                    break;
                case NodeTypes.CCS:
                    DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000UCDRow[] rows0 =
                        dsYourSite.tblEnterpriseConfig_Node_Attributes_SX2000UCD.Select(queryString) as DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000UCDRow[];
                    if (rows0 != null && rows0.Length == 1)
                    {
                        IsRunningInSimulationMode = rows0[0].RunInSimulationMode;
                        if (!IsRunningInSimulationMode)
                        {
                            m_SmdrConnectionString = rows0[0].SMDRComportSettings;
                            // Same rule as the type above: no ACD stream, so no ACD filer and no
                            // simulated ACD port.
                            m_AcdConnectionString = string.Empty;

                            if (!rows0[0].IsTrafficComportSettingsNull())
                            {
                                m_trafficConnectionString = rows0[0].TrafficComportSettings;
                            }
                        }
                    }
                    else
                    {
                        tableFound = false;
                    }
                    break;
                case NodeTypes.ICProPBX:
                    DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[] rows3 =
                        dsYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Select(queryString) as DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[];
                    if (rows3 != null && rows3.Length == 1)
                    {
                        FileAllEvents = rows3[0].FileAllACDStreamRedundantEvents;
                        IgnoreSequenceErrors = rows3[0].IgnoreACDRTSeqErrorsAsRecordErrors;

                        IsRunningInSimulationMode = rows3[0].RunInSimulationMode;
                        if (!IsRunningInSimulationMode)
                        {
                            m_SmdrConnectionString = rows3[0].SMDRComportSettings;
                            m_AcdConnectionString = rows3[0].ACDComportSettings;
                            if (!rows3[0].IsTrafficComportSettingsNull())
                            {
                                m_trafficConnectionString = rows3[0].TrafficComportSettings;
                            }
                        }
                    }
                    else
                    {
                        tableFound = false;
                    }
                    break;
                case NodeTypes.SX2000withMiTAI:
                    DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[] rows4 =
                        dsYourSite.tblEnterpriseConfig_Node_Attributes_SX2000MiTAI.Select(queryString) as DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[];
                    if (rows4 != null && rows4.Length == 1)
                    {
                        FileAllEvents = rows4[0].FileAllACDStreamRedundantEvents;
                        IgnoreSequenceErrors = rows4[0].IgnoreACDRTSeqErrorsAsRecordErrors;
                        // This table stores the simulation flag as a number, so only 1 means
                        // simulation mode.
                        IsRunningInSimulationMode = (rows4[0].RunInSimulationMode == 1);
                        // The node's Type is changed here, so every later type check, including
                        // simulation port setup and queue querying, treats this node as SX2000ACD.
                        Type = NodeTypes.SX2000ACD;
                        if (!IsRunningInSimulationMode)
                        {
                            m_SmdrConnectionString = rows4[0].SMDRComportSettings;
                            m_AcdConnectionString = rows4[0].ACDComportSettings;
                            if (!rows4[0].IsTrafficComportSettingsNull())
                            {
                                m_trafficConnectionString = rows4[0].TrafficComportSettings;
                            }
                        }
                    }
                    else
                    {
                        tableFound = false;
                    }
                    break;
                case NodeTypes.Callator5000:
                    DSYourSite.tblEnterpriseConfig_Node_Attributes_Callator5000Row[] rows6 =
                        dsYourSite.tblEnterpriseConfig_Node_Attributes_Callator5000.Select(queryString) as DSYourSite.tblEnterpriseConfig_Node_Attributes_Callator5000Row[];
                    if (rows6 != null && rows6.Length == 1)
                    {
                        FileAllEvents = rows6[0].FileAllACDStreamRedundantEvents;
                        IgnoreSequenceErrors = rows6[0].IgnoreStreamSequenceNumberErrors;
                        IsRunningInSimulationMode = rows6[0].RunInSimulationMode;
                        if (!IsRunningInSimulationMode)
                        {
                            // This type reads no port settings; fixed non-empty strings are enough
                            // for AdjustDataFilers to create SMDR and ACD filers for it.
                            m_SmdrConnectionString = "callator smdr stream";
                            m_AcdConnectionString = "callator ACD stream";
                        }
                    }
                    else
                    {
                        tableFound = false;
                    }
                    break;
                case NodeTypes.MCC:
                case NodeTypes.Exchange2010:
                case NodeTypes.MS365:
                case NodeTypes.Exchange:
                    // Exchange-style types need no attribute table; the non-empty SMDR string
                    // alone enables the Exchange-stream filer, while ACD and traffic stay empty.
                    IsRunningInSimulationMode = false;
                    m_SmdrConnectionString = "Exchange";
                    break;
                case NodeTypes.VWM:
                    // This type needs no table either; it files every event and gets only an ACD
                    // connection string.
                    tableFound = true;
                    FileAllEvents = true;
                    m_AcdConnectionString = "VWM-Acd";
                    break;
                default:
                    Logger.Log(this, Level.Warning, "Unable to load media server {0} because its type is {1}", Pkey, Type);
                    // An unknown type returns here, skipping LoadExtendedACD and the not-found
                    // exception, with all connection strings left empty.
                    return;
            }

            // Runs before the not-found check, so IsExtendedACD is refreshed even when the load
            // then throws.
            LoadExtendedACD(dsYourSite);

            if (!tableFound)
            {
                throw new DSYourSiteInternalDataLoadException(string.Format("Unable to load media server {0} of type {1} because attribute table rows could not be found.", Pkey, Type));
            }
        }

        /// <summary>
        /// Sets IsExtendedACD when any agent of this node, or failing that any extension of this
        /// node, has a trimmed Reporting value longer than four characters. Example: " 12345 "
        /// trims to five characters and sets it, while "1234" does not. Both tables are scanned in
        /// full, filtered by FKNode, and each scan stops at the first hit.
        /// </summary>
        protected void LoadExtendedACD(DSYourSite dsYourSite)
        {
            this.IsExtendedACD = false;
            foreach (DSYourSite.tblConfig_AgentRow agent in dsYourSite.tblConfig_Agent)
            {
                if (agent.FKNode != this.Pkey)
                {
                    continue;
                }

                if (agent.Reporting.Trim().Length > 4)
                {
                    //if it's VCC, the agent is configured as having 5 digit names (as names are same lngth in dynamic names). This is a lame hack to check this.
                    this.IsExtendedACD = true;
                    break;
                }               
            }

            //Check extensions as well  
            if (!this.IsExtendedACD)//if not already checked for VCC
            {
                foreach (DSYourSite.tblConfig_ExtensionRow extension in dsYourSite.tblConfig_Extension)
                {
                    if (extension.FKNode != this.Pkey)
                    {
                        continue;
                    }

                    if (extension.Reporting.Trim().Length > 4)
                    {
                        //if it's VCC, the agent is configured as having 5, or 6 digit names. This is a lame hack to check this.
                        this.IsExtendedACD = true;
                        break;
                    }                  
                }
            }
        }

        /// <summary>
        /// Makes m_dataFilers match the connection strings. For the SMDR stream (stored under the
        /// Exchange key) and for the ACD and traffic streams, a non-empty string creates a filer
        /// when none exists, and an empty string closes and removes an existing one. An existing
        /// filer is kept as it is even if its string changed. Nodes that are neither voice,
        /// exchange nor VWM stop filing and return.
        /// </summary>
        protected override void AdjustDataFilers()
        {
            if (!IsVoice && !IsExchange)
            {
                // VWM nodes go on to the same reconciliation below.
                if (IsVWM)
                {

                }
                else
                {
                    StopFiling();
                    return;
                }
            }

            //SMDR 

            StreamTypes dataStreamType = StreamTypes.Exchange;

            // A CDR string starting with "ftp" in any case is cleared, which makes the code below
            // close any existing Exchange-stream filer.
            if (m_SmdrConnectionString != null && m_SmdrConnectionString.ToLower().StartsWith("ftp"))
            {
                m_SmdrConnectionString = string.Empty; //do not look at CDR stream via FTP
            }

            if (m_SmdrConnectionString != string.Empty)
            {
                if (!m_dataFilers.ContainsKey(dataStreamType))
                {
                    // Voice nodes file this stream with an SmdrRecordFiler and all others with an
                    // ExchangeFiler; each is initialised before it is stored.
                    if (IsVoice)
                    {
                        SmdrRecordFiler smdr = new SmdrRecordFiler(this, MyEnterpriseServer.BALStateMachine);
                        smdr.Init();
                        m_dataFilers[dataStreamType] = smdr;
                    }
                    else
                    {
                        ExchangeFiler exchange = new ExchangeFiler(this, MyEnterpriseServer.BALStateMachine);
                        exchange.Init();
                        m_dataFilers[dataStreamType] = exchange;
                    }
                }
            }
            else if (m_dataFilers.ContainsKey(dataStreamType))
            {
                Logger.Log(Level.Information, "Node {0} has stopped {1} data filing", Id, dataStreamType);
                GetFiler(dataStreamType).Close();
                m_dataFilers.Remove(dataStreamType);
            }

            //ACD 

            dataStreamType = StreamTypes.ACD;
            if (m_AcdConnectionString != string.Empty)
            {
                if (!m_dataFilers.ContainsKey(dataStreamType))
                {
                    // Only voice and VWM nodes get an ACD filer; for an exchange node a non-empty
                    // ACD string creates nothing.
                    if (IsVoice)
                    {
                        m_dataFilers[dataStreamType] = new AcdRecordFiler(this);
                    }
                    else if (IsVWM)
                    {
                        m_dataFilers[dataStreamType] = new AcdRecordFiler(this);
                    }
                }
            }
            else if (m_dataFilers.ContainsKey(dataStreamType))
            {
                Logger.Log(Level.Information, "Node {0} has stopped {1} data filing", Id, dataStreamType);
                GetFiler(dataStreamType).Close();
                m_dataFilers.Remove(dataStreamType);
            }

            //Traffic

            dataStreamType = StreamTypes.StationTraffic;

            // As with the CDR string, a traffic string starting with "ftp" is cleared so that no
            // traffic filer is kept.
            if (m_trafficConnectionString != null && m_trafficConnectionString.ToLower().StartsWith("ftp"))
            {
                m_trafficConnectionString = string.Empty;//do not look at traffic report stream via FTP
            }

            if (m_trafficConnectionString != string.Empty)
            {
                if (!m_dataFilers.ContainsKey(dataStreamType))
                {
                    // Any node type that reaches this point gets a TrafficFiler once its traffic
                    // string is set.
                    m_dataFilers[dataStreamType] = new TrafficFiler(this);
                    Logger.Log(Level.Detail, "Node {0} has started traffic data filing", Id);
                }
            }
            else if (m_dataFilers.ContainsKey(dataStreamType))
            {
                Logger.Log(Level.Information, "Node {0} has stopped {1} data filing", Id, dataStreamType);
                GetFiler(dataStreamType).Close();
                m_dataFilers.Remove(dataStreamType);
            }
        }

        /// <summary>
        /// In simulation mode, replaces the connection strings with TCP endpoints on the local
        /// host. The SMDR port is 5500 plus the node Id and the ACD port is 100 above that. Traffic
        /// stays empty, and the two types without an ACD stream get no ACD endpoint. Outside
        /// simulation mode nothing changes.
        /// </summary>
        protected override void SetSimulationConfigStrings()
        {
            if (IsRunningInSimulationMode)
            {
                m_SmdrConnectionString = string.Empty;
                m_AcdConnectionString = string.Empty;
                m_trafficConnectionString = string.Empty;
                string hostName = Dns.GetHostName();

                m_SmdrConnectionString = String.Format("tcp;{0}:{1}", hostName, 5500 + Id);
                if (Type != NodeTypes.CCS && Type != NodeTypes.SX200ACD)
                {
                    m_AcdConnectionString = String.Format("tcp;{0}:{1}", hostName, 5500 + Id + 100);
                }

                Logger.Log(Level.Information, "Node {0} is running in simulation mode. Make sure the PBX Simulation Engine is running", Id);
            }
        }

        /// <summary>
        /// Detects ACD and SMDR connections that are plugged into each other's streams. When both
        /// filers exist and either has a parsing failure count of exactly 5, the current record is
        /// parsed with the other stream's filer. If that succeeds, both filers are reset, swap
        /// places in m_dataFilers and exchange their buffering state. Because the test is equality,
        /// the check happens only at that count, not on later failures.
        /// </summary>
        protected void CheckMixedStreams(StreamTypes streamType, string record)
        {
            RecordFiler acdFiler = GetFiler(StreamTypes.ACD);
            RecordFiler smdrFiler = GetFiler(StreamTypes.Exchange);
            if (acdFiler != null && smdrFiler != null)
            {
                if (acdFiler.ParsingFailureCount == 5 || smdrFiler.ParsingFailureCount == 5)
                {
                    Logger.Log(Level.Information, "Checking for badly configured ACD/SMDR connection points - The enterprise server has failed to parse ACD/SMDR records 5 times consecutively. Attempting to switch the streams ...");
                    if (((streamType == StreamTypes.ACD) && smdrFiler.Parse(record)) ||
                        ((streamType == StreamTypes.Exchange) && acdFiler.Parse(record)))
                    {
                        Logger.Log(Level.Information, "ACD/SMDR data streams seem to be mixed up. Switching them ...");
                        // The info records are filed before the swap, while each stream still maps
                        // to its old filer.
                        FileInfoRecord("ACD/SMDR data streams seem to be mixed up. Switching them ...", StreamTypes.ACD);
                        FileInfoRecord("ACD/SMDR data streams seem to be mixed up. Switching them ...", StreamTypes.Exchange);
                        acdFiler.Reset();
                        smdrFiler.Reset();
                        m_dataFilers[StreamTypes.ACD] = smdrFiler;
                        m_dataFilers[StreamTypes.Exchange] = acdFiler;

                        //Switch buffering information as well
                        bool isBuffering = acdFiler.IsFilingBufferedRecords;
                        int filedRecords = acdFiler.BufferedRecordsFiledCount;
                        acdFiler.ResetBuffer(smdrFiler.IsFilingBufferedRecords, smdrFiler.BufferedRecordsFiledCount);
                        smdrFiler.ResetBuffer(isBuffering, filedRecords);

                    }
                }
            }
        }


        /// <summary>
        /// Subscribes this node to the voice media server's license login alarm. Removing the
        /// handler before adding it means repeated calls leave exactly one subscription. Non-voice
        /// types, and media servers that are missing or not a VoiceMediaServer, are skipped.
        /// </summary>
        public void SetupACDLicenseAlarm()
        {
            if (!MediaTypeHelper.IsVoiceMedia(Type))
            {
                return;
            }
            IStatisticsMedia baseMedia = MyEnterpriseServer.BALStateMachine.GetMediaServer(Id);
            if (baseMedia != null)
            {
                VoiceMediaServer media = baseMedia as VoiceMediaServer;
                if (media != null)
                {
                    media.ACDLicenseLoginAlarm -= new ACDLicenseLoginAlarmEventHandler(this.HandleACDLicenseLoginAlarm);
                    media.ACDLicenseLoginAlarm += new ACDLicenseLoginAlarmEventHandler(this.HandleACDLicenseLoginAlarm);
                }
            }
        }

        public void HandleACDLicenseLoginAlarm(object sender, AgentLoginLicensedEventArgs e)
        {
            // Sets TooManyAgentsLoggedIn while the event reports a license violation and clears it
            // when it does not.
            UpdateAlarms(AlarmTypes.TooManyAgentsLoggedIn, e.LicenseViolation);
        }

    }
}
