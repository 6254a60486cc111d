/*
 * Runs a SELECT against a CRM table. dynamicscrmadoGetTables resolves the requested table to its
 * internal entity set, and dynamicscrmadoGetTableColumns supplies column metadata, from which the
 * code builds ColumnMappings, the primary key and "cache:" type attributes on _input. The query
 * then goes out as generated or caller-supplied FetchXML, or as select/query/orderby attributes,
 * through mscrmv2ExecuteFetch or mscrmv2Search. Results is shared state: FireItem appends each
 * callback record to it, so it is cleared before every ctx.Call and read afterwards. Each returned
 * record becomes one pushed output row, with join columns renamed, mapped columns and composite
 * keys written, and rows@next passed on.
 */
using System;
using System.Text;
using System.Runtime;
using MelmeTro;
using CertificateValidation;
using MelmeTro.DynamicscrmadoOps;

namespace MelmeTro.DynamicscrmadoOps
{
	public class ExecuteSelect : MelmeTro.DynamicscrmadoOps.Core, RSBOperation, RSBCallback
	{
		/// <summary>
		/// Holds only the records from the most recent ctx.Call, because it is cleared before each
		/// call.
		/// </summary>
		internal DigestList Results = new DigestList();
		/// <summary>
		/// Columns whose values are copied out later under their ColumnName, read from the "crm:" +
		/// SchemaName attribute.
		/// </summary>
		internal DigestList ColumnMappings = new DigestList();

		public void Exec(RSBContext ctx)
		{
			RSBLanguageService ls = (RSBLanguageService)ctx.GetService("language.service");
			RSBItem confItem = ls.GetItem("_connection");
			RSBItem selectItem = ls.GetItem("_query");

			bool bUseDisplayNames = StringHelper.Hc(confItem.GetAttr("usedisplaynames"), false);
			bool bUseSimpleNames = StringHelper.Hc(confItem.GetAttr("usesimplenames"), false);

			CommonSetup(ctx, false);

			Results.Clear();
			_input.SetAttr("tablename", ctx.GetInput("Table"));
			ctx.Call("dynamicscrmadoGetTables", _input, this);

			// The first result whose tablename equals the Table input, ignoring case, supplies
			// entityset and query:table; break skips any later match.
			for (int i = 0; i < Results.Ug(); i++)
			{
				CrmRecord item = (CrmRecord)Results.UX(i);
				if (item.Ul("tablename").ToLower().Equals(ctx.GetInput("Table").ToLower()))
				{
					_input.SetAttr("entityset", GetTableName(item.Ul("internaltablename")));
					_input.SetAttr("query:table", GetTableName(item.Ul("internaltablename")));
					break;
				}
			}

			if (StringHelper.Hc(_input.GetAttr("entityset")))
			{
				// Fallback: the raw table input is used as the entity set in place of a matched
				// internal name.
				_input.SetAttr("entityset", GetTableName(ctx.GetInput("table")));
				_input.SetAttr("query:table", GetTableName(ctx.GetInput("table")));
			}

			// This flag later decides whether picklist columns are written through
			// GetPropertyDisplayValue and whether a joined FetchXML sets usepicklistvalue.
			bool bLookForValue = StringHelper.Hc(confItem.GetAttr("UseNameForPickListValue"), true);

			string primaryKey = "";
			string nativePrimaryKey = "";

			Results.Clear();
			ctx.Call("dynamicscrmadoGetTableColumns", _input, this);
			for (int i = 0; i < Results.Ug(); i++)
			{
				CrmRecord item = (CrmRecord)Results.UX(i);

				CrmColumnInfo ic = new CrmColumnInfo();
				ic.DataSourceType = item.Ul("datasourcedatatype").ToLower();
				ic.SchemaName = item.Ul("internalcolumnname").ToLower();
				ic.ColumnName = item.Ul("columnname").ToLower();
				ic.Values = item.Ul("values");

				// The two branches are exclusive, so each metadata row adds at most one mapping:
				// either display/simple naming is on and the schema name differs from the column
				// name, or the second rule applies (the Values check or iskey "true").
				if ((bUseDisplayNames || bUseSimpleNames) && (ic.SchemaName.Equals(ic.ColumnName) == false))
				{
					ColumnMappings.Add(ic);
				}
				else if (StringHelper.Hc(ic.Values) == false || item.Ul("iskey").Equals("true"))
				{
					ColumnMappings.Add(ic);
				}

				string columnName = item.Ul("internalcolumnname");
				// Composite-key names, which contain MultiPrimaryKeySplitter, get no cache entry.
				// For Lookup, Owner or Customer columns, a trailing "_id" (case-insensitive) is
				// cut off, so "parentcustomer_id" is stored as "cache:parentcustomer". The type
				// comparisons themselves are case-sensitive.
				if (columnName.Contains(Core.MultiPrimaryKeySplitter) == false)
				{
					if ((item.Ul("datasourcedatatype").Equals("Lookup") || item.Ul("datasourcedatatype").Equals("Owner") || item.Ul("datasourcedatatype").Equals("Customer")) && columnName.ToLower().EndsWith("_id"))
					{
						columnName = columnName.Substring(0, columnName.Length - 3);
					}

					_input.SetAttr("cache:" + columnName, item.Ul("datasourcedatatype"));
				}

				// If several rows carry iskey "true", the last one wins. Both key names are stored
				// lowercased.
				if (item.Ul("iskey").Equals("true"))
				{
					primaryKey = ic.SchemaName;
					nativePrimaryKey = ic.ColumnName;
				}
			}

			// pagesize and limit both default to 5000. A limit given in the query is also sent as
			// "top".
			int pagesize = 5000;
			if (StringHelper.Hc(confItem.GetAttr("pagesize")) == false)
			{
				pagesize = StringHelper.Ug(confItem.GetAttr("pagesize"));
			}

			int limit = 5000;
			if (StringHelper.Hc(selectItem.GetAttr("limit")) == false)
			{
				limit = StringHelper.Ug(selectItem.GetAttr("limit"));
				_input.SetAttr("top", selectItem.GetAttr("limit"));
			}

			if (StringHelper.Hc(_input.GetAttr("pagecount")))
			{
				// The page size is lowered only when the limit is positive and below the page
				// size. With limit 100 and pagesize 5000 it becomes "100"; with limit 8000 it is
				// left unchanged.
				if ((limit > 0) && (limit < pagesize))
				{
					_input.SetAttr("pagesize", "" + limit);
				}
			}

			// FetchXML is the default. Only QueryMethod "queryexpression", in any case, switches
			// to the select/query/orderby attributes.
			bool bUseFetchXml = true;
			if (StringHelper.Hc(confItem.GetAttr("QueryMethod")) == false)
			{
				if (confItem.GetAttr("QueryMethod").ToLower().Equals("queryexpression"))
				{
					bUseFetchXml = false;
				}
			}

			string mainTableName = "";
			string joinTableName = "";
			string mainJoinCriteria = "";
			string joinSideJoinCriteria = "";
			// The first branch builds the query itself; the else branch sends the caller's
			// fetchxml input after a table check.
			if (StringHelper.Hc(ctx.GetInput("fetchxml")))
			{
				if (bUseFetchXml)
				{
					string strJoinPart = "";
					if (StringHelper.Hc(selectItem.GetAttr("isJoin"), false))
					{
						mainTableName = _input.GetAttr("entityset").ToLower();
						joinTableName = selectItem.GetAttr("JoinTable").ToLower();
						string JOIN_CRITERIA_LEFT = selectItem.GetAttr("JOIN_CRITERIA_LEFT").ToLower();
						string JOIN_CRITERIA_RIGHT = selectItem.GetAttr("JOIN_CRITERIA_RIGHT").ToLower();
						string JoinType = selectItem.GetAttr("JoinType").ToLower();
						// Each side of the criteria must start with one of the two table names,
						// and the main-table side becomes to= while the other becomes from=. For
						// example, with main "account" and join "contact", LEFT
						// "contact.parentcustomerid" and RIGHT "account.accountid" give
						// from='parentcustomerid' and to='accountid'. Replace removes every
						// "table." occurrence, not just the leading one.
						if (JOIN_CRITERIA_LEFT.StartsWith(mainTableName) && JOIN_CRITERIA_RIGHT.StartsWith(joinTableName))
						{
							mainJoinCriteria = JOIN_CRITERIA_LEFT.Replace(mainTableName + ".", "");
							joinSideJoinCriteria = JOIN_CRITERIA_RIGHT.Replace(joinTableName + ".", "");
						}
						else if (JOIN_CRITERIA_LEFT.StartsWith(joinTableName) && JOIN_CRITERIA_RIGHT.StartsWith(mainTableName))
						{
							joinSideJoinCriteria = JOIN_CRITERIA_LEFT.Replace(joinTableName + ".", "");
							mainJoinCriteria = JOIN_CRITERIA_RIGHT.Replace(mainTableName + ".", "");
						}
						else
						{
							throw new ConnectorException("The table specified in the JOIN criteria does not match the tables in the JOIN.");
						}

						strJoinPart = "    <link-entity from='" + joinSideJoinCriteria + "' intersect='true' name='" + joinTableName + "' to='" + mainJoinCriteria + "' visible='true' ";
						// Inner and natural joins both produce a plain link-entity, and left adds
						// link-type='outer'. Any other join type, such as right or full, throws.
						if (JoinType.Equals("inner") || JoinType.Equals("natural"))
						{
							strJoinPart = strJoinPart + ">\r\n";
						}
						else if (JoinType.Equals("left"))
						{
							strJoinPart = strJoinPart + "link-type='outer'>\r\n";
						}
						else
						{
							throw new ConnectorException(JoinType.ToUpper() + " JOIN is not supported in the current version.");
						}

						strJoinPart = strJoinPart + selectItem.GetAttr("JOIN_QUERY");
						strJoinPart = strJoinPart + "    </link-entity>\r\n";
						if (bLookForValue)
						{
							_input.SetAttr("usepicklistvalue", "true");
						}
					}

					// The AGGREGATE text is placed inside the fetch element's attribute list. The
					// FetchXML fragment and the link-entity sit inside the entity element.
					string strFetch = "<fetch version=\"1.0\" output-format=\"xml-platform\" mapping=\"logical\" distinct=\"false\" " + selectItem.GetAttr("AGGREGATE") + " >\r\n" + "  <entity name=\"" + _input.GetAttr("entityset") + "\">\r\n" + selectItem.GetAttr("FetchXML") + strJoinPart + "  </entity>\r\n" + "</fetch>";
					_input.SetAttr("fetchxml", strFetch);
					Results.Clear();
					// _useCRMV4 selects mscrmv2ExecuteFetch; otherwise mscrmv2Search receives the
					// fetchxml attribute.
					if (_useCRMV4)
					{
						ctx.Call("mscrmv2ExecuteFetch", _input, this);
					}
					else
					{
						ctx.Call("mscrmv2Search", _input, this);
					}
				}
				else
				{
					_input.SetAttr("select", selectItem.GetAttr("MSCRMSelect"));
					_input.SetAttr("query", selectItem.GetAttr("MSCRMQuery"));
					_input.SetAttr("orderby", selectItem.GetAttr("MSCRMOrderBy"));
					Results.Clear();
					ctx.Call("mscrmv2Search", _input, this);
				}
			}
			else
			{
				string strFetch = ctx.GetInput("fetchxml");
				// The supplied FetchXML must contain the exact text <entity name="set"> or <entity
				// name='set'>. Extra spaces or other attributes before the closing bracket make
				// the check fail and throw.
				if ((strFetch.ToLower().IndexOf("<entity name=\"" + _input.GetAttr("entityset") + "\">") < 0) && (strFetch.ToLower().IndexOf("<entity name='" + _input.GetAttr("entityset") + "'>") < 0))
				{
					throw new ConnectorException("The FetchXML specified does not correspond to the " + ctx.GetInput("table") + " table selected. Please select data from the same table as the FetchXML is designed to return data from.");
				}
				_input.SetAttr("fetchxml", strFetch);

				Results.Clear();
				if (_useCRMV4)
				{
					ctx.Call("mscrmv2ExecuteFetch", _input, this);
				}
				else
				{
					ctx.Call("mscrmv2Search", _input, this);
				}
			}

			for (int i = 0; i < Results.Ug(); i++)
			{
				CrmRecord item = (CrmRecord)Results.Ul(i);

				CrmRecord outItem = ((ItemWrapper)ctx.GetOutputItem()).UN();
				outItem.Uo(item.Ug());
				// Join rows are flattened to "<table>_<column>" names, and the column compared
				// with "<table>id" becomes "<table>_id". A column goes to the join table when it
				// starts with "<mainJoinCriteria>_" under V4, or with "<joinTable>_" otherwise;
				// every other column goes to the main table. Only the first value of each
				// attribute is written.
				if (StringHelper.Hc(selectItem.GetAttr("isJoin"), false))
				{
					string mainTable = _input.GetAttr("entityset");
					string joinTable = selectItem.GetAttr("JoinTable").ToLower();

					AttributeTable attributes = item.UZ();
					RecordEnumerator enuOverview = attributes.HW();
					while (enuOverview.Uy())
					{
						string columnName = (string)enuOverview.Ug();
						DigestList values = (DigestList)attributes.Uf(columnName);

						columnName = StringHelper.M(columnName, "crm:", "");
						if ((columnName.StartsWith(mainJoinCriteria + "_") == true) && (TextHelper.UT(columnName, mainJoinCriteria + "_id") == false) && _useCRMV4)
						{
							columnName = StringHelper.M(columnName, mainJoinCriteria + "_", "");
							if (TextHelper.UT(columnName, joinTable + "id"))
							{
								columnName = "id";
							}
							outItem.UX(joinTable + "_" + columnName, values.UX(0).ToString());
						}
						else if (columnName.StartsWith(joinTable + "_") == true && _useCRMV4 == false)
						{
							columnName = StringHelper.M(columnName, joinTable + "_", "");
							if (TextHelper.UT(columnName, joinTable + "id"))
							{
								columnName = "id";
							}
							outItem.UX(joinTable + "_" + columnName, values.UX(0).ToString());
						}
						else
						{
							if (TextHelper.UT(columnName, mainTable + "id"))
							{
								columnName = "id";
							}
							outItem.UX(mainTable + "_" + columnName, values.UX(0).ToString());
						}
					}
				}
				else
				{
					outItem.Ua(item.UZ());
				}

				// Mapped columns are written under their ColumnName, using the picklist display
				// value only when bLookForValue is on and the column passes the Values check.
				for (int j = 0; j < ColumnMappings.Ug(); j++)
				{
					CrmColumnInfo ic = (CrmColumnInfo)ColumnMappings.Ul(j);
					if (StringHelper.Hc(item.Ul("crm:" + ic.SchemaName)) == false)
					{
						if (bLookForValue && StringHelper.Hc(ic.Values) == false)
						{
							ctx.SetOutput(ic.ColumnName, GetPropertyDisplayValue(ic.DataSourceType, item.Ul("crm:" + ic.SchemaName), ic.Values));
						}
						else
						{
							ctx.SetOutput(ic.ColumnName, item.Ul("crm:" + ic.SchemaName));
						}
					}
				}

				// For a composite key, the part values are joined in key order with
				// MultiPrimaryKeyValueSplitter between them, never before the first one, and
				// written under nativePrimaryKey.
				if (primaryKey.Contains(Core.MultiPrimaryKeySplitter))
				{
					string[] primaryKeys = StringHelper.Hr(primaryKey, Core.MultiPrimaryKeySplitter);
					string realPrimaryValue = "";
					for (int key = 0; key < primaryKeys.Length; key++)
					{
						if (key != 0)
						{
							realPrimaryValue = realPrimaryValue + Core.MultiPrimaryKeyValueSplitter;
						}

						realPrimaryValue = realPrimaryValue + item.Ul(primaryKeys[key]);
					}

					ctx.SetOutput(nativePrimaryKey, realPrimaryValue);
				}

				// The paging marker is copied onto every row so the caller can ask for the next
				// page.
				ctx.SetOutput("rows@next", item.Ul("rows@next"));
				ctx.PushItem();
			}

		}
		public string Info()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<rsb:info                     desc='Executes a stored procedure.'>");
			sb.Append("<input name='callerid'        desc='Caller Id.' />");
			sb.Append("<input name='*'               desc='Inputs may vary for various operations.' />");
			sb.Append("<output name='id'             desc='Id of the returned entity.' />");
			sb.Append("<output name='*'              desc='Entities may be returned with many values.' />");
			sb.Append("</rsb:info>");
			string sInfo = sb.ToString();
			return sInfo;
		}
		public void FireItem(RSBItem item)
		{
			CrmRecord record = ((ItemWrapper)item).UN();
			Results.Add(record);
		}
	}
}
