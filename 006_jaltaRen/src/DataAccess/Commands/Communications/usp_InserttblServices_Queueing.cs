using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Communications
{
    /// <summary>
    ///	The command class for the stored procedure 'usp_InserttblServices_Queueing'.
    /// </summary>
    public class usp_InserttblServices_Queueing
    {
        protected int		_returnValue;
        /// <summary>
        /// There is one flag per parameter. A true flag means the value is sent even when it is
        /// Null, and a false flag with a Null value lets the procedure default apply.
        /// </summary>
        protected bool		_identifierSet;
        protected bool		_queueIDSet;
        protected bool		_requestDataSet;
        protected bool		_responseDataSet;
        protected bool		_createdTimeStampSet;
        protected bool		_lastUpdatedTimeStampSet;
        protected bool		_prioritySet;
        protected bool		_customStatusSet;
        protected bool		_markedForDeletionSet;
        protected bool		_tTLSet;
        protected bool		_itemStatusSet;

        /// <summary>
        ///	Default ctor of the command
        /// </summary>
        public usp_InserttblServices_Queueing() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		public usp_InserttblServices_Queueing(string connectionString)
		{
			ConnectionString = connectionString;
		}

        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays -1 until Execute runs.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Every field starts as its type's Null, so an untouched parameter is omitted and the
        /// procedure default applies.
        /// </summary>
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

        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

		/// <summary>
		///	Gets the return value of the associated stored procedure.
		/// </summary>
		/// <returns>
		///	The integer value which was returned from the stored procedure.
		/// </returns>
		public int ReturnValue
		{
			get { return _returnValue; }
		}

		/// <summary>
		///	Gets the count of affected records when the procedure was called. -1 by default.
		/// </summary>
		/// <returns>
		///	An integer representing the number of records affected by the procedure.
		/// </returns>
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}

		/// <summary>
		/// For all non-null values in the class, creates a parameter for that non-null
		///	value. Sets the instance variable RecordsAffected to the number of
		///	records affected by the database operation.
		///
		/// <para>Each parameter set to null will use the value defined in the database schema.</para>
		/// </summary>
		/// <returns>
		/// This procedure set's 'PIn_Identifier' as an 'input' parameter.
		/// </returns>
		public SqlGuid PIn_Identifier
		{
			get { return _identifier; }
			// Assigning here, including Null, forces @Identifier to be sent.
			set { _identifier = value; _identifierSet = true; }
		}

		/// <summary>
		/// For all non-null values in the class, creates a parameter for that non-null
		///	value. Sets the instance variable RecordsAffected to the number of
		///	records affected by the database operation.
		///
		/// <para>Each parameter set to null will use the value defined in the database schema.</para>
		/// </summary>
		/// <returns>
		/// This procedure set's 'PIn_QueueID' as an 'input' parameter.
		/// </returns>
		public SqlString PIn_QueueID
		{
			get { return _queueID; }
			set { _queueID = value; _queueIDSet = true; }
		}

		/// <summary>
		/// For all non-null values in the class, creates a parameter for that non-null
		///	value. Sets the instance variable RecordsAffected to the number of
		///	records affected by the database operation.
		///
		/// <para>Each parameter set to null will use the value defined in the database schema.</para>
		/// </summary>
		/// <returns>
		/// This procedure set's 'PIn_RequestData' as an 'input' parameter.
		/// </returns>
		public SqlString PIn_RequestData
		{
			get { return _requestData; }
			set { _requestData = value; _requestDataSet = true; }
		}

		/// <summary>
		/// For all non-null values in the class, creates a parameter for that non-null
		///	value. Sets the instance variable RecordsAffected to the number of
		///	records affected by the database operation.
		///
		/// <para>Each parameter set to null will use the value defined in the database schema.</para>
		/// </summary>
		/// <returns>
		/// This procedure set's 'PIn_ResponseData' as an 'input' parameter.
		/// </returns>
		public SqlString PIn_ResponseData
		{
			get { return _responseData; }
			set { _responseData = value; _responseDataSet = true; }
		}

		/// <summary>
		/// For all non-null values in the class, creates a parameter for that non-null
		///	value. Sets the instance variable RecordsAffected to the number of
		///	records affected by the database operation.
		///
		/// <para>Each parameter set to null will use the value defined in the database schema.</para>
		/// </summary>
		/// <returns>
		/// This procedure set's 'PIn_CreatedTimeStamp' as an 'input' parameter.
		/// </returns>
		public SqlDateTime PIn_CreatedTimeStamp
		{
			get { return _createdTimeStamp; }
			set { _createdTimeStamp = value; _createdTimeStampSet = true; }
		}

		/// <summary>
		/// For all non-null values in the class, creates a parameter for that non-null
		///	value. Sets the instance variable RecordsAffected to the number of
		///	records affected by the database operation.
		///
		/// <para>Each parameter set to null will use the value defined in the database schema.</para>
		/// </summary>
		/// <returns>
		/// This procedure set's 'PIn_LastUpdatedTimeStamp' as an 'input' parameter.
		/// </returns>
		public SqlDateTime PIn_LastUpdatedTimeStamp
		{
			get { return _lastUpdatedTimeStamp; }
			set { _lastUpdatedTimeStamp = value; _lastUpdatedTimeStampSet = true; }
		}

		/// <summary>
		/// For all non-null values in the class, creates a parameter for that non-null
		///	value. Sets the instance variable RecordsAffected to the number of
		///	records affected by the database operation.
		///
		/// <para>Each parameter set to null will use the value defined in the database schema.</para>
		/// </summary>
		/// <returns>
		/// This procedure set's 'PIn_Priority' as an 'input' parameter.
		/// </returns>
		public SqlByte PIn_Priority
		{
			get { return _priority; }
			set { _priority = value; _prioritySet = true; }
		}

		/// <summary>
		/// For all non-null values in the class, creates a parameter for that non-null
		///	value. Sets the instance variable RecordsAffected to the number of
		///	records affected by the database operation.
		///
		/// <para>Each parameter set to null will use the value defined in the database schema.</para>
		/// </summary>
		/// <returns>
		/// This procedure set's 'PIn_CustomStatus' as an 'input' parameter.
		/// </returns>
		public SqlByte PIn_CustomStatus
		{
			get { return _customStatus; }
			set { _customStatus = value; _customStatusSet = true; }
		}

		/// <summary>
		/// For all non-null values in the class, creates a parameter for that non-null
		///	value. Sets the instance variable RecordsAffected to the number of
		///	records affected by the database operation.
		///
		/// <para>Each parameter set to null will use the value defined in the database schema.</para>
		/// </summary>
		/// <returns>
		/// This procedure set's 'PIn_MarkedForDeletion' as an 'input' parameter.
		/// </returns>
		public SqlBoolean PIn_MarkedForDeletion
		{
			get { return _markedForDeletion; }
			set { _markedForDeletion = value; _markedForDeletionSet = true; }
		}

		/// <summary>
		/// For all non-null values in the class, creates a parameter for that non-null
		///	value. Sets the instance variable RecordsAffected to the number of
		///	records affected by the database operation.
		///
		/// <para>Each parameter set to null will use the value defined in the database schema.</para>
		/// </summary>
		/// <returns>
		/// This procedure set's 'PIn_TTL' as an 'input' parameter.
		/// </returns>
		public SqlInt64 PIn_TTL
		{
			get { return _tTL; }
			// The unit of TTL is not shown here. The value is passed through unchanged as a
			// bigint.
			set { _tTL = value; _tTLSet = true; }
		}

		/// <summary>
		/// For all non-null values in the class, creates a parameter for that non-null
		///	value. Sets the instance variable RecordsAffected to the number of
		///	records affected by the database operation.
		///
		/// <para>Each parameter set to null will use the value defined in the database schema.</para>
		/// </summary>
		/// <returns>
		/// This procedure set's 'PIn_ItemStatus' as an 'input' parameter.
		/// </returns>
		public SqlByte PIn_ItemStatus
		{
			get { return _itemStatus; }
			set { _itemStatus = value; _itemStatusSet = true; }
		}


		/// <summary>
		///	Executes the command one time without returning any results.
		/// </summary>
		public virtual void Execute()
		{
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = cn;
                cmd.CommandText = "[dbo].[usp_InserttblServices_Queueing]";
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter returnValuePrm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnValuePrm.Direction = ParameterDirection.ReturnValue;
				
                // Parameters are bound by name. Each one follows the same pattern: its set flag or
                // a non-null value decides whether a value is assigned.
                SqlParameter prm = cmd.Parameters.Add("@Identifier", SqlDbType.UniqueIdentifier);
                prm.Direction = ParameterDirection.Input;
                if (_identifierSet || !PIn_Identifier.IsNull) 
					prm.Value = PIn_Identifier ;
				
                prm = cmd.Parameters.Add("@QueueID", SqlDbType.VarChar);
                prm.Direction = ParameterDirection.Input;
                // VarChar with size 50. SqlClient trims a longer QueueID to 50 characters.
                prm.Size = 50;
                if (_queueIDSet || !PIn_QueueID.IsNull) 
					prm.Value = PIn_QueueID ;
				
                prm = cmd.Parameters.Add("@RequestData", SqlDbType.NText);
                prm.Direction = ParameterDirection.Input;
                // 1073741823 is 2^30 - 1, the maximum character length of an ntext value, so
                // request data is not trimmed.
                prm.Size = 1073741823;
                if (_requestDataSet || !PIn_RequestData.IsNull) 
					prm.Value = PIn_RequestData ;
				
                prm = cmd.Parameters.Add("@ResponseData", SqlDbType.NText);
                prm.Direction = ParameterDirection.Input;
                // This uses the same ntext maximum as @RequestData.
                prm.Size = 1073741823;
                if (_responseDataSet || !PIn_ResponseData.IsNull) 
					prm.Value = PIn_ResponseData ;
				
                // SqlDbType.DateTime only accepts dates from 1753 to 9999. SqlDateTime enforces
                // the same range when the value is created.
                prm = cmd.Parameters.Add("@CreatedTimeStamp", SqlDbType.DateTime);
                prm.Direction = ParameterDirection.Input;
                if (_createdTimeStampSet || !PIn_CreatedTimeStamp.IsNull) 
					prm.Value = PIn_CreatedTimeStamp ;
				
                prm = cmd.Parameters.Add("@LastUpdatedTimeStamp", SqlDbType.DateTime);
                prm.Direction = ParameterDirection.Input;
                if (_lastUpdatedTimeStampSet || !PIn_LastUpdatedTimeStamp.IsNull) 
					prm.Value = PIn_LastUpdatedTimeStamp ;
				
                // TinyInt holds 0 to 255, which matches SqlByte, so no value can overflow here.
                prm = cmd.Parameters.Add("@Priority", SqlDbType.TinyInt);
                prm.Direction = ParameterDirection.Input;
                if (_prioritySet || !PIn_Priority.IsNull) 
					prm.Value = PIn_Priority ;
				
                prm = cmd.Parameters.Add("@CustomStatus", SqlDbType.TinyInt);
                prm.Direction = ParameterDirection.Input;
                if (_customStatusSet || !PIn_CustomStatus.IsNull) 
					prm.Value = PIn_CustomStatus ;
				
                // SqlBoolean maps to bit. A Null value is sent as NULL only if it was assigned.
                prm = cmd.Parameters.Add("@MarkedForDeletion", SqlDbType.Bit);
                prm.Direction = ParameterDirection.Input;
                if (_markedForDeletionSet || !PIn_MarkedForDeletion.IsNull) 
					prm.Value = PIn_MarkedForDeletion ;
				
                prm = cmd.Parameters.Add("@TTL", SqlDbType.BigInt);
                prm.Direction = ParameterDirection.Input;
                if (_tTLSet || !PIn_TTL.IsNull) 
					prm.Value = PIn_TTL ;
				
                prm = cmd.Parameters.Add("@ItemStatus", SqlDbType.TinyInt);
                prm.Direction = ParameterDirection.Input;
                if (_itemStatusSet || !PIn_ItemStatus.IsNull) 
					prm.Value = PIn_ItemStatus ;
				

				cn.Open();
                // All parameters are added before the connection opens. The count is the
                // ExecuteNonQuery result and can be -1 if the procedure suppresses counts.
                _recordsAffected = cmd.ExecuteNonQuery();
                if (returnValuePrm.Value != null && returnValuePrm.Value != System.DBNull.Value) 
                	_returnValue = (int)returnValuePrm.Value;
			}
			finally
			{
            	if(cn.State == System.Data.ConnectionState.Open) 
            	{
	                cn.Close();
            	}

                cn.Dispose();
            	cmd.Dispose();
			}
		}


        /// <summary>
		/// Creates a new <see cref="usp_InserttblServices_Queueing" /> instance and executes with a given ConnectionString, and
		/// all properties of the command set, yielding no result set
		/// </summary>
		public static void Execute( string connectionString, 
                SqlGuid identifier, 
                SqlString queueID, 
                SqlString requestData, 
                SqlString responseData, 
                SqlDateTime createdTimeStamp, 
                SqlDateTime lastUpdatedTimeStamp, 
                SqlByte priority, 
                SqlByte customStatus, 
                SqlBoolean markedForDeletion, 
                SqlInt64 tTL, 
                SqlByte itemStatus ) 
		{
            // The initializer assigns every property, so all eleven parameters count as set. Null
            // arguments are sent as NULL, and no procedure default is used in this overload.
            var command = new usp_InserttblServices_Queueing
                            {
                                ConnectionString = connectionString,
                                PIn_Identifier = identifier,
                                PIn_QueueID = queueID,
                                PIn_RequestData = requestData,
                                PIn_ResponseData = responseData,
                                PIn_CreatedTimeStamp = createdTimeStamp,
                                PIn_LastUpdatedTimeStamp = lastUpdatedTimeStamp,
                                PIn_Priority = priority,
                                PIn_CustomStatus = customStatus,
                                PIn_MarkedForDeletion = markedForDeletion,
                                PIn_TTL = tTL,
                                PIn_ItemStatus = itemStatus,
                            };

		    command.Execute();
		}



	}

}
