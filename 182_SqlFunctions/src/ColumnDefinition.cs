/*
 * Holds one column parsed from a CREATE TABLE statement and maps its SQL type word to a short type
 * name such as 'int' or 'datetime'. GetClrType passes SqlType to ToClrTypeName, which upper-cases
 * it and looks it up in the shared map from GetTypeMap; an unknown type throws. String fields
 * start empty, and the flags start as nullable, not a key and not unique.
 */
using System;
using System.Threading;

namespace SqlFunctions
{
	internal class ColumnDefinition
	{
		public string ColumnName = "";

		public string Size = "";

		public string SqlType = "";

		public string DefaultValue = "";

		/// <summary>
		/// Stays true unless the parser meets NOT NULL for this column.
		/// </summary>
		public bool IsNullable = true;

		public bool IsPrimaryKey = false;

		public bool IsUnique = false;

		/// <summary>
		/// Either empty or the literal 'AUTOINCREMENT'; CreateTableStatement.ToSql writes it only
		/// when it is non-empty.
		/// </summary>
		public string AutoIncrement = "";

		public string GetClrType()
		{
			string result = ColumnDefinition.ToClrTypeName(this.SqlType);
			return result;
		}

		/// <summary>
		/// Fills the shared map on first use. The emptiness check runs under the lock, so the map
		/// is filled once and no caller gets it before it is full.
		/// </summary>
		private static EntryMap<string, string> GetTypeMap()
		{
			EntryMap<string, string> result;
			bool filled = false;
			if (!filled)
			{
				EntryMap<string, string> lockObject;
				Monitor.Enter(lockObject = ColumnDefinition.TypeMap);
				try
				{
					if (ColumnDefinition.TypeMap.JH() > 0)
					{
						return ColumnDefinition.TypeMap;
					}
					// Several SQL names share one result: TINYINT, SMALLINT, INT and INTEGER all
					// give 'int'. NUMERIC gives 'double', while DECIMAL gives 'decimal'.
					ColumnDefinition.TypeMap.Ji("BIT", "bool");
					ColumnDefinition.TypeMap.Ji("TINYINT", "int");
					ColumnDefinition.TypeMap.Ji("SMALLINT", "int");
					ColumnDefinition.TypeMap.Ji("INT", "int");
					ColumnDefinition.TypeMap.Ji("INTEGER", "int");
					ColumnDefinition.TypeMap.Ji("DOUBLE", "double");
					ColumnDefinition.TypeMap.Ji("BIGINT", "long");
					ColumnDefinition.TypeMap.Ji("FLOAT", "double");
					ColumnDefinition.TypeMap.Ji("DECIMAL", "decimal");
					ColumnDefinition.TypeMap.Ji("NUMERIC", "double");
					ColumnDefinition.TypeMap.Ji("DATE", "datetime");
					ColumnDefinition.TypeMap.Ji("TIME", "datetime");
					ColumnDefinition.TypeMap.Ji("TIMESTAMP", "datetime");
					ColumnDefinition.TypeMap.Ji("DATETIME", "datetime");
					ColumnDefinition.TypeMap.Ji("VARCHAR", "string");
					ColumnDefinition.TypeMap.Ji("TEXT", "string");
					ColumnDefinition.TypeMap.Ji("NVARCHAR", "string");
				}
				finally
				{
					Monitor.Exit(lockObject);
				}
				result = ColumnDefinition.TypeMap;
			}
			else
			{
				result = ColumnDefinition.TypeMap;
			}
			return result;
		}

		private static string ToClrTypeName(string sqlType)
		{
			// Keys are stored upper-case, so 'varchar' becomes 'VARCHAR' and yields 'string'. The
			// size is kept in Size, so 'VARCHAR(20)' arrives here as the bare type word.
			string key = sqlType.ToUpper();
			EntryMap<string, string> map = ColumnDefinition.GetTypeMap();
			string result;
			bool known = map.ContainsKey(key);
			if (known)
			{
				result = ColumnDefinition.GetTypeMap().JY(key);
			}
			else
			{
				// An unmatched type such as 'BLOB' is reported with its upper-cased text in the
				// message.
				string errorCode = "QueryException";
				string message = "The value [{0}] is not valid as a data type.";
				object[] args = new object[1];
				args[0] = key;
				throw CacheErrors.l(errorCode, message, args);
			}
			return result;
		}

		/// <summary>
		/// Shared by every instance and also used as the lock object; GetTypeMap treats an empty
		/// map as not yet filled.
		/// </summary>
		private static EntryMap<string, string> TypeMap = new EntryMap<string, string>();
	}
}
