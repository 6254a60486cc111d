/*
 * An ADO.NET DbCommand for the provider. Command text, parameters, transaction and row-source
 * settings are kept in fields, while timeout and command type live in an internal sD object.
 * Setting the connection pushes that connection's internal handle into sD. Each execution opens
 * the connection if needed and calls CheckLicense. It then parses the text into statements once
 * (cached until CommandText changes), builds an iW context from sD, the connection and the
 * converted parameters, and returns a new AzureDataReader. ExecuteNonQuery and ExecuteScalar both
 * read through that reader.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace System.Data.CData.Azure {
	using AzureProvider.Internal;

    [Designer("System.Data.CData.Azure.AzureCommandDesigner, System.Data.CData.Azure.Designer, Version=15.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]
	public class AzureCommand : DbCommand , IDbCommand, IDisposable, ICloneable {

		#region Fields
		/// <summary>
		/// The backing field for both Connection and DbConnection.
		/// </summary>
		private AzureConnection providerazureConnection;
		/// <summary>
		/// Holds the timeout and command type. It must exist before Connection is set, because
		/// UpdateConnection writes into it.
		/// </summary>
		internal sD commandObj;
		[Editor(typeof(AboutAzureConnectionTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[ParenthesizePropertyName(true), DefaultValue("CData ADO.NET Provider for Azure 2015 - www.vendor.example"), Description("Information about the component. Click to visit the product web page.")]
		public string About {
        	get 
            {
				// A fixed text, and the setter ignores any value it is given.
				return "CData ADO.NET Provider for Azure 2015 [Build 5702]";
			}
			set 
            { 
			}
		}
		#endregion
		
		#region Constructors

		public AzureCommand() : this(null, null) {
		}

		public AzureCommand(string commandText) : this(commandText, null) { 
		}

		/// <summary>
		/// A null cmd throws before anything is copied. The connection and transaction references
		/// are shared with the source, and each parameter is added through its Clone.
		/// </summary>
		public AzureCommand(AzureCommand cmd) : this(cmd.CommandText, cmd.Connection) {
			this.CommandTimeout = cmd.CommandTimeout;
			this.CommandType = cmd.CommandType;
            this.DesignTimeVisible = cmd.DesignTimeVisible;
			this.Transaction = cmd.Transaction;
			this.UpdatedRowSource = cmd.UpdatedRowSource;
			foreach(AzureParameter parameter in cmd.Parameters) {
				Parameters.Add(parameter.Clone());
			}
		}
		
		#endregion
		#region Fields
		private AzureTransaction transaction = null;
		private AzureParameterCollection parameters = new AzureParameterCollection();
		internal UpdateRowSource updatedRowSource = UpdateRowSource.None;
		private bool designTimeVisible = true;
		/// <summary>
		/// Never null, because the CommandText setter turns null into "".
		/// </summary>
		private string commandText = "";
		iW context = null;
		/// <summary>
		/// The parsed form of commandText. EnsureCommand fills it, and setting CommandText resets
		/// it to null.
		/// </summary>
		Kf[] statements = null;
		#endregion

		#region Constructors and initialization
		public AzureCommand(string commandText, AzureConnection providerazureConnection) {
			// Must run first, because the Connection setter below calls commandObj.W.
			CreateSpecificCommand();
			this.Connection = providerazureConnection;
			this.CommandText = commandText;
		}
		#endregion
        #region Properties
		
		public override string CommandText {
			get {
				return commandText;
			}
			set {
				commandText = (value != null ? value : "");
				// Clearing the cache forces the new text to be parsed on the next execution.
				statements = null;
			}
		}
		
		protected override DbConnection DbConnection {
			get {
				return providerazureConnection;
			}
			
			set {
				// Any DbConnection that is not an AzureConnection throws InvalidCastException. A
				// null value detaches the command.
				providerazureConnection = (AzureConnection)value;
				UpdateConnection();
			}
		}
		
		public AzureConnection Connection {
			get {
				return providerazureConnection;
			}
			
			set {
				providerazureConnection = value;
				UpdateConnection();
			}
		}
		
		public override int CommandTimeout {
		  get {
		    return commandObj.s();
		  }
		  set {
		    commandObj.s(value);
		  }
		}
		
		public override CommandType CommandType {
			get {
				// Internal codes map as 1 to Text, 4 to StoredProcedure and 512 to TableDirect.
				// Any other code reads back as Text.
				return ToCommandType(commandObj.o());
			}
			set {
				commandObj.r(FromCommandType(value));
			}
		}

		protected override DbParameterCollection DbParameterCollection {
			get {
				return Parameters;
			}
		}
		
		public AzureParameterCollection Parameters {
			get {
				return parameters;
			}
		}
		
        [DesignOnly(true), DefaultValue(true), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override bool DesignTimeVisible {
            get {
                return designTimeVisible;
            }
            set {
                designTimeVisible = value;
            }
        }

		protected override DbTransaction DbTransaction {
			get {
				return Transaction;
			}
			
			set {
				Transaction = (AzureTransaction)value;
			}
		}
		
		public AzureTransaction Transaction {
			get {
				return transaction;
			}
			set {
				transaction = value;
			}
		}
		
		public override UpdateRowSource UpdatedRowSource {
			get {
				return updatedRowSource;
			}
			set {
        updatedRowSource = value;
			}
		}
		
		#endregion
        #region Public methods

        public override  void Cancel() {}
		
		protected override DbParameter CreateDbParameter() {
			return new AzureParameter();
		}
		
		public AzureParameter CreateParameter() {
        	return new AzureParameter();
		}
		
        public override int ExecuteNonQuery() {
      
			// CommandBehavior.Default is used, so closing the reader after reading RecordsAffected
			// leaves the connection open.
			DbDataReader reader = ExecuteDbDataReader(CommandBehavior.Default);
            int records = reader.RecordsAffected;
            reader.Close();
            return records;
        }
        public override object ExecuteScalar() {
                // The using block disposes the reader. The result is the first column of the first
                // row, or null when there are no rows.
                VerifyConnectionPresentAndOpen();
                using (IDataReader reader = ExecuteReader()) {
                    if (reader.Read()) {
                        return reader.GetValue(0);
                    } else {
                        return null;
                    }
                }
        }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) {
            return ExecuteDataReader(behavior);
        }
    		private AzureDataReader ExecuteDataReader(CommandBehavior behavior) {
    			// Runs outside the try, so a missing-connection error (code 240) reaches the
    			// caller unwrapped.
    			VerifyConnectionPresentAndOpen();
    			try {
    				AzureDataReader result = null;
    				// The close handler is created only when behavior includes CloseConnection;
    				// otherwise it is null.
    				EventHandler onDataReaderClosed = (behavior & CommandBehavior.CloseConnection) != 0 ? new EventHandler(OnDataReaderClosed) : null;

    				// Parses before the context is built. A parse error may be ignored, leaving
    				// statements null.
    				EnsureCommand();

    // A new context is made for every execution and replaces the previous one in the field.
    context = new iW();
    context.aaq = commandObj;
    context.c = this.providerazureConnection.u;
    context.o((xZ<sL>)this.DeriveParameters());
    context.aas = sG.p(this.CommandType);
    context.n = sG.u(behavior);

    				// create the result
    				result = new AzureDataReader(statements, context);
    				result.Closed += onDataReaderClosed;
    				return result;
    			} catch (Exception ex) {
    				// Any failure inside the try is rethrown as code 500 with the formatted
    				// message. The original exception is not attached.
    				throw AzureErrors.CreateErrorWithMessage(500, @in.a("Could not execute the specified command: {0}", ex.Message));
    			}
    		}

		public AzureDataReader ExecuteReader() {
			// The base ExecuteReader goes through ExecuteDbDataReader, which returns an
			// AzureDataReader, so this cast holds.
			return (AzureDataReader) base.ExecuteReader();
		}
		
		public AzureDataReader ExecuteReader(CommandBehavior behavior) {
			return (AzureDataReader) base.ExecuteReader(behavior);
		}

		
		public override void Prepare() {
		}
		
		#endregion

		#region ICommand Members

		public void BuildParameters() {
		}

		#endregion

		#region Parameter handling
		
		/// <summary>
		/// Treats CommandText as a procedure name and rebuilds Parameters from the
		/// ProcedureParameters schema rows, one parameter per row.
		/// </summary>
		internal void FillDeriveParameters() {
			string commandName = commandText;
			// An empty or null name fails before any existing parameters are cleared.
			if(String.IsNullOrEmpty(commandName)) {
				throw AzureErrors.CreateErrorWithMessage(500, @in.a("{0} property has not been initialized", "CommandText"));
			}
			try {
				parameters.Clear();
				DataTable table = Connection.GetSchema("ProcedureParameters", new string[] { commandName } );
				foreach(DataRow row in table.Rows) {
					string parameterName = row["ParameterName"] as String;
					DbType type = sG.K(row["DataType"] as Type);
					AzureParameter parameter = new AzureParameter(parameterName, type);
					string dir = row["Mode"] as String;
					ParameterDirection paramDir = ParameterDirection.Input;
					// A Mode of "OUT" becomes Output and "INOUT" becomes InputOutput, ignoring
					// case. Null or any other value, such as "IN", stays Input.
					if (dir != null) {
						if (dir.Equals("OUT", StringComparison.InvariantCultureIgnoreCase)) {
							paramDir = ParameterDirection.Output;
						} else if (dir.Equals("INOUT", StringComparison.InvariantCultureIgnoreCase)) {
							paramDir = ParameterDirection.InputOutput;
						}
					}
					parameter.Direction = paramDir;
					Parameters.Add(parameter);
				}
			} catch(Exception e) {
				// Every failure, including a null Connection or a GetSchema error, becomes code
				// 500 with the original as inner exception. Parameters may already be cleared or
				// only partly filled.
				throw AzureErrors.CreateWrappedError(e);
			}
		}

		private System.Collections.Generic.List<sL> DeriveParameters() {
			System.Collections.Generic.List<sL> results = new System.Collections.Generic.List<sL>();
			
			foreach(AzureParameter parameter in Parameters) {
				// The internal parameter uses the name without its prefix, and a DBNull value
				// becomes null.
				sL aparam = new sL(parameter.GetUnprefixedName(), parameter.Value == DBNull.Value ? null : parameter.Value);
				switch(parameter.Direction) {
					case ParameterDirection.Input:
						aparam.F = la.X;
						break;
					case ParameterDirection.InputOutput:
						aparam.F = la.m;
						break;
					case ParameterDirection.Output:
					// ReturnValue and any other direction fall through to the same setting as
					// Output.
					default:
						aparam.F = la.h;
						break;
				}
				aparam.p = sG.F(parameter.DbType);
				results.Add(aparam);
			}
			return results;
		}
		
		#endregion

		#region Private methods
		private void UpdateConnection() {
			sv internalConn = null;
			if(providerazureConnection != null) {
				// With no connection, null is passed to W, detaching commandObj.
				internalConn = providerazureConnection.u;
			}
			commandObj.W(internalConn);
		}
		
		#endregion

		#region ICloneable Members

		object ICloneable.Clone() {
			return new AzureCommand(this);
		}

		#endregion

        #region Helper methods
        private void CreateSpecificCommand() {
            commandObj = new sD();
        }

        private void VerifyConnectionPresentAndOpen() {
            if(this.Connection==null) {
                throw AzureErrors.CreateError(240);
            }
            // A closed connection is opened here implicitly; under CloseConnection, closing the
            // reader closes it again.
            if(this.Connection.State==ConnectionState.Open) {
            } else {
                this.Connection.Open();
            }
            // Called on every execution, after the connection is open.
            Connection.CheckLicense();
        }

		private CommandType ToCommandType(int val) {
			switch(val) {
                
                case 1: return System.Data.CommandType.Text;
                
                case 512: return System.Data.CommandType.TableDirect;
                
                case 4: return System.Data.CommandType.StoredProcedure;
                
                default: return System.Data.CommandType.Text;
                
			}
		}
		
		private int FromCommandType(CommandType type) {
			switch(type) {
                
                case System.Data.CommandType.Text: return 1;
                
                case System.Data.CommandType.TableDirect: return 512;
                
                case System.Data.CommandType.StoredProcedure: return 4;
        			
                // Any unlisted CommandType value is stored as 1, which reads back as Text.
                default: return 1;
                
			}
		}
		#endregion
		#region Support for consistency in DataReader/Connection lifetime
		private void OnDataReaderClosed(object sender, EventArgs e) {
			// Closes whatever Connection is set when the reader closes, which may differ from the
			// one used to execute if Connection was changed in between.
			if(Connection != null) {
				Connection.Close();
			}
		}
		#endregion
		private void EnsureCommand() {
			// Parses only once per CommandText, passing the PreserveNameHierarchy setting.
			if(statements == null) {
				try {
					// parse statements
					statements = Kf.M(commandText, SettingsProvider.ConfigValues.g("PreserveNameHierarchy"));
				} catch(Exception ex) {
					// A parse error is rethrown only when the connection's g returns true.
					// Otherwise it is dropped, statements stays null, and the next execution tries
					// to parse again.
					if (providerazureConnection.g()) {
						throw ex;
					}
					//ignore
				}
			}
		}
	}
}
