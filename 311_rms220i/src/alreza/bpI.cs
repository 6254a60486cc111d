/*
 * Lists the service's tables through one service call. vQ receives each returned table, gives it a
 * unique display name, and emits it unless the tables connection filter excludes it. ListTables
 * must load the naming options and filter before fh runs, because vQ reads them for every item.
 */
using System;

namespace alreza
{
	internal class bpI : bFV, by, eV
	{
		/// <summary>
		/// Counts how many times each base name has been seen, so that repeated names get a number
		/// suffix.
		/// </summary>
		private buo tableNameCounts = new buo();

		private string tablesFilter = "";

		private bool useDisplayNames;

		private bool useSimpleNames;

		public void J(bau input)
		{
			this.Y(input);
			try {
				bFV.u.V();
				if (!Cr.KY(this.b)) {
					aq.d(this.b).R(2, "[Connection: {0}] Acquired read lock", m.oE("connectionid"));
				}
				this.w();
				this.ListTables(input, this.o);
			} catch (rs ex) {
				if (Cr.Wv (ex.d (), "The security context token is expired or is not valid")) {
					this.e.SetConnectionProperty ("_expiredtime", "");
					this.X (true);
					this.ListTables (input, this.o);
				} else {
					throw bgM.T ("CoreException", Cr.wI (ex), new object[0]);
				}
			} finally {
				bFV.u.X ();
				if (!Cr.KY(this.b)) {
					aq.d(this.b).R(2, "[Connection: {0}] Released read lock", m.oE("connectionid"));
				}
			}
		}

		private void ListTables(bau input, boC service)
		{
			this.useDisplayNames = Cr.z(this.e.GetConnectionProperty ("usedisplaynames"), false);
			this.useSimpleNames = Cr.z(this.e.GetConnectionProperty ("usesimplenames"), false);
			// The filter is lower-cased once here so that vQ can compare it with the lower-cased
			// final table name.
			this.tablesFilter = this.e.GetConnectionProperty ("tables");
			if (this.tablesFilter != null) {
				this.tablesFilter = this.tablesFilter.ToLower ();
			}
			((baI)input).fh (service.tP (), this.m, this);
		}

		public string h()
		{
			bIa info = new bIa ();
			info.tx ("<rsb:info                     desc='Executes a stored procedure.'>");
			info.tx ("<input name='*'               desc='Inputs may vary for various operations.' />");
			info.tx ("<output name='tablename'           desc='Displayed table name.' />");
			info.tx ("<output name='internaltablename'   desc='Internal table name.' />");
			info.tx ("<output name='logicalname'   desc='Logical table name.' />");
			info.tx ("<output name='schemaname'   desc='Schema table name.' />");
			info.tx ("<output name='basetemplate'        desc='Base template for the table.' />");
			info.tx ("</rsb:info>");
			string result = info.ToString ();
			return result;
		}

		public void vQ(bCy item)
		{
			string tableName = item.oE ("displayname");
			// The display name is used only when usedisplaynames is on and the name is not empty;
			// otherwise the entity set name is used.
			if (Cr.KY(tableName) || !this.useDisplayNames) {
				tableName = item.oE ("entityset");
			}
			// The first "Account" is stored with count 1 and keeps its name; the second raises the
			// count to 2 and becomes "Account2"; a third becomes "Account3".
			if (this.tableNameCounts.ContainsKey (tableName)) {
				string baseName = tableName;
				int count = (int)this.tableNameCounts.H (baseName);
				count++;
				tableName += count;
				this.tableNameCounts.X (baseName);
				this.tableNameCounts.r(baseName, count);
			} else {
				this.tableNameCounts.r (tableName, 1);
			}
			if (this.useSimpleNames) {
				tableName = Cr.Kq (tableName);
			} else {
				tableName = Cr.KI (tableName);
			}
			this.bva.Pi ("tablename", tableName);
			this.bva.Pi ("internaltablename", item.oE ("entityset"));
			this.bva.Pi ("logicalname", item.oE ("logicalname"));
			this.bva.Pi ("schemaname", item.oE ("schemaname"));
			// The filter is a comma list compared, after trimming, with the final lower-cased
			// name, including any suffix and the Kq or KI change. Rows that fail the filter have
			// their values set but are not emitted.
			if (Cr.KY(this.tablesFilter) || Array.Exists(this.tablesFilter.Split(','), t => t.Trim() == tableName.ToLower())) {
				this.bva.oA ();
			}
		}
	}
}
