using System;
using EvdeFen.Sql;

namespace rms220i
{
	class Itt : MLN, RY, us
	{
		/// <summary>
		/// Filled by Fk while input.Ob runs in WriteEntityColumns, then read in that order with key
		/// rows at the front.
		/// </summary>
		protected internal MsC I = new MsC();

		private bool useDisplayNames = false;

		private bool useSchemaNames = false;

		private bool useSimpleNames = false;

		/// <summary>
		/// Defaults to true; normalizeschema forces it false, which drops lookup name columns.
		/// </summary>
		private bool getLookupFields = true;

		private bool normalizeSchema = false;

		public string Fl()
		{
			string result = "";
			return result;
		}

		public void Oz(MxH input)
		{
			this.g(input);
			Q();
			IHN.V("Table", input.tt());
			useDisplayNames = AC.tt(cgt.GetConnectionProperty("useDisplayNames"), false);
			useSchemaNames = AC.tt(cgt.GetConnectionProperty("useSchemaNames"), false);
			useSimpleNames = AC.tt(cgt.GetConnectionProperty("usesimplenames"), false);
			getLookupFields = AC.tt(cgt.GetConnectionProperty("getlookupfields"), true);
			normalizeSchema = AC.tt(cgt.GetConnectionProperty("normalizeschema"), false);
			bool isView;
			TableInfo table;
			string tableName;
			if (normalizeSchema)
			{
				getLookupFields = false;
			}
			isView = false;
			table = null;
			try
			{
				tableName = input.th("table");
				table = qe.N(input, tableName, true);
				// A null table, or any type AC.tx does not match to VIEW, falls through to the
				// entity path.
				if (table != null && AC.tx(table.GetTableType(), "VIEW"))
				{
					isView = true;
				}
				if (isView)
				{
					WriteViewColumns(table);
				}
				else
				{
					WriteEntityColumns(input, cgy, false);
				}
			}
			catch (DY ex)
			{
				i(ex);
			}
		}

		private void WriteEntityColumns(MxH input, MLj operations, bool option)
		{
			I.Clear();
			string tableName = input.th("Table");
			// The entityset set here is what the listmember and campaignitem checks below read
			// back from cgv.
			cgv.bt("entityset", D.f(tableName));
			bool isListMember = cgv.tq("entityset").Equals("listmember");
			bool isCampaignItem = cgv.tq("entityset").Equals("campaignitem");
			// Emptied right before the call so only rows from this request reach I.
			I.Clear();
			((MxM)(object)input).Ob(operations.IG(), cgv, this);
			sR typeMapper = cgt.Vm();
			MsC columns = new MsC();
			int index = 0;
			MLC column;
			MwY attribute;
			string type, name, mappingAttribute, dataTypeName, size, dateTimeBehavior;
			MCx builder;
			string[] parts;
			int part;
			MLC keyColumn;
			string pseudoColumns;
			while (index < I.a())
			{
				column = new MLC();
				attribute = (MwY)I.V(index);
				type = attribute.tq("type");
				name = null;
				// With display names, the IHN.Ve value is tried first and IHN.VA is the fallback;
				// internalname below is the last resort in either mode.
				if (useDisplayNames)
				{
					name = AC.On(attribute.tq(IHN.Ve));
					if (AC.OJ(name))
					{
						name = AC.On(attribute.tq(IHN.VA));
					}
				}
				else
				{
					name = AC.On(attribute.tq(IHN.VA));
				}
				if (AC.OJ(name))
				{
					name = attribute.tq("internalname");
				}
				// Without lookup fields, lookup, owner and customer attributes whose name ends in
				// "name" are skipped, so "owneridname" is left out while "ownerid" stays.
				if (!getLookupFields && (MCp.T(type, "lookup") || MCp.T(type, "owner") || MCp.T(type, "customer")))
				{
					if (name.EndsWith("name"))
					{
						index++;
						continue;
					}
				}
				// These MLC fields become the written metadata in the output loop: v is
				// crmdisplayname, j is IsCustomizable, and e feeds both IsOwnedByDB and IsKey,
				// defaulting to "false".
				column.v = attribute.tq(IHN.Ve);
				column.j = attribute.tq("isCustomizable");
				column.e = "false";
				mappingAttribute = attribute.tq("mappingattribute");
				// Attributes without a mapping attribute take this branch; mapped ones take the
				// else branch below.
				if (AC.OJ(mappingAttribute))
				{
					// A key attribute becomes the table's key except for listmember and
					// campaignitem, which get a combined key added later. Without display or
					// schema names it is renamed Id, and K is set to Id as well.
					if (attribute.tq("key") != null && attribute.tq("key").ToLower().Equals("true") && !isListMember && !isCampaignItem)
					{
						if (!useDisplayNames && !useSchemaNames)
						{
							name = "Id";
							column.K = "Id";
						}
						column.e = "true";
						column.F = "false";
					}
					else if (type.Equals("Uniqueidentifier") || type.Equals("Lookup") || type.Equals("Customer") || type.Equals("Owner"))
					{
						column.F = "false";
						column.N = "true";
					}
					else if (type.Equals("Status") || type.Equals("State"))
					{
						column.F = "false";
					}
					else
					{
						column.F = attribute.tq("readonly");
					}
					if (useSimpleNames)
					{
						column.u = AC.Oh(name);
					}
					else
					{
						column.u = AC.Ob(name);
					}
					column.W = attribute.tq("datasourcecolumnname");
					// Only fills K when the key branch above left it empty.
					if (AC.OJ(column.K))
					{
						column.K = attribute.tq("internalname");
					}
					dataTypeName = S(type);
					column.o = dataTypeName;
					column.R = type;
					column.d = attribute.tq("description");
					column.a = attribute.tq("referencename");
					column.y = attribute.tq("values");
					column.G = attribute.tq("scale");
					column.T = attribute.tq("precision");
					// Scale defaults to "2" when the attribute has none, so a Money attribute with
					// precision "19" and no scale is passed precision "19" and scale "2".
					if (type.Equals("Money") || type.Equals("Decimal"))
					{
						ApplyTypeSize(column, typeMapper, dataTypeName, null, column.T, AC.OJ(column.G) ? "2" : column.G);
					}
					else if (type.Equals("Float") || type.Equals("Double") || type.Equals("Integer") || type.Equals("BigInt"))
					{
						ApplyTypeSize(column, typeMapper, dataTypeName, null, column.T, null);
					}
					else if (type.Equals("Picklist") || type.Equals("Status") || type.Equals("State"))
					{
						column.N = "true";
					}
					else if ((type.Equals("Lookup") || type.Equals("Owner") || type.Equals("Customer")) && column.u.EndsWith("_Name"))
					{
						ApplyTypeSize(column, typeMapper, dataTypeName, "255", null, null);
					}
					else if (!AC.OJ(attribute.tq("size")))
					{
						size = attribute.tq("size");
						if (AC.R(size, 0) > 0)
						{
							ApplyTypeSize(column, typeMapper, dataTypeName, attribute.tq("size"), null, null);
						}
					}
					else
					{
						ApplyTypeSize(column, typeMapper, dataTypeName, null, null, null);
					}
					column.P = attribute.tq(IHN.Vi);
					// Stored in M; the output loop turns a TimeZoneIndependent or DateOnly
					// behavior into useIndependentTime True.
					if (AC.tx(type, "datetime"))
					{
						dateTimeBehavior = attribute.tq(IHN.lA);
						column.M = dateTimeBehavior;
					}
					// X and Z are written under IHN.m and IHN.O, and DropUnresolvedColumns keeps
					// the column only if Z names some column's W.
					if (AC.tt(attribute.tq(IHN.m), false))
					{
						column.X = true;
						column.Z = attribute.tq(IHN.O);
					}
				}
				else
				{
					// Mapped attributes are never keys, are writable, report IsDBGenerated through
					// N and set b, which the pseudo-column check reads.
					column.e = "false";
					column.F = "False";
					column.N = "True";
					column.b = "False";
					column.R = attribute.tq("type");
					column.y = attribute.tq("values");
					column.d = attribute.tq("description");
					if (!AC.OJ(attribute.tq(IHN.VY)))
					{
						size = attribute.tq(IHN.VY);
						if (AC.R(size, 0) > 0)
						{
							ApplyTypeSize(column, typeMapper, S(column.R), attribute.tq(IHN.VY), null, null);
						}
					}
					else
					{
						ApplyTypeSize(column, typeMapper, S(column.R), null, null, null);
					}
					column.o = S(column.R);
					if (useSimpleNames)
					{
						column.u = AC.Oh(name);
					}
					else
					{
						column.u = AC.Ob(name);
					}
					if (AC.OJ(column.K))
					{
						column.K = attribute.tq("internalname");
					}
					builder = new MCx();
					// The parts from AC.hM are joined back with ";" between them and none at the
					// end, and the result is both the MappingAttribute and the SourceColumnName.
					parts = AC.hM(mappingAttribute, true, ";");
					part = 0;
					while (part < parts.Length)
					{
						builder.kC(parts[part]);
						if (part + 1 < parts.Length)
						{
							builder.kC(";");
						}
						part++;
					}
					column.i = builder.ToString();
					column.W = builder.ToString();
				}
				if (!AC.OJ(attribute.tq("References")))
				{
					column.x = attribute.tq("References");
				}
				columns.T(column);
				index++;
			}
			// Unresolved columns are dropped before sorting; the combined keys below are inserted
			// after sorting so they stay at index 0.
			columns = DropUnresolvedColumns(columns);
			columns = SortColumns(columns);
			// entityset can equal only one of the two names, so at most one combined key is added;
			// it takes index 0, ahead of the sorted key columns.
			if (isListMember)
			{
				keyColumn = new MLC();
				keyColumn.e = "true";
				keyColumn.u = "Id";
				keyColumn.o = "string";
				keyColumn.R = "Uniqueidentifier";
				keyColumn.K = "id";
				keyColumn.W = "listmemberid";
				keyColumn.a = "id";
				keyColumn.Q = "listid,entityid";
				keyColumn.L = "Lookup,Lookup";
				keyColumn.d = "This is the combined primary key. The format is listid#id|entityid#id. For instance, \"A6BFB396-25C8-E211-B712-000C29CEC65F|0C5BA23B-EDDE-E211-9C53-000C29CE15AD\"";
				keyColumn.F = "true";
				keyColumn.c = "114";
				columns.H(keyColumn, 0);
			}
			if (isCampaignItem)
			{
				keyColumn = new MLC();
				keyColumn.e = "true";
				keyColumn.u = "Id";
				keyColumn.o = "string";
				keyColumn.R = "Uniqueidentifier";
				keyColumn.W = "campaignitemid";
				keyColumn.K = "id";
				keyColumn.a = "id";
				keyColumn.Q = "campaignid,entityid";
				keyColumn.L = "Lookup,string";
				keyColumn.d = "This is the combined primary key. The format is campaignid#id|entityid. For instance, \"A6BFB396-25C8-E211-B712-000C29CEC65F|0C5BA23B-EDDE-E211-9C53-000C29CE15AD\"";
				keyColumn.F = "true";
				keyColumn.c = "114";
				columns.H(keyColumn, 0);
			}
			pseudoColumns = cgt.GetConnectionProperty("pseudocolumns");
			index = 0;
			while (index < columns.a())
			{
				column = (MLC)columns.V(index);
				// The source columns listid and campaignid get the same ColumnSize as the combined
				// key.
				if ((isCampaignItem && AC.tx(column.W, "campaignid")) || (isListMember && AC.tx(column.W, "listid")))
				{
					column.c = "114";
				}
				// A column is written when AC.tt does not read b as true, or when pseudocolumns is
				// "*=*" by AC.tx, in which case pseudo columns are written too.
				if ((!AC.OJ(pseudoColumns) && AC.tx(pseudoColumns, "*=*")) || !AC.tt(column.b, false))
				{
					G.hr("ColumnName", (column.u == null ? "" : column.u));
					G.hr("internalcolumnname", (column.K == null ? "" : column.K));
					G.hr("DataTypeName", (column.o == null ? "" : column.o));
					G.hr("DataSourceDataType", (column.R == null ? "" : column.R));
					G.hr("Description", (column.d == null ? "" : column.d));
					G.hr("IsReadOnly", (column.F == null ? "" : column.F));
					G.hr("IsOwnedByDB", (column.e == null ? "" : column.e));
					// For example a key column (e "true"), a picklist (N "true") or an attribute
					// whose readonly value reads as true is reported as IsDBGenerated true.
					if (AC.tt(column.e, false) || AC.tt(column.N, false) || AC.tt(column.F, false))
					{
						G.hr("IsDBGenerated", "true");
					}
					else
					{
						G.hr("IsDBGenerated", "False");
					}
					if (AC.tt(column.b, false))
					{
						G.hr("IsPseudoColumn", "True");
					}
					else
					{
						G.hr("IsPseudoColumn", "False");
					}
					G.hr("crmdisplayname", (column.v));
					G.hr("referenceTo", (AC.OJ(column.P) ? "" : column.P));
					G.hr("Values", (column.y == null ? "" : column.y));
					G.hr("NumericScale", (column.G == null ? "" : column.G));
					G.hr("ColumnSize", (column.c == null ? "" : column.c));
					G.hr("NumericPrecision", (column.T == null ? "" : column.T));
					G.hr("IsKey", (column.e == null ? "" : column.e));
					G.hr("referenceName", (column.a));
					G.hr("extraCombineKey", (column.Q == null ? "" : column.Q));
					G.hr("extraCombineType", (column.L == null ? "" : column.L));
					G.hr("SourceColumnName", (column.W == null ? "" : column.W));
					if (AC.tx(tableName, "email") && AC.tx(column.R, "PartyList"))
					{
						G.hr("ExternalKeyName", "addressused");
					}
					// Key columns are never nullable; other columns are nullable unless H is
					// "false".
					if (AC.tt(column.e, false) || AC.tx(column.H, "false"))
					{
						G.hr("IsNullable", "False");
					}
					else
					{
						G.hr("IsNullable", "True");
					}
					if (!AC.OJ(column.i))
					{
						G.hr("MappingAttribute", column.i);
					}
					if (!AC.OJ(column.M) && (AC.tx(column.M, "TimeZoneIndependent") || AC.tx(column.M, "DateOnly")))
					{
						G.hr("useIndependentTime", "True");
					}
					if (!AC.OJ(column.x))
					{
						G.hr("References", column.x);
					}
					if (column.X)
					{
						G.hr(IHN.m, "true");
						G.hr(IHN.O, column.Z);
					}
					G.hr("BaseCatalogName", cgt.GetCatalogName());
					G.hr("BaseSchemaName", cgt.GetSchemaName());
					G.hr("IsCustomizable", column.j);
					G.te();
				}
				index++;
			}
			// The CallerId pseudo column comes after every table column and needs pseudocolumns to
			// equal "*=*" exactly, while the check above goes through AC.tx.
			if ((pseudoColumns != null) && (pseudoColumns.Equals("*=*")))
			{
				G.hr("ColumnName", "CallerId");
				G.hr("InternalColumnName", "CallerId");
				G.hr("OriginalName", "CallerId");
				G.hr("IsKey", "false");
				G.hr("DataTypeName", "String");
				G.hr("DataSourceDataType", "String");
				G.hr("IsReadOnly", "false");
				G.hr("Normalized", "false");
				G.hr("Description", "Set the Caller Id to impersonate another user when making calls to Dynamics CRM. The specified user must have sufficient security privileges to make the request.");
				G.hr("IS_NULLABLE", "true");
				G.hr("IsPseudoColumn", "True");
				G.hr("BaseCatalogName", cgt.GetCatalogName());
				G.hr("BaseSchemaName", cgt.GetSchemaName());
				G.hr("IsCustomizable", "false");
				G.he("CallerId", "CallerId");
			}

		}

		/// <summary>
		/// String types take size as given, even null. Other types go through typeMapper.N with
		/// precision and scale, and ColumnSize, NumericPrecision and NumericScale are replaced by
		/// what it returns, so size is ignored for them. Any failure is rethrown as DY
		/// "CoreException", which Oz catches.
		/// </summary>
		private void ApplyTypeSize(MLC column, sR typeMapper, string typeName, string size, string precision, string scale)
		{
			EvdeFen.Sql.ResultDataType resultType;
			if (AC.tx(typeName, "string"))
			{
				column.c = size;
			}
			else
			{
				try
				{
					resultType = typeMapper.N(HMY.i(typeName), (object)null, (object)precision, (object)scale);
					column.c = oI.bcl.px(resultType.ColumnSize);
					column.T = oI.bcl.px(resultType.Precision);
					column.G = oI.bcl.px(resultType.Scale);
				}
				catch (System.Exception ex)
				{
					throw new DY("CoreException", AC.Fr(ex), ex);
				}
			}
		}

		/// <summary>
		/// Columns come from the fetch XML when the view has one, else from its column set and
		/// returned type code; with neither, nothing is written.
		/// </summary>
		private void WriteViewColumns(TableInfo table)
		{
			bH viewColumns = null;
			string fetchXml = table.GetExtraInfo("other:fetchxml");
			string columnSet, typeCode, columnName, otherName;
			MsC duplicates;
			int first, second, index;
			EvdeFen.Sql.ColumnInfo info;
			string[] infoNames;
			int infoIndex;
			if (!AC.OJ(fetchXml))
			{
				viewColumns = ColumnsFromFetchXml(fetchXml);
			}
			else
			{
				columnSet = table.GetExtraInfo("other:columnset");
				typeCode = table.GetExtraInfo("other:returntypecode");
				if (!(AC.OJ(columnSet) || AC.tx(typeCode, "none") || AC.OJ(typeCode)))
				{
					viewColumns = ColumnsFromColumnSet(columnSet, typeCode);
				}
			}
			if (viewColumns == null)
			{
				return;
			}
			duplicates = new MsC();
			first = 0;
			// Marks names that occur more than once, for example the same attribute from two
			// linked entities; the outer loop stops one short since the last column has nothing
			// after it to match.
			while (first < viewColumns.U() - 1)
			{
				columnName = viewColumns.E(first).GetColumnName();
				if (!duplicates.Contains(columnName))
				{
					second = first + 1;
					while (second < viewColumns.U())
					{
						otherName = viewColumns.E(second).GetColumnName();
						if (columnName.Equals(otherName))
						{
							duplicates.Add(columnName);
							break;
						}
						second++;
					}
				}
				first++;
			}
			index = 0;
			while (index < viewColumns.U())
			{
				info = viewColumns.E(index);
				infoNames = info.ListExtraInfoNames();
				infoIndex = 0;
				// All extra info is copied first, except that key columns take internalcolumnname
				// from sourcecolumnname; the fixed fields below are set after it.
				while (infoIndex < infoNames.Length)
				{
					if (AC.tx(infoNames[infoIndex], "internalcolumnname"))
					{
						if (info.GetIsKey())
						{
							G.hr(infoNames[infoIndex], info.GetExtraInfo("sourcecolumnname"));
						}
						else
						{
							G.hr(infoNames[infoIndex], info.GetExtraInfo(infoNames[infoIndex]));
						}
					}
					else
					{
						G.hr(infoNames[infoIndex], info.GetExtraInfo(infoNames[infoIndex]));
					}
					infoIndex++;
				}
				// Every occurrence of a duplicate name, the first included, gets its table name
				// prefixed with a capital: "name" from "account" becomes "Accountname".
				G.hr("ColumnName", (duplicates.Contains(info.GetColumnName()) ? info.GetTableName().Substring(0, 1).ToUpper() + info.GetTableName().Substring(1) + info.GetColumnName() : info.GetColumnName()));
				G.hr("IsKey", (info.GetIsKey() ? "true" : "false"));
				G.hr("DataTypeName", HMY.K(info.GetDataType()));
				G.hr("Description", info.GetDescription());
				G.hr("IsNullable", (info.GetIsNullable() ? "true" : "false"));
				G.hr("IsReadOnly", (info.GetIsReadonly() ? "true" : "false"));
				G.hr("ColumnSize", string.Concat(info.GetColumnSize()));
				G.hr("NumericPrecision", string.Concat(info.GetPrecision()));
				G.hr("NumericScale", string.Concat(info.GetScale()));
				G.hr("IsOwnedByDB", (info.GetIsOwnedByDB() ? "true" : "false"));
				G.hr("IsDBGenerated", (info.GetIsDbGenerated() ? "true" : "false"));
				if (info.GetIsKey())
				{
					G.hr("internalcolumnname", info.GetExtraInfo("sourcecolumnname"));
				}
				else
				{
					G.hr("internalcolumnname", info.GetExtraInfo("internalcolumnname"));
				}
				G.hr("SourceColumnName", info.GetExtraInfo("SourceColumnName"));
				G.hr("extraCombineType", info.GetExtraInfo("extraCombineType"));
				G.hr("extraCombineKey", info.GetExtraInfo("extraCombineKey"));
				G.hr("referenceName", info.GetExtraInfo("referenceName"));
				G.hr("crmdisplayname", info.GetExtraInfo("crmdisplayname"));
				G.hr("referenceTo", info.GetExtraInfo("referenceTo"));
				G.hr("Values", info.GetExtraInfo("Values"));
				G.hr("MappingAttribute", info.GetExtraInfo("MappingAttribute"));
				G.hr("useIndependentTime", info.GetExtraInfo("useIndependentTime"));
				G.hr("OriginalName", (info.GetExtraInfo("OriginalName")));
				G.hr("BaseCatalogName", cgt.GetCatalogName());
				G.hr("BaseSchemaName", cgt.GetSchemaName());
				G.te();
				index++;
			}

		}

		/// <summary>
		/// MLN.B fills entityColumns with the column names requested per entity. Each entity's full
		/// column list is indexed by SourceColumnName, and the requested names are looked up in
		/// their listed order; names with no match are dropped.
		/// </summary>
		private bH ColumnsFromFetchXml(string fetchXml)
		{
			Hzs<string, MsC> entityColumns = new Hzs<string, MsC>();
			MLN.B(fetchXml, entityColumns);
			MsR entities = entityColumns.a();
			bH result = new bH();
			string entity;
			MsC columnNames;
			Hzs<string, EvdeFen.Sql.ColumnInfo> bySourceName;
			bH entityInfo;
			int index;
			string sourceName, columnName;
			while (entities.kA())
			{
				entity = (string)entities.kG();
				columnNames = entityColumns.H(entity);
				bySourceName = new Hzs<string, EvdeFen.Sql.ColumnInfo>();
				entityInfo = cgt.S((string)null, (string)null, entity, false);
				index = 0;
				while (index < entityInfo.U())
				{
					sourceName = entityInfo.sI(index, "SourceColumnName");
					bySourceName.d(sourceName, entityInfo.E(index));
					index++;
				}
				index = 0;
				while (index < columnNames.a())
				{
					columnName = (string)columnNames.L(index);
					if (bySourceName.ContainsKey(columnName))
					{
						result.f(bySourceName.H(columnName));
					}
					index++;
				}
			}
			return result;
		}

		/// <summary>
		/// Works like ColumnsFromFetchXml for the single entity named by the type code, with column
		/// names taken from i.
		/// </summary>
		private bH ColumnsFromColumnSet(string columnSet, string entity)
		{
			bH result = new bH();
			Hzs<string, EvdeFen.Sql.ColumnInfo> bySourceName = new Hzs<string, EvdeFen.Sql.ColumnInfo>();
			bH entityInfo = cgt.S((string)null, (string)null, entity, false);
			int index = 0;
			while (index < entityInfo.U())
			{
				string sourceName = entityInfo.sI(index, "SourceColumnName");
				bySourceName.d(sourceName, entityInfo.E(index));
				index++;
			}
			MsC columnNames = i(columnSet);
			index = 0;
			while (index < columnNames.a())
			{
				string columnName = (string)columnNames.L(index);
				if (bySourceName.ContainsKey(columnName))
				{
					result.f(bySourceName.H(columnName));
				}
				index++;
			}
			return result;
		}

		/// <summary>
		/// Columns without X are kept. A column with X is kept only when some column in the list,
		/// itself included, has W equal to its Z; for example Z "parentid" survives only if a
		/// column's W is "parentid".
		/// </summary>
		private MsC DropUnresolvedColumns(MsC columns)
		{
			MsC result = new MsC();
			int index = 0;
			while (index < columns.a())
			{
				MLC column = (MLC)columns.L(index);
				if (column.X)
				{
					string target = column.Z;
					int other = 0;
					while (other < columns.a())
					{
						if (AC.tx(target, ((MLC)columns.L(other)).W))
						{
							result.Add(column);
							break;
						}
						other++;
					}
				}
				else
				{
					result.Add(column);
				}
				index++;
			}
			return result;
		}

		/// <summary>
		/// Insertion sort by u using string.CompareTo, done separately for columns whose e is
		/// exactly "true" and for the rest; the sorted keys are then put in front. A new column
		/// goes before the first strictly greater name, so equal names keep their input order.
		/// </summary>
		private MsC SortColumns(MsC columns)
		{
			MsC sorted = new MsC();
			MsC keys = new MsC();
			int index = 0;
			while (index < columns.a())
			{
				MLC column = (MLC)columns.V(index);
				if (column.e.Equals("true"))
				{
					if (keys.N())
					{
						keys.Add(column);
					}
					else
					{
						bool inserted = false;
						int position = 0;
						while (position < keys.a())
						{
							MLC existing = (MLC)keys.L(position);
							if (column.u.CompareTo(existing.u) < 0)
							{
								keys.H(column, position);
								inserted = true;
								break;
							}
							position++;
						}
						if (!inserted)
						{
							keys.Add(column);
						}
					}
				}
				else
				{
					bool inserted = false;
					int position = 0;
					while (position < sorted.a())
					{
						MLC existing = (MLC)sorted.V(position);
						if (column.u.CompareTo(existing.u) < 0)
						{
							sorted.H(column, position);
							inserted = true;
							break;
						}
						position++;
					}
					if (!inserted)
					{
						sorted.Add(column);
					}
				}
				index++;
			}
			int keyIndex = 0;
			while (keyIndex < keys.a())
			{
				sorted.H(keys.L(keyIndex), keyIndex);
				keyIndex++;
			}
			return sorted;
		}

		public void Fk(MwY row)
		{
			// Key rows (key "true" in any case) go to the front, so with two key rows the later
			// one ends up first; other rows keep arrival order.
			if (row.tq("key") == null || !row.tq("key").ToLower().Equals("true"))
			{
				I.Add(row);
			}
			else
			{
				I.H(row, 0);
			}
		}

		/// <summary>
		/// For each of the reader.g() entries that reader.i names "column", selects it by a 1-based
		/// position counted over those entries only, adds reader.H() and returns to the root. With
		/// entries column, other, column the paths are /columnset/column[1] and
		/// /columnset/column[2].
		/// </summary>
		public static MsC i(string columnSetXml)
		{
			DFC reader = new DFC();
			reader.GQ(columnSetXml);
			string root = "/columnset";
			reader.Y("/columnset");
			MsC result = new MsC();
			int position = 1;
			int count = reader.g();
			int index = 0;
			while (index < count)
			{
				string nodeName = reader.i(index);
				if (AC.tx(nodeName, "column"))
				{
					object[] pathParts = new object[4]
					{
						root,
						"/column[",
						position,
						"]"
					};
					string path = string.Concat(pathParts);
					reader.Y(path);
					result.Add(reader.H());
					position++;
					reader.Y(root);
				}
				index++;
			}
			return result;
		}
	}
}
