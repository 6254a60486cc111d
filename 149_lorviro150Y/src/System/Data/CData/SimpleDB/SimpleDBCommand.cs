using System;
using System.Data;
using System.Data.Common;
using lorviro150Y;

namespace System.Data.CData.SimpleDB {

    using ComponentModel;
    using Collections;
    using System.Collections.Generic;
	
	  
    /// <summary><para>Represents a Transact-SQL statement or stored procedure to execute against a SimpleDB database.</para></summary>
    ///
    [System.ComponentModel.Designer("System.Data.CData.SimpleDB.SimpleDBCommandDesigner, System.Data.CData.SimpleDB.Designer, Version=15.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]
    public class SimpleDBCommand : System.Data.Common.DbCommand, IDbCommand, IDisposable, ICloneable    {
      
      private SimpleDBConnection providersimpledbConnection;
		  internal lorviro150Y.SA commandObj;
		  [System.ComponentModel.Editor(typeof(AboutSimpleDBConnectionTypeEditor), typeof(System.Drawing.Design.UITypeEditor)), System.ComponentModel.ParenthesizePropertyName(true), DefaultValue("CData ADO.NET Provider for SimpleDB 2015 - www.cdata.example"), Description("Information about the component. Click to visit the product web page.")]
		  public string About {
			  get { return "CData ADO.NET Provider for SimpleDB 2015 [Build 5702]"; } set { } }
        public SimpleDBCommand() : this(null, null) {
		}
        
        public SimpleDBCommand(string commandText) : this(commandText, null) {
		}
        
        /// <summary>
        /// Copies every setting, and clones each parameter so the new command does not share
        /// parameter objects with the source.
        /// </summary>
        public SimpleDBCommand(SimpleDBCommand cmd) : this(cmd.CommandText, cmd.Connection) {
            CommandTimeout = cmd.CommandTimeout;
            CommandType = cmd.CommandType;
            DesignTimeVisible = cmd.DesignTimeVisible;
            Transaction = cmd.Transaction;
            UpdatedRowSource = cmd.UpdatedRowSource;
            foreach(SimpleDBParameter param in cmd.Parameters)
                Parameters.Add(param.Clone());
        }
      
        internal UpdateRowSource updatedRowSource = UpdateRowSource.None;
        private bool designTimeVisible = true;
        private string commandText = ""; // default value
        private SimpleDBTransaction transaction = null;
        private SimpleDBParameterCollection parameters = new SimpleDBParameterCollection();
        private YJ context = null;
        private Gx[] statements = null;

        public SimpleDBCommand(string commandText, SimpleDBConnection providersimpledbConnection)
            : base() {
            CreateSpecificCommand();
            Connection = providersimpledbConnection;
            CommandText = commandText;
        }
        
        #region // Command Properties
        /// <summary>
        /// <para>Gets or sets the text command to run against the data source.</para></summary>
        ///
        public override string CommandText {
            get { return commandText; }
            // A null text is stored as an empty string, so the getter never returns null; clearing
            // statements forces a fresh parse for the new text.
            set { commandText = value ?? ""; statements = null; }
        }

        protected override DbConnection DbConnection {
        	get { return providersimpledbConnection; }
        	set { providersimpledbConnection = (SimpleDBConnection) value;  UpdateConnection();}
        }
        /// <summary>
        /// <para>Gets or sets the <see cref='SimpleDBConnection'/> used by this instance of the <see cref='SimpleDBCommand'/>.</para></summary>
        ///
        public new SimpleDBConnection Connection {
            get { return providersimpledbConnection; }
            set { providersimpledbConnection = value;  UpdateConnection();}
        }

        /// <summary>
        /// <para> Gets or sets the wait time before terminating
        ///    the attempt to execute a command and generating an error.</para></summary>
        ///
        public override int CommandTimeout {
            get { return commandObj.h(); }
            set { commandObj.b(value); }
        }

        /// <summary>
        /// <para>Gets or sets a value indicating how the <see cref='CommandText'/> property is to be interpreted.</para></summary>
        ///
        public override CommandType CommandType {
            get { return ToCommandType(commandObj.M());  }
            set { commandObj.Q(FromCommandType(value)); }
        }

        /// <summary>
        /// <para>The parameters of the SQL statement or stored procedure.</para></summary>
        ///
        protected override DbParameterCollection DbParameterCollection {
        	get { return Parameters; }
        }

        public new SimpleDBParameterCollection Parameters {
        	get { return parameters; }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignOnly(true), DefaultValue(true)]
        public override bool DesignTimeVisible {
            get { return designTimeVisible; }
            set { designTimeVisible = value; }
        }

        /// <summary>
        /// <para>Gets or sets the <see cref='SimpleDBTransaction'/>
        /// within which the <see cref='SimpleDBCommand'/> executes.</para></summary>
        ///
        protected override DbTransaction DbTransaction {
            get { return Transaction; }
        	set { Transaction = (SimpleDBTransaction) value; }
        }

        public new SimpleDBTransaction Transaction {
            get { return transaction; }
        	set { transaction = value; }
        }

        public override UpdateRowSource UpdatedRowSource {
            get { return updatedRowSource; }
            set { updatedRowSource =value; }
        }

        public override void Cancel() {
        }

        #endregion


        #region //Create Objects - CreateDBParameter, CreateParameter

        protected override DbParameter CreateDbParameter()
        {
            return new SimpleDBParameter();
        }

        /// <summary>
        /// <para>Creates a new instance of a <see cref='SimpleDBParameter'/> object.</para></summary>
        ///
        public new SimpleDBParameter CreateParameter() {
	        return new SimpleDBParameter();
        }
        #endregion

        #region //Statement Execution - ExecuteNonQuery, ExecuteScalar, ExecuteReader
        public override int ExecuteNonQuery() {
            // Row count comes from the reader, so the statement runs through the same path as
            // queries; the reader is closed before returning, which also closes the connection
            // only when the behavior asks for it (never here, since Default is used).
            DbDataReader reader = ExecuteDbDataReader(CommandBehavior.Default);
            int recordsAffected = reader.RecordsAffected;
            reader.Close();
            return recordsAffected;
        }

        public override object ExecuteScalar() {
            VerifyConnectionPresentAndOpen();
            // Only the first column of the first row is returned; an empty result gives null
            // rather than DBNull.
            using(IDataReader reader = ExecuteReader())
                return reader.Read() ? reader.GetValue(0) : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) {
            return ExecuteDataReader(behavior);
        }

        private SimpleDBDataReader ExecuteDataReader(CommandBehavior behavior) {
            VerifyConnectionPresentAndOpen();
            try{
                SimpleDBDataReader reader = null;
                // Only a CloseConnection request wires the reader's Closed event to close the
                // connection; otherwise a null handler is attached, and closing the reader leaves
                // the connection open.
                EventHandler handleClose = (behavior & CommandBehavior.CloseConnection) != 0 ? OnDataReaderClosed : null;
                // Statements are parsed once and cached; setting CommandText resets the cache to
                // null, so a changed text is parsed again on the next execution.
                EnsureCommand();
                context = new  YJ();
                // Parameters are snapshotted from the collection at execution time, so changes
                // made to Parameters after the reader is returned do not affect it.
                context.wz = commandObj; context.xc = providersimpledbConnection.kp; context.M(DeriveParameters()); context.m = Sq.g(CommandType); context.V = Sq.h(behavior);
                reader = new SimpleDBDataReader(statements,context);
                reader.Closed += handleClose;
                return reader;
            }catch(Exception ex){
              throw StP.y(500,Yx.w("Could not execute the specified command: {0}", ex.Message));
            }
        }

        public new SimpleDBDataReader ExecuteReader() {
            return (SimpleDBDataReader) base.ExecuteReader();
        }

        public new SimpleDBDataReader ExecuteReader(CommandBehavior behavior) {
            return (SimpleDBDataReader) base.ExecuteReader(behavior);
        }

        /// <summary>
        /// <para>Creates a prepared version of the command on an instance of SimpleDB.</para></summary>
        ///
        public override void Prepare() {

        }
        #endregion

// --------------- internal and private methods ---------------------
  public void BuildParameters()
  {
  }

        /// <summary>
        /// <para>Derives SimpleDBParameter objects parameter name,
        /// data type, direction, datatype, size and source column</para></summary>
        ///
        internal void FillDeriveParameters() {
            // In stored procedure mode CommandText holds the procedure name used to look up its
            // parameters.
            string storedProcName = commandText;
            if(String.IsNullOrEmpty(storedProcName))
                throw StP.y(500,Yx.w("{0} property has not been initialized", "CommandText"));

            try {
                // Existing parameters are discarded first, so deriving twice never produces
                // duplicates.
                parameters.Clear();

                DataTable dt = Connection.GetSchema("ProcedureParameters",new string[] {storedProcName});
                //
                // Build a SimpleDBParameter object for each row in the schema table
                foreach(DataRow row in dt.Rows) {
                    // default parameter direction to input
                    ParameterDirection direction = ParameterDirection.Input;

                    // get name and type from the schema table
                    string name = row["ParameterName"] as string;
                    DbType type = Sq.I(row["DataType"] as Type);

                    SimpleDBParameter p = new SimpleDBParameter(name, type);

                    //Gets the type of parameter: IN, OUT, IN OUT
                    string paramDirection = row["Mode"] as string;
                    // A missing or unrecognised mode, including IN, leaves the parameter as Input.
                    if (paramDirection != null) {
                        if (paramDirection.Equals("OUT",StringComparison.InvariantCultureIgnoreCase)) {
                            direction = ParameterDirection.Output;
                        }
                        else if (paramDirection.Equals("INOUT",StringComparison.InvariantCultureIgnoreCase)) {
                            direction = ParameterDirection.InputOutput;
                        }
                    }
                    p.Direction = direction;

                    Parameters.Add(p);
                }
            }
        	catch(Exception ex) {
            	// Any schema lookup failure is rethrown in wrapped form, and the collection may be
            	// left partly filled.
            	throw StP.i(ex);
        	}
        }

        private List<Su> DeriveParameters() {
		List<Su> list = new List<Su>();
                foreach(SimpleDBParameter parameter in Parameters)
                {
                    // DBNull values are passed on as null, and the name is taken without its
                    // prefix.
                    Su mappedParameter = new Su(parameter.GetUnprefixedName(), parameter.Value==DBNull.Value ? null : parameter.Value);
                    // Direction codes: Input maps to 0, InputOutput to 2, and Output plus every
                    // other direction (such as ReturnValue) to 1.
                    switch(parameter.Direction) {
                      case ParameterDirection.Input:
                        mappedParameter.W = 0;
                        break;
                      case ParameterDirection.InputOutput:
                        mappedParameter.W = 2;
                        break;
                      case ParameterDirection.Output:
                      default:
                        mappedParameter.W = 1;
                        break;
                    }
                    mappedParameter.p = Sq.J(parameter.DbType);
                    list.Add(mappedParameter);
                }
                return list;
        }

        /// <summary>
        /// <para>Points the underlying command object at the current connection.</para></summary>
        ///
        private void UpdateConnection() {
        	SD kk = null;
			// With no connection the command object is given null, detaching it from any earlier
			// connection.
			if(providersimpledbConnection != null) kk = providersimpledbConnection.kp;
			commandObj.D(kk);
        }

        // mange interface
        object ICloneable.Clone() {
            return new SimpleDBCommand(this);
        }
        private void CreateSpecificCommand() {
            commandObj = new SA();
		}

		void VerifyConnectionPresentAndOpen() {
            // A command with no connection cannot run at all, while a closed connection is opened
            // here on demand.
            if(Connection == null)
                throw StP.v(240);
            if(Connection.State != ConnectionState.Open)
                Connection.Open();
            Connection.CheckLicense(); // hijack point for all stmts
		}

        /// <summary>
        /// Numeric codes: 1 for Text, 4 for StoredProcedure, 512 for TableDirect; any unknown code
        /// reads back as Text.
        /// </summary>
        private CommandType ToCommandType(int val) {
            switch(val) {
                default:
                case 1:
			       		    return CommandType.Text;
                case 512:
			       		    return CommandType.TableDirect;
                case 4:
			       		    return CommandType.StoredProcedure;
            }
        }

        /// <summary>
        /// The inverse of ToCommandType; every type other than StoredProcedure and TableDirect is
        /// stored as 1 (Text).
        /// </summary>
        private int FromCommandType(CommandType type) {
            switch(type) {
			        case CommandType.StoredProcedure:
                return 4;
			       	case CommandType.TableDirect:
                return 512;
			        default:
                return 1;
            }
		}

		void OnDataReaderClosed(object sender, EventArgs e) {
			if(Connection != null) Connection.Close();
		}

		void EnsureCommand() {
			// A non-null statement array means the current CommandText has already been parsed;
			// CommandText assignment clears it.
			if(statements != null) return;
			// A parse failure is rethrown only when the connection check returns true; otherwise
			// statements stays null and parsing is tried again on the next execution.
			try{ statements = Gx.M(commandText, Smh.x.U("PreserveNameHierarchy")); } catch(Exception ex) {
				//if not open, this will happen on open or exection... either way, just swallow the error for now
				if(providersimpledbConnection.E()) 
					throw ex;
			}
		}
	}
	///<summary>
	///<para>Automatically generates single-table commands used to reconcile changes
	///    made to a <see cref='System.Data.DataSet'/> with the associated SimpleDB database.</para>
	///</summary>
	///
	public class SimpleDBCommandBuilder : DbCommandBuilder {
	public SimpleDBCommandBuilder() : base() {
		// Quote characters come from the connection settings, defaulting to square brackets.
		QuotePrefix = Smh.x.d("IdentifierOpenQuote", "[");
		QuoteSuffix = Smh.x.d("IdentifierCloseQuote", "]");
	}
		public SimpleDBCommandBuilder(SimpleDBDataAdapter dataAdapter) : this()  {
			this.DataAdapter = dataAdapter;
		}

        public static void DeriveParameters(SimpleDBCommand command) {
        	if(command == null)
          	  throw StP.i(new ArgumentNullException("command"));
            command.FillDeriveParameters();
        }

		protected override void ApplyParameterInfo(DbParameter parameter, DataRow dataRow, StatementType statementType, bool whereClause) {
		}

		public override string QuoteIdentifier(string unquoted) {
			// Backslash is escaped first so the backslashes added before the brackets are not
			// doubled; for example a]b becomes [a\]b].
			unquoted = unquoted.Replace("\\", "\\\\").Replace("[", "\\[").Replace("]", "\\]");
			return QuotePrefix + unquoted + QuoteSuffix;
		}

		public override string UnquoteIdentifier(string quoted) {
			if (string.IsNullOrEmpty(quoted)) return quoted;
			// Only text wrapped in the configured quote prefix and suffix is unquoted, and both
			// are dropped. Escapes are reversed with backslash last, so \\[ is read back as \[.
			if (quoted.Length >= QuotePrefix.Length + QuoteSuffix.Length && quoted.StartsWith(QuotePrefix, StringComparison.Ordinal) && quoted.EndsWith(QuoteSuffix, StringComparison.Ordinal)) {
				quoted = quoted.Substring(QuotePrefix.Length, quoted.Length - QuotePrefix.Length - QuoteSuffix.Length);
				quoted = quoted.Replace("\\[", "[").Replace("\\]", "]").Replace("\\\\", "\\");
			}
			return quoted;
		}

        /// <summary>
        /// <para>Gets a value that specifies how concurrency violations are handled;
        /// rows are always compared by row version.</para></summary>
        ///
        public override ConflictOption ConflictOption {
        	// Always reports CompareRowVersion no matter what was set; the setter still passes the
        	// value to the base class.
        	get { return ConflictOption.CompareRowVersion; }
        	set { base.ConflictOption = value; }
        }

		/// <summary>
		/// <para> Gets or sets a <see cref='SimpleDBDataAdapter'/> object for which INSERT, UPDATE, or DELETE
		/// statements are generated.</para></summary>
		///
		public new SimpleDBDataAdapter DataAdapter {
			get { return (SimpleDBDataAdapter) base.DataAdapter; }
			set { base.DataAdapter = value; }
		}

		/// <summary>
		/// <para> Gets the automatically generated <see cref='SimpleDBCommand'/>
		/// to execute when deleting rows from the data source.</para></summary>
		///
		public new SimpleDBCommand GetDeleteCommand() {
			return (SimpleDBCommand) base.GetDeleteCommand();
		}

		public new SimpleDBCommand GetDeleteCommand(bool useColumnsForParameterNames) {
			return (SimpleDBCommand) base.GetDeleteCommand(useColumnsForParameterNames);
		}

		public new SimpleDBCommand GetInsertCommand() {
			return (SimpleDBCommand) base.GetInsertCommand();
		}

		public new SimpleDBCommand GetInsertCommand(bool useColumnsForParameterNames) {
			return (SimpleDBCommand) base.GetInsertCommand(useColumnsForParameterNames);
		}

		protected override string GetParameterName(int ordinal) {
			// Ordinal names take the form @p0, @p1 and so on, and the same names serve as
			// placeholders in the generated SQL.
			return "@p" + ordinal;
		}
		protected override string GetParameterName(string name) {
			return "@" + name;
		}
		protected override string GetParameterPlaceholder(int ordinal) {
			return GetParameterName(ordinal);
		}

		protected override DataTable GetSchemaTable(DbCommand srcCommand) {
			// SchemaOnly asks for column metadata only, so no rows are read when building
			// commands.
			using (IDataReader reader = srcCommand.ExecuteReader(CommandBehavior.SchemaOnly)) {
				return reader.GetSchemaTable();
			}
		}

		/// <summary>
		/// <para> Gets the automatically generated <see cref='SimpleDBCommand'/> object required to perform updates.</para></summary>
		///
		public new SimpleDBCommand GetUpdateCommand() {
			return (SimpleDBCommand) base.GetUpdateCommand();
		}

		public new SimpleDBCommand GetUpdateCommand(bool useColumnsForParameterNames) {
			return (SimpleDBCommand) base.GetUpdateCommand(useColumnsForParameterNames);
		}

		protected override void SetRowUpdatingHandler(DbDataAdapter adapter) {
			// The base class calls this with its current adapter when detaching and with a new
			// adapter when attaching, so a match means the handler should be removed.
			if (adapter == base.DataAdapter) {
				((SimpleDBDataAdapter)adapter).RowUpdating -= new RowUpdatingEventHandler(OnRowUpdatingHandler);
			}
			else {
				((SimpleDBDataAdapter)adapter).RowUpdating += new RowUpdatingEventHandler(OnRowUpdatingHandler);
			}
		}
		private void OnRowUpdatingHandler(object sender, System.Data.Common.RowUpdatingEventArgs e)	{
			RowUpdatingHandler(e);
		}
	}
}
