/*
 * Request handlers built on CustomerQueryBase that turn one request into web-service operations
 * and send the returned rows to an output writer. Each Process method reads request values and
 * SELECT criteria and stores named values such as "query", "limit", "filters" or "searchid" on the
 * shared this.A. It then runs an operation object and writes either the rows collected through
 * AddRow in ResultRowCollection or each row passed to ApplyRowValues or ApplyResult.
 * ResultRowCollection is cleared before each run so that rows from an earlier operation are not
 * written again. Paging state travels in the rows@next value: a row index for paged searches, and
 * a searchid|pageindex pair for saved searches.
 */
#pragma warning disable 1591

namespace   App.Reporting.Requests
{
	
	
	using System;
	using EvdeFen.Sql;
	using System.Collections.Generic;
	
	
	/// <summary>
	/// Dispatches on the runtime type of the operation picked from the request's operationname:
	/// read, write and action operations take a single authenticated call, and every other type
	/// collects rows and then flushes them.
	/// </summary>
	internal class OperationRequestHandler : CustomerQueryBase, ICustomerQueryRunner, IExtraInfo
	{
		
		public void ProcessRequest(IRequestContext request)
		{
			ICustomerQueryRunner operation = v(request.SO("operationname"));
			// Only these three types take this branch. Any other type, including one the checks
			// below do not name, falls through to the else branch.
			if ((operation is ReadOperation) || (operation is WriteOperation) || (operation is ActionOperation))
			{
				W(request, false);
				string oauthVersion = this.b.GetConnectionProperty("OAuthVersion");
				// param:realm is added only when TextUtil.yp returns true for "1.0" and the
				// OAuthVersion connection property. For any other result no realm value is stored.
				if (TextUtil.yp("1.0", oauthVersion))
				{
					string realm = b.GetConnectionProperty(ConnectionKeys.D);
					realm = CustomerQueryBase.D(realm);
					this.A.kU("param:realm", realm);
				}
				AuthenticatedRequestHandler handler = new AuthenticatedRequestHandler(this.b);
				handler.wh(request, this.b, this.A);
				request.bG(operation, this.A);
			}
			else
			{
				this.y(request);
				// Each branch passes a message name to this.b.E for its own set of MessageTarget
				// values. A type matched by none of the branches adds nothing before the query
				// runs.
				if ((operation is ExecuteSoapOperation))
				{
					this.b.E(MessageTarget.b, "ExecuteSoapRequest");
					this.b.E(MessageTarget.bhn, "ExecuteSoapRequest");
					this.b.E(MessageTarget.bho, "ExecuteSoapRequest");
				}
				else if ((operation is DetachOperation))
				{
					this.b.E(MessageTarget.bhn, "Detach");
					this.b.E(MessageTarget.bho, "Detach");
				}
				else if ((operation is AttachOperation))
				{
					this.b.E(MessageTarget.bhn, "Attach");
				}
				else if ((operation is UploadOperation))
				{
					this.b.E(MessageTarget.y, "UploadFile");
					this.b.E(MessageTarget.b, "UploadFile");
				}
				else if ((operation is DownloadOperation))
				{
					this.b.E(MessageTarget.y, "DownloadFile");
				}
				else if ((operation is DetachRelationshipOperation))
				{
					this.b.E(MessageTarget.bhn, "DetachRelationship");
					this.b.E(MessageTarget.bho, "DetachRelationship");
				}
				else if ((operation is AttachRelationshipOperation))
				{
					this.b.E(MessageTarget.bhn, "AttachRelationship");
				}
				// Cleared before the run so that FlushRows writes only rows appended by AddRow for
				// this request.
				ResultRowCollection.Clear();
				this.q(operation, request, this.A, this);
				this.FlushRows();
			}
		}
		
		/// <summary>
		/// Writes each collected row as one output record. For every key from row.Uw("*"), values 0
		/// to Uf(key)-1 go to ResultWriter.wb together with their index, and ResultWriter.UM then
		/// ends the row. A key whose count is zero writes nothing.
		/// </summary>
		public void FlushRows()
		{
			int i = 0;
			for (; (i < ResultRowCollection.E())
						; i = (i + 1))
			{
				IResultRow row = ResultRowCollection.v(i);
				string[] keys = row.Uw("*");
				int j = 0;
				for (; (j < keys.Length)
							; j = (j + 1))
				{
					string key = keys[j];
					string iKey = keys[j];
					int k = 0;
					while ((k < row.Uf(iKey)))
					{
						ResultWriter.wb(key, row.kS(iKey, k), k);
						k = (k + 1);
					}
					
				}
				
				ResultWriter.UM();
			}
			
		}
		
		/// <summary>
		/// Returns an empty string; every handler in this file does the same.
		/// </summary>
		public string GetQueryText()
		{
			string content = "";
			return content;
		}
		
		/// <summary>
		/// Appends to ResultRowCollection, which FlushRows writes out after this.q returns.
		/// </summary>
		public void AddRow(IResultRow row)
		{
			ResultRowCollection.Add(row);
		}
	}
	
	/// <summary>
	/// Runs a paged search and writes rows one at a time in ApplyRowValues, tagging each row with
	/// the index a caller can send back to continue.
	/// </summary>
	internal class PagedSearchRequestHandler : CustomerQueryBase, ICustomerQueryRunner, IExtraInfo
	{
		/// <summary>
		/// Starts at zero and is replaced by the rows@next value when one is given, then
		/// incremented before the search. For example, if rows@next yields 3, CustomerQueryBase.L
		/// receives 3 and the rows written carry rows@next "4".
		/// </summary>
		private int nextRowIndex = 0;
		/// <summary>
		/// Id of the KeyIndex that percentColumns and numericColumns were built for. The value -1
		/// forces a build for the first row.
		/// </summary>
		private int lastKeyIndexId = -1;
		private bool isLast = false;
		private ColumnInfoList columns = null;
		private ColumnList<int> percentColumns = new ColumnList<int>();
		private ColumnList<int> numericColumns = new ColumnList<int>();
		
		public void ProcessPagedRequest(IRequestContext request)
		{
			this.y(request);
			string tName = SqlStatementContext.GetSelect().GetTableName();
			this.columns = AttributeFormatter.I(this.b, tName);
			string next = request.SO("rows@next");
			// Only when TextUtil.yn is false for rows@next does its value replace the starting
			// index of zero.
			if ((!(TextUtil.yn(next) == true)))
			{
				this.nextRowIndex = TextUtil.yH(next);
			}
			
			CustomerQueryBase.L(request, this.A, this.nextRowIndex);
			this.nextRowIndex = (this.nextRowIndex + 1);
			int c1 = 0;
			for (; (c1 < ((CollectionAdapter<ColumnInfo>)this.columns).A())
						; c1 = (c1 + 1))
			{
				ColumnInfo ci1 = this.columns.s(c1);
				// Columns flagged other:isaggregate, or whose other:localpath contains "(", are
				// stored on this.A under elementname and elementpath.
				if ((TextUtil.yx(ci1.GetExtraInfo("other:isaggregate"), false) || TextUtil.yk(ci1.GetExtraInfo("other:localpath"), "").Contains("(")))
				{
					this.A.kO("elementname", ci1.GetColumnName());
					this.A.kO("elementpath", TextUtil.yk(ci1.GetExtraInfo("other:localpath"), ""));
				}
				
			}
			
			CustomerQueryBase.E(this.b, this.A);
			try
			{
				this.v(new PagedSearchOperation(), request, this.A, this);
			}
			catch (ConnectorException ex)
			{
				// Any other ConnectorException is thrown on to the caller.
				if ((TextUtil.sH(ex).Contains("INVALID_PAGE_RANGE") == true))
				{
					// Do nothing.  The user has requested a page that does not exist.
				}
				else
				{
					throw ex;
				}
			}
		}
		
		public string GetQueryText()
		{
			string content = "";
			return content;
		}
		
		/// <summary>
		/// Normalises one result row, then writes it. Column positions are cached per KeyIndex:
		/// both position lists are rebuilt only when the row's KeyIndex id differs from
		/// lastKeyIndexId, so consecutive rows sharing a KeyIndex reuse them.
		/// </summary>
		public void ApplyRowValues(IResultRow row)
		{
			if ((this.lastKeyIndexId != ((KeyIndex)(row.UQ())).n()))
			{
				KeyIndex keyIndex = ((KeyIndex)(row.UQ()));
				this.percentColumns = new ColumnList<int>();
				this.numericColumns = new ColumnList<int>();
				int rowI = -1;
				int i2 = 0;
				for (; (i2 < ((CollectionAdapter<ColumnInfo>)this.columns).A())
							; i2 = (i2 + 1))
				{
					rowI = -1;
					ColumnInfo col = this.columns.s(i2);
					// A column not found by its lower-cased name is looked up by its
					// other:localpath in dotted, bracket-free, lower-case form (e.g.
					// "Fields/Amount" becomes "fields.amount"). On a hit, the position is also
					// passed to keyIndex.W under the lower-cased column name.
					if ((keyIndex.ContainsKey(col.GetColumnName().ToLower()) == false))
					{
						string locked = col.GetExtraInfo("other:localpath");
						if ((TextUtil.yn(locked) == false))
						{
							locked = locked.Replace('/', '.').Replace("[", "").Replace("]", "").ToLower();
							if ((keyIndex.ContainsKey(locked) == true))
							{
								rowI = (int)(keyIndex.y(locked));
								keyIndex.W(col.GetColumnName().ToLower(), rowI);
							}
							
						}
						
					}
					else
					{
						rowI = (int)(keyIndex.y(col.GetColumnName().ToLower()));
					}
					
					// A found column goes into at most one list, and other:ispercent wins over a
					// data type of 5 or 6. Columns not found keep rowI at -1 and are skipped.
					if (((rowI != -1) 
								&& TextUtil.yx(col.GetExtraInfo("other:ispercent"), false)))
					{
						this.percentColumns.Add(rowI);
					}
					else if (((rowI != -1) 
								&& ((col.GetDataType() == 5) 
								|| (col.GetDataType() == 6))))
					{
						this.numericColumns.Add(rowI);
					}
					
				}
				
				this.lastKeyIndexId = keyIndex.n();
			}
			
			ResultRecord list1 = ((ResultRecord)(row.UJ()));
			// Percent columns lose their final character, e.g. "45%" becomes "45". Positions not
			// below list1.o() and empty strings are left alone.
			IItemCursor<int> cx1 = this.percentColumns.o();
			try
			{
				while (cx1.MoveNext())
				{
					int key = cx1.Current;
					if ((list1.o() > key))
					{
						object oldI = list1.x(key);
						if (((oldI is string) 
									&& (((string)(oldI)).Length > 0)))
						{
							list1.H(key, ((string)(oldI)).Substring(0, (((string)(oldI)).Length - 1)));
						}
						
					}
					
				}
				
			}
			finally
			{
				if ((cx1 != null))
				{
					((IDisposable)cx1).Dispose();
				}
				
			}
			// In numeric columns, a value that is exactly one space becomes an empty string; other
			// values are not changed.
			IItemCursor<int> nx1 = this.numericColumns.o();
			try
			{
				while (nx1.MoveNext())
				{
					int key = nx1.Current;
					if ((list1.o() > key))
					{
						object oldI = list1.x(key);
						if (((oldI is string) 
									&& ((string)(oldI)).Equals(" ")))
						{
							list1.H(key, "");
						}
						
					}
					
				}
				
			}
			finally
			{
				if ((nx1 != null))
				{
					((IDisposable)nx1).Dispose();
				}
				
			}
			this.isLast = TextUtil.yx(row.UM("islast"), this.isLast);
			// While isLast is false, each written row carries rows@next holding the already
			// incremented index.
			if ((this.isLast == false))
			{
				row.kU("rows@next", Convert.ToString(this.nextRowIndex));
			}
			
			ResultWriter.Sl().Ub(true);
			ResultWriter.Sl().Uk(row.UQ());
			ResultWriter.Sl().UQ(row.UJ());
			ResultWriter.UM();
		}
	}
	
	/// <summary>
	/// Executes a saved search, given by a search type and id, in one of two ways: as a first
	/// search built from a SOAP body, or as a follow-up page from a rows@next token. Each result
	/// row is written with its fields renamed to table column names.
	/// </summary>
	internal class SavedSearchRequestHandler : CustomerQueryBase, ICustomerQueryRunner, IExtraInfo
	{
		private string searchType = "";
		private string wsdlVersion = "";
		/// <summary>
		/// Maps a column's other:savedsearchcolumnname to its table column name. Only names that
		/// differ are stored.
		/// </summary>
		private NameMap<string, string> columnNameMap = new NameMap<string, string>();
		
		/// <summary>
		/// Set first thing in ProcessSavedSearch. EmitResults and MapSearchRow write to it, so they
		/// must only run after it is set.
		/// </summary>
		private IRequestContext currentRequest;
		
		public string GetQueryText()
		{
			string content = "";
			return content;
		}
		
		public void ProcessSavedSearch(IRequestContext request)
		{
			currentRequest = request;
			this.y(request);
			wsdlVersion = CustomerQueryBase.yR(this.b);
			this.searchType = request.SO("searchtype");
			string id = request.SO("savedsearchid");
			// Request values come first; searchtype and savedsearchid are then read from the
			// SELECT criteria through AttributeFormatter.AE.
			if ((TextUtil.yn(this.searchType) == true))
			{
				this.searchType = AttributeFormatter.AE(SqlStatementContext.GetSelect().GetCriteria(), "searchtype");
			}
			
			if ((TextUtil.yn(id) == true))
			{
				id = AttributeFormatter.AE(SqlStatementContext.GetSelect().GetCriteria(), "savedsearchid");
			}
			
			string body = "";
			// Throws before any operation runs if either value is still missing after both sources
			// are tried.
			if (((TextUtil.yn(id) == true) 
						|| (TextUtil.yn(this.searchType) == true)))
			{
				throw ErrorFactory.P("ExecuteSavedSearch", "Both a SearchType and a SavedSearchId must be specified to execute a saved search.");
			}
			
			this.A.kU("limit", Convert.ToString(SqlStatementContext.GetSelect().GetLimit()));
			if ((TextUtil.yn(this.b.GetConnectionProperty(ConnectionKeys.cxn)) == false))
			{
				this.A.kU("pagesize", this.b.GetConnectionProperty(ConnectionKeys.cxn));
			}
			
			// isjoin is stored as "true" whenever TextUtil.yn is false for the request's isjoin,
			// whatever that value is.
			if ((TextUtil.yn(request.SO("isjoin")) == false))
			{
				this.A.kU("isjoin", "true");
			}
			
			ColumnInfoList cols = AttributeFormatter.L(request, SqlStatementContext.GetSelect().GetTableName());
			int len = ((CollectionAdapter<ColumnInfo>)cols).A();
			int i = 0;
			for (; (i < len)
						; i = (i + 1))
			{
				string columnName = cols.v(i);
				string col = TextUtil.yk(cols.fh(i, "other:savedsearchcolumnname"), columnName);
				if ((col.Equals(columnName) == false))
				{
					this.columnNameMap.L(col, columnName);
				}
				
			}
			
			// A rows@next token, in the searchid|pageindex form that MapSearchRow writes,
			// continues an earlier search with SearchRequestOperation. Parts 0 and 1 of
			// TextUtil.AC on '|' become searchid and pageindex.
			if ((TextUtil.yn(request.SO("rows@next")) == false))
			{
				string next = request.SO("rows@next");
				string searchId = TextUtil.AC(next, '|')[0];
				string pageIndex = TextUtil.AC(next, '|')[1];
				this.A.kU("searchid", searchId);
				this.A.kU("pageindex", pageIndex);
				ResultRowCollection.Clear();
				this.q(new SearchRequestOperation(), request, this.A, this);
			}
			else
			{
				string version = "";
				string searchNs = "";
				string searchName = "";
				// Five known types get a fixed namespace and search class. For example, with
				// wsdlVersion V and type "Item", the record uses
				// "urn:accounting_V.lists.webservices.netsuite.com" and ItemSearchAdvanced. Any
				// other type takes other:namespaceuri and other:searchname from its table info.
				if (this.searchType.Equals("Entity"))
				{
					version = "urn:common_" + wsdlVersion + ".platform.webservices.netsuite.com";
					searchName = "EntitySearchBasic";
				}
				else if (this.searchType.Equals("GroupMember"))
				{
					version = "urn:common_" + wsdlVersion + ".platform.webservices.netsuite.com";
					searchName = "GroupMemberSearchBasic";
				}
				else if (this.searchType.Equals("Item"))
				{
					version = "urn:accounting_" + wsdlVersion + ".lists.webservices.netsuite.com";
					searchName = "ItemSearchAdvanced";
				}
				else if (this.searchType.Equals("Transaction"))
				{
					version = "urn:sales_" + wsdlVersion + ".transactions.webservices.netsuite.com";
					searchName = "TransactionSearchAdvanced";
				}
				else if (this.searchType.Equals("CustomRecord"))
				{
					version = "urn:customization_" + wsdlVersion + ".setup.webservices.netsuite.com";
					searchName = "CustomRecordSearchAdvanced";
				}
				else
				{
					searchName = this.searchType;
					TableInfo tableInfo = AttributeFormatter.a((IDataConnection)request.Sr("connection"), null, null, this.searchType, true, true);
					version = TextUtil.yk(tableInfo.GetExtraInfo("other:namespaceuri"), "");
					searchName = TextUtil.yk(tableInfo.GetExtraInfo("other:searchname"), "");
				}
				
				ResultRowCollection.Clear();
				this.A.kU("pageindex", "0");
				this.A.kU("searchid", id);
				// Slot {3} holds the savedSearchId attribute built from id after TextUtil.AC.
				// Slots {0} to {2} receive the WSDL version, the namespace and the search class,
				// in that order.
				searchNs = (" platformSearch:savedSearchId=\"" 
							+ (TextUtil.AC(id) + "\""));
				body = "<search xmlns=\"urn:messages_{0}.platform.webservices.netsuite.com\">\r\n  <searchRecord xmlns:platformSearch=\"{1}\" xsi:type=\"platformSearch:{2}\"{3}>\r\n  </searchRecord>\r\n</search>";
				body = string.Format(body, wsdlVersion, version, searchName, searchNs);
				this.A.kU("query", body);
				ResultRowCollection.Clear();
				this.q(new SearchQueryOperation(), request, this.A, this);
			}
			
			// Runs after both paths and writes whatever rows ResultRowCollection holds at that
			// point.
			this.EmitResults(id, this.searchType);
		}
		
		/// <summary>
		/// Writes each collected row as one record: MapSearchRow writes its fields, then
		/// savedsearchid and searchtype are added to every record before currentRequest.UM.
		/// </summary>
		private void EmitResults(string savedSearchId, string searchType)
		{
			int j = 0;
			for (; (j < ResultRowCollection.E())
						; j = (j + 1))
			{
				IResultRow row = ResultRowCollection.n(j);
				this.MapSearchRow(row);
				currentRequest.ba("savedsearchid", savedSearchId);
				currentRequest.ba("searchtype", searchType);
				currentRequest.UM();
			}
			
		}
		
		/// <summary>
		/// Copies one search row onto currentRequest in four passes: single-valued fields,
		/// searchRow_ fields, custom-field lists, and finally the id and paging values.
		/// </summary>
		private void MapSearchRow(IResultRow dataT)
		{
			int wsdlYear = 2013;
			// A version whose first four characters yield a number above 2013 identifies custom
			// fields by scriptid keys. A version shorter than four characters keeps 2013 and uses
			// internalid keys.
			if ((this.wsdlVersion.Length >= 4))
			{
				wsdlYear = TextUtil.yH(StringHelper.s(this.wsdlVersion, 0, 4));
			}
			
			string cfIdName = "customfieldlist_customfield_internalid";
			if ((wsdlYear > 2013))
			{
				cfIdName = "customfieldlist_customfield_scriptid";
			}
			
			ChildList<string> customFieldIds = new ChildList<string>();
			string[] resultKeys = dataT.Uw("*");
			int i = 0;
			for (; (i < resultKeys.Length)
						; i = (i + 1))
			{
				string fName = resultKeys[i];
				// Only keys with exactly one value are copied here, with a _searchvalue suffix
				// removed before the map lookup; for example, "email_searchvalue" is written as
				// "email" unless the map renames it. Keys ending in cfIdName are collected
				// whatever their value count.
				if ((dataT.Uf(fName) == 1))
				{
					string data = dataT.UM(fName);
					if ((fName.Contains("_searchvalue") == true))
					{
						fName = fName.Replace("_searchvalue", "");
					}
					
					string field = TextUtil.yk(this.columnNameMap.D(fName), fName);
					this.currentRequest.ba(field, data);
				}
				
				if ((fName.EndsWith(cfIdName) == true))
				{
					customFieldIds.Add(fName);
				}
				
			}
			
			resultKeys = dataT.Uw("searchRow_*");
			i = 0;
			for (; (i < resultKeys.Length)
						; i = (i + 1))
			{
				string fName = resultKeys[i];
				// The name comes from StringHelper.H(fName, 10); "searchRow_" is ten characters
				// long.
				string field = TextUtil.yk(this.columnNameMap.D(StringHelper.H(fName, 10)), StringHelper.H(fName, 10));
				string data = dataT.UM(fName);
				this.currentRequest.ba(field, data);
			}
			
			System.Collections.IEnumerator fieldIdZ = customFieldIds.GetEnumerator();
			try
			{
				for (; fieldIdZ.MoveNext(); 
									)
				{
					string fieldId = ((string)(fieldIdZ.Current));
					// idLeadIn is the part of the key before "customfieldlist", so the sibling
					// value, id, type and label keys are found under the same prefix. Each value
					// i2 of the id key gives one output field named prefix plus that id, e.g.
					// prefix "basic_" and id "custentity5" give "basic_custentity5".
					string idLeadIn = StringHelper.s(fieldId, 0, fieldId.IndexOf("customfieldlist"));
					string conventionalName = idLeadIn;
					int i2 = 0;
					for (; (i2 < dataT.Uf(fieldId))
								; i2 = (i2 + 1))
					{
						string fname = (conventionalName + dataT.kS(fieldId, i2));
						string fData = dataT.kS((idLeadIn + "customfieldlist_customfield_value"), i2);
						// Reads the _value key first and the _searchvalue key only when that is
						// null. The internalid, externalid and typeid parts below follow the same
						// rule and are written under _internalid, _externalid and _typeid
						// suffixes.
						if ((fData == null))
						{
							fData = dataT.kS((idLeadIn + "customfieldlist_customfield_searchvalue"), i2);
						}
						
						string fmField = TextUtil.yk(this.columnNameMap.D(fname), fname);
						this.currentRequest.ba(fmField, fData);
						string fIdData = dataT.kS((idLeadIn + "customfieldlist_customfield_value_internalid"), i2);
						if ((fIdData == null))
						{
							fIdData = dataT.kS((idLeadIn + "customfieldlist_customfield_searchvalue_internalid"), i2);
						}
						
						string fIdField = TextUtil.yk(this.columnNameMap.D((fname + "_internalid")), (fname + "_internalid"));
						this.currentRequest.ba(fIdField, fIdData);
						string fEIdData = dataT.kS((idLeadIn + "customfieldlist_customfield_value_externalid"), i2);
						if ((fEIdData == null))
						{
							fEIdData = dataT.kS((idLeadIn + "customfieldlist_customfield_searchvalue_externalid"), i2);
						}
						
						string fEIdField = TextUtil.yk(this.columnNameMap.D((fname + "_externalid")), (fname + "_externalid"));
						this.currentRequest.ba(fEIdField, fEIdData);
						string fTIdData = dataT.kS((idLeadIn + "customfieldlist_customfield_value_typeid"), i2);
						if ((fTIdData == null))
						{
							fTIdData = dataT.kS((idLeadIn + "customfieldlist_customfield_searchvalue_typeid"), i2);
						}
						
						string fTIdField = TextUtil.yk(this.columnNameMap.D((fname + "_typeid")), (fname + "_typeid"));
						this.currentRequest.ba(fTIdField, fTIdData);
						// The custom label has no searchvalue alternative.
						string fCLabelData = dataT.kS((idLeadIn + "customfieldlist_customfield_customlabel"), i2);
						string fCLabelField = TextUtil.yk(this.columnNameMap.D((fname + "_customlabel")), (fname + "_customlabel"));
						this.currentRequest.ba(fCLabelField, fCLabelData);
					}
					
				}
				
			}
			finally
			{
				System.IDisposable disposableZ = (fieldIdZ as System.IDisposable);
				if ((disposableZ != null))
				{
					disposableZ.Dispose();
				}
				
			}
			
			// internalid and externalid are read from their _searchvalue_internalid keys and are
			// written only when TextUtil.yn is false for the value.
			if ((TextUtil.yn(dataT.UM("internalid_searchvalue_internalid")) == false))
			{
				string field = TextUtil.yk(this.columnNameMap.D("internalid"), "internalid");
				this.currentRequest.ba(field, dataT.UM("internalid_searchvalue_internalid"));
			}
			
			if ((TextUtil.yn(dataT.UM("externalid_searchvalue_internalid")) == false))
			{
				string field = TextUtil.yk(this.columnNameMap.D("externalid"), "externalid");
				this.currentRequest.ba(field, dataT.UM("externalid_searchvalue_internalid"));
			}
			
			// The token is written only when the row has both searchid and pageindex;
			// ProcessSavedSearch reads it back from rows@next on the next call.
			if (((TextUtil.yn(dataT.UM("searchid")) == false) 
						&& (TextUtil.yn(dataT.UM("pageindex")) == false)))
			{
				this.currentRequest.ba("rows@next", (dataT.UM("searchid") + ("|" + dataT.UM("pageindex"))));
			}
			
		}
		
		public void AddRow(IResultRow row)
		{
			ResultRowCollection.Add(row);
		}
	}
	
	/// <summary>
	/// Three public string fields that start empty, plus AddRow appending to ResultRowCollection.
	/// </summary>
	internal class RowValueHolder : CustomerQueryBase, IExtraInfo
	{
		
		public string key = "";
		public string value = "";
		public string description = "";
		
		public void AddRow(IResultRow row)
		{
			ResultRowCollection.Add(row);
		}
	}
	
	/// <summary>
	/// Builds a budgetExchangeRateFilter from the SELECT criteria, runs BudgetFilterOperation, and
	/// writes rows through ApplyResult.
	/// </summary>
	internal class BudgetExchangeRateRequestHandler : CustomerQueryBase, ICustomerQueryRunner, IExtraInfo
	{
		
		public void ProcessBudgetRequest(IRequestContext request)
		{
			this.y(request);
			// Only SELECT statements are accepted. Any other statement type throws, with the
			// original SQL text in the message.
			bool unsupported = (SqlStatementContext.GetStatementType() != EvdeFen.Sql.StatementType.SELECT);
			if (unsupported)
			{
				throw ErrorFactory.P("500", "Unsupported request: {0}.", SqlStatementContext.GetOriginal());
			}
			
			string id = AttributeFormatter.AE(SqlStatementContext.GetSelect().GetCriteria(), "Period_InternalId");
			// Without a Period_InternalId criterion, the period defaults to internal id "1". The
			// subsidiary elements are left out when their criteria are absent, so a lone
			// FromSubsidiary_InternalId of 3 gives a filter with period 1 and fromSubsidiary 3
			// only.
			if ((TextUtil.yn(id) == true))
			{
				id = "1";
			}
			
			id = TextUtil.AF("        <platformCore:period internalId=\"{0}\"/>\r\n", id);
			string fromSub = AttributeFormatter.AE(SqlStatementContext.GetSelect().GetCriteria(), "FromSubsidiary_InternalId");
			if ((TextUtil.yn(fromSub) == false))
			{
				fromSub = TextUtil.AF("        <platformCore:fromSubsidiary internalId=\"{0}\"/>\r\n", fromSub);
			}
			else
			{
				fromSub = "";
			}
			
			string toSub = AttributeFormatter.AE(SqlStatementContext.GetSelect().GetCriteria(), "ToSubsidiary_InternalId");
			if ((TextUtil.yn(toSub) == false))
			{
				toSub = TextUtil.AF("        <platformCore:toSubsidiary internalId=\"{0}\"/>\r\n", toSub);
			}
			else
			{
				toSub = "";
			}
			
			string filterFormat = "      <budgetExchangeRateFilter>\r\n{0}{1}{2}      </budgetExchangeRateFilter>\r\n";
			string filter = TextUtil.Ad(filterFormat, id, fromSub, toSub);
			this.A.kU("filters", filter);
			ResultRowCollection.Clear();
			this.q(new BudgetFilterOperation(), request, this.A, this);
		}
		
		public string GetQueryText()
		{
			string content = "";
			return content;
		}
		
		/// <summary>
		/// Sends the row's UQ and UJ values to ResultWriter.Sl() after Ub(true), then calls
		/// ResultWriter.UM. ApplyRowValues ends with the same sequence.
		/// </summary>
		public void ApplyResult(IResultRow row)
		{
			ResultWriter.Sl().Ub(true);
			ResultWriter.Sl().Uk(row.UQ());
			ResultWriter.Sl().UQ(row.UJ());
			ResultWriter.UM();
		}
	}
	
	/// <summary>
	/// Collects accounting-period internal ids, then runs one ExchangeRateOperation per id and
	/// writes each batch of rows.
	/// </summary>
	internal class ConsolidatedExchangeRateRequestHandler : CustomerQueryBase, ICustomerQueryRunner, IExtraInfo
	{
	
		public string GetQueryText()
		{
			string content = "";
			return content;
		}
		
		public void ProcessConsolidatedRequest(IRequestContext request)
		{
			this.y(request);
			TextBuilder periodFilter = new TextBuilder();
			SearchFilterBuilder where = new SearchFilterBuilder();
			where.v(this.b);
			// Checked after the filter builder is created but before it reads the SELECT.
			if ((SqlStatementContext.GetStatementType() != EvdeFen.Sql.StatementType.SELECT))
			{
				throw ErrorFactory.P("500", "Unsupported request: {0}.", SqlStatementContext.GetOriginal());
			}
			
			where.W(SqlStatementContext.GetSelect().GetTable().GetAlias(), AttributeFormatter.a((IDataConnection)request.Sr("connection"), null, null, SqlStatementContext.GetSelect().GetTableName(), true, true));
			where.B(SqlStatementContext.GetSelect().GetTable().GetAlias(), AttributeFormatter.L(request, SqlStatementContext.GetSelect().GetTableName()));
			where.z(SqlStatementContext.GetSelect());
			where.o();
			string periodName = where.o();
			periodFilter.Ue("        <platformCore:consolidatedExchangeRateFilter>\r\n");
			int year = 0;
			if ((TextUtil.yn(request.SO("startyear")) == false))
			{
				year = TextUtil.yj(request.SO("startyear"), year);
			}
			
			ColumnList<string> internalKeys = new ColumnList<string>();
			// When periodName is empty or starts with "periodname", an
			// AccountingPeriodSearchAdvanced search lists the periods to pick ids from. Otherwise
			// periodName is appended to the filter as is and internalKeys stays empty, so the loop
			// below runs no exchange-rate call.
			if (((TextUtil.yn(periodName) == true) 
						|| StringHelper.s(periodName, 0, 10).Equals("periodname")))
			{
				string version = CustomerQueryBase.yR(this.b);
				string body = "<search xmlns=\"urn:messages_{0}.platform.webservices.netsuite.com\">\r\n  <searchRecord xmlns:platformSearch=\"urn:accounting_{1}.lists.webservices.netsuite.com\" xsi:type=\"platformSearch:{2}\">\r\n  </searchRecord>\r\n</search>";
				body = string.Format(body, version, version, "AccountingPeriodSearchAdvanced");
				this.A.kU("query", body);
				ResultRowCollection.Clear();
				this.q(new SearchQueryOperation(), ResultWriter, this.A, this);
				// With no period name, every period whose name starts with "FY" is taken. When
				// startyear N is set, "FY M" is kept only when M is at least N.
				if ((TextUtil.yn(periodName) == true))
				{
					int i = 0;
					for (; (i < ResultRowCollection.E())
								; i = (i + 1))
					{
						IResultRow row = ResultRowCollection.v(i);
						string pName = row.UM("periodname");
						if (StringHelper.s(pName, 0, 2).Equals("FY"))
						{
							if (((year == 0) 
										|| (year <= TextUtil.yj(StringHelper.H(pName, (pName.IndexOf(' ') + 1)), 0))))
							{
								internalKeys.Add(row.UM("searchrow_internalid"));
							}
							
						}
						
					}
				}
				else
				{
					// With a name, the text after its first eleven characters is compared
					// case-insensitively with each periodname, and only the first match is used.
					int i2 = 0;
					for (; (i2 < ResultRowCollection.E())
								; i2 = (i2 + 1))
					{
						IResultRow row = ResultRowCollection.v(i2);
						if (row.UM("periodname").ToUpper().Equals(StringHelper.H(periodName, 11).ToUpper()))
						{
							internalKeys.Add(row.UM("searchrow_internalid"));
							break; // only need one row
						}
						
					}
					
				}
				
			}
			else
			{
				periodFilter.Ue(periodName);
			}
			
			// {0} is left for string.Format, which fills it with each internal id in turn.
			periodFilter.Ue("        <platformCore:period internalId=\"{0}\" />\r\n       </platformCore:consolidatedExchangeRateFilter>");
			string requestBody = periodFilter.ToString();
			IItemCursor<string> cx2 = internalKeys.o();
			try
			{
				// ResultRowCollection is cleared before each call so that WriteResultRows writes
				// only that period's rows.
				while (cx2.MoveNext())
				{
					string key = cx2.Current;
					this.A.kU("consolidatedexchangeratefilter", string.Format(requestBody, key));
					ResultRowCollection.Clear();
					this.q(new ExchangeRateOperation(), request, this.A, this);
					this.WriteResultRows();
				}
				
			}
			finally
			{
				if ((cx2 != null))
				{
					((IDisposable)cx2).Dispose();
				}
				
			}
			
		}
		
		/// <summary>
		/// Writes one output record per collected row, passing each key from row.Ub() with its UM
		/// value to ResultWriter.ba.
		/// </summary>
		private void WriteResultRows()
		{
			int i = 0;
			for (; (i < ResultRowCollection.E())
						; i = (i + 1))
			{
				IResultRow row = ResultRowCollection.n(i);
				string rKey;
				string[] keys = row.Ub();
				int j = 0;
				for (; (j < keys.Length)
							; j = (j + 1))
				{
					rKey = keys[j];
					ResultWriter.ba(rKey, row.UM(rKey));
				}
				
				ResultWriter.UM();
			}
			
		}
		
		public void AddRow(IResultRow row)
		{
			ResultRowCollection.Add(row);
		}
	}
}
#pragma warning restore 1591
