using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Text;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
    /// <summary>
    /// This class is used to execute the 'proc_InsertUpdateData_AgentByDNDCode'  stored procedure
    /// </summary>
    public class proc_InsertUpdateData_AgentByDNDCode 
    {
        
        /// <summary>
        /// This stays 0 until an execution returns a non-null RETURN value.
        /// </summary>
        protected int _returnValue;
        
        /// <summary>
        /// These flags record whether a property was assigned, so Execute can tell an explicit Null
        /// apart from a value that was never supplied. Once set they stay true for the life of the
        /// instance.
        /// </summary>
        protected bool _midnightStartDateSet;
        protected bool _fKDayOfWeekSet;
        protected bool _fKTimeIntervalSet;
        protected bool _fKAgentSet;
        protected bool _fKDNDSet;
        protected bool _dNDCountSet;
        protected bool _dNDDurationSet;
        
        protected string _connectionString = string.Empty;

        /// <summary>
        /// This stays -1 until Execute completes, so callers can tell that no execution has
        /// happened.
        /// </summary>
        protected int _recordsAffected = -1;
                
        protected SqlDateTime _midnightStartDate = SqlDateTime.Null;
        protected SqlInt32 _fKDayOfWeek = SqlInt32.Null;
        protected SqlInt32 _fKTimeInterval = SqlInt32.Null;
        protected SqlGuid _fKAgent = SqlGuid.Null;
        protected SqlGuid _fKDND = SqlGuid.Null;
        protected SqlInt32 _dNDCount = SqlInt32.Null;
        protected SqlInt32 _dNDDuration = SqlInt32.Null;
        


        #region Constructors

        /// <summary>
        /// Constructs a new instance of the <see cref="proc_InsertUpdateData_AgentByDNDCode"/> class.
        /// </summary>
        public proc_InsertUpdateData_AgentByDNDCode(){}
        

        /// <summary>
        /// Constructs a new instance of the <see cref="proc_InsertUpdateData_AgentByDNDCode"/> class.
        /// </summary>
        public proc_InsertUpdateData_AgentByDNDCode(string connectionString)
        {
            ConnectionString = connectionString;
        }

        #endregion //Constructors

        #region Public Properties

		/// <summary>
        ///  Gets or sets the value of the ConnectionString property.
        /// </summary>		
        public string ConnectionString
        {
            get {return _connectionString;}
            set {_connectionString = value;}
        }
      
		/// <summary>
        /// The value returned from RETURN
        /// </summary>
        public int ReturnValue
        {
            get {return _returnValue;}
        }
		
		/// <summary>
        /// Property which provides the count of records affected by the execution of the query.
        /// </summary>
        public int RecordsAffected
        {
            get { return _recordsAffected; }
        }

        /// <summary>
        /// Gets or sets the  MidnightStartDate.
        /// </summary>
        public SqlDateTime MidnightStartDate
        {
            get {return _midnightStartDate;}
            set 
            {
                _midnightStartDate = value;
                _midnightStartDateSet = true;
            }
        }
        
        /// <summary>
        /// Gets or sets the  FKDayOfWeek.
        /// </summary>
        public SqlInt32 FKDayOfWeek
        {
            get {return _fKDayOfWeek;}
            set 
            {
                _fKDayOfWeek = value;
                _fKDayOfWeekSet = true;
            }
        }
        
        /// <summary>
        /// Gets or sets the  FKTimeInterval.
        /// </summary>
        public SqlInt32 FKTimeInterval
        {
            get {return _fKTimeInterval;}
            set 
            {
                _fKTimeInterval = value;
                _fKTimeIntervalSet = true;
            }
        }
        
        /// <summary>
        /// Gets or sets the  FKAgent.
        /// </summary>
        public SqlGuid FKAgent
        {
            get {return _fKAgent;}
            set 
            {
                _fKAgent = value;
                _fKAgentSet = true;
            }
        }
        
        /// <summary>
        /// Gets or sets the  FKDND.
        /// </summary>
        public SqlGuid FKDND
        {
            get {return _fKDND;}
            set 
            {
                _fKDND = value;
                _fKDNDSet = true;
            }
        }
        
        /// <summary>
        /// Gets or sets the  DNDCount.
        /// </summary>
        public SqlInt32 DNDCount
        {
            get {return _dNDCount;}
            set 
            {
                _dNDCount = value;
                _dNDCountSet = true;
            }
        }
        
        /// <summary>
        /// Gets or sets the  DNDDuration.
        /// </summary>
        public SqlInt32 DNDDuration
        {
            get {return _dNDDuration;}
            set 
            {
                _dNDDuration = value;
                _dNDDurationSet = true;
            }
        }
        



        #endregion //Public Properties

        #region Execute Implementations

        /// <summary>
        /// Execute method for the proc_InsertUpdateData_AgentByDNDCode class.
        /// </summary>
        public virtual void Execute()
        {
            SqlCommand sqlCommand = new SqlCommand();
            SqlConnection sqlConnection = new SqlConnection(ConnectionString);

            try
            {
                sqlCommand.Connection = sqlConnection;
                // The schema-qualified, bracketed name must match the name of the procedure in the
                // database.
                sqlCommand.CommandText = "[dbo].[proc_InsertUpdateData_AgentByDNDCode]";
                sqlCommand.CommandType = CommandType.StoredProcedure;

                // The RETURN_VALUE parameter is what lets ReturnValue be read after the call.
                SqlParameter returnValue = sqlCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnValue.Direction = ParameterDirection.ReturnValue;

                SqlParameter midnightStartDate = sqlCommand.Parameters.Add("@MidnightStartDate", SqlDbType.DateTime);
                midnightStartDate.Direction = ParameterDirection.Input;
                
                // A parameter whose property was never assigned and is still null gets no value,
                // so the procedure's own default applies. Assigning the property, even to a Null
                // value, sets the flag, and SQL NULL is then sent explicitly. The same rule
                // applies to each input parameter below.
                if (_midnightStartDateSet || !MidnightStartDate.IsNull)
                {
                    midnightStartDate.Value = MidnightStartDate;
                }
                SqlParameter fKDayOfWeek = sqlCommand.Parameters.Add("@FKDayOfWeek", SqlDbType.Int);
                fKDayOfWeek.Direction = ParameterDirection.Input;
                
                if (_fKDayOfWeekSet || !FKDayOfWeek.IsNull)
                {
                    fKDayOfWeek.Value = FKDayOfWeek;
                }
                SqlParameter fKTimeInterval = sqlCommand.Parameters.Add("@FKTimeInterval", SqlDbType.Int);
                fKTimeInterval.Direction = ParameterDirection.Input;
                
                if (_fKTimeIntervalSet || !FKTimeInterval.IsNull)
                {
                    fKTimeInterval.Value = FKTimeInterval;
                }
                SqlParameter fKAgent = sqlCommand.Parameters.Add("@FKAgent", SqlDbType.UniqueIdentifier);
                fKAgent.Direction = ParameterDirection.Input;
                
                if (_fKAgentSet || !FKAgent.IsNull)
                {
                    fKAgent.Value = FKAgent;
                }
                SqlParameter fKDND = sqlCommand.Parameters.Add("@FKDND", SqlDbType.UniqueIdentifier);
                fKDND.Direction = ParameterDirection.Input;
                
                if (_fKDNDSet || !FKDND.IsNull)
                {
                    fKDND.Value = FKDND;
                }
                SqlParameter dNDCount = sqlCommand.Parameters.Add("@DNDCount", SqlDbType.Int);
                dNDCount.Direction = ParameterDirection.Input;
                
                if (_dNDCountSet || !DNDCount.IsNull)
                {
                    dNDCount.Value = DNDCount;
                }
                SqlParameter dNDDuration = sqlCommand.Parameters.Add("@DNDDuration", SqlDbType.Int);
                dNDDuration.Direction = ParameterDirection.Input;
                
                if (_dNDDurationSet || !DNDDuration.IsNull)
                {
                    dNDDuration.Value = DNDDuration;
                }
                

                sqlConnection.Open();

                // This holds the row count reported by the server. It can be -1 if the procedure
                // suppresses row counts.
                _recordsAffected = sqlCommand.ExecuteNonQuery();


                // The return value may be missing or DBNull. In that case _returnValue keeps its
                // earlier value, which is 0 on a fresh instance.
                if (returnValue.Value != null && returnValue.Value != DBNull.Value)
                {
                    // The parameter is declared as Int, so a present value unboxes directly to
                    // int.
                    _returnValue = (int)returnValue.Value;
                }
            }
            finally
            {
                // The finally block releases the connection and command even when Open or the
                // procedure call throws. Each call of Execute uses its own connection.
                if (sqlConnection.State == ConnectionState.Open)
                {
                    sqlConnection.Close();
                }
                sqlConnection.Dispose();
                sqlCommand.Dispose();
            }
        }
                
        /// <summary>
        /// Execute method for the proc_InsertUpdateData_AgentByDNDCode class.
        /// <param name="connectionString">The connection string to use to connect to the database.</param>
        /// <param name="midnightStartDate">Provides a value for the proc_InsertUpdateData_AgentByDNDCode'.MidnightStartDate to use when executing the stored procedure.</param>
        /// <param name="fKDayOfWeek">Provides a value for the proc_InsertUpdateData_AgentByDNDCode'.FKDayOfWeek to use when executing the stored procedure.</param>
        /// <param name="fKTimeInterval">Provides a value for the proc_InsertUpdateData_AgentByDNDCode'.FKTimeInterval to use when executing the stored procedure.</param>
        /// <param name="fKAgent">Provides a value for the proc_InsertUpdateData_AgentByDNDCode'.FKAgent to use when executing the stored procedure.</param>
        /// <param name="fKDND">Provides a value for the proc_InsertUpdateData_AgentByDNDCode'.FKDND to use when executing the stored procedure.</param>
        /// <param name="dNDCount">Provides a value for the proc_InsertUpdateData_AgentByDNDCode'.DNDCount to use when executing the stored procedure.</param>
        /// <param name="dNDDuration">Provides a value for the proc_InsertUpdateData_AgentByDNDCode'.DNDDuration to use when executing the stored procedure.</param>
        /// </summary>
        public static void Execute(string connectionString, 
                                    SqlDateTime midnightStartDate,
                                    SqlInt32 fKDayOfWeek,
                                    SqlInt32 fKTimeInterval,
                                    SqlGuid fKAgent,
                                    SqlGuid fKDND,
                                    SqlInt32 dNDCount,
                                    SqlInt32 dNDDuration)
        {
            // Every property is assigned here, so every flag is set. Null arguments are therefore
            // sent as SQL NULL rather than falling back to the procedure's defaults.
            proc_InsertUpdateData_AgentByDNDCode command = new proc_InsertUpdateData_AgentByDNDCode();
			
            command.ConnectionString = connectionString;
			
            command.MidnightStartDate = midnightStartDate;
            command.FKDayOfWeek = fKDayOfWeek;
            command.FKTimeInterval = fKTimeInterval;
            command.FKAgent = fKAgent;
            command.FKDND = fKDND;
            command.DNDCount = dNDCount;
            command.DNDDuration = dNDDuration;
            

            command.Execute();
        }




        #endregion //Execute Implementations
        
        /// <summary>
        /// Gets the SQL string for the proc_InsertUpdateData_AgentByDNDCode. This will return a T-SQL
        /// script that could be run in the 'Query Analyzer' tool to perform the same operation as the
        /// 'Execute' methods of this class.
        /// </summary>
        /// <returns>A string representing the SQL for the stored procedure call.</returns>
        public override string ToString()
        {
            // The date is written month first, matching the "MM/dd/yyyy" format below. The
            // dateformat setting makes the script parse it the same way whatever the session's
            // language is.
            StringBuilder builder = new StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertUpdateData_AgentByDNDCode]");
			

            // Reading Value on a Null SqlDateTime throws SqlNullValueException, so this script can
            // only be built once MidnightStartDate holds a value.
            builder.Append(string.Format(" '{0}' ,", MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
            builder.Append(string.Format(" {0} ,", FKDayOfWeek));
            builder.Append(string.Format(" {0} ,", FKTimeInterval));
            // Guid values are quoted so the server converts the text to uniqueidentifier.
            builder.Append(string.Format(" '{0}' ,", FKAgent));
            builder.Append(string.Format(" '{0}' ,", FKDND));
            builder.Append(string.Format(" {0} ,", DNDCount));
            // The last argument has no trailing comma, so the argument list stays valid.
            builder.Append(string.Format(" {0} ", DNDDuration));
            return builder.ToString();
        }
    }
}
