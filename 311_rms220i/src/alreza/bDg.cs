/*
 * Queries CRM records with RetrieveMultiple. J reads paging and limit inputs, and s builds either
 * a FetchExpression body from fetchxml or a QueryExpression body from entityset, select, orderby
 * and page inputs. AZ then sends the body to Organization.svc. tb receives bDD rows one at a time
 * and writes them one call late: the first call only holds the row in V, and each later call
 * writes the held row and then holds the new one. Output keys come from the held row's column
 * names, prefixed by A where allowed, with option set labels when bxf is set.
 */
using System;
using System.Net.Security;
using System.Security;
using System.Xml.XPath;

namespace alreza
{
	internal class bDg : bpM, by, bps
	{
		/// <summary>
		/// pageNumber starts at 1 and is replaced in s when the page input is present. tb reports
		/// pageNumber + 1 in rows@next.
		/// </summary>
		private int pageNumber = 1;
		private string pagingCookie = "";
		private static int DefaultPageSize = 50;
		protected internal bDD V = null;
		/// <summary>
		/// P holds the same input that l reads as top, and -1 means no limit. Y is the lower index
		/// bound used with P, and v is the running row index. bxf selects labels for option set
		/// columns, and A is the output key prefix.
		/// </summary>
		protected internal int P = -1;
		protected internal int Y = -1;
		protected internal int v = 0;
		protected internal bool L = false;
		protected internal bool bxf = false;
		protected internal string A = "";
		/// <summary>
		/// Maps each output key for the row being written. It is cleared and rebuilt on every write
		/// so that it lines up with that row's values.
		/// </summary>
		private buo columnIndex = null;
		private static string FetchTemplate = "\n  <soap:Body>\n    <RetrieveMultiple xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n      <query i:type=\"b:FetchExpression\" xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n        <b:Query>{0}\n        </b:Query>\n      </query>\n    </RetrieveMultiple>\n  </soap:Body>\n</soap:Envelope>";
		/// <summary>
		/// {0} is the entity name, {1} the orders, {2} the column set, {3} the page info and {4}
		/// the raw query XML.
		/// </summary>
		private static string QueryTemplate = "\n  <soap:Body>\n    <RetrieveMultiple xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\">\n      <query i:type=\"b:QueryExpression\"\n      xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\"\n      xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">{2}{4}\n        <b:EntityName>{0}</b:EntityName>\n        <b:Orders>{1}\n        </b:Orders>{3}\n      </query>\n    </RetrieveMultiple>\n  </soap:Body>\n</soap:Envelope>";
		/// <summary>
		/// {0} is the page size, {1} the page number and {2} the paging cookie. The total record
		/// count is always requested.
		/// </summary>
		private static string PageInfoTemplate = "\n         <b:PageInfo>\n           <b:Count>{0}</b:Count>\n           <b:PageNumber>{1}</b:PageNumber>\n           <b:PagingCookie>{2}</b:PagingCookie>\n           <b:ReturnTotalRecordCount>true</b:ReturnTotalRecordCount>\n         </b:PageInfo>";
		private static string OrderTemplate = "\n           <b:OrderExpression>\n              <b:AttributeName>{0}</b:AttributeName>\n              <b:OrderType>{1}</b:OrderType>\n           </b:OrderExpression>";
		private static string ColumnSetTemplate = "\n        <b:ColumnSet>\n          <b:AllColumns>{0}</b:AllColumns>\n          <b:Columns>{1}\n          </b:Columns>\n        </b:ColumnSet>";
		private static string ColumnTemplate = "\n              <arr:string xmlns:arr=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\">{0}</arr:string>";

		/// <summary>
		/// Builds the rsb:info description listing the entity, fetch, select, order, paging, cache
		/// and connection inputs, with output keys that vary by entity.
		/// </summary>
		public string h()
		{
			bIa info = new bIa();
			info.tx("<rsb:info                    desc='Returns information about a specific entity and its columns in MSCRM.'>");
			info.tx(bDu.y);
			info.tx(bDu.G);
			info.tx("<input name='entityset'        desc='The entity set to search.' />");
			info.tx("<input name='fetchxml'         desc='The fetch xml set to search.' />");
			info.tx("<input name='querypassthrough'        desc='The fetch xml set to search.' />");
			info.tx("<input name='select'           desc='Specifies a sub set of properties to return.' default='*' />");
			info.tx("<input name='orderby'          desc='Determines what values are used to order a collection of records.' />");
			info.tx("<input name='pagesize'         desc='Determines what the return number of entity per page.' default='50'/>");
			info.tx("<input name='pagecount'        desc='The page number of results currently being read.' />");
			info.tx("<input name='resultsreturned'  desc='Number of results already returned.' />");
			info.tx("<input name='cookiestring'     desc='A cookie string pertaining to the next set of results.' />");
			info.tx("<input name='query'            desc='Query XML that specifies the object to query, the fields to return, and any conditions.' />");
			info.tx("<input name='top'              desc='Determines the maximum number of records to return.' />");
			info.tx("<input name='cache:*'          desc='The metedata of each columns.' />");
			info.tx("<input name='rows@next'  />");
			info.tx("<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>");
			info.tx("<input name='kerberoskdc'       desc='The KDC setting of Kerberos, available when authscheme is Negotiate. '/><input name='kerberosrealm'     desc='The Realm setting of Kerberos, available when authscheme is Negotiate. '/>");
			info.tx("<input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
			info.tx("<input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
			info.tx("<input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
			info.tx("<input name='logfile'           desc='The file where exchanged/transferred data is logged.'/>");
			info.tx("<input name='verbosity'         desc='The detail level to use when logging the exchanged/transferred data to the file specified by the logfile input.'/>");
			info.tx("");
			info.tx("<output name='*'             desc='Output varies depending on the type of entity.' />");
			info.tx("</rsb:info>");
			return info.ToString();
		}

		public void J(bau input)
		{
			this.w(input);

			// Each numeric input is parsed only when present, so an absent input keeps the field's
			// current value (initially 0 for v and -1 for P and Y).
			if (!Cr.KY(input.ov(bDh.hY)))
			{
				this.v = Cr.I(input.ov(bDh.hY), 0);
			}

			if (!Cr.KY(input.ov(bDh.hM)))
			{
				this.P = Cr.I(input.ov(bDh.hM), -1);
			}

			if (!Cr.KY(input.ov(bDh.hX)))
			{
				this.Y = Cr.I(input.ov(bDh.hX), -1);
			}

			if (!Cr.KY(input.ov(bDh.h)))
			{
				this.bxf = Cr.z(input.ov(bDh.h), true);
			}

			this.A = input.ov("OutputKeyPrefix");
			this.L = Cr.z(input.ov(""), false);
			// Clearing the held row and columnIndex makes the first tb call of this run start a
			// new one-row delay.
			this.V = null;

			columnIndex = new buo();

			string serverUrl = input.ov(bDh.O);
			// The body is built before the try block, so errors from s, such as an invalid
			// orderby, propagate without the CoreException wrapping.
			string soapBody = this.s(input);
			bnC rtVariables = this.q();
			bnV cRMService = tE(rtVariables);

			try
			{
				cRMService.AZ(serverUrl + "/XRMServices/2011/Organization.svc", soapBody);
			}
			catch (rs error)
			{
				throw;
			}
			catch (Exception exception)
			{
				throw bgM.T("CoreException", bIq.q(exception), new object[0x0]);
			}
		}

		public void tb(object result)
		{
			bDD row = (bDD)result;
			buy values;
			buX keys;
			string key;
			bDD.GZ column;
			string value;

			// The first row is only held. Nothing is written until the next row arrives.
			if (this.V == null)
			{
				this.V = row;
			}
			else
			{
				this.columnIndex.Clear();
				values = new buy();

				// Keys and values come from the held row V, not the incoming row, so each write is
				// one row behind.
				keys = this.V.bxb.j();

				while (keys.oZ())
				{
					key = (string)keys.oy();
					column = (bDD.GZ)this.V.bxb.H(key);

					// With bxf on, a column of type "optionsetvalue" is written with its label
					// from Y under the same key instead of its value J.
					if (this.bxf && Cr.Wv(column.a, "optionsetvalue"))
					{
						value = (string)this.V.Y.H(key);
					}
					else
					{
						value = column.J;
					}

					// The prefix is applied only to columns with an empty alias G. The lowercased
					// prefix and the key go into the "{0}.{1}" pattern.
					if (!Cr.KY(this.A) && Cr.KY(column.G))
					{
						key = Cr.Wo("{0}.{1}", new string[] { this.A.ToLower(), key });
					}

					// The key and its value are added in the same step, so columnIndex and values
					// follow the same column order.
					this.columnIndex.r(key, this.columnIndex.d());
					values.Add(value);
				}

				bCy output = this.bvl.of();
				output.oR(true);
				output.oW(this.columnIndex);
				output.oQ(values);
				// rowIndex is the index before the increment, and rows@next reports v after it.
				// For example, with v at 0, this row is index 0 and rows@next starts with 1.
				int rowIndex = this.v;
				this.v = this.v + 1;

				// When the incoming row's P passes Cr.z, rows@next gets v, the next page number
				// and the row's bxc, separated by CRLF. After three rows on page 1, for example,
				// it starts "3\r\n2\r\n" followed by bxc.
				if (Cr.z(row.P, false))
				{
					this.bvl.Pi("rows@next", string.Concat(new object[] { this.v, "\r\n", this.pageNumber + 1, "\r\n", row.bxc }));
				}

				// With a limit, a row is written only when rowIndex is below P and at least Y. For
				// example, P 10 and Y 5 write indices 5 through 9, while Y -1 lets every index
				// below P pass. The new row is held either way.
				if (-1 != this.P)
				{
					if (rowIndex < this.P && rowIndex >= this.Y)
					{
						this.bvl.oA();
					}

					this.V = row;
				}
				else
				{
					this.bvl.oA();
					this.V = row;
				}
			}
		}

		/// <summary>
		/// The cookie and page inputs update their fields only when present, so otherwise earlier
		/// values are kept. An empty page size falls back to 50.
		/// </summary>
		protected internal virtual string s(bau input)
		{
			if (!Cr.KY(input.ov(bDh.hO)))
			{
				this.pagingCookie = input.ov(bDh.hO);
			}

			if (!Cr.KY(input.ov(bDh.hf)))
			{
				this.pageNumber = Cr.I(input.ov(bDh.hf), 1);
			}

			string pageSize = input.ov(bDh.hk);

			if (Cr.KY(pageSize))
			{
				pageSize = string.Concat(bDg.DefaultPageSize);
			}

			string page = "" + this.pageNumber;
			string fetchXml = input.ov(bDh.jk);

			string body;

			// Without fetchxml, l builds a QueryExpression. With fetchxml, the FetchExpression
			// path is taken and entityset, select and orderby are not read.
			if (Cr.KY(fetchXml))
			{
				body = this.l(input, pageSize, page, this.pagingCookie);
			}
			else
			{
				// String.Replace rewrites every "<fetch " occurrence to carry the paging
				// attributes. For example, '<fetch mapping="logical">' on page 1 with an empty
				// cookie and size 50 becomes '<fetch paging-cookie="" page="1" count="50"
				// mapping="logical">'.
				fetchXml = fetchXml.Replace("<fetch ", string.Concat(new string[] { "<fetch paging-cookie=\"", this.pagingCookie, "\" page=\"", page, "\" count=\"", pageSize, "\" " }));
				fetchXml = fetchXml.Replace("\r\n", "");
				fetchXml = Cr.KF(fetchXml);
				string template = bDg.FetchTemplate;

				string[] args = new string[1];
				args[0] = fetchXml;
				body = Cr.Wo(template, args);
			}

			return body;
		}

		protected internal virtual bnC q()
		{
			bnC variables = bnC.p(this);
			return variables;
		}

		protected internal virtual bnV tE(bnC variables)
		{
			bnV service = bnV.U(this.e, variables);
			return service;
		}

		protected internal virtual string l(bau input, string pageSize, string page, string cookie)
		{
			string top = input.ov(bDh.hM);
			string query = input.ov(bDh.hv);
			string select = input.ov(bDh.hD);
			string entitySet = input.ov(bDh.E);
			string orderBy = input.ov(bDh.hh);
			// Page info, orders and column set are built as XML fragments. Of the values placed
			// here, only entitySet is escaped, and the query goes in as raw XML.
			string pageInfo = this.BuildPageInfo(pageSize, page, cookie);
			string orders = this.BuildOrders(orderBy);
			string columnSet = this.BuildColumnSet(select);
			string template = bDg.QueryTemplate;

			string[] args = new string[6];
			args[0] = SecurityElement.Escape(entitySet);
			args[1] = orders;
			args[2] = columnSet;
			args[3] = pageInfo;
			args[4] = query;
			args[5] = top;

			string body = Cr.Wo(template, args);
			string result = body;

			return result;
		}

		/// <summary>
		/// Each item from Cr.Wg on "," is passed to Cr.Wg on " " and must give exactly two parts:
		/// an attribute and "asc" or "desc" in any case. A wrong part count or any other direction
		/// throws a CoreException. An empty orderby yields no orders.
		/// </summary>
		private string BuildOrders(string orderBy)
		{
			string orders = "";

			if (!Cr.KY(orderBy))
			{
				string[] items = Cr.Wg(orderBy, ",");

				for (int index = 0; index < items.Length; index++)
				{
					string[] parts = Cr.Wg(items[index], " ");

					if (2 != parts.Length)
					{
						throw bgM.T("CoreException", "Invalid ordertype format.", new object[0]);
					}

					if (parts[1].ToLower().Equals("asc"))
					{
						orders = orders + Cr.Wo(bDg.OrderTemplate, new string[] { SecurityElement.Escape(parts[0]), "Ascending" });
						continue;
					}

					if (parts[1].ToLower().Equals("desc"))
					{
						orders = orders + Cr.Wo(bDg.OrderTemplate, new string[] { SecurityElement.Escape(parts[0]), "Descending" });
						continue;
					}

					throw bgM.T("CoreException", "The order by string is invalid.", new object[0]);
				}
			}

			string result = orders;
			return result;
		}

		/// <summary>
		/// An empty select or "*" leaves columns empty, so AllColumns is true with no Columns.
		/// Otherwise each name from Cr.Wg on "," is escaped into its own arr:string element, and
		/// AllColumns becomes false.
		/// </summary>
		private string BuildColumnSet(string select)
		{
			string columns = "";
			bool allColumns = Cr.KY(select);

			if (!allColumns)
			{
				allColumns = "*".Equals(select);
			}

			string columnSet;
			string[] names;

			if (!allColumns)
			{
				names = Cr.Wg(select, ",");

				for (int index = 0; index < names.Length; index++)
				{
					columns = columns + Cr.Wo(bDg.ColumnTemplate, new string[] { SecurityElement.Escape(names[index]) });
				}
			}

			columnSet = Cr.Wo(bDg.ColumnSetTemplate, new string[] { Cr.KY(columns) ? "true" : "false", columns });
			string result = columnSet;
			return result;
		}

		private string BuildPageInfo(string pageSize, string page, string cookie)
		{
			string pageInfo = Cr.Wo(bDg.PageInfoTemplate, new string[] { pageSize, page, cookie });
			string result = pageInfo;
			return result;
		}
	}
}
