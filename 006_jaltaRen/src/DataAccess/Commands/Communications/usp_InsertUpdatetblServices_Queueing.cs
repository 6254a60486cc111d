using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using jaltaRen.Framework.Common;

namespace jaltaRen.DataAccess.Commands.Communications 
{
	/// <summary>
	/// Command wrapper for the queued work item procedure. Only parameters that are set or non-null
	/// are sent, and the rest fall back to the procedure defaults.
	/// </summary>
	public class usp_InsertUpdatetblServices_Queueing
	{
		//The following constructors are for use by the users to instantiate the class
		public usp_InsertUpdatetblServices_Queueing()
			: this(ConnectionUtilty.GetConnectionString())
		{ 
		}
		public usp_InsertUpdatetblServices_Queueing(string connectionString) 
		{
			ConnectionString = connectionString;
		}

		//The data items used to build the SQL statement
		protected string _connectionString = String.Empty;
		/// <summary>
		/// Stays -1 until Execute runs. ExecuteNonQuery can also return -1 when row counts are
		/// suppressed.
		/// </summary>
		protected int _recordsAffected = -1;
		protected SqlGuid _identifier = SqlGuid.Null;
		protected SqlString _queueID = SqlString.Null;
		protected SqlString _requestData = SqlString.Null;
		protected SqlString _responseData = SqlString.Null;
		protected SqlDateTime _createdTimeStamp = SqlDateTime.Null;
		protected SqlDateTime _lastUpdatedTimeStamp = SqlDateTime.Null;
		protected SqlByte _priority = SqlByte.Null;
		protected SqlByte _customStatus = SqlByte.Null;
		protected SqlBoolean _markedForDeletion = SqlBoolean.Null;
		protected SqlInt64 _tTL = SqlInt64.Null;
		protected SqlByte _itemStatus = SqlByte.Null;
		protected SqlDateTime _executionTime = SqlDateTime.Null;
		protected SqlString _user = SqlString.Null;

		//The data members used to build the SQL statement
		protected int _returnValue = 0;
		/// <summary>
		/// A set flag stays true once any value, including null, is assigned. After that the
		/// parameter is always sent.
		/// </summary>
		protected bool _identifierSet;
		protected bool _queueIDSet;
		protected bool _requestDataSet;
		protected bool _responseDataSet;
		protected bool _createdTimeStampSet;
		protected bool _lastUpdatedTimeStampSet;
		protected bool _prioritySet;
		protected bool _customStatusSet;
		protected bool _markedForDeletionSet;
		protected bool _tTLSet;
		protected bool _itemStatusSet;
		protected bool _executionTimeSet;
		protected bool _userSet;

		//The properties required to execute the stored procedure
		public string ConnectionString
		{
			get{ return _connectionString; }
			set{ _connectionString = value; }
		}
		public int ReturnValue
		{
			get{ return _returnValue; }
		}
		public int RecordsAffected
		{
			get{ return _recordsAffected; }
		}
		public SqlGuid PIn_Identifier
		{
			set
			{
				_identifier = value;
				_identifierSet = true;
			}
			get{ return _identifier; }
		}   
		public SqlString PIn_QueueID
		{
			set
			{
				_queueID = value;
				_queueIDSet = true;
			}
			get{ return _queueID; }
		}   
		public SqlString PIn_RequestData
		{
			set
			{
				_requestData = value;
				_requestDataSet = true;
			}
			get{ return _requestData; }
		}   
		public SqlString PIn_ResponseData
		{
			set
			{
				_responseData = value;
				_responseDataSet = true;
			}
			get{ return _responseData; }
		}   
		public SqlDateTime PIn_CreatedTimeStamp
		{
			set
			{
				_createdTimeStamp = value;
				_createdTimeStampSet = true;
			}
			get{ return _createdTimeStamp; }
		}   
		public SqlDateTime PIn_LastUpdatedTimeStamp
		{
			set
			{
				_lastUpdatedTimeStamp = value;
				_lastUpdatedTimeStampSet = true;
			}
			get{ return _lastUpdatedTimeStamp; }
		}   
		public SqlByte PIn_Priority
		{
			set
			{
				_priority = value;
				_prioritySet = true;
			}
			get{ return _priority; }
		}   
		public SqlByte PIn_CustomStatus
		{
			set
			{
				_customStatus = value;
				_customStatusSet = true;
			}
			get{ return _customStatus; }
		}   
		public SqlBoolean PIn_MarkedForDeletion
		{
			set
			{
				_markedForDeletion = value;
				_markedForDeletionSet = true;
			}
			get{ return _markedForDeletion; }
		}   
		public SqlInt64 PIn_TTL
		{
			set
			{
				_tTL = value;
				_tTLSet = true;
			}
			get{ return _tTL; }
		}   
		public SqlByte PIn_ItemStatus
		{
			set
			{
				_itemStatus = value;
				_itemStatusSet = true;
			}
			get{ return _itemStatus; }
		}   
		public SqlDateTime PIn_ExecutionTime
		{
			set
			{
				_executionTime = value;
				_executionTimeSet = true;
			}
			get{ return _executionTime; }
		}   
		public SqlString PIn_User
		{
			set
			{
				_user = value;
				_userSet = true;
			}
			get{ return _user; }
		}   

		//Builds the SQL statement and sends it to the SQL server
		// specified in the connection string
		// For each set option a parameter will be created and added to the SQL cmd object
		// If an option is not set, it will not be referred to in the SQL execution by the server
		public virtual void Execute()
		{
			//Create the command object
			SqlCommand cmd = new SqlCommand();
			// All work sits inside the try so the finally block always disposes both the command
			// and the connection.
			SqlConnection cn = new SqlConnection(this.ConnectionString);
			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[usp_InsertUpdatetblServices_Queueing]";
				cmd.CommandType = CommandType.StoredProcedure;
        
				//RETURN_VALUE parameter
				SqlParameter prm_RETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prm_RETURN_VALUE.Direction = ParameterDirection.ReturnValue;
        
				//Create the PIn_Identifier parameter
				SqlParameter prm_PIn_Identifier = cmd.Parameters.Add("@Identifier", SqlDbType.UniqueIdentifier);
				prm_PIn_Identifier.Direction = ParameterDirection.Input;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_identifierSet || !PIn_Identifier.IsNull)
					prm_PIn_Identifier.Value = PIn_Identifier;
        
				//Create the PIn_QueueID parameter
				SqlParameter prm_PIn_QueueID = cmd.Parameters.Add("@QueueID", SqlDbType.VarChar);
				prm_PIn_QueueID.Direction = ParameterDirection.Input;
				// Size 50 matches the procedure's varchar length. Longer values fail on the
				// server.
				prm_PIn_QueueID.Size = 50;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_queueIDSet || !PIn_QueueID.IsNull)
					prm_PIn_QueueID.Value = PIn_QueueID;
        
				//Create the PIn_RequestData parameter
				SqlParameter prm_PIn_RequestData = cmd.Parameters.Add("@RequestData", SqlDbType.NText);
				prm_PIn_RequestData.Direction = ParameterDirection.Input;
				// 1073741823 is 2^30 - 1, the largest character count an ntext parameter can hold.
				prm_PIn_RequestData.Size = 1073741823;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_requestDataSet || !PIn_RequestData.IsNull)
					prm_PIn_RequestData.Value = PIn_RequestData;
        
				//Create the PIn_ResponseData parameter
				SqlParameter prm_PIn_ResponseData = cmd.Parameters.Add("@ResponseData", SqlDbType.NText);
				prm_PIn_ResponseData.Direction = ParameterDirection.Input;
				// Same ntext upper limit as @RequestData: 2^30 - 1 characters.
				prm_PIn_ResponseData.Size = 1073741823;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_responseDataSet || !PIn_ResponseData.IsNull)
					prm_PIn_ResponseData.Value = PIn_ResponseData;
        
				//Create the PIn_CreatedTimeStamp parameter
				SqlParameter prm_PIn_CreatedTimeStamp = cmd.Parameters.Add("@CreatedTimeStamp", SqlDbType.DateTime);
				prm_PIn_CreatedTimeStamp.Direction = ParameterDirection.Input;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_createdTimeStampSet || !PIn_CreatedTimeStamp.IsNull)
					prm_PIn_CreatedTimeStamp.Value = PIn_CreatedTimeStamp;
        
				//Create the PIn_LastUpdatedTimeStamp parameter
				SqlParameter prm_PIn_LastUpdatedTimeStamp = cmd.Parameters.Add("@LastUpdatedTimeStamp", SqlDbType.DateTime);
				prm_PIn_LastUpdatedTimeStamp.Direction = ParameterDirection.Input;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_lastUpdatedTimeStampSet || !PIn_LastUpdatedTimeStamp.IsNull)
					prm_PIn_LastUpdatedTimeStamp.Value = PIn_LastUpdatedTimeStamp;
        
				//Create the PIn_Priority parameter
				SqlParameter prm_PIn_Priority = cmd.Parameters.Add("@Priority", SqlDbType.TinyInt);
				// TinyInt takes 0 to 255. SqlByte holds the same range, so the value always fits.
				prm_PIn_Priority.Direction = ParameterDirection.Input;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_prioritySet || !PIn_Priority.IsNull)
					prm_PIn_Priority.Value = PIn_Priority;
        
				//Create the PIn_CustomStatus parameter
				SqlParameter prm_PIn_CustomStatus = cmd.Parameters.Add("@CustomStatus", SqlDbType.TinyInt);
				prm_PIn_CustomStatus.Direction = ParameterDirection.Input;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_customStatusSet || !PIn_CustomStatus.IsNull)
					prm_PIn_CustomStatus.Value = PIn_CustomStatus;
        
				//Create the PIn_MarkedForDeletion parameter
				SqlParameter prm_PIn_MarkedForDeletion = cmd.Parameters.Add("@MarkedForDeletion", SqlDbType.Bit);
				prm_PIn_MarkedForDeletion.Direction = ParameterDirection.Input;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_markedForDeletionSet || !PIn_MarkedForDeletion.IsNull)
					prm_PIn_MarkedForDeletion.Value = PIn_MarkedForDeletion;
        
				//Create the PIn_TTL parameter
				SqlParameter prm_PIn_TTL = cmd.Parameters.Add("@TTL", SqlDbType.BigInt);
				// TTL is passed through as a 64-bit integer. This class does not convert or check
				// it.
				prm_PIn_TTL.Direction = ParameterDirection.Input;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_tTLSet || !PIn_TTL.IsNull)
					prm_PIn_TTL.Value = PIn_TTL;
        
				//Create the PIn_ItemStatus parameter
				SqlParameter prm_PIn_ItemStatus = cmd.Parameters.Add("@ItemStatus", SqlDbType.TinyInt);
				prm_PIn_ItemStatus.Direction = ParameterDirection.Input;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_itemStatusSet || !PIn_ItemStatus.IsNull)
					prm_PIn_ItemStatus.Value = PIn_ItemStatus;
        
				//Create the PIn_ExecutionTime parameter
				SqlParameter prm_PIn_ExecutionTime = cmd.Parameters.Add("@ExecutionTime", SqlDbType.DateTime);
				prm_PIn_ExecutionTime.Direction = ParameterDirection.Input;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_executionTimeSet || !PIn_ExecutionTime.IsNull)
					prm_PIn_ExecutionTime.Value = PIn_ExecutionTime;
        
				//Create the PIn_User parameter
				SqlParameter prm_PIn_User = cmd.Parameters.Add("@User", SqlDbType.VarChar);
				// No Size is set. The length is taken from the value at execution time.
				prm_PIn_User.Direction = ParameterDirection.Input;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_userSet || !PIn_User.IsNull)
					prm_PIn_User.Value = PIn_User;
        
				//Execute the command
				cn.Open();
				// No explicit transaction is started here. What the procedure changes is committed
				// according to its own logic.
				_recordsAffected = cmd.ExecuteNonQuery();
        
				//Get the returnValue
				if (prm_RETURN_VALUE.Value != null)
				{
					// A database NULL return leaves _returnValue at its previous value, which is 0
					// on a new instance.
					if (prm_RETURN_VALUE.Value != DBNull.Value)
						_returnValue = (int)prm_RETURN_VALUE.Value;
				}
			}
			finally
			{
				if (cn.State == ConnectionState.Open) 
					cn.Close();
				cn.Dispose();
				cmd.Dispose();            
			}
		}

		// Provides an easier to use static method for program writers.
		public static void Execute(string connectionString, SqlGuid identifier, SqlString queueID, SqlString requestData, SqlString responseData, SqlDateTime createdTimeStamp, SqlDateTime lastUpdatedTimeStamp, SqlByte priority, SqlByte customStatus, SqlBoolean markedForDeletion, SqlInt64 tTL, SqlByte itemStatus, SqlDateTime executionTime, SqlString user)
		{
			//Setup the CMD object
			usp_InsertUpdatetblServices_Queueing cmd = new usp_InsertUpdatetblServices_Queueing();
			// This replaces the connection string the default constructor read from
			// ConnectionUtilty.
			cmd.ConnectionString = connectionString;
			// Each setter marks its parameter as set, so every argument is sent. Null arguments
			// arrive as NULL instead of letting the procedure defaults apply.
			cmd.PIn_Identifier = identifier;	//Could be null
			cmd.PIn_QueueID = queueID;	//Could be null
			cmd.PIn_RequestData = requestData;	//Could be null
			cmd.PIn_ResponseData = responseData;	//Could be null
			cmd.PIn_CreatedTimeStamp = createdTimeStamp;	//Could be null
			cmd.PIn_LastUpdatedTimeStamp = lastUpdatedTimeStamp;	//Could be null
			cmd.PIn_Priority = priority;	//Could be null
			cmd.PIn_CustomStatus = customStatus;	//Could be null
			cmd.PIn_MarkedForDeletion = markedForDeletion;	//Could be null
			cmd.PIn_TTL = tTL;	//Could be null
			cmd.PIn_ItemStatus = itemStatus;	//Could be null
			// Because the setter stores whatever is passed, executionTime replaces the null
			// starting value, and a null is sent as NULL.
			cmd.PIn_ExecutionTime = executionTime;	//Could be null
			cmd.PIn_User = user;	//Could be null
			//Execute the command
			cmd.Execute();
		}
	}
}
