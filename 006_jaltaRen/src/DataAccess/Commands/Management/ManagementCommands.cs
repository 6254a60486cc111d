//---------------------------------------------------------------------
// Summary: This class contains commands that interact directly with
// stored procedures for Management related functions.
//---------------------------------------------------------------------

#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using jaltaRen.Framework.Common;

#endregion Using Directives

namespace jaltaRen.DataAccess.Commands.Management
{
    /// <summary>
    /// Structure to hold one row from [proc_GetLicenseViolations]
    /// </summary>
    [Serializable]
    public class Cmd_proc_GetLicenseViolationsRow
    {
        #region Private Variables

        /// <summary>
        /// Store column Pkey of type uniqueidentifier
        /// </summary>
        protected SqlGuid _pkey = SqlGuid.Null;

        /// <summary>
        /// Store column DateOfViolation of type datetime
        /// </summary>
        protected SqlDateTime _dateOfViolation = SqlDateTime.Null;

        /// <summary>
        /// Store column FKViolationType of type int
        /// </summary>
        protected SqlInt32 _fKViolationType = SqlInt32.Null;

        /// <summary>
        /// Store column FKEmployee of type uniqueidentifier
        /// </summary>
        protected SqlGuid _fKEmployee = SqlGuid.Null;

        /// <summary>
        /// Store column EmployeeFirstName of type nvarchar
        /// </summary>
        protected SqlString _employeeFirstName = SqlString.Null;

        /// <summary>
        /// Store column EmployeeLastName of type nvarchar
        /// </summary>
        protected SqlString _employeeLastName = SqlString.Null;

        /// <summary>
        /// Store column Description of type nvarchar
        /// </summary>
        protected SqlString _description = SqlString.Null;

        /// <summary>
        /// Store column EmployeeFullName of type nvarchar
        /// </summary>
        protected SqlString _employeeFullName = SqlString.Null;

        #endregion Private Variables

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public Cmd_proc_GetLicenseViolationsRow()
        {
        }

        /// <summary>
        /// Constructor using a data reader
        /// </summary>
        public Cmd_proc_GetLicenseViolationsRow(SqlDataReader reader)
        {
            // Column values are copied once here, so the row keeps them after the reader moves to
            // the next record or is closed.
            LoadFromReader(reader);
        }

        /// <summary>
        /// Initialize the class contents from a data reader
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
        {
            // A null or closed reader leaves every field at its Null default and throws nothing,
            // so callers get an empty row rather than an error.
            if (reader != null && !reader.IsClosed)
            {
                // Columns are read by position, not by name, so the procedure's result set must
                // keep this order: Pkey, DateOfViolation, FKViolationType, FKEmployee,
                // EmployeeFirstName, EmployeeLastName, Description, EmployeeFullName. Reordering
                // the select list, or changing a column's SQL type, makes these typed getters
                // throw InvalidCastException.
                if (!reader.IsDBNull(0))
                {
                    // A database NULL skips the assignment, so the field stays SqlGuid.Null and
                    // callers test IsNull instead of catching an exception.
                    _pkey = reader.GetGuid(0);
                }
                if (!reader.IsDBNull(1))
                {
                    _dateOfViolation = reader.GetDateTime(1);
                }
                if (!reader.IsDBNull(2))
                {
                    _fKViolationType = reader.GetInt32(2);
                }
                if (!reader.IsDBNull(3))
                {
                    _fKEmployee = reader.GetGuid(3);
                }
                if (!reader.IsDBNull(4))
                {
                    // The plain string converts implicitly to SqlString, so an empty string stays
                    // a non-null empty value, distinct from SqlString.Null.
                    _employeeFirstName = reader.GetString(4);
                }
                if (!reader.IsDBNull(5))
                {
                    _employeeLastName = reader.GetString(5);
                }
                if (!reader.IsDBNull(6))
                {
                    _description = reader.GetString(6);
                }
                if (!reader.IsDBNull(7))
                {
                    _employeeFullName = reader.GetString(7);
                }
            }
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Read/write property to access Pkey
        /// </summary>
        public SqlGuid Pkey
        {
            get { return _pkey; }
            set { _pkey = value; }
        }

        /// <summary>
        /// Read/write property to access DateOfViolation
        /// </summary>
        public SqlDateTime DateOfViolation
        {
            get { return _dateOfViolation; }
            set { _dateOfViolation = value; }
        }

        /// <summary>
        /// Read/write property to access FKViolationType
        /// </summary>
        public SqlInt32 FKViolationType
        {
            get { return _fKViolationType; }
            set { _fKViolationType = value; }
        }

        /// <summary>
        /// Read/write property to access FKEmployee
        /// </summary>
        public SqlGuid FKEmployee
        {
            get { return _fKEmployee; }
            set { _fKEmployee = value; }
        }

        /// <summary>
        /// Read/write property to access EmployeeFirstName
        /// </summary>
        public SqlString EmployeeFirstName
        {
            get { return _employeeFirstName; }
            set { _employeeFirstName = value; }
        }

        /// <summary>
        /// Read/write property to access EmployeeLastName
        /// </summary>
        public SqlString EmployeeLastName
        {
            get { return _employeeLastName; }
            set { _employeeLastName = value; }
        }

        /// <summary>
        /// Read/write property to access Description
        /// </summary>
        public SqlString Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Read/write property to access EmployeeFullName
        /// </summary>
        public SqlString EmployeeFullName
        {
            get { return _employeeFullName; }
            set { _employeeFullName = value; }
        }
        #endregion Public Properties
    }

    /// <summary>
    /// Command to get license violations from proc_GetLicenseViolations
    /// </summary>
    public class Cmd_proc_GetLicenseViolations
    {
        #region Private Variables

        /// <summary>
        /// Store return value of stored procedure.
        /// </summary>
        protected int _returnValue = 0;

        /// <summary>
        /// Constructor to create with default connectionstring defined in config.
        /// </summary>
        public Cmd_proc_GetLicenseViolations()
            : this(ConnectionUtilty.GetConnectionString())
        { }

        /// <summary>
        /// Connection string to open database connection
        /// </summary>
        protected string _connectionString = string.Empty;

        /// <summary>
        /// Variable to hold information about records affected.
        /// </summary>
        protected int _recordsAffected = -1;

        /// <summary>
        /// Flag to indicate if parameter numberOfDays is specified for use
        /// </summary>
        protected bool _numberOfDaysSet = false;

        /// <summary>
        /// Store input parameter numberOfDays
        /// </summary>
        protected SqlInt32 _numberOfDays = SqlInt32.Null;

        #endregion Private Variables

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public Cmd_proc_GetLicenseViolations(string connectionString)
        {
            // Store connection string
            ConnectionString = connectionString;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Read/Write property to access ConnectionString
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        /// <summary>
        /// Read property to access return value of stored procedure.
        /// </summary>
        public int ReturnValue
        {
            get { return _returnValue; }
        }

        /// <summary>
        /// Read property to access records affected.
        /// </summary>
        public int RecordsAffected
        {
            get { return _recordsAffected; }
        }

        /// <summary>
        /// Read/Write property to access input parameter numberOfDays
        /// </summary>
        public SqlInt32 PIn_numberOfDays
        {
            get { return _numberOfDays; }
            // The flag is raised even when Null is assigned, so an explicit Null is sent to the
            // procedure as SQL NULL instead of being left out.
            set
            {
                _numberOfDays = value;
                _numberOfDaysSet = true;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Execute method for stored procedure [proc_GetLicenseViolations] which returns a data reader as output
        /// </summary>
        public virtual SqlDataReader ExecuteReader()
        {
            SqlDataReader _dataReader = null;

            SqlCommand _command = new SqlCommand();
            SqlConnection _connection = new SqlConnection(this.ConnectionString);
            try
            {
                // Setting up the stored procedure name and its parameters.
                _command.Connection = _connection;
                // The schema-qualified, bracketed name must match the procedure exactly, since
                // CommandType.StoredProcedure sends it as given.
                _command.CommandText = "[dbo].[proc_GetLicenseViolations]";
                _command.CommandType = CommandType.StoredProcedure;

                // The return-value parameter is added first, and parameters are bound by name, so
                // adding more later does not shift it.
                SqlParameter _returnParameter = _command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                _returnParameter.Direction = ParameterDirection.ReturnValue;

                SqlParameter _inParam_numberOfDays = _command.Parameters.Add("@numberOfDays", SqlDbType.Int);
                _inParam_numberOfDays.Direction = ParameterDirection.Input;
                // When the property was never set and is still Null, Value stays null and
                // SqlClient does not send the parameter at all, so the procedure's own default for
                // @numberOfDays applies. Once the setter has run, even with Null, the value is
                // always sent and replaces that default.
                if (_numberOfDaysSet || !PIn_numberOfDays.IsNull)
                {
                    _inParam_numberOfDays.Value = PIn_numberOfDays;
                }

                // The connection is opened here and not closed by this method; with
                // CloseConnection it is released only when the caller closes or disposes the
                // returned reader.
                _connection.Open();

                // Executing the stored procedure. The connection is closed when the reader is closed.
                _dataReader = _command.ExecuteReader(CommandBehavior.CloseConnection);


                // Get return value
                if (_returnParameter.Value != null && _returnParameter.Value != System.DBNull.Value)
                {
                    // Output and return-value parameters are filled by SqlClient only after the
                    // reader has been closed, so while the reader is open this value may still be
                    // unset and ReturnValue keeps its earlier value.
                    _returnValue = (int)_returnParameter.Value;
                }
            }
            catch
            {
                // Release the opened connection when no reader is handed back to the caller.
                _connection.Dispose();
                throw;
            }
            finally
            {
                // Disposing the command does not close the reader or its connection, so the
                // returned reader is still usable.
                _command.Dispose();
                // We are not disposing the SqlConnection since we are returning in a datareader
            }

            // Return the reader to the calling program.
            return _dataReader;
        }

        /// <summary>
        /// Execute method for stored procedure [proc_GetLicenseViolations] which returns a dataset as output
        /// </summary>
        public virtual DataSet ExecuteDataSet()
        {
            DataSet _dataSet = new DataSet();

            SqlCommand _command = new SqlCommand();
            SqlConnection _connection = new SqlConnection(this.ConnectionString);
            try
            {
                // Setting up the stored procedure name and its parameters.
                _command.Connection = _connection;
                _command.CommandText = "[dbo].[proc_GetLicenseViolations]";
                _command.CommandType = CommandType.StoredProcedure;

                SqlParameter _returnParameter = _command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                _returnParameter.Direction = ParameterDirection.ReturnValue;

                SqlParameter _inParam_numberOfDays = _command.Parameters.Add("@numberOfDays", SqlDbType.Int);
                _inParam_numberOfDays.Direction = ParameterDirection.Input;
                if (_numberOfDaysSet || !PIn_numberOfDays.IsNull)
                {
                    _inParam_numberOfDays.Value = PIn_numberOfDays;
                }

                // The adapter leaves an already open connection open after Fill, which is why the
                // finally block closes it explicitly.
                _connection.Open();

                // Create a SqlDataAdapter to fill the dataset
                SqlDataAdapter _adapter = new SqlDataAdapter(_command);

                // Execute the stored procedure and fill the dataset.
                _adapter.Fill(_dataSet);

                // Setting a value to record affected.
                if (_dataSet.Tables.Count > 0)
                {
                    // Only the first result set is counted; for example, 12 rows in Tables[0] give
                    // RecordsAffected of 12 even if the procedure returns further tables.
                    _recordsAffected = _dataSet.Tables[0].Rows.Count;
                }
                else
                {
                    // Zero is stored when the procedure returns no result set, so after this
                    // method RecordsAffected is never left at -1.
                    _recordsAffected = 0;
                }

                // Get return value
                if (_returnParameter.Value != null && _returnParameter.Value != System.DBNull.Value)
                {
                    _returnValue = (int)_returnParameter.Value;
                }
            }
            finally
            {
                // Close connection and dispose
                if (_connection.State == System.Data.ConnectionState.Open)
                    _connection.Close();
                _connection.Dispose();
                _command.Dispose();
            }

            return _dataSet;
        }

        /// <summary>
        /// Execute method for stored procedure [proc_GetLicenseViolations] which fills a dataset as output
        /// </summary>
        public virtual void FillDataSet(DataSet ds, string tableName)
        {
            if (ds == null)
                throw new ArgumentNullException("ds is null");
            // An empty table name is rejected as well as null, because the adapter needs a name to
            // find or create the target table.
            if (tableName == null || tableName.Length == 0)
                throw new ArgumentNullException("tableName is null or not specified");

            SqlCommand _command = new SqlCommand();
            SqlConnection _connection = new SqlConnection(this.ConnectionString);

            try
            {
                // Setting up the stored procedure name and its parameters.
                _command.Connection = _connection;
                _command.CommandText = "[dbo].[proc_GetLicenseViolations]";
                _command.CommandType = CommandType.StoredProcedure;

                SqlParameter _returnParameter = _command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                _returnParameter.Direction = ParameterDirection.ReturnValue;

                SqlParameter _inParam_numberOfDays = _command.Parameters.Add("@numberOfDays", SqlDbType.Int);
                _inParam_numberOfDays.Direction = ParameterDirection.Input;
                if (_numberOfDaysSet || !PIn_numberOfDays.IsNull)
                {
                    _inParam_numberOfDays.Value = PIn_numberOfDays;
                }

                _connection.Open();

                // Create a SqlDataAdapter to fill the dataset
                SqlDataAdapter _adapter = new SqlDataAdapter(_command);

                // Execute the stored procedure and fill the dataset.
                _adapter.Fill(ds, tableName);

                // Setting a value to record affected.
                if (ds.Tables.Contains(tableName))
                {
                    // The table named by tableName is the one just filled, whatever other tables
                    // ds already held before this call.
                    _recordsAffected = ds.Tables[tableName].Rows.Count;
                }
                else
                {
                    _recordsAffected = 0;
                }

                // Get return value
                if (_returnParameter.Value != null && _returnParameter.Value != System.DBNull.Value)
                {
                    _returnValue = (int)_returnParameter.Value;
                }
            }
            finally
            {
                // Close connection and dispose
                if (_connection.State == System.Data.ConnectionState.Open)
                    _connection.Close();
                _connection.Dispose();
                _command.Dispose();
            }
        }

        /// <summary>
        /// Execute method for stored procedure  [proc_GetLicenseViolations] which returns a collection.
        /// </summary>
        public virtual Cmd_proc_GetLicenseViolationsRowCollection Execute()
        {
            Cmd_proc_GetLicenseViolationsRowCollection _collection = new Cmd_proc_GetLicenseViolationsRowCollection();
            SqlCommand _command = new SqlCommand();
            SqlConnection _connection = new SqlConnection(this.ConnectionString);
            try
            {
                // Setting up the stored procedure name and its parameters.
                _command.Connection = _connection;
                _command.CommandText = "[dbo].[proc_GetLicenseViolations]";
                _command.CommandType = CommandType.StoredProcedure;

                SqlParameter _returnParameter = _command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                _returnParameter.Direction = ParameterDirection.ReturnValue;
                SqlParameter _inParam_numberOfDays = _command.Parameters.Add("@numberOfDays", SqlDbType.Int);
                _inParam_numberOfDays.Direction = ParameterDirection.Input;
                if (_numberOfDaysSet || !PIn_numberOfDays.IsNull)
                {
                    _inParam_numberOfDays.Value = PIn_numberOfDays;
                }

                _connection.Open();

                // Executing the stored procedure.
                SqlDataReader _reader = _command.ExecuteReader();
                try
                {
                    while (_reader.Read())
                    {
                        // Create a new row object
                        Cmd_proc_GetLicenseViolationsRow _row = new Cmd_proc_GetLicenseViolationsRow(_reader);
                        // Add the row to the collection
                        _collection.Add(_row);
                    }
                }
                finally
                {
                    // Close the reader
                    if (!_reader.IsClosed)
                    {
                        // RecordsAffected is read after Close because SqlClient finalizes it only
                        // then; for a plain select it is usually -1.
                        _reader.Close();
                        _recordsAffected = _reader.RecordsAffected;
                    }
                }

                // Get return value
                if (_returnParameter.Value != null && _returnParameter.Value != System.DBNull.Value)
                {
                    _returnValue = (int)_returnParameter.Value;
                }
            }
            finally
            {
                // Close connection and dispose
                if (_connection.State == System.Data.ConnectionState.Open)
                    _connection.Close();
                _connection.Dispose();
                _command.Dispose();
            }

            // Return the collection to the calling program.
            return _collection;
        }

        #endregion Public Methods

        #region Public Static (Shared in VB.Net) Methods

        /// <summary>
        /// Static method ExecuteReader for stored procedure  [proc_GetLicenseViolations] which returns a data reader as output
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, SqlInt32 numberOfDays)
        {
            // The default constructor reads the configured connection string first, and the next
            // line then replaces it with the argument.
            Cmd_proc_GetLicenseViolations cmd = new Cmd_proc_GetLicenseViolations();
            cmd.ConnectionString = connectionString;
            // Assigning through the property always raises the set flag, so even SqlInt32.Null is
            // sent as NULL and the procedure default is not used.
            cmd.PIn_numberOfDays = numberOfDays;
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Static method ExecuteDataSet for stored procedure  [proc_GetLicenseViolations]  which returns a dataset as output
        /// </summary>
        public static DataSet ExecuteDataSet(string connectionString, SqlInt32 numberOfDays)
        {
            Cmd_proc_GetLicenseViolations cmd = new Cmd_proc_GetLicenseViolations();
            cmd.ConnectionString = connectionString;
            cmd.PIn_numberOfDays = numberOfDays;
            return cmd.ExecuteDataSet();
        }
        
        /// <summary>
        /// Static method Execute for stored procedure  [proc_GetLicenseViolations] which returns the value as a collection.
        /// </summary>
        public static Cmd_proc_GetLicenseViolationsRowCollection Execute(string connectionString, SqlInt32 numberOfDays)
        {
            Cmd_proc_GetLicenseViolations cmd = new Cmd_proc_GetLicenseViolations();
            cmd.ConnectionString = connectionString;
            cmd.PIn_numberOfDays = numberOfDays;
            return cmd.Execute();
        }
        #endregion Public Static (Shared in VB.Net) Methods
    }

    /// <summary>
    /// Command to insert and update license violations via proc_InsertUpdateLicenseViolation
    /// </summary>
    public class Cmd_proc_InsertUpdateLicenseViolation
    {
        #region Private Variables

        /// <summary>
        /// Store return value of stored procedure.
        /// </summary>
        protected int _returnValue = 0;

        /// <summary>
        /// Constructor to create with default connectionstring defined in config.
        /// </summary>
        public Cmd_proc_InsertUpdateLicenseViolation()
            : this(ConnectionUtilty.GetConnectionString())
        {
        }

        /// <summary>
        /// Connection string to open database connection
        /// </summary>
        protected string _connectionString = string.Empty;

        /// <summary>
        /// Variable to hold information about records affected.
        /// </summary>
        protected int _recordsAffected = -1;

        /// <summary>
        /// Flag to indicate if parameter ViolationType is specified for use
        /// </summary>
        protected bool _violationTypeSet = false;

        /// <summary>
        /// Store input parameter ViolationType
        /// </summary>
        protected SqlInt32 _violationType = SqlInt32.Null;

        /// <summary>
        /// Flag to indicate if parameter FKEmployee is specified for use
        /// </summary>
        protected bool _fKEmployeeSet = false;

        /// <summary>
        /// Store input parameter FKEmployee
        /// </summary>
        protected SqlGuid _fKEmployee = SqlGuid.Null;

        #endregion Private Variables

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public Cmd_proc_InsertUpdateLicenseViolation(string connectionString)
        {
            // Store connection string
            ConnectionString = connectionString;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Read/Write property to access ConnectionString
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        /// <summary>
        /// Read property to access return value of stored procedure.
        /// </summary>
        public int ReturnValue
        {
            get { return _returnValue; }
        }

        /// <summary>
        /// Read property to access records affected.
        /// </summary>
        public int RecordsAffected
        {
            get { return _recordsAffected; }
        }

        /// <summary>
        /// Read/Write property to access input parameter ViolationType
        /// </summary>
        public SqlInt32 PIn_ViolationType
        {
            get { return _violationType; }
            set
            {
                _violationType = value;
                _violationTypeSet = true;
            }
        }

        /// <summary>
        /// Read/Write property to access input parameter FKEmployee
        /// </summary>
        public SqlGuid PIn_FKEmployee
        {
            get { return _fKEmployee; }
            set
            {
                _fKEmployee = value;
                _fKEmployeeSet = true;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Execute method for insert and update of a license violation via proc_InsertUpdateLicenseViolation
        /// </summary>
        public virtual void Execute()
        {
            SqlCommand _command = new SqlCommand();
            SqlConnection _connection = new SqlConnection(this.ConnectionString);
            try
            {
                // Setting up the stored procedure name and its parameters.
                _command.Connection = _connection;
                _command.CommandText = "[dbo].[proc_InsertUpdateLicenseViolation]";
                _command.CommandType = CommandType.StoredProcedure;

                SqlParameter _returnParameter = _command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                _returnParameter.Direction = ParameterDirection.ReturnValue;

                SqlParameter _inParam_ViolationType = _command.Parameters.Add("@ViolationType", SqlDbType.Int);
                _inParam_ViolationType.Direction = ParameterDirection.Input;
                // The same rule applies as for @numberOfDays: an untouched Null leaves Value null
                // so the parameter is omitted, while an assigned value, including Null, is sent.
                if (_violationTypeSet || !PIn_ViolationType.IsNull)
                {
                    _inParam_ViolationType.Value = PIn_ViolationType;
                }
                SqlParameter _inParam_FKEmployee = _command.Parameters.Add("@FKEmployee", SqlDbType.UniqueIdentifier);
                _inParam_FKEmployee.Direction = ParameterDirection.Input;
                // The Guid is sent as uniqueidentifier; SqlGuid.Null assigned through the property
                // becomes SQL NULL.
                if (_fKEmployeeSet || !PIn_FKEmployee.IsNull)
                {
                    _inParam_FKEmployee.Value = PIn_FKEmployee;
                }

                _connection.Open();

                // Executing the stored procedure.
                _recordsAffected = _command.ExecuteNonQuery();
                // Get return value
                if (_returnParameter.Value != null && _returnParameter.Value != System.DBNull.Value)
                {
                    // The cast is valid because the parameter was declared SqlDbType.Int; the null
                    // checks keep ReturnValue at 0 when nothing came back.
                    _returnValue = (int)_returnParameter.Value;
                }
            }
            finally
            {
                // Close connection and dispose
                if (_connection.State == System.Data.ConnectionState.Open)
                    _connection.Close();
                _connection.Dispose();
                _command.Dispose();
            }
        }

        #endregion Public Methods

        #region Public Static (Shared in VB.Net) Methods
        /// <summary>
        /// Static method Execute for insert and update of a license violation via proc_InsertUpdateLicenseViolation
        /// </summary>
        public static void Execute(string connectionString, SqlInt32 violationType, SqlGuid fKEmployee)
        {
            Cmd_proc_InsertUpdateLicenseViolation cmd = new Cmd_proc_InsertUpdateLicenseViolation();
            cmd.ConnectionString = connectionString;
            // Both inputs always go through the setters, so both are always sent, and Null values
            // reach the procedure as NULL.
            cmd.PIn_ViolationType = violationType;
            cmd.PIn_FKEmployee = fKEmployee;
            cmd.Execute();
        }

        #endregion Public Static (Shared in VB.Net) Methods
    }
}
