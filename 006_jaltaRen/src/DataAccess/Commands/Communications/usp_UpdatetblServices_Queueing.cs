using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using jaltaRen.DataAccess.Commands.Communications;

namespace jaltaRen.DataAccess.Commands.Communications
{
	/// <summary>
	/// This class is used to work with the stored procedure <i>usp_UpdatetblServices_Queueing</i>.
	///  It allows the user to set all input parameters, execute the stored 
    /// procedure, and obtain any return data that's provided.
	/// </summary>
	public  class usp_UpdatetblServices_Queueing 
	{
        #region Constructors
        
        /// <summary>
		/// Creates a new instance of the <see cref="usp_UpdatetblServices_Queueing"/> class.
		/// </summary>
		public usp_UpdatetblServices_Queueing()   : this(ConnectionUtilty.GetConnectionString())
		{
		}

        /// <summary>
		/// Creates a new instance of the <see cref="usp_UpdatetblServices_Queueing"/> class.
		/// </summary>
		public usp_UpdatetblServices_Queueing( string connectionString )
		{
            // Stored as given; an empty or invalid string surfaces only when Execute opens the
            // connection.
            ConnectionString = connectionString;
		}

        #endregion

        #region Public Properties

        /// <summary>
		/// the ConnectionString used for creating the SqlConnection
		/// </summary>
        protected string _connectionString = string.Empty;
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

		/// <summary>
		/// Gets the <i>RETURN_VALUE</i> of the stored procedure.
		/// </summary>
		/// <value>
		/// By default, if no return value is set within the stored 
		/// procedure, 0 will be returned.
		/// </value>
		protected int _returnValue;
		public int ReturnValue
		{
			get
			{
				return _returnValue;
			}
		}

		/// <summary>
		/// Gets the number of records affected by the execution of the stored procedure.
		/// </summary>
		/// <value>
		/// If SET NOCOUNT is ON, no count is returned.
		/// </value>
        protected int _recordsAffected = -1;
        public int RecordsAffected
		{
			get
			{
                return _recordsAffected;
			}
		}



    
		/// <summary>
        /// 'Identifier'<br/>
		/// Column Name              : Identifier<br/>
		/// Data Type                : uniqueidentifier<br/>
		/// Length                   : 16<br/>
		/// Nullable                 : False<br/>
		/// </summary>
		protected SqlGuid _identifier = SqlGuid.Null;
        /// <summary>
        /// Set by the property setter so that an explicit SqlGuid.Null is still sent as a NULL
        /// parameter.
        /// </summary>
        protected bool _identifierSet;
        /// <summary>
        /// 'Identifier'<br/>
        /// Column Name              : Identifier<br/>
        /// Data Type                : uniqueidentifier<br/>
        /// Length                   : 16<br/>
        /// Nullable                 : False<br/>
        /// </summary>
        public SqlGuid PIn_Identifier
        
		{
			get
			{
				return _identifier;
			}
			set
			{
                _identifier = value;
                _identifierSet = true;
			}
		}

    
		/// <summary>
        /// 'QueueID'<br/>
		/// Column Name              : QueueID<br/>
		/// Data Type                : varchar<br/>
		/// Length                   : 50<br/>
		/// Nullable                 : False<br/>
		/// </summary>
		protected SqlString _queueID = SqlString.Null;
        protected bool _queueIDSet;
        /// <summary>
        /// 'QueueID'<br/>
        /// Column Name              : QueueID<br/>
        /// Data Type                : varchar<br/>
        /// Length                   : 50<br/>
        /// Nullable                 : False<br/>
        /// </summary>
        public SqlString PIn_QueueID
        
		{
			get
			{
				return _queueID;
			}
			set
			{
                _queueID = value;
                _queueIDSet = true;
			}
		}

    
		/// <summary>
        /// 'RequestData'<br/>
		/// Column Name              : RequestData<br/>
		/// Data Type                : ntext<br/>
		/// Length                   : 1073741823<br/>
		/// Nullable                 : False<br/>
		/// </summary>
		protected SqlString _requestData = SqlString.Null;
        protected bool _requestDataSet;
        /// <summary>
        /// 'RequestData'<br/>
        /// Column Name              : RequestData<br/>
        /// Data Type                : ntext<br/>
        /// Length                   : 1073741823<br/>
        /// Nullable                 : False<br/>
        /// </summary>
        public SqlString PIn_RequestData
        
		{
			get
			{
				return _requestData;
			}
			set
			{
                _requestData = value;
                _requestDataSet = true;
			}
		}

    
		/// <summary>
        /// 'ResponseData'<br/>
		/// Column Name              : ResponseData<br/>
		/// Data Type                : ntext<br/>
		/// Length                   : 1073741823<br/>
		/// Nullable                 : False<br/>
		/// </summary>
		protected SqlString _responseData = SqlString.Null;
        protected bool _responseDataSet;
        /// <summary>
        /// 'ResponseData'<br/>
        /// Column Name              : ResponseData<br/>
        /// Data Type                : ntext<br/>
        /// Length                   : 1073741823<br/>
        /// Nullable                 : False<br/>
        /// </summary>
        public SqlString PIn_ResponseData
        
		{
			get
			{
				return _responseData;
			}
			set
			{
                _responseData = value;
                _responseDataSet = true;
			}
		}

    
		/// <summary>
        /// 'CreatedTimeStamp'<br/>
		/// Column Name              : CreatedTimeStamp<br/>
		/// Data Type                : datetime<br/>
		/// Length                   : 23<br/>
		/// Nullable                 : False<br/>
		/// </summary>
		protected SqlDateTime _createdTimeStamp = SqlDateTime.Null;
        protected bool _createdTimeStampSet;
        /// <summary>
        /// 'CreatedTimeStamp'<br/>
        /// Column Name              : CreatedTimeStamp<br/>
        /// Data Type                : datetime<br/>
        /// Length                   : 23<br/>
        /// Nullable                 : False<br/>
        /// </summary>
        public SqlDateTime PIn_CreatedTimeStamp
        
		{
			get
			{
				return _createdTimeStamp;
			}
			set
			{
                _createdTimeStamp = value;
                _createdTimeStampSet = true;
			}
		}

    
		/// <summary>
        /// 'LastUpdatedTimeStamp'<br/>
		/// Column Name              : LastUpdatedTimeStamp<br/>
		/// Data Type                : datetime<br/>
		/// Length                   : 23<br/>
		/// Nullable                 : False<br/>
		/// </summary>
		protected SqlDateTime _lastUpdatedTimeStamp = SqlDateTime.Null;
        protected bool _lastUpdatedTimeStampSet;
        /// <summary>
        /// 'LastUpdatedTimeStamp'<br/>
        /// Column Name              : LastUpdatedTimeStamp<br/>
        /// Data Type                : datetime<br/>
        /// Length                   : 23<br/>
        /// Nullable                 : False<br/>
        /// </summary>
        public SqlDateTime PIn_LastUpdatedTimeStamp
        
		{
			get
			{
				return _lastUpdatedTimeStamp;
			}
			set
			{
                _lastUpdatedTimeStamp = value;
                _lastUpdatedTimeStampSet = true;
			}
		}

    
		/// <summary>
        /// 'Priority'<br/>
		/// Column Name              : Priority<br/>
		/// Data Type                : tinyint<br/>
		/// Length                   : 3<br/>
		/// Nullable                 : False<br/>
		/// </summary>
		protected SqlByte _priority = SqlByte.Null;
        protected bool _prioritySet;
        /// <summary>
        /// 'Priority'<br/>
        /// Column Name              : Priority<br/>
        /// Data Type                : tinyint<br/>
        /// Length                   : 3<br/>
        /// Nullable                 : False<br/>
        /// </summary>
        public SqlByte PIn_Priority
        
		{
			get
			{
				return _priority;
			}
			set
			{
                _priority = value;
                _prioritySet = true;
			}
		}

    
		/// <summary>
        /// 'CustomStatus'<br/>
		/// Column Name              : CustomStatus<br/>
		/// Data Type                : tinyint<br/>
		/// Length                   : 3<br/>
		/// Nullable                 : False<br/>
		/// </summary>
		protected SqlByte _customStatus = SqlByte.Null;
        protected bool _customStatusSet;
        /// <summary>
        /// 'CustomStatus'<br/>
        /// Column Name              : CustomStatus<br/>
        /// Data Type                : tinyint<br/>
        /// Length                   : 3<br/>
        /// Nullable                 : False<br/>
        /// </summary>
        public SqlByte PIn_CustomStatus
        
		{
			get
			{
				return _customStatus;
			}
			set
			{
                _customStatus = value;
                _customStatusSet = true;
			}
		}

    
		/// <summary>
        /// 'MarkedForDeletion'<br/>
		/// Column Name              : MarkedForDeletion<br/>
		/// Data Type                : bit<br/>
		/// Length                   : 1<br/>
		/// Nullable                 : False<br/>
		/// </summary>
		protected SqlBoolean _markedForDeletion = SqlBoolean.Null;
        protected bool _markedForDeletionSet;
        /// <summary>
        /// 'MarkedForDeletion'<br/>
        /// Column Name              : MarkedForDeletion<br/>
        /// Data Type                : bit<br/>
        /// Length                   : 1<br/>
        /// Nullable                 : False<br/>
        /// </summary>
        public SqlBoolean PIn_MarkedForDeletion
        
		{
			get
			{
				return _markedForDeletion;
			}
			set
			{
                _markedForDeletion = value;
                _markedForDeletionSet = true;
			}
		}

    
		/// <summary>
        /// 'TTL'<br/>
		/// Column Name              : TTL<br/>
		/// Data Type                : bigint<br/>
		/// Length                   : 8<br/>
		/// Nullable                 : False<br/>
		/// </summary>
		protected SqlInt64 _tTL = SqlInt64.Null;
        protected bool _tTLSet;
        /// <summary>
        /// 'TTL'<br/>
        /// Column Name              : TTL<br/>
        /// Data Type                : bigint<br/>
        /// Length                   : 8<br/>
        /// Nullable                 : False<br/>
        /// </summary>
        public SqlInt64 PIn_TTL
        
		{
			get
			{
				return _tTL;
			}
			set
			{
                _tTL = value;
                _tTLSet = true;
			}
		}

    
		/// <summary>
        /// 'ItemStatus'<br/>
		/// Column Name              : ItemStatus<br/>
		/// Data Type                : tinyint<br/>
		/// Length                   : 3<br/>
		/// Nullable                 : False<br/>
		/// </summary>
		protected SqlByte _itemStatus = SqlByte.Null;
        protected bool _itemStatusSet;
        /// <summary>
        /// 'ItemStatus'<br/>
        /// Column Name              : ItemStatus<br/>
        /// Data Type                : tinyint<br/>
        /// Length                   : 3<br/>
        /// Nullable                 : False<br/>
        /// </summary>
        public SqlByte PIn_ItemStatus
        
		{
			get
			{
				return _itemStatus;
			}
			set
			{
                _itemStatus = value;
                _itemStatusSet = true;
			}
		}

    
		/// <summary>
        /// 'ExecutionTime'<br/>
		/// Column Name              : ExecutionTime<br/>
		/// Data Type                : datetime<br/>
		/// Length                   : 23<br/>
		/// Nullable                 : False<br/>
		/// </summary>
		protected SqlDateTime _executionTime = SqlDateTime.Null;
        protected bool _executionTimeSet;
        /// <summary>
        /// 'ExecutionTime'<br/>
        /// Column Name              : ExecutionTime<br/>
        /// Data Type                : datetime<br/>
        /// Length                   : 23<br/>
        /// Nullable                 : False<br/>
        /// </summary>
        public SqlDateTime PIn_ExecutionTime
        
		{
			get
			{
				return _executionTime;
			}
			set
			{
                _executionTime = value;
                _executionTimeSet = true;
			}
		}

    
		/// <summary>
        /// 'User'<br/>
		/// Column Name              : User<br/>
		/// Data Type                : nvarchar<br/>
		/// Length                   : 5<br/>
		/// Nullable                 : False<br/>
		/// </summary>
		protected SqlString _user = SqlString.Null;
        protected bool _userSet;
        /// <summary>
        /// 'User'<br/>
        /// Column Name              : User<br/>
        /// Data Type                : nvarchar<br/>
        /// Length                   : 5<br/>
        /// Nullable                 : False<br/>
        /// </summary>
        public SqlString PIn_User
        
		{
			get
			{
				return _user;
			}
			set
			{
                _user = value;
                _userSet = true;
			}
		}

		#endregion

		#region Public Methods
		

		/// <summary>
		/// Executes the procedure on a new connection.
		/// </summary>
		public virtual void Execute()
		{
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[usp_UpdatetblServices_Queueing]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter spReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				spReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter spIdentifier = cmd.Parameters.Add("@Identifier", SqlDbType.UniqueIdentifier);
				spIdentifier.Direction = ParameterDirection.Input;
                // As for every input below, the value is attached only when assigned or non-null.
                // An untouched parameter keeps a null Value and is omitted from the call, so the
                // procedure's default, if any, applies.
                if (_identifierSet || !PIn_Identifier.IsNull)
                {
            		spIdentifier.Value = PIn_Identifier;
                }
                SqlParameter spQueueID = cmd.Parameters.Add("@QueueID", SqlDbType.VarChar);
				spQueueID.Direction = ParameterDirection.Input;
				// Matches the varchar(50) column width.
				spQueueID.Size = 50;
                if (_queueIDSet || !PIn_QueueID.IsNull)
                {
            		spQueueID.Value = PIn_QueueID;
                }
                SqlParameter spRequestData = cmd.Parameters.Add("@RequestData", SqlDbType.NText);
				spRequestData.Direction = ParameterDirection.Input;
				// 1073741823 is the maximum character length of an ntext column, so the text is
				// never cut short by the parameter size.
				spRequestData.Size = 1073741823;
                if (_requestDataSet || !PIn_RequestData.IsNull)
                {
            		spRequestData.Value = PIn_RequestData;
                }
                SqlParameter spResponseData = cmd.Parameters.Add("@ResponseData", SqlDbType.NText);
				spResponseData.Direction = ParameterDirection.Input;
				spResponseData.Size = 1073741823;
                if (_responseDataSet || !PIn_ResponseData.IsNull)
                {
            		spResponseData.Value = PIn_ResponseData;
                }
                SqlParameter spCreatedTimeStamp = cmd.Parameters.Add("@CreatedTimeStamp", SqlDbType.DateTime);
				spCreatedTimeStamp.Direction = ParameterDirection.Input;
                if (_createdTimeStampSet || !PIn_CreatedTimeStamp.IsNull)
                {
            		spCreatedTimeStamp.Value = PIn_CreatedTimeStamp;
                }
                SqlParameter spLastUpdatedTimeStamp = cmd.Parameters.Add("@LastUpdatedTimeStamp", SqlDbType.DateTime);
				spLastUpdatedTimeStamp.Direction = ParameterDirection.Input;
                if (_lastUpdatedTimeStampSet || !PIn_LastUpdatedTimeStamp.IsNull)
                {
            		spLastUpdatedTimeStamp.Value = PIn_LastUpdatedTimeStamp;
                }
                SqlParameter spPriority = cmd.Parameters.Add("@Priority", SqlDbType.TinyInt);
				spPriority.Direction = ParameterDirection.Input;
                if (_prioritySet || !PIn_Priority.IsNull)
                {
            		spPriority.Value = PIn_Priority;
                }
                SqlParameter spCustomStatus = cmd.Parameters.Add("@CustomStatus", SqlDbType.TinyInt);
				spCustomStatus.Direction = ParameterDirection.Input;
                if (_customStatusSet || !PIn_CustomStatus.IsNull)
                {
            		spCustomStatus.Value = PIn_CustomStatus;
                }
                SqlParameter spMarkedForDeletion = cmd.Parameters.Add("@MarkedForDeletion", SqlDbType.Bit);
				spMarkedForDeletion.Direction = ParameterDirection.Input;
                if (_markedForDeletionSet || !PIn_MarkedForDeletion.IsNull)
                {
            		spMarkedForDeletion.Value = PIn_MarkedForDeletion;
                }
                // bigint maps to SqlInt64 on the property, so the full 64-bit range passes through
                // unchanged.
                SqlParameter spTTL = cmd.Parameters.Add("@TTL", SqlDbType.BigInt);
				spTTL.Direction = ParameterDirection.Input;
                if (_tTLSet || !PIn_TTL.IsNull)
                {
            		spTTL.Value = PIn_TTL;
                }
                SqlParameter spItemStatus = cmd.Parameters.Add("@ItemStatus", SqlDbType.TinyInt);
				spItemStatus.Direction = ParameterDirection.Input;
                if (_itemStatusSet || !PIn_ItemStatus.IsNull)
                {
            		// Only the parameters added in this method are sent to the procedure.
            		spItemStatus.Value = PIn_ItemStatus;
                }
                SqlParameter spExecutionTime = cmd.Parameters.Add("@ExecutionTime", SqlDbType.DateTime);
				spExecutionTime.Direction = ParameterDirection.Input;
                if (_executionTimeSet || !PIn_ExecutionTime.IsNull)
                {
            		spExecutionTime.Value = PIn_ExecutionTime;
                }
                SqlParameter spUser = cmd.Parameters.Add("@User", SqlDbType.NVarChar);
				spUser.Direction = ParameterDirection.Input;
                if (_userSet || !PIn_User.IsNull)
                {
            		spUser.Value = PIn_User;
                }

				conn.Open();

				// The count is what the server reports for the update. It is -1 when the procedure
				// runs with SET NOCOUNT ON.
				_recordsAffected = cmd.ExecuteNonQuery();
                
                // Read after ExecuteNonQuery completes, when the return parameter has been
                // populated; ReturnValue is unchanged if it is null or DBNull.
                if (spReturnValue.Value != null && spReturnValue.Value != System.DBNull.Value) {
				    _returnValue = (int)spReturnValue.Value;
                }
			}
			finally
			{
				// The finally block closes and disposes the connection even when the procedure
				// raises an error, so pooled connections are returned.
				if ( conn.State == ConnectionState.Open )
					conn.Close();
				
				conn.Dispose();

				cmd.Dispose();
			}
		}
		#endregion
		#region Static Methods
		/// <summary>
		/// Executes the procedure with the given connection string and parameter values.
		/// </summary>
        public static void Execute(string connectionString, SqlGuid identifier, SqlString queueID, SqlString requestData, SqlString responseData, SqlDateTime createdTimeStamp, SqlDateTime lastUpdatedTimeStamp, SqlByte priority, SqlByte customStatus, SqlBoolean markedForDeletion, SqlInt64 tTL, SqlByte itemStatus)
		{
			// The default connection string is loaded by the constructor and then overwritten by
			// the caller's value.
			usp_UpdatetblServices_Queueing procedure = new usp_UpdatetblServices_Queueing();
            procedure.ConnectionString = connectionString;
            // Every parameter is assigned here, so even SqlXxx.Null arguments are sent as explicit
            // NULLs rather than left to procedure defaults.
            procedure.PIn_Identifier = identifier;
            procedure.PIn_QueueID = queueID;
            procedure.PIn_RequestData = requestData;
            procedure.PIn_ResponseData = responseData;
            procedure.PIn_CreatedTimeStamp = createdTimeStamp;
            procedure.PIn_LastUpdatedTimeStamp = lastUpdatedTimeStamp;
            procedure.PIn_Priority = priority;
            procedure.PIn_CustomStatus = customStatus;
            procedure.PIn_MarkedForDeletion = markedForDeletion;
            procedure.PIn_TTL = tTL;
            procedure.PIn_ItemStatus = itemStatus;
			procedure.Execute();
		}

		
		#endregion
	} 
}
