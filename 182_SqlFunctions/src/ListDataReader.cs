/*
 * Reader that wraps a fixed list of ColumnInfo2 rows and an index chosen at construction. It
 * exposes both, but Advance always returns false, HasRows false, FieldCount zero, and ToDataTable
 * returns a new SchemaTable.
 */
using System.Collections.Generic;
using System.Data;
namespace SqlFunctions
{
	internal sealed class ListDataReader : DataReaderBase
	{
		private List<ColumnInfo2> dialogs;

		private int statement;

		/// <summary>
		/// The default index of -1 matches the base class default for CurrentIndex, and the list
		/// starts empty.
		/// </summary>
		internal ListDataReader() : this(-1)
		{
		}

		internal ListDataReader(int stat) : this(stat, new List<ColumnInfo2>())
		{
		}

		internal ListDataReader(int stat, List<ColumnInfo2> dg)
		{
			dialogs = dg;
			statement = stat;
		}

		public override int CurrentIndex()
		{
			int status = statement;
			return status;
		}

		public override List<ColumnInfo2> GetRows()
		{
			// Returns the same list instance given to the constructor, so changes a caller makes
			// to it show through this reader.
			List<ColumnInfo2> list = dialogs;
			return list;
		}

		public override object GetValue(int index)
		{
			object result = null;
			return result;
		}

		public override bool Advance()
		{
			bool success = false;
			return success;
		}

		public override bool IsClosed()
		{
			bool success = false;
			return success;
		}

		public override void Reset()
		{
		}

		public override bool HasRows()
		{
			bool success = false;
			return success;
		}

		public override DataTable ToDataTable()
		{
			DataTable res = new SchemaTable();
			return res;
		}

		public override int FieldCount()
		{
			int status = 0;
			return status;
		}
	}
}
