using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Communications
{
    /// <summary>
    ///	The command class for the stored procedure 'usp_DeletetblServiceRegistration'.
    /// </summary>
    public class usp_DeletetblServiceRegistration
    {
        protected int		_returnValue;
        /// <summary>
        /// Becomes true once PIn_ServiceIdentifier is assigned, even to Null. An assigned Null is
        /// sent as NULL, while an unset value lets the procedure default apply.
        /// </summary>
        protected bool		_serviceIdentifierSet;

        /// <summary>
        ///	Default ctor of the command
        /// </summary>
        public usp_DeletetblServiceRegistration() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		public usp_DeletetblServiceRegistration(string connectionString)
		{
			ConnectionString = connectionString;
		}

        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays -1 until Execute stores the count from ExecuteNonQuery.
        /// </summary>
        protected int _recordsAffected = -1;
        protected SqlString _serviceIdentifier = SqlString.Null;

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
		/// This procedure set's 'PIn_ServiceIdentifier' as an 'input' parameter.
		/// </returns>
		public SqlString PIn_ServiceIdentifier
		{
			get { return _serviceIdentifier; }
			// Assigning here, including Null, forces the value to be sent on the next Execute.
			set { _serviceIdentifier = value; _serviceIdentifierSet = true; }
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
                cmd.CommandText = "[dbo].[usp_DeletetblServiceRegistration]";
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter returnValuePrm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnValuePrm.Direction = ParameterDirection.ReturnValue;
				
                SqlParameter prm = cmd.Parameters.Add("@ServiceIdentifier", SqlDbType.NVarChar);
                prm.Direction = ParameterDirection.Input;
                prm.Size = 255;
                // With no value assigned, SqlClient omits the parameter and the procedure default
                // is used.
                if (_serviceIdentifierSet || !PIn_ServiceIdentifier.IsNull) 
					prm.Value = PIn_ServiceIdentifier ;
				

				cn.Open();
                // The count comes from ExecuteNonQuery and depends on the procedure's NOCOUNT
                // setting. The return value is only valid after this call completes.
                _recordsAffected = cmd.ExecuteNonQuery();
                if (returnValuePrm.Value != null && returnValuePrm.Value != System.DBNull.Value) 
                	_returnValue = (int)returnValuePrm.Value;
			}
			finally
			{
            	// Close is called only when Open succeeded. Dispose runs either way.
            	if(cn.State == System.Data.ConnectionState.Open) 
            	{
	                cn.Close();
            	}

                cn.Dispose();
            	cmd.Dispose();
			}
		}


        /// <summary>
		/// Creates a new <see cref="usp_DeletetblServiceRegistration" /> instance and executes with a given ConnectionString, and
		/// all properties of the command set, yielding no result set
		/// </summary>
		public static void Execute( string connectionString, 
                SqlString serviceIdentifier ) 
		{
            // The initializer marks the identifier as set, so a Null argument is sent as explicit
            // NULL.
            var command = new usp_DeletetblServiceRegistration
                            {
                                ConnectionString = connectionString,
                                PIn_ServiceIdentifier = serviceIdentifier,
                            };

		    command.Execute();
		}
	}

}
