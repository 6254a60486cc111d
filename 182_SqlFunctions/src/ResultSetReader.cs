/*
 * Exposes a list of result rows as a forward-only reader. The constructor splits the incoming
 * rows. The leading rows that carry the schema marker become a DataTable of column metadata. The
 * rest become data rows. Column type information is then taken from that table. IsClosed moves the
 * cursor and sets the current row. Advance reports whether a current row exists. GetValue converts
 * a field of the current row using the connection's culture. IsClosed must therefore succeed
 * before GetValue is called.
 */
using System;
using System.Net.Sockets;
using Microsoft.Win32;
using System.Management;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Data;

using System.Data.Common;
using System.Collections;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;

namespace SqlFunctions
{
	internal class ResultSetReader : DataReaderBase
	{
		#region Private Members

		private CacheConnection connection;
		private DataTable schemaTable = null;
		private List<ColumnInfo2> rows = null;
		private Int32 rowIndex = -1;
		/// <summary>
		/// Counts every IsClosed call since construction, including the final one past the end.
		/// Reset does not clear it.
		/// </summary>
		private Int32 readCount = 0;
		private ColumnInfo[] columns = null;
		private ColumnInfo2 currentRow = null;
		private String culture = "";
		static private String SchemaMarker = "@isschema";

		#endregion

		#region Special Members / Constructors

		public ResultSetReader(List<ColumnInfo2> columnRows, CacheConnection connection)
		{
			this.connection = connection;
			culture = connection.GetConnectionProperty("culture");
			this.LoadRows(columnRows);
			InitializeColumns();
		}

		#endregion

		#region Public Methods

		public override DataTable ToDataTable()
		{
			return schemaTable;
		}

		public override Object GetValue(int i)
		{
			ColumnInfo column = columns[i];

			// With ResultLimit 10, the eleventh IsClosed call makes readCount 11. From then on,
			// trial-limited columns return the placeholder text instead of the real value.
			if (column.IsTrialLimited && (readCount > connection.ResultLimit))
			{
				return "N/A-Trial Version";
			}

			String value = null;

			if (((RsbItemAdapter)currentRow).IsItemWritable())
			{
				ArrayList values = ((RsbItemAdapter)currentRow).GetValueList();
				// An index outside the value list yields null, which is still passed to the
				// converter below.
				value = ((i > -1) && (i < values.Count) ? (String)values[i] : null);
			}
			else
			{
				value = currentRow.lZ(i.ToString());

			}

			return DataTypeHelper.ConvertValue(value, column.DataType, culture);
		}

		public override Boolean Advance()
		{
			return (currentRow == null ? false : true);
		}

		public override Boolean IsClosed()
		{
			if (rows == null)
			{
				return false;
			}

			// With two rows, successive calls give true, true, false. rowIndex goes 0, 1, 2, and
			// currentRow ends null. If rows is null, the cursor does not move at all.
			rowIndex++;
			readCount++;

			if (rowIndex < rows.Count)
			{
				currentRow = rows[rowIndex];
				return true;
			}

			currentRow = null;
			return false;
		}

		public override void Reset()
		{
			// Leaves rows null, so HasRows would throw after a Reset.
			rows = null;
			schemaTable = null;
			rowIndex = -1;
			currentRow = null;
		}

		public override bool HasRows()
		{
			Boolean hasRows;

			hasRows = rows.Count > 0;
			return hasRows;
		}

		public override int FieldCount()
		{
			return columns.Length;
		}

		#endregion

		#region Private Methods

		private void LoadRows(List<ColumnInfo2> source)
		{
			rows = new List<ColumnInfo2>();
			List<ColumnInfo2> schemaRows = new List<ColumnInfo2>();

			Boolean inSchema;
			inSchema = true;
			// Only a leading run of marked rows counts as schema. For rows [S, S, D, S], two
			// become schema rows. Both later rows become data rows, including the marked one.
			foreach (ColumnInfo2 row in source)
			{
				if (inSchema && row.lZ(SchemaMarker) != null)
				{
					// the following are schema variables, collect these
					schemaRows.Add(row);
				}
				else
				{
					// stop looking - since all schema variables must be beginning
					inSchema = false;

					// store the query variable
					rows.Add(row);
				}
			}

			// convert sys variables to table in order to put them into datatable
			List<ColumnInfo2> columnRows = (List<ColumnInfo2>)connection.BuildColumns((string)null, (ItemList<ColumnInfo2>)schemaRows, false);

			// build columns and rows
			this.schemaTable = BuildSchemaTable(columnRows);
		}

		private void InitializeColumns()
		{
			int count = schemaTable.Rows.Count;
			columns = new ColumnInfo[count];

			int index = 0;
			for (; index < count; ++index)
			{
				DataRow row = schemaTable.Rows[index];
				Type dataType = row["DataType"] as Type;
				bool isKey = (Boolean)row["IsKey"];
				int columnSize = (Int32)row["ColumnSize"];

				ColumnInfo column = new ColumnInfo();
				// A column is limited only when the connection reports a next page and the column
				// is a non-key string.
				column.IsTrialLimited = (connection.HasNextPage && (dataType == typeof(String)) && (!isKey));

				column.DataType = dataType;

				columns[index] = column;
			};
		}

		private DataTable BuildSchemaTable(List<ColumnInfo2> columnRows)
		{
			DataTable table = new DataTable();

			// ColumnNames and ColumnTypes are read as parallel arrays, one DataColumn per index.
			for (int n = 0; n < MetadataBuilder.ColumnNames.Length; n++)
			{
				DataColumn newColumn = new DataColumn(MetadataBuilder.ColumnNames[n], MetadataBuilder.ColumnTypes[n]);
				table.Columns.Add(newColumn);
			}

			DataTable keyedTable = table;

			// Keying on "Id" means two schema rows with the same column name make Rows.Add throw a
			// ConstraintException.
			keyedTable.PrimaryKey = new DataColumn[] { table.Columns["Id"] };

			int ordinal = 0;

			DataRow row;
			foreach (ColumnInfo2 columnRow in columnRows)
			{
				string columnName = columnRow.lZ("ColumnName");
				string baseColumnName = columnRow.lZ("BaseColumnName");

				row = table.NewRow();

				foreach (DataColumn column in table.Columns)
				{
					string name = column.ColumnName;

					if (name.Equals("ColumnName") || name.Equals("Id"))
					{
						row[name] = columnName;
					}
					else if (name.Equals("Ordinal") || name.Equals("ColumnOrdinal"))
					{
						// Ordinal and ColumnOrdinal are zero-based, while ORDINAL_POSITION is
						// one-based. The third column gets 2 and 3.
						row[name] = ordinal;
					}
					else if (name.Equals("ORDINAL_POSITION"))
					{
						row[name] = ordinal + 1;
					}
					else
					{
						row[name] = DataTypeHelper.ConvertValue(columnRow.lZ(name), column.DataType, culture);
					}
				}

				// This is set after the loop, so it overrides any value converted for that column
				// above.
				row["BaseCatalogName"] = DBNull.Value;

				table.Rows.Add(row);

				ordinal++;
			}

			DataTable result = table;

			return result;
		}

		#endregion

		/// <summary>
		/// Holds the per-column settings that GetValue uses: the target type for conversion and the
		/// trial-limit flag.
		/// </summary>
		private sealed class ColumnInfo
		{
			public Type DataType;
			public bool IsTrialLimited = false;
		}
	}
}
