/*
 * Lists the tables, and then the saved-query views, that a metadata request asks for, each part
 * gated by its own qe check in Oz. ReadTables loads the naming mode, the simple-names flag and the
 * table filter from connection properties, then passes this object to input.Ob so each returned
 * row comes back through Fk. Fk picks a display name, makes repeated names unique through
 * nameCounts, which lasts across rows, and writes the table's fields to G. Saved-query views are
 * handed to a new ItM.
 */
using System;
using System.Collections.Generic;

namespace rms220i
{
	class ItH : MLN, RY, us
	{
		private string displayTableNames;

		private bool useSimpleNames;

		public void Oz(MxH input)
		{
			bool skip = !qe.Oj(input);
			if (!skip)
			{
				ListTables(input);
			}
			skip = !qe.Oc(input);
			if (!skip)
			{
				ListSavedQueryViews(input);
			}
		}

		private void ListSavedQueryViews(MxH input)
		{
			((MxM)(object)input).hX((RY)new ItM(), cgv);
		}

		private void ListTables(MxH input)
		{
			this.g(input);
			this.Q();
			try
			{
				this.ReadTables(input, cgy);
			}
			catch (DY ex)
			{
				this.i(ex);
			}
		}

		private void ReadTables(MxH input, MLj operations)
		{
			// The mode defaults to "NONE", which makes Fk use the entityset name; any mode Fk does
			// not recognise leaves the name null for its fallback check.
			this.displayTableNames = AC.tB(this.cgt.GetConnectionProperty("UseDisplayTableNames"), "NONE");
			this.useSimpleNames = AC.tt(this.cgt.GetConnectionProperty("usesimplenames"), false);
			this.tableFilter = this.cgt.GetConnectionProperty("tables");
			bool noFilter = this.tableFilter == null;
			if (!noFilter)
			{
				// Lower-cased once here because Fk compares each entry with the lower-cased table
				// name, which makes the match case-insensitive.
				this.tableFilter = this.tableFilter.ToLower();
			}
			((MxM)(object)input).Ob(operations.In(), (MwY)this.cgv, (us)this);
		}

		public string Fl()
		{
			string result = "";
			return result;
		}

		public void Fk(MwY row)
		{
			string tableName = null;
			bool l = !AC.tx(this.displayTableNames, "NONE");
			if (!l)
			{
				tableName = row.tq("entityset");
			}
			else
			{
				l = !AC.tx(this.displayTableNames, "LOCALIZED");
				if (!l)
				{
					tableName = row.tq("localizeddisplayname");
				}
				else
				{
					l = !AC.tx(this.displayTableNames, "USERLOCALIZED");
					if (!l)
					{
						tableName = row.tq("userlocalizeddisplayname");
					}
				}
			}
			l = !AC.OJ(tableName);
			if (!l)
			{
				tableName = row.tq("entityset");
			}
			// Duplicates are counted on the raw name before formatting: a second "account" becomes
			// "account2", a third "account3". The count is kept before the filter check, so a
			// table the filter drops still advances later suffixes.
			l = !this.nameCounts.ContainsKey((object)tableName);
			if (!l)
			{
				string baseName = tableName;
				int count = (int)this.nameCounts.i(baseName);
				count++;
				tableName = string.Concat((object)tableName, count);
				this.nameCounts.Remove(baseName);
				this.nameCounts.a(baseName, (object)count);
			}
			else
			{
				this.nameCounts.a(tableName, (object)1);
			}
			l = !this.useSimpleNames;
			if (!l)
			{
				tableName = AC.Oh(tableName);
			}
			else
			{
				tableName = AC.Ob(tableName);
			}
			this.G.hr("TableName", tableName);
			this.G.hr("TableType", "TABLE");
			this.G.hr("InternalTableName", row.tq("entityset"));
			this.G.hr(IHN.Vb, row.tq(IHN.Vb));
			this.G.hr(IHN.Vc, row.tq(IHN.Vc));
			this.G.hr("BaseCatalogName", this.cgt.GetCatalogName());
			this.G.hr("BaseSchemaName", this.cgt.GetSchemaName());
			this.G.hr("Description", row.tq("description"));
			// The filter is a comma-separated list of lower-cased names, so "account,contact"
			// admits only those two. An empty filter admits every table.
			l = !AC.OJ(this.tableFilter) && !Array.Exists(this.tableFilter.Split(','), t => t.Trim() == tableName.ToLower());
			if (!l)
			{
				this.G.te();
			}
		}

		private MsK nameCounts = new MsK();

		private string tableFilter = "";
	}

}
