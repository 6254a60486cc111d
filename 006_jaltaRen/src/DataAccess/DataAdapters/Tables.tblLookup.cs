/*
 * Builds SqlDataAdapter objects whose select command reads a fixed column list, with no filter,
 * from one lookup table per method group. Most tables get three chained overloads. The
 * parameterless one constructs a new SqlConnection from ConnectionUtilty.GetConnectionString() and
 * passes it on with a null transaction. The connection-only one adds the null transaction, and the
 * connection-plus-transaction one does all the building. Adapters come back unfilled, so no
 * database work happens until the caller runs Fill, and a supplied transaction must belong to the
 * supplied connection because both go into the same select command.
 */
using System.Data.SqlClient;
using System.Data;
namespace jaltaRen.DataAccess.DataAdapters {
public partial class Tables {
            #region Get_tblLookup_ExchangeError
             /// <summary>
			/// Creates a dataadapter for table tblLookup_ExchangeError.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_ExchangeErrorAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				// A new adapter and new commands are created on every call, so adapters returned
				// to different callers share no command objects, and changing one leaves the
				// others alone.
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				// The insert, update and delete commands are constructed as bare SqlCommand
				// objects; in this method only the select command is given SQL text, a command
				// type, a connection and a transaction.
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// With no WHERE clause Fill loads every row, and without ORDER BY SQL Server
				// guarantees no row order, so code that relies on row position has to sort the
				// filled table itself.
				adapter.SelectCommand.CommandText = @"SELECT [Pkey], [Name] FROM tblLookup_ExchangeError"; 
				// Text tells ADO.NET to send CommandText as a plain SQL batch; switching to a
				// stored procedure would mean changing both this value and the text above.
				adapter.SelectCommand.CommandType = CommandType.Text; 
				// The connection is attached, not opened. Fill opens a closed connection for the
				// duration of the call and closes it again, while an already open connection is
				// left open.
				adapter.SelectCommand.Connection = connection; 
				// Null is accepted when the connection has no pending local transaction. If it has
				// one, SqlCommand refuses to execute unless this property names that same
				// transaction, so connection and transaction must be passed as a matching pair.
				adapter.SelectCommand.Transaction = transaction;
				// The adapter is returned unfilled: the caller picks the DataSet or DataTable,
				// calls Fill, and owns the adapter afterwards.
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_ExchangeMessageRequiredAction
             /// <summary>
			/// Creates a dataadapter for table tblLookup_ExchangeMessageRequiredAction.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_ExchangeMessageRequiredActionAdapter() 
			{
				// The new connection is still closed here and stays reachable through
				// SelectCommand.Connection on the returned adapter, which is how a caller can get
				// at it to dispose it.
				return Get_tblLookup_ExchangeMessageRequiredActionAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_ExchangeMessageRequiredAction
             /// <summary>
			/// Creates a dataadapter for table tblLookup_ExchangeMessageRequiredAction.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_ExchangeMessageRequiredActionAdapter(SqlConnection connection) 
			{
				// This overload suits callers that hold their own connection outside any
				// transaction; the null leaves SelectCommand.Transaction unset, which only works
				// while that connection has no local transaction open.
				return Get_tblLookup_ExchangeMessageRequiredActionAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_ExchangeMessageRequiredAction
             /// <summary>
			/// Creates a dataadapter for table tblLookup_ExchangeMessageRequiredAction.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_ExchangeMessageRequiredActionAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// The display column here is Description, while the ExchangeError query selects
				// Name, so code that binds lookup lists needs the column name for each table.
				adapter.SelectCommand.CommandText = @"SELECT [Pkey], [Description] FROM tblLookup_ExchangeMessageRequiredAction"; 
				adapter.SelectCommand.CommandType = CommandType.Text; 
				// Example: a caller runs BeginTransaction on this connection and then uses the
				// one-argument overload, so Fill throws InvalidOperationException because
				// Transaction is null; this overload given that transaction executes inside it
				// instead.
				adapter.SelectCommand.Connection = connection; 
				adapter.SelectCommand.Transaction = transaction;
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_Language
             /// <summary>
			/// Creates a dataadapter for table tblLookup_Language.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_LanguageAdapter() 
			{
				// This has the same construction as the other parameterless overloads: a fresh
				// connection from the connection string, no transaction, and the three-argument
				// overload builds the adapter.
				return Get_tblLookup_LanguageAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_Language
             /// <summary>
			/// Creates a dataadapter for table tblLookup_Language.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_LanguageAdapter(SqlConnection connection) 
			{
				// The caller's connection is reused; whether Fill opens and closes it depends only
				// on the state it is in when Fill runs.
				return Get_tblLookup_LanguageAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_Language
             /// <summary>
			/// Creates a dataadapter for table tblLookup_Language.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_LanguageAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				// With the adapter's default MissingSchemaAction.Add, Fill creates the columns but
				// no primary key, so DataTable.Rows.Find by Pkey needs FillSchema first or
				// MissingSchemaAction set to AddWithKey on this adapter.
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// LanguageName and LanguageCode both come back with the key, so one Fill supplies
				// a display name and a code for each row.
				adapter.SelectCommand.CommandText = @"SELECT [Pkey], [LanguageName], [LanguageCode] FROM tblLookup_Language"; 
				adapter.SelectCommand.CommandType = CommandType.Text; 
				adapter.SelectCommand.Connection = connection; 
				adapter.SelectCommand.Transaction = transaction;
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_LicenseViolationType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_LicenseViolationType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_LicenseViolationTypeAdapter() 
			{
				// Each call creates a separate connection object, so two adapters from this
				// overload do not share a connection even though they use the same connection
				// string.
				return Get_tblLookup_LicenseViolationTypeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_LicenseViolationType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_LicenseViolationType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_LicenseViolationTypeAdapter(SqlConnection connection) 
			{
				// The cast only gives the null literal its SqlTransaction type for the call to the
				// three-argument overload.
				return Get_tblLookup_LicenseViolationTypeAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_LicenseViolationType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_LicenseViolationType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_LicenseViolationTypeAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// Only the key and Description are read. Fill into a DataSet without a table name
				// puts them in a table called Table, so passing a table name or a DataTable keeps
				// this lookup apart from others filled into the same DataSet.
				adapter.SelectCommand.CommandText = @"SELECT [Pkey], [Description] FROM tblLookup_LicenseViolationType"; 
				adapter.SelectCommand.CommandType = CommandType.Text; 
				adapter.SelectCommand.Connection = connection; 
				adapter.SelectCommand.Transaction = transaction;
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_Month
             /// <summary>
			/// Creates a dataadapter for table tblLookup_Month.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_MonthAdapter() 
			{
				// The connection string is fetched on every call, so whatever
				// ConnectionUtilty.GetConnectionString returns at that moment is what the next
				// adapter built here uses.
				return Get_tblLookup_MonthAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_Month
             /// <summary>
			/// Creates a dataadapter for table tblLookup_Month.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_MonthAdapter(SqlConnection connection) 
			{
				return Get_tblLookup_MonthAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_Month
             /// <summary>
			/// Creates a dataadapter for table tblLookup_Month.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_MonthAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// Two columns come back: the key and MonthNameShort. No full month name or sort
				// column is selected, so any ordering has to come from the caller.
				adapter.SelectCommand.CommandText = @"SELECT [Pkey], [MonthNameShort] FROM tblLookup_Month"; 
				adapter.SelectCommand.CommandType = CommandType.Text; 
				adapter.SelectCommand.Connection = connection; 
				adapter.SelectCommand.Transaction = transaction;
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_NodeFamily
             /// <summary>
			/// Creates a dataadapter for table tblLookup_NodeFamily.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_NodeFamilyAdapter() 
			{
				return Get_tblLookup_NodeFamilyAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_NodeFamily
             /// <summary>
			/// Creates a dataadapter for table tblLookup_NodeFamily.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_NodeFamilyAdapter(SqlConnection connection) 
			{
				// The caller's connection is passed through unchanged; only the transaction is
				// fixed to null.
				return Get_tblLookup_NodeFamilyAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_NodeFamily
             /// <summary>
			/// Creates a dataadapter for table tblLookup_NodeFamily.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_NodeFamilyAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// The key is written [PKey] with a capital K here, while several queries above use
				// [Pkey]. SQL Server matches identifiers by the database collation, so under a
				// case-sensitive collation each spelling must match its table exactly.
				adapter.SelectCommand.CommandText = @"SELECT [PKey], [Name] FROM tblLookup_NodeFamily"; 
				adapter.SelectCommand.CommandType = CommandType.Text; 
				adapter.SelectCommand.Connection = connection; 
				adapter.SelectCommand.Transaction = transaction;
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_NodeType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_NodeType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_NodeTypeAdapter() 
			{
				return Get_tblLookup_NodeTypeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_NodeType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_NodeType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_NodeTypeAdapter(SqlConnection connection) 
			{
				// Use the three-argument overload instead when this connection is inside a
				// transaction.
				return Get_tblLookup_NodeTypeAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_NodeType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_NodeType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_NodeTypeAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// FKNodeFamily holds a key that refers, by its name, to tblLookup_NodeFamily. The
				// adapter only reads it, and filling both tables into one DataSet creates no
				// DataRelation unless the caller adds one. The audit columns come back as plain
				// data.
				adapter.SelectCommand.CommandText = @"SELECT [PKey], [Name], [FKNodeFamily], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_NodeType"; 
				adapter.SelectCommand.CommandType = CommandType.Text; 
				adapter.SelectCommand.Connection = connection; 
				adapter.SelectCommand.Transaction = transaction;
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_PBX_Record_SMDR_Call_Type_LookUp
             /// <summary>
			/// Creates a dataadapter for table tblLookup_PBX_Record_SMDR_Call_Type_LookUp.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_PBX_Record_SMDR_Call_Type_LookUpAdapter() 
			{
				return Get_tblLookup_PBX_Record_SMDR_Call_Type_LookUpAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_PBX_Record_SMDR_Call_Type_LookUp
             /// <summary>
			/// Creates a dataadapter for table tblLookup_PBX_Record_SMDR_Call_Type_LookUp.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_PBX_Record_SMDR_Call_Type_LookUpAdapter(SqlConnection connection) 
			{
				// No transaction is attached, so the connection passed here must have no pending
				// local transaction when Fill runs.
				return Get_tblLookup_PBX_Record_SMDR_Call_Type_LookUpAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_PBX_Record_SMDR_Call_Type_LookUp
             /// <summary>
			/// Creates a dataadapter for table tblLookup_PBX_Record_SMDR_Call_Type_LookUp.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_PBX_Record_SMDR_Call_Type_LookUpAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// This has the same two-column shape as the TransConf lookup below: [PKey] and a
				// Description. Each table is still read by its own adapter and its own query.
				adapter.SelectCommand.CommandText = @"SELECT [PKey], [Description] FROM tblLookup_PBX_Record_SMDR_Call_Type_LookUp"; 
				adapter.SelectCommand.CommandType = CommandType.Text; 
				adapter.SelectCommand.Connection = connection; 
				adapter.SelectCommand.Transaction = transaction;
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_PBX_Record_SMDR_TransConf_LookUp
             /// <summary>
			/// Creates a dataadapter for table tblLookup_PBX_Record_SMDR_TransConf_LookUp.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_PBX_Record_SMDR_TransConf_LookUpAdapter() 
			{
				return Get_tblLookup_PBX_Record_SMDR_TransConf_LookUpAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_PBX_Record_SMDR_TransConf_LookUp
             /// <summary>
			/// Creates a dataadapter for table tblLookup_PBX_Record_SMDR_TransConf_LookUp.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_PBX_Record_SMDR_TransConf_LookUpAdapter(SqlConnection connection) 
			{
				// This delegates with a null transaction, like every connection-only overload in
				// this class.
				return Get_tblLookup_PBX_Record_SMDR_TransConf_LookUpAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_PBX_Record_SMDR_TransConf_LookUp
             /// <summary>
			/// Creates a dataadapter for table tblLookup_PBX_Record_SMDR_TransConf_LookUp.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_PBX_Record_SMDR_TransConf_LookUpAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// Filling the same DataTable twice merges rows by primary key only when one
				// exists. Because Fill sets no key by default, a second Fill appends a duplicate
				// of every row.
				adapter.SelectCommand.CommandText = @"SELECT [PKey], [Description] FROM tblLookup_PBX_Record_SMDR_TransConf_LookUp"; 
				adapter.SelectCommand.CommandType = CommandType.Text; 
				adapter.SelectCommand.Connection = connection; 
				adapter.SelectCommand.Transaction = transaction;
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_RealTimeMonitorType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_RealTimeMonitorType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_RealTimeMonitorTypeAdapter() 
			{
				// A connection is built here and not opened; the first Fill on the returned
				// adapter is what actually reaches the server.
				return Get_tblLookup_RealTimeMonitorTypeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_RealTimeMonitorType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_RealTimeMonitorType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_RealTimeMonitorTypeAdapter(SqlConnection connection) 
			{
				return Get_tblLookup_RealTimeMonitorTypeAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_RealTimeMonitorType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_RealTimeMonitorType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_RealTimeMonitorTypeAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// MonitorKey is read as an ordinary column next to PKey. Fill marks neither as a
				// key, so lookups by MonitorKey have to scan the rows or use DataTable.Select.
				adapter.SelectCommand.CommandText = @"SELECT [PKey], [MonitorName], [MonitorDescription], [MonitorKey] FROM tblLookup_RealTimeMonitorType"; 
				adapter.SelectCommand.CommandType = CommandType.Text; 
				adapter.SelectCommand.Connection = connection; 
				adapter.SelectCommand.Transaction = transaction;
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_RenderType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_RenderType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_RenderTypeAdapter() 
			{
				return Get_tblLookup_RenderTypeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_RenderType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_RenderType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_RenderTypeAdapter(SqlConnection connection) 
			{
				// This passes a null transaction; the caller keeps responsibility for the
				// connection it supplied.
				return Get_tblLookup_RenderTypeAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_RenderType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_RenderType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_RenderTypeAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// The value column shares the name RenderType with the table's suffix, so the
				// filled DataTable has a column called RenderType beside Pkey.
				adapter.SelectCommand.CommandText = @"SELECT [Pkey], [RenderType] FROM tblLookup_RenderType"; 
				adapter.SelectCommand.CommandType = CommandType.Text; 
				adapter.SelectCommand.Connection = connection; 
				adapter.SelectCommand.Transaction = transaction;
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_ReportClassifier
             /// <summary>
			/// Creates a dataadapter for table tblLookup_ReportClassifier.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_ReportClassifierAdapter() 
			{
				return Get_tblLookup_ReportClassifierAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_ReportClassifier
             /// <summary>
			/// Creates a dataadapter for table tblLookup_ReportClassifier.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_ReportClassifierAdapter(SqlConnection connection) 
			{
				// This is the connection-only entry point for the ReportClassifier query; it adds
				// no transaction.
				return Get_tblLookup_ReportClassifierAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_ReportClassifier
             /// <summary>
			/// Creates a dataadapter for table tblLookup_ReportClassifier.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_ReportClassifierAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// ReportClassifier rows carry a key and a Name. By column name, the
				// FKReportClassifier values in the ReportType query refer to these keys, but no
				// constraint between the filled tables is created here.
				adapter.SelectCommand.CommandText = @"SELECT [Pkey], [Name] FROM tblLookup_ReportClassifier"; 
				adapter.SelectCommand.CommandType = CommandType.Text; 
				adapter.SelectCommand.Connection = connection; 
				adapter.SelectCommand.Transaction = transaction;
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_ReportGroupClassifier
             /// <summary>
			/// Creates a dataadapter for table tblLookup_ReportGroupClassifier.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_ReportGroupClassifierAdapter() 
			{
				return Get_tblLookup_ReportGroupClassifierAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_ReportGroupClassifier
             /// <summary>
			/// Creates a dataadapter for table tblLookup_ReportGroupClassifier.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_ReportGroupClassifierAdapter(SqlConnection connection) 
			{
				// This forwards the caller's connection with a null transaction to the builder
				// below.
				return Get_tblLookup_ReportGroupClassifierAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_ReportGroupClassifier
             /// <summary>
			/// Creates a dataadapter for table tblLookup_ReportGroupClassifier.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_ReportGroupClassifierAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// ReportGroupClassifier has the same Pkey and Name shape as ReportClassifier, and
				// FKReportGroupClassifier in the ReportType query refers to it by name only.
				adapter.SelectCommand.CommandText = @"SELECT [Pkey], [Name] FROM tblLookup_ReportGroupClassifier"; 
				adapter.SelectCommand.CommandType = CommandType.Text; 
				adapter.SelectCommand.Connection = connection; 
				adapter.SelectCommand.Transaction = transaction;
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_ReportPeriodInterval
             /// <summary>
			/// Creates a dataadapter for table tblLookup_ReportPeriodInterval.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_ReportPeriodIntervalAdapter() 
			{
				return Get_tblLookup_ReportPeriodIntervalAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_ReportPeriodInterval
             /// <summary>
			/// Creates a dataadapter for table tblLookup_ReportPeriodInterval.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_ReportPeriodIntervalAdapter(SqlConnection connection) 
			{
				// As with the other connection-only overloads, this fails at Fill time if the
				// connection holds an open local transaction.
				return Get_tblLookup_ReportPeriodIntervalAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_ReportPeriodInterval
             /// <summary>
			/// Creates a dataadapter for table tblLookup_ReportPeriodInterval.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_ReportPeriodIntervalAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// ShortDescription and LongDescription arrive with each row, so a caller can
				// choose the brief or the full text without a second query.
				adapter.SelectCommand.CommandText = @"SELECT [Pkey], [ShortDescription], [LongDescription] FROM tblLookup_ReportPeriodInterval"; 
				adapter.SelectCommand.CommandType = CommandType.Text; 
				adapter.SelectCommand.Connection = connection; 
				adapter.SelectCommand.Transaction = transaction;
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_ReportType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_ReportType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_ReportTypeAdapter() 
			{
				return Get_tblLookup_ReportTypeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_ReportType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_ReportType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_ReportTypeAdapter(SqlConnection connection) 
			{
				// The connection is passed on as given; the transaction is fixed to null.
				return Get_tblLookup_ReportTypeAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_ReportType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_ReportType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_ReportTypeAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// This is the widest query in the class: keys to classifier, group, node family
				// and device type, the RDLContent column, and a set of support and edition flags.
				// Each Fill therefore brings RDLContent for every report row together with those
				// flags.
				adapter.SelectCommand.CommandText = @"SELECT [PKey], [Name], [FKReportClassifier], [FKReportGroupClassifier], [FKNodeFamily], [RDLContent], [FKDeviceType], [CustomReportIsVisible], [ElderixSupported], [LyncSupported], [IsWorkgroupEdition], [IsBusinessReporterEdition], [IsSipSupported], [IsCallAccountingSupported], [ReportKey] FROM tblLookup_ReportType"; 
				adapter.SelectCommand.CommandType = CommandType.Text; 
				adapter.SelectCommand.Connection = connection; 
				adapter.SelectCommand.Transaction = transaction;
				// The adapter holds this query until the caller fills it, and every Fill reruns
				// the full SELECT against the table.
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_RunTime
             /// <summary>
			/// Creates a dataadapter for table tblLookup_RunTime.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_RunTimeAdapter() 
			{
				return Get_tblLookup_RunTimeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_RunTime
             /// <summary>
			/// Creates a dataadapter for table tblLookup_RunTime.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_RunTimeAdapter(SqlConnection connection) 
			{
				// The caller's connection is used with no transaction attached.
				return Get_tblLookup_RunTimeAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_RunTime
             /// <summary>
			/// Creates a dataadapter for table tblLookup_RunTime.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_RunTimeAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// RunTime rows carry only a key and RunTimeDescription.
				adapter.SelectCommand.CommandText = @"SELECT [PKey], [RunTimeDescription] FROM tblLookup_RunTime"; 
				adapter.SelectCommand.CommandType = CommandType.Text; 
				adapter.SelectCommand.Connection = connection; 
				adapter.SelectCommand.Transaction = transaction;
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_SpectrumType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_SpectrumType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_SpectrumTypeAdapter() 
			{
				return Get_tblLookup_SpectrumTypeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_SpectrumType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_SpectrumType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_SpectrumTypeAdapter(SqlConnection connection) 
			{
				// This delegates to the three-argument overload with a null transaction.
				return Get_tblLookup_SpectrumTypeAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_SpectrumType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_SpectrumType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_SpectrumTypeAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// SpectrumType rows carry only a key and a Name, the same shape as the
				// ExchangeError and ReportClassifier lookups.
				adapter.SelectCommand.CommandText = @"SELECT [Pkey], [Name] FROM tblLookup_SpectrumType"; 
				adapter.SelectCommand.CommandType = CommandType.Text; 
				adapter.SelectCommand.Connection = connection; 
				adapter.SelectCommand.Transaction = transaction;
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_States
             /// <summary>
			/// Creates a dataadapter for table tblLookup_States.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_StatesAdapter() 
			{
				return Get_tblLookup_StatesAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_States
             /// <summary>
			/// Creates a dataadapter for table tblLookup_States.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_StatesAdapter(SqlConnection connection) 
			{
				// This passes the caller's connection with no transaction.
				return Get_tblLookup_StatesAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_States
             /// <summary>
			/// Creates a dataadapter for table tblLookup_States.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_StatesAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// The text column here is StateDescription; no separate short code column is
				// selected.
				adapter.SelectCommand.CommandText = @"SELECT [Pkey], [StateDescription] FROM tblLookup_States"; 
				adapter.SelectCommand.CommandType = CommandType.Text; 
				adapter.SelectCommand.Connection = connection; 
				adapter.SelectCommand.Transaction = transaction;
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_StreamType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_StreamType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_StreamTypeAdapter() 
			{
				return Get_tblLookup_StreamTypeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_StreamType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_StreamType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_StreamTypeAdapter(SqlConnection connection) 
			{
				// The connection is forwarded as given, with a null transaction.
				return Get_tblLookup_StreamTypeAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_StreamType
             /// <summary>
			/// Creates a dataadapter for table tblLookup_StreamType.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_StreamTypeAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// As with RenderType, the value column is named after the table suffix, so the
				// filled DataTable has a StreamType column beside PKey.
				adapter.SelectCommand.CommandText = @"SELECT [PKey], [StreamType] FROM tblLookup_StreamType"; 
				adapter.SelectCommand.CommandType = CommandType.Text; 
				adapter.SelectCommand.Connection = connection; 
				adapter.SelectCommand.Transaction = transaction;
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_TimeInterval
             /// <summary>
			/// Creates a dataadapter for table tblLookup_TimeInterval.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_TimeIntervalAdapter() 
			{
				return Get_tblLookup_TimeIntervalAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_TimeInterval
             /// <summary>
			/// Creates a dataadapter for table tblLookup_TimeInterval.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_TimeIntervalAdapter(SqlConnection connection) 
			{
				// The three-argument overload does the building; this one only supplies the null
				// transaction.
				return Get_tblLookup_TimeIntervalAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_TimeInterval
             /// <summary>
			/// Creates a dataadapter for table tblLookup_TimeInterval.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_TimeIntervalAdapter(SqlConnection connection, SqlTransaction transaction ) 
			{
				
				SqlDataAdapter adapter = new SqlDataAdapter(); 
				adapter.SelectCommand = new SqlCommand(); 
				adapter.InsertCommand = new SqlCommand(); 
				adapter.UpdateCommand = new SqlCommand(); 
				adapter.DeleteCommand = new SqlCommand(); 
				// StartTime and EndTime are read together with the audit columns, so the filled
				// rows carry creation and modification details as well as the interval bounds.
				adapter.SelectCommand.CommandText = @"SELECT [PKey], [StartTime], [EndTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_TimeInterval"; 
				adapter.SelectCommand.CommandType = CommandType.Text; 
				adapter.SelectCommand.Connection = connection; 
				adapter.SelectCommand.Transaction = transaction;
				return adapter; 
			}
            #endregion
            #region Get_tblLookup_TimePeriod
             /// <summary>
			/// Creates a dataadapter for table tblLookup_TimePeriod.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_TimePeriodAdapter() 
			{
				// This creates a fresh, closed connection from the connection string for the
				// TimePeriod adapter, with no transaction.
				return Get_tblLookup_TimePeriodAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null); 
			}
            #endregion
            #region Get_tblLookup_TimePeriod
             /// <summary>
			/// Creates a dataadapter for table tblLookup_TimePeriod.
			/// </summary>
			public static SqlDataAdapter Get_tblLookup_TimePeriodAdapter(SqlConnection connection) 
			{
				// This hands the caller's connection on with a null transaction, so the connection
				// must have no local transaction open when the adapter is filled.
				return Get_tblLookup_TimePeriodAdapter(connection, (SqlTransaction)null); 
			}
            #endregion
}
}
