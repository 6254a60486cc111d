using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Communications
{
    /// <summary>
    ///	The command class for the stored procedure 'usp_DeletetblSubscriptions'.
    /// </summary>
    public class usp_DeletetblSubscriptions
    {
        protected int		_returnValue;
        /// <summary>
        /// There is one flag per parameter. Each becomes true when its setter runs, even with Null,
        /// which decides between an explicit NULL and the procedure default.
        /// </summary>
        protected bool		_subscriptionIDSet;
        protected bool		_endToSet;

        /// <summary>
        ///	Default ctor of the command
        /// </summary>
        public usp_DeletetblSubscriptions() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		public usp_DeletetblSubscriptions(string connectionString)
		{
			ConnectionString = connectionString;
		}

        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays -1 until Execute runs.
        /// </summary>
        protected int _recordsAffected = -1;
        protected SqlString _subscriptionID = SqlString.Null;
        protected SqlString _endTo = SqlString.Null;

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
		/// This procedure set's 'PIn_SubscriptionID' as an 'input' parameter.
		/// </returns>
		public SqlString PIn_SubscriptionID
		{
			get { return _subscriptionID; }
			set { _subscriptionID = value; _subscriptionIDSet = true; }
		}

		/// <summary>
		/// For all non-null values in the class, creates a parameter for that non-null
		///	value. Sets the instance variable RecordsAffected to the number of
		///	records affected by the database operation.
		///
		/// <para>Each parameter set to null will use the value defined in the database schema.</para>
		/// </summary>
		/// <returns>
		/// This procedure set's 'PIn_EndTo' as an 'input' parameter.
		/// </returns>
		public SqlString PIn_EndTo
		{
			get { return _endTo; }
			set { _endTo = value; _endToSet = true; }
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
                cmd.CommandText = "[dbo].[usp_DeletetblSubscriptions]";
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter returnValuePrm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnValuePrm.Direction = ParameterDirection.ReturnValue;
				
                // Parameters are added by name, so their order does not have to match the
                // procedure's declaration.
                SqlParameter prm = cmd.Parameters.Add("@SubscriptionID", SqlDbType.NVarChar);
                prm.Direction = ParameterDirection.Input;
                // NVarChar with size 200. SqlClient trims longer values to 200 characters before
                // sending.
                prm.Size = 200;
                if (_subscriptionIDSet || !PIn_SubscriptionID.IsNull) 
					prm.Value = PIn_SubscriptionID ;
				
                // The same local prm is reused for the second parameter. The first one is already
                // in cmd.Parameters.
                prm = cmd.Parameters.Add("@EndTo", SqlDbType.NVarChar);
                prm.Direction = ParameterDirection.Input;
                prm.Size = 200;
                // Each parameter is decided on its own, so either can be left to its default while
                // the other is sent.
                if (_endToSet || !PIn_EndTo.IsNull) 
					prm.Value = PIn_EndTo ;
				

				cn.Open();
                // This is the ExecuteNonQuery count, and it can be -1 if the procedure suppresses
                // counts.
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
		/// Creates a new <see cref="usp_DeletetblSubscriptions" /> instance and executes with a given ConnectionString, and
		/// all properties of the command set, yielding no result set
		/// </summary>
		public static void Execute( string connectionString, 
                SqlString subscriptionID, 
                SqlString endTo ) 
		{
            // Both parameters are marked as set, so any Null argument is sent as NULL rather than
            // omitted.
            var command = new usp_DeletetblSubscriptions
                            {
                                ConnectionString = connectionString,
                                PIn_SubscriptionID = subscriptionID,
                                PIn_EndTo = endTo,
                            };

		    command.Execute();
		}



	}

}
