/*
 * Loads the list of traffic media servers from the database when constructed and offers lookups on
 * it. The constructor runs three steps in order: read the connection string, fill a DataTable from
 * a stored procedure, then warn when more than one server exists. A failure in either of the first
 * two steps is logged, reported through the status event and rethrown, so a constructed object
 * holds the query result. Callers then read the table directly, take its keys as integers, or find
 * one row by key.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.BAL.DataAnalysis.Traffic
{
	/// <summary>
	/// Summary description for TrafficMediaServers.
	/// </summary>
	public class TrafficMediaServers
	{
		public TrafficMediaServers()
		{
			GetDatabaseConnection();
			GetMediaServers();
			CheckMediaServers();
		}
		
		#region Constants
		private const string C_STR_LOAD_NODES = "proc_GetAllTrafficMediaServers";
		#endregion

		#region Events
		/// <summary>
		/// Raised with a message and a source name when loading succeeds or fails.
		/// </summary>
		public event TrafficStatus m_Status;
		private void OnTrafficStatusEvent(TrafficStatusEventEventArgs E) 
		{
			if (m_Status != null)
				m_Status(this, E);
		}
		#endregion

		#region Variables
		private string m_strDBConn = string.Empty;
		private DataTable m_dtMediaServers = new DataTable();
		#endregion

		#region Methods
		
		private void CheckMediaServers()
		{
			// With two or more servers, a warning asks that trunk group numbers be unique across
			// all switches; loading still goes on.
			if (m_dtMediaServers.Rows.Count > 1)
			{
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warn, "Traffic.DataReader has determined that you have {0} traffic media servers.  Please ensure the Trunk Groups numbers are UNIQUE across ALL telephone switches.", 
					m_dtMediaServers.Rows.Count);
			}

		}
		
		private void GetDatabaseConnection() 
		{
			try 
			{
				m_strDBConn = jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString();
			} 
			catch (Exception e) 
			{
				string strError = string.Format("Exception occurred while retrieving database connection string from the registry: {0}",e);
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,strError);
				OnTrafficStatusEvent(new TrafficStatusEventEventArgs(strError,"TrafficMediaServers.GetDatabaseConnection"));
				throw;
			}

			// An empty connection string is treated as a failure. It is logged, reported and
			// raised as ApplicationException, which stops the constructor before any query runs.
			if (m_strDBConn == string.Empty) 
			{
				string strError = string.Format("Could not retrieve a database connection string from the registry manager. Can not load media servers for summarizing.");
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,strError);
				OnTrafficStatusEvent(new TrafficStatusEventEventArgs(strError,"TrafficMediaServers.GetDatabaseConnection"));
				throw new ApplicationException(strError);
			}
		}
		
		private void GetMediaServers( )
		{
			SqlCommand objCommand = null;
			try 
			{
				objCommand = new SqlCommand();
				objCommand.Connection = new SqlConnection(m_strDBConn);
				objCommand.CommandText = C_STR_LOAD_NODES;
				objCommand.CommandType = CommandType.StoredProcedure;
				// The connection is opened here, so the adapter leaves it open after Fill and the
				// finally block closes it.
				objCommand.Connection.Open();
				SqlDataAdapter objAdapter = new SqlDataAdapter(objCommand);
				objAdapter.Fill(m_dtMediaServers);

                OnTrafficStatusEvent(new TrafficStatusEventEventArgs(string.Format("Loaded {0} traffic media servers.", m_dtMediaServers.Rows.Count), "TrafficMediaServers.LoadMediaServers"));
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Loaded {0} traffic media servers.", m_dtMediaServers.Rows.Count);
			} 
			catch (Exception e)
			{
				string strError = string.Format("An exception was encountered loading traffic media servers. {0}",e);
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,strError);
				OnTrafficStatusEvent(new TrafficStatusEventEventArgs(strError,"TrafficMediaServers.GetMediaServers"));
				throw;
			} 
			finally 
			{
				// Runs on success and failure alike, closing the connection and disposing the
				// command.
				if (objCommand != null) 
				{
					if (objCommand.Connection != null)
						objCommand.Connection.Close();
					objCommand.Dispose();
				}
			}
		}
		#endregion

		#region Properties
		public DataTable MediaServers
		{
			get {return m_dtMediaServers;}
		}
		#endregion
		/// <summary>
		/// Ordinal positions of the columns returned by the stored procedure; LoadMediaServers
		/// reads Pkey by its position 0.
		/// </summary>
		public enum DataColumns 
		{
			Pkey = 0,
			Connectivity = 1, 
			NodeName = 2,
			NodeType = 3,
			NodeID = 4
		}

		/// <summary>
		/// Returns one integer per row, in table order, by converting the text of the Pkey column;
		/// an empty table gives an empty array.
		/// </summary>
		public int[] LoadMediaServers()
		{
			int[] iMediaServer = null;

			if (m_dtMediaServers != null)
			{
				iMediaServer = new int[m_dtMediaServers.Rows.Count];
				for (int iIndex = 0; iIndex < m_dtMediaServers.Rows.Count; iIndex++)
				{
					iMediaServer[iIndex] = Convert.ToInt32(m_dtMediaServers.Rows[iIndex][(int)DataColumns.Pkey].ToString());
				}
			}
			return iMediaServer;
		}

		/// <summary>
		/// Filters on the Pkey column by the key's string form. Duplicates log a warning and the
		/// first match is returned; no match returns null.
		/// </summary>
		public DataRow FindMediaServerByPkey(Guid pkey)
		{
			if (m_dtMediaServers != null)
			{
				DataRow[] dr = m_dtMediaServers.Select(string.Format("Pkey = '{0}'", pkey));
				if (dr.Length > 1)
					jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warn, "{0} media servers were found with Pkey = {1}. Returning first media server that matches.",
						dr.Length, pkey);
				if (dr.Length > 0)
					return dr[0];
			}

			return null;

		}
	}
}
