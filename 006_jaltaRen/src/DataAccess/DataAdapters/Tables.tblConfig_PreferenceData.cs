/*
 * Builds and runs a SqlDataAdapter that reads and saves the five columns of
 * tblConfig_PreferenceData, where rows are keyed by userID, appID, version and keyName. The update
 * overloads all route into the adapter overload, which hands a DataTable's pending changes to
 * adapter.Update. The insert and update commands both end in an exists-then-update-else-insert
 * step, so saving a row under a key that already exists overwrites its value instead of adding a
 * second row.
 */
using jaltaRen.Framework.Common;
using System.Data.SqlClient;
using System.Data;
namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        

			// Sql Query Methods
        public static SqlDataAdapter Get_tblConfig_PreferenceDataAdapter( SqlConnection connection ,SqlTransaction transaction)
        {
			// All four commands get the same connection and transaction, so one adapter's reads
			// and writes share that transaction's scope.
			SqlDataAdapter _dataAdapter= new SqlDataAdapter();


				_dataAdapter.SelectCommand = new SqlCommand();
				_dataAdapter.InsertCommand = new SqlCommand();
				_dataAdapter.UpdateCommand = new SqlCommand();
				_dataAdapter.DeleteCommand = new SqlCommand();

                // Has no parameters or WHERE clause, so a Fill returns every row in the table.
                _dataAdapter.SelectCommand.CommandText = "SELECT [userID], [appID], [version], [keyName], [value] FROM tblConfig_PreferenceData";
                _dataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
                _dataAdapter.SelectCommand.Connection = connection;
                _dataAdapter.SelectCommand.Transaction=transaction;

				// Upsert: a new DataRow whose four key values already exist in the table only
				// overwrites [value] there.
				_dataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [userID] , [appID] , [version] , [keyName] FROM [tblConfig_PreferenceData] "
					+ "WHERE [userID] = @userID AND [appID] = @appID AND [version] = @version AND [keyName] = @keyName) "
					+ "UPDATE [tblConfig_PreferenceData] SET [value] = @value "
					+ "WHERE [userID] = @userID AND [appID] = @appID AND [version] = @version AND [keyName] = @keyName "
					+ "ELSE "
					+ "INSERT INTO [tblConfig_PreferenceData] ([userID], [appID], [version], [keyName], [value]) VALUES (@userID, @appID, @version, @keyName, @value);"; 
				_dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
				_dataAdapter.InsertCommand.Connection =connection ;
				_dataAdapter.InsertCommand.Transaction=transaction;
				// Each parameter binds by source column name, so the DataTable must have columns
				// named userID, appID, version, keyName and value; the key parameters are sized 50
				// and value 512.
				_dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@userID", System.Data.SqlDbType.NVarChar,50,"userID"));
				_dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@appID", System.Data.SqlDbType.NVarChar,50,"appID"));
				_dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@version", System.Data.SqlDbType.NVarChar,50,"version"));
				_dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@keyName", System.Data.SqlDbType.NVarChar,50,"keyName"));
				_dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@value", System.Data.SqlDbType.NVarChar,512,"value"));
  				// First deletes the row under its old key, but only when the key changed, then
  				// upserts under the new key. For example, keyName edited from "a" to "b" removes
  				// row "a" and inserts or overwrites "b"; with the key unchanged, the NOT clause
  				// makes the delete match nothing and only [value] is updated.
  				_dataAdapter.UpdateCommand.CommandText = "DELETE FROM [tblConfig_PreferenceData] WHERE [userID] = @Original_userID AND [appID] = @Original_appID AND [version] = @Original_version AND [keyName] = @Original_keyName AND NOT ([userID] = @userID AND [appID] = @appID AND [version] = @version AND [keyName] = @keyName); "
					+ "IF EXISTS(SELECT [userID] , [appID] , [version] , [keyName] FROM [tblConfig_PreferenceData] "
					+ "WHERE [userID] = @userID AND [appID] = @appID AND [version] = @version AND [keyName] = @keyName) "
					+ "UPDATE [tblConfig_PreferenceData] SET [value] = @value "
					+ "WHERE [userID] = @userID AND [appID] = @appID AND [version] = @version AND [keyName] = @keyName "
					+ "ELSE "
					+ "INSERT INTO [tblConfig_PreferenceData] ([userID], [appID], [version], [keyName], [value]) VALUES (@userID, @appID, @version, @keyName, @value);"; 
				_dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
				_dataAdapter.UpdateCommand.Connection =connection ;
				_dataAdapter.UpdateCommand.Transaction=transaction;
				_dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@userID", System.Data.SqlDbType.NVarChar,50,"userID"));
				_dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@appID", System.Data.SqlDbType.NVarChar,50,"appID"));
				_dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@version", System.Data.SqlDbType.NVarChar,50,"version"));
				_dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@keyName", System.Data.SqlDbType.NVarChar,50,"keyName"));
				// SourceVersion Original makes these four read the row's pre-edit key values,
				// which the leading DELETE needs to find the old row.
				_dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_userID", System.Data.SqlDbType.NVarChar,50,"userID")).SourceVersion = System.Data.DataRowVersion.Original;
				_dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_appID", System.Data.SqlDbType.NVarChar,50,"appID")).SourceVersion = System.Data.DataRowVersion.Original;
				_dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_version", System.Data.SqlDbType.NVarChar,50,"version")).SourceVersion = System.Data.DataRowVersion.Original;
				_dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_keyName", System.Data.SqlDbType.NVarChar,50,"keyName")).SourceVersion = System.Data.DataRowVersion.Original;
				_dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@value", System.Data.SqlDbType.NVarChar,512,"value"));
  				// Matches on the four key columns only, so [value] plays no part in which row is
  				// removed.
  				_dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_PreferenceData] WHERE [userID] = @userID AND [appID] = @appID AND [version] = @version AND [keyName] = @keyName";
				_dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
				_dataAdapter.DeleteCommand.Connection =connection ;
				_dataAdapter.DeleteCommand.Transaction=transaction;
				_dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@userID", System.Data.SqlDbType.NVarChar,50,"userID"));
				_dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@appID", System.Data.SqlDbType.NVarChar,50,"appID"));
				_dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@version", System.Data.SqlDbType.NVarChar,50,"version"));
				_dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@keyName", System.Data.SqlDbType.NVarChar,50,"keyName"));

                return _dataAdapter;

        }
        /// <summary>
        /// Opens no shared transaction; the adapter comes from the parameterless overload, and both
        /// it and its connection are disposed once the update returns.
        /// </summary>
        public static void Update_tblConfig_PreferenceData( DataTable table )
        {
			SqlDataAdapter _dataAdapter= Get_tblConfig_PreferenceDataAdapter();
			// Disposing the select command's connection also ends the insert, update and delete
			// commands' use of it, since all four share it.
			using (_dataAdapter.SelectCommand.Connection)
			using (_dataAdapter)
			{
				Update_tblConfig_PreferenceData(table,_dataAdapter);
			}
        }
        /// <summary>
        /// The caller owns the connection and transaction; neither is disposed or committed here.
        /// </summary>
        public static void Update_tblConfig_PreferenceData( DataTable table , SqlConnection connection ,SqlTransaction transaction)
        {
			SqlDataAdapter _dataAdapter= Get_tblConfig_PreferenceDataAdapter(connection, transaction);
			Update_tblConfig_PreferenceData(table,_dataAdapter);
        }
        public static void Update_tblConfig_PreferenceData( DataTable table , SqlDataAdapter adapter)
        {
            // Sends each Added, Modified and Deleted row to the insert, update or delete command
            // in turn; unchanged rows issue no SQL.
            adapter.Update(table);    
        }
		
        public static SqlDataAdapter Get_tblConfig_QueueAdapter()
        {
            // Creates a new connection from ConnectionUtilty's connection string with no
            // transaction; the caller must dispose that connection.
            return Get_tblConfig_QueueAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        public static SqlDataAdapter Get_tblConfig_QueueAdapter(SqlConnection connection)
        {
            // Passes a null transaction, so the commands run outside any transaction unless the
            // connection itself is enlisted in one.
            return Get_tblConfig_QueueAdapter(connection, null);
        }

    }
}
