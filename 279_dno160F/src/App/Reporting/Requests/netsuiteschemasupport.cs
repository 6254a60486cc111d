/*
 * Builds the table catalogue for a connection and writes one result row per listed table.
 * RecordSchemaLoader.LoadRecordSchema runs a series of requests through the context, passing
 * itself each time. Before each request it clears the shared ResultRowCollection, which AddRecord
 * fills, so every result set must be copied out or consumed before the next request. Standard
 * tables, record types and deleted-record types come first, because AddTables needs both type
 * maps. Custom records and custom lists follow, and AddEntry keeps every RecordSearchEntry sorted
 * and uniquely named until WriteTables emits them. ColumnDescriptor and ResultCache are plain
 * holders.
 */
using System;
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using com.netsuite.webservices;
using EvdeFen.Sql;
using System.Linq;

namespace App.Reporting.Requests
{
	/// <summary>
	/// Holds lists of result rows keyed by a string; each instance starts with an empty map.
	/// </summary>
	internal sealed class ResultCache
	{
		public NameMap<string, ChildList<IResultRow>> Cache = new NameMap<string, ChildList<IResultRow>>();
	}

	/// <summary>
	/// Describes one column; every string field starts empty, so the string tests in
	/// ComputeLookupName and CopyTo need no null checks unless a caller assigns null.
	/// </summary>
	internal sealed class ColumnDescriptor
	{
		public string RawName = "";
		public string SourcePath = "";
		public string Alias = "";
		public string Parent = "";
		public string ParentPath = "";
		public string Label = "";
		public string JoinColumns = "";
		public string Criteria = "";
		public string RecordType = "";
		public string ListName = "";
		public string Prefix = "";
		public string Owner = "";
		public string SearchName = "";
		public string Scope = "";
		public string Kind = "";
		public string Tag = "";
		public string LookupName = "";
		public bool IsDerived = false;
		public bool IsVisible = true;
		public bool IsMandatory = false;
		public bool IsMultiple = false;
		public bool IsReadOnly = false;
		public bool IsHidden = false;
		public bool IsSearchable = true;
		
		/// <summary>
		/// LookupName is the lower-cased RawName cut at its last underscore when RawName ends in
		/// _name and either the record type is one of the four list-like types or SourcePath ends
		/// in ,name. It is also cut when RawName has an underscore after position 0 and SourcePath
		/// has a dot after position 0, or for those four types whenever RawName has any underscore.
		/// Otherwise it is the whole lower-cased RawName. Example: RawName Entity_name with
		/// RecordType _listRecord gives entity, and RawName Amount gives amount.
		/// </summary>
		public void ComputeLookupName()
		{
			string Full = RawName;
			if ((RecordType.Equals("_multipleSelect") || RecordType.Equals("_document") || RecordType.Equals("_image") || RecordType.Equals("_listRecord") || SourcePath.EndsWith(",name")) && (RawName.EndsWith("_name")))
			{
				LookupName = Full.ToLower().Substring(0, Full.LastIndexOf('_'));
			}
			else
			{
				if (((RawName.IndexOf('_') > 0) && (SourcePath.IndexOf('.') > 0) || (RecordType.Equals("_multipleSelect") || RecordType.Equals("_document") || RecordType.Equals("_image") || RecordType.Equals("_listRecord"))) && (RawName.IndexOf('_') > -1))
				{
					LookupName = Full.ToLower().Substring(0, Full.LastIndexOf('_'));
				}
				else
				{
					LookupName = RawName.ToLower();
				}
			}
		}

		/// <summary>
		/// Copies every field except LookupName, which is recomputed with the same rules as
		/// ComputeLookupName. The second branch reads this instance's fields, which hold the same
		/// values just copied to c.
		/// </summary>
		public void CopyTo(ColumnDescriptor c)
		{
			c.RawName = RawName;
			c.Owner = Owner;
			c.Alias = Alias;
			c.SearchName = SearchName;
			c.Scope = Scope;
			c.SourcePath = SourcePath;
			c.Parent = Parent;
			c.ParentPath = ParentPath;
			c.Label = Label;
			c.JoinColumns = JoinColumns;
			c.Criteria = Criteria;
			c.RecordType = RecordType;
			c.ListName = ListName;
			c.Prefix = Prefix;
			c.Kind = Kind;
			c.IsVisible = IsVisible;
			c.IsMandatory = IsMandatory;
			c.IsMultiple = IsMultiple;
			c.IsReadOnly = IsReadOnly;
			c.IsHidden = IsHidden;
			c.IsSearchable = IsSearchable;
			c.IsDerived = IsDerived;
			c.Tag = Tag;
			string Full = c.RawName;
			if ((c.RecordType.Equals("_multipleSelect") || c.RecordType.Equals("_document") || c.RecordType.Equals("_image") || c.RecordType.Equals("_listRecord") || c.SourcePath.EndsWith(",name")) && (c.RawName.EndsWith("_name")))
			{
				c.LookupName = Full.ToLower().Substring(0, Full.LastIndexOf('_'));
			}
			else
			{
				if (((RawName.IndexOf('_') > 0) && (SourcePath.IndexOf('.') > 0) || (RecordType.Equals("_multipleSelect") || RecordType.Equals("_document") || RecordType.Equals("_image") || RecordType.Equals("_listRecord"))) && (RawName.IndexOf('_') > -1))
				{
					c.LookupName = Full.ToLower().Substring(0, Full.LastIndexOf('_'));
				}
				else
				{
					c.LookupName = RawName.ToLower();
				}
			}
		}
	}

	// Lists the tables available to the connection, including custom records and custom lists
	internal class RecordSchemaLoader : CustomerQueryBase, ICustomerQueryRunner, IExtraInfo
	{
		/// <summary>
		/// Keeps the requested table name untrimmed. WriteTables emits only the entry matching it,
		/// ignoring case, unless TextUtil.yn holds for it.
		/// </summary>
		private string tableFilter = "";
		/// <summary>
		/// AddEntry keeps this list sorted by LowerName, and it is the only source WriteTables
		/// reads.
		/// </summary>
		private ChildList<RecordSearchEntry> entries = new ChildList<RecordSearchEntry>();
		/// <summary>
		/// Both maps are keyed by the lower-cased value and store the value as returned. They are
		/// filled in LoadRecordSchema before AddTables reads them.
		/// </summary>
		private NameMap<string, string> recordTypes = new NameMap<string, string>();
		private NameMap<string, string> deletedRecordTypes = new NameMap<string, string>();
		private string catalogName = null;
		private string schemaName = null;
		/// <summary>
		/// Set from the SI connection flag; when on, custom records and lists can take their script
		/// id as table name.
		/// </summary>
		private bool useScriptIds = false;

		public string GetDisplayName()
		{
			string freeform = "";
			return freeform;
		}

		/// <summary>
		/// Returns without output when AttributeFormatter.Wd rejects the context. Otherwise it
		/// reads catalog, schema and the script id flag from b, gathers entries in stages and ends
		/// with WriteTables.
		/// </summary>
		public void LoadRecordSchema(IRequestContext objectList)
		{
			if (!AttributeFormatter.Wd(objectList))
			{
				return;
			}
			this.y(objectList);
			this.catalogName = b.GetCatalogName();
			this.schemaName = b.GetSchemaName();
			this.useScriptIds = b.fp(ConnectionKeys.SI, false);
			// Determine the table name to look for
			string tableName = objectList.SO("tablename");
			this.tableFilter = tableName;
			if (!TextUtil.yn(tableName) && !TextUtil.yo(tableName))
			{
				// Trailing characters are stripped while TextUtil.yo holds for the last one.
				// tableFilter keeps the untrimmed name, so the later tableName.Equals(tableFilter)
				// test fails exactly when something was trimmed.
				while (TextUtil.yo(StringHelper.s(tableName, tableName.Length - 1, tableName.Length)))
				{
					tableName = StringHelper.s(tableName, 0, (tableName.Length - 1));
				}
			}
			base.A.kU("pushtableonly", "true");
			base.A.kU("tablename", tableName);
			// Get the entire list of available tables
			ResultRowCollection.Clear();
			((OBC)objectList).wk(new dkJ(), base.A, this);
			// The standard table rows are copied into an array because the next two requests clear
			// ResultRowCollection.
			IResultRow[] GetAllResults = new IResultRow[ResultRowCollection.E()];
			ResultRowCollection.CopyTo(GetAllResults);
			// Get the list of record types
			base.A.kU("type", "GetAllRecordType");
			ResultRowCollection.Clear();
			((OBC)objectList).wk(new drn(), base.A, this);
			// type is reset after each request so the setting does not carry into later requests
			// made with base.A.
			base.A.kU("type", "");
			int index;
			for (index = 0; index < ResultRowCollection.E(); index++)
			{
				IResultRow c = ResultRowCollection.n(index);
				this.recordTypes.L(c.UM("value").ToLower(), c.UM("value"));
			}
			// Get the list of deleted record types
			base.A.kU("type", "DeletedRecordType");
			ResultRowCollection.Clear();
			((OBC)objectList).wk(new drn(), base.A, this);
			base.A.kU("type", "");
			for (index = 0; index < ResultRowCollection.E(); index++)
			{
				IResultRow c = ResultRowCollection.n(index);
				this.deletedRecordTypes.L(c.UM("value").ToLower(), c.UM("value"));
			}
			// Runs only after both type maps are filled, since it uses them to choose a GetAll
			// search and to set SupportGetDeleted.
			this.AddTables(GetAllResults);
			// Get the custom record types
			if (TextUtil.yn(tableName) || this.entries.E() == 0 || !tableName.Equals(this.tableFilter))
			{
				// With the cxl flag on, all active custom record types become entries. Otherwise
				// only the filtered path below runs, and it works on entries already collected.
				if (b.fp(ConnectionKeys.cxl, true))
				{
					dVA recordSearch = null;
					// The search definition is either the returned filter itself or, when that is
					// not a dVA, its b member cast to one.
					ValueFilter z = CustomerQueryBase.m("CustomRecordSearch", CustomerQueryBase.yR(b), false);
					if (z is dVA)
					{
						recordSearch = ((dVA)z);
					}
					else
					{
						recordSearch = ((dVA)(z.b));
					}

					dVA recordSearchRow = ((dVA)CustomerQueryBase.m("CustomRecordSearchRow", CustomerQueryBase.yR(b), false));

					// Get the custom record types
					base.A.kU("customizationtype", "customRecordType");
					base.A.kU("includeinactives", "false");
					ResultRowCollection.Clear();
					this.q(new drd(), objectList, base.A, this);

					// Add the custom record tables
					var forcePush = this.AddCustomRecords(recordSearch, recordSearchRow, this.useScriptIds);
					if (this.useScriptIds && !forcePush)
					{
						// Earlier values of these four keys are removed so the request carries
						// only the values added in the loop below.
						base.A.Ui("basereftype");
						base.A.Ui("type");
						base.A.Ui("internalid");
						base.A.Ui("scriptid");
						for (int a = 0; a < this.entries.E(); a++)
						{
							RecordSearchEntry goodCusRec = this.entries.n(a);
							if (goodCusRec.IsCustom)
							{
								base.A.kU("basereftype#", "CustomizationRef");
								base.A.kU("type#", "customRecordType");
								base.A.kU("internalid#", goodCusRec.InternalId);
								base.A.kU("scriptid#", "");
							}
						}
						if (base.A.Uf("internalid") > 0)
						{
							// Get the script ids
							ResultRowCollection.Clear();
							this.q(new drr(), objectList, base.A, this);
							// Result rows are matched to custom entries by order, not by internal
							// id. Each custom entry in list order reads row 0 and then B(0) is
							// called, so the order of the requests built above must match the
							// order of the returned rows.
							for (int a = 0; a < this.entries.E() && ResultRowCollection.E() > 0; a++)
							{
								RecordSearchEntry goodCusRec = this.entries.n(a);
								if (goodCusRec.IsCustom)
								{
									goodCusRec.Name = TextUtil.Ay(ResultRowCollection.n(0).UM("scriptid"));
									goodCusRec.ScriptId = ResultRowCollection.n(0).UM("scriptid");
									ResultRowCollection.B(0);
								}
							}
						}
					}
				}
				else if (!TextUtil.yn(this.tableFilter))
				{
					base.A.Ui("basereftype");
					base.A.Ui("type");
					base.A.Ui("internalid");
					base.A.Ui("scriptid");
					// Entries whose name differs from tableFilter are dropped. The index steps
					// back after each drop so the entry moving into that slot is still checked.
					for (int a = 0; a < this.entries.E(); a++)
					{
						RecordSearchEntry goodCusRec = this.entries.n(a);
						if (TextUtil.yn(this.tableFilter) || this.tableFilter.ToLower().Equals(goodCusRec.Name.ToLower()))
						{
							base.A.kU("basereftype#", "CustomizationRef");
							base.A.kU("type#", "customRecordType");
							base.A.kU("internalid#", goodCusRec.InternalId);
							base.A.kU("scriptid#", "");
						}
						else
						{
							this.entries.B(a);
							a--;
						}
					}
					if (base.A.Uf("internalid") > 0)
					{
						// Get the script id
						ResultRowCollection.Clear();
						this.q(new drr(), objectList, base.A, this);
						if (ResultRowCollection.E() > 0)
						{
							IResultRow outerValue = ResultRowCollection.n(0);
							// After the filtering above, the first entry is one that matched
							// tableFilter, and it takes the script id of the first returned row.
							RecordSearchEntry goodCusRec = this.entries.n(0);
							goodCusRec.ScriptId = outerValue.UM("scriptid");
						}
					}
				}
			}
			// Get the custom list types
			if (b.fp(ConnectionKeys.B, false))
			{
				// Custom lists are added only when the B connection flag is on, and the earlier
				// customizationtype value is replaced first.
				base.A.Ui("customizationtype");
				base.A.kU("customizationtype", "customList");
				ResultRowCollection.Clear();
				this.q(new drd(), objectList, base.A, this);
				this.AddCustomLists();
			}
			// Write the table rows
			this.WriteTables();
		}

		/// <summary>
		/// The loader passes itself to each request, and each row handed here is appended to the
		/// shared ResultRowCollection.
		/// </summary>
		public void AddRecord(IResultRow row)
		{
			ResultRowCollection.Add(row);
		}

		/// <summary>
		/// Turns each standard table row into an entry and chooses how it is searched. It uses the
		/// row's own searchname if present, otherwise a transaction or item advanced search matched
		/// by name prefix, otherwise GetAll with a known record type. A table with none of these is
		/// dropped.
		/// </summary>
		private void AddTables(IResultRow[] rows)
		{
			for (int index = 0; index < rows.Length; ++index)
			{
				IResultRow elem = rows[index];
				RecordSearchEntry tableDefn = new RecordSearchEntry();
				tableDefn.Name = elem.UM("tablename");
				// Generic custom record, inventory detail and custom field list tables are never
				// listed.
				if (tableDefn.Name.Equals("CustomRecord") || tableDefn.Name.StartsWith("CustomRecord_") || tableDefn.Name.Equals("InventoryDetail") || tableDefn.Name.StartsWith("InventoryDetail_") || tableDefn.Name.EndsWith("_customFieldList"))
				{
					// Skip this table
					continue;
				}
				tableDefn.SchemaFile = elem.UM("schemafile");
				tableDefn.NamespaceUri = elem.UM("namespaceuri");
				if (!TextUtil.yn(elem.UM("listname")))
				{
					tableDefn.ListName = elem.UM("listname");
					// Tables with a list name are hidden unless the G connection flag is on.
					tableDefn.IsHidden = !b.fp(ConnectionKeys.G, false);
				}
				tableDefn.IsCustom = false;
				tableDefn.SearchName = elem.UM("searchname");
				if (TextUtil.yn(tableDefn.SearchName))
				{
					for (int i = 0; i < ConnectionKeys.o.Length; ++i)
					{
						// The prefix is the name up to its first underscore, or the whole name:
						// Invoice_itemList gives Invoice.
						string prefix = elem.UM("tablename");
						if (prefix.IndexOf('_') > 0)
						{
							prefix = StringHelper.s(prefix, 0, prefix.IndexOf('_'));
						}
						if (ConnectionKeys.o[i].Equals(prefix))
						{
							// ConnectionKeys.o and U are read in parallel, so the matching index
							// picks the search type.
							tableDefn.SearchType = ConnectionKeys.U[i];
							tableDefn.SearchName = "TransactionSearchAdvanced";
							break;
						}
					}

					if (TextUtil.yn(tableDefn.SearchName))
					{
						for (int i = 0; i < ConnectionKeys.g.Length; ++i)
						{
							string prefix = elem.UM("tablename");
							if (prefix.IndexOf('_') > 0)
							{
								prefix = StringHelper.s(prefix, 0, prefix.IndexOf('_'));
							}
							if (ConnectionKeys.g[i].Equals(prefix))
							{
								// g, j, f and d are read in parallel by index, so one match sets
								// search type, subtype and costing method together.
								tableDefn.SearchType = ConnectionKeys.j[i];
								tableDefn.SubType = ConnectionKeys.f[i];
								tableDefn.CostingMethod = ConnectionKeys.d[i];
								tableDefn.SearchName = "ItemSearchAdvanced";
								break;
							}
						}
					}

					// Neither prefix list matched, so the table is kept only if GetRecordType
					// finds a record type. Otherwise continue drops it before AddEntry.
					if (tableDefn.SearchType.Equals(""))
					{
						if (!TextUtil.yn(this.GetRecordType(tableDefn.Name)))
						{
							tableDefn.SearchType = this.GetRecordType(tableDefn.Name);
							tableDefn.SearchName = "GetAll";
						}
						else
						{
							continue;
						}
					}
				}

				// Determine the join columns
				tableDefn.JoinColumnNames = elem.UM("joincolumnnames");
				tableDefn.JoinColumnTypes = elem.UM("joincolumntypes");
				tableDefn.JoinCriteriaNames = elem.UM("joincriterianames");
				tableDefn.JoinCriteriaTypes = elem.UM("joincriteriatypes");

				// Determine the support of getdeleted
				String checkTableName = tableDefn.Name;
				// The _ListName suffix is cut before the deleted-record lookup:
				// Customer_addressbookList with list name addressbookList is checked as customer.
				if (!TextUtil.yn(tableDefn.ListName))
				{
					if (checkTableName.IndexOf("_" + tableDefn.ListName) > -1)
					{
						checkTableName = StringHelper.s(checkTableName, 0, checkTableName.IndexOf("_" + tableDefn.ListName));
					}
				}
				tableDefn.SupportGetDeleted = this.deletedRecordTypes.ContainsKey(checkTableName.ToLower());

				// Put it in the list
				this.AddEntry(tableDefn);
			}
		}

		/// <summary>
		/// Looks up the part after the first underscore in recordTypes, ignoring case, and returns
		/// the stored spelling or an empty string. The whole name is used when the underscore is
		/// missing or at position 0.
		/// </summary>
		private string GetRecordType(string tableName)
		{
			string ret;

			// Strip off the prefix up to the _ from the table name
			if (tableName.IndexOf('_') > 0)
			{
				tableName = StringHelper.H(tableName, tableName.IndexOf('_') + 1);
			}

			ret = "";

			if (this.recordTypes.ContainsKey(tableName.ToLower()))
			{
				ret = this.recordTypes.D(tableName.ToLower());
			}

			return ret;
		}

		/// <summary>
		/// Builds comma-separated field name and type lists from both search definitions, skipping
		/// the basic field, then adds one custom entry per row in ResultRowCollection. Row fields
		/// become the join columns and search fields become the join criteria. Returns true when
		/// SelectColumns is set and at least one row had a script id, which then replaced its name.
		/// </summary>
		private bool AddCustomRecords(dVA recordSearch, dVA recordSearchRow, bool SelectColumns)
		{
			bool useAllCaps = false;
			useAllCaps = b.fp(ConnectionKeys.Sy, useAllCaps);

			// Determine the supported columns for the custom records
			String cusRecSearchFields = "";
			String cusRecSearchTypes = "";
			String cusRecSearchRowFields = "";
			String cusRecSearchRowTypes = "";

			if (recordSearchRow != null)
			{
				for (int a = 0; a < recordSearchRow.g.E(); ++a)
				{
					ValueFilter aField = recordSearchRow.g.n(a);
					if (!aField.p.Equals("basic"))
					{
						if (!TextUtil.yn(cusRecSearchRowFields))
						{
							cusRecSearchRowFields += ",";
							cusRecSearchRowTypes += ",";
						}
						cusRecSearchRowFields += aField.p;
						cusRecSearchRowTypes += aField.i;
					}
				}
			}

			if (recordSearch != null)
			{
				for (int a = 0; a < recordSearch.g.E(); ++a)
				{
					ValueFilter aField = recordSearch.g.n(a);
					if (!aField.p.Equals("basic"))
					{
						if (!TextUtil.yn(cusRecSearchFields))
						{
							cusRecSearchFields += ",";
							cusRecSearchTypes += ",";
						}
						cusRecSearchFields += aField.p;
						cusRecSearchTypes += aField.i;
					}
				}
			}

			// Add it
			bool retVal = false;
			for (int a = 0; a < ResultRowCollection.E(); a++)
			{
				IResultRow outerValue = ResultRowCollection.n(a);
				RecordSearchEntry goodCusRec = new RecordSearchEntry();
				// Names go through TextUtil.As, or through TextUtil.AA when the Sy connection flag
				// is on.
				if (!useAllCaps)
				{
					goodCusRec.Name = TextUtil.As(outerValue.UM("name"));
				}
				else
				{
					goodCusRec.Name = TextUtil.AA(outerValue.UM("name"));
				}
				goodCusRec.InternalId = outerValue.UM("customizationref_internalid");
				goodCusRec.ScriptId = outerValue.UM("customizationref_scriptid");
				if (SelectColumns && !TextUtil.yn(goodCusRec.ScriptId))
				{
					goodCusRec.Name = goodCusRec.ScriptId;
					retVal = true;
				}
				goodCusRec.IsCustom = true;
				goodCusRec.SearchName = "CustomRecordSearchAdvanced";
				// The namespace embeds the Sa connection property.
				goodCusRec.NamespaceUri = string.Format("urn:customization_{0}.setup.webservices.netsuite.com", b.GetConnectionProperty(ConnectionKeys.Sa));
				goodCusRec.SearchName = "CustomRecordSearchAdvanced";
				goodCusRec.JoinColumnNames = cusRecSearchRowFields;
				goodCusRec.JoinColumnTypes = cusRecSearchRowTypes;
				goodCusRec.JoinCriteriaNames = cusRecSearchFields;
				goodCusRec.JoinCriteriaTypes = cusRecSearchTypes;
				// Custom records are always marked as supporting getdeleted, without the
				// deletedRecordTypes check used for standard tables.
				goodCusRec.SupportGetDeleted = true;
				this.AddEntry(goodCusRec);
			}

			return retVal;
		}

		/// <summary>
		/// Adds one GetList entry per custom list row. The name is the script id when useScriptIds
		/// is on, otherwise the name through As or AA as for custom records. Join lists and
		/// SupportGetDeleted keep their defaults.
		/// </summary>
		private void AddCustomLists()
		{
			// Add it
			bool useAllCaps = false;
			useAllCaps = b.fp(ConnectionKeys.Sy, useAllCaps);
			for (int a = 0; a < ResultRowCollection.E(); a++)
			{
				IResultRow outerValue = ResultRowCollection.n(a);
				RecordSearchEntry goodCusRec = new RecordSearchEntry();
				if (this.useScriptIds)
				{
					goodCusRec.Name = outerValue.UM("customizationref_scriptid");
				}
				else if (!useAllCaps)
				{
					goodCusRec.Name = TextUtil.As(outerValue.UM("name"));
				}
				else
				{
					goodCusRec.Name = TextUtil.AA(outerValue.UM("name"));
				}
				goodCusRec.InternalId = outerValue.UM("customizationref_internalid");
				goodCusRec.IsCustom = true;
				goodCusRec.NamespaceUri = string.Format("urn:customization_{0}.setup.webservices.netsuite.com", b.GetConnectionProperty(ConnectionKeys.Sa));
				goodCusRec.SearchName = "GetList";
				this.AddEntry(goodCusRec);
			}
		}

		/// <summary>
		/// Inserts o so entries stays ordered by LowerName and names stay unique. A name already
		/// present, as judged by TextUtil.yp, gets a numeric suffix starting at 2, and the same
		/// slot is compared again. The first entry with a greater LowerName receives o at that
		/// index through A, and if none exists o is appended. Example: adding Item when item exists
		/// renames it Item2, which sorts after item.
		/// </summary>
		private void AddEntry(RecordSearchEntry o)
		{
			bool replaced = false;
			string baseName = o.Name;
			o.LowerName = baseName.ToLower();
			int replacementValue = 2;

			int index = 0;
			while (index < this.entries.E())
			{
				RecordSearchEntry existing = this.entries.n(index);
				bool eq = TextUtil.yp(existing.LowerName, o.LowerName);
				int cmp = existing.LowerName.CompareTo(o.LowerName);
				if (eq)
				{
					o.Name = baseName + replacementValue;
					o.LowerName = baseName.ToLower() + (replacementValue++);
					// The decrement cancels the increment below, so the renamed entry is compared
					// with the same existing entry once more.
					index--;
				}
				else if (cmp > 0)
				{
					this.entries.A(o, index);
					replaced = true;
					break;
				}

				++index;
			}

			if (!replaced)
			{
				this.entries.Add(o);
			}
		}

		/// <summary>
		/// Emits one row per entry, skipping entries whose name differs from tableFilter, ignoring
		/// case, unless TextUtil.yn holds for the filter. Null join strings are written as empty.
		/// </summary>
		private void WriteTables()
		{
			for (int a = 0; a < this.entries.E(); a++)
			{
				RecordSearchEntry outerValue = this.entries.n(a);
				if (!TextUtil.yn(this.tableFilter) && !this.tableFilter.ToLower().Equals(outerValue.Name.ToLower()))
				{
					continue;
				}

				ResultWriter.ba("BaseSchemaName", this.schemaName);
				ResultWriter.ba("BaseCatalogName", this.catalogName);
				ResultWriter.ba("TableType", "TABLE");
				ResultWriter.ba("tablename", outerValue.Name);
				ResultWriter.ba("other:internalid", outerValue.InternalId);
				ResultWriter.ba("other:scriptid", outerValue.ScriptId);
				ResultWriter.ba("other:iscustomtable", "" + outerValue.IsCustom);
				ResultWriter.ba("other:schemafile", outerValue.SchemaFile);
				ResultWriter.ba("other:namespaceuri", outerValue.NamespaceUri);
				ResultWriter.ba("other:searchtype", outerValue.SearchType);
				ResultWriter.ba("other:searchname", outerValue.SearchName);
				ResultWriter.ba("other:listname", outerValue.ListName);
				ResultWriter.ba("other:subtype", outerValue.SubType);
				ResultWriter.ba("other:costingmethod", outerValue.CostingMethod);
				ResultWriter.ba("ishidden", "" + outerValue.IsHidden);
				ResultWriter.ba("other:joincolumnnames", ((outerValue.JoinColumnNames != null) ? outerValue.JoinColumnNames : ""));
				ResultWriter.ba("other:joincolumntypes", ((outerValue.JoinColumnTypes != null) ? outerValue.JoinColumnTypes : ""));
				ResultWriter.ba("other:joincriterianames", ((outerValue.JoinCriteriaNames != null) ? outerValue.JoinCriteriaNames : ""));
				ResultWriter.ba("other:joincriteriatypes", ((outerValue.JoinCriteriaTypes != null) ? outerValue.JoinCriteriaTypes : ""));
				ResultWriter.ba("supportgetdeleted", "" + outerValue.SupportGetDeleted);
				ResultWriter.UM();
			}
		}
	}

	/// <summary>
	/// Holds one table entry while the catalogue is built. All strings start empty, and AddEntry
	/// fills LowerName for sorting and duplicate checks.
	/// </summary>
	internal sealed class RecordSearchEntry
	{
		public string Name = "";
		public string LowerName = "";
		public string InternalId = "";
		public string ScriptId = "";
		public string SchemaFile = "";
		public string NamespaceUri = "";
		public string SearchType = "";
		public string SearchName = "";
		public string ListName = "";
		public string SubType = "";
		public string CostingMethod = "";
		public string JoinColumnNames = "";
		public string JoinColumnTypes = "";
		public string JoinCriteriaNames = "";
		public string JoinCriteriaTypes = "";
		public bool IsCustom = false;
		public bool IsHidden = false;
		public bool SupportGetDeleted = false;
	}
}
