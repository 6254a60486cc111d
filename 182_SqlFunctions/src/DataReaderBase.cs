/*
 * Abstract reader over rows held as ColumnInfo2 entries and tied to a QueryState2 owner.
 * Subclasses supply row access, cursor movement and DataTable conversion, and CurrentIndex
 * defaults to -1.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
namespace SqlFunctions
{
	internal abstract class DataReaderBase : CacheRequest
	{
		internal QueryState2 Owner;
		public abstract List<ColumnInfo2> GetRows();

		public abstract object GetValue(int index);

		public abstract bool Advance();

		public abstract bool IsClosed();

		public abstract void Reset();

		public abstract bool HasRows();

		public abstract int FieldCount();

		public virtual int CurrentIndex()
		{
			int status = -1;
			return status;
		}

		public abstract DataTable ToDataTable();

		protected DataReaderBase()
		{
		}
	}
}
