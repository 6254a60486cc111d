/*
 * Lists saved queries as views whose names match the SavedQueryFilter connection property; with no
 * filter it lists nothing. ReadSavedQueries requests the savedquery entity page by page, with Fk
 * collecting each page's rows into rows, and gathers every page into allRows before writing any
 * view. A query with stored fetch XML is written with that XML; otherwise, when
 * IncludeSavedQueryColumnSets is on, one with a column set and a returned type code is written
 * with those instead. Rows whose type code ItK.V rejects are skipped.
 */
using System.Collections;
using System.Collections.Generic;

namespace rms220i
{
	class ItM : MLN, RY, us
	{
		private MsC rows = new MsC();

		private string[] savedQueryFilters;

		private bool includeColumnSets = false;

		public string Fl()
		{
			string result = null;
			return result;
		}

		public void Oz(MxH input)
		{
			this.g(input);
			this.Q();
			this.includeColumnSets = AC.tt(this.cgt.GetConnectionProperty("IncludeSavedQueryColumnSets"), false);
			string filter = this.cgt.GetConnectionProperty("SavedQueryFilter");
			bool hasFilter = !AC.OJ(filter);
			if (!hasFilter)
			{
				return;
			}
			this.savedQueryFilters = AC.hM(filter, true, ",");
			try
			{
				this.ReadSavedQueries(input);
			}
			catch (DY ex)
			{
				this.i(ex);
			}
		}

		public void Fk(MwY row)
		{
			MxL values = ((Mws)(object)row).f();
			this.rows.Add((object)values);
		}

		private void ReadSavedQueries(MxH input)
		{
			string nextPage = null;
			MsC allRows = new MsC();
			while (true)
			{
				MwY request = input.tr();
				request.tv(cgv);
				bool proceed = true;
				request.bt("FetchXml", "<fetch version=\"1.0\" output-format=\"xml-platform\" mapping=\"logical\" distinct=\"false\">\n" + "  " + "<entity name=\"savedquery\">\n" + "    " + "<attribute name=\"name\"/>\n" + "    " + "<attribute name=\"fetchxml\"/>\n" + "    " + "<attribute name=\"columnsetxml\"/>\n" + "    " + "<attribute name=\"description\"/>\n" + "    " + "<attribute name=\"returnedtypecode\"/>\n" + "  " + "</entity>\n" + "</fetch>");
				bool firstPage = AC.OJ(nextPage);
				if (!firstPage)
				{
					// The paging token holds three lines: results returned, page count and cookie.
					// Any other shape ends paging and keeps the rows already read.
					string[] paging = AC.tz(nextPage, "\r\n");
					bool complete = paging.Length == 3;
					if (!complete)
					{
						proceed = false;
						break;
					}
					request.bt("resultsreturned", paging[0]);
					request.bt("pagecount", paging[1]);
					request.bt("cookiestring", paging[2]);
				}
				if (!proceed)
				{
					break;
				}
				// Cleared per page so the last entry in rows belongs to the current page and
				// carries its rows@next token.
				this.rows.Clear();
				input.Ob(cgy.IA(), request, (us)this);
				// An empty page ends the loop before the last-row lookup, which would otherwise
				// ask for index -1.
				if (this.rows.a() == 0)
				{
					break;
				}
				MxL last = (MxL)this.rows.L(this.rows.a() - 1);
				nextPage = last.f("rows@next");
				allRows.N((ICollection)this.rows);
				if (AC.OJ(nextPage))
				{
					break;
				}
			}
			int index = 0;
			while (index < allRows.a())
			{
				MxL row = (MxL)allRows.L(index);
				string name = row.f("Name");
				if (this.MatchesFilter(name))
				{
					string fetchXml = row.f("FetchXml");
					string columnSet = row.f("ColumnSetXml");
					string description = row.f("Description");
					string typeCode = row.f("ReturnedTypeCode");
					if (ItK.V(typeCode))
					{
						if (!AC.OJ(fetchXml))
						{
							input.hr("TableName", name);
							this.G.hr("TableType", "VIEW");
							input.hr("Description", description);
							input.hr("other:fetchxml", fetchXml);
							input.hr("BaseCatalogName", this.cgt.GetCatalogName());
							input.hr("BaseSchemaName", this.cgt.GetSchemaName());
							input.te();
						}
						else if (this.includeColumnSets && !AC.OJ(columnSet) && !AC.tx(typeCode, "none") && !AC.OJ(typeCode))
						{
							input.hr("TableName", name);
							this.G.hr("TableType", "VIEW");
							input.hr("Description", description);
							input.hr("other:columnset", columnSet);
							input.hr("other:returntypecode", typeCode);
							input.hr("BaseCatalogName", this.cgt.GetCatalogName());
							input.hr("BaseSchemaName", this.cgt.GetSchemaName());
							input.te();
						}
					}
				}
				index++;
			}
		}

		/// <summary>
		/// True at the first filter entry that AC.Bt accepts for the name; false when none does,
		/// including when there are no entries.
		/// </summary>
		private bool MatchesFilter(string name)
		{
			bool matches = false;
			int index = 0;
			while (index < this.savedQueryFilters.Length)
			{
				if (AC.Bt(this.savedQueryFilters[index], name))
				{
					matches = true;
					break;
				}
				index++;
			}
			return matches;
		}
	}

}
