/*
 * Prepares request parameters for Eloqua table operations from the language service's
 * "_connection" and "_query" objects and from column metadata fetched through the service. The
 * service field must be set before any method runs, and LoadColumns must run before AddFieldValues
 * because it fills columnIndexes and columns. Query setup either copies precomputed values from
 * "_query" (ApplyQueryParameters) or parses a raw SQL string itself (ParseQuery); both narrow the
 * columns through AddSelectedFields. ShouldUseBulkApi chooses between the bulk and standard paths
 * and records the choice in the parameters.
 */
using System;

namespace duo150U { 
    internal class EloquaTableHelper	{
        protected internal dh service = null;
        /// <summary>
        /// Maps each writable column's chosen name to its position in columns; LoadColumns is the
        /// only method that fills either.
        /// </summary>
        protected internal Xo columnIndexes = new Xo();
        protected internal XQ columns = new XQ();

        /// <summary>
        /// For each known column whose name has a value in values (tM.eV false), writes a
        /// fieldname#, fieldtype# and fieldvalue# triple back into the same values object. The name
        /// prefers internalcolumnname, and the type prefers SystemDataType over datatype. Datetime
        /// values become Unix seconds first, so 1970-01-01T00:01:40 becomes "100".
        /// </summary>
        protected internal void AddFieldValues(oM values) { 
            XR names = columnIndexes.C();
            while (names.om())
            { 
                string name = (string) names.ov();
                string value = values.op(name);
                if (!tM.eV(value))
                { 
                    int index = (int) columnIndexes.M(name);
                    oM column = (oM) columns.P(index);
                    string fieldName = column.op("internalcolumnname");
                    if (tM.eV(fieldName))
                    { 
                        fieldName = column.op("columnname");
                    }
                    values.oW("fieldname#", fieldName);
                    string dataType = column.op("SystemDataType");
                    if (dataType == null)
                    { 
                        dataType = column.op("datatype");
                    }
                    if (!tM.eV(dataType) && dataType.Equals("datetime"))
                    { 
                        value = ToUnixSeconds(value).ToString();
                    }
                    values.oW("fieldtype#", dataType);
                    values.oW("fieldvalue#", value);
                }
            }
        }
        /// <summary>
        /// Skips read-only columns and any column named "target" or "id" in any letter case, so
        /// those never get field values. The key is internalcolumnname when
        /// IhU.E.K("UseInternalName") holds, falling back to columnname. columns.s() is read before
        /// Add, so the stored index is taken before the column is appended.
        /// </summary>
        protected internal void LoadColumns() { 
            oM[] columnList = GetColumns(service.pv("elementName"));
            if (columnList != null)
            { 
                for (int index = 0; index < columnList.Length; index++)
                { 
                    oM column = columnList[index];
                    bool isReadOnly = tM.oS(column.op("isreadonly"), false);
                    if (isReadOnly || (column.op("columnname").ToLower().Equals("target") || column.op("columnname").ToLower().Equals("id")))
                    { 
                        continue;
                    }
                    string name = null;
                    if (IhU.E.K("UseInternalName"))
                    { 
                        name = column.op("internalcolumnname");
                    }
                    if (tM.eV(name))
                    { 
                        name = column.op("columnname");
                    }
                    columnIndexes.M(name, columns.s());
                    columns.Add(column);
                }
            }
        }
        /// <summary>
        /// Delegates to EloquaConnectionSetup.Apply with this helper's service.
        /// </summary>
        protected internal   void Authenticate(oM parameters) { 
            EloquaConnectionSetup.Apply(service, parameters);
        }
        /// <summary>
        /// Takes the id of the first returned row whose tableName matches via Fg.L. It throws when
        /// no row matches, or when the match's id is one for which tM.eV returns true.
        /// </summary>
        protected internal void ResolveTableId(string tableName, oM parameters) { 
            lv languageService = (lv) service.pe("language.service");
            oM connectionSettings = languageService.pX("_connection");
            oM request = service.oq();
            request.oW("connectionobject", connectionSettings.op("connectionobject"));
            request.oW("tableName", tableName);
            oM[] tables = ((ds) service).pr(new INP(), request);
            string tableId = null;
            for (int index = 0; index < tables.Length; index++)
            { 
                oM table = tables[index];
                string name = table.op("tableName");
                string id = table.op("id");
                if (Fg.L(tableName, name))
                { 
                    tableId = id;
                    break;
                }
            }
            if (tM.eV(tableId))
            { 
                throw IIz.J("ListColumns", "The schema for the table {0} could not be loaded.", new object[]{ tableName });
            }
            parameters.oW("tableId", tableId);
        }
        /// <summary>
        /// Copies criteria, order, limit, offset and export token from "_query" when present. Bulk
        /// mode reads "BulkCriteria" and standard mode reads "Criteria", the two criteria keys
        /// EloquaCriteriaFormatter answers.
        /// </summary>
        protected internal   void ApplyQueryParameters(oM parameters, bool useBulkApi) { 
            lv languageService = (lv) service.pe("language.service");
            oM query = languageService.pX("_query");
            if (query != null)
            { 
                string criteria;
                if (useBulkApi)
                { 
                    criteria = query.op("BulkCriteria");
                } else {
                    criteria = query.op("Criteria");
                }
                if (!tM.eV(criteria))
                { 
                    parameters.oW("criteria", criteria);
                }
                string orderBy = query.op("EloquaOrderBy");
                if (!tM.eV(orderBy))
                { 
                    parameters.oW("orderBy", orderBy);
                }
                string limit = query.op("limit");
                if (!tM.eV(limit))
                { 
                    parameters.oW("limit", limit);
                }
                string offset = query.op("offset");
                if (!tM.eV(offset))
                { 
                    parameters.oW("offset", offset);
                }
                string exportToken = query.op("exportToken");
                if (!tM.eV(exportToken))
                { 
                    parameters.oW("exportToken", exportToken);
                }
            }
            if (useBulkApi)
            { 
                oM connectionSettings = languageService.pX("_connection");
                oM request = service.oq();
                request.oW("connectionobject", connectionSettings.op("connectionobject"));
                request.oW("query:table", parameters.op("elementName"));
                oM[] columnList = ((ds) service).pr(new INY(), request);
                // The query's fields text, such as "Email;FirstName", becomes keys "email" and
                // "firstname" mapped to the original names; no fields text selects everything
                // through the "*" key. Column metadata is fetched again here for the "elementName"
                // parameter.
                string fields = query.op("fields");
                XA<string, string> selected = new XA<string, string>();
                if (tM.eV(fields))
                { 
                    selected.F("*", "*");
                } else {
                    string[] names = tM.Xj(fields, ";");
                    for (int index = 0; index < names.Length; index++)
                    { 
                        selected.F(names[index].ToLower(), names[index]);
                    }
                }
                this.AddSelectedFields(parameters, selected, columnList);
            } else {
                // Standard mode adds only the datetime column list from "_query", which is null
                // when there is no query object.
                string dateTimeColumns = GetDateTimeColumns();
                parameters.oW("dateTimeColumns", dateTimeColumns);
            }
        }
        /// <summary>
        /// Adds fieldname#, fieldstatement# and columnname# for each column that has all three of
        /// columnname, internalcolumnname and statement and is selected. Matching ignores case only
        /// because callers store lower-cased keys: "*" selects all, otherwise the lower-cased
        /// columnname must be a key. A null columnList adds nothing.
        /// </summary>
        protected internal void AddSelectedFields(oM parameters, XA<string, string> selected, oM[] columnList) { 
            if (columnList != null)
            { 
                for (int index = 0; index < columnList.Length; index++)
                { 
                    oM column = columnList[index];
                    string columnName = column.op("columnname");
                    string internalName = column.op("internalcolumnname");
                    string statement = column.op("statement");
                    if (tM.eV(columnName) || (tM.eV(internalName) || tM.eV(statement)))
                    { 
                        continue;
                    }
                    if (!selected.ContainsKey("*") && !selected.ContainsKey(columnName.ToLower()))
                    { 
                        continue;
                    }
                    parameters.oW("fieldname#", internalName);
                    parameters.oW("fieldstatement#", statement);
                    parameters.oW("columnname#", columnName);
                }
            }
        }
        /// <summary>
        /// Requests column metadata for tableName with the connection object from "_connection" and
        /// returns pr's result as given.
        /// </summary>
        protected internal oM[] GetColumns(string tableName) { 
            lv languageService = (lv) service.pe("language.service");
            oM connectionSettings = languageService.pX("_connection");
            oM request = service.oq();
            request.oW("connectionobject", connectionSettings.op("connectionobject"));
            request.oW("query:table", tableName);
            oM[] columnList = ((ds) service).pr(new INY(), request);
            return columnList;
        }
        /// <summary>
        /// Parses the SQL in "query" and stores select.i as both tableName and elementName, then
        /// the selected fields and bulk-syntax criteria built without a parameter list. The
        /// empty-query check sits outside the try, so it keeps its own message. Anything thrown
        /// inside, including unsupported operators from AppendCriteria, is rethrown as a "Failed to
        /// parse query" error carrying Nv.H of the original.
        /// </summary>
        protected internal   void ParseQuery(oM parameters) { 
            string queryText = parameters.op("query");
            if (tM.eV(queryText))
            { 
                throw IIz.J("ParseQuery", "Failed to parse query: '{0}'", new object[]{ "The input Query is null or empty" });
            }
            try {
                sR statement = sR.D(queryText);
                if (statement != null)
                { 
                    hb select = statement.adg;
                    string tableName = select.i;
                    parameters.oW("tableName", tableName);
                    parameters.oW("elementName", tableName);
                    Xk<hX> fields = select.ack;
                    oM[] columnList = GetColumns(tableName);
                    XA<string, string> selected = new XA<string, string>();
                    for (int index = 0; index < fields.u(); index++)
                    { 
                        string name = fields.D(index).i;
                        selected.F(name.ToLower(), name);
                    }
                    this.AddSelectedFields(parameters, selected, columnList);
                    if (select.n != null)
                    { 
                        Fe criteria = new Fe();
                        // AppendCriteria takes an Xk of metadata, so the array is copied into one.
                        Xk<oM> columnMetadata = new Xk<oM>();
                        for (int index = 0; index < columnList.Length; index++)
                        { 
                            columnMetadata.Add(columnList[index]);
                        }
                        EloquaCriteriaFormatter.AppendCriteria(select.n, criteria, null, columnMetadata, select.ack, true);
                        string text = criteria.ToString();
                        // Same outer-parenthesis trimming as EloquaCriteriaFormatter.n uses for
                        // its criteria keys.
                        if (text.Length > 2)
                        { 
                            text = Fg.O(text, 1, text.Length - 1);
                        }
                        parameters.oW("criteria", text);
                    }
                }
            }
            catch (System.Exception ex) {
                throw IIz.J("Query", "Failed to parse query: '{0}'", new object[]{ Nv.H(ex) });
            }
        }
        protected internal string GetDateTimeColumns() { 
            lv languageService = (lv) service.pe("language.service");
            oM query = languageService.pX("_query");
            string result;
            if (query != null)
            { 
                result = query.op("dateTimeColumns");
            } else {
                result = null;
            }
            return result;
        }
        /// <summary>
        /// "false" and "true" force the choice. "auto" turns on bulk for tables starting
        /// "Activity_" only when the service has no contactId, and for tables starting "Custom_" or
        /// named Account or Contact. Any other setting, including none, means standard. Example:
        /// "auto", "Activity_EmailOpen" and a set contactId give false. The result is also stored
        /// as "useBulkApi".
        /// </summary>
        protected internal bool ShouldUseBulkApi(oM parameters, string tableName) { 
            bool useBulkApi = false;
            string setting = parameters.op("UseBulkApi");
            if (NY.oK(setting, "false"))
            { 
                useBulkApi = false;
            } else if (NY.oK(setting, "true"))
            { 
                useBulkApi = true;
            } else if (NY.oK(setting, "auto"))
            { 
                if (tableName.StartsWith("Activity_") && tM.eV(service.pv("contactId")))
                { 
                    useBulkApi = true;
                }
                if (tableName.StartsWith("Custom_") || Fg.L(tableName, "Account") || Fg.L(tableName, "Contact"))
                { 
                    useBulkApi = true;
                }
            }
            if (useBulkApi)
            { 
                parameters.oW("useBulkApi", "true");
            } else {
                parameters.oW("useBulkApi", "false");
            }
            bool result = useBulkApi;
            return result;
        }
        /// <summary>
        /// Subtracts 621355968000000000, the .NET tick count at 1970-01-01 UTC, and divides by
        /// 10,000,000 ticks per second, which gives seconds when tg.g(value).L() yields ticks.
        /// Integer division drops fractions toward zero, so 1.9 seconds past the epoch gives 1.
        /// </summary>
        public static long ToUnixSeconds(string value) { 
            long ticks = tg.g(value).L();
            long seconds = (ticks - 621355968000000000L) / 10000000L;
            return seconds;
        }
        /// <summary>
        /// "date" maps to datetime, "number" to int and "numeric" to double; text, largeText,
        /// unknown and empty types all map to "string".
        /// </summary>
        protected internal string MapDataType(string dataType) { 
            string result;
            if (!tM.eV(dataType))
            { 
                if (Fg.L(dataType, "text"))
                { 
                    result = "string";
                } else if (Fg.L(dataType, "date"))
                { 
                    result = "datetime";
                } else if (Fg.L(dataType, "number"))
                { 
                    result = "int";
                } else if (Fg.L(dataType, "numeric"))
                { 
                    result = "double";
                } else if (Fg.L(dataType, "largeText"))
                { 
                    result = "string";
                } else {
                    result = "string";
                }
            } else {
                result = "string";
            }
            return result;
        }
    }
}
