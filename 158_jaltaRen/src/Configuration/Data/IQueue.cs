namespace jaltaRen.Configuration.Data
{
	//*****************************************************************************
	//
	// Class	    :	jaltaRen.Configuration.Data.IQueue
	// Purpose	    :	Gets i-Queue configuration data.
	//
	//*****************************************************************************
	using System;
	using System.Data;
	using System.Data.SqlClient;

	/// <summary>
	/// Holds its own SqlConnection rather than using a base class connection, so callers must call
	/// Dispose.
	/// </summary>
	public class IQueue
	{
		// Since this is not a server and does not use a standard
		// DataTable oriented connection, it will make its own connection.
		private SqlConnection _conn;


		// Constructor method.
		public IQueue(string vConnectionString)
		{
			_conn = new SqlConnection(vConnectionString);
		}
        public DataTable GetAllIQueueVoiceMenuNodes() { return DataUtilities.ExecuteSproc("proc_Config_iQueue_MenuNode_Get", ref _conn, new SqlParameter[] { new SqlParameter("@ID", DBNull.Value) }); }
        public DataTable GetAllIQueueVoiceMenuExitCodes() { return DataUtilities.ExecuteSproc("proc_Config_iQueue_MenuExitCodes_Get", ref _conn, new SqlParameter[] { new SqlParameter("@ID", DBNull.Value) }); }
        public DataTable GetAllIQueueVoiceCallbackQueues() { return DataUtilities.ExecuteSproc("proc_Config_iQueue_CallBackQueue_Get", ref _conn, new SqlParameter[] { new SqlParameter("@ID", DBNull.Value) }); }
        public DataTable GetAllIQueueWebCallbackQueues() { return DataUtilities.ExecuteSproc("proc_Config_iQueue_WebCallbackQueue_Get", ref _conn, new SqlParameter[] { new SqlParameter("@ID", DBNull.Value) }); }
        public DataTable GetAllIQueueVoiceMenuGroupMembers(int vID) { return DataUtilities.ExecuteSproc("proc_Config_iQueue_MenuNodeGroup_GetMembers", ref _conn, new SqlParameter[] { new SqlParameter("@ID", vID), new SqlParameter("@Members", 1) }); }
        public DataTable GetAllIQueuevoiceMenuGroups() { return DataUtilities.ExecuteSproc("proc_Config_iQueue_VoiceMenuGroups_Get", ref _conn, new SqlParameter[] { new SqlParameter("@ID", DBNull.Value) }); }

		// closes and disposes of the connection.
		public void Dispose()
		{
			// Closes only when not already closed, then disposes; after this _conn is null and any
			// further getter call will fail. A second call does nothing.
			if (_conn == null)
				return;
			if (_conn.State != ConnectionState.Closed)
				_conn.Close();
			_conn.Dispose();
			_conn = null;
		}
	}
}
