/*
 * Sends one interaction row (id, start and end times, and three text fields) to
 * [dbo].[proc_InsertUpdateInteractionFacts], or renders it as text. Constructors call Init to set
 * defaults, callers set the properties, and Execute binds them by name, runs the procedure, and
 * stores the row count and return value. Empty text fields are sent as DBNull, while timestamps
 * are sent unchanged. ToString builds an exec statement and ToBulkInsertRow builds
 * "name:;:;value|" pairs. MakeSafe cleans CallerID in the static Execute and in both text
 * renderings.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Globalization;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
    /// <summary>
    /// Executes the [proc_InsertUpdateInteractionFacts] command.
    /// </summary>
    public class Cmd_proc_InsertUpdateInteractionFacts
    {
        #region private data members

        /// <summary>
        /// Passed to SqlConnection by Execute; it is empty until set.
        /// </summary>
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays -1 until Execute finishes, then holds the ExecuteNonQuery count.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Stays 0 unless the procedure returns a non-DBNull status.
        /// </summary>
        protected int _returnValue;
        #endregion

        #region public properties
        public SqlGuid InteractionID { get; set; }

        public SqlDateTime StartTime { get; set; }

        public SqlDateTime EndTime { get; set; }

        /// <summary>
        /// DNIS, ANI and CallerID are sent as DBNull by Execute when their text is empty.
        /// </summary>
        public SqlString DNIS { get; set; }

        public SqlString ANI { get; set; }

        public SqlString CallerID { get; set; }

        #endregion

        #region constructors

        public Cmd_proc_InsertUpdateInteractionFacts()
        {
            // Init leaves ConnectionString empty, so it must be set before Execute.
            Init();
        }
        public Cmd_proc_InsertUpdateInteractionFacts(String connectionString)
        {
            Init();
            ConnectionString = connectionString;
        }
        #endregion

        #region helper functions

        /// <summary>
        /// The MinValue timestamps set here are not treated as "not set" anywhere in this class;
        /// Execute sends them as real dates.
        /// </summary>
        private void Init()
        {
            this.InteractionID = Guid.Empty;
            this.StartTime = SqlDateTime.MinValue;
            this.EndTime = SqlDateTime.MinValue;
            this.DNIS = string.Empty;
            this.ANI = string.Empty;
            this.CallerID = string.Empty;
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
            SqlCommand com = new SqlCommand();
            SqlConnection conn = new SqlConnection(this.ConnectionString);
            try
            {
                // initialize the command object
                com.Connection = conn;
                // With CommandType.StoredProcedure, parameters bind by name to this procedure.
                com.CommandText = "[dbo].[proc_InsertUpdateInteractionFacts]";
                com.CommandType = CommandType.StoredProcedure;

                // Add Parameters to Command Parameters collection
                SqlParameter param = com.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                param.Direction = ParameterDirection.ReturnValue;

                param = com.Parameters.Add("@InteractionID", SqlDbType.UniqueIdentifier);
                param.Direction = ParameterDirection.Input;
                param.Value = this.InteractionID;

                param = com.Parameters.Add("@StartTime", SqlDbType.DateTime);
                param.Direction = ParameterDirection.Input;
                // Sent without a MinValue check, so a default StartTime reaches the procedure as
                // that date rather than NULL.
                param.Value = this.StartTime;

                param = com.Parameters.Add("@EndTime", SqlDbType.DateTime);
                param.Direction = ParameterDirection.Input;
                param.Value = this.EndTime;

                param = com.Parameters.Add("@DNIS", SqlDbType.NVarChar);
                param.Direction = ParameterDirection.Input;
                // Empty text goes as DBNull. A SqlString.Null prints as "Null" and takes the
                // second branch, but it is a null value, so it is still sent as NULL.
                param.Value = string.IsNullOrEmpty(this.DNIS.ToString()) ? System.DBNull.Value : (object)this.DNIS;

                param = com.Parameters.Add("@ANI", SqlDbType.NVarChar);
                param.Direction = ParameterDirection.Input;
                param.Value = string.IsNullOrEmpty(this.ANI.ToString()) ? System.DBNull.Value : (object)this.ANI;

                param = com.Parameters.Add("@CallerID", SqlDbType.NVarChar);
                param.Direction = ParameterDirection.Input;
                param.Value = string.IsNullOrEmpty(this.CallerID.ToString()) ? System.DBNull.Value : (object)this.CallerID;

                // execute the command
                conn.Open();
                // The connection is opened only after all parameters are bound; the return status
                // is then copied if one was sent.
                this._recordsAffected = com.ExecuteNonQuery();

                // retreive the result, if an output parameter, return value, or recordset was used
                if ((param = com.Parameters["@RETURN_VALUE"]) != null && param.Value != DBNull.Value)
                    this._returnValue = (int)param.Value;
            }
            finally
            {
                // Close runs only on a connection that actually opened; Dispose runs in every
                // case.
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
            // "set dateformat mdy" makes the server read the MM/dd/yyyy literals month first.
            StringBuilder sb = new StringBuilder("set dateformat mdy;");
            sb.Append("exec [dbo].[proc_InsertUpdateInteractionFacts]");

            DateTime test = this.StartTime.Value;

            sb.Append(string.Format(" '{0}',", this.InteractionID));
            // Dates are formatted with the invariant culture, for example '12/31/2020 23:59:59'.
            sb.Append(string.Format(" '{0}',", this.StartTime.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
            sb.Append(string.Format(" '{0}',", this.EndTime.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));

            // DNIS and ANI double their single quotes, while CallerID goes through MakeSafe, which
            // removes them instead.
            if (this.DNIS.IsNull)
                sb.Append(" null, ");
            else
                sb.Append(string.Format(" '{0}',", this.DNIS.Value.Replace("'", "''")));

            if (this.ANI.IsNull)
                sb.Append(" null, ");
            else
                sb.Append(string.Format(" '{0}',", this.ANI.Value.Replace("'", "''")));

            // CallerID is the last argument, so it has no trailing comma.
            if (this.CallerID.IsNull)
                sb.Append(" null ");
            else
                sb.Append(string.Format(" '{0}'", MakeSafe(this.CallerID)));

            return sb.ToString();
        }

        /// <summary>
        /// Unlike the customer-facts row, every field here, including the last, ends with "|". For
        /// example: "InteractionID:;:;&lt;guid&gt;|StartTime:;:;12/31/2020
        /// 23:59:59|EndTime:;:;...|DNIS:;:;|ANI:;:;|CallerID:;:;|".
        /// </summary>
        public string ToBulkInsertRow()
        {
            StringBuilder sb = new StringBuilder();
            DateTime test = this.StartTime.Value;

            sb.Append(string.Format("InteractionID:;:;{0}|", this.InteractionID));
            sb.Append(string.Format("StartTime:;:;{0}|", this.StartTime.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
            sb.Append(string.Format("EndTime:;:;{0}|", this.EndTime.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));

            // A null or empty value gives an empty field rather than "Null".
            if (this.DNIS.IsNull || this.DNIS.Value.ToString() == string.Empty)
                sb.Append("DNIS:;:;|");
            else
                sb.Append(string.Format("DNIS:;:;{0}|", this.DNIS));

            if (this.ANI.IsNull || this.ANI.Value.ToString() == string.Empty)
                sb.Append("ANI:;:;|");
            else
                sb.Append(string.Format("ANI:;:;{0}|", this.ANI));

            // MakeSafe removes quotes and commas, so CallerID text is written without them.
            if (this.CallerID.IsNull || this.CallerID.Value.ToString() == string.Empty)
                sb.Append("CallerID:;:;|");
            else
                sb.Append(string.Format("CallerID:;:;{0}|", MakeSafe(this.CallerID)));

            return sb.ToString();
        }

        /// <summary>
        /// Overload that populates the database command prior to execution.
        /// </summary>
        /// <param name="connectionString">The connection string to be used if it differs from the default.</param>
        /// <param name="interactionID">The interaction ID.</param>
        /// <param name="startTime">The start time.</param>
        /// <param name="endTime">The end time.</param>
        /// <param name="dNIS">The D nis.</param>
        /// <param name="aNI">The A ni.</param>
        /// <param name="callerID">The caller ID.</param>
        public static void Execute(
              string connectionString
            , SqlGuid interactionID
            , SqlDateTime startTime
            , SqlDateTime endTime
            , SqlString dNIS
            , SqlString aNI
            , SqlString callerID)
        {
            // The static overload passes a null callerID on as null; other values go
            // through MakeSafe.
            Cmd_proc_InsertUpdateInteractionFacts command = new Cmd_proc_InsertUpdateInteractionFacts
            {
                ConnectionString = connectionString,
                InteractionID = interactionID,
                StartTime = startTime,
                EndTime = endTime,
                DNIS = dNIS,
                ANI = aNI,
                CallerID = callerID.IsNull ? callerID : MakeSafe(callerID)
            };
            // Runs the procedure; the temporary instance's ReturnValue and RecordsAffected are not
            // returned to the caller.
            command.Execute();
        }

        /// <summary>
        /// Returns null or empty input unchanged and otherwise removes single quotes and turns
        /// commas into spaces; for example, "O'Hara,Pat" becomes "OHara Pat". Reading Value on a
        /// null SqlString throws, so every caller checks IsNull first.
        /// </summary>
        private static SqlString MakeSafe(SqlString fieldValue)
        {
            if (String.IsNullOrEmpty(fieldValue.Value))
            { return fieldValue; }
            else
            { return fieldValue.Value.Replace("'", "").Replace(",", " "); }
        }

        #endregion
        
    } // End of Class

} // Namespace
