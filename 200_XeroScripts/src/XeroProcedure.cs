/*
 * Turns one table-style request into a Xero call. Execute gathers connection inputs and the
 * table's column definitions from kRi, then for Get it builds response paths, and for Post or
 * Merge it first builds xmlRequestPath/xmlRequestPathValue pairs and sends them through
 * XeroSendDataOperation. In every case it then hands conn to kkY. ProcessRow handles each returned
 * row, keeping PageCounter, RowSequence and LastKey across calls to apply offset and limit, to
 * number repeated line items and to write a "PageCounter|nextPage" rows@next value that Execute
 * parses on the next request.
 */
using System;
using rsbUtils150S;

namespace Xero.Scripts
{
    /// <summary>
    /// Sets up the connection for Xero via the ConnectionSettings object,
    /// and then executes the 'action' as mapped below.
    /// </summary>
    internal class XeroProcedure : DY, kw
    {
		/// <summary>
		/// Stays empty when no column is flagged other:xeroId or isKey.
		/// </summary>
		protected internal string KeyColumn = "";
		protected internal qb Request;
		protected internal string ProcedureName;
		protected internal string Action;
		protected internal DY ReceiveProcedure;
		protected internal string RepeatElement;
		protected internal string SubRepeatElement;
		protected internal string ResourceId = "";
		protected internal string TableName = "";
		/// <summary>
		/// Holds lowercase names of list columns whose absolute xPath lies outside
		/// SubRepeatElement.
		/// </summary>
		protected internal NJ<string> ArrayColumns = new NJ<string>();
		/// <summary>
		/// Holds lowercase names of list columns whose absolute xPath starts with SubRepeatElement,
		/// which get "#n" line-item suffixes in BuildRequestPaths.
		/// </summary>
		protected internal NJ<string> ScalarColumns = new NJ<string>();
		protected internal string IdPrefix = "";
		protected internal @is[] Columns;
		/// <summary>
		/// A negative value means no limit, because ProcessRow applies the MaxOutputItems +
		/// OutputOffset cap only when this is zero or more.
		/// </summary>
		protected internal int MaxOutputItems = -1;
		protected internal int OutputOffset = 0;
		/// <summary>
		/// Counts rows across requests, since Execute restores it from the first part of rows@next.
		/// </summary>
		protected internal int PageCounter = 0;
		protected internal NJ<string> RequiredColumns = new NJ<string>();
		protected internal int RowSequence = 1;
		protected internal string LastKey = "";

		/// <summary>
		/// Provides additional information about this MelmeTro resource. 
		/// </summary>
		/// <returns>Returns an xml string.</returns>
		public string GetDescription()
        {
            GD sb = new GD();
			sb.xm("<rsb:info                     desc='Performs the desired procedure, after first setting up the connection.'>");
			sb.xm("<input name='*'               desc='Inputs may vary for various operations.' />");
			sb.xm("<output name='AccountId'      desc='Id of the returned entity.' />");
			sb.xm("<output name='*'              desc='Entities may be returned with many values.' />");
			sb.xm("</rsb:info>");
			return sb.ToString();
        }

		/// <summary>
		/// Mapped to the api.
		/// </summary>
		/// <inputs>
		/// <input name='*' type='string'>
		/// Inputs may vary for various operations.
		/// </input>
		/// </inputs>
		/// <returns>
		/// <output name='AccountId'      type='integer'>The id of this entity.</output>
		/// <output name='This'           type='Anything'>Entities may be returned.</output>
		/// </returns>
		public void Execute(qb proc)
        {
			this.Request = proc;

			@is conn = this.Request.xA();
			conn.xv(this.Request.xI());

			//Inputs
			if (!Ps.lP(conn.xB("rows@next")))
			{
				// rows@next is the "PageCounter|nextPage" text ProcessRow writes. jump[1] replaces
				// page, or offset when page is absent, and nothing is restored when neither input
				// exists.
				string[] jump = Ps.GD(conn.xB("rows@next"), "|");
				if (!Ps.lP(conn.xB("page")))
				{
					PageCounter = Ps.GH(jump[0], 0);
					conn.xv("page", jump[1]);
				}
				else if (!Ps.lP(conn.xB("offset")))
				{
					PageCounter = Ps.GH(jump[0], 0);
					conn.xv("offset", jump[1]);
				}
			}

			ConnectionSettingsCopier.CopyConnectionSettings(this.Request, conn);

			this.Action = conn.xB("Action");

            //Start off with the document base.
            this.RepeatElement = Ps.Gw(conn.xB("RepeatElement"), "");
            this.SubRepeatElement = Ps.Gw(conn.xB("SubRepeatElement"), "");

            //Load the column definitions of the table.
			@is tempOut = this.Request.xA();
			XP ls = (XP)this.Request.Bg("language.service");
			@is body = ls.BI("_query");
			@is update = ls.BI("_update");
			tempOut.xv("query:table", Ps.Gw(body.xB("Table"), ""));
			tempOut.xv("connectionobject", Ps.Gw(conn.xB("connectionobject"), ""));
			// Columns must be filled before ClassifyColumns, FindKeyColumn and every path helper,
			// all of which iterate it.
			this.Columns = this.Request.BP(new kRi(), tempOut);

			// Must follow the RepeatElement and SubRepeatElement reads, because the scalar/array
			// split depends on both.
			ClassifyColumns();

			this.KeyColumn = FindKeyColumn();

			// An explicit Id wins, and otherwise the key column's own input value is used.
			this.ResourceId = Ps.Gw(conn.xB("Id"), "");
			if (Ps.lP(this.ResourceId))
			{
				this.ResourceId = Ps.Gw(conn.xB(this.KeyColumn), "");
			}
			this.TableName = Ps.Gw(conn.xB("resource"), "");

			if (!Ps.lP(SubRepeatElement))
			{
				if (!Ps.lP(ResourceId))
				{
					// The first "|" position goes to NY.L for IdPrefix and, plus one, to NY.xm for
					// ResourceId, which mirrors the "RowSequence|key" Id that ProcessRow writes.
					if (ResourceId.Contains("|"))
					{
						int loc = ResourceId.IndexOf("|");
						IdPrefix = NY.L(ResourceId, 0, loc);
						ResourceId = NY.xm(ResourceId, loc + 1);
					}
				}
			}

			//Get.
			if (Action.Equals("Get"))
			{
				//If no ID, pull ALL.
				if (Ps.lP(ResourceId))
				{
					// Order, ModifiedAfter, Where and Limit from _query are applied only when
					// listing, that is when there is no ResourceId. The Limit branch can set
					// MaxOutputItems and OutputOffset, which are read just below.
					CopyQueryParameters.CopyQueryParameters2(body, conn, new string[] { "Order", "ModifiedAfter", "Where", "Limit" });
				}
				if (!Ps.lP(conn.xB("OutputOffset")))
				{
					OutputOffset = Ps.GH(conn.xB("OutputOffset"), -1);
				}
				if (!Ps.lP(conn.xB("MaxOutputItems")))
				{
					MaxOutputItems = Ps.GH(conn.xB("MaxOutputItems"), -1);
				}
				AddResponsePaths(conn);
				if (!Ps.lP(ResourceId))
				{
					conn.xv("ResourceId", ResourceId);
				}
				ProcedureName = "xeroReceiveData";
				ReceiveProcedure = new kkY();
			}
			//Post.
			else if (Action.Equals("Post"))
			{
				//This one updates the item if the ID exists.
				BuildRequestPaths(update, conn);
				// BuildRequestPaths has already run while Action was still "Post", so it appended
				// TableName, checked RequiredColumns and may have set IdPrefix. A key value then
				// turns the request into an UPDATE with Action "Merge".
				if (!Ps.lP(conn.xB(KeyColumn)))
				{
					conn.xv("ResourceId", conn.xB(KeyColumn));
					conn.xv("Operation", "UPDATE");
					Action = "Merge";
				}
				else
				{
					conn.xv("Operation", "INSERT");
				}
				// Only the first returned result is checked for responseXML.
				@is[] retr = this.Request.BP(new XeroSendDataOperation(), conn);
				if (!Ps.lP(retr[0].xB("responseXML")))
				{
					conn.xv("responseXML", retr[0].xB("responseXML"));
				}
				AddResponsePaths(conn);
                ProcedureName = "xeroReceiveData";
				ReceiveProcedure = new kkY();
			}
			//Merge.
			else if (Action.Equals("Merge"))
			{
				//Check for an ID, if we do, then we are
				//updating just one item. Nothing special,
				//just post the default results.
				if (!Ps.lP(conn.xB(KeyColumn)))
				{
					// BuildRequestPaths reads the ResourceId field, not this conn value, and with
					// Action "Merge" it keeps the bare "/Response" base path.
					conn.xv("ResourceId", conn.xB(KeyColumn));
				}

				BuildRequestPaths(update, conn);
				conn.xv("Operation", "UPDATE");
				@is[] retr = this.Request.BP(new XeroSendDataOperation(), conn);
				if (!Ps.lP(retr[0].xB("responseXML")))
				{
					conn.xv("responseXML", retr[0].xB("responseXML"));
				}
				AddResponsePaths(conn);
                ProcedureName = "xeroReceiveData";
				ReceiveProcedure = new kkY();
			}
			//Delete.
			else if (Action.Equals("Delete"))
			{
				throw new qs("AdoXero", "Delete is not currently supported");
			}
			else
			{
				// Any Action that is not exactly Get, Post, Merge or Delete ends here, because
				// string.Equals is case-sensitive.
				throw new Pb("Only get, post, merge, and delete are valid actions.");
			}
				
			Request.Y(ReceiveProcedure, conn, this);
		}

		public void ProcessRow(@is rs)
		{
			// Rows with no key value are dropped before any counting.
			if (Ps.lP(rs.xB(KeyColumn)))
			{
				return;
			}
						
			//Part of the pagination loop for the current version
            //We track the page number passed in rows@next. We can then
			//increment that based on the range, and then the count will
			//have enough merit to pass to the next stored proc.
			if (!(MaxOutputItems >= 0 && PageCounter >= (MaxOutputItems + OutputOffset)))
			{
				// Counting stops once a non-negative MaxOutputItems plus OutputOffset is reached.
				// With MaxOutputItems 10 and OutputOffset 5, PageCounter never passes 15.
				PageCounter++;
				if (!(Ps.lP(rs.xB("nextPage")) || ((PageCounter >= (MaxOutputItems + OutputOffset)) && MaxOutputItems >= 0) || (!Ps.lP(ResourceId))))
				{
					// Written only when nextPage has a value, the cap is not reached and no single
					// ResourceId was requested.
					rs.xv("rows@next", PageCounter + "|" + rs.xB("nextPage"));
				}
				
				if (!Ps.lP(SubRepeatElement))
				{
					//This code makes the id unique for this row, since Xero DOES NOT
					//provide a helpful row identifier.
					string newid = Ps.Gw(rs.xB(KeyColumn), "");
					// Consecutive rows sharing a key get 1, 2, 3 and so on, so keys A, A, B give
					// Ids "1|A", "2|A", "1|B". A key that reappears after another one restarts at
					// 1.
					if (newid.Equals(LastKey))
					{
						RowSequence++;
					}
					else
					{
						RowSequence = 1;
						LastKey = newid;
					}
					rs.xv("Id", RowSequence + "|" + LastKey);

					// When an IdPrefix was requested, only the row whose sequence matches
					// Ps.lK(RowSequence) continues.
					if (!(Ps.lP(IdPrefix) || IdPrefix.Equals(Ps.lK(RowSequence))))
					{
						return;
					}
				}
				if (NY.xY(Action, "Get") && !(Ps.lP(IdPrefix) || Ps.GH(IdPrefix, 1) == RowSequence))
				{
					return;
				}
				WriteArrayColumns(rs);

				// Rows counted at or below OutputOffset never reach Request.xS, so with
				// OutputOffset 5 the sixth counted row is the first. Because PageCounter resumes
				// from rows@next, this offset spans requests.
				if (!(PageCounter <= OutputOffset))
				{
					Request.xS();
				}
			}
		}
		
		private void AddResponsePaths(@is conn)
		{
			foreach (@is col in Columns)
			{
				string columnName = Ps.Gw(col.xB("columnName"), "");
				string xPath = Ps.Gw(col.xB("other:xPath"), "");
				if (!Ps.lP(xPath))
				{
					if (!xPath.StartsWith("/"))
					{
						// A relative xPath is placed under RepeatElement, so "/R/I" with "A/B"
						// gives "/R/I/A/B". Columns without an xPath get no response path.
						xPath = RepeatElement + "/" + xPath;
					}
					// Each column adds exactly one pair, array columns to the xmlArrayResponse
					// keys and all others to the xmlResponse keys.
					if (!ArrayColumns.Contains(columnName.ToLower()))
					{
						conn.xv("xmlResponsePath#", xPath);
						conn.xv("xmlResponseAttrName#", columnName);
					}
					else
					{
						conn.xv("xmlArrayResponsePath#", xPath);
						conn.xv("xmlArrayResponseAttrName#", columnName);
					}
				}
			}
		}

		private string FindKeyColumn()
		{
			foreach (@is col in Columns)
			{
				// A column flagged other:xeroId is preferred over any isKey column.
				if (Ps.GT(col.xB("other:xeroId"), false))
				{
					return col.xB("columnName");
				}
			}
			foreach (@is col in Columns)
			{
				if (Ps.GT(col.xB("isKey"), false))
				{
					return col.xB("columnName");
				}
			}
			return "";
		}

		/// <summary>
		/// expressed holds lowercase names, possibly with "#n", and expected holds their values.
		/// Both are parallel lists whose index i always matches, which the final loop relies on.
		/// </summary>
		private void BuildRequestPaths(@is body, @is conn)
		{
			//body = query or update based on operation.
			string url = "/Response";
			string checkPath = "";
			//Get all the columns, and build a hash to remember their order.
			Registry<string, int> allOfThem = new Registry<string, int>();
			for (int y = 0; y < Columns.Length; y++)
			{
				allOfThem.s(Columns[y].xB("columnName").ToLower(), y);
			}

			//Posts operate under the resource name, we can't just use response.
			if (Action.Equals("Post"))
			{
				url += "/" + TableName;
			}

			NJ<string> expected = new NJ<string>();
			NJ<string> expressed = new NJ<string>();

            //Line items below the sub repeat element are numbered.
			if (!Ps.lP(ResourceId))
			{
				// Without a ResourceId checkPath stays empty, and StartsWith("") is always true,
				// so every scalar column is then treated as a line item.
				checkPath = Ps.lP(SubRepeatElement) ? "" : NY.xm(SubRepeatElement, url.Length);
            }

            //Read the current values of the entity.
            if (!Ps.lP(ResourceId))
			{
				@is iw = Request.xA();
				// Current values are fetched so unchanged columns are sent too. "]" in TableName
				// and '"' in ResourceId are doubled, so a"b is written as a""b.
				iw.xv("query", "SELECT * FROM [" + TableName.Replace("]", "]]") + "] WHERE " + KeyColumn + "=\"" + ResourceId.Replace("\"", "\"\"") + "\"");
				iw.xv("connection", conn.xB("connectionobject"));
				@is[] cache = Request.BP(new EG(), iw);

				string liid = "1";
				foreach (@is store in cache)
				{
					string[] cols = store.xD();
					string potid = Ps.Gw(store.xB("Id"), "");
					if (potid.Contains("|"))
					{
						int loc = potid.IndexOf("|");
						liid = NY.L(potid, 0, loc);
					}
					foreach (string col in cols)
					{
						if (allOfThem.ContainsKey(col.ToLower()))
						{

							int y = allOfThem.o(col.ToLower());
							string xPath = GetRelativePath(y, url);
							// A scalar column under checkPath is recorded as name#liid, so each
							// existing line item keeps its own entry.
							if (ScalarColumns.Contains(col.ToLower()) && xPath.StartsWith(checkPath))
							{
								expressed.Add(col.ToLower() + "#" + liid);
							}
							else
							{
								expressed.Add(col.ToLower());
							}
							expected.Add(store.xB(col));
						}
					}
				}
				if (NY.xY(Action, "Post") && Ps.lP(IdPrefix))
				{
					// For a Post without a prefix, IdPrefix becomes one more than Ps.GH gives for
					// the last fetched liid.
					IdPrefix = Ps.lK(Ps.GH(liid, 1) + 1);
				}
			}

            //Populate the values.
            foreach (string col in body.xD())
			{
				string con = col;

				if (body.xx(col) > 1)
				{
					throw new qs("XeroADO", "If you wish to update multiple line items, you must use the hash notation; for example, LineItem_Description#1 or LineItem_Description#2.");
				}
				if (allOfThem.ContainsKey(con.ToLower()))
				{
					int y = allOfThem.o(con.ToLower());
					string xPath = GetRelativePath(y, url);
					if (ScalarColumns.Contains(con.ToLower()) && xPath.StartsWith(checkPath))
					{
						// Unsuffixed scalar columns get "#" plus IdPrefix, or "#1" when none is
						// set, so they line up with keys recorded from the existing row.
						con = con = con + "#" + Ps.Gw(IdPrefix, "1");
					}
				}

				string newValue = body.xB(col);
				int loc = expressed.IndexOf(con.ToLower());
				if (newValue == null || newValue.Equals("NULL"))
				{
					newValue = "";
				}
				// A name recorded from the existing row is overwritten at its index, and new names
				// are appended to both lists.
				if (loc >= 0)
				{
					expected.b(loc, newValue);
				}
				else
				{
					expressed.Add(con.ToLower());
					expected.Add(newValue);
				}
			}

			//Posts must supply every required column.
			if (NY.xY(Action, "Post"))
			{
				foreach (string nm in RequiredColumns)
				{
					// A required column counts as present either plain or as its #1 line item.
					if (!expressed.Contains(nm.ToLower()) && !expressed.Contains(nm.ToLower() + "#" + 1))
					{
						throw new qs("XeroADO", "Missing required column: " + nm);
					}
				}
			}

			if (!Ps.lP(ResourceId))
			{
				if (allOfThem.ContainsKey(KeyColumn.ToLower()))
				{
					int y = allOfThem.o(KeyColumn.ToLower());
					string xPath = GetRelativePath(y, url);
					conn.xv("xmlRequestPath#", xPath);
					conn.xv("xmlRequestPathValue#", ResourceId);
				}
			}


			//Add the request path of each value.
			foreach (string nme in expressed)
			{
				string nm = nme;
				string con = expected.d(expressed.IndexOf(nm)) == null ? "" : expected.d(expressed.IndexOf(nm));

				int real = 0;
				int loc = nm.IndexOf("#");
				if (loc >= 0)
				{
					real = Ps.GH(NY.xm(nm, loc + 1), 0);
					nm = NY.L(nm, 0, loc);
				}
				if (allOfThem.ContainsKey(nm.ToLower()))
				{
					int y = allOfThem.o(nm.ToLower());
					string datatype = Columns[y].xB("datatype");
					string isreadonly = Columns[y].xB("isreadonly");
					// Read-only columns produce no pair even when a value was supplied.
					if (Ps.GT(isreadonly, false))
					{
						continue;
					}
					string xPath = GetRelativePath(y, url);
					string nestcat = Ps.Gw(Columns[y].xB("other:Category"), "");
					if (!Ps.lP(nestcat))
					{
						// The last "=" in other:Category marks the element name and value of an
						// extra pair placed beside the column's element.
						string grab = NY.L(xPath, 0, xPath.LastIndexOf("/"));
						int loc2 = nestcat.LastIndexOf("=");
						string v = NY.xm(nestcat, loc2 + 1);
						nestcat = NY.L(nestcat, 0, loc2);
						grab += "/" + nestcat;
						conn.xv("xmlRequestPath#", grab);
						conn.xv("xmlRequestPathValue#", v);
					}
					if (real > 0)
					{
						string overpath = NY.xm(SubRepeatElement, url.Length);
						if (xPath.StartsWith(overpath))
						{
							string overwrite = NY.xm(xPath, (overpath.Length + 1));
							// Line-item numbers are one-based but path indexes are zero-based, so
							// Description#2 is written at [1]. A path outside overpath produces no
							// pair.
							string hollyPath = overpath + "[" + (real - 1) + "]/" + overwrite;
							conn.xv("xmlRequestPath#", hollyPath);
							if (NY.xY(datatype, "boolean"))
							{
								conn.xv("xmlRequestPathValue#", con.ToLower());
							}
							else if (NY.xY(datatype, "datetime") && !con.Equals(""))
							{
								string date = MY.a(con, false, true).a("yyyy-MM-dd'T'HH:mm:ss");
								conn.xv("xmlRequestPathValue#", date);
							}
							else
							{
								conn.xv("xmlRequestPathValue#", con);
							}
						}
					}
					else
					{
						if (ArrayColumns.Contains(nme.ToLower()))
						{
							int loc2 = xPath.LastIndexOf("/");
							string path = NY.L(xPath, 0, loc2);
							string value = NY.xm(xPath, loc2 + 1);

							// Each element from Ps.s gets its own zero-based index under the
							// column's parent path.
							string[] arryd = Ps.s(con, true, ",");
							for (int arr = 0; arr < arryd.Length; arr++)
							{
								string hollyPath = path + "[" + arr + "]/" + value;
								conn.xv("xmlRequestPath#", hollyPath);
								conn.xv("xmlRequestPathValue#", arryd[arr]);

							}
						}
						else
						{
							conn.xv("xmlRequestPath#", xPath);
							if (NY.xY(datatype, "boolean"))
							{
								conn.xv("xmlRequestPathValue#", con.ToLower());
							}
							else if (NY.xY(datatype, "datetime") && !con.Equals(""))
							{
								string date = MY.a(con, false, true).a("yyyy-MM-dd'T'HH:mm:ss");
								conn.xv("xmlRequestPathValue#", date);
							}
							else
							{
								conn.xv("xmlRequestPathValue#", con);
							}
						}
					}
				}
			}

		}
		private string GetRelativePath(int i, string url)
		{
			string xPath = Ps.Gw(Columns[i].xB("other:xPath"), "");
			string cn = Ps.Gw(Columns[i].xB("columnName"), "");

			if (Ps.lP(xPath))
			{
				// An empty xPath falls back to RepeatElement plus the column name. In every branch
				// url.Length is passed to NY.xm, so Post's longer url changes the result.
				xPath = NY.xm(RepeatElement, url.Length) + "/" + cn;
			}
			else if (!xPath.StartsWith("/"))
			{
				xPath = NY.xm(RepeatElement, url.Length) + "/" + xPath;
			}
			else
			{
				xPath = NY.xm(xPath, url.Length);
			}
			string grab = xPath;
			return grab;
		}

		private void ClassifyColumns()
		{
			
			// Required columns are collected whatever their IsList flag. Only list columns with an
			// xPath become scalar or array columns.
			foreach (@is column in Columns)
			{
				bool isList = Ps.GT(column.xB("IsList"), false);
				bool req = Ps.GT(column.xB("Required"), false);
				string cn = column.xB("ColumnName");
				if (req)
				{
					RequiredColumns.Add(cn);
				}
				if (isList)
				{
					if (!Ps.lP(column.xB("other:xPath")))
					{
						string grab = Ps.Gw(column.xB("other:xPath"), "");
						if (!grab.StartsWith("/"))
						{
							grab = RepeatElement + "/" + grab;
						}
						if (!Ps.lP(grab) && !Ps.lP(SubRepeatElement))
						{
							if (grab.StartsWith(SubRepeatElement))
							{
								this.ScalarColumns.Add(cn.ToLower());
								continue;
							}
						}
						ArrayColumns.Add(cn.ToLower());
					}
				}
			}
		}

		public void WriteArrayColumns(@is conn)
		{
			foreach (string rName in ArrayColumns)
			{
				string c = "";
				// The values are joined with commas, so a and b give "a,b". An empty result is not
				// passed to xv.
				for (int i = 0; i < conn.xx(rName); i++)
				{
					if (c.Length > 0)
					{
						c += ",";
					}
					c += conn.xJ(rName, i);
				}
				if (!Ps.lP(c))
				{
					conn.xv(rName, c);
				}
			}
		}
	}
}
