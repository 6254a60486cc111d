using System;
using System.Text;

namespace rjo150c
{
	/// <summary>OPERATION FOR -
	///  performing the selected LDAP operation
	/// </summary>
	internal class AWx : pp, As
	{
		protected internal KN F;
		protected internal string S;
		protected internal yC<string> bbk = new yC<string>();
		protected internal yC<string> g = new yC<string>();
		protected internal yC<string> M = new yC<string>();
		protected internal yo bbl = new yo();
		protected internal yC<AWB> W = new yC<AWB>();
		protected internal string w = null;
		protected internal bool u = false;
		protected internal int e = 0;

		/// <summary>Provides the MetaData.</summary>
		/// <returns>Returns a string of XML that describes the operation and its inputs and outputs.</returns>
		public string a()
		{
			Bm sb = new Bm();
			sb.SC("<rsb:info                     desc='Performs the desired procedure, after first setting up the connection.'>");
			sb.SC("<input name='*'               desc='Inputs may vary for various operations.' />");
			sb.SC("<output name='id'             desc='Id of the returned entity.' />");
			sb.SC("<output name='*'              desc='Entities may be returned with many values.' />");
			sb.SC("</rsb:info>");
			return sb.ToString();
		}

		/// <summary>Retrieves LDAP entries based on the query, INSERTs, UPDATEs, or DELETEs an LDAP entry.</summary>
		public void R(KN pb)
		{
			F = pb;
			Iq connInfo = pb.Sl();
			connInfo.SR(pb.Sq());
			y(pb, connInfo);
		}

		/// <summary>FIRST CALLED METHOD</summary>
		protected internal void y(KN pb, Iq pc)
		{
			AWq.U(pb, pc);
			// Referrals are followed only when the connection asks for it. Otherwise the first
			// referral met raises an error below.
			u = Cq.m(pc.SH("FollowReferrals"), false);
			bbk = new yC<string>();
			g = new yC<string>();
			M = new yC<string>();
			LoadColumnFormats(pc);
			S = Cq.t(pc.SH("delimiter"), ";");
			// A "rows@next" input means this call is following a referral URL instead of running
			// the first query.
			if (!Cq.Wh(pc.SH("rows@next")))
			{
				if (!u)
				{
					throw AWR.e("LDAP ADO Exception", "The LDAP server returned the following referral. To follow referrals automatically, set FollowRedirects=TRUE in the connection string. REF: {0}", new Object[]{w});
				}
				// The referral about to be followed is marked as followed before recursing.
				// Without this mark, FindUnfollowedReferral would return it again and the
				// recursion would not end.
				for (int i = 0; i < W.F(); i++)
				{
					AWB referralPaging = new AWB(w);
					int index = W.IndexOf(referralPaging);
					if (index >= 0)
					{
						W.r(index).U(true);
					}
				}
				int ipStart = 0;
				int ipEnd = 0;
				string refUrlStr = pc.SH("rows@next");
				if (refUrlStr.Contains("ldap://"))
				{
					ipStart = refUrlStr.IndexOf("ldap://") + 7;
				}
				else
				{
					throw AWR.e("LDAP ADO Exception", "The LDAP referral could not be followed.");
				}
				refUrlStr = Bp.d(refUrlStr, ipStart);
				int tStart = refUrlStr.IndexOf(":");
				int bStart = refUrlStr.IndexOf("/");
				int qStart = refUrlStr.IndexOf(" ");
				if (tStart >= 0)
				{
					ipEnd = tStart;
				}
				else
				{
					if (bStart >= 0)
					{
						ipEnd = refUrlStr.IndexOf("/");
					}
					else
					{
						if (qStart >= 0)
						{
							ipEnd = qStart;
						}
						else
						{
							ipEnd = refUrlStr.Length;
						}
					}
				}
				pc.SR("server", Bp.y(refUrlStr, 0, ipEnd).Trim());
				if (tStart >= 0)
				{
					if (bStart >= 0)
					{
						pc.SR("port", Bp.y(refUrlStr, tStart+1, bStart).Trim());
					}
					else
					{
						if (qStart >= 0)
						{
							pc.SR("port", Bp.y(refUrlStr, tStart+1, qStart).Trim());
						}
						else
						{
							pc.SR("port", Bp.d(refUrlStr, tStart+1).Trim());
						}
					}
				}
				if (bStart >= 0)
				{
					if (qStart >= 0)
					{
						pc.SR("basedn", Bp.y(refUrlStr, bStart+1, qStart).Trim());
					}
					else
					{
						pc.SR("basedn", Bp.d(refUrlStr, bStart+1).Trim());
					}
				}
			}
			if (!Cq.Wh(pc.SH("server")))
			{
				string svrName = pc.SH("server");
				for (int i = 0; i < svrName.Length; i++)
				{
					// Only letters, digits, '.' and '-' are accepted in a server name or IP. Any
					// other character throws before a connection is tried.
					if (!Cq.Wa(svrName[i]) && !Cq.WD(Convert.ToString(svrName[i])) && svrName[i] != '.' && svrName[i] != '-')
					{
						throw AWR.e("LDAP ADO Exception", "Server name or IP invalid: {0}. You can also use the Port and BaseDN connection properties to specify the LDAP directory.", new Object[]{svrName});
					}
				}
			}
			if (Cq.Wh(pc.SH("dn")))
			{
				string dnStr = Cq.t(pc.SH("BaseDN"), "");
				dnStr = AWh.W(dnStr, pc.SH("Server"));
				pc.SR("dn", dnStr);
			}
			string operationName;
			lz lookupObj;
			pp operation;
			operationName = pc.SH("action");
			if (operationName.Equals("Get"))
			{
				AWC.v(pb, pc, new string[]{"filter", "orderby", "sizelimit"});
				if (!Cq.Wh(pc.SH("Id")))
				{
					// The row Id is used as the DN of the entry to search from.
					pc.SR("dn", pc.SH("Id"));
				}
				if (Cq.Wh(pc.SH("filter")))
				{
					pc.SR("filter", "objectClass=*");
				}
				lookupObj = (lz) F.Hg("language.service");
				Iq queryObj = lookupObj.Hq("_query");
				string[] selectCols = Cq.eB(queryObj.SH("SelectColumns"), ",");
				for (int i = 0; i < selectCols.Length; i += 1)
				{
					string colName = selectCols[i].Trim();
					// A "*" in the select list replaces all column handling with SetOutputColumns,
					// and the remaining columns are ignored.
					if (Bp.W(colName, "*"))
					{
						SetOutputColumns(pc, queryObj);
						break;
					}
					// Each selected column limits the returned attributes and gets one push
					// format. HASH is for split-by-row columns, BYCOLUMN for split-by-column
					// columns, and DELIMITED otherwise.
					pc.SR("limitAttributes#", colName);
					if (ContainsColumn(bbk, colName))
					{
						pc.SR("pushDataFormat#", "HASH");
						pc.SR("pushDataFormatCol#", colName);
						continue;
					}
					if (ContainsColumn(g, colName))
					{
						pc.SR("pushDataFormat#", "BYCOLUMN");
						pc.SR("pushDataFormatCol#", colName);
						continue;
					}
					pc.SR("pushDataFormat#", "DELIMITED");
					pc.SR("pushDataFormatCol#", colName);
				}
				// The encoding of every known column is passed on, whether or not it was selected.
				yK keys = bbl.c();
				while (keys.SK())
				{
					string encodedCol = (string) keys.Sw();
					pc.SR("encodingCol#", encodedCol);
					pc.SR("encodingType#", (string) bbl.r(encodedCol));
				}
				operation = new AWT();
			}
			else
			{
				if (operationName.Equals("Post"))
				{
					lookupObj = (lz) F.Hg("language.service");
					Iq updateObj = lookupObj.Hq("_update");
					if (Cq.Wh(updateObj.SH("RDN")))
					{
						throw AWR.e("LDAP ADO Exception", "When performing an INSERT, a relative distinguished name (RDN) must be specified.", new Object[]{});
					}
					if (Cq.Wh(updateObj.SH("basedn")))
					{
						// The new entry's DN is the RDN joined to the base DN. The connection DN
						// is used when the statement gives no basedn.
						pc.SR("dn", updateObj.SH("RDN") + "," + pc.SH("DN"));
					}
					else
					{
						pc.SR("dn", updateObj.SH("RDN") + "," + updateObj.SH("basedn"));
					}
					FormatAttributes(pc, "ADD");
					operation = new AAz();
				}
				else
				{
					if (operationName.Equals("Merge"))
					{
						if (!Cq.Wh(pc.SH("ID")))
						{
							pc.SR("dn", pc.SH("id"));
							if (!Cq.Wh(pc.SH("rdn")))
							{
								lookupObj = (lz) F.Hg("language.service");
								Iq updateObj = lookupObj.Hq("_update");
								// A rename may name only the Id and RDN. Any third updated column
								// is rejected, because a rename cannot change attributes at the
								// same time.
								if (updateObj.SN().Length > 2)
								{
									throw AWR.e("LDAP ADO Exception", "When modifying the RDN, other attributes cannot be updated.");
								}
								operation = new AWF();
							}
							else
							{
								FormatAttributes(pc, "REPLACE");
								operation = new AWN();
							}
						}
						else
						{
							throw AWR.e("LDAP ADO Exception", "You must specify the Id of the item you wish to modify.");
						}
					}
					else
					{
						if (operationName.Equals("Delete"))
						{
							if (!Cq.Wh(pc.SH("id")))
							{
								operation = new AWp();
								pc.SR("dn", pc.SH("Id"));
							}
							else
							{
								throw AWR.e("LDAP ADO Exception", "You must specify the Id of the entry you wish to delete.");
							}
						}
						else
						{
							throw AWR.e("LDAP ADO Exception", "Only get, post, merge, and delete are valid actions.");
						}
					}
				}
			}
			// The operation calls back into H for each entry. H may set w to a referral, which is
			// then followed by recursion with the same inputs.
			w = null;
			pb.T(operation, pc, this);
			if (!Cq.Wh(w))
			{
				pc.SR("rows@next", w);
				y(pb, pc);
			}
			else
			{
				// Once the current chain has no referral, any referral still unfollowed is taken
				// up, so every collected referral is visited once.
				int index = FindUnfollowedReferral();
				if (index >= 0)
				{
					w = W.r(index).A();
					pc.SR("rows@next", w);
					y(pb, pc);
				}
			}
		}

		/// <summary>Handles an entry returned by the LDAP operation and pushes its output rows.</summary>
		public void H(Iq pc)
		{
			string dnStr = Cq.t(pc.SH("dn"), "");
			// An entry with no DN that carries a referral only adds that referral to the list, and
			// no row is pushed.
			if (Cq.Wh(dnStr) && !Cq.Wh(pc.SH("referral:Exception")))
			{
				CollectReferrals(pc);
			}
			else
			{
				string rdnStr = "";
				string baseDnStr = "";
				// The DN is split at its first comma. For example, "cn=a,ou=b,dc=c" gives rdn
				// "cn=a" and baseDN "ou=b,dc=c". A DN with no comma is entirely the RDN.
				if (dnStr.Contains(","))
				{
					rdnStr = Bp.y(dnStr, 0, dnStr.IndexOf(","));
					baseDnStr = Bp.d(dnStr, dnStr.IndexOf(",") + 1);
				}
				else
				{
					rdnStr = dnStr;
				}
				pc.SR("baseDN", baseDnStr);
				pc.SR("rdn", rdnStr);
				pc.SR("DN", dnStr);
				if (!Cq.Wh(pc.SH("referral:Exception")))
				{
					CollectReferrals(pc);
					pc.SR("rows@next", w);
				}
				if (!Cq.Wh(dnStr))
				{
					// Split-by-row columns turn one entry into several rows. With none of them,
					// the entry is one row with Id "1|dn".
					if (bbk.F() > 0)
					{
						yC<int> objClassCounts = new yC<int>();
						bool allBinary = true;
						for (int propertyCnt = 0; propertyCnt < bbk.F(); propertyCnt += 1)
						{
							objClassCounts.Add(pc.SS("ldap:" + bbk.r(propertyCnt)));
							if (objClassCounts.r(propertyCnt) > 0)
							{
								allBinary = false;
							}
						}
						// When no split-by-row column has any value, the entry still gives exactly
						// one row.
						if (allBinary)
						{
							pc.SR("Id", 1 + "|" + pc.SH("DN"));
							this.F.SV();
						}
						else
						{
							yC<int> onCounter = new yC<int>();
							for (int onCnt = 0; onCnt < bbk.F(); onCnt += 1)
							{
								onCounter.Add(0);
							}
							Iq nc = this.F.Sl();
							Cq.x(pc, nc, false);
							// The row counter restarts for each entry, so Ids run "1|dn", "2|dn"
							// and so on within an entry.
							e = 0;
							this.WriteRows(nc, bbk, onCounter, objClassCounts, 0);
						}
					}
					else
					{
						pc.SR("Id", 1 + "|" + pc.SH("DN"));
						this.F.SV();
					}
				}
			}
		}

		/// <summary>Pushes one output row for each combination of the values of the columns split by row.</summary>
		/// <param name="ic">The entry to read the values from.</param>
		/// <param name="objectClasses">The columns split by row.</param>
		/// <param name="objectClassIndex">The current value index of each column.</param>
		/// <param name="objectClassCounts">The number of values of each column.</param>
		/// <param name="objectClassCnt">The column to iterate at this level.</param>
		private void WriteRows(Iq ic, yC<string> objectClasses, yC<int> objectClassIndex, yC<int> objectClassCounts, int objectClassCnt)
		{
			if (objectClassCnt >= objectClassCounts.F())
			{
				return;
			}
			int i = objectClassCnt;
			objectClassCnt += 1;
			// One row is pushed for every combination of values. Columns with 2 and 3 values give
			// 6 rows. The "index == 0" term keeps a column with no values from dropping all rows;
			// it yields one pass instead.
			for (int index = 0; index < objectClassCounts.r(i) || index == 0; index += 1)
			{
				objectClassIndex.v(i, index);
				// Only the last level pushes rows. Earlier levels fix their own column's index and
				// recurse.
				if (objectClassCnt == objectClassCounts.F())
				{
					Iq oc = this.F.Si();
					Cq.x(ic, oc, false);
					for (int outerCount = 0; outerCount < objectClassCounts.F(); outerCount += 1)
					{
						oc.SR(objectClasses.r(outerCount), ic.Si("ldap:" + objectClasses.r(outerCount), objectClassIndex.r(outerCount)));
					}
					e += 1;
					oc.SR("Id", e + "|" + ic.SH("ldap:dn"));
					this.F.SV();
					continue;
				}
				WriteRows(ic, objectClasses, objectClassIndex, objectClassCounts, objectClassCnt);
			}
		}

		/// <summary>Returns the index of a paging referral that hasn't been followed.</summary>
		/// <returns>Returns the index of a paging referral that hasn't been followed or -1 if they've all been followed.</returns>
		private int FindUnfollowedReferral()
		{
			for (int index = 0; index < W.F(); index += 1)
			{
				if (!W.r(index).e())
				{
					return index;
				}
			}
			return -1;
		}

		/// <summary>Adds referral URLs to the list.</summary>
		private void CollectReferrals(Iq ic)
		{
			for (int rCnt = 0; rCnt < ic.SS("referral:urls"); rCnt += 1)
			{
				AddReferral(ic.Si("referral:urls", rCnt));
			}
			// w ends up holding the URL of the last referral in the list if it is unfollowed, or
			// "" if it was followed. Earlier entries do not affect the result.
			for (int rCnt = 0; rCnt < W.F(); rCnt += 1)
			{
				if (!W.r(rCnt).e())
				{
					w = W.r(rCnt).A();
				}
				else
				{
					w = "";
				}
			}
		}

		/// <summary>Adds a referral URL to the list of referral URLs</summary>
		/// <param name="url">The referral URL.</param>
		private void AddReferral(string url)
		{
			AWB referralPaging = new AWB(url);
			// Referrals are compared by URL only, so a URL seen again is not added a second time.
			if (!W.Contains(referralPaging))
			{
				W.Add(referralPaging);
			}
		}

		/// <summary>Performs special formatting
		///  required for certain operations
		/// </summary>
		/// <param name="attributes">The inputs that receive the formatted attributes.</param>
		/// <param name="actionType">The modification type (ADD or REPLACE).</param>
		private void FormatAttributes(Iq attributes, string actionType)
		{
			lz lookupObj = (lz) this.F.Hg("language.service");
			Iq updateObj = lookupObj.Hq("_update");
			Iq queryObj = this.F.Sl();
			string[] modAttributes = updateObj.SN();
			foreach (string modColName in modAttributes)
			{
				string modAttrName = AWh.y(modColName);
				// The key columns are not directory attributes and are never written as
				// modifications.
				if (Bp.W(modAttrName, "ID") || Bp.W(modAttrName, "RDN") || Bp.W(modAttrName, "BaseDN"))
				{
					continue;
				}
				// The numeric suffix marks a split-by-column attribute, such as "phone_2" for the
				// second value of "phone".
				if (ContainsColumn(g, modAttrName))
				{
					// A REPLACE overwrites every value. The current values are read first so that
					// positions not in the update stay as they are.
					if (queryObj.SS(modAttrName) <= 0 && Bp.W(actionType, "REPLACE"))
					{
						Iq baseQuery = this.F.Sl();
						AWq.U(this.F, baseQuery);
						baseQuery.SR("dn", attributes.SH("Id"));
						baseQuery.SR("scope", "BASEOBJECT");
						Iq[] results = this.F.Ha(new AWT(), baseQuery);
						if (results.Length <= 0)
						{
							throw AWR.e("LDAP ADO Exception", "The distinguished name {0} does not exist on the LDAP server.", new Object[]{baseQuery.SH("dn")});
						}
						Iq result = results[0];
						for (int counter = 0; counter < result.SS("ldap:" + modAttrName); counter += 1)
						{
							queryObj.u(modAttrName, result.Si("ldap:" + modAttrName, counter), counter);
						}
					}
					// The suffix gives the position. "phone_2" writes index 1.
					queryObj.u(modAttrName, updateObj.SH(modColName), AWh.t(modColName) - 1);
					continue;
				}
				// A delimited column holds several values in one string, split on the connection
				// delimiter (";" by default). Only the first value carries the attribute type, and
				// the following ones leave it empty to continue the same attribute.
				string[] indivAttrVals = Cq.eB(updateObj.SH(modColName), S);
				bool isFirstAttrVal = true;
				foreach (string indivAttrVal in indivAttrVals)
				{
					if (isFirstAttrVal)
					{
						attributes.SR("attrType#", modColName);
						isFirstAttrVal = false;
					}
					else
					{
						attributes.SR("attrType#", "");
					}
					attributes.SR("attrEncoding#", (string) bbl.r(modColName.ToLower()));
					attributes.SR("attrValue#", indivAttrVal);
					attributes.SR("attrModOp#", actionType);
				}
			}
			// Split-by-column values gathered above are sent after the others, with the same
			// convention of naming the type only on the first value.
			string[] queryAttrs = queryObj.SN();
			foreach (string queryAttr in queryAttrs)
			{
				for (int counter = 0; counter < queryObj.SS(queryAttr); counter += 1)
				{
					if (counter == 0)
					{
						attributes.SR("attrType#", queryAttr);
					}
					else
					{
						attributes.SR("attrType#", "");
					}
					attributes.SR("attrEncoding#", (string) bbl.r(queryAttr.ToLower()));
					attributes.SR("attrValue#", queryObj.Si(queryAttr, counter));
					attributes.SR("attrModOp#", actionType);
				}
			}
		}

		/// <summary>OPERATION FOR -
		///  getting the columns for the output
		/// </summary>
		/// <param name="pc">The operation inputs.</param>
		/// <param name="pd">The parsed query.</param>
		private void SetOutputColumns(Iq pc, Iq pd)
		{
			Iq input = F.Sl();
			input.SR("query:table", pd.SH("Table"));
			input.SR("connectionobject", pc.SH("connectionobject"));
			AhU obj = new AhU();
			Iq[] cols = F.Ha(obj, input);
			string[] colNames = Cq.eB(pd.SH("SelectColumns"), ",");
			yC<string> outColNames = new yC<string>();
			foreach (string pdNameStr in colNames)
			{
				string pdNameStrTrim = pdNameStr.Trim();
				foreach (Iq c in cols)
				{
					string colName = c.SH("columnName");
					if ((Bp.W(pdNameStrTrim, "*") || Bp.W(pdNameStrTrim, colName)))
					{
						outColNames.Add(colName);
					}
				}
			}
			yy<string, string> newColName = new yy<string, string>();
			foreach (string outerColNameStr in outColNames)
			{
				bool ccRemoved = false;
				foreach (string innerColNameStr in g)
				{
					// Columns such as "phone_1" and "phone_2" collapse into one "phone" attribute
					// request with BYCOLUMN format.
					if (outerColNameStr.ToLower().StartsWith(innerColNameStr.ToLower() + "_"))
					{
						newColName.F(innerColNameStr, innerColNameStr);
						pc.SR("pushDataFormat#", "BYCOLUMN");
						pc.SR("pushDataFormatCol#", innerColNameStr);
						ccRemoved = true;
						break;
					}
				}
				if (!ccRemoved)
				{
					newColName.F(outerColNameStr, outerColNameStr);
				}
				if ((ContainsColumn(bbk, outerColNameStr)))
				{
					pc.SR("pushDataFormat#", "HASH");
					pc.SR("pushDataFormatCol#", outerColNameStr);
				}
				else
				{
					pc.SR("pushDataFormat#", "DELIMITED");
					pc.SR("pushDataFormatCol#", outerColNameStr);
				}
			}
			// The map removes duplicates, so each attribute is requested only once.
			yK de = newColName.n();
			while (de.SK())
			{
				pc.SR("limitAttributes#", newColName.c((string) de.Sw()));
			}
		}

		/// <summary>Sets the data format and the encoding of each column of the queried table.</summary>
		/// <param name="pc">The operation inputs.</param>
		private void LoadColumnFormats(Iq pc)
		{
			Iq input = F.Sl();
			lz lookupObj = (lz) F.Hg("language.service");
			Iq queryObj = lookupObj.Hq("_query");
			input.SR("query:table", Cq.t(queryObj.SH("Table"), ""));
			input.SR("connectionobject", Cq.t(pc.SH("connectionobject"), ""));
			Iq[] cols = F.Ha(new AhU(), input);
			foreach (Iq c in cols)
			{
				// A missing format means delimited data, and a missing encoding means UTF8.
				string formatStr = Cq.t(c.SH("other:dataFormat"), "delimitedData");
				string colNameStr = c.SH("ColumnName");
				string encodingStr = Cq.t(c.SH("other:encoding"), "UTF8");
				if (Bp.W(formatStr, "splitDataByRow"))
				{
					bbk.Add(colNameStr);
					SetEncoding(encodingStr, colNameStr);
				}
				else
				{
					if (Bp.W(formatStr, "splitDataByCol"))
					{
						// Split-by-column column names lose their last "_" suffix, so "mail_1" is
						// registered as "mail". The list can hold the same base name more than
						// once.
						g.Add(Bp.y(colNameStr, 0, colNameStr.LastIndexOf("_")));
						SetEncoding(encodingStr, Bp.y(colNameStr, 0, colNameStr.LastIndexOf("_")));
					}
					else
					{
						M.Add(colNameStr);
						SetEncoding(encodingStr, colNameStr);
					}
				}
			}
		}

		/// <summary>Sets the encoding type for each column.</summary>
		/// <param name="encoding">The encoding name (utf8 or base64).</param>
		/// <param name="colNameStr">The column name.</param>
		private void SetEncoding(string encoding, string colNameStr)
		{
			// Keys are lowercased, so encoding lookups must lowercase the column name too. Any
			// value other than utf8 or base64 throws.
			if (Bp.W(encoding, "utf8"))
			{
				bbl.c((object) colNameStr.ToLower(), (object) "UTF8");
			}
			else
			{
				if (Bp.W(encoding, "base64"))
				{
					bbl.c((object) colNameStr.ToLower(), (object) "BASE64");
				}
				else
				{
					throw new Kq("ldapadoopsLDAP", "Invalid encoding '" + encoding + "' specified for column '" + colNameStr + "'.");
				}
			}
		}

		/// <summary>Performs a case insensitive, exact search through the given string list for a
		///  string argument.
		/// </summary>
		/// <param name="list">The list to search.</param>
		/// <param name="str">The string to find.</param>
		/// <returns>Returns TRUE if the string is found in the list or false otherwise.</returns>
		private bool ContainsColumn(yC<string> list, string str)
		{
			for (int listCounter = 0; listCounter < list.F(); listCounter += 1)
			{
				string listItem = list.r(listCounter);
				if (Bp.W(listItem, str))
				{
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>SCHEMA FOR -
	///  LDAP Data Provider
	/// </summary>
	internal class AWI : WD
	{
		private AWo model = new AWo();

		/// <summary>This property contains a list of the objects in the schema.</summary>
		/// <returns>The list of the objects in the schema.</returns>
		public override yC<string> T()
		{
			yC<string> objects = this.model.T();
			return objects;
		}

		/// <summary>This method determines the column names for a particular object in the schema object.</summary>
		/// <param name="objectName">The object whose schema is being evaluated (Customers)</param>
		/// <param name="connection">The ConnectionInformation object (which contains connection information).</param>
		/// <returns>A string of the column names for the selected object.</returns>
		public override string D(string objectName, AN connection)
		{
			string columns = this.model.D(objectName, connection);
			return columns;
		}
	}

	/// <summary>SCHEMA –
	///  MODEL for LDAP
	/// </summary>
	internal class AWo : Wz
	{
		private static string filterObjectName = "filter";

		/// <summary>The constructor for the schema model.</summary>
		public AWo()
		{
		}

		/// <summary>This method retrieves the object list (table names) from the connection.</summary>
		/// <returns>The list of object names.</returns>
		public override yC<string> T()
		{
			yC<string> list = base.T();
			// "filter" is always listed as an extra object next to the real tables.
			list.Add(filterObjectName);
			return list;
		}

		/// <summary>This method retrieves the schema.</summary>
		/// <param name="objectName">The object to retrieve the schema from.</param>
		/// <param name="con">The connection object.</param>
		/// <returns>XML for an RSB result that describes all of the schema for the object.</returns>
		public override string D(string objectName, AN con)
		{
			string s = GetFilterSchema(objectName, con);
			if (s == null || s.Length == 0)
			{
				s = base.D(objectName, con);
			}
			return s;
		}

		/// <summary>This method retrieves the schema for the "filter" object.</summary>
		/// <param name="objectName">The object to retrieve the schema from.</param>
		/// <param name="con">The connecton object.</param>
		/// <returns>The LDAP search filter for the "filter" object, or an empty string for other objects.</returns>
		private string GetFilterSchema(string objectName, AN con)
		{
			yC<Iq> tableNames = con.S;
			if (Bp.W(objectName, filterObjectName))
			{
				Bm sbXml = new Bm();
				if (con.v != null && con.v.t() != null)
				{
					if (con.v.t().abm != null)
					{
						// The parsed WHERE tree becomes an LDAP filter. With no tree, the filter
						// only restricts objectClass.
						BuildFilter(con.v.t().abm, sbXml, con.X, tableNames, 0);
					}
					else
					{
						BuildFilter(null, sbXml, null, tableNames, 0);
					}
				}
				return sbXml.ToString();
			}
			else
			{
				return "";
			}
		}

		/// <summary>This method does the work for to retrieve the schema for an object.</summary>
		/// <param name="node">The current working node.</param>
		/// <param name="filter">The StringBuilder existing schema result XML.</param>
		/// <param name="parameters">The list of all the parameters to the def.</param>
		/// <param name="objectTables">The list of table names and the corresponding column names.</param>
		/// <param name="level">The working level in the tree.</param>
		private static void BuildFilter(RE node, Bm filter, yC<Am> parameters, yC<Iq> objectTables, int level)
		{
			if (node != null)
			{
				if (node is Rv)
				{
					Rv joinNode = (Rv) node;
					String joinOperator = joinNode.M.ToString();
					if (Bp.W(joinOperator, "OR"))
					{
						filter.SC("(|");
					}
					else
					{
						if (Bp.W(joinOperator, "AND"))
						{
							filter.SC("(&");
						}
					}
					BuildFilter(joinNode.e, filter, parameters, objectTables, level+1);
					BuildFilter(joinNode.N, filter, parameters, objectTables, level+1);
					if (Bp.W(joinOperator, "OR") || Bp.W(joinOperator, "AND"))
					{
						filter.SC(")");
					}
				}
				else
				{
					RD condition = (RD) node;
					Bm part = new Bm();
					string op = condition.acb.ToString();
					string column = condition.B.D.ToString();
					// Conditions on unknown columns or BaseDN are left out of the filter.
					if (IsColumn(objectTables, column) && !Bp.W(column, "BaseDN"))
					{
						// "dn" is searched as the distinguishedName attribute. An RDN cannot be
						// expressed as a filter.
						column = StripSuffix(column);
						if (Bp.W(column, "dn"))
						{
							column = "distinguishedName";
						}
						else
						{
							if (Bp.W(column, "rdn"))
							{
								throw AWR.e("LDAP Query Validation Error", "Results cannot be limited based on the RDN. Only searching by complete DNs is supported.");
							}
						}
						part.SC("(");
						if (Bp.W(op, "="))
						{
							part.SC(column);
							part.SC("=");
							part.SC(GetValueString(condition, parameters));
						}
						else
						{
							if (Bp.W(op, "<>"))
							{
								// "<>" becomes a negated equality, such as "(!(cn=x))".
								part.SC("!(");
								part.SC(column);
								part.SC("=");
								part.SC(GetValueString(condition, parameters));
								part.SC(")");
							}
							else
							{
								if (Bp.W(op, "<="))
								{
									part.SC(column);
									part.SC("<=");
									part.SC(GetValueString(condition, parameters));
								}
								else
								{
									if (Bp.W(op, ">="))
									{
										part.SC(column);
										part.SC(">=");
										part.SC(GetValueString(condition, parameters));
									}
									else
									{
										if (Bp.W(op, "LIKE"))
										{
											if (Bp.W(column, "distinguishedName"))
											{
												throw AWR.e("LDAP Query Validation", "Wildcard searches cannot be performed on distinguished names. Search using the full DN and the equals operator.");
											}
											part.SC(column);
											part.SC("=");
											part.SC(GetValueString(condition, parameters));
										}
										else
										{
											if (Bp.W(op, "<") || Bp.W(op, ">"))
											{
												throw AWR.e("LDAP Query Validation", "LDAP does not support search filters with < or >. Use <= and >= instead.");
											}
											throw AWR.e("LDAP Query Validation", "The operator {0} is not supported.", op);
										}
									}
								}
							}
						}
						part.SC(")");
						filter.SC(part);
					}
				}
			}
			// At the top, the built conditions are ANDed with the table's objectClass. For
			// example, "(cn=x)" becomes "(&(objectClass=user)(cn=x))" for table "user".
			if (level == 0 && !Cq.Wh(filter.ToString()))
			{
				filter.c(0, "(&(objectClass=" + objectTables.r(0).SH("tablename") + ")");
				filter.SC(")");
			}
			else
			{
				if (level == 0 || node == null)
				{
					filter.SC("(objectClass=");
					filter.SC(objectTables.r(0).SH("tablename"));
					filter.SC(")");
				}
			}
		}

		/// <summary>Converts the expression value to a string.</summary>
		/// <param name="condition">The condition whose value is converted.</param>
		/// <param name="parameters">The query parameters.</param>
		/// <returns>The value with the filter characters escaped.</returns>
		private static string GetValueString(RD condition, yC<Am> parameters)
		{
			Ny value = condition.R;
			// A bound parameter value replaces the placeholder when the parameter is present.
			if (condition.R.B() && parameters != null)
			{
				Am parameter = AF.G(parameters, condition.R.D);
				if (parameter != null && parameter.A != null)
				{
					value = new Ny((string) parameter.A, Nv.String);
				}
			}
			// Literal "*" and parentheses are escaped before "%" becomes "*". This way only the
			// SQL wildcard acts as an LDAP wildcard. For example, "a%(b" gives "a*\(b".
			String result = Cq.v(value.D, "*", "\\*");
			result = Cq.v(result, "(", "\\(");
			result = Cq.v(result, ")", "\\)");
			result = Cq.v(result, "%", "*");
			return result;
		}

		/// <summary>
		/// This method returns true or false to indicate wether or not the column name is a valid column name.
		/// </summary>
		/// <param name="objectTables">The allowable column names for this object.</param>
		/// <param name="columnName">The column name to verify.</param>
		/// <returns>Returns true or false.</returns>
		private static bool IsColumn(yC<Iq> objectTables, string columnName)
		{
			foreach (Iq c in objectTables)
			{
				string colNameStr = c.SH("ColumnName");
				if (Bp.W(colNameStr, columnName))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// This method removes the "_#" from column names which are added to support multiple groupings based on a single "BY" tag.
		/// </summary>
		/// <param name="colName">The column name to convert. This method is created specifically for the LDAP connector.</param>
		/// <returns>The column name with the "_#" removed.</returns>
		private static string StripSuffix(string colName)
		{
			if (colName.Contains("_"))
			{
				// Only a numeric suffix is removed. "phone_2" gives "phone", while "first_name"
				// stays as it is.
				String suffix = Bp.d(colName, colName.LastIndexOf("_")+1);
				if (Cq.WD(suffix))
				{
					return colName.Substring(0,colName.LastIndexOf("_"));
				}
			}
			return colName;
		}
	}

	/// <summary>ENTRY -
	///  LDAP
	/// </summary>
	internal sealed class AWy : pE
	{
		/// <summary>This method returns the Schema object model.</summary>
		public override WD u()
		{
			WD schemaObj = new AWI();
			return schemaObj;
		}
	}

	/// <summary>Class to contain LDAP referral URLs</summary>
	internal class AWB
	{
		private bool followed = false;
		private string referralUrl = "";

		/// <summary>Sets the referral URL</summary>
		/// <param name="url">URL string</param>
		public AWB(string url)
		{
			referralUrl = url;
		}

		/// <summary>Gets whether or not the URL was followed</summary>
		/// <returns>Returns true if the URL was followed or false otherwise.</returns>
		public bool e()
		{
			return followed;
		}

		/// <summary>Sets whether or not the URL was followed</summary>
		/// <param name="value">Whether the URL was followed.</param>
		public void U(bool value)
		{
			followed = value;
		}

		/// <summary>Gets the URL string</summary>
		/// <returns>This method returns the URL string.</returns>
		public string A()
		{
			return referralUrl;
		}

		/// <summary>Returns the default hash code of the object.</summary>
		/// <returns>Returns the object's hashCode.</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>Override Object.equals to return a true or false indication
		///  of equality between to objects.
		/// </summary>
		/// <param name="obj">Object to compare to.</param>
		/// <returns>Returns a boolean indicating whether or not the two
		///  objects are equal.
		/// </returns>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (obj == this)
			{
				return true;
			}
			if (!(obj is AWB))
			{
				return false;
			}
			// Two referrals are equal when their URLs match exactly, including case.
			AWB on = (AWB) obj;
			if (on.A().Equals(this.A()))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}

	/// <summary>Utility class for general operations</summary>
	internal class AWh
	{
		/// <summary>This method checks if the dn contains the server.
		///  If it does it uses that dn value.  Otherwise, it prefixes
		///  it with the server info.
		/// </summary>
		/// <param name="dn">The distinguished name.</param>
		/// <param name="server">The server of the connection.</param>
		/// <returns>The distinguished name without the server part.</returns>
		public static string W(string dn, string server)
		{
			string result = dn;
			string prefix = "LDAP://";
			if (dn.StartsWith(prefix))
			{
				result = Bp.y(dn, prefix.Length, dn.Length);
				if (result.StartsWith(server))
				{
					result = Bp.y(dn, prefix.Length + server.Length+1, dn.Length);
				}
				else
				{
					throw AWR.e("LDAP Utilities", "The server specified in the DN does not match the server specified in the connection string.");
				}
			}
			return result;
		}

		/// <summary>This method checks if the column ends with a number.
		///  If it does the number is returned, otherwise, it returns -1.
		/// </summary>
		/// <param name="column">The column name.</param>
		public static int t(string column)
		{
			// "mail_3" returns 3. No "_", or a non-numeric suffix, returns -1.
			if ((column.IndexOf("_") >= 0))
			{
				String endPart = Bp.d(column, column.LastIndexOf("_")+1);
				if (Cq.WD(endPart))
				{
					return Cq.n(endPart, -1);
				}
			}
			return -1;
		}

		/// <summary>This method checks if the column ends with a number.
		///  If it does the non-number part is returned, otherwise, it
		///  returns the original string
		/// </summary>
		/// <param name="column">The column name.</param>
		public static string y(string column)
		{
			if ((column.IndexOf("_") >= 0))
			{
				String endPart = Bp.d(column, column.LastIndexOf("_")+1);
				if (Cq.WD(endPart))
				{
					return Bp.y(column, 0, column.LastIndexOf("_"));
				}
			}
			return column;
		}
	}
}
