/*
 * Builds SqlDataAdapter objects that read a set of lookup tables and the profile table from SQL
 * Server, and saves profile changes back. Most tables get three overloads: the parameterless one
 * makes a new, unopened SqlConnection from ConnectionUtilty.GetConnectionString(), the
 * one-argument one takes the caller's connection, and both forward a null transaction to the full
 * overload that does the work. Each lookup adapter has only its SelectCommand configured. The
 * profile adapter also gets an upsert for inserted and modified rows and a delete keyed on Uid,
 * and Update_tblProfile wraps that adapter in using blocks around the save.
 */
namespace jaltaRen.DataAccess.DataAdapters
{
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq.Expressions;
    public partial class Tables
    {
        /// <summary>
        /// Takes the caller's connection and an optional transaction, which may be null. The query
        /// has no WHERE clause, so a Fill loads every PKey and Description row from the time period
        /// table, and an empty table yields zero rows.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_TimePeriodAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // The connection is only attached here, never opened. When Fill finds the connection
            // closed, it opens it and closes it again afterwards. When the connection is already
            // open, Fill leaves it open for the caller.
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            // Each of the three write commands is created but gets no SQL text, connection or
            // transaction in this method; only SelectCommand is set up below.
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [PKey], [Description] FROM tblLookup_TimePeriod";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            // If the connection has a pending local transaction, SqlClient requires the command's
            // Transaction to be that same transaction, or execution throws. The transaction passed
            // in must therefore be null or belong to this connection.
            adapter.SelectCommand.Transaction = transaction;
            return adapter;
        }
        /// <summary>
        /// Every call creates a brand-new SqlConnection. The only reference to it is
        /// SelectCommand.Connection on the returned adapter, so whoever receives the adapter must
        /// dispose that connection. Update_tblProfile below does this for the profile adapter.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_TimeSpanAdapter()
        {
            // Passing a null transaction means the select runs on its own, outside any
            // transaction.
            return Get_tblLookup_TimeSpanAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Reuses the caller's connection, so several adapters can share one connection. The caller
        /// keeps ownership and disposes it.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_TimeSpanAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_TimeSpanAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Same shape as the time period builder. Only the SELECT is wired to the connection and
        /// transaction, so this adapter serves Fill and nothing else.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_TimeSpanAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // After a Fill, the DataTable's columns take their names from this result set. The
            // example query yields the columns PKey and TimeSpanDescription.
            adapter.SelectCommand.CommandText = "SELECT [PKey], [TimeSpanDescription] FROM tblLookup_TimeSpan";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            return adapter;
        }
        /// <summary>
        /// Builds its own unopened connection from the connection string. The returned adapter
        /// holds the only reference to it.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_TimeZoneAdapter()
        {
            return Get_tblLookup_TimeZoneAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Forwards the caller's connection with no transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_TimeZoneAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_TimeZoneAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Time zone adapter. This is one of three lookup queries that return a third column
        /// besides the key and the name.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_TimeZoneAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The key column is spelled Pkey here, as in most of the WallSign lookups below, while
            // other tables use PKey. The DataTable keeps whichever spelling the query returns.
            // GMTOffset is passed through unchanged as whatever type the database column holds.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [GMTOffset] FROM tblLookup_TimeZone";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            return adapter;
        }
        /// <summary>
        /// Parameterless entry point for the playing-types lookup. It creates a fresh connection on
        /// every call.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallBoardMessagePlayingTypesAdapter()
        {
            return Get_tblLookup_WallBoardMessagePlayingTypesAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Shares the caller's connection with no transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallBoardMessagePlayingTypesAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_WallBoardMessagePlayingTypesAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Configures only the read side. The other three commands stay without SQL text.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallBoardMessagePlayingTypesAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Two columns come back, Pkey and Name, for every row with no filter.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name] FROM tblLookup_WallBoardMessagePlayingTypes";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            return adapter;
        }
        /// <summary>
        /// Parameterless entry point for the running-state lookup. The connection it creates is
        /// owned by whoever disposes the adapter's SelectCommand.Connection.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallBoardRunningStateAdapter()
        {
            return Get_tblLookup_WallBoardRunningStateAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Shares the caller's connection with no transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallBoardRunningStateAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_WallBoardRunningStateAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Builds the select-only adapter for the running-state table.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallBoardRunningStateAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Returns all Pkey and Name pairs.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name] FROM tblLookup_WallBoardRunningState";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            return adapter;
        }
        /// <summary>
        /// Parameterless entry point for the ACD variable type lookup.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignACDVariableTypeAdapter()
        {
            return Get_tblLookup_WallSignACDVariableTypeAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Shares the caller's connection with no transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignACDVariableTypeAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_WallSignACDVariableTypeAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Builds the select-only adapter for the ACD variable type table.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignACDVariableTypeAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // A third column, Width, comes back besides Pkey and Name.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Width] FROM tblLookup_WallSignACDVariableType";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            return adapter;
        }
        /// <summary>
        /// Parameterless entry point for the color lookup. It makes a new connection each time.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignColorAdapter()
        {
            return Get_tblLookup_WallSignColorAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Shares the caller's connection with no transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignColorAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_WallSignColorAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Builds the select-only adapter for the color table.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignColorAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Returns all Pkey and Name rows.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name] FROM tblLookup_WallSignColor";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            return adapter;
        }
        /// <summary>
        /// Parameterless entry point for the display mode lookup.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignDisplayModeAdapter()
        {
            return Get_tblLookup_WallSignDisplayModeAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Shares the caller's connection with no transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignDisplayModeAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_WallSignDisplayModeAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Builds the select-only adapter for the display mode table.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignDisplayModeAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Returns all Pkey and Name rows.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name] FROM tblLookup_WallSignDisplayMode";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            return adapter;
        }
        /// <summary>
        /// Parameterless entry point for the effect lookup.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignEffectAdapter()
        {
            return Get_tblLookup_WallSignEffectAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Shares the caller's connection with no transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignEffectAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_WallSignEffectAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Builds the select-only adapter for the effect table.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignEffectAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // This table's key is selected as PKey, unlike the neighbouring WallSign tables that
            // use Pkey.
            adapter.SelectCommand.CommandText = "SELECT [PKey], [Name] FROM tblLookup_WallSignEffect";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            return adapter;
        }
        /// <summary>
        /// Parameterless entry point for the evaluation type lookup.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignEvaluationTypeAdapter()
        {
            return Get_tblLookup_WallSignEvaluationTypeAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Shares the caller's connection with no transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignEvaluationTypeAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_WallSignEvaluationTypeAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Builds the select-only adapter for the evaluation type table.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignEvaluationTypeAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The text column here is DisplayValue, not Name.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [DisplayValue] FROM tblLookup_WallSignEvaluationType";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            return adapter;
        }
        /// <summary>
        /// Parameterless entry point for the justification lookup.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignJustificationAdapter()
        {
            return Get_tblLookup_WallSignJustificationAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Shares the caller's connection with no transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignJustificationAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_WallSignJustificationAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Builds the select-only adapter for the justification table.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignJustificationAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Returns all Pkey and Name rows.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name] FROM tblLookup_WallSignJustification";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            return adapter;
        }
        /// <summary>
        /// Parameterless entry point for the memory lookup.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignMemoryAdapter()
        {
            return Get_tblLookup_WallSignMemoryAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Shares the caller's connection with no transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignMemoryAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_WallSignMemoryAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Builds the select-only adapter for the memory table.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignMemoryAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The text column here is Description rather than Name.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Description] FROM tblLookup_WallSignMemory";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            return adapter;
        }
        /// <summary>
        /// Parameterless entry point for the misc display mode lookup.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignMiscDisplayModeAdapter()
        {
            return Get_tblLookup_WallSignMiscDisplayModeAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Shares the caller's connection with no transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignMiscDisplayModeAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_WallSignMiscDisplayModeAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Builds the select-only adapter for the misc display mode table.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignMiscDisplayModeAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Returns all Pkey and Name rows.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name] FROM tblLookup_WallSignMiscDisplayMode";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            return adapter;
        }
        /// <summary>
        /// Parameterless entry point for the position lookup.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignPositionAdapter()
        {
            return Get_tblLookup_WallSignPositionAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Shares the caller's connection with no transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignPositionAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_WallSignPositionAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Builds the select-only adapter for the position table.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignPositionAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Returns all Pkey and Name rows.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name] FROM tblLookup_WallSignPosition";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            return adapter;
        }
        /// <summary>
        /// Parameterless entry point for the special display mode lookup.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignSpecialDisplayModeAdapter()
        {
            return Get_tblLookup_WallSignSpecialDisplayModeAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Shares the caller's connection with no transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignSpecialDisplayModeAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_WallSignSpecialDisplayModeAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Builds the select-only adapter for the special display mode table.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignSpecialDisplayModeAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Returns all Pkey and Name rows.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name] FROM tblLookup_WallSignSpecialDisplayMode";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            return adapter;
        }
        /// <summary>
        /// Parameterless entry point for the sign type lookup.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignTypeAdapter()
        {
            return Get_tblLookup_WallSignTypeAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Shares the caller's connection with no transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignTypeAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_WallSignTypeAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Builds the select-only adapter for the sign type table.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WallSignTypeAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // A third column, IsTCPIP, comes back besides Pkey and Name.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [IsTCPIP] FROM tblLookup_WallSignType";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            return adapter;
        }
        /// <summary>
        /// Parameterless entry point for the weekday lookup.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WeekdayAdapter()
        {
            return Get_tblLookup_WeekdayAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Shares the caller's connection with no transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WeekdayAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_WeekdayAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Builds the select-only adapter for the weekday table.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_WeekdayAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The name column is WeekDayName, and the key is spelled PKey.
            adapter.SelectCommand.CommandText = "SELECT [PKey], [WeekDayName] FROM tblLookup_Weekday";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            return adapter;
        }
        /// <summary>
        /// Creates a new, unopened connection for the profile adapter. Update_tblProfile relies on
        /// this overload and disposes that connection itself.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblProfileAdapter()
        {
            return Get_tblProfileAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// Shares the caller's connection with no transaction, for example to save profiles inside
        /// a larger unit of work.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblProfileAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblProfileAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        /// <summary>
        /// This is the only adapter in the file with all four commands configured, so it supports
        /// both Fill and Update. All four commands share the same connection and transaction, which
        /// keeps a whole save on one connection.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblProfileAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The two string literals join at compile time into one query. It reads seven columns,
            // keyed by the Uid GUID, with no filter.
            adapter.SelectCommand.CommandText = "SELECT [Uid], [Name], [Description], [Application], [IsReadOnly], [IsShared], [FKSi" +
                "te] FROM tblProfile";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Upsert: if a row with this Uid already exists, it is updated; otherwise it is
            // inserted. For example, a row added locally whose Uid is already in the database
            // overwrites that record instead of failing on a duplicate key. Either branch touches
            // one row, so the adapter sees one affected row.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Uid] FROM [tblProfile] WHERE [Uid] = @Uid) UPDATE [tblProfile] SET [Name] = @Name, [Description] = @Description, [Application] = @Application, [IsReadOnly] = @IsReadOnly, [IsShared] = @IsShared, [FKSite] = @FKSite WHERE [Uid] = @Uid ELSE INSERT INTO [tblProfile] ([Uid], [Name], [Description], [Application], [IsReadOnly], [IsShared], [FKSite]) VALUES (@Uid, @Name, @Description, @Application, @IsReadOnly, @IsShared, @FKSite);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // Each parameter carries its SQL type, its size and the DataTable column it reads
            // from. During Update, the adapter copies that column's value from each changed row
            // into the parameter. The sizes are 16 bytes for GUIDs, 50 or 255 characters for
            // NVarChar columns, and 1 for bits.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Uid", System.Data.SqlDbType.UniqueIdentifier, 16, "Uid"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 255, "Description"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Application", System.Data.SqlDbType.NVarChar, 50, "Application"));
            // IsReadOnly and IsShared are sent as SQL bit values taken from the row's columns of
            // the same names.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsReadOnly", System.Data.SqlDbType.Bit, 1, "IsReadOnly"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsShared", System.Data.SqlDbType.Bit, 1, "IsShared"));
            // FKSite is a GUID too. It is read from the row's FKSite column just like Uid.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Uses the same upsert text as the insert. A modified row whose Uid has since been
            // removed from the database is therefore inserted again, not reported as affecting
            // zero rows.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Uid] FROM [tblProfile] WHERE [Uid] = @Uid) UPDATE [tblProfile] SET [Name] = @Name, [Description] = @Description, [Application] = @Application, [IsReadOnly] = @IsReadOnly, [IsShared] = @IsShared, [FKSite] = @FKSite WHERE [Uid] = @Uid ELSE INSERT INTO [tblProfile] ([Uid], [Name], [Description], [Application], [IsReadOnly], [IsShared], [FKSite]) VALUES (@Uid, @Name, @Description, @Application, @IsReadOnly, @IsShared, @FKSite);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // A new set of SqlParameter objects is built for this command. A SqlParameter can
            // belong to only one parameter collection, and adding the insert command's instances
            // here would throw ArgumentException.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Uid", System.Data.SqlDbType.UniqueIdentifier, 16, "Uid"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 255, "Description"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Application", System.Data.SqlDbType.NVarChar, 50, "Application"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsReadOnly", System.Data.SqlDbType.Bit, 1, "IsReadOnly"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsShared", System.Data.SqlDbType.Bit, 1, "IsShared"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // The delete matches on Uid alone, with no check of the other columns. If no row has
            // that Uid, zero rows are affected, and by default DataAdapter.Update then raises
            // DBConcurrencyException for that row.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblProfile] WHERE [Uid] = @Uid";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // Uid is the only value the delete needs, mapped from the row's Uid column.
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Uid", System.Data.SqlDbType.UniqueIdentifier, 16, "Uid"));
            return adapter;
        }
        /// <summary>
        /// Saves the added, modified and deleted rows of a profile table using a fresh connection
        /// that exists only for this call.
        /// </summary>
        public static void Update_tblProfile(System.Data.DataTable table)
        {
            // The parameterless builder gives this adapter its own new connection, shared by all
            // four of its commands.
            System.Data.SqlClient.SqlDataAdapter dataAdapter = Get_tblProfileAdapter();
            // Disposing SelectCommand.Connection releases the connection created by the builder.
            // The inner using disposes the adapter first, then the connection. Both are released
            // even if the save throws.
            using (dataAdapter.SelectCommand.Connection)
            using (dataAdapter)
            {
                // Hands the table and this fully configured adapter to the two-argument
                // Update_tblProfile overload, which performs the save.
                Update_tblProfile(table, dataAdapter);
            }
        }
    }
}
