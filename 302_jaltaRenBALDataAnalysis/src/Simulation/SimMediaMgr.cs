/*
 * Keeps one simulated stream per voice media server and routes injected records to it by media ID.
 * SimMediaMgr is a lazily created singleton that loads every voice node row from the global
 * dataset into a SimMedia keyed by that ID, then forwards InjectPrimary and InjectSecondary calls
 * to it. Each SimMedia reads its connection strings and replay settings from the node's attribute
 * table. When the row asks for simulation mode, it switches to local TCP strings. The SMDR
 * string's prefix then picks a TCP stream, a queue stream, or no stream for COM. The TCP
 * properties report listener state and ports, or false and zero when the stream is not TCP.
 */
using System;
using System.Data;
using System.Collections;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;


namespace jaltaRen.BAL.DataAnalysis.Simulation
{
    #region Manage sim stream types
    #region ISimStream
    /// <summary>
    /// Common contract of the simulated streams: Load prepares the transport, UnLoad releases it,
    /// and Type lets SimMedia decide whether an existing stream can be kept. On a stream that has
    /// not been loaded, the shown implementations return false from the inject methods.
    /// </summary>
    public interface ISimStream
    {
        SimStreamType Type { get; }
        bool Load();
        bool UnLoad();

        bool InjectPrimary(string record);
        bool InjectSecondary(string record);
    }

    /// <summary>
    /// COM can be derived from a connection string, but SetStream creates no stream for it.
    /// </summary>
    public enum SimStreamType
    {
        TCP,
        COM,
        MSMQ,
    }
    #endregion

    #region SimMedia
    /// <summary>
    /// Simulation state for one media server. The constructor creates no stream, so until Load
    /// runs, InjectPrimary and InjectSecondary do nothing and still return true.
    /// </summary>
    public class SimMedia
    {
        /// <summary>
        /// Added to the SMDR port to form the ACD port in replay mode; for example, 5507 becomes
        /// 5607.
        /// </summary>
        private const int ACD_TCP_PORT_OFFSET = 100;

        private int m_MediaID;
        private Guid m_MediaPkey;
        private NodeTypes m_NodeType;
        private ISimStream m_SimStream;
        /// <summary>
        /// Both are reset to empty by every UpdateConfig, then filled from the attribute row or, in
        /// replay mode, with local TCP strings. Only the SMDR string decides the stream type.
        /// </summary>
        private string m_SmdrConnectionString = string.Empty, m_AcdConnectionString = string.Empty;
        /// <summary>
        /// Created once in the constructor with simulation mode off and then reused. UpdateConfig
        /// resets only IsRunningInSimulationMode and reloads the rest when the row enables
        /// simulation.
        /// </summary>
        private SimMediaReplayParams m_replayParams;

        #region methods
        public SimMedia(Guid mediaPkey, int mediaID, NodeTypes nodeType)
        {
            m_MediaPkey = mediaPkey;
            m_MediaID = mediaID;
            m_NodeType = nodeType;
            this.m_replayParams = new SimMediaReplayParams(false, false, DateTime.MinValue, TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(0), -1, -1);
        }

        /// <summary>
        /// MediaPkey is then Guid.Empty; Load builds its filter from the passed row's key, not from
        /// this value.
        /// </summary>
        public SimMedia(int mediaID, NodeTypes nodeType) : this(System.Guid.Empty, mediaID, nodeType) { }
        #endregion

        #region properties
        public Guid MediaPkey { get { return m_MediaPkey; } }
        public int MediaID { get { return m_MediaID; } }
        public NodeTypes MediaType { get { return m_NodeType; } }
        public ISimStream SimStream { get { return m_SimStream; } }
        public SimMediaReplayParams ReplayParams
        {
            get { return this.m_replayParams; }
        }
        #endregion

        #region Load
        // Create one object and link it with the correct type
        public bool Load(DSYourSite.tblEnterpriseConfig_NodeRow nodeRow)
        {
            // The old stream is released before it is dropped. Clearing the field then forces
            // SetStream to create a fresh stream even when the type is unchanged.
            UnLoad();
            m_SimStream = null;

            // Order matters: UpdateConfig fills the strings and the simulation flag, the replay
            // step may overwrite the strings, and only then is the stream type derived from the
            // SMDR string.
            UpdateConfig(nodeRow);
            if (this.m_replayParams.IsRunningInSimulationMode)
            {
                // With simulation on, the SMDR string becomes "tcp;host:port", so a voice media
                // ends up with a TCP stream whatever its row held.
                SetConfigStringsWhenRunningInReplayMode();
            }
            SetStream(GetStreamTypeFromYourSite());
            // Always true; failures in creating or loading the stream are not reported here.
            return true;
        }

        public void UnLoad()
        {
            if (m_SimStream != null)
                m_SimStream.UnLoad();
        }
        #endregion

        #region SetStream
        public bool SetStream(SimStreamType type)
        { 
            // An existing stream of the requested type is kept as it is and not reloaded.
            if (m_SimStream == null || m_SimStream.Type != type)
            {
                UnLoad();

                // COM has no case here, so after Load such a media has no stream and its
                // injections are ignored.
                switch (type)
                {
                    case SimStreamType.MSMQ:
                        m_SimStream = new MSMQSimStream(MediaID, m_NodeType);
                        break;
                    case SimStreamType.TCP:
                        m_SimStream = new TCPSimStream(MediaID, m_SmdrConnectionString, m_AcdConnectionString);
                        break;
                }
                // The stream's Load result is not checked. A stream that failed to load stays in
                // place, and its inject calls return false.
                if (m_SimStream != null)
                    m_SimStream.Load();
            }

            return true;
        }
        #endregion

        #region injecting records
        /// <summary>
        /// Returns true even without a stream or when the stream reports failure, so the result
        /// only tells that the call was made.
        /// </summary>
        public bool InjectPrimary(string record)
        {
            if (m_SimStream != null)
                m_SimStream.InjectPrimary(record);

            return true;
        }

        public bool InjectSecondary(string record)
        {
            if (m_SimStream != null)
                m_SimStream.InjectSecondary(record);

            return true;
        }
        #endregion 

        #region TCP/IP Server Information
        /// <summary>
        /// returns underlying TCP/IP stream or null, if underlying simulator for TCP/IP based medias
        /// </summary>
        public TCPSimStream TCPStream
        {
            get
            {
                TCPSimStream tcpStream = null;
                // Type is checked before the cast, and the as cast still yields null for a
                // TCP-typed stream of another class.
                if ((this.SimStream != null) && (this.SimStream.Type == SimStreamType.TCP))
                {
                    tcpStream = this.SimStream as TCPSimStream;
                }
                return tcpStream;
            }
        }

        /// <summary>
        /// Indicates whether underlying SMDR server has started and is listenning to new connections.
        /// </summary>
        public bool IsSMDRServerListenning
        {
            get
            {
                bool status = false;
                TCPSimStream stream = this.TCPStream;
                if ((stream != null) && (stream.SmdrServer != null))
                {
                    status = stream.SmdrServer.IsListening;
                } // if
                return status;
            }
        }

        /// <summary>
        /// Indicates number of connected clients that are receiving SMDR messages.
        /// </summary>
        public int NumberOfSMDRConnectedClients
        {
            get
            {
                int connectedClients = 0;
                TCPSimStream stream = this.TCPStream;
                if ((stream != null) && (stream.SmdrServer != null))
                {
                    connectedClients = stream.SmdrServer.NumberOfConnectedClients;
                } // if
                return connectedClients;
            }
        }

        /// <summary>
        /// Indicates whether ACD server is listenning to new connections.
        /// </summary>
        public bool IsACDServerListenning
        {
            get
            {
                bool status = false;
                TCPSimStream stream = this.TCPStream;
                if ((stream != null) && (stream.AcdServer != null))
                {
                    status = stream.AcdServer.IsListening;
                } // if
                return status;
            }
        }

        /// <summary>
        /// Indicates number of connected clients
        /// </summary>
        public int NumberOfACDConnectedClients
        {
            get
            {
                int connectedClients = 0;
                TCPSimStream stream = this.TCPStream;
                if ((stream != null) && (stream.AcdServer != null))
                {
                    connectedClients = stream.AcdServer.NumberOfConnectedClients;
                } // if
                return connectedClients;
            }
        }

        /// <summary>
        /// Get ACD Server Port
        /// </summary>
        public int AcdPort
        {
            get
            {
                int port = 0;
                TCPSimStream stream = this.TCPStream;
                if ((stream != null) && (stream.AcdServer != null))
                {
                    // Yields 0 when there is no TCP stream or no ACD server. In replay mode this
                    // is the case for SX2000UCD and SX200ACD, whose ACD string is empty and
                    // carries no port.
                    return stream.AcdServer.Port;
                } // if
                return port;
            }
        }

        /// <summary>
        /// Get SMDR Server Port
        /// </summary>
        public int SmdrPort
        {
            get
            {
                int port = 0;
                TCPSimStream stream = this.TCPStream;
                if ((stream != null) && (stream.SmdrServer != null))
                {
                    return stream.SmdrServer.Port;
                } // if
                return port;
            }
        }
        
        #endregion
        

        #region private methods
        /// <summary>
        /// Takes the text before the first ";" of the SMDR string and compares it
        /// case-insensitively; for example, "TCP;host:5507" gives TCP and "com;..." gives COM.
        /// Non-voice media, a string without ";", an unknown prefix, or an exception all leave the
        /// MSMQ default.
        /// </summary>
        private SimStreamType GetStreamTypeFromYourSite()
        {
            SimStreamType type = SimStreamType.MSMQ;

            if (MediaTypeHelper.IsVoiceMedia(m_NodeType))
            {
                try
                {
                    int c = (m_SmdrConnectionString.IndexOf(";"));
                    if (c >= 0)
                    {
                        string s1 = m_SmdrConnectionString.Substring(0, c).ToLower();
                        if(s1.Equals("tcp"))
                            type = SimStreamType.TCP;
                        else if(s1.Equals("com"))
                            type = SimStreamType.COM;
                    }
                }
                catch (System.Exception)
                {
                    //intetional empty catch
                }
            }
            return type;
        }

        /// <summary>
        /// Reads the row matching the node's key from the attribute table for its node type in the
        /// global dataset. Strings and the simulation flag are taken only when exactly one row
        /// matches. Zero or several matches, or a node type not in the switch, leave both strings
        /// empty and simulation mode off.
        /// </summary>
        private void UpdateConfig(DSYourSite.tblEnterpriseConfig_NodeRow nodeRow)
        {
            DSYourSite ds = Devices.Global.YoursiteDS;
            // The key is formatted inside quotes, so FKNode is compared with the GUID's string
            // form.
            string filter = string.Format("FKNode = '{0}'", nodeRow.Pkey);

            // Reset replay parameters...
            this.m_replayParams.IsRunningInSimulationMode = false;

            // Clears strings from a previous Load so that a node whose row is missing does not
            // keep old settings.
            this.m_SmdrConnectionString = this.m_AcdConnectionString = string.Empty;

            switch (this.m_NodeType)
            {
                case NodeTypes.SX2000UCD:
                    DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000UCDRow[]
                        tbl1 = ds.tblEnterpriseConfig_Node_Attributes_SX2000UCD.Select(filter)
                            as DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000UCDRow[];
                    if (tbl1 != null && tbl1.Length == 1)
                    {
                        this.m_SmdrConnectionString = tbl1[0].SMDRComportSettings;
                        // With an empty ACD string, TCP mode adds no ACD server, because a string
                        // without a port creates none.
                        this.m_AcdConnectionString = string.Empty;
                        this.m_replayParams.IsRunningInSimulationMode = tbl1[0].RunInSimulationMode;
                        if (this.m_replayParams.IsRunningInSimulationMode)
                        {
                            // The replay parameters receive the strings read from the row, before
                            // SetConfigStringsWhenRunningInReplayMode may replace the fields with
                            // local TCP strings.
                            this.m_replayParams.Load(this.m_MediaID,
                                this.m_SmdrConnectionString,
                                this.m_AcdConnectionString,
                                tbl1[0].RunSimulationStartTime,
                                tbl1[0].RunSimulationEndTime,
                                tbl1[0].RunSimulationSpeedAtThisMultiplier,
                                tbl1[0].RunSimulationForThisManyPBXDays
                            );
                        }
                    }
                    break;
                case NodeTypes.SX2000ACD:
                    DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000ACDRow[]
                        tbl2 = ds.tblEnterpriseConfig_Node_Attributes_SX2000ACD.Select(filter)
                            as DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000ACDRow[];
                    if (tbl2 != null && tbl2.Length == 1)
                    {
                        this.m_SmdrConnectionString = tbl2[0].SMDRComportSettings;
                        this.m_AcdConnectionString = tbl2[0].ACDComportSettings;
                        this.m_replayParams.IsRunningInSimulationMode = tbl2[0].RunInSimulationMode;
                        if (this.m_replayParams.IsRunningInSimulationMode)
                        {
                            this.m_replayParams.Load(this.m_MediaID,
                                this.m_SmdrConnectionString,
                                this.m_AcdConnectionString,
                                tbl2[0].RunSimulationStartTime,
                                tbl2[0].RunSimulationEndTime,
                                tbl2[0].RunSimulationSpeedAtThisMultiplier,
                                tbl2[0].RunSimulationForThisManyPBXDays
                            );
                        }
                    }
                    break;
                case NodeTypes.SX200ACD:
                    DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200Row[]
                        tbl3 = ds.tblEnterpriseConfig_Node_Attributes_SX200.Select(filter)
                            as DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200Row[];
                    if (tbl3 != null && tbl3.Length == 1)
                    {
                        this.m_SmdrConnectionString = tbl3[0].SMDRComportSettings;
                        this.m_AcdConnectionString = string.Empty;
                        this.m_replayParams.IsRunningInSimulationMode = tbl3[0].RunInSimulationMode;
                        if (this.m_replayParams.IsRunningInSimulationMode)
                        {
                            this.m_replayParams.Load(this.m_MediaID,
                                this.m_SmdrConnectionString,
                                this.m_AcdConnectionString,
                                tbl3[0].RunSimulationStartTime,
                                tbl3[0].RunSimulationEndTime,
                                tbl3[0].RunSimulationSpeedAtThisMultiplier,
                                tbl3[0].RunSimulationForThisManyPBXDays
                            );
                        }
                    }
                    break;
                case NodeTypes.SX200ACDwithRealTime:
                    DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200RTRow[]
                        tbl4 = ds.tblEnterpriseConfig_Node_Attributes_SX200RT.Select(filter)
                            as DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200RTRow[];
                    if (tbl4 != null && tbl4.Length == 1)
                    {
                        this.m_SmdrConnectionString = tbl4[0].SMDRComportSettings;
                        this.m_AcdConnectionString = tbl4[0].ACDComportSettings;
                        this.m_replayParams.IsRunningInSimulationMode = tbl4[0].RunInSimulationMode;
                        if (this.m_replayParams.IsRunningInSimulationMode)
                        {
                            this.m_replayParams.Load(this.m_MediaID,
                                this.m_SmdrConnectionString,
                                this.m_AcdConnectionString,
                                tbl4[0].RunSimulationStartTime,
                                tbl4[0].RunSimulationEndTime,
                                tbl4[0].RunSimulationSpeedAtThisMultiplier,
                                tbl4[0].RunSimulationForThisManyPBXDays
                            );
                        }
                    }
                    break;
                case NodeTypes.SX2000withMiTAI:
                    DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[]
                        tbl5 = ds.tblEnterpriseConfig_Node_Attributes_SX2000MiTAI.Select(filter)
                            as DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[];

                    if (tbl5 != null && tbl5.Length == 1)
                    {
                        this.m_SmdrConnectionString = tbl5[0].SMDRComportSettings;
                        this.m_AcdConnectionString = tbl5[0].ACDComportSettings;
                        // This table stores the flag as a number; only the value 1 turns
                        // simulation mode on.
                        this.m_replayParams.IsRunningInSimulationMode = tbl5[0].RunInSimulationMode == 1;
                        if (this.m_replayParams.IsRunningInSimulationMode)
                        {
                            this.m_replayParams.Load(
                                this.m_MediaID,
                                this.m_SmdrConnectionString,
                                this.m_AcdConnectionString,
                                tbl5[0].RunSimulationStartTime,
                                tbl5[0].RunSimulationEndTime,
                                tbl5[0].RunSimulationSpeedAtThisMultiplier,
                                tbl5[0].RunSimulationForThisManyPBXDays
                            );
                        }
                    }
                    break;
                case NodeTypes.SX200MiTAI:
                    // SX200MiTAI nodes take their settings from the 3300ICPMiTAI attribute table.
                    DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[]
                        tbl7 = ds.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Select(filter)
                            as DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[];

                    if (tbl7 != null && tbl7.Length == 1)
                    {
                        this.m_SmdrConnectionString = tbl7[0].SMDRComportSettings;
                        this.m_AcdConnectionString = tbl7[0].ACDComportSettings;
                        this.m_replayParams.IsRunningInSimulationMode = tbl7[0].RunInSimulationMode;
                        if (this.m_replayParams.IsRunningInSimulationMode)
                        {
                            this.m_replayParams.Load(
                                this.m_MediaID,
                                this.m_SmdrConnectionString,
                                this.m_AcdConnectionString,
                                tbl7[0].RunSimulationStartTime,
                                tbl7[0].RunSimulationEndTime,
                                tbl7[0].RunSimulationSpeedAtThisMultiplier,
                                tbl7[0].RunSimulationForThisManyPBXDays
                            );
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds local TCP connection strings from the machine's host name and a base port. For
        /// example, base 5500 and media ID 7 give SMDR "tcp;myhost:5507" and ACD "tcp;myhost:5607".
        /// </summary>
        private void SetConfigStringsWhenRunningInReplayMode()
        {
            if (this.m_replayParams.IsRunningInSimulationMode)
            {
                // Both strings are cleared first, so SX2000UCD and SX200ACD end up with an empty
                // ACD string.
                this.m_SmdrConnectionString = this.m_AcdConnectionString = string.Empty;
                string hostName = System.Net.Dns.GetHostName();
                int portOffset;
                try
                {
                    // A missing setting converts to 0 and falls back to 5500. A value that is not
                    // a number throws and also gives 5500.
                    portOffset = Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["SimulationBasePort"]);
                    if (portOffset == 0) // fallback to standard settings
                        portOffset = 5500;
                }
                catch
                {
                    portOffset = 5500;
                }
                // Each media gets its own SMDR port at base plus media ID.
                this.m_SmdrConnectionString = string.Format("tcp;{0}:{1}", hostName, (portOffset + m_MediaID));
                if ((this.m_NodeType != NodeTypes.SX2000UCD) && (this.m_NodeType != NodeTypes.SX200ACD))
                {
                    this.m_AcdConnectionString = string.Format("tcp;{0}:{1}", hostName, (portOffset + m_MediaID + ACD_TCP_PORT_OFFSET));
                }
            }
        }
        #endregion
    }
    #endregion

    #region SimMediaMgr
    public class SimMediaMgr
    {
        /// <summary>
        /// Created on the first GetIntance call and kept in this static field; StreamSimulator
        /// reaches the manager only through GetIntance.
        /// </summary>
        private static SimMediaMgr m_Instance;
		/// <summary>
		/// Keyed by the boxed int media ID, with SimMedia values.
		/// </summary>
		private Hashtable m_SimMedias;
		/// <summary>
		/// When set before Load, each voice media is switched to the queue stream after its own
		/// Load, replacing a TCP stream. Changing it later does not touch media already loaded.
		/// </summary>
		private bool m_OverrideVoice;

		public static SimMediaMgr GetIntance()
		{
			if(null == SimMediaMgr.m_Instance)
				SimMediaMgr.m_Instance = new SimMediaMgr();
			return SimMediaMgr.m_Instance;
		}

		public bool OverrideVoiceStream
		{
			get{return m_OverrideVoice;}
			set
			{
				this.m_OverrideVoice = value;
			}
		}

		#region Constructor, Destructor

		private SimMediaMgr()
		{
			this.m_SimMedias = new Hashtable();
		}
		#endregion

		/// <summary>
		/// Returns the live table itself, not a copy.
		/// </summary>
		public Hashtable Medias
		{
			get{return m_SimMedias;}
		}

		public SimMedia GetMedia(int id)
		{
			// Returns null for an unknown ID.
			if(this.m_SimMedias.ContainsKey(id))
				return this.m_SimMedias[id] as SimMedia;
			
			return null;
		}

		#region Loading Media, Load configuration for all medias
		public bool Load()
		{
			bool bResult = false;
			try
			{
				// Unloads and drops all media from the previous Load, so every call starts from an
				// empty table.
				ClearMedias();

				foreach(jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeRow row in Global.YoursiteDS.tblEnterpriseConfig_Node)
				{
					// Non-voice node types are skipped, so no SimMedia exists for them and
					// injections to their IDs return false.
					if(MediaTypeHelper.IsVoiceMedia((NodeTypes)row.FKNodeType))
					{
						SimMedia m = new SimMedia(row.Pkey, row.NodeID, (NodeTypes)row.FKNodeType);
						m.Load(row);

						// Override the stream to the MSMQ based stream if required.
						if (this.OverrideVoiceStream && MediaTypeHelper.IsVoiceMedia(m.MediaType))
						{
							// SetStream unloads the stream just created by m.Load and loads a
							// queue stream instead.
							m.SetStream(SimStreamType.MSMQ);
						}
						try
						{
							// A duplicate media ID makes Add throw. The new media is unloaded and
							// the exception ends the loop, so Load returns false, media added
							// before stay in the table, and later rows are not read.
							this.m_SimMedias.Add(m.MediaID, m);
						}
						catch(Exception)
						{
							m.UnLoad();
							throw;
						}
					}
				}
				bResult = true;
			}
			catch(Exception)
			{
				//intetional empty catch
			}
			return bResult;
		 }
		#endregion 

		#region injecting records
		/// <summary>
		/// Returns true whenever a SimMedia exists for the ID. Because SimMedia.InjectPrimary
		/// always returns true, a failed send is not reported here.
		/// </summary>
		public bool InjectPrimary(int mediaServer, string record)
		{
			bool bResult = false;
			try
			{
				// The Hashtable indexer yields null for an unknown ID, which leads to false.
				SimMedia m = this.m_SimMedias[mediaServer] as SimMedia;
				
				if(null != m)
					bResult = m.InjectPrimary(record);
			}
			catch(Exception)
			{
				//intetional empty catch
			}

			return bResult;
		}

		public bool InjectSecondary(int mediaServer, string record)
		{
			bool bResult = false;
			try
			{
				SimMedia m = this.m_SimMedias[mediaServer] as SimMedia;
				if(null != m)
					bResult = m.InjectSecondary(record);
			}
			catch(Exception)
			{
				//intetional empty catch
			}
			return bResult;
		}
		#endregion

		/// <summary>
		/// Each stream is unloaded before the table is emptied, so TCP servers are stopped and
		/// queue wrappers disposed.
		/// </summary>
		public void ClearMedias()
		{
			foreach(SimMedia m in this.m_SimMedias.Values)
				m.UnLoad();

			this.m_SimMedias.Clear();
		}
	}
	#endregion
    #endregion
}
