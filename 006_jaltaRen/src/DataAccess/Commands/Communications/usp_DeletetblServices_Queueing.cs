using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Communications
{
    /// <summary>
    ///	The command class for the stored procedure 'usp_DeletetblServices_Queueing'.
    /// </summary>
    public class usp_DeletetblServices_Queueing
    {
        protected int		_returnValue;
        /// <summary>
        /// Becomes true once PIn_Identifier is assigned, even to SqlGuid.Null, so the Null is sent
        /// rather than omitted.
        /// </summary>
        protected bool		_identifierSet;

        /// <summary>
        ///	Default ctor of the command
        /// </summary>
        public usp_DeletetblServices_Queueing() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		public usp_DeletetblServices_Queueing(string connectionString)
		{
			ConnectionString = connectionString;
		}

        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays -1 until Execute runs.
        /// </summary>
        protected int _recordsAffected = -1;
        protected SqlGuid _identifier = SqlGuid.Null;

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
			set { _identifier = value; _identifierSet = true; }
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
                cmd.CommandText = "[dbo].[usp_DeletetblServices_Queueing]";
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter returnValuePrm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnValuePrm.Direction = ParameterDirection.ReturnValue;
				
                // A uniqueidentifier has a fixed size, so no Size is given here.
                SqlParameter prm = cmd.Parameters.Add("@Identifier", SqlDbType.UniqueIdentifier);
                prm.Direction = ParameterDirection.Input;
                // When the value is unset and Null, it is left unassigned and the procedure's own
                // default applies.
                if (_identifierSet || !PIn_Identifier.IsNull) 
					prm.Value = PIn_Identifier ;
				

				cn.Open();
                // This is the ExecuteNonQuery count. It can be -1 when the procedure suppresses
                // row counts.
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
		/// Creates a new <see cref="usp_DeletetblServices_Queueing" /> instance and executes with a given ConnectionString, and
		/// all properties of the command set, yielding no result set
		/// </summary>
		public static void Execute( string connectionString, 
                SqlGuid identifier ) 
		{
            // The initializer always marks the identifier as set, so Null goes to the database as
            // NULL.
            var command = new usp_DeletetblServices_Queueing
                            {
                                ConnectionString = connectionString,
                                PIn_Identifier = identifier,
                            };

		    command.Execute();
		}
	}

}
