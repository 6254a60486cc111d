/*
 * Wraps one call to the stored procedure [dbo].[proc_InsertData_tblData_LC_Note], which takes a
 * call note with its day, time interval, start time, call, media server, agent and extension
 * values. Callers fill the Sql-typed properties, and each setter records in a matching flag that
 * it was assigned. Execute then builds one input parameter per property, runs the procedure and
 * keeps the rows affected and the return value. The static Execute does the same in one step from
 * arguments. ToString renders the values as exec statement text and ToBulkInsertRow as a
 * pipe-separated name/value row; both read only the values, not the flags.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
	/// <summary>
	/// Cmd_Proc_InsertData_tblData_LC_Note.
	/// </summary>	
	public class Cmd_Proc_InsertData_tblData_LC_Note
	{
	 
		#region Declarations
		
		/// <summary>
		/// Holds the procedure's integer return status after Execute; it stays 0 if the procedure
		/// gives none.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// Each flag is raised by its property's setter even when the assigned value is Null, so
		/// Execute can tell an explicit Null from a property that was never touched.
		/// </summary>
		protected System.Boolean _fKDayOfWeekSet;
		protected System.Boolean _fKTimeIntervalSet;
		protected System.Boolean _callStartTimeSet;
		protected System.Boolean _pFCallIDSet;
		protected System.Boolean _fKMediaServerSet;
		protected System.Boolean _fKAgentSet;
		protected System.Boolean _agentSet;
		protected System.Boolean _fKExtensionSet;
		protected System.Boolean _extensionSet;
		protected System.Boolean _callIDSet;
		protected System.Boolean _callNoteSet;
		protected string _connectionString = string.Empty;
		/// <summary>
		/// -1 until Execute runs, then the count returned by ExecuteNonQuery.
		/// </summary>
		protected int _recordsAffected = -1;	
		/// <summary>
		/// Every value starts as its Sql type's Null, which ToString prints as null and
		/// ToBulkInsertRow as an empty field.
		/// </summary>
		protected SqlInt32 _fKDayOfWeek = SqlInt32.Null;
		protected SqlInt32 _fKTimeInterval = SqlInt32.Null;
		protected SqlDateTime _callStartTime = SqlDateTime.Null;
		protected SqlGuid _pFCallID = SqlGuid.Null;
		protected SqlGuid _fKMediaServer = SqlGuid.Null;
		protected SqlGuid _fKAgent = SqlGuid.Null;
		protected SqlString _agent = SqlString.Null;
		protected SqlGuid _fKExtension = SqlGuid.Null;
		protected SqlString _extension = SqlString.Null;
		protected SqlString _callID = SqlString.Null;
		protected SqlString _callNote = SqlString.Null;

		#endregion Declarations

		#region Constructors

		/// <summary>
		/// Leaves ConnectionString empty, so it must be set before Execute opens the connection.
		/// </summary>
		public Cmd_Proc_InsertData_tblData_LC_Note() : base()
		{			
		}

		public Cmd_Proc_InsertData_tblData_LC_Note(string connectionString) : base()
		{
			ConnectionString = connectionString;
		}
		
		#endregion Constructors
	
		#region Public Properties
	
		/// <summary>
		/// Gets or Sets the ConnectionString property for Cmd_Proc_InsertData_tblData_LC_Note.
		/// </summary>
		public string ConnectionString
		{
			get { return this._connectionString; }
			set { this._connectionString = value; }
		}
	
		/// <summary>
		/// Gets the _returnValue for Cmd_Proc_InsertData_tblData_LC_Note.
		/// </summary>
		public int ReturnValue
		{
			get { return this._returnValue; }
		}
	
		/// <summary>
		/// Gets the _recordsAffected for Cmd_Proc_InsertData_tblData_LC_Note.
		/// </summary>		
		public int RecordsAffected
		{
			get { return this._recordsAffected; }
		}			
		
		/// <summary>
		/// Each setter also raises its *Set flag, and nothing clears it, so assigning Null later
		/// still sends an explicit NULL on the next Execute.
		/// </summary>
		public SqlInt32 FKDayOfWeek
		{
			get { return this._fKDayOfWeek; }
			set { this._fKDayOfWeek = value; this._fKDayOfWeekSet = true; }
		}
		
		public SqlInt32 FKTimeInterval
		{
			get { return this._fKTimeInterval; }
			set { this._fKTimeInterval = value; this._fKTimeIntervalSet = true; }
		}
		
		public SqlDateTime CallStartTime
		{
			get { return this._callStartTime; }
			set { this._callStartTime = value; this._callStartTimeSet = true; }
		}
		
		public SqlGuid PFCallID
		{
			get { return this._pFCallID; }
			set { this._pFCallID = value; this._pFCallIDSet = true; }
		}
		
		public SqlGuid FKMediaServer
		{
			get { return this._fKMediaServer; }
			set { this._fKMediaServer = value; this._fKMediaServerSet = true; }
		}
		
		public SqlGuid FKAgent
		{
			get { return this._fKAgent; }
			set { this._fKAgent = value; this._fKAgentSet = true; }
		}
		
		public SqlString Agent
		{
			get { return this._agent; }
			set { this._agent = value; this._agentSet = true; }
		}
		
		public SqlGuid FKExtension
		{
			get { return this._fKExtension; }
			set { this._fKExtension = value; this._fKExtensionSet = true; }
		}
		
		public SqlString Extension
		{
			get { return this._extension; }
			set { this._extension = value; this._extensionSet = true; }
		}
		
		public SqlString CallID
		{
			get { return this._callID; }
			set { this._callID = value; this._callIDSet = true; }
		}
		
		public SqlString CallNote
		{
			get { return this._callNote; }
			set { this._callNote = value; this._callNoteSet = true; }
		}

		#endregion Public Properties
	
		#region Public Methods
	
		/// <summary>
		/// Executes the Cmd_Proc_InsertData_tblData_LC_Note command against SQL Server.
		/// </summary>
		public virtual void Execute()
		{	
			// A new connection and command are made on every call; only the ReturnValue and
			// RecordsAffected results outlast it.
			SqlCommand cmd = new SqlCommand();	
			
			SqlConnection conn = new SqlConnection(ConnectionString);
			
			try
			{		    
				cmd.Connection = conn;			
				cmd.CommandText = "[dbo].[proc_InsertData_tblData_LC_Note]";
				cmd.CommandType = CommandType.StoredProcedure;
				// Declared with ReturnValue direction so the procedure's RETURN status can be read
				// back after execution.
				SqlParameter returnValueParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValueParameter.Direction = ParameterDirection.ReturnValue;				SqlParameter fKDayOfWeekParameter = cmd.Parameters.Add("@FKDayOfWeek", SqlDbType.Int);
				fKDayOfWeekParameter.Direction = ParameterDirection.Input;
				// A parameter gets a value when its property was assigned or holds a non-null
				// value; otherwise its Value is left unassigned. For example, a new instance with
				// only FKAgent set gives @FKAgent a value and leaves the other ten inputs without
				// one.
				if (this._fKDayOfWeekSet || this.FKDayOfWeek.IsNull == false)
				{
					fKDayOfWeekParameter.Value = this.FKDayOfWeek;
				}          
				SqlParameter fKTimeIntervalParameter = cmd.Parameters.Add("@FKTimeInterval", SqlDbType.Int);
				fKTimeIntervalParameter.Direction = ParameterDirection.Input;
				if (this._fKTimeIntervalSet || this.FKTimeInterval.IsNull == false)
				{
					fKTimeIntervalParameter.Value = this.FKTimeInterval;
				}          
				SqlParameter callStartTimeParameter = cmd.Parameters.Add("@CallStartTime", SqlDbType.DateTime);
				callStartTimeParameter.Direction = ParameterDirection.Input;
				if (this._callStartTimeSet || this.CallStartTime.IsNull == false)
				{
					callStartTimeParameter.Value = this.CallStartTime;
				}          
				SqlParameter pFCallIDParameter = cmd.Parameters.Add("@PFCallID", SqlDbType.UniqueIdentifier);
				pFCallIDParameter.Direction = ParameterDirection.Input;
				if (this._pFCallIDSet || this.PFCallID.IsNull == false)
				{
					pFCallIDParameter.Value = this.PFCallID;
				}          
				SqlParameter fKMediaServerParameter = cmd.Parameters.Add("@FKMediaServer", SqlDbType.UniqueIdentifier);
				fKMediaServerParameter.Direction = ParameterDirection.Input;
				if (this._fKMediaServerSet || this.FKMediaServer.IsNull == false)
				{
					fKMediaServerParameter.Value = this.FKMediaServer;
				}          
				SqlParameter fKAgentParameter = cmd.Parameters.Add("@FKAgent", SqlDbType.UniqueIdentifier);
				fKAgentParameter.Direction = ParameterDirection.Input;
				if (this._fKAgentSet || this.FKAgent.IsNull == false)
				{
					fKAgentParameter.Value = this.FKAgent;
				}          
				SqlParameter agentParameter = cmd.Parameters.Add("@Agent", SqlDbType.NVarChar);
				agentParameter.Direction = ParameterDirection.Input;
				// Size declares the nvarchar length as 20 characters; Extension also uses 20,
				// CallID 8 and CallNote 512.
				agentParameter.Size = 20;	
				if (this._agentSet || this.Agent.IsNull == false)
				{
					agentParameter.Value = this.Agent;
				}          
				SqlParameter fKExtensionParameter = cmd.Parameters.Add("@FKExtension", SqlDbType.UniqueIdentifier);
				fKExtensionParameter.Direction = ParameterDirection.Input;
				if (this._fKExtensionSet || this.FKExtension.IsNull == false)
				{
					fKExtensionParameter.Value = this.FKExtension;
				}          
				SqlParameter extensionParameter = cmd.Parameters.Add("@Extension", SqlDbType.NVarChar);
				extensionParameter.Direction = ParameterDirection.Input;
				extensionParameter.Size = 20;	
				if (this._extensionSet || this.Extension.IsNull == false)
				{
					extensionParameter.Value = this.Extension;
				}          
				SqlParameter callIDParameter = cmd.Parameters.Add("@CallID", SqlDbType.NVarChar);
				callIDParameter.Direction = ParameterDirection.Input;
				callIDParameter.Size = 8;	
				if (this._callIDSet || this.CallID.IsNull == false)
				{
					callIDParameter.Value = this.CallID;
				}          
				SqlParameter callNoteParameter = cmd.Parameters.Add("@CallNote", SqlDbType.NVarChar);
				callNoteParameter.Direction = ParameterDirection.Input;
				callNoteParameter.Size = 512;	
				if (this._callNoteSet || this.CallNote.IsNull == false)
				{
					callNoteParameter.Value = this.CallNote;
				}
				// The connection opens only after all parameters are built, so an error while
				// building them never opens it.
				conn.Open();
				
				// ExecuteNonQuery returns the affected row count, which RecordsAffected then
				// exposes.
				this._recordsAffected = cmd.ExecuteNonQuery();
								
				// When the procedure gives no status, this guard leaves the previous ReturnValue
				// in place.
				if (returnValueParameter.Value != null && returnValueParameter.Value != DBNull.Value)
				{
					this._returnValue = (int)returnValueParameter.Value;
				}
			}
			finally
			{
				// Runs whether opening or execution succeeds or throws; any exception still
				// reaches the caller, and the connection and command are disposed in every case.
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				conn.Dispose();
				cmd.Dispose();
			}			
		}

		/// <summary>
		/// Returns a string of the Cmd_Proc_InsertData_tblData_LC_Note command.
		/// </summary>
		/// <returns>Returns a string of the Cmd_Proc_InsertData_tblData_LC_Note command.</returns>
		public override string ToString()
		{
			// The leading set dateformat mdy makes the server read the month-first date written
			// below. Arguments are positional in the same order Execute adds its parameters, and
			// each one but the last ends with a comma.
			System.Text.StringBuilder sb = new System.Text.StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertData_tblData_LC_Note]");

			
			// Unlike Execute, this checks only IsNull and ignores the *Set flags, so an unassigned
			// value and an explicit Null both print as null. A FKDayOfWeek of 3 prints as " 3,".
			if (this.FKDayOfWeek.IsNull)
			{
				sb.Append(" null, ");
			}
			else
			{
				sb.Append(string.Format(" {0},", this.FKDayOfWeek));
			}
			
			if (this.FKTimeInterval.IsNull)
			{
				sb.Append(" null, ");
			}
			else
			{
				sb.Append(string.Format(" {0},", this.FKTimeInterval));
			}
			
			if (this.CallStartTime.IsNull)
			{
				sb.Append(" null, ");
			}
			else
			{
				// Invariant culture keeps the separators fixed whatever the machine's culture,
				// matching the mdy setting at the start.
				sb.Append(string.Format(" '{0}',", this.CallStartTime.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			}
			
			if (this.PFCallID.IsNull)
			{
				sb.Append(" null, ");
			}
			else
			{
				// Guids are written inside quotes so the server receives them as string literals.
				sb.Append(string.Format(" '{0}',", this.PFCallID));
			}
			
			if (this.FKMediaServer.IsNull)
			{
				sb.Append(" null, ");
			}
			else
			{
				sb.Append(string.Format(" '{0}',", this.FKMediaServer));
			}
			
			if (this.FKAgent.IsNull)
			{
				sb.Append(" null, ");
			}
			else
			{
				sb.Append(string.Format(" '{0}',", this.FKAgent));
			}
			
			if (this.Agent.IsNull)
			{
				sb.Append(" null, ");
			}
			else
			{
				// Single quotes are doubled so the value stays one literal: a'b becomes 'a''b'.
				sb.Append(string.Format(" '{0}',", this.Agent.Value.Replace("'", "''")));
			}
			
			if (this.FKExtension.IsNull)
			{
				sb.Append(" null, ");
			}
			else
			{
				sb.Append(string.Format(" '{0}',", this.FKExtension));
			}
			
			if (this.Extension.IsNull)
			{
				sb.Append(" null, ");
			}
			else
			{
				sb.Append(string.Format(" '{0}',", this.Extension.Value.Replace("'", "''")));
			}
			
			if (this.CallID.IsNull)
			{
				sb.Append(" null, ");
			}
			else
			{
				sb.Append(string.Format(" '{0}',", this.CallID.Value.Replace("'", "''")));
			}
			
			if (this.CallNote.IsNull)
			{
				// The last argument has no trailing comma, so the argument list ends here.
				sb.Append(" null ");
			}
			else
			{
				// The callers double the note's quotes before setting it.
				sb.Append(string.Format(" '{0}'", this.CallNote));
			}
			
			return sb.ToString();
		}
		
		/// <summary>
		/// Builds a row of Name:;:;value fields joined by |, starting with a fixed Pkey field of 0
		/// and ending with CallNote without a trailing pipe. For example, FKDayOfWeek 3 gives
		/// FKDayOfWeek:;:;3| and a null one gives FKDayOfWeek:;:;|.
		/// </summary>
		public string ToBulkInsertRow()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder("Pkey:;:;0|");
			
			// A null value, or one whose text is empty, yields an empty field; as in ToString, the
			// *Set flags play no part.
			if (this.FKDayOfWeek.IsNull == true || this.FKDayOfWeek.Value.ToString() == string.Empty)
			{
				sb.Append(string.Format("FKDayOfWeek:;:;|"));	
			}
			else 
			{
				sb.Append(string.Format("FKDayOfWeek:;:;{0}|", this.FKDayOfWeek));	
			}
			
			if (this.FKTimeInterval.IsNull == true || this.FKTimeInterval.Value.ToString() == string.Empty)
			{
				sb.Append(string.Format("FKTimeInterval:;:;|"));	
			}
			else 
			{
				sb.Append(string.Format("FKTimeInterval:;:;{0}|", this.FKTimeInterval));	
			}
			
			if (this.CallStartTime.IsNull == true || this.CallStartTime.Value.ToString() == string.Empty)
			{
				sb.Append(string.Format("CallStartTime:;:;|"));	
			}
			else 
			{
				// Dates use the same month-first invariant format as ToString.
				sb.Append(string.Format("CallStartTime:;:;{0}|", this.CallStartTime.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));	
			}
			
			if (this.PFCallID.IsNull == true || this.PFCallID.Value.ToString() == string.Empty)
			{
				sb.Append(string.Format("PFCallID:;:;|"));	
			}
			else 
			{
				sb.Append(string.Format("PFCallID:;:;{0}|", this.PFCallID));	
			}
			
			if (this.FKMediaServer.IsNull == true || this.FKMediaServer.Value.ToString() == string.Empty)
			{
				sb.Append(string.Format("FKMediaServer:;:;|"));	
			}
			else 
			{
				sb.Append(string.Format("FKMediaServer:;:;{0}|", this.FKMediaServer));	
			}
			
			if (this.FKAgent.IsNull == true || this.FKAgent.Value.ToString() == string.Empty)
			{
				sb.Append(string.Format("FKAgent:;:;|"));	
			}
			else 
			{
				sb.Append(string.Format("FKAgent:;:;{0}|", this.FKAgent));	
			}
			
			if (this.Agent.IsNull == true || this.Agent.Value.ToString() == string.Empty)
			{
				sb.Append(string.Format("Agent:;:;|"));	
			}
			else 
			{
				// String values are written as they stand, with no quote doubling.
				sb.Append(string.Format("Agent:;:;{0}|", this.Agent));	
			}
			
			if (this.FKExtension.IsNull == true || this.FKExtension.Value.ToString() == string.Empty)
			{
				sb.Append(string.Format("FKExtension:;:;|"));	
			}
			else 
			{
				sb.Append(string.Format("FKExtension:;:;{0}|", this.FKExtension));	
			}
			
			if (this.Extension.IsNull == true || this.Extension.Value.ToString() == string.Empty)
			{
				sb.Append(string.Format("Extension:;:;|"));	
			}
			else 
			{
				sb.Append(string.Format("Extension:;:;{0}|", this.Extension));	
			}
			
			if (this.CallID.IsNull == true || this.CallID.Value.ToString() == string.Empty)
			{
				sb.Append(string.Format("CallID:;:;|"));	
			}
			else 
			{
				sb.Append(string.Format("CallID:;:;{0}|", this.CallID));	
			}
			
			if (this.CallNote.IsNull == true || this.CallNote.Value.ToString() == string.Empty)
			{
				// The final field gets no trailing pipe, so the row ends with the note's text.
				sb.Append(string.Format("CallNote:;:;"));	
			}
			else 
			{
				sb.Append(string.Format("CallNote:;:;{0}", this.CallNote));	
			}
			
			return sb.ToString();
		}
				
		/// <summary>
		/// Executes the Cmd_Proc_InsertData_tblData_LC_Note command against SQL Server. (Alternate Method)
		/// </summary>
		/// <param name="connectionString">Connection string where the data resides.  [Required]</param>
		public static void Execute(string connectionString, SqlInt32 fKDayOfWeek, SqlInt32 fKTimeInterval, SqlDateTime callStartTime, SqlGuid pFCallID, SqlGuid fKMediaServer, SqlGuid fKAgent, SqlString agent, SqlGuid fKExtension, SqlString extension, SqlString callID, SqlString callNote)
		{
			// Assigning every property raises every *Set flag, so the instance Execute gives all
			// eleven inputs a value, sending SQL NULL for any Null argument.
			Cmd_Proc_InsertData_tblData_LC_Note cmd = new Cmd_Proc_InsertData_tblData_LC_Note();
			cmd.ConnectionString = connectionString;
			
			cmd.FKDayOfWeek = fKDayOfWeek;
			
			cmd.FKTimeInterval = fKTimeInterval;
			
			cmd.CallStartTime = callStartTime;
			
			cmd.PFCallID = pFCallID;
			
			cmd.FKMediaServer = fKMediaServer;
			
			cmd.FKAgent = fKAgent;
			
			cmd.Agent = agent;
			
			cmd.FKExtension = fKExtension;
			
			cmd.Extension = extension;
			
			cmd.CallID = callID;
			
			cmd.CallNote = callNote;
			
			
			// Nothing is returned; the instance, with its ReturnValue and RecordsAffected, is
			// dropped once the call finishes.
			cmd.Execute();
		}
		
				
		#endregion Public Methods
			
	}
}
