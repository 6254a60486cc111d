/*
 * Runs a SQL SELECT against a data source by turning it into request parameters, then reshapes the
 * returned rows into the column layout the query asked for. Oz first calls PrepareRequest, which
 * rewrites the statement and picks one of three routes: raw XML passthrough, QueryExpression, or
 * FetchXml built from the statement. MapColumns fills the shared name-to-position maps
 * (outputColumns, combineKeyColumns, referenceColumns, mappedColumns, aliasBySourceColumn), and Fk
 * reads those maps to place each incoming row's values. In passthrough or view mode, Fk only
 * collects column names and buffers rows, and ExecuteRequest writes them out after G.Ob returns,
 * with schema rows ahead of them on a first page.
 */
using EvdeFen.Sql;
using System;
using System.Linq;

namespace rms220i
{
    internal class MzC : MLN, RY, us
    {
        /// <summary>
        /// Shared by every instance and filled on the first GetMaxDateValue call; later calls
        /// return the cached text.
        /// </summary>
        private static string maxDateValue = null;

        /// <summary>
        /// Column metadata per table, keyed by lowercased table name; PrepareRequest replaces it on
        /// each run, so LoadTableColumns caches only within one request.
        /// </summary>
        private Hzs<string, bH> tableColumns;
        /// <summary>
        /// Set by PrepareRequest when the QueryMethod connection property matches
        /// "QueryExpression"; it turns off combine-key mapping and turns on alias tracking.
        /// </summary>
        private bool useQueryExpression = false;
        /// <summary>
        /// Set when the statement is XML, when qe.Ow(G) holds, or when a FetchXml property is
        /// present; Fk then buffers rows instead of mapping them.
        /// </summary>
        private bool isPassthrough = false;
        private bool isViewQuery = false;
        /// <summary>
        /// Rows kept by Fk and replayed by ExecuteRequest; it is cleared at the start of each
        /// ExecuteRequest.
        /// </summary>
        private MsC bufferedRows = new MsC();
        /// <summary>
        /// Output column name to zero-based output position; several names may share one position
        /// so that a row column found under any of them lands in the same slot.
        /// </summary>
        private MsK outputColumns = new MsK();
        /// <summary>
        /// Maps a reference source name to the output column name whose slot receives that source's
        /// value.
        /// </summary>
        private MsK referenceColumns = new MsK();
        /// <summary>
        /// Output column name to the list of extra key column names whose values are appended after
        /// it, separated by "|".
        /// </summary>
        private Hzs<string, HNz<string>> combineKeyColumns = new Hzs<string, HNz<string>>();
        /// <summary>
        /// Source column name to the lowercased select alias; only filled in QueryExpression mode,
        /// where returned rows use source names.
        /// </summary>
        private Hzs<string, string> aliasBySourceColumn = new Hzs<string, string>();
        /// <summary>
        /// Output column name to the source columns whose values are joined with "|" into that
        /// output slot.
        /// </summary>
        private Hzs<string, HNz<string>> mappedColumns = new Hzs<string, HNz<string>>();

        public MzC()
        {
        }

        public string Fl()
        {
            string text = null;
            return text;
        }

        /// <summary>
        /// Order matters: g and base.Q run before the request is built. Only a DY thrown by
        /// ExecuteRequest reaches i; a DY raised while preparing the request propagates to the
        /// caller.
        /// </summary>
        public void Oz(MxH action)
        {
            g(action);
            base.Q();
            RY request = PrepareRequest();
            try
            {
                ExecuteRequest(request);
            }
            catch (DY ex)
            {
                i(ex);
            }
        }

        /// <summary>
        /// Returns FetchXml text for the select. A FetchXml table property wins and marks the query
        /// as passthrough. A VIEW table uses its stored FetchXML, or XML rebuilt from its columnset
        /// and returntypecode. Otherwise the text comes from cgz.j over the mapped columns. Any
        /// failure comes out wrapped in DY.
        /// </summary>
        private string BuildFetchXml()
        {
            try
            {
                string text = G.th("FetchXml");
                SqlSelectStatement selectStmt = (SqlSelectStatement)cgs.GetSelect();
                // Unless AC.OJ holds for the configured text, the query is passthrough, but the
                // column maps below are still built before that text is returned.
                if (!AC.OJ(text))
                {
                    isPassthrough = true;
                }
                else
                {
                    string tableName = selectStmt.GetTableName();
                    EvdeFen.Sql.TableInfo viewInfo = qe.N(G, tableName, true);
                    // Only a table whose metadata reports type VIEW takes the view route; other
                    // tables fall through to column mapping.
                    if (viewInfo != null && AC.tx(viewInfo.GetTableType(), "VIEW"))
                    {
                        text = viewInfo.GetExtraInfo("FetchXML");
                        if (!AC.OJ(text))
                        {
                            isViewQuery = true;
                            return text;
                        }

                        string columnSet = viewInfo.GetExtraInfo("columnset");
                        string returnTypeCode = viewInfo.GetExtraInfo("returntypecode");
                        text = BuildViewFetchXml(columnSet, returnTypeCode);
                        if (!AC.OJ(text))
                        {
                            isViewQuery = true;
                            return text;
                        }

                        // Reached when the view has neither stored FetchXML nor usable columnset
                        // XML. The outer catch then wraps this DY in another DY.
                        throw new DY("CoreException", AC.kL("Couldn't retrieved the view '{0}'.", tableName));
                    }
                }

                // Column metadata must be loaded before MapColumns, because MapColumns and
                // FindSelectColumn read tableColumns by lowercased table name.
                LoadTableColumns(selectStmt);
                MapColumns(selectStmt, tableColumns);
                if (!AC.OJ(text))
                {
                    return text;
                }

                return cgz.j(selectStmt, tableColumns, cgt.GetFunctionResolver(null), cgx);
            }
            catch (Exception ex2)
            {
                throw new DY("", MqD.w(ex2), ex2);
            }
        }

        /// <summary>
        /// Lowercases the statement's table name, for example "Account" becomes "account"; null
        /// stays null.
        /// </summary>
        private string GetEntitySetName()
        {
            string tableName = cgs.GetStatement().GetTableName();
            if (tableName != null)
            {
                return tableName.ToLower();
            }

            return null;
        }

        /// <summary>
        /// Builds the request in a fixed order. The statement is first rewritten by MLz. Then one
        /// of three routes runs: an XML statement and a qe.Ow(G) query both send their XML as
        /// passthrough, and every other query sends the entity set plus either QueryExpression
        /// parts or FetchXml. Each route applies any next-page state before cgy.IA produces the
        /// request.
        /// </summary>
        private RY PrepareRequest()
        {
            MLz modifier = new MLz();
            try
            {
                // The rewrite happens before anything reads cgs, so every later step sees the
                // modified statement.
                modifier.Modify(cgs);
            }
            catch (Exception ex)
            {
                throw new DY("", MqD.w(ex), ex);
            }

            // AC.tB receives "FetchXML" alongside the QueryMethod property, and only a match with
            // "QueryExpression" changes the mode.
            string text = AC.tB(cgt.GetConnectionProperty("QueryMethod"), "FetchXML");
            if (AC.tx("QueryExpression", text))
            {
                useQueryExpression = true;
            }

            // A fresh table cache for this request, so metadata from an earlier run is never
            // reused.
            tableColumns = new Hzs<string, bH>();
            SqlStatement statement = cgs.GetStatement();
            if (statement is SqlXmlStatement)
            {
                isPassthrough = true;
                SqlXmlStatement sqlXmlStatement = (SqlXmlStatement)statement;
                // The XML body of the statement goes out unchanged, with querypassthrough set to
                // "true".
                cgv.bt("fetchxml", sqlXmlStatement.GetXmlString());
                cgv.bt("querypassthrough", "true");
                ApplyNextPageState();
                return cgy.IA();
            }

            if (qe.Ow(G))
            {
                isPassthrough = true;
                // Sends the statement's original text (cgs.GetOriginal) rather than the rewritten
                // one.
                cgv.bt("fetchxml", cgs.GetOriginal());
                cgv.bt("querypassthrough", "true");
                ApplyNextPageState();
                return cgy.IA();
            }

            cgv.bt("entityset", GetEntitySetName());
            // Next-page state is written before paging, so the page values derived by ApplyPaging
            // sit alongside it.
            ApplyNextPageState();
            if (useQueryExpression)
            {
                BuildQueryExpression();
                return cgy.IA();
            }

            // In FetchXml mode, paging runs before BuildFetchXml; in QueryExpression mode,
            // BuildQueryExpression calls ApplyPaging itself.
            ApplyPaging();
            string value = BuildFetchXml();
            cgv.bt("", value);
            return cgy.IA();
        }

        /// <summary>
        /// Sends the request with G.Ob. In passthrough or view mode it then writes out the rows Fk
        /// buffered, since Fk did not emit them in that mode. For other queries it only clears the
        /// buffer and sends.
        /// </summary>
        private void ExecuteRequest(RY request)
        {
            bufferedRows.Clear();
            // Read before G.Ob runs, so it reflects whether this call continues an earlier page.
            bool hasNextPage = !AC.OJ(G.th("rows@next"));
            G.Ob(request, cgv, this);
            if (isPassthrough || isViewQuery)
            {
                // Schema rows go out only on a first page: one row per collected output column,
                // with @isschema "true" and ColumnName set to that column's name.
                if (!hasNextPage)
                {
                    MsR schemaNames = outputColumns.B();
                    MsK schemaColumns = new MsK();
                    schemaColumns.a("@isschema", 0);
                    schemaColumns.a("ColumnName", 1);
                    while (schemaNames.kA())
                    {
                        MsC schemaRow = new MsC();
                        schemaRow.j(2);
                        string value = (string)schemaNames.kG();
                        schemaRow.Y(0, "true");
                        schemaRow.Y(1, value);
                        MwY row = G.tk();
                        row.tm(true);
                        row.tz(schemaColumns);
                        row.kW(schemaRow);
                        G.te();
                    }
                }

                // Every buffered row is copied into an array sized to the final outputColumns
                // count; a slot the row lacks stays unset.
                for (int i = 0; i < bufferedRows.a(); i++)
                {
                    MxL bufferedRow = (MxL)bufferedRows.L(i);
                    MsC values = new MsC();
                    values.j(outputColumns.T());
                    MsC rowValues = bufferedRow.K();
                    MsK rowColumns = bufferedRow.o();
                    MsR columnNames = rowColumns.B();
                    while (columnNames.kA())
                    {
                        string text = (string)columnNames.kG();
                        // Row columns that are not in outputColumns are dropped.
                        if (!outputColumns.ContainsKey(text))
                        {
                            continue;
                        }

                        int num = (int)rowColumns.i(text);
                        int num2 = (int)outputColumns.i(text);
                        // Guards against a column index beyond the row's value count; such a value
                        // is skipped rather than read.
                        if (num < rowValues.a())
                        {
                            values.Y(num2, rowValues.L(num));
                        }
                    }

                    G.tk().tz(outputColumns);
                    G.tk().kW(values);
                    G.te();
                }
            }
        }

        /// <summary>
        /// Handles one returned row. It first adjusts a "postponeuntil" value, then either maps the
        /// row into the query's output layout and emits it at once, or (in passthrough or view
        /// mode) records its column names and buffers a copy for ExecuteRequest.
        /// </summary>
        public void Fk(MwY rowov)
        {
            MxL row = ((Mws)rowov).f();
            MsC values = row.K();
            MsK columns = row.o();
            if (columns.i("postponeuntil") != null)
            {
                // The rewrite runs only when the local UTC offset is positive, measured in whole
                // hours at the current time.
                bool flag = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Hours > 0;
                if (flag)
                {
                    int num = AC.R(columns.i("postponeuntil").ToString(), -1);
                    if (num > -1)
                    {
                        object obj = values.V(num);
                        if (obj != null)
                        {
                            string text = obj.ToString().Trim();
                            // Only a value that starts with "9999-12-31T23:59:59" is replaced,
                            // with the cached text from GetMaxDateValue.
                            if (text.StartsWith("9999-12-31T23:59:59"))
                            {
                                values.Y(num, GetMaxDateValue(text));
                            }
                        }
                    }
                }
            }

            // Mapped path: each row column is placed by name into outputRow, sized to the current
            // outputColumns count.
            if (!isPassthrough && !isViewQuery)
            {
                MsC outputRow = new MsC();
                outputRow.j(outputColumns.T());
                MsR columnNames = columns.B();
                while (columnNames.kA())
                {
                    string text2 = (string)columnNames.kG();
                    int num2 = (int)columns.i(text2);
                    // In QueryExpression mode the row uses source names, so a source name with a
                    // recorded alias is switched to that alias before lookup.
                    if (useQueryExpression && aliasBySourceColumn.ContainsKey(text2))
                    {
                        text2 = aliasBySourceColumn.H(text2);
                    }

                    if (outputColumns.ContainsKey(text2))
                    {
                        int num3 = (int)outputColumns.i(text2);
                        // Combine-key output: the column's own value, then "|" and each key part's
                        // value. For example, a value "A" with key parts holding "B" and "C" gives
                        // "A|B|C".
                        if (combineKeyColumns.ContainsKey(text2))
                        {
                            int num4 = -1;
                            int num5 = -1;
                            num4 = (int)columns.i(text2);
                            MCx combined = new MCx();
                            combined.kC(values.L(num4));
                            HNz<string> keyParts = combineKeyColumns.H(text2);
                            for (int i = 0; i < keyParts.br(); i++)
                            {
                                // Every key part must exist as a row column, since its index is
                                // cast to int without a presence check.
                                num5 = (int)columns.i(keyParts.hC(i));
                                combined.kC("|").kC(values.L(num5));
                            }

                            outputRow.Y(num3, combined.ToString());
                        }
                        else
                        {
                            outputRow.Y(num3, values.L(num2));
                        }
                    }

                    // A reference source also copies its value into the output column it was
                    // registered against.
                    if (referenceColumns.ContainsKey(text2))
                    {
                        int referenceIndex = (int)outputColumns.i((string)referenceColumns.i(text2));
                        outputRow.Y(referenceIndex, values.L(num2));
                    }

                    // Each mapped output column is rebuilt from its source columns. Missing
                    // sources are skipped, a null becomes empty text, and "|" follows each entry
                    // except the last listed source. Sources x="1" and y=null give "1|".
                    if (mappedColumns.H() > 0)
                    {
                        MsR mappedNames = mappedColumns.a();
                        while (mappedNames.kA())
                        {
                            string text3 = (string)mappedNames.kG();
                            HNz<string> sourceNames = mappedColumns.H(text3);
                            MCx joined = new MCx();
                            for (int j = 0; j < sourceNames.br(); j++)
                            {
                                string text4 = sourceNames.hC(j);
                                if (!columns.ContainsKey(text4))
                                {
                                    continue;
                                }

                                int num6 = (int)columns.i(text4);
                                object obj2 = values.L(num6);
                                if (obj2 == null)
                                {
                                    joined.kC("");
                                }
                                else
                                {
                                    joined.kC(obj2);
                                }

                                if (j + 1 < sourceNames.br())
                                {
                                    joined.kC("|");
                                }
                            }

                            int num7 = (int)outputColumns.i(text3);
                            outputRow.Y(num7, joined.ToString());
                        }
                    }
                }

                // The next-page marker is added as a new final output column and its value is
                // appended, so the row grows by one slot.
                if (columns.ContainsKey("rows@next"))
                {
                    int num8 = (int)columns.i("rows@next");
                    outputColumns.a("rows@next", outputColumns.T());
                    outputRow.Add(values.L(num8));
                }

                // The row goes out immediately; the original row is also buffered, but
                // ExecuteRequest does not replay it in this mode.
                G.tk().kW(outputRow);
                G.tk().tz(outputColumns);
                bufferedRows.Add(row);
                G.te();
                return;
            }

            // Passthrough or view path: every column name not yet known is appended at the next
            // position, so the output layout is the union of all rows' columns in first-seen
            // order.
            MsR rowColumnNames = columns.B();
            while (rowColumnNames.kA())
            {
                string text2 = (string)rowColumnNames.kG();
                if (!outputColumns.ContainsKey(text2))
                {
                    outputColumns.a(text2, outputColumns.T());
                }
            }

            // A copy of the row, made with MxL.hm, is buffered, because ExecuteRequest rearranges
            // buffered rows after all of them have arrived.
            row = new MxL();
            row.w(true);
            row.hm(((Mws)rowov).f(), true);
            bufferedRows.Add(row);
        }

        /// <summary>
        /// Adds every column of one table for a "*" select. When qualify is set and the table is
        /// not the main table, output names get a "table." prefix, using the alias if present. Key
        /// names, combine keys and MappingAttribute lists are registered from the metadata as well.
        /// </summary>
        private void MapWildcardColumns(SqlTable table, SqlSelectStatement selectStmt, bH columns, bool qualify)
        {
            string text = "";
            string text2 = "";
            if (qualify)
            {
                if (table != selectStmt.GetTable())
                {
                    // The prefix for output names is left empty for the main table, so its columns
                    // keep bare names even in a join.
                    text = (table.HasAlias() ? table.GetAlias().ToLower() : table.GetName().ToLower());
                }

                // Combine-key part names are prefixed for every table, including the main one,
                // whenever qualify is set.
                text2 = (table.HasAlias() ? table.GetAlias().ToLower() : table.GetName().ToLower());
            }

            for (int i = 0; i < columns.U(); i++)
            {
                // Taken before any add, so the column's primary name and its key alias share this
                // position.
                int num = outputColumns.T();
                EvdeFen.Sql.ColumnInfo columnInfo = columns.c(i);
                string extraInfo = columnInfo.GetExtraInfo("internalcolumnname");
                if (AC.OJ(extraInfo))
                {
                    extraInfo = columnInfo.GetColumnName();
                }

                bool isKey = columnInfo.GetIsKey();
                string text3 = AC.sq(AC.OJ(text) ? extraInfo : (text + "." + extraInfo));
                if (!outputColumns.ContainsKey(text3))
                {
                    outputColumns.a(text3, num);
                }

                if (isKey)
                {
                    string dataType = columns.sI(i, "datasourcedatatype");
                    string text4 = columns.sI(i, "sourcecolumnname");
                    string text5 = AC.sq(AC.OJ(text) ? text4 : (text + "." + text4));
                    // Owner, lookup and customer keys get an extra name with "_id". For example,
                    // source column "parentid" of type lookup also maps "parentid_id" to this
                    // column's position.
                    if (AC.tx(dataType, "owner") || AC.tx(dataType, "lookup") || AC.tx(dataType, "customer"))
                    {
                        if (!outputColumns.ContainsKey(text5 + "_id"))
                        {
                            outputColumns.a(text5 + "_id", num);
                        }
                    }
                    else if (!outputColumns.ContainsKey(text5))
                    {
                        outputColumns.a(text5, num);
                    }
                }

                string text6 = "";
                string extraInfo2 = columns.sI(i, "extracombinekey");
                string extraInfo3 = columns.sI(i, "extracombinetype");
                if (!AC.OJ(extraInfo2) && !useQueryExpression)
                {
                    // Key and type lists are split on "," and read in step, so the type list needs
                    // at least as many entries as the key list.
                    string[] array = AC.tz(extraInfo2, ",");
                    string[] array2 = AC.tz(extraInfo3, ",");
                    HNz<string> keyParts = new HNz<string>();
                    for (int j = 0; j < array.Length; j++)
                    {
                        // A part "x" becomes "ExtraCombineKey_x", with "_id" added when its type
                        // is lookup, then the table prefix, then lowercasing.
                        string text7 = "ExtraCombineKey_" + array[j];
                        if (AC.tx(array2[j], "lookup"))
                        {
                            text7 += "_id";
                        }

                        if (!AC.OJ(text2))
                        {
                            text7 = text2 + "." + text7;
                        }

                        keyParts.Add(text7.ToLower());
                    }

                    string sourceType = columns.sI(i, "datasourcedatatype");
                    // The combine key is registered under the source column name, with "_id" for
                    // lookups, so it matches the name the row will use.
                    string sourceColumn = (AC.tx(sourceType, "lookup") ? (columns.sI(i, "sourcecolumnname") + "_id") : columns.sI(i, "sourcecolumnname"));
                    text6 = ((!AC.OJ(text)) ? $"{text}.{sourceColumn}" : sourceColumn);
                    combineKeyColumns.d(text6, keyParts);
                }

                string[] array3 = null;
                string text8 = columnInfo.GetExtraInfo("MappingAttribute");
                if (!AC.OJ(text8))
                {
                    array3 = AC.hM(text8, true, ";");
                }

                // Columns without a MappingAttribute list end here; any non-null list, even with
                // one entry, is registered below.
                if (array3 == null)
                {
                    continue;
                }

                string text9 = columnInfo.GetColumnName();
                text6 = (AC.OJ(text) ? $"{text9}" : $"{text}.{text9}");
                HNz<string> mappedNames = new HNz<string>();
                for (int k = 0; k < array3.Length; k++)
                {
                    mappedNames.Add(array3[k]);
                }

                mappedColumns.d(text6.ToLower(), mappedNames);
            }
        }

        /// <summary>
        /// Returns the first general select column whose metadata has the same sourcecolumnname and
        /// whose table has the same name as columnInfo's. It returns null if none matches. Columns
        /// without a table are treated as belonging to the main table.
        /// </summary>
        private SqlColumn FindSelectColumn(EvdeFen.Sql.ColumnInfo columnInfo, SqlSelectStatement selectStmt)
        {
            SqlColumn sqlColumn = null;
            SqlCollection<SqlColumn> columns = selectStmt.GetColumns();
            string extraInfo = columnInfo.GetExtraInfo("sourcecolumnname");
            for (int i = 0; i < columns.Size(); i++)
            {
                SqlColumn sqlColumn2 = columns.Get(i);
                bool flag2 = sqlColumn2 is SqlGeneralColumn;
                if (!flag2)
                {
                    continue;
                }

                SqlTable table = sqlColumn2.GetTable();
                if (table == null)
                {
                    table = selectStmt.GetTable();
                }

                bH tableInfo = tableColumns.H(table.GetName().ToLower());
                string sourceColumn = tableInfo.sI(sqlColumn2.GetColumnName(), "sourcecolumnname");
                flag2 = (AC.tx(extraInfo, sourceColumn) && AC.tx(columnInfo.GetTableName(), table.GetName()));
                if (flag2)
                {
                    sqlColumn = sqlColumn2;
                    break;
                }
            }

            return sqlColumn;
        }

        /// <summary>
        /// Registers one selected column in outputColumns under its output name. The name is the
        /// lowercased alias, or for an unaliased plain column the internalcolumnname, prefixed by
        /// the table when qualify is set and there is no alias. It also records reference, key,
        /// combine-key and multi-entry mapping names that Fk uses to fill the row.
        /// </summary>
        private void MapColumn(SqlTable table, EvdeFen.Sql.SqlSelectStatement selectStmt, SqlColumn column, EvdeFen.Sql.ColumnInfo columnInfo, bool qualify)
        {
            string text = "";
            string text2 = "";
            string text3 = "";
            // Captured before adding, so key aliases below point at the same slot as the main
            // output name.
            int num = outputColumns.T();
            string extraInfo = columnInfo.GetExtraInfo("internalcolumnname");
            bool flag = columnInfo.GetIsKey();
            if (column.HasAlias())
            {
                if (column is SqlFormulaColumn)
                {
                    text = column.GetAlias().ToLower();
                }
                else
                {
                    text = column.GetAlias().ToLower();
                }

                if (useQueryExpression)
                {
                    // Lets Fk translate source-named row columns back to this alias in
                    // QueryExpression mode.
                    aliasBySourceColumn.d(columnInfo.GetExtraInfo("sourcecolumnname"), column.GetAlias().ToLower());
                }
            }
            else
            {
                text = ((column is SqlFormulaColumn) ? column.GetAlias().ToLower() : extraInfo.ToLower());
            }

            if (qualify)
            {
                text2 = (table.HasAlias() ? table.GetAlias().ToLower() : table.GetName().ToLower());
                text3 = (table.HasAlias() ? table.GetAlias().ToLower() : table.GetName().ToLower());
            }

            if (!AC.OJ(text2) && !column.HasAlias())
            {
                text = text2 + "." + text;
            }

            string extraInfo2 = columnInfo.GetExtraInfo("referencename");
            // References are recorded only for columns with a referencename and no
            // extracombinekey.
            if (!AC.OJ(extraInfo2) && AC.OJ(columnInfo.GetExtraInfo("extracombinekey")))
            {
                SqlColumn sqlColumn = FindSelectColumn(columnInfo, selectStmt);
                if (sqlColumn != null)
                {
                    if (qualify && !sqlColumn.HasAlias())
                    {
                        MsK obj = referenceColumns;
                        // The key becomes "table.alias_referencename", for example "a.owner_name"
                        // when table a, alias owner and reference name name.
                        string[] array = new string[5] { text2, ".", null, null, null };
                        array[2] = sqlColumn.GetAlias().ToLower();
                        array[3] = "_";
                        array[4] = extraInfo2;
                        obj.a(string.Concat(array), text);
                    }
                    else
                    {
                        referenceColumns.a(sqlColumn.GetAlias().ToLower() + "_" + extraInfo2, text);
                    }
                }
                else
                {
                    // Without a matching select column, the output name falls back to this
                    // column's alias.
                    text = column.GetAlias().ToLower();
                    referenceColumns.a(text + "_" + extraInfo2, text);
                }
            }

            if (!outputColumns.ContainsKey(text))
            {
                outputColumns.a(text, num);
            }

            // Formula columns never get key aliases, and in QueryExpression mode the alias is
            // always the source column name.
            if (flag && !(column is SqlFormulaColumn))
            {
                string dataType = columnInfo.GetExtraInfo("datasourcedatatype");
                string text4 = column.HasAlias() ? column.GetAlias().ToLower() : columnInfo.GetExtraInfo("sourcecolumnname");
                if (useQueryExpression)
                {
                    text4 = columnInfo.GetExtraInfo("sourcecolumnname");
                }

                if (!AC.OJ(text2) && !column.HasAlias())
                {
                    text4 = text2 + "." + text4;
                }

                // For these three data types, the "_id" form is added at the same position, like
                // the wildcard path.
                if (AC.tx(dataType, "owner") || AC.tx(dataType, "lookup") || AC.tx(dataType, "customer"))
                {
                    outputColumns.a(text4 + "_id", num);
                }
                else
                {
                    outputColumns.a(text4, num);
                }
            }

            string text5 = "";
            string text6 = columnInfo.GetExtraInfo("extracombinekey");
            string extraInfo3 = columnInfo.GetExtraInfo("extracombinetype");
            if (!AC.OJ(text6) && !useQueryExpression)
            {
                // Same combine-key part naming as MapWildcardColumns, but the registered name is
                // "alias_id" for aliased columns, or else the optionally prefixed source name with
                // "_id" for lookups.
                string[] array2 = AC.tz(text6, ",");
                string[] array3 = AC.tz(extraInfo3, ",");
                HNz<string> keyParts = new HNz<string>();
                for (int i = 0; i < array2.Length; i++)
                {
                    string text7 = "ExtraCombineKey_" + array2[i];
                    if (AC.tx(array3[i], "lookup"))
                    {
                        text7 += "_id";
                    }

                    if (!AC.OJ(text3))
                    {
                        text7 = text3 + "." + text7;
                    }

                    keyParts.Add(text7.ToLower());
                }

                string text8 = column.HasAlias() ? column.GetAlias().ToLower() : columnInfo.GetExtraInfo("sourcecolumnname");
                if (column.HasAlias())
                {
                    text5 = text8 + "_id";
                }
                else
                {
                    string sourceType = columnInfo.GetExtraInfo("datasourcedatatype");
                    text5 = (AC.tx(sourceType, "lookup") ? ((!AC.OJ(text2)) ? $"{text2}.{text8}_id" : $"{text8}_id") : ((!AC.OJ(text2)) ? $"{text2}.{text8}" : $"{text8}"));
                }

                combineKeyColumns.d(text5, keyParts);
            }

            string[] array4 = null;
            string text9 = columnInfo.GetExtraInfo("MappingAttribute");
            if (!AC.OJ(text9))
            {
                array4 = AC.hM(text9, true, ";");
            }

            // Unlike the wildcard path, a MappingAttribute with fewer than two entries is ignored
            // here.
            if (array4 == null || array4.Length <= 1)
            {
                return;
            }

            if (column.HasAlias())
            {
                text5 = column.GetAlias().ToLower();
            }
            else
            {
                string text10 = column.HasAlias() ? column.GetAlias().ToLower() : columnInfo.GetColumnName();
                text5 = (AC.OJ(text2) ? $"{text10}" : $"{text2}.{text10}");
            }

            HNz<string> mappedNames = new HNz<string>();
            for (int j = 0; j < array4.Length; j++)
            {
                // Each source name gets the same table prefix as the output name, so lookups in Fk
                // use qualified row column names.
                mappedNames.Add(AC.OJ(text2) ? $"{array4[j]}" : $"{text2}.{array4[j]}");
            }

            mappedColumns.d(text5.ToLower(), mappedNames);
        }

        /// <summary>
        /// Rebuilds the output layout from the select list, in select order. Only outputColumns and
        /// combineKeyColumns are cleared here. A single-table query maps columns only when that
        /// table's metadata is loaded; a join query resolves each column's table and qualifies
        /// names.
        /// </summary>
        private void MapColumns(SqlSelectStatement selectStmt, Hzs<string, bH> tables)
        {
            outputColumns.Clear();
            combineKeyColumns.Clear();
            SqlCollection<SqlColumn> columns = selectStmt.GetColumns();
            bool flag = selectStmt.IsJoinQuery();
            if (!flag)
            {
                SqlTable table = selectStmt.GetTable();
                flag = tables.ContainsKey(table.GetName().ToLower());
                if (flag)
                {
                    for (int i = 0; i < columns.Size(); i++)
                    {
                        SqlColumn sqlColumn = columns.Get(i);
                        flag = sqlColumn is SqlFormulaColumn;
                        if (flag)
                        {
                            SqlFormulaColumn sqlFormulaColumn = (SqlFormulaColumn)sqlColumn;
                            // For a formula, each parameter is mapped: a "*" parameter adds every
                            // table column for which tableInfo.ee holds, and a plain column adds
                            // that column, all under the formula column's own name logic.
                            for (int j = 0; j < sqlFormulaColumn.GetParameters().Size(); j++)
                            {
                                SqlExpression sqlExpression = sqlFormulaColumn.GetParameters().Get(j);
                                flag = sqlExpression is SqlWildcardColumn;
                                if (flag)
                                {
                                    bH tableInfo = tables.H(table.GetName().ToLower());
                                    for (int k = 0; k < tableInfo.U(); k++)
                                    {
                                        flag = tableInfo.ee(k);
                                        if (flag)
                                        {
                                            MapColumn(table, selectStmt, sqlColumn, tableInfo.c(k), qualify: false);
                                        }
                                    }

                                    continue;
                                }

                                flag = sqlExpression is SqlGeneralColumn;
                                if (flag)
                                {
                                    string columnName = ((SqlGeneralColumn)sqlExpression).GetColumnName();
                                    MapColumn(table, selectStmt, sqlColumn, tables.H(table.GetName().ToLower()).w(columnName), qualify: false);
                                }
                            }

                            continue;
                        }

                        flag = sqlColumn is SqlWildcardColumn;
                        if (flag)
                        {
                            MapWildcardColumns(table, selectStmt, tables.H(table.GetName().ToLower()), qualify: false);
                        }
                        else
                        {
                            MapColumn(table, selectStmt, sqlColumn, tables.H(table.GetName().ToLower()).w(sqlColumn.GetColumnName()), qualify: false);
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < columns.Size(); i++)
                {
                    SqlColumn sqlColumn = columns.Get(i);
                    // Columns whose table is neither the main table nor a join table are skipped.
                    SqlTable sqlTable = FindColumnTable(sqlColumn, selectStmt);
                    if (sqlTable == null)
                    {
                        continue;
                    }

                    flag = sqlColumn is SqlWildcardColumn;
                    if (flag)
                    {
                        MapWildcardColumns(sqlTable, selectStmt, tables.H(sqlTable.GetName().ToLower()), qualify: true);
                        continue;
                    }

                    flag = sqlColumn is SqlFormulaColumn;
                    if (flag)
                    {
                        SqlFormulaColumn sqlFormulaColumn = (SqlFormulaColumn)sqlColumn;
                        for (int l = 0; l < sqlFormulaColumn.GetParameters().Size(); l++)
                        {
                            SqlExpression sqlExpression = sqlFormulaColumn.GetParameters().Get(l);
                            flag = sqlExpression is SqlWildcardColumn;
                            if (flag)
                            {
                                bH tableInfo = tables.H(sqlTable.GetName().ToLower());
                                for (int num = 0; num < tableInfo.U(); num++)
                                {
                                    flag = tableInfo.ee(num);
                                    if (flag)
                                    {
                                        MapColumn(sqlTable, selectStmt, sqlColumn, tableInfo.c(num), qualify: false);
                                    }
                                }

                                continue;
                            }

                            flag = sqlExpression is SqlGeneralColumn;
                            if (flag)
                            {
                                string columnName2 = ((SqlGeneralColumn)sqlExpression).GetColumnName();
                                // Formula parameters in joins are mapped unqualified, while plain
                                // columns below are qualified.
                                MapColumn(sqlTable, selectStmt, sqlColumn, tables.H(sqlTable.GetName().ToLower()).w(columnName2), qualify: false);
                            }
                        }
                    }
                    else
                    {
                        MapColumn(sqlTable, selectStmt, sqlColumn, tables.H(sqlTable.GetName().ToLower()).w(sqlColumn.GetColumnName()), qualify: true);
                    }
                }
            }
        }

        /// <summary>
        /// Picks the table a column belongs to by matching its table, or the main table when none,
        /// against the main table and then each join by name or alias. It returns the first match
        /// or null.
        /// </summary>
        private static SqlTable FindColumnTable(SqlColumn column, SqlSelectStatement selectStmt)
        {
            SqlTable sqlTable = (column.GetTable() == null) ? selectStmt.GetTable() : column.GetTable();
            bool flag = AC.tx(sqlTable.GetName(), selectStmt.GetTable().GetName()) || AC.tx(sqlTable.GetAlias(), selectStmt.GetTable().GetAlias());
            if (flag)
            {
                return selectStmt.GetTable();
            }

            for (int i = 0; i < selectStmt.GetJoins().Size(); i++)
            {
                SqlJoin sqlJoin = selectStmt.GetJoins().Get(i);
                SqlTable table = sqlJoin.GetTable();
                flag = (AC.tx(sqlTable.GetName(), table.GetName()) || AC.tx(sqlTable.GetAlias(), table.GetAlias()));
                if (flag)
                {
                    return table;
                }
            }

            return null;
        }

        /// <summary>
        /// Turns LIMIT and OFFSET into page values, using cgt.Jm(IHN.Ag, 50) as the page size. It
        /// returns without changes when there is no limit or the limit is not positive. A negative
        /// offset counts as 0.
        /// </summary>
        private void ApplyPaging()
        {
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            int num4 = cgt.Jm(IHN.Ag, 50);
            SqlSelectStatement sqlSelectStatement = (SqlSelectStatement)cgs.GetSelect();
            if (sqlSelectStatement.GetLimitExpr() == null)
            {
                return;
            }

            int limit = sqlSelectStatement.GetLimit();
            int num5 = sqlSelectStatement.GetOffset();
            if (num5 < 0)
            {
                num5 = 0;
            }

            if (limit <= 0)
            {
                return;
            }

            // Offset of at least one page: page = offset/size + 1, skip = offset%size, count =
            // skip + limit. With size 50, offset 120 and limit 10, that gives page 3, skip 20 and
            // count 30; offset 100 gives page 3, skip 0 and count 10.
            if (num5 >= num4)
            {
                if (num5 % num4 == 0)
                {
                    num2 = 0;
                    num = num5 / num4 + 1;
                    num3 = limit;
                }
                else
                {
                    num2 = num5 % num4;
                    num = num5 / num4 + 1;
                    num3 = num2 + limit;
                }

                cgv.bt(IHN.AD, string.Concat(num3));
                cgv.bt(IHN.Af, string.Concat(num2));
                // A page number is written only when none is set yet, so next-page state written
                // earlier takes precedence.
                if (AC.OJ(cgv.tq(IHN.AR)) && num > 0)
                {
                    cgv.bt(IHN.AR, string.Concat(num));
                }

                return;
            }

            // Offset below one page: count = offset + limit and skip = offset, with no page
            // number. Offset 20 and limit 10 give 30 and 20.
            if (num5 == 0)
            {
                num3 = limit;
            }
            else
            {
                num3 = num5 + limit;
            }

            cgv.bt(IHN.AD, string.Concat(num3));
            cgv.bt(IHN.Af, string.Concat(num5));
        }

        /// <summary>
        /// Splits the stored "rows@next" value on CRLF. The first line goes to resultsreturned and
        /// the second to pagecount, both through AC.R with 0 as its second argument, and the third
        /// line is passed as is. Extra lines are ignored.
        /// </summary>
        private void ApplyNextPageState()
        {
            if (AC.OJ(G.th("rows@next")))
            {
                return;
            }

            string[] array = AC.tz(G.th("rows@next"), "\r\n");
            for (int i = 0; i < array.Length; i++)
            {
                if (i == 0)
                {
                    int value = AC.R(array[0], 0);
                    cgv.bt("resultsreturned", string.Concat(value));
                }
                else if (i == 1)
                {
                    int value = AC.R(array[1], 0);
                    cgv.bt("pagecount", string.Concat(value));
                }
                else if (i == 2)
                {
                    string value = array[2];
                    cgv.bt("", value);
                }
            }
        }

        /// <summary>
        /// Fills the QueryExpression parts from MzM (U, V and N) after loading metadata, mapping
        /// columns and applying paging. Any failure comes out wrapped in DY.
        /// </summary>
        private void BuildQueryExpression()
        {
            SqlSelectStatement sqlSelectStatement = (SqlSelectStatement)cgs.GetSelect();
            try
            {
                LoadTableColumns(sqlSelectStatement);
                MapColumns(sqlSelectStatement, tableColumns);
                ApplyPaging();
                cgv.bt(IHN.Ak, MzM.U(sqlSelectStatement, tableColumns));
                cgv.bt(IHN.Ac, MzM.V(sqlSelectStatement, tableColumns));
                cgv.bt(IHN.AQ, MzM.N(sqlSelectStatement, tableColumns));
            }
            catch (Exception ex)
            {
                throw new DY("", MqD.w(ex), ex);
            }
        }

        /// <summary>
        /// Rebuilds view XML from a columnset. MLN.R fills three clause lists and returns a value
        /// that MLN.E formats. The text from MLN.B comes first, followed by MLN.a's and MLN.E's
        /// text when AC.OJ does not hold for them, all inside a fetch/entity wrapper named by the
        /// return type code.
        /// </summary>
        private string BuildViewFetchXml(string columnSet, string entityName)
        {
            MsC whereClauses = new MsC();
            MsC expressionClauses = new MsC();
            MsC relationshipClauses = new MsC();
            string result = MLN.R(columnSet, whereClauses, expressionClauses, relationshipClauses);
            MCx builder = new MCx();
            string value = MLN.B(whereClauses);
            string value2 = MLN.a(expressionClauses, relationshipClauses);
            string value3 = MLN.E(result);
            builder.kC(value);
            if (!AC.OJ(value2))
            {
                builder.kC(value2);
            }

            if (!AC.OJ(value3))
            {
                builder.kC(value3);
            }

            return string.Format("<fetch version=\"1.0\" output-format=\"xml-platform\" mapping=\"logical\" distinct=\"false\">\r\n<entity name=\"{0}\">\r\n{1}</entity>\r\n</fetch>\r\n", entityName, builder.ToString());
        }

        /// <summary>
        /// The content argument does not affect the result; the first computed value is cached in
        /// maxDateValue and returned for every later call.
        /// </summary>
        private static string GetMaxDateValue(string content)
        {
            if (maxDateValue == null)
            {
                maxDateValue = DC.S("", false).Jk("");
            }

            return maxDateValue;
        }

        /// <summary>
        /// Loads metadata through cgt.P for each FROM table and each join table not yet cached,
        /// keyed by lowercased name, so a table named twice is loaded once.
        /// </summary>
        private void LoadTableColumns(SqlSelectStatement statement)
        {
            SqlCollection<SqlTable> tables = statement.GetTables();
            bH tableInfo;
            for (int i = 0; i < tables.Size(); i++)
            {
                string name = tables.Get(i).GetName();
                bool flag = tableColumns.ContainsKey(name.ToLower());
                if (!flag)
                {
                    tableInfo = cgt.P(null, null, name);
                    tableColumns.d(name.ToLower(), tableInfo);
                }
            }

            SqlCollection<SqlJoin> joins = statement.GetJoins();
            for (int j = 0; j < joins.Size(); j++)
            {
                string tableName = joins.Get(j).GetTableName();
                bool flag = !tableColumns.ContainsKey(tableName.ToLower());
                if (!flag)
                {
                    continue;
                }

                tableInfo = cgt.P(null, null, tableName);
                tableColumns.d(tableName.ToLower(), tableInfo);
            }
        }
    }
}
