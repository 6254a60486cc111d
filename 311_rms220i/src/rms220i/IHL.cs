/*
 * Runs a paged RetrieveMultiple query against the Organization service and turns each returned
 * record into an output row. Oz reads the row counter, the row window and the option-set label
 * settings, then builds the request body with P. P wraps caller-supplied FetchXML when one is
 * given, and otherwise builds a QueryExpression with orders, columns and page info. IG keeps one
 * record in J and writes it out only when the next record arrives. columnIndexes assigns each
 * column name a stable position across all rows of one call.
 */
using System;
using System.Runtime.CompilerServices;
using rms220i;

namespace rms220i {
internal class IHL : ItA, RY, ItN
{
	/// <summary>
	/// Output key prefix; when it is set, unprefixed column names become prefix.column.
	/// </summary>
	protected internal string t = "";
	protected internal rms220i.IHv J = null;
	/// <summary>
	/// Upper row bound read from the IHN.AD input; -1 turns off windowing in IG.
	/// </summary>
	protected internal int H = -1;
	/// <summary>
	/// Lower row bound read from the IHN.Af input, compared against the running row counter cip.
	/// </summary>
	protected internal int l = -1;
	/// <summary>
	/// Running row number, seeded from the IHN.Ab input. It is incremented once per row written,
	/// and is used for windowing and for the rows@next continuation.
	/// </summary>
	protected internal int cip = 0;
	protected internal bool ciq = false;
	/// <summary>
	/// When true, option-set fields output their label from IHv.H instead of their raw value.
	/// </summary>
	protected internal bool cir = false;
	/// <summary>
	/// When true, columns ending in IHN.m lose that suffix and output their option-set label.
	/// </summary>
	protected internal bool cis = false;
	/// <summary>
	/// pageNumber and pagingCookie are not reset by Oz, so a call that omits them reuses the values
	/// from the previous call on this instance.
	/// </summary>
	private int pageNumber = 1;
	private string pagingCookie = "";
	/// <summary>
	/// Page size used when the input gives no IHN.Ag value.
	/// </summary>
	private static int DefaultPageSize = 50;
	private static string FetchEnvelope = "\n  <soap:Body>\n    <RetrieveMultiple xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n      <query i:type=\"b:FetchExpression\" xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n        <b:Query>{0}\n        </b:Query>\n      </query>\n    </RetrieveMultiple>\n  </soap:Body>\n</soap:Envelope>";
	/// <summary>
	/// Placeholders: {0} entity, {1} orders, {2} column set, {3} page info and {4} criteria, which
	/// is inserted as raw XML.
	/// </summary>
	private static string QueryEnvelope = "\n  <soap:Body>\n    <RetrieveMultiple xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\">\n      <query i:type=\"b:QueryExpression\"\n      xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\"\n      xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">{2}{4}\n        <b:EntityName>{0}</b:EntityName>\n        <b:Orders>{1}\n        </b:Orders>{3}\n      </query>\n    </RetrieveMultiple>\n  </soap:Body>\n</soap:Envelope>";
	private static string PageInfoTemplate = "\n         <b:PageInfo>\n           <b:Count>{0}</b:Count>\n           <b:PageNumber>{1}</b:PageNumber>\n           <b:PagingCookie>{2}</b:PagingCookie>\n           <b:ReturnTotalRecordCount>true</b:ReturnTotalRecordCount>\n         </b:PageInfo>";
	private static string OrderTemplate = "\n           <b:OrderExpression>\n              <b:AttributeName>{0}</b:AttributeName>\n              <b:OrderType>{1}</b:OrderType>\n           </b:OrderExpression>";
	private static string ColumnSetTemplate = "\n        <b:ColumnSet>\n          <b:AllColumns>{0}</b:AllColumns>\n          <b:Columns>{1}\n          </b:Columns>\n        </b:ColumnSet>";
	private static string ColumnTemplate = "\n              <arr:string xmlns:arr=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\">{0}</arr:string>";
	private MsK columnIndexes = null;
	public string Fl()
	{
		string result = "";
		return result;
	}
	public void Oz(MxH input)
	{
		base.T(input);
		rms220i.IHN.V(rms220i.IHN.Q, base.v);
		rms220i.IHN.V("_persist_serverversion", base.v);
		// Each option is read only when present, so the field defaults above hold otherwise.
		if (!AC.OJ(input.th(rms220i.IHN.Ab)))
		{
			this.cip = AC.R(input.th(rms220i.IHN.Ab), 0);
		}
		if (!AC.OJ(input.th(rms220i.IHN.AD)))
		{
			this.H = AC.R(input.th(rms220i.IHN.AD), -1);
		}
		if (!AC.OJ(input.th(rms220i.IHN.Af)))
		{
			this.l = AC.R(input.th(rms220i.IHN.Af), -1);
		}
		if (!AC.OJ(input.th(rms220i.IHN.A)))
		{
			this.cir = AC.tt(input.th(rms220i.IHN.A), true);
		}
		if (!AC.OJ(input.th(rms220i.IHN.l)))
		{
			this.cis = AC.tt(input.th(rms220i.IHN.l), false);
		}
		this.t = input.th("OutputKeyPrefix");
		this.ciq = AC.tt(input.th(""), false);
		this.J = null;
		// A fresh map per call, so column positions restart at 0 for each query.
		this.columnIndexes = new MsK();
		string serviceUrl = input.th(rms220i.IHN.Q);
		string requestBody = this.P(input);
		IIK key = this.c();
		IDe client = this.Ik(key);
		try
		{
			client.ny(serviceUrl + "/XRMServices/2011/Organization.svc", requestBody);
		}
		catch (DY ex)
		{
			throw;
		}
		catch (Exception ex)
		{
			throw IMv.H("CoreException", MqD.w(ex), new object[0]);
		}
	}
	public void IG(object response)
	{
		rms220i.IHv page = (rms220i.IHv)response;
		// The first record is only stored. Every later call first writes out the stored record J
		// and then replaces it with the new one.
		if (this.J == null)
		{
			this.J = page;
		}
		else
		{
			MsC row = new MsC();
			row.j(this.columnIndexes.T());
			MsR enumerator = this.J.E.B();
			while (enumerator.kA())
			{
				bool stripSuffix = false;
				string columnName = (string)enumerator.kG();
				// A column qualifies for stripping only if it is strictly longer than the suffix,
				// so a name equal to the suffix is never reduced to an empty string.
				bool hasSuffix = this.cis && columnName.Length > rms220i.IHN.m.Length && columnName.EndsWith(rms220i.IHN.m);
				if (hasSuffix)
				{
					stripSuffix = true;
				}
				rms220i.IHv.iz field = (rms220i.IHv.iz)this.J.E.i(columnName);
				string value;
				// Labels are used only for optionsetvalue and optionsetvaluecollection fields, and
				// only when cir is set or the column is being stripped.
				if ((this.cir || stripSuffix) && (AC.tx(field.e, "optionsetvalue") || AC.tx(field.e, "optionsetvaluecollection")))
				{
					value = (string)this.J.H.i(columnName);
				}
				else
				{
					value = field.V;
				}
				// The prefix is lowercased and added only to fields whose l is empty; for example
				// t "Acct" and column "name" give "acct.name".
				bool addPrefix = !AC.OJ(this.t) && AC.OJ(field.l);
				if (addPrefix)
				{
					string format = "{0}.{1}";
					string[] array = new string[2];
					array[0] = this.t.ToLower();
					array[1] = columnName;
					columnName = AC.kL(format, array);
				}
				if (stripSuffix)
				{
					// Stripping happens after prefixing and removes IHN.m.Length characters from
					// the end, so the prefix is kept.
					columnName = MCp.j(columnName, 0, columnName.Length - rms220i.IHN.m.Length);
				}
				bool isNewColumn = !this.columnIndexes.ContainsKey(columnName);
				int index;
				// A name not seen before gets the next position and the row is widened to fit.
				// Rows written earlier are not widened, so later rows can carry more columns than
				// earlier ones.
				if (isNewColumn)
				{
					index = this.columnIndexes.T();
					this.columnIndexes.a(columnName, index);
					row.j(this.columnIndexes.T());
					row.Y(index, value);
				}
				else
				{
					index = (int)this.columnIndexes.i(columnName);
					row.Y(index, value);
				}
			}
			MwY writer = base.i.tk();
			writer.tm(true);
			writer.tz(this.columnIndexes);
			writer.kW(row);
			int currentRow = this.cip;
			this.cip++;
			// When the page reports more data, the continuation is cip, the next page number and
			// the page's cookie, joined by CRLF. For example cip 50 on page 1 gives
			// "50\r\n2\r\n<cookie>".
			if (AC.tt(page.v, false))
			{
				base.i.hr("rows@next", string.Concat(new object[]
				{
					this.cip,
					"\r\n",
					this.pageNumber + 1,
					"\r\n",
					page.O
				}));
			}
			if (this.H != -1)
			{
				// currentRow is the counter before increment, so with l 10 and H 20 only rows 10
				// through 19 are emitted. With the default l of -1, every row below H qualifies.
				if (currentRow < this.H && currentRow >= this.l)
				{
					base.i.te();
				}
				this.J = page;
			}
			else
			{
				base.i.te();
				this.J = page;
			}
		}
	}
	protected internal virtual string P(MxH input)
	{
		if (!AC.OJ(input.th(rms220i.IHN.Ai)))
		{
			this.pagingCookie = input.th(rms220i.IHN.Ai);
		}
		if (!AC.OJ(input.th(rms220i.IHN.AR)))
		{
			this.pageNumber = AC.R(input.th(rms220i.IHN.AR), 1);
		}
		string pageSize = input.th(rms220i.IHN.Ag);
		// An absent page size falls back to 50.
		if (AC.OJ(pageSize))
		{
			pageSize = string.Concat(rms220i.IHL.DefaultPageSize);
		}
		string page = string.Concat(this.pageNumber);
		string fetchXml = input.th(rms220i.IHN.VU);
		string result;
		if (AC.OJ(fetchXml))
		{
			result = this.P(input, pageSize, page, this.pagingCookie);
		}
		else
		{
			// Paging attributes are inserted by text replacement on the literal "<fetch " with its
			// trailing space. For example <fetch mapping="logical"> becomes <fetch
			// paging-cookie="" page="1" count="50" mapping="logical">. FetchXML that does not
			// contain that exact text gets no paging.
			fetchXml = fetchXml.Replace("<fetch ", string.Concat(new string[]
			{
				"<fetch paging-cookie=\"",
				this.pagingCookie,
				"\" page=\"",
				page,
				"\" count=\"",
				pageSize,
				"\" "
			}));
			// CRLF pairs are removed before the XML is passed to AC.OA and placed into the
			// envelope.
			fetchXml = fetchXml.Replace("\r\n", "");
			fetchXml = AC.OA(fetchXml);
			string template = rms220i.IHL.FetchEnvelope;
			string[] args = new string[1];
			args[0] = fetchXml;
			result = AC.kL(template, args);
		}
		return result;
	}
	protected internal virtual IIK c()
	{
		IIK result = IIK.N(this);
		return result;
	}
	protected internal virtual IDe Ik(IIK key)
	{
		IDe result = IDe.w(base.v, key, base.M);
		return result;
	}
	/// <summary>
	/// Builds the QueryExpression body. Orders and column set are expanded from their
	/// comma-separated input strings, and the criteria text is inserted as given.
	/// </summary>
	protected internal virtual string P(MxH input, string pageSize, string page, string cookie)
	{
		string maxRows = input.th(rms220i.IHN.AD);
		string criteria = input.th(rms220i.IHN.Ak);
		string columns = input.th(rms220i.IHN.Ac);
		string entityName = input.th(rms220i.IHN.e);
		string orderBy = input.th(rms220i.IHN.AQ);
		string pageInfo = this.BuildPageInfo(pageSize, page, cookie);
		string template = rms220i.IHL.QueryEnvelope;
		string[] args = new string[6];
		args[0] = entityName;
		args[1] = this.BuildOrders(orderBy);
		args[2] = this.BuildColumnSet(columns);
		args[3] = pageInfo;
		args[4] = criteria;
		args[5] = maxRows;
		string result = AC.kL(template, args);
		return result;
	}
	private string BuildOrders(string orderBy)
	{
		string text = "";
		if (!AC.OJ(orderBy))
		{
			// Each comma-separated item must give exactly two parts, an attribute and a direction,
			// such as "name asc". asc and desc match in any case, and any other direction throws.
			string[] array = AC.tz(orderBy, ",");
			for (int index = 0; index < array.Length; index++)
			{
				string[] array2 = AC.tz(array[index], " ");
				if (array2.Length != 2)
				{
					throw IMv.H("CoreException", "Invalid ordertype format.", new object[0]);
				}
				if (array2[1].ToLower().Equals("asc"))
				{
					text += AC.kL(rms220i.IHL.OrderTemplate, new string[]
					{
						array2[0],
						"Ascending"
					});
				}
				else
				{
					if (!array2[1].ToLower().Equals("desc"))
					{
						throw IMv.H("CoreException", "The order by string is invalid.", new object[0]);
					}
					text += AC.kL(rms220i.IHL.OrderTemplate, new string[]
					{
						array2[0],
						"Descending"
					});
				}
			}
		}
		return text;
	}
	private string BuildColumnSet(string columns)
	{
		string text = "";
		// An empty list or "*" gives AllColumns true with no column elements. Any explicit list
		// gives AllColumns false and one arr:string element per name.
		if (!AC.OJ(columns) && !columns.Equals("*"))
		{
			string[] array = AC.tz(columns, ",");
			for (int index = 0; index < array.Length; index++)
			{
				text += AC.kL(rms220i.IHL.ColumnTemplate, new string[]
				{
					array[index]
				});
			}
		}
		return AC.kL(rms220i.IHL.ColumnSetTemplate, new string[]
		{
			AC.OJ(text) ? "true" : "false",
			text
		});
	}
	/// <summary>
	/// Fills the PageInfo template in the order count, page number, paging cookie; the total record
	/// count is always requested.
	/// </summary>
	private string BuildPageInfo(string pageSize, string page, string cookie)
	{
		string template = rms220i.IHL.PageInfoTemplate;
		string[] array = new string[3];
		array[0] = pageSize;
		array[1] = page;
		array[2] = cookie;
		return AC.kL(template, array);
	}
}
}
