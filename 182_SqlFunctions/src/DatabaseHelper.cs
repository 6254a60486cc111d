namespace SqlFunctions
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	/// <summary>
	/// Helper methods for running SQL against a database session.
	/// </summary>
	internal class DatabaseHelper
	{
		private DatabaseHelper()
		{
		}


		public static Database CreateConnection(string dbType,string connectString,QueryOptions options)
		{
			Database r = new Database(dbType,connectString,options);
			Database result = r;
			return result;
		}

		///<summary>
		/// Gets a listing of all tables available on the connection.
		///</summary>
		///<returns>Array containing the names of all tables found.</returns>
		public static string[] GetTableNames(System.Data.Common.DbConnection connection)
		{
			List<string> l = new List<string>();
			DataTable J;
            string r;

			J = connection.GetSchema("Tables");
            r = "TABLE_NAME";
			// Providers name the table-name column differently, so "TABLE_NAME" is tried first and
			// then "NAME". If neither exists, the list is empty.
			if(!J.Columns.Contains(r))
			{
				r="NAME";
			}

			if(J.Columns.Contains(r))
			{
				foreach ( DataRow row in J.Rows)
				{
					// The list can also include views or system tables, depending on the
					// provider's schema collection.
					l.Add(row[r].ToString());
				}
			}

			string[] result = l.ToArray();
			return result;
		}

		public static bool TableExists(Database database, string tableName)
		{
			string[] cmd;
			
			if(database.IsClosed()){
				database.Open();
			}
			
			cmd = database.GetTableNames();
			
			foreach (string s in cmd)
			{
				// Names are compared without regard to case, so a table whose name differs only in
				// case counts as existing.
				if (StringUtil.EqualsIgnoreCase(s, tableName))
				{
					return true;
				}
			}
			return false;
		}

		///<summary>
		///Gets the specified table or view.
		///</summary>
		///<param name="tableName">Name of table/view.</param>
		///<returns> SQL Query - "select * from sometable".</returns>
		public static string BuildSelectQuery(Database database, string tableName, string filter)
		{
			string query = "SELECT * FROM " + database.QuoteIdentifier(tableName);
			string result;
			if (filter != null && !filter.Equals(""))
				query += " WHERE " + filter;
			result = query;
			return result;
		}

		/// <summary>
		/// Drops the specified table if it exists.
		/// </summary>
		/// <param name="tableName">Table name.</param>
		public static void DropTable(Database database, string tableName)
		{
			string deleteSQL;
			if(database.IsClosed()){
				database.Open();
			}
			
			// Dropping a table that does not exist does nothing and raises no error.
			if(!TableExists(database,tableName)){
				return;
			}
			
			deleteSQL = "DROP TABLE " + database.QuoteIdentifier(tableName);
			database.Prepare(deleteSQL, false);
			database.ExecuteNonQuery();
		}

		///<summary>
		///Issues a SQL statement.  Assumes query returns no rows.
		///</summary>
		///<param name="sql">SQL statement.</param>
		public static void ExecuteScript(Database database, string sql)
		{
			if (database.IsClosed()) 
				database.Open();

			// Use false for needResults because it can't return results
			database.Prepare(sql, false);
			database.ExecuteNonQuery();
		}

		/// <summary>
		/// Executes an SQL statement with the specified string parameters
		/// without returning any values.
		/// </summary>
		/// <param name="sql">SQL statement to execute.</param>
		/// <param name="values">Collection of parameter values.</param>
		public static void ExecuteWithParameters(Database database, string sql, ObjectList values)
		{
			if (database.IsClosed()) 
				database.Open();

			// Use false for needResults because it can't return results
			database.Prepare(sql, false);
			for(int index=0;index<values.ItemCount();index++){
				// Every value is bound as a string, whatever its actual type, and each gets a
				// generated positional name, p1, p2 and so on, with the provider prefix.
				database.AddParameter(Database.StringDbType, values.GetItem(index));
			}
			database.ExecuteNonQuery();
		}
	}
}
