/*
 * Represents one configured node for FTP collection. At construction it reads the node's
 * configuration row to decide whether SMDR and traffic data arrive over FTP, and for each that
 * does it parses a connection string and builds a stream with its own filer. GetData then forwards
 * a day range to whichever streams exist. The SMDR stream's last-transfer date is exposed here so
 * NodeMgr can persist and restore it, and SaveFTPState lets the stream ask NodeMgr to write that
 * state after each file. Disposing the node disposes both streams, which in turn dispose their
 * filers.
 */
using System;
using System.IO;

using jaltaRen.BAL.DataAnalysis.FtpCollector.FtpStreams;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.FtpCollector
{
	internal class Node
		: IDisposable
	{
		#region Constants
		public const string SMDR_FILE_NAME_EXTENSION = ".txt";
		public const string TRAFFIC_FILE_NAME_EXTENSION = ".txt";
		public const string SMDR_FILE_NAME_PREFIX = "smdr";
		public const string TRAFFIC_FILE_NAME_PREFIX = "traffic";
		public const int SMDR_LOCAL_DATE_PORTION_SIZE = 8;
		public const int SMDR_REMOTE_DATE_PORTION_SIZE = 14;
		/// <summary>
		/// GetDayFromFile in the stream base class reads these eight characters just before the
		/// ".txt" extension. For a name ending in eight digits plus ".txt", it starts twelve
		/// characters from the end and splits the digits into a four-digit year, a two-digit month
		/// and a two-digit day.
		/// </summary>
		public const int TRAFFIC_LOCAL_DATE_PORTION_SIZE = 8;
		public const int TRAFFIC_REMOTE_DATE_PORTION_SIZE = 13;
		#endregion

		#region Member Variables
		/// <summary>
		/// Has this object been disposed?
		/// </summary>
		protected bool m_disposed = false;

		/// <summary>
		/// is smdr over the ftp
		/// </summary>
		protected bool m_ftpSMDR = false;

		/// <summary>
		/// is traffic over the ftp
		/// </summary>
		protected bool m_ftpTraffic = false;

		/// <summary>
		/// the smdr ftp stream
		/// </summary>
		protected SMDRFTPStream m_SMDRStream = null;

		/// <summary>
		/// the traffic stream
		/// </summary>
		protected TrafficFTPStream m_TrafficStream = null;

		/// <summary>
		/// the node mgr instance
		/// </summary>
		protected NodeMgr m_nodeMgr = null;

		/// <summary>
		/// the datarow
		/// </summary>
		protected DSYourSite.tblEnterpriseConfig_NodeRow m_nodeDataRow = null;

		#endregion Member Variables

		#region Properties

		/// <summary>
		/// Gets the Node ID
		/// </summary>
		public int Id
		{
			// Read from the row on every access; GetLocalFilesRange and RecordFiler use it to
			// build the Node_ folder name, two digits below 100 and four otherwise, so 7 gives
			// Node_07 and 123 gives Node_0123.
			get
			{
				return m_nodeDataRow.NodeID;
			}
		}

		/// <summary>
		/// gets the node name
		/// </summary>
		public string Name
		{
			get
			{
				return m_nodeDataRow.Name;
			}
		}

		/// <summary>
		/// gets the node type
		/// </summary>
		public NodeTypes Type
		{
			get
			{
				// UpdateConfig switches on this value, which is why the constructor stores the row
				// before calling UpdateConfig.
				return (NodeTypes)m_nodeDataRow.FKNodeType;
			}
		}

		/// <summary>
		/// gets the NodeMgr
		/// </summary>
		public NodeMgr NodeMgr
		{
			get
			{
				return m_nodeMgr;
			}
		}

		/// <summary>
		/// gets or sets the date of the end of the last file that was sent into the system
		/// we only use this for SMDR collection
		/// </summary>
		public DateTime DateOfLastFileTransferred
		{
			get
			{
				// Only the SMDR stream carries a transfer date, and NodeMgr reads it only for
				// nodes where IsSMDROverFTP is true; a node without an SMDR stream throws here.
				if (m_SMDRStream == null)
				{
					throw new ApplicationException(string.Format("Node {0} is not configured for SMDR collection over FTP", this.Id));
				}
				else
				{
					return m_SMDRStream.DateOfLastFileTransferred;
				}
			}
			set
			{
				// ReadFtpState sets this only after checking IsSMDROverFTP, because the value
				// lives on the SMDR stream.
				m_SMDRStream.DateOfLastFileTransferred = value;
			}
		}

		/// <summary>
		/// is this node configured to collect smdr over the ftp stream
		/// </summary>
		public bool IsSMDROverFTP
		{
			get
			{
				return m_ftpSMDR;
			}
		}

		/// <summary>
		/// is this node configured to get traffic over the ftp stream
		/// </summary>
		public bool IsTrafficOverFTP
		{
			get
			{
				return m_ftpTraffic;
			}
		}

		#endregion Properties

		#region Constructor
		public Node(NodeMgr nodeMgr, DSYourSite.tblEnterpriseConfig_NodeRow nodeDataRow)
		{
			m_nodeMgr = nodeMgr;
			m_nodeDataRow = nodeDataRow;
			DSYourSite yoursite = (DSYourSite)nodeDataRow.Table.DataSet;
			// UpdateConfig decides both FTP flags and creates the streams, so a node is fully
			// configured once construction returns.
			UpdateConfig(nodeDataRow);
		}
		#endregion Constructor

		#region Methods
		public void GetData(DateTime startDay, DateTime endDay)
		{
			string message = string.Format("FTP collection started - Node:[{0}] Start:[{1}] End:[{2}]", this.Id, startDay, endDay);
			Logger.Log(Level.Trace, "{0} {1}", "Node.GetData", message);
			// A reversed range is swapped so that each stream always receives an ordered start and
			// end; for example, a start after the end is exchanged with it.
			if (startDay > endDay)
			{
				DateTime tmp = startDay;
				startDay = endDay;
				endDay = tmp;
			}
			// A stream exists only when UpdateConfig set its flag, so the flags keep these calls
			// away from null streams.
			if (this.IsSMDROverFTP)
			{
				m_SMDRStream.GetData(startDay, endDay);
			}

			if (this.IsTrafficOverFTP)
			{
				m_TrafficStream.GetData(startDay, endDay);
			}
		}

		/// <summary>
		/// Finds the node's attribute row in the type-specific table by matching FKNode to the
		/// node's Pkey. Both flags are reset first, so a type not listed in the switch, or a lookup
		/// that does not give exactly one row, leaves the node with no FTP streams.
		/// </summary>
		protected void UpdateConfig(DSYourSite.tblEnterpriseConfig_NodeRow nodeRow)
		{
			DSYourSite yoursite = (DSYourSite)nodeRow.Table.DataSet;
			string filterString = string.Format("FKNode = '{0}'", nodeRow.Pkey);
			string smdrComportSettings = string.Empty;
			string trafficComportSettings = string.Empty;
			m_ftpSMDR = false;
			m_ftpTraffic = false;

			switch (this.Type)
			{
				// Only the three cases that read TrafficComportSettings can enable traffic, and
				// only when that column is not null; the other listed types can collect SMDR only.
				case NodeTypes.SX2000UCDLite:
				{
					DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000UCDRow[] rows = 
						yoursite.tblEnterpriseConfig_Node_Attributes_SX2000UCD.Select(filterString) as DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000UCDRow[];
					// A setting is taken only when the cast gives a non-null array with exactly
					// one row; zero or several matches leave the setting empty.
					if ((rows != null) && (rows.Length == 1))
					{
						smdrComportSettings = rows[0].SMDRComportSettings;
						if (rows[0].IsNull("TrafficComportSettings") == false)
						{
							trafficComportSettings = rows[0].TrafficComportSettings;
						}
					}
				}
				break;
				case NodeTypes.SX2000Lite:
				{
					DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000ACDRow[] rows = yoursite.tblEnterpriseConfig_Node_Attributes_SX2000ACD.
						Select(filterString) as DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000ACDRow[];
					if ((rows != null) && (rows.Length == 1))
					{
						smdrComportSettings = rows[0].SMDRComportSettings;
						if (rows[0].IsNull("TrafficComportSettings") == false)
						{
							trafficComportSettings = rows[0].TrafficComportSettings;
						}
					}
				}
				break;
				case NodeTypes.SX200Lite:
				{
					DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200Row[] rows = yoursite.tblEnterpriseConfig_Node_Attributes_SX200.Select(filterString) as DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200Row[];
					if ((rows != null) && (rows.Length == 1))
					{
						smdrComportSettings = rows[0].SMDRComportSettings;
					}
				}
				break;
				case NodeTypes.SX200ACDwithRealTime:
				{
					DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200RTRow[] rows = yoursite.tblEnterpriseConfig_Node_Attributes_SX200RT.Select(filterString) as DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200RTRow[];
					if ((rows != null) && (rows.Length == 1))
					{
						smdrComportSettings = rows[0].SMDRComportSettings;
					}
				}
				break;
				case NodeTypes.ThreeThreeHundredICPMiTAI:
				{
					DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[] rows = yoursite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Select(filterString) as DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[];
					if ((rows != null) && (rows.Length == 1))
					{
						smdrComportSettings = rows[0].SMDRComportSettings;
					}
				}
				break;
				case NodeTypes.SX2000MiTAILite:
				{
					DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[] rows = yoursite.tblEnterpriseConfig_Node_Attributes_SX2000MiTAI.Select(filterString) as DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[];
					if ((rows != null) && (rows.Length == 1))
					{
						smdrComportSettings = rows[0].SMDRComportSettings;
						if (rows[0].IsNull("TrafficComportSettings") == false)
						{
							trafficComportSettings = rows[0].TrafficComportSettings;
						}
					}
				}
				break;
			}

			// An empty setting, or one that does not parse as an FTP connection, leaves the stream
			// null and its flag false, so the node collects nothing of that kind.
			if (smdrComportSettings != string.Empty)
			{
				FTPConnectionInfo connectionInfo = new FTPConnectionInfo();
				if (ParseConnectionString(smdrComportSettings, ref connectionInfo))
				{
					// Each stream gets its own filer: RecordFiler writes day files prefixed S, and
					// TrafficFiler writes day files prefixed T.
					m_SMDRStream = new SMDRFTPStream(connectionInfo, this, new RecordFiler(this));
					m_ftpSMDR = true;
				}
			}

			if (trafficComportSettings != string.Empty)
			{
				FTPConnectionInfo connectionInfo = new FTPConnectionInfo();
				if (ParseConnectionString(trafficComportSettings, ref connectionInfo))
				{
					m_TrafficStream = new TrafficFTPStream(connectionInfo, this, new TrafficFiler(this));
					m_ftpTraffic = true;
				}
			}

		}

		/// <summary>
		/// Accepts a semicolon-separated string whose first field is "ftp" in any case, followed by
		/// host:port, user name, password and remote directory; fields after the fourth are
		/// ignored. For example, "FTP;srv:21;u;p;data\ne1" gives Host srv, Port 21, UserName u,
		/// Password p, RemoteDir data\ne1 and NetworkElementName data, which is the folder FileInfo
		/// reports as containing that path.
		/// </summary>
		protected bool ParseConnectionString(string connectionString, ref FTPConnectionInfo connectionInfo)
		{
			bool retval = false;
			try
			{
				// A string with no semicolon, or with a first field other than ftp, returns false
				// without touching connectionInfo.
				int serialPortIndex = connectionString.IndexOf(";");
				if (serialPortIndex >= 0)
				{

					if (connectionString.Substring(0, serialPortIndex).ToLower().Equals("ftp"))
					{
						string[] tokens = connectionString.Substring(serialPortIndex + 1).Split(";".ToCharArray());
						if (tokens.Length >= 4)
						{
							string[] FQDN = tokens[0].Split(":".ToCharArray());
							// If the first token is not exactly host:port, Host and Port are left
							// unchanged and parsing still succeeds.
							if (FQDN.Length == 2)
							{
								connectionInfo.Host = FQDN[0];
								connectionInfo.Port = Int32.Parse(FQDN[1]);
							}

							connectionInfo.UserName = tokens[1];
							connectionInfo.Password = tokens[2];
							connectionInfo.RemoteDir = tokens[3];

							FileInfo remoteDirInfo = null;
							// When there is no remote directory, or FileInfo gives no parent
							// directory, the element name comes from FileInfo("."), which is a
							// folder derived from the process's current directory.
							if (string.IsNullOrEmpty(connectionInfo.RemoteDir))
							{
								remoteDirInfo = new FileInfo(".");
							}
							else
							{
								remoteDirInfo = new FileInfo(connectionInfo.RemoteDir);
								if (remoteDirInfo.Directory == null)
								{
									remoteDirInfo = new FileInfo(".");
								}
							}
							connectionInfo.NetworkElementName = remoteDirInfo.Directory.Name;
							retval = true;
						}
					}
				}
			}
			catch (Exception exc)
			{
				// A non-numeric port or a path that FileInfo rejects ends up here; the info is
				// cleared and the failure is returned as false instead of being thrown.
				retval = false;
				connectionInfo.Clear();
				Logger.Log(Level.Error, "{0} {1}", exc.Message, exc.StackTrace);
			}

			return retval;
		}

		internal void ProcessTransferredFile(string filename)
		{
		}

		internal void SaveFTPState()
		{
			// The SMDR stream calls this after each transferred file, and NodeMgr then rewrites
			// the saved dates of every SMDR node, not only this one.
			m_nodeMgr.SaveFtpState();
		}


		#endregion Methods

		#region IDisposable Members
		/// <summary>
		/// Disposes resources used by this instance
		/// </summary>
		public void Dispose()
		{
			if (!m_disposed)
			{
				Cleanup();
				GC.SuppressFinalize(this);
				m_disposed = true;
			}
		}

		protected virtual void Cleanup()
		{
			if (m_SMDRStream != null)
			{
				// Disposing a stream also disposes its filer, which closes any open day file.
				m_SMDRStream.Dispose();
			}

			if (m_TrafficStream != null)
			{
				m_TrafficStream.Dispose();
			}
		}
		#endregion

	}
}
