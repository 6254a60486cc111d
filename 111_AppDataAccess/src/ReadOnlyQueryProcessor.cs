/*
 * Runs a statement through the access object from this.h.gr(). It returns a ReplicateSummary
 * holding a row snapshot and the affected-row count, and drops cached data for the target table.
 * ApplyCaching can swap the summary rows for "LastResultInfo" rows on INSERT ... SELECT and
 * records the summary in a bm.
 */
namespace App.DataAccess
{
	using EvdeFen.Sql;

	internal class ReadOnlyQueryProcessor : QueryCommand
	{

		private int rowsAffected = 0;

		protected internal override IResultSet OpenResultSet()
		{
			IDataAccess access;
			IResultSet data;

			if (this.h.D("readonly") && !this.h.U())
				throw ReplicationErrors.b("ExecuteException",
						"The read-only data source supports only SELECT queries.");

			access = this.h.gr();

			// A prepared query in t is executed as is; otherwise ajx is refreshed from base.U()
			// before a SQLQuery is built from this.P.
			if (t != null)
			{
				data = access.ExecuteQuery(t, ajw, this.s);
			}
			else
			{
				this.ajx = base.U();
				SQLQuery dbq = new SQLQuery(this.P, this.b);
				data = access.ExecuteQuery(dbq, this.ajw, this.s);
			}

			this.rowsAffected = (data == null) ? 0 : data.GetRowsAffected();

			// The cache is invalidated before the snapshot is taken, and the finally block closes
			// data even if the snapshot fails, swallowing close errors.
			InvalidateCache();

			try
			{
				return new ReplicateSummary((data == null) ? new ItemList<ResultRow>() : ToSnapshot(data), this.rowsAffected);
			}
			finally
			{
				try
				{
					if (data != null)
						data.Close();
				}
				catch (System.Exception)
				{
				}
			}
		}

		protected internal override void ApplyColumnMetadata()
		{
			Y();
			if (NormalizeStatement())
			{
   				this.ajx = base.U();
			}
		}

		protected internal override void CheckJoinSupport()
		{
			base.CheckJoinSupport();
		}

		protected internal override IResultSet ApplyCaching(IResultSet result)
		{
			result = base.ApplyCaching(result);

			bm _rs = new bm(this.h, ajx.GetName(), this.P);
			// The summary's rows are replaced only when this.h.j() reports "LastResultInfo"; the
			// affected-row count is kept.
			if (HasInsertSelect() && result is ReplicateSummary)
			{
				de provider = this.h.j();
				if (provider.L("LastResultInfo"))
				{
					ItemList<ResultRow> new_metadata = new ItemList<ResultRow>();
					ResultRow[] exinfo =this.h.j().g("LastResultInfo");
					if (null != exinfo)
					{
						foreach (ResultRow _element in exinfo)
						{
							new_metadata.Add(_element);
						}
					}
					result = new ReplicateSummary(new_metadata, result.GetRowsAffected());
				}
			}
			if (result is ReplicateSummary)
			{
				_rs.t(new ReplicateSummary((ReplicateSummary)result));
			}
			this.h.dN(_rs);
			return result;
		}

		public override bool NormalizeStatement()
		{
			if (null == this.k)
			{
				this.k = this.h.O(this.P.GetStatement());
			}

			// this.P is re-set through L only when dv.Modify reports a change.
			bool replace = new dv(this.h).Modify(this.P);
			if (replace)
			{
				L(this.P);
			}
			return base.NormalizeStatement();
		}

		// Whether this is an INSERT INTO SELECT
		protected internal virtual bool HasInsertSelect()
		{
			return (null != this.P && null != this.P.GetInsert() && null != this.P.GetInsert().GetSelect());
		}

		// Convert to SNAPSHOT
		private ItemList<ResultRow> ToSnapshot(IResultSet source)
		{
			// Data record
			ItemList<ResultRow> results;

			// Paged results hand over their rows directly. Other results are read row by row, with
			// each value stored as its ToString text under StringUtil.Se of the column name, and
			// null kept as null.
			if (source is PagedResultSet)
			{
				results = ((PagedResultSet)source).GetRows();
			}
			else
			{
				results = new ItemList<ResultRow>();
				while (source.Next())
				{
					ResultRow dictionary = cL.n();
					for (int z = 0; z < source.GetMetadata().Length; z++)
					{
						EvdeFen.Sql.ColumnInfo tCol = source.GetMetadata()[z];
						object tNewValue = source.GetValue(tCol.GetOrdinal());
						string tName = tCol.GetColumnName();

						string tValue = null;
						if (null != tNewValue)
						{
							tValue = tNewValue.ToString();
						}
						dictionary.Gs(StringUtil.Se(tName), tValue);
					}
					results.Add(dictionary);
				}
			}
			return results;
		}

		private void InvalidateCache()
		{
			HostSettings _userConnection = this.h.gM();
			// Needs ajx set, since its name selects the cached table to drop.
			if (null != _userConnection.ajn)
			{
				_userConnection.ajn.B(ajx.GetName());
			}
		}
	}
}
