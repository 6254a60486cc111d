/*
 * Holds the FTP-enabled nodes keyed by node ID and drives their collection. Load must run first:
 * it takes the dataset from the object linker, reads the computer name from the registry, builds
 * nodes for the selected media and then restores each SMDR node's last-transfer date from a binary
 * state file. GetData forwards a day range to one node or to all of them. SaveFtpState, which a
 * node calls after each SMDR file, rewrites that state file. The static constructor sets the data
 * and local FTP directories once per process and makes sure a warning file sits beside the state
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;

using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Registry;

namespace jaltaRen.BAL.DataAnalysis.FtpCollector
{
	internal class NodeMgr
		: IDisposable
	{
		#region Constants
		private const string REGKEY_MEDIASERVERS = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";
		private const string REG_ENTERPRISE_COMPUTER_NAME = "ComputerName";
		public const string FTP_STATE_FILENAME = "FtpState";
		public const string FTP_DATA_DIR = "FtpDataDirectory";
		public const string OPS_MAN_DIR = "OPS Manager";
		#endregion Constants

		#region Member Variables
		protected static string m_dataDir = null;
		protected static string m_ftpLocalDir = null;

		/// <summary>
		/// Has this object been disposed?
		/// </summary>
		protected bool m_disposed = false;

		/// <summary>
		/// the computer name on the local computer
		/// </summary>
		protected string m_computerName = null;

		protected DSYourSite m_YourSite = null;

		/// <summary>
		/// the nodes
		/// </summary>
		protected Dictionary<int, Node> m_nodes = null;

		/// <summary>
		/// the linker obj instance that is responsible for data model
		/// </summary>
		protected ObjectLinkerMgr m_objLinkerMgr = null;

		/// <summary>
		/// the FtpCollector instance
		/// </summary>
		protected FtpCollector m_collector = null;
		#endregion Member Variables

		#region Eager Ctor
		static NodeMgr()
		{
			// Trailing backslashes and spaces are trimmed so that paths built as DataDirectory +
			// "\\" + name do not get a doubled separator.
			m_dataDir = V46110ZENVAFENCommon.Instance.DataDirectory.TrimEnd(new char[] { '\\', ' ' });

			// Files fetched over FTP land under the user's local application data folder; the SMDR
			// stream adds a subfolder per network element.
			m_ftpLocalDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\" + FTP_DATA_DIR;
			if (!Directory.Exists(m_ftpLocalDir))
			{
				Directory.CreateDirectory(m_ftpLocalDir);
			}

			// This must run after m_dataDir is set, because it builds its path from DataDirectory.
			VerifyWarningFileExists();
		}
		#endregion


		#region Properties
		public static string DataDirectory
		{
			// In test mode, a non-empty global data directory overrides the configured one;
			// otherwise the trimmed configured directory is used. The state file, the warning file
			// and the Node_ folders all hang off this value.
			get { return jaltaRen.BAL.DataAnalysis.Devices.Global.IsTestMode && !string.IsNullOrEmpty(jaltaRen.BAL.DataAnalysis.Devices.Global.DataDirectory) ? jaltaRen.BAL.DataAnalysis.Devices.Global.DataDirectory : m_dataDir; }
		}

		public static string FtpLocalDataDirectory
		{
			get
			{
				return m_ftpLocalDir;
			}
		}
		#endregion Properties

		#region Constructor
		public NodeMgr(ObjectLinkerMgr objectLinker, FtpCollector collector)
		{
			m_collector = collector;
			m_objLinkerMgr = objectLinker;
			m_nodes = new Dictionary<int, Node>();
		}
		#endregion Constructor

		#region Methods

		public void Load(Guid[] medias)
		{
			// Order matters: m_YourSite must be set before LoadNodes walks its node table, and
			// LoadNodes reads the saved state only after the dictionary is filled.
			m_YourSite = m_objLinkerMgr.Yoursite;
			SetEnterpriseComputerName();
			LoadNodes(medias);
			Logger.Log(Level.Trace, "Finished loading the database. Computer Name: {0}, FTP Medias: {1}", m_computerName, m_nodes.Count);
		}

		/// <summary>
		/// this one is only for nodes which have some data over the ftp
		/// </summary>
		/// <param name="startDay"></param>
		/// <param name="endDay"></param>
		public void GetData(DateTime startDay, DateTime endDay)
		{
			// AddNode keeps only nodes with at least one FTP stream, so every node here collects
			// something.
			foreach (Node node in m_nodes.Values)
			{
				GetData(startDay, endDay, node.Id);
			}
		}

		public void GetData(DateTime startDay, DateTime endDay, int nodeID)
		{
			if (m_nodes.ContainsKey(nodeID))
			{
				m_nodes[nodeID].GetData(startDay, endDay);
			}
			else
			{
				// An ID that is not in the dictionary, including a node that has no FTP stream,
				// raises an exception instead of being ignored.
				throw new ApplicationException("Node not found");
			}
		}

		public ObjectLinkerMgr ObjectLinkerMgr
		{
			get
			{
				return m_objLinkerMgr;
			}
		}

		public void SaveFtpState()
		{
			string opsmdirectory = DataDirectory + "\\" + OPS_MAN_DIR;
			if (!Directory.Exists(opsmdirectory))
			{
				Directory.CreateDirectory(opsmdirectory);
			}

			string filename = opsmdirectory + "\\" + FTP_STATE_FILENAME;
			// FileMode.Create truncates the file, so each save writes a complete new list. For
			// every SMDR node it writes a 4-byte Int32 ID followed by an 8-byte Int64 tick count,
			// 12 bytes per node; traffic-only nodes are left out.
			using (BinaryWriter writer = new BinaryWriter(File.Open(filename, FileMode.Create)))
			{
				foreach (Node n in m_nodes.Values)
				{
					if (n.IsSMDROverFTP)
					{
						writer.Write(n.Id);
						writer.Write(n.DateOfLastFileTransferred.Ticks);
					}
				}
			}
		}

		public void ReadFtpState()
		{
			string opsmdirectory = DataDirectory + "\\" + OPS_MAN_DIR;
			string filename = opsmdirectory + "\\" + FTP_STATE_FILENAME;
			// Without a state file, every SMDR stream keeps its default date, DateTime.MinValue.
			if (File.Exists(filename))
			{
				int mediaid;
				DateTime transferDate;
				using (BinaryReader reader = new BinaryReader(File.Open(filename, FileMode.Open)))
				{
					// Pairs are read until the stream ends, matching the 12-byte records that
					// SaveFtpState writes. IDs that are not loaded are logged and skipped, and
					// nodes without SMDR ignore their date.
					while (reader.BaseStream.Position < reader.BaseStream.Length)
					{
						mediaid = reader.ReadInt32();
						transferDate = new DateTime(reader.ReadInt64());
						Logger.Log(Level.Trace, "Media {0} - Date of last file received: {1}", mediaid, transferDate.ToString("yyyy/MM/dd/HH:mm:ss"));
						if (m_nodes.ContainsKey(mediaid))
						{
							Node node = m_nodes[mediaid];
							if (node.IsSMDROverFTP)
							{
								node.DateOfLastFileTransferred = transferDate;
							}
						}
						else
						{
							Logger.Log(Level.Debug, "Media {0} does not exist", mediaid);
						}
					}
				}
			}
		}

		public FtpCollector Collector
		{
			get
			{
				return m_collector;
			}
		}


		/// <summary>
		/// loads the nodes
		/// </summary>
		protected void LoadNodes(Guid[] medias)
		{
			// The linker is loaded with the same selection before any lookups. A null selection
			// takes every node row the linker knows by ID; otherwise only the given keys found in
			// both the linker and the node table are loaded.
			m_objLinkerMgr.Load(medias);

			if (medias == null)
			{
				foreach (DSYourSite.tblEnterpriseConfig_NodeRow nodeRow in m_YourSite.tblEnterpriseConfig_Node)
				{
					if (m_objLinkerMgr.GetMediaByID(nodeRow.NodeID) != null)
					{
						LoadNode(nodeRow);
					}
				}
			}
			else
			{
				foreach (Guid mediaPkey in medias)
				{
					if (m_objLinkerMgr.GetMediaByPkey(mediaPkey) != null)
					{
						DSYourSite.tblEnterpriseConfig_NodeRow row = m_YourSite.tblEnterpriseConfig_Node.FindByPkey(mediaPkey);
						if (row != null)
						{
							LoadNode(row);
						}
					}
				}
			}
			ReadFtpState();
		}

		protected void LoadNode(DSYourSite.tblEnterpriseConfig_NodeRow nodeRow)
		{
			// Only voice media types become nodes.
			if (MediaTypeHelper.IsVoiceMedia((NodeTypes)nodeRow.FKNodeType))
			{
				AddNode(nodeRow);
			}
		}



		protected void AddNode(DSYourSite.tblEnterpriseConfig_NodeRow row)
		{
			NodeTypes type = (NodeTypes)row.FKNodeType;

			Node node = new Node(this, row);

			// Nodes with neither stream are discarded, and a repeated ID replaces the earlier
			// entry.
			if (node.IsSMDROverFTP || node.IsTrafficOverFTP)
			{
				m_nodes[node.Id] = node;
			}
		}


		protected void SetEnterpriseComputerName()
		{
			// The key is opened in the 32-bit registry view; a missing key or value leaves the
			// name null, and the name is used only in a log line.
			Microsoft.Win32.RegistryKey key = jaltaRen.Framework.Common.Registry.RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, REGKEY_MEDIASERVERS);
			m_computerName = (string)(key == null ? null : key.GetValue(REG_ENTERPRISE_COMPUTER_NAME, null));
		}

		protected static void VerifyWarningFileExists()
		{
			string opsmdirectory = DataDirectory + "\\" + OPS_MAN_DIR;
			if (!Directory.Exists(opsmdirectory))
			{
				Directory.CreateDirectory(opsmdirectory);
			}

			// Created once next to the state file and never overwritten after that.
			string filename = string.Format("{0}\\Do Not Delete {1} file.txt", opsmdirectory, FTP_STATE_FILENAME);
			if (!File.Exists(filename))
			{
				using (StreamWriter sw = new StreamWriter(filename))
				{
					sw.Write(string.Format("NEVER DELETE the file {0} as deleting it will result in duplicate SMDR data", FTP_STATE_FILENAME));
				}
			}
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
			foreach (Node n in m_nodes.Values)
			{
				// Each node disposes its streams, and the streams dispose their filers.
				n.Dispose();
			}
		}
		#endregion
	}
}
