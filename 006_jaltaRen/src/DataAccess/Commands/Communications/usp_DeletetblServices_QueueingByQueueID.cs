using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Communications
{
    /// <summary>
    ///	The command class for the stored procedure 'usp_DeletetblServices_QueueingByQueueID'.
    /// </summary>
    public class usp_DeletetblServices_QueueingByQueueID
    {
        protected int		_returnValue;
        /// <summary>
        /// Becomes true once PIn_QueueID is assigned, even to Null, so the Null is sent explicitly.
        /// </summary>
        protected bool		_queueIDSet;

        /// <summary>
        ///	Default ctor of the command
        /// </summary>
        public usp_DeletetblServices_QueueingByQueueID() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		public usp_DeletetblServices_QueueingByQueueID(string connectionString)
		{
			ConnectionString = connectionString;
		}

        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays -1 until Execute runs.
        /// </summary>
        protected int _recordsAffected = -1;
        protected SqlString _queueID = SqlString.Null;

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
		/// This procedure set's 'PIn_QueueID' as an 'input' parameter.
		/// </returns>
		public SqlString PIn_QueueID
		{
			get { return _queueID; }
			set { _queueID = value; _queueIDSet = true; }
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
                cmd.CommandText = "[dbo].[usp_DeletetblServices_QueueingByQueueID]";
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter returnValuePrm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnValuePrm.Direction = ParameterDirection.ReturnValue;
				
                // VarChar with size 50. A longer value is cut to 50 characters by SqlClient before
                // it is sent.
                SqlParameter prm = cmd.Parameters.Add("@QueueID", SqlDbType.VarChar);
                prm.Direction = ParameterDirection.Input;
                prm.Size = 50;
                // When the value is unset and Null, no Value is assigned and the procedure default
                // applies.
                if (_queueIDSet || !PIn_QueueID.IsNull) 
					prm.Value = PIn_QueueID ;
				

				cn.Open();
                // The ExecuteNonQuery count is stored before the return value is read.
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
		/// Creates a new <see cref="usp_DeletetblServices_QueueingByQueueID" /> instance and executes with a given ConnectionString, and
		/// all properties of the command set, yielding no result set
		/// </summary>
		public static void Execute( string connectionString, 
                SqlString queueID ) 
		{
            // The initializer marks queueID as set, so a Null argument is sent as NULL.
            var command = new usp_DeletetblServices_QueueingByQueueID
                            {
                                ConnectionString = connectionString,
                                PIn_QueueID = queueID,
                            };

		    command.Execute();
		}
	}

}
