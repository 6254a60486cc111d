/*
 * Builds the file paths the traffic reader uses: per-node raw zip files, per-node bulk insert data
 * files and the bulk insert format file. The constructor reads three directories once through
 * V46110ZENVAFENCommon and stores them. The Get methods then combine them with fixed prefixes and
 * a yyyyMMdd date stamp. Two checks report whether the format file exists and whether any media
 * server is defined.
 */
using System;
using System.IO;
using jaltaRen.Server.Registry;

namespace jaltaRen.BAL.DataAnalysis.Traffic
{
	/// <summary>
	/// Summary description for TrafficSettings.
	/// </summary>
	public class TrafficSettings
	{
		#region Constats
		private const string C_STR_DATA_FILE_DIR = "Traffic";
		private const string C_STR_NODE = "Node_";
		private const string C_STR_BULK_DATA_PREFIX = "TrafficData_";
		private const string C_STR_RAW_DATA_FILE_PREFIX = "T";
		private const string C_STR_BULK_FORMAT_FILENAME = "tblData_TrafficAnalysis_StagingZone.fmt";
		#endregion

		#region Properties
		public string BulkFormatFile
		{
			get {return m_strBulkFormatFile;}
		}
		public string BulkDataFileLocation
		{
			get {return m_strBulkDataLocation;}
		}
		public string NodeLocation
		{
			get {return m_strNodeLocation;}
		}
		#endregion

		#region Variables
		private string m_strBulkFormatFile = string.Empty ;
		private string m_strBulkDataLocation = string.Empty;
		private string m_strNodeLocation = string.Empty;
		#endregion

		public TrafficSettings()
		{
			Load();
		}

		/// <summary>
		/// Appends a backslash unless one is already there, so directory settings may be given
		/// either way; an empty string becomes a lone backslash.
		/// </summary>
		private string WithSlash(string strDir)
		{
			if (!strDir.EndsWith(@"\"))
				return strDir + @"\";
			return strDir;
		}

		/// <summary>
		/// The bulk data location ends in the Traffic folder name with no trailing backslash, which
		/// GetBulkDataFile adds. The node location ends in the Node_ prefix so that a node number
		/// can follow directly.
		/// </summary>
		private void Load()
		{
			V46110ZENVAFENCommon objCommon = new V46110ZENVAFENCommon();
			m_strBulkFormatFile = objCommon.LocalFormatFilesDir;
			m_strBulkDataLocation = WithSlash(objCommon.LocalSummarizeDir);
			// The directory to save the bulk insert data
			m_strBulkDataLocation += C_STR_DATA_FILE_DIR;
			// The directory where the raw data is stored
			m_strNodeLocation =  string.Format(@"{0}{1}", WithSlash(objCommon.DataDirectory), C_STR_NODE);
		}
	
		/// <summary>
		/// For example, with the bulk location ending in Traffic and node ID 7, the result is that
		/// folder followed by Node_7_TrafficData_, the yyyyMMdd date and .txt.
		/// </summary>
		public string GetBulkDataFile(DateTime dtDate, string strNodeID)
		{
			return string.Format(@"{0}{1}{2}_{3}{4}.txt",
				WithSlash(m_strBulkDataLocation),
				C_STR_NODE,
				strNodeID,
				C_STR_BULK_DATA_PREFIX,
				dtDate.ToString("yyyyMMdd"));
		}

		/// <summary>
		/// Node numbers below 100 are padded to two digits and others to four: 7 gives 07, 150
		/// gives 0150, and 12345 stays unchanged. The file is T plus the yyyyMMdd date with a .zip
		/// extension, inside that node's folder.
		/// </summary>
		public string GetRawDataFile(int iNode, DateTime dtDate)
		{
			string strNodeNumber = iNode.ToString();
			if (iNode < 100)
			{
				strNodeNumber = strNodeNumber.PadLeft(2, '0');
			}
			else
			{
				strNodeNumber = strNodeNumber.PadLeft(4, '0');
			}
			return string.Format(@"{0}{1}\{2}{3}.zip", 
				m_strNodeLocation, strNodeNumber,C_STR_RAW_DATA_FILE_PREFIX, dtDate.ToString("yyyyMMdd"));
		}

		public string GetBulkInsertFormatFile()
		{
			return string.Format(@"{0}{1}", 
				WithSlash(m_strBulkFormatFile),
				C_STR_BULK_FORMAT_FILENAME);
		}

		public bool CanFindBulkInsertFile()
		{
			string strFormatFile = GetBulkInsertFormatFile();
			if (File.Exists(strFormatFile))
			{
				if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.Verbose))
					jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose,new jaltaRen.Framework.Common.Logging.Token("TrafficSettings.CanFindBulkInsert"),
					"The traffic data reader FOUND the format file {0}.",strFormatFile);
				return true;
			}

			jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warn,new jaltaRen.Framework.Common.Logging.Token("TrafficSettings.CanFindBulkInsertFile"),
				"The traffic data reader can not find the format file {0}. The data can NOT be written to the database",strFormatFile);
			return false;
		}

		/// <summary>
		/// The Traffic Reader can not summarize anything without a valid media server.  This method will indicate if there is 
		/// any media server defined.
		/// </summary>
		public bool CanFindMediaServer()
		{
			// Constructing TrafficMediaServers queries the database, so this check throws rather
			// than returning false when the connection string is missing or the query fails.
			TrafficMediaServers objMediaServers = new TrafficMediaServers();
			System.Data.DataTable dtMediaServers = objMediaServers.MediaServers;
			if (dtMediaServers != null)
			{
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, new jaltaRen.Framework.Common.Logging.Token("TrafficSettings.CanFindMediaServer"),
					"Number of Traffic Media Servers  = {0}", dtMediaServers.Rows.Count);
				if (dtMediaServers.Rows.Count > 0)
					return true;
			}
			return false;
		}
	}
}
