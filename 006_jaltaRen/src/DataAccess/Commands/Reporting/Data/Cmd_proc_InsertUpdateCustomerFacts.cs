/*
 * Holds the values for one customer-facts row and either sends them to the stored procedure
 * [dbo].[proc_InsertUpdateCustomerFacts] or renders them as text. Both constructors call Init, so
 * every property starts at a default: an empty guid, zero counts, false, and SqlDateTime.MinValue
 * timestamps. Callers then set the properties and call Execute, which binds each property to a
 * parameter of the same name, runs the procedure, and keeps the row count and return value.
 * ToString renders an exec statement with literal values, and ToBulkInsertRow renders
 * "name:;:;value" pairs joined by "|". The static Execute fills a new instance from its arguments
 * and runs it in one call.
 */
using System;
using System.Globalization;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
    /// <summary>
    /// Executes the [proc_InsertUpdateCustomerFacts] command.
    /// </summary>
    public class Cmd_proc_InsertUpdateCustomerFacts
    {
        #region private data members
        /// <summary>
        /// Passed to SqlConnection by Execute; it stays empty unless set through the constructor
        /// overload or ConnectionString, so the default constructor needs ConnectionString set
        /// before Execute.
        /// </summary>
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays -1 until Execute finishes, then holds the count from ExecuteNonQuery.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Stays 0 unless Execute reads a return parameter that is not DBNull.
        /// </summary>
        protected int _returnValue;

        /// <summary>
        /// Text that CallerNumber reports whenever the stored number is null or empty.
        /// </summary>
        private const string c_CallerNumberUnknown = "Private number";
        /// <summary>
        /// Backing text for CallerNumber; null and empty are treated alike by the getter.
        /// </summary>
        protected string _CallerNumber = string.Empty;

        #endregion

        #region public properties

        public SqlGuid InteractionKey { get; set; }

        /// <summary>
        /// The getter never yields SqlString.Null; for example, the empty string set by Init reads
        /// back as "Private number". That placeholder is therefore what Execute, ToString and
        /// ToBulkInsertRow see when no number was given.
        /// </summary>
        public SqlString CallerNumber
        {
            get
            {
                return string.IsNullOrEmpty(this._CallerNumber) ? c_CallerNumberUnknown : this._CallerNumber;
            }
            set
            {
                // The value is kept as plain text, so a SqlString null is kept as a null string
                // and reads back as the "Private number" text.
                this._CallerNumber = value.IsNull ? null : value.Value;
            }
        }

        public SqlBoolean IsInternal { get; set; }

        public SqlInt32 HoldDuration { get; set; }

        public SqlInt32 HoldCount { get; set; }

        /// <summary>
        /// SqlDateTime.MinValue on any of the four timestamps means "not set": Execute sends it as
        /// DBNull, and ToBulkInsertRow writes an empty value for it.
        /// </summary>
        public SqlDateTime OfferedTimeStamp { get; set; }

        public SqlDateTime AnsweredTimeStamp { get; set; }

        public SqlDateTime CompletedTimeStamp { get; set; }

        public SqlDateTime HangUpTimeStamp { get; set; }

        public SqlInt32 DateKey { get; set; }

        public SqlInt32 TimeKey { get; set; }

        #endregion

        #region constructors

        public Cmd_proc_InsertUpdateCustomerFacts()
        {
            // Init runs before anything else, so all properties hold their defaults even when the
            // caller sets none.
            Init();
        }

        public Cmd_proc_InsertUpdateCustomerFacts(String connectionString)
        {
            Init();
            // Stored after Init; Init does not touch the connection string.
            ConnectionString = connectionString;
        }
        #endregion

        #region helper functions
        /// <summary>
        /// Each default converts implicitly from a non-null Guid, string, bool or int, so a fresh
        /// instance has no null Sql values and the IsNull branches in ToString are not taken for
        /// it.
        /// </summary>
        private void Init()
        {
            this.InteractionKey = Guid.Empty;
            // Goes through the CallerNumber setter, storing empty text that the getter turns into
            // the placeholder.
            this.CallerNumber = string.Empty;
            this.IsInternal = false;
            this.HoldDuration = 0;
            this.HoldCount = 0;
            // MinValue is the "not set" marker that Execute and ToBulkInsertRow look for.
            this.OfferedTimeStamp = SqlDateTime.MinValue;
            this.AnsweredTimeStamp = SqlDateTime.MinValue;
            this.CompletedTimeStamp = SqlDateTime.MinValue;
            this.HangUpTimeStamp = SqlDateTime.MinValue;
            this.DateKey = 0;
            this.TimeKey = 0;
        }

        /// <summary>
        /// Gets or sets the database connection string used to connect to the database.
        /// </summary>
        public string ConnectionString
        {
            get { return this._connectionString; }
            set { this._connectionString = value; }
        }

        /// <summary>
        /// Gets the value returned from the stored procedure.
        /// </summary>
        public int ReturnValue { get { return this._returnValue; } }

        /// <summary>
        /// Gets the number of rows affected.
        /// </summary>
        /// <value>The records affected.</value>
        public int RecordsAffected { get { return this._recordsAffected; } }

        /// <summary>
        /// Populates the command object parameters and executes the command opening and
        /// closing the database as required.
        /// </summary>
        public virtual void Execute()
        {
            // Both objects are created before the try, so the finally block can dispose them
            // whether the call succeeds or throws.
            SqlCommand com = new SqlCommand();
            SqlConnection conn = new SqlConnection(this.ConnectionString);
            try
            {
                // initialize the command object
                com.Connection = conn;
                // CommandType.StoredProcedure below makes this the procedure name, and the
                // parameters then bind by name rather than by position.
                com.CommandText = "[dbo].[proc_InsertUpdateCustomerFacts]";
                com.CommandType = CommandType.StoredProcedure;

                // Add Parameters to Command Parameters collection
                SqlParameter param = com.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                // ReturnValue direction receives the procedure's RETURN status, which is read
                // after ExecuteNonQuery.
                param.Direction = ParameterDirection.ReturnValue;

                param = com.Parameters.Add("@InteractionKey", SqlDbType.UniqueIdentifier);
                param.Direction = ParameterDirection.Input;
                param.Value = this.InteractionKey;

                param = com.Parameters.Add("@CallerNumber", SqlDbType.NVarChar);
                param.Direction = ParameterDirection.Input;
                // The getter substitutes the placeholder for an empty number, so this parameter is
                // never sent as NULL.
                param.Value = this.CallerNumber;

                param = com.Parameters.Add("@IsInternal", SqlDbType.Bit);
                param.Direction = ParameterDirection.Input;
                param.Value = this.IsInternal;

                param = com.Parameters.Add("@HoldDuration", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                param.Value = this.HoldDuration;

                param = com.Parameters.Add("@HoldCount", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                param.Value = this.HoldCount;

                param = com.Parameters.Add("@OfferedTimeStamp", SqlDbType.DateTime);
                param.Direction = ParameterDirection.Input;
                // Example: a timestamp left at the Init default of MinValue is sent as DBNull. If
                // the timestamp is SqlDateTime.Null, the comparison is a null SqlBoolean, which
                // counts as false, so the null SqlDateTime itself is passed.
                param.Value = this.OfferedTimeStamp == SqlDateTime.MinValue ? DBNull.Value : (object)this.OfferedTimeStamp;

                param = com.Parameters.Add("@AnsweredTimeStamp", SqlDbType.DateTime);
                param.Direction = ParameterDirection.Input;
                param.Value = this.AnsweredTimeStamp == SqlDateTime.MinValue ? DBNull.Value : (object)this.AnsweredTimeStamp;

                param = com.Parameters.Add("@CompletedTimeStamp", SqlDbType.DateTime);
                param.Direction = ParameterDirection.Input;
                param.Value = this.CompletedTimeStamp == SqlDateTime.MinValue ? DBNull.Value : (object)this.CompletedTimeStamp;

                param = com.Parameters.Add("@HangUpTimeStamp", SqlDbType.DateTime);
                param.Direction = ParameterDirection.Input;
                param.Value = this.HangUpTimeStamp == SqlDateTime.MinValue ? DBNull.Value : (object)this.HangUpTimeStamp;

                param = com.Parameters.Add("@DateKey", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                param.Value = this.DateKey;

                param = com.Parameters.Add("@TimeKey", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                param.Value = this.TimeKey;

                // execute the command
                conn.Open();
                // The connection is opened only now, after all parameters are bound, so it is held
                // just for the call. The return value is then copied into _returnValue only when
                // the server supplied one.
                this._recordsAffected = com.ExecuteNonQuery();

                // retreive the result, if an output parameter, return value, or recordset was used
                if ((param = com.Parameters["@RETURN_VALUE"]) != null && param.Value != DBNull.Value)
                    this._returnValue = (int)param.Value;
            }
            finally
            {
                // Close runs only on an open connection, for example not when Open failed; Dispose
                // follows in every case.
                if (conn.State == ConnectionState.Open)
                    conn.Close();
                conn.Dispose();
                com.Dispose();
            }
        }

        /// <summary>
        /// Overrides the ToString method to return data concerning the command object state.
        /// </summary>
        public override string ToString()
        {
            // Builds a readable exec call. "set dateformat mdy" makes the server read the
            // MM/dd/yyyy literals below month first, so 03/04/2021 means March 4.
            StringBuilder sb = new StringBuilder("set dateformat mdy;");
            sb.Append("exec [dbo].[proc_InsertUpdateCustomerFacts]");

            // The guid is quoted as a string literal, for example
            // '00000000-0000-0000-0000-000000000000' for the Init default.
            sb.Append(string.Format(" '{0}',", this.InteractionKey));
            // The getter never returns null, so Value is safe here; single quotes are doubled,
            // turning O'Neil into 'O''Neil'.
            sb.Append(string.Format(" '{0}',", this.CallerNumber.Value.Replace("'", "''")));
            // Each nullable value writes "null" when null, or else its formatted value and a
            // comma; only text and dates are quoted.
            if (this.IsInternal.IsNull)
                sb.Append(" null, ");
            else
                sb.Append(string.Format(" {0},", this.IsInternal));

            if (this.HoldDuration.IsNull)
                sb.Append(" null, ");
            else
                sb.Append(string.Format(" {0},", this.HoldDuration));

            if (this.HoldCount.IsNull)
                sb.Append(" null, ");
            else
                sb.Append(string.Format(" {0},", this.HoldCount));

            // Unlike Execute, a MinValue timestamp is written here as its date rather than null,
            // formatted with the invariant culture, for example '03/04/2021 14:05:09'.
            if (this.OfferedTimeStamp.IsNull)
                sb.Append(" null, ");
            else
                sb.Append(string.Format(" '{0}',", this.OfferedTimeStamp.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));

            if (this.AnsweredTimeStamp.IsNull)
                sb.Append(" null, ");
            else
                sb.Append(string.Format(" '{0}',", this.AnsweredTimeStamp.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));

            if (this.CompletedTimeStamp.IsNull)
                sb.Append(" null, ");
            else
                sb.Append(string.Format(" '{0}',", this.CompletedTimeStamp.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));

            if (this.HangUpTimeStamp.IsNull)
                sb.Append(" null, ");
            else
                sb.Append(string.Format(" '{0}',", this.HangUpTimeStamp.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));

            if (this.DateKey.IsNull)
                sb.Append(" null, ");
            else
                sb.Append(string.Format(" {0},", this.DateKey));

            // The last argument has no trailing comma, so the statement ends cleanly.
            if (this.TimeKey.IsNull)
                sb.Append(" null");
            else
                sb.Append(string.Format(" {0}", this.TimeKey));

            return sb.ToString();
        }

        /// <summary>
        /// Produces fields as "Name:;:;value" separated by "|", with no "|" after TimeKey. For
        /// example, a fresh instance starts
        /// "InteractionKey:;:;00000000-0000-0000-0000-000000000000|CallerNumber:;:;Private
        /// number|IsInternal:;:;False|HoldDuration:;:;0|".
        /// </summary>
        public string ToBulkInsertRow()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("InteractionKey:;:;{0}|", this.InteractionKey));
            // The getter's placeholder means this field is never empty.
            sb.Append(string.Format("CallerNumber:;:;{0}|", this.CallerNumber.ToString()));
            if (this.IsInternal.IsNull || this.IsInternal.Value.ToString() == string.Empty)
                sb.Append("IsInternal:;:;|");
            else
                sb.Append(string.Format("IsInternal:;:;{0}|", this.IsInternal));

            // Counts are written without a null check, so a SqlInt32.Null prints as the text
            // "Null".
            sb.Append(string.Format("HoldDuration:;:;{0}|", this.HoldDuration));
            sb.Append(string.Format("HoldCount:;:;{0}|", this.HoldCount));

            // The || chain checks IsNull first, so Value is never read on a null timestamp; a null
            // or MinValue timestamp gives the empty form "OfferedTimeStamp:;:;|".
            if (this.OfferedTimeStamp.IsNull || this.OfferedTimeStamp.Value == SqlDateTime.MinValue || this.OfferedTimeStamp.Value.ToString() == string.Empty)
                sb.Append("OfferedTimeStamp:;:;|");
            else
                sb.Append(string.Format("OfferedTimeStamp:;:;{0}|", this.OfferedTimeStamp.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));

            if (this.AnsweredTimeStamp.IsNull || this.AnsweredTimeStamp.Value == SqlDateTime.MinValue || this.AnsweredTimeStamp.Value.ToString() == string.Empty)
                sb.Append("AnsweredTimeStamp:;:;|");
            else
                sb.Append(string.Format("AnsweredTimeStamp:;:;{0}|", this.AnsweredTimeStamp.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));

            if (this.CompletedTimeStamp.IsNull || this.CompletedTimeStamp.Value == SqlDateTime.MinValue || this.CompletedTimeStamp.Value.ToString() == string.Empty)
                sb.Append("CompletedTimeStamp:;:;|");
            else
                sb.Append(string.Format("CompletedTimeStamp:;:;{0}|", this.CompletedTimeStamp.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));

            if (this.HangUpTimeStamp.IsNull || this.HangUpTimeStamp.Value == SqlDateTime.MinValue || this.HangUpTimeStamp.Value.ToString() == string.Empty)
                sb.Append("HangUpTimeStamp:;:;|");
            else
                sb.Append(string.Format("HangUpTimeStamp:;:;{0}|", this.HangUpTimeStamp.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));

            // Keys are written as is; a null key prints as "Null", just as the counts do.
            sb.Append(string.Format("DateKey:;:;{0}|", this.DateKey));
            sb.Append(string.Format("TimeKey:;:;{0}", this.TimeKey));

            return sb.ToString();
        }

        /// <summary>
        /// Overload that populates the database command prior to execution.
        /// </summary>
        /// <param name="connectionString">The connection string to be used if it differs from the default.</param>
        /// <param name="_InteractionKey">_ interaction key.</param>
        /// <param name="_CallerNumber">_ caller number.</param>
        /// <param name="_IsInternal">_ is internal.</param>
        /// <param name="_HoldDuration">Duration of the _ hold.</param>
        /// <param name="_HoldCount">_ hold count.</param>
        /// <param name="_OfferedTimeStamp">_ offered time stamp.</param>
        /// <param name="_AnsweredTimeStamp">_ answered time stamp.</param>
        /// <param name="_CompletedTimeStamp">_ completed time stamp.</param>
        /// <param name="_HangUpTimeStamp">_ hang up time stamp.</param>
        /// <param name="_DateKey">The _ date key.</param>
        /// <param name="_TimeKey">The _ time key.</param>
        public static void Execute(
              string connectionString
            , SqlGuid _InteractionKey
            , SqlString _CallerNumber
            , SqlBoolean _IsInternal
            , SqlInt32 _HoldDuration
            , SqlInt32 _HoldCount
            , SqlDateTime _OfferedTimeStamp
            , SqlDateTime _AnsweredTimeStamp
            , SqlDateTime _CompletedTimeStamp
            , SqlDateTime _HangUpTimeStamp
            , SqlInt32 _DateKey
            , SqlInt32 _TimeKey)
        {
            // The object initializer runs after the default constructor's Init, so each argument
            // replaces its default. CallerNumber still goes through its setter, so a null or empty
            // argument becomes the placeholder.
            Cmd_proc_InsertUpdateCustomerFacts command = new Cmd_proc_InsertUpdateCustomerFacts
            {
                ConnectionString = connectionString,
                InteractionKey = _InteractionKey,
                CallerNumber = _CallerNumber,
                IsInternal = _IsInternal,
                HoldDuration = _HoldDuration,
                HoldCount = _HoldCount,
                OfferedTimeStamp = _OfferedTimeStamp,
                AnsweredTimeStamp = _AnsweredTimeStamp,
                CompletedTimeStamp = _CompletedTimeStamp,
                HangUpTimeStamp = _HangUpTimeStamp,
                DateKey = _DateKey,
                TimeKey = _TimeKey
            };
            // Runs the procedure; the instance's ReturnValue and RecordsAffected are not returned
            // to the caller.
            command.Execute();
        }

        #endregion

    } // End of Class

} // Namespace
