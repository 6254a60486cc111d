/*
 * Commits quick-configuration device data held in a typed dsDevices DataSet to SQL Server through
 * stored procedures, and gathers the rows that fail. A caller builds CDBCommit with the data, a
 * media server, a costing flag and a license response, then calls CommitToDB once per device type.
 * CommitToDB sends the work to one of three paths: a row-by-row insert loop, a DataAdapter batch
 * insert for membership tables, or a telephone-directory update. Each per-row failure becomes a
 * CCommitError in a CCommitErrorCollection, exposed through Errors and HasErrors, while other
 * failures only go to Trace. Rows committed by the insert loop get their Pkey and CommitStatus
 * written back from output parameters. The costing flag and a static extension counter are shared
 * state that licence checks change while extensions are committed.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Data.SqlClient;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration
{
	/// <summary>
	/// One row that failed to commit: its device type, dialable and reporting names, the error and
	/// when it happened.
	/// </summary>
	public class CCommitError
	{
		private string				m_strDialable;
		private string				m_strReporting;
		private string				m_strError;
		/// <summary>
		/// For membership failures this holds TrunkGroupMembers, AgentGroupMembers or Queue rather
		/// than the type of a device table.
		/// </summary>
		private CFormReader.eDeviceType	m_eDeviceType;
		private DateTime			m_dtTimeStamp;

		public CCommitError(CFormReader.eDeviceType eDeviceType, string strDialable, string strReporting, string strError)
		{
			m_strDialable			= strDialable;
			m_strReporting			= strReporting;
			m_strError				= strError;
			m_eDeviceType			= eDeviceType;
			// Local time at which the error object is built, which in this class's callers is
			// right after the failure is caught.
			m_dtTimeStamp			= DateTime.Now;
		}
	}

	/// <summary>
	/// CCommitErrorCollection is a collection of error objects
	/// </summary>
	public class CCommitErrorCollection : System.Collections.CollectionBase 
	{
		public CCommitErrorCollection()
		{
		}
        /// <summary>
        /// Typed wrappers over CollectionBase.List; the indexer's cast throws InvalidCastException
        /// only if something other than a CCommitError was put in through the untyped IList
        /// interface.
        /// </summary>
        public CCommitError this[int index]
		{
			get
			{
				return (CCommitError) List[index];
			}
			set
			{ 
				List[index] = value;
			}
		}
        public int Add(CCommitError value)
		{
			return List.Add(value);
		}
        public bool Contains(CCommitError value)
		{
			return List.Contains(value);
		}
        public int IndexOf(CCommitError value)
		{
			return List.IndexOf(value);
		}
        public void Remove(CCommitError value)
		{
			List.Remove(value);
		}
        /// <summary>
        /// foreach binds to this public method before the IEnumerable one, so looping over the
        /// collection yields CCommitError values without a cast.
        /// </summary>
        public CCommitErrorCollectionEnumerator GetEnumerator() 
		{
            return new CCommitErrorCollectionEnumerator(this);
		}
        public void Insert(int index, CCommitError value)
		{
			List.Insert(index, value);
		}
        /// <summary>
        /// Nested type, CCommitErrorCollectionEnumerator, implements IEnumerator
        /// </summary>
        public class CCommitErrorCollectionEnumerator : IEnumerator
		{
            /// <summary>
            /// _index is -1 before the first MoveNext and equals Count once the end has been
            /// passed; Current throws in both of these states.
            /// </summary>
            int _index;
            CCommitError _currentElement;
            CCommitErrorCollection _collection;
			
            internal CCommitErrorCollectionEnumerator (CCommitErrorCollection collection) 
			{
				_index = -1;
				_collection = collection;
			}
			
            public CCommitError Current 
			{
				get 
				{
					if (_index == -1 || _index >= _collection.Count)
						throw new IndexOutOfRangeException("Enumerator not started."); 
					return _currentElement; 
				}
			}
        
            /// <summary>
            /// Untyped member required by IEnumerator, with the same range check and the same
            /// cached element as the typed Current.
            /// </summary>
            object IEnumerator.Current 
			{
				get 
				{ 
					if (_index == -1 || _index >= _collection.Count) 
						throw new IndexOutOfRangeException("Enumerator not started.");
					return _currentElement; 
				}
			}
			
			/// <summary>
			/// Returns the enumerator to its before-start state, so Current throws until MoveNext
			/// is called again.
			/// </summary>
			public void Reset () { _index = -1; _currentElement = null; }
			
			/// <summary>
			/// Advances only while another item exists and caches it, so Current returns the
			/// element read at MoveNext time. Example: with Count 2, the first two calls move
			/// _index to 0 and then 1 and return true; the third call sets _index to 2 and returns
			/// false.
			/// </summary>
			public bool MoveNext() 
			{
				if (_index < _collection.Count - 1) 
				{
					_index++;
					_currentElement = _collection[_index];
					return true;
				}
				_index = _collection.Count;
				return false;
			}
		}
    }

	/// <summary>
	/// CDBCommit contains methods that commit DataTables to the database.
	/// </summary>
	public class CDBCommit
	{
        #region Private Constants
		/// <summary>
		/// Per-type insert procedures; CustomizeCommandByType picks one of them for each row, while
		/// the member and TelDir procedures are used by their own methods.
		/// </summary>
		private const string C_STR_INSERT_TRUNKGROUP = "proc_QuickConfig_InsertTrunkGroup";
		private const string C_STR_INSERT_TRUNK = "proc_QuickConfig_InsertTrunk";
		private const string C_STR_INSERT_TRUNKGROUP_MEMBERS = "proc_QuickConfig_InsertTrunkGroupMembers";
		private const string C_STR_INSERT_EXTENSION = "proc_QuickConfig_InsertExtension";
		private const string C_STR_INSERT_QUEUE = "proc_QuickConfig_InsertQueue";
		private const string C_STR_INSERT_AGENTGROUP = "proc_QuickConfig_InsertAgentGroup";
		private const string C_STR_INSERT_AGENT = "proc_QuickConfig_InsertAgent";
        private const string C_STR_INSERT_QUEUE_MEMBERS = "proc_Insert_tblConfig_QueueAgentGroupMembers";
        private const string C_STR_INSERT_AGENTGROUP_MEMBERS = "proc_Insert_tblConfig_AgentGroupMembers";
        private const string C_STR_UPDATE_DEVICE = "proc_QuickConfig_UpdateViaTelDir";
        private const string C_STR_RETURN_VALUE = "RETURN_VALUE";
        /// <summary>
        /// Added as an output parameter on every insert and TelDir update; its value becomes the
        /// row's CommitStatus.
        /// </summary>
        private const string C_STR_OUTPUT_PARAMETER = "@IsNew";

        /// <summary>
        /// Static, so every CDBCommit instance shares it. Commit resets it to 1 at the start of an
        /// extension batch and adds one after each extension row. UpdateViaTelDir only reads
        /// whatever value it was left with.
        /// </summary>
        private static int m_extensionCALicenceCount = 1;
		#endregion

		#region Private Member Variables
		private dsDevices m_dsData;
		/// <summary>
		/// Last type passed to CommitToDB; it is used only in the error text that Commit logs.
		/// </summary>
		private CFormReader.eDeviceType m_eType;
        private Guid m_iFKMediaServer;
		/// <summary>
		/// Starts as the caller's flag, but licence checks in Commit and UpdateViaTelDir may set it
		/// to 0. Once that happens it stays 0 for every later row and call on this instance.
		/// </summary>
		private int m_iIsCosted;
		/// <summary>
		/// Empty when GetConnectionString failed; CommitToDB refuses to run in that case.
		/// </summary>
		private string m_strConnection;
		private CCommitErrorCollection m_colErrors;
        private CFormReader.eDeviceType m_eTelDirType;
		private GetLicenseInformationResponse m_getLicInfoResponse;
		#endregion

        /// <summary>
        /// A boolean that determines whether errors were generated when committing to the database.
        /// </summary>
        public bool HasErrors
        {
            get { return m_colErrors.Count > 0; }
        }

        /// <summary>
        /// A CCommitErrorCollection that contains any errors that occurred when committing data to the database.
        /// </summary>
        public CCommitErrorCollection Errors
        {
            get { return m_colErrors; }
        }

	    /// <summary>
        /// A CFormReader.eDeviceType that specifies if the device is a trunk group or extension for Telephone Directory commits.
        /// </summary>
        public CFormReader.eDeviceType TelDirDeviceType
        {
            set { m_eTelDirType = value; }
        }

		/// <summary>
		/// Initializes a CDBCommit object.
		/// </summary>
        /// <param name="dsData">The dsDevices DataSet that contains data to commit to the database.</param>
        /// <param name="iFKMediaServer">The Media Server the data will be committed to.</param>
        /// <param name="iIsCosted">An integer that specifies whether to cost calls: NO(0) YES(1)</param>
        /// <param name="getLicResponse">The Get License Information Response that returns licensing information.</param>
        public CDBCommit(dsDevices dsData, Guid iFKMediaServer, int iIsCosted, GetLicenseInformationResponse getLicResponse)
		{
			m_dsData = dsData;
			m_iFKMediaServer = iFKMediaServer;
			m_iIsCosted = iIsCosted;
			// Resolved once, here; a failure leaves an empty string, which CommitToDB later turns
			// into an ApplicationException.
			m_strConnection = GetConnectionString();
			m_colErrors = new CCommitErrorCollection();
            m_eTelDirType = CFormReader.eDeviceType.Unknown;
            m_getLicInfoResponse = getLicResponse;
		}

        #region Commit Telephone Directory
        /// <summary>
		/// Takes information from the dsDevice TelDir table and updates matching directory numbers in the database with cannonical names.
		/// </summary>
        /// <param name="iFKDeviceType">Integer that specifies if the device is currently a trunk group or extension</param>
        private void UpdateViaTelDir(int iFKDeviceType)
		{
			// One command and one open connection serve all TelDir rows. Parameters are rebuilt
			// for each row and cleared in finally, so the next row does not hit duplicate
			// parameter names.
			SqlCommand myCommand = new SqlCommand();
			myCommand.Connection = new SqlConnection(m_strConnection);
			myCommand.CommandText = C_STR_UPDATE_DEVICE;
			myCommand.CommandType = CommandType.StoredProcedure;
			// Open is outside the per-row try, so a connection failure propagates to the
			// CommitToDB caller instead of being recorded in Errors.
			myCommand.Connection.Open();

			foreach(dsDevices.TelDirRow dr in m_dsData.TelDir.Rows)
			{
				try
				{
					// The source column names here play no part in binding, because each value is
					// set directly from the typed row.
					myCommand.Parameters.Add("@Name", SqlDbType.VarChar, 100, "LastName").Value = dr.Name;
					// The row's dialable number is what is sent as @Reporting.
					myCommand.Parameters.Add("@Reporting", SqlDbType.VarChar, 50, "Reporting").Value = dr.Dialable;
					myCommand.Parameters.Add("@MediaServer", SqlDbType.VarChar, 50, "MediaServer").Value = dr.MediaServer;
					myCommand.Parameters.Add("@CreateAs", SqlDbType.Int, 4, "CreateAs").Value = iFKDeviceType;
                    if (iFKDeviceType == (int)CFormReader.eDeviceType.Extension)
                    {
						// Costing is switched off for extensions if either licence is missing, or
						// if the counter left by the last extension Commit exceeds the remaining
						// allocation. Example: with 5 remaining and a counter of 6 the result is
						// -1, so @IsCosted becomes 0.
						if (!m_getLicInfoResponse.License.IsLicensedForBusinessReporter || 
							!m_getLicInfoResponse.License.IsLicensedForCallAccounting ||
							m_getLicInfoResponse.License.GetAllocation().RemainingCallAccountingExtensionLicenses - m_extensionCALicenceCount < 0)
						{

							m_iIsCosted = 0;
						}
                    }
					myCommand.Parameters.Add("@IsCosted", SqlDbType.Int, 4, "IsCosted").Value = m_iIsCosted;
					myCommand.Parameters.Add(C_STR_OUTPUT_PARAMETER, SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
					myCommand.ExecuteScalar();
					// CommitStatus takes @IsNew unconditionally here, unlike Commit, which only
					// fills it while it is still 0.
					dr["CommitStatus"] = System.Convert.ToInt16(myCommand.Parameters[C_STR_OUTPUT_PARAMETER].Value.ToString());
					LogMsg(eMsgType.INFORMATION, string.Format("{0}.UpdateViaTelDir",ToString()), 
						string.Format("Updated device {0}",dr.Dialable)); 
				}
				catch(Exception ex)
				{
					LogMsg(eMsgType.EXCEPTION, string.Format("{0}.UpdateViaTelDir",ToString()),
						string.Format("An error occurred updating devices based on the Elderix Telephone Directory: {0}",ex.Message));
					// TelDir rows are recorded by their dialable number alone, so it fills both
					// the dialable and reporting names.
					m_colErrors.Add(new CCommitError(m_eTelDirType, dr["Dialable"].ToString(), dr["Dialable"].ToString(), ex.Message));
				}
				finally
				{
					myCommand.Parameters.Clear();
				}
			}

			myCommand.Connection.Close();
		}
		#endregion

		/// <summary>
		/// Retrieves a database connection string.
		/// </summary>
		private string GetConnectionString()
		{
			try
			{
				// Any exception is caught and traced, and the empty string returned then serves as
				// the failure signal.
				return jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString();
			}
			catch(Exception ex)
			{
				Trace.WriteLine(string.Format("EXCEPTION : Error retrieving database connection string. {0}",ex.Message));
			}

			return string.Empty;
		}

		/// <summary>
		/// Logs a system message.
		/// </summary>
		/// <param name="eType">The eMsgType message status flag.</param>
		/// <param name="strWho">Who caused the message.</param>
		/// <param name="strMsg">The message being logged.</param>
		private void LogMsg(eMsgType eType, string strWho, string strMsg)
		{
			// The time uses the 12-hour hh format with no AM/PM marker; output goes only to Trace
			// listeners.
			Trace.WriteLine(string.Format("{0} {1}: {2}: {3}",DateTime.Now.ToString("hh:mm:ss"),eType.ToString(),strWho,strMsg));
		}

		/// <summary>
		/// CustomizeCommandByType sets SqlCommand parameters and commands based on the eDeviceType selected for commit.
		/// </summary>
        /// <param name="eType">A CFormReader.eDeviceType of the device type being committed.</param>
		/// <param name="dr">A DataRow of the DataSet, DataTable and DataRow.</param>
		/// <param name="myCommand">A SqlCommand to be committed to the database.</param>
        private void CustomizeCommandByType(CFormReader.eDeviceType eType, DataRow dr, ref SqlCommand myCommand)
		{
			// Nothing is added for null input or for a type without a case. That leaves no @Pkey
			// parameter, so Commit's lookup of @Pkey throws and the row is logged as an error.
			if(myCommand == null || dr == null) { return; }

			switch(eType)
			{
				case CFormReader.eDeviceType.TrunkGroup:
					// The cast to the typed row throws InvalidCastException if the row is not from
					// the matching table; Commit catches this as a row error.
					dsDevices.TrunkGroupRow trgRow = (dsDevices.TrunkGroupRow)dr;
					myCommand.CommandText = C_STR_INSERT_TRUNKGROUP;
					myCommand.Parameters.Add("@Reporting",System.Data.SqlDbType.VarChar, 50,"Reporting").Value = trgRow.Dialable;
					myCommand.Parameters.Add("@Name",System.Data.SqlDbType.VarChar,50,"Name").Value = trgRow.Name;
					// Trunk groups are always inserted with this flag at 0, whatever m_iIsCosted
					// holds.
					myCommand.Parameters.Add("@CallCosting_DoNotCostCalls",System.Data.SqlDbType.VarChar,50,"CallCosting_DoNotCostCalls").Value = 0;
					myCommand.Parameters.Add("@FKNode",System.Data.SqlDbType.UniqueIdentifier,16,"FKNode").Value = trgRow.FKMediaServer;
					// Sent as input here; Commit then makes it InputOutput and copies the returned
					// key back into the row.
					myCommand.Parameters.Add("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey").Value = trgRow.Pkey;
					break;
				case CFormReader.eDeviceType.Trunk:
					dsDevices.TrunkRow tRow = (dsDevices.TrunkRow)dr;
					myCommand.CommandText = C_STR_INSERT_TRUNK;
					myCommand.Parameters.Add("@Reporting",System.Data.SqlDbType.VarChar, 50,"Reporting").Value = tRow.Dialable;
					myCommand.Parameters.Add("@Name",System.Data.SqlDbType.VarChar,50,"Name").Value = tRow.Name;
					// Trunks take the media server given to the constructor, while the other types
					// use the FKMediaServer of their own row.
					myCommand.Parameters.Add("@FKMediaServer",System.Data.SqlDbType.UniqueIdentifier,16,"FKNode").Value = m_iFKMediaServer;
					myCommand.Parameters.Add("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey").Value = tRow.Pkey;
					break;
				case CFormReader.eDeviceType.Extension:
					dsDevices.ExtensionRow extRow = (dsDevices.ExtensionRow)dr;
					myCommand.CommandText = C_STR_INSERT_EXTENSION;
					myCommand.Parameters.Add("@Name",System.Data.SqlDbType.VarChar,50,"Name").Value = extRow.Name;
					// Dialable is sent as @Reporting here; only Queue and AgentGroup send separate
					// Reporting and Dialable values.
					myCommand.Parameters.Add("@Reporting",System.Data.SqlDbType.VarChar, 50,"Reporting").Value = extRow.Dialable;
					myCommand.Parameters.Add("@FKMediaServer",System.Data.SqlDbType.UniqueIdentifier,16,"FKNode").Value = extRow.FKMediaServer;
					// Uses the current m_iIsCosted, which Commit may have just set to 0 for this
					// extension row.
					myCommand.Parameters.Add("@IsCosted",System.Data.SqlDbType.Int,4,"IsCosted").Value = m_iIsCosted;
					myCommand.Parameters.Add("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey").Value = extRow.Pkey;
					break;
				case CFormReader.eDeviceType.Queue:
					dsDevices.QueueRow qRow = (dsDevices.QueueRow)dr;
					myCommand.CommandText = C_STR_INSERT_QUEUE;
					myCommand.Parameters.Add("@Name",System.Data.SqlDbType.VarChar,50,"Name").Value = qRow.Name;
					myCommand.Parameters.Add("@Reporting",System.Data.SqlDbType.VarChar,50,"Reporting").Value = qRow.Reporting;
					myCommand.Parameters.Add("@Dialable",System.Data.SqlDbType.VarChar,50,"Dialable").Value = qRow.Dialable;
					myCommand.Parameters.Add("@FKMediaServer",System.Data.SqlDbType.UniqueIdentifier,16,"FKNode").Value = qRow.FKMediaServer;
					myCommand.Parameters.Add("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey").Value = qRow.Pkey;
					break;
				case CFormReader.eDeviceType.AgentGroup:
					dsDevices.AgentGroupRow agrpRow = (dsDevices.AgentGroupRow)dr;
					myCommand.CommandText = C_STR_INSERT_AGENTGROUP;
					myCommand.Parameters.Add("@Name",System.Data.SqlDbType.VarChar,50,"Name").Value = agrpRow.Name;
					myCommand.Parameters.Add("@Reporting",System.Data.SqlDbType.VarChar, 50,"Reporting").Value = agrpRow.Reporting;
					myCommand.Parameters.Add("@Dialable",System.Data.SqlDbType.VarChar, 50,"Dialable").Value = agrpRow.Dialable;
					myCommand.Parameters.Add("@FKMediaServer",System.Data.SqlDbType.UniqueIdentifier,16,"FKNode").Value = agrpRow.FKMediaServer;
					myCommand.Parameters.Add("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey").Value = agrpRow.Pkey;
					break;
				case CFormReader.eDeviceType.Agent:
					dsDevices.AgentRow agtRow = (dsDevices.AgentRow)dr;
					myCommand.CommandText = C_STR_INSERT_AGENT;
					myCommand.Parameters.Add("@FirstName",System.Data.SqlDbType.VarChar,50,"FirstName").Value = agtRow.FirstName;
					myCommand.Parameters.Add("@LastName",System.Data.SqlDbType.VarChar,50,"LastName").Value = agtRow.LastName;
					myCommand.Parameters.Add("@Reporting",System.Data.SqlDbType.VarChar, 50,"Reporting").Value = agtRow.Dialable;
					myCommand.Parameters.Add("@FKMediaServer",System.Data.SqlDbType.UniqueIdentifier,16,"FKNode").Value = agtRow.FKMediaServer;
					myCommand.Parameters.Add("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey").Value = agtRow.Pkey;
					break;
			}
		}

		/// <summary>
		/// Batch commits agent groups and their queue memberships.
		/// </summary>
		private void CommitQueueMembers()
		{
			// Agent groups are inserted first, then the queue to agent group membership rows.
			// Commit runs even when the AgentGroup table is empty, and then it only opens and
			// closes a connection.
			if(m_dsData == null){return;}
			Commit(m_dsData,CFormReader.eDeviceType.AgentGroup);
			CommitMembersToQueue();
		}

        /// <summary>
        /// Batch commits membership of agents to agent groups.
        /// </summary>
        private void CommitAgentGroupMembers()
        {
            if (m_dsData == null) { return; }

            try
            {
                // The adapter has only an InsertCommand. Update sends the table's added rows and
                // binds each parameter from the row column named as its source column. It opens
                // the closed connection itself and closes it again afterwards.
                SqlDataAdapter AgentGroupMemberAdapter = new SqlDataAdapter();
                AgentGroupMemberAdapter.InsertCommand = new SqlCommand();
                AgentGroupMemberAdapter.InsertCommand.Connection = new SqlConnection(m_strConnection);
                AgentGroupMemberAdapter.InsertCommand.CommandText = C_STR_INSERT_AGENTGROUP_MEMBERS;
                AgentGroupMemberAdapter.InsertCommand.CommandType = System.Data.CommandType.StoredProcedure;

                AgentGroupMemberAdapter.InsertCommand.Parameters.Add("@FKAgent", SqlDbType.UniqueIdentifier, 16, "FKAgent");
                AgentGroupMemberAdapter.InsertCommand.Parameters.Add("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup");
                // With ContinueUpdateOnError set, a failing row gets a RowError instead of
                // stopping the batch, so the remaining rows still go through and the failures are
                // collected afterwards.
                AgentGroupMemberAdapter.ContinueUpdateOnError = true;
                AgentGroupMemberAdapter.Update(m_dsData, m_dsData.AgentGroupMembers.TableName.ToString());

                if (m_dsData.AgentGroupMembers.HasErrors)
                {
                    LogDBMemberError(m_dsData.AgentGroupMembers, CFormReader.eDeviceType.AgentGroupMembers);
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions outside row processing, such as a failed connection, are only traced
                // and never appear in Errors.
                LogMsg(
                    eMsgType.EXCEPTION, 
                    string.Format("{0}.CommitAgentGroupMembers", ToString()), 
                    string.Format("An error occurred adding agents to the agent groups: {0}",ex.Message)
                );
            }		
        }

		/// <summary>
		/// Commits agent groups to queue objects.
		/// </summary>
		private void CommitMembersToQueue()
		{
			// Created outside the try so that the finally block can always reach its connection.
			SqlCommand myCommand = new SqlCommand();
			try
			{
				myCommand.Connection = new SqlConnection(m_strConnection);
				myCommand.Connection.Open();
				myCommand.CommandText = C_STR_INSERT_QUEUE_MEMBERS;
				myCommand.CommandType = CommandType.StoredProcedure;

				// Each membership has its own try, so a failing row is logged and added to Errors,
				// and the rows after it are still sent; the connection is closed in finally.
				foreach(dsDevices.QueueAgrpMembersRow qrow in m_dsData.QueueAgrpMembers.Rows)
				{				
					try
					{
						myCommand.Parameters.Add("@FKQueue",SqlDbType.UniqueIdentifier,16,"FKQueue").Value = qrow.FKQueue;
						myCommand.Parameters.Add("@FKAgentGroup",SqlDbType.UniqueIdentifier,16,"FKAgentGroup").Value = qrow.FKAgentGroup;
						// The row's AnsBy value is what is sent as @AnswerByPosition.
						myCommand.Parameters.Add("@AnswerByPosition",SqlDbType.Int,4, "AnswerByPosition").Value = qrow.AnsBy;
						myCommand.ExecuteNonQuery();
						LogMsg(eMsgType.INFORMATION, string.Format("CommitMembersToQueue.CommitMembersToQueue"),
							string.Format("Agent Group {0} committed to Queue",qrow.FKAgentGroup));
					}
					catch(Exception ex)
					{
						LogMsg(eMsgType.EXCEPTION, string.Format("{0}.CommitMembersToQueue",ToString()),
							string.Format("An error occurred adding an agent group to a queue: {0}",ex.Message));
						// The first two columns of the membership row become the error's dialable
						// and reporting names.
						m_colErrors.Add(new CCommitError(CFormReader.eDeviceType.Queue, qrow[0].ToString(), qrow[1].ToString(), ex.Message));
					}
					finally
					{
						myCommand.Parameters.Clear();
					}
				}

				myCommand.Connection.Close();
			}
			catch(Exception ex)
			{
				LogMsg(eMsgType.EXCEPTION, string.Format("{0}.CommitMembersToQueue",ToString()),
					string.Format("An error occurred adding trunks to the trunk groups: {0}",ex.Message));
			}
			finally
			{
				// SqlConnection.Close can be called again after the close above without error;
				// this call covers the path where an exception skipped that close.
				if (myCommand.Connection != null) { myCommand.Connection.Close(); }
			}
		}

		/// <summary>
		/// Commit inserts or updates a specific DataTable within the selected DataSet to the database.
		/// </summary>
		/// <param name="dsCurrentData">A DataSet to commit to the database.</param>
        /// <param name="eCurrentType">CFormReader.eDeviceType of the device that needs to be committed.</param>
        private void Commit(dsDevices dsCurrentData, CFormReader.eDeviceType eCurrentType)
		{
			if(dsCurrentData == null) { return; }

			// One command and one connection serve every row. Open is outside the per-row try, so
			// a connection failure propagates to the caller.
			SqlCommand myCommand = new SqlCommand();			
			myCommand.CommandType = CommandType.StoredProcedure;
			myCommand.Connection = new SqlConnection(m_strConnection);
			myCommand.Connection.Open();

			if (eCurrentType == CFormReader.eDeviceType.Extension)
			{
				// Each extension batch starts counting licence use from 1.
				m_extensionCALicenceCount = 1;
			}
			// The table is looked up by the enum name, so each committed type's table name must
			// equal its eDeviceType name.
			foreach(DataRow dr in dsCurrentData.Tables[eCurrentType.ToString()].Rows)
			{
				try
				{
                    if (eCurrentType == CFormReader.eDeviceType.Extension)
                    {
						// Costing is turned off once the counter passes the remaining extension
						// licences, and only when Business Reporter or Call Accounting is
						// licensed. Example: with 2 remaining, rows 1 and 2 give 1 and 0 and stay
						// costed. Row 3 gives -1 and sets m_iIsCosted to 0 for it and all later
						// rows.
						if (m_getLicInfoResponse.License.IsLicensedForBusinessReporter || 
							m_getLicInfoResponse.License.IsLicensedForCallAccounting)
						{
							if (m_getLicInfoResponse.License.GetAllocation().RemainingCallAccountingExtensionLicenses - m_extensionCALicenceCount < 0)
							{

								m_iIsCosted = 0;
							}	
						}
                    }

					CustomizeCommandByType(eCurrentType,dr,ref myCommand);
					myCommand.Parameters.Add(C_STR_OUTPUT_PARAMETER, SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
					// Made InputOutput so the procedure can return the stored key, which then
					// replaces the row's Pkey.
					myCommand.Parameters["@Pkey"].Direction = System.Data.ParameterDirection.InputOutput;
					myCommand.ExecuteScalar();
					dr["Pkey"] = new Guid(myCommand.Parameters["@Pkey"].Value.ToString());
					
					// A non-zero CommitStatus already on the row is kept; only 0 is replaced with
					// the @IsNew output.
					if (System.Convert.ToInt16(dr["CommitStatus"]) == 0)
					{
						dr["CommitStatus"] = System.Convert.ToInt16(myCommand.Parameters[C_STR_OUTPUT_PARAMETER].Value.ToString());
					}
					LogMsg(eMsgType.INFORMATION, string.Format("{0}.Commit{1}", ToString(), eCurrentType.ToString()), string.Format("Processed {0} {1} ", eCurrentType.ToString(), dr["Dialable"])); 
				}
				catch(Exception ex)
				{
					LogMsg(eMsgType.EXCEPTION, string.Format("{0}.Commit", ToString()), string.Format("An error occurred adding {0} to the database: {1}",m_eType.ToString(),ex.Message));
					// Records the failed row in Errors, so a single bad row does not stop the
					// batch.
					LogDBError(dr,ex);
				}
				finally
				{
					// Clearing is needed because the next row's CustomizeCommandByType adds the
					// same parameter names again.
					myCommand.Parameters.Clear();
				}
                // The counter advances for every extension row, including rows that failed, so a
                // failure still uses up one slot in the licence comparison.
                if (eCurrentType == CFormReader.eDeviceType.Extension)
                {
                    m_extensionCALicenceCount++;
                }
			}
			myCommand.Connection.Close();
		}

		/// <summary>
		/// Logs any errors generated as a result of committing to the database.
		/// </summary>
		/// <param name="dr">A DataRow that generated the error.</param>
		/// <param name="ex">An Exception of the error that occurred.</param>
		private void LogDBError(DataRow dr, Exception ex)
		{
			if(dr == null) { return; }
			// The error carries the row's own FKDeviceType value, not the type passed to Commit.
			CFormReader.eDeviceType eType = (CFormReader.eDeviceType)dr["FKDeviceType"];
		    
		    string strReporting = string.Empty;
            // Tables without a Reporting column reuse the dialable number as the reporting name.
            if (dr.Table.Columns.IndexOf("Reporting") < 0)
            {
                strReporting = dr["Dialable"].ToString();
            }
            else
            {
                strReporting = dr["Reporting"].ToString();
            }
            CCommitError cmErr = new CCommitError(eType, dr["Dialable"].ToString(), strReporting, ex.Message);
			m_colErrors.Add(cmErr);
		}

		/// <summary>
		/// Log any errors generated as a result of committing members to the database.
		/// </summary>
		/// <param name="dtData">A DataTable where the error occurred.</param>
		/// <param name="eType">The eDeviceType of the current DataTable.</param>
		private void LogDBMemberError(DataTable dtData, CFormReader.eDeviceType eType)
		{
			if(dtData == null) { return; }
			// Only rows the adapter flagged are recorded, with the first two columns as the names
			// and the adapter's RowError as the message.
			foreach(DataRow dr in dtData.Rows)
			{
                if (dr.HasErrors)
                {
                    CCommitError cmErr = new CCommitError(eType, dr[0].ToString(), dr[1].ToString(),dr.RowError);
                    m_colErrors.Add(cmErr);
                }
			}
		}

        /// <summary>
        /// Batch commits trunk group membership data.
        /// </summary>
        private void CommitTrunkGroupMembers()
        {
            if (m_dsData == null) { return; }

            try
            {
                // Same adapter batch as CommitAgentGroupMembers, binding @FKGroup and @FKTrunk
                // from the row's columns.
                SqlDataAdapter TrunkGroupMemberAdapter = new SqlDataAdapter();
                TrunkGroupMemberAdapter.InsertCommand = new SqlCommand();
                TrunkGroupMemberAdapter.InsertCommand.Connection = new SqlConnection(m_strConnection);
                TrunkGroupMemberAdapter.InsertCommand.CommandText = C_STR_INSERT_TRUNKGROUP_MEMBERS;
                TrunkGroupMemberAdapter.InsertCommand.CommandType = System.Data.CommandType.StoredProcedure;
                TrunkGroupMemberAdapter.InsertCommand.Parameters.Add("@FKGroup", SqlDbType.UniqueIdentifier, 16, "FKGroup");
                TrunkGroupMemberAdapter.InsertCommand.Parameters.Add("@FKTrunk", SqlDbType.UniqueIdentifier, 16, "FKTrunk");
                TrunkGroupMemberAdapter.ContinueUpdateOnError = true;
                // As with agent group members, row errors here are copied into Errors below.
                TrunkGroupMemberAdapter.Update(m_dsData, m_dsData.TrunkGroupMembers.TableName.ToString());
                if (m_dsData.TrunkGroupMembers.HasErrors)
                {
                    LogDBMemberError(m_dsData.TrunkGroupMembers, CFormReader.eDeviceType.TrunkGroupMembers);
                }
                // The logged count is every row in the table, including any that failed.
                LogMsg(eMsgType.INFORMATION, string.Format("{0}.CommitTrunkGroupMembers", ToString()), string.Format("{0} Trunk to Trunk Group memberships have been committed",m_dsData.TrunkGroupMembers.Rows.Count));
            }
            catch (System.Exception ex)
            {
                LogMsg(eMsgType.EXCEPTION, string.Format("{0}.CommitTrunkGroupMembers", ToString()), string.Format("An error occurred adding trunks to the trunk groups: {0}",ex.Message));
            }		
        }

		/// <summary>
		/// CommitToDB commits a local DataSet to the database.
		/// </summary>
		/// <param name="eType">The CFormReader.eDeviceType to commit to the database.</param>
		public void CommitToDB(CFormReader.eDeviceType eType)
		{
		    m_eType = eType;
			// Checked before the null-data check, so an empty connection string throws even when
			// there is nothing to commit.
			if(m_strConnection == string.Empty) { throw new ApplicationException(string.Format("The connection string to the database is empty.  Data can not be committed without a valid connection string.  Run the CCP Manager and try again.")); }
			if(m_dsData == null) { return; }
            switch (eType)
            {
                case CFormReader.eDeviceType.TrunkGroup:
                case CFormReader.eDeviceType.Trunk:
                case CFormReader.eDeviceType.Extension:
                case CFormReader.eDeviceType.Agent:
                case CFormReader.eDeviceType.AgentGroup:
                    // Each type is committed only when its table has rows; the table is found by
                    // the enum name.
                    if (m_dsData.Tables[eType.ToString()].Rows.Count > 0) { Commit(m_dsData, eType); }
                    break;
                case CFormReader.eDeviceType.TrunkGroupMembers:
                    if (m_dsData.TrunkGroupMembers.Rows.Count > 0) { CommitTrunkGroupMembers(); }
                    break;
                case CFormReader.eDeviceType.AgentGroupMembers:
                    if (m_dsData.AgentGroupMembers.Rows.Count > 0) { CommitAgentGroupMembers(); }
                    break;
                case CFormReader.eDeviceType.TelDir:
                    // The device type sent for each TelDir row comes from TelDirDeviceType, not
                    // from eType.
                    if (m_dsData.TelDir.Rows.Count > 0) { UpdateViaTelDir((int)m_eTelDirType); }
                    break;
                case CFormReader.eDeviceType.Queue:
                    // Queue commits the Queue table, then the AgentGroup rows and queue
                    // memberships through CommitQueueMembers, so agent groups are inserted here as
                    // well as by the AgentGroup case.
                    if (m_dsData.Queue.Rows.Count > 0) { Commit(m_dsData, CFormReader.eDeviceType.Queue); CommitQueueMembers(); }
                    break;
            }
            return;
		}

		#region eMsgType Enumeration
		/// <summary>
		/// Used only as label text in the lines LogMsg writes to Trace.
		/// </summary>
		private enum eMsgType
		{
			EXCEPTION,
			ERROR,
			WARNING,
			INFORMATION
		}
		#endregion
	}
}
