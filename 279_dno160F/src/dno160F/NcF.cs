/*
 * Generates an rsd schema file for a saved search by running the search once and sampling the rows
 * it returns. O maps SearchType to a search namespace and record type, formats a search request,
 * and runs it through Q with this instance as the receiver, so GR collects the rows in C. Each
 * row's netsuite: fields are split into standard columns and custom field list columns, and sample
 * values are passed to each column's et. Both groups are ordered by SortByName, and the file is
 * written with attr lines and a GET script that calls netsuiteadoExecuteSavedSearch.
 * ColumnDefinition carries each discovered column between these steps.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using EvdeFen.Sql;
using EvdeFen.Xients;

namespace dno160F
{
    internal class NcF : NcU, t, Ae
    {
        /// <summary>
        /// Returns the operation's metadata as an rsb:info block with five inputs, of which
        /// SavedSearch, SavedSearchId and SearchType are marked required, and three outputs:
        /// Result, SchemaFile and Columns.
        /// </summary>
        public string i()
        {
            NgF info = new NgF();
            info.VH("<rsb:info                     \tdesc='Creates the schema for the tables specified at location.'>");
            info.VH("<input name='SavedSearch'      desc='The name of the saved search. This will be the name of the resulting table.'  required='true'/>");
            info.VH("<input name='SavedSearchId'    desc='The internalid of the saved search.' required='true'/>");
            info.VH("<input name='SearchType'       desc='The type of search being used.' required='true' values='Account,AccountingPeriod,AppDefinition,AppPackage,AssemblyItem,Bin,Budget,CalendarEvent,Campaign,Classification,Contact,Customer,CustomerMessage,CustomRecord,Department,Employee,EntityGroup,File,Folder,GiftCertificate,GroupMember,InventoryNumber,Item,Issue,Job,Location,LotNumberedAssemblyItem,ManufacturingCostTemplate,ManufacturingOperationTask,ManufacturingRouting,Message,Nexus,Note,Opportunity,OtherNameCategory,Partner,PhoneCall,PriceLevel,PricingGroup,ProjectTask,PromotionCode,RevRecSchedule,RevRecTemplate,SalesRole,SerializedAssemblyItem,Solution,SiteCategory,Subsidiary,SupportCase,Task,TimeBill,Topic,Transaction,Vendor'/>");
            info.VH("<input name='SavedSearchDescription' desc='An optional description of the saved search.'/>");
            info.VH("<input name='ResultsToSample'  desc='An integer designating the number of results to sample.' default='50'/>");
            info.VH("<output name='Result' \t\t\t    desc='Returns Success or Failure.'/>");
            info.VH("<output name='SchemaFile' \t\t  desc='The generated schema file.'/>");
            info.VH("<output name='Columns' \t\t    desc='The number of columns found.'/>");
            info.VH("</rsb:info>");
            string result = info.ToString();
            return result;
        }

        /// <summary>
        /// R is set first because the saved search name and description are read back through R
        /// after the sampling loop, and the values named after the outputs in i() are written to R
        /// at the end.
        /// </summary>
        public void O(NNv input)
        {
            R = input;
            NhS parameters = input.me();
            hy.C(parameters, Nvw.R, Nvw.F);
            hy.a(input.mi(), parameters, false);
            // The connection is kept in bdb. Its Location property gives the folder for the
            // generated file, and NcU.I(bdb) gives the version string used in the messages
            // namespace and in the four fixed search namespaces below.
            bdb = (DX)input.me("connection");
            NcA.s(input, parameters, bdb);
            string location = bdb.GetConnectionProperty("Location");
            // A Location is required because the schema file path is built from it further down;
            // the thrown message states this.
            if (hy.ua(location))
            {
                throw Nvo.v("CreateSavedSearchSchema", "The Location connection string property must be set. The Location is the folder where schema files are created and it must be specified to define new schemas.", new object[0]);
            }
            string version = NcU.I(bdb);
            // year stays 2013 unless the version has at least four characters, in which case it
            // comes from hy.uL on NgU.k(version, 0, 4). It only decides which suffix marks custom
            // field lists in the loop below.
            int year = 2013;
            if (version.Length >= 4)
            {
                year = hy.uL(NgU.k(version, 0, 4));
            }
            // When hy.ua does not flag the pagestosample input, its value is stored in parameters
            // under pagesize.
            if (!hy.ua(input.xn("pagestosample")))
            {
                parameters.cF("pagesize", input.xn("pagestosample"));
            }
            string namespaceUri = "";
            string searchType = input.xn("SearchType");
            string savedSearchAttribute = "";
            string searchName = "";
            // Four search types get a fixed namespace and search record type built from the
            // version; any other type takes both from the other:namespaceuri and other:searchname
            // extra info of the table metadata gh.d returns for that type. Example: SearchType
            // Item with version V gives ItemSearchAdvanced in
            // urn:accounting_V.lists.webservices.netsuite.com.
            if (searchType.Equals("GroupMember"))
            {
                namespaceUri = "urn:common_" + version + ".platform.webservices.netsuite.com";
                searchName = "GroupMemberSearchBasic";
            }
            else if (searchType.Equals("Item"))
            {
                namespaceUri = "urn:accounting_" + version + ".lists.webservices.netsuite.com";
                searchName = "ItemSearchAdvanced";
            }
            else if (searchType.Equals("Transaction"))
            {
                namespaceUri = "urn:sales_" + version + ".transactions.webservices.netsuite.com";
                searchName = "TransactionSearchAdvanced";
            }
            else if (searchType.Equals("CustomRecord"))
            {
                namespaceUri = "urn:customization_" + version + ".setup.webservices.netsuite.com";
                searchName = "CustomRecordSearchAdvanced";
            }
            else
            {
                TableInfo table = gh.d(bdb, null, null, searchType, true, true);
                namespaceUri = table.GetExtraInfo("other:namespaceuri");
                searchName = table.GetExtraInfo("other:searchname");
            }
            // The search id and page index 0 go into parameters before the search runs. C is
            // cleared so that only rows from this run are sampled.
            parameters.cF("searchid", input.xn("SavedSearchId"));
            parameters.cF("pageindex", "0");
            C.Clear();
            // The savedSearchId attribute is added only when hy.ua does not flag the id; otherwise
            // placeholder {3} stays empty and searchRecord carries no saved search reference.
            if (!hy.ua(input.xn("savedsearchid")))
            {
                savedSearchAttribute = " platformSearch:savedSearchId=\"" + hy.Op(input.xn("savedsearchid")) + "\"";
            }
            // Placeholders: {0} is the version in the messages namespace, {1} the search namespace
            // bound to the platformSearch prefix, {2} the search record type used as xsi:type, and
            // {3} the optional savedSearchId attribute, which includes its own leading space.
            string query = "<search xmlns=\"urn:messages_{0}.platform.webservices.netsuite.com\">\r\n  <searchRecord xmlns:platformSearch=\"{1}\" xsi:type=\"platformSearch:{2}\"{3}>\r\n  </searchRecord>\r\n</search>";
            object[] formatArgs = new object[]
            {
                version,
                namespaceUri,
                searchName,
                savedSearchAttribute
            };
            query = string.Format(query, formatArgs);
            parameters.cF("query", query);
            parameters.cF("isjoin", "true");
            // Q runs an Nvk operation with these parameters and this instance as the receiver; GR
            // appends each row it is given to C, which the loop below walks.
            Q(new Nvk(), input, parameters, this);
            // standardColumns and customColumns are keyed by column name. seenNames is shared by
            // both passes, so a name met in an earlier row makes later rows reuse the stored
            // definition instead of creating a new one.
            Lt<string, NcF.ColumnDefinition> standardColumns = new Lt<string, NcF.ColumnDefinition>();
            NdlNames seen = null;
            NDL<string> seenNames = new NDL<string>();
            Lt<string, NcF.ColumnDefinition> customColumns = new Lt<string, NcF.ColumnDefinition>();
            for (int rowIndex = 0; rowIndex < C.k(); rowIndex++)
            {
                NDL<string> standardFields = new NDL<string>();
                NhS row = C.g(rowIndex);
                string[] fieldNames = row.mp("netsuite:*");
                // The custom list key is the suffix customfieldlist_customfield_internalid, or
                // customfieldlist_customfield_scriptid when year is greater than 2013.
                string customFieldKey = "customfieldlist_customfield_internalid";
                if (year > 2013)
                {
                    customFieldKey = "customfieldlist_customfield_scriptid";
                }
                NDL<string> customFieldLists = new NDL<string>();
                for (int j = 0; j < fieldNames.Length; j++)
                {
                    // A name goes to standardFields when it contains no customfieldlist, is not
                    // already listed and does not end in platformcommon. Otherwise it is kept as a
                    // custom list only if it ends with the chosen key, so every other
                    // customfieldlist or platformcommon field is dropped.
                    if (!(fieldNames[j].Contains("customfieldlist") || standardFields.Contains(fieldNames[j]) || fieldNames[j].EndsWith("platformcommon")))
                    {
                        standardFields.Add(fieldNames[j]);
                    }
                    else if (fieldNames[j].EndsWith(customFieldKey))
                    {
                        customFieldLists.Add(fieldNames[j]);
                    }
                }
                for (int j = 0; j < standardFields.k(); j++)
                {
                    NcF.ColumnDefinition column = new NcF.ColumnDefinition();
                    // Substring(9) removes the nine characters of the netsuite: prefix, and the
                    // prefix is added back whenever the row is read.
                    column.Name = standardFields.g(j).Substring(9);
                    // Only names for which row.mS gives at most 1 become standard columns. The
                    // _searchvalue part is then removed, so netsuite:email_searchvalue gives the
                    // column email.
                    if (row.mS("netsuite:" + column.Name) <= 1)
                    {
                        string value = row.mF("netsuite:" + column.Name);
                        column.Name = column.Name.Replace("_searchvalue", "");
                        // A name already seen reuses the stored definition, so later rows keep
                        // adding to the earlier column. A new name gets a description and an et
                        // set with the shared date pattern.
                        if (seenNames.Contains(column.Name))
                        {
                            column = standardColumns.E(column.Name);
                        }
                        else
                        {
                            seenNames.Add(column.Name);
                            column.Description = "The SavedSearch column " + column.Name + ".";
                            column.Column = new et(column.Name, true, false, false, true, true, true);
                            column.Column.C(new string[] { "yyyy-MM-dd'T'HH:mm:ss.fffzzz" });
                        }
                        // The sample value is passed to v unless the column type is already
                        // string, so a column that has reached string is given no further samples
                        // here.
                        if (!column.Column.E().Equals("string"))
                        {
                            column.Column.v(value);
                        }
                        // Storing under the stripped name replaces any earlier entry, so each name
                        // keeps a single definition.
                        standardColumns.E(column.Name, column);
                    }
                }
                // For each custom list, prefix is the text NgU.k returns before customfieldlist,
                // and baseName is NgU.E(prefix, 9). Each entry j of the list yields a column named
                // baseName plus the id row.cB returns at j.
                foreach (string listField in customFieldLists)
                {
                    string prefix = NgU.k(listField, 0, listField.IndexOf("customfieldlist"));
                    string baseName = NgU.E(prefix, 9);
                    // fieldPrefix addresses the searchvalue, searchvalue_type,
                    // searchvalue_internalid and customlabel fields of the same list, which are
                    // all read at the same index j as the id.
                    string fieldPrefix = prefix + "customfieldlist_customfield_";
                    for (int j = 0; j < row.mS(listField); j++)
                    {
                        string fieldId = row.cB(listField, j);
                        NcF.ColumnDefinition column = new NcF.ColumnDefinition();
                        // A new id creates a custom column. A seen id looks in customColumns first
                        // by name and then by name plus _internalId, because an earlier row may
                        // have stored it under that suffix.
                        if (!seenNames.Contains(baseName + fieldId))
                        {
                            seenNames.Add(baseName + fieldId);
                            column.IsCustom = true;
                            column.Name = baseName + fieldId;
                            column.Column = new et(column.Name, true, false, false, true, true, true);
                            column.Column.C(new string[] { "yyyy-MM-dd'T'HH:mm:ss.fffzzz" });
                        }
                        else
                        {
                            column = customColumns.E(baseName + fieldId);
                            if (column == null)
                            {
                                column = customColumns.E(baseName + fieldId + "_internalId");
                            }
                        }
                        string value = "";
                        // GetColumnType maps the ref type read at j; it gives unknown when hy.ua
                        // flags that entry.
                        string fieldType = this.GetColumnType(row.cB(fieldPrefix + "searchvalue_type", j));
                        // When an internal id is present at j, the column is replaced by one named
                        // with _internalId unless it already ends that way, and the id becomes the
                        // value. If a custom label is also present at j, a companion customlabel
                        // column sharing the same et is stored.
                        if (!(row.mS(fieldPrefix + "searchvalue_internalid") <= j || hy.ua(row.cB(fieldPrefix + "searchvalue_internalid", j))))
                        {
                            if (!column.Name.EndsWith("_internalId"))
                            {
                                column = new NcF.ColumnDefinition();
                                column.IsCustom = true;
                                column.Name = baseName + fieldId + "_internalId";
                                column.Column = new et(column.Name, true, false, false, true, true, true);
                                column.Column.C(new string[] { "yyyy-MM-dd'T'HH:mm:ss.fffzzz" });
                            }
                            value = row.cB(fieldPrefix + "searchvalue_internalid", j);
                            if (!(row.mS(fieldPrefix + "customlabel") <= j || hy.ua(row.cB(fieldPrefix + "customlabel", j))))
                            {
                                // CreateDerivedColumn names the companion from the part of the id
                                // column's name before its last underscore, followed by
                                // _customlabel.
                                NcF.ColumnDefinition labelColumn = this.CreateDerivedColumn(column, "customlabel");
                                customColumns.E(labelColumn.Name, labelColumn);
                            }
                        }
                        else if (!(row.mS(fieldPrefix + "searchvalue") <= j || hy.ua(row.cB(fieldPrefix + "searchvalue", j))))
                        {
                            // Without an internal id, a searchvalue at j supplies the value. A
                            // known ref type is set directly through u; with unknown, the sample
                            // goes to v unless the type is already string.
                            value = row.cB(fieldPrefix + "searchvalue", j);
                            if (!fieldType.Equals("unknown"))
                            {
                                column.Column.u(fieldType);
                            }
                            else if (!column.Column.E().Equals("string"))
                            {
                                column.Column.v(value);
                            }
                        }
                        // The column is stored under its final name, which may end in _internalId.
                        // The description is assigned afterwards, and because ColumnDefinition is
                        // a class, the stored entry is the same object and still receives it.
                        customColumns.E(column.Name, column);
                        column.Description = "The CustomField column " + column.Name + ".";
                    }
                }
            }
            // The two groups are sorted separately, so the schema lists all standard columns in
            // name order before all custom ones.
            NDL<NcF.ColumnDefinition> sortedStandardColumns = this.SortByName(standardColumns);
            NDL<NcF.ColumnDefinition> sortedCustomColumns = this.SortByName(customColumns);
            string savedSearchName = this.R.xn("SavedSearch");
            string description = this.R.xn("SavedSearchDescription");
            // A null or empty description falls back to "The SavedSearch" followed by the saved
            // search name.
            if (description == null || description.Equals(""))
            {
                description = "The SavedSearch " + savedSearchName + ".";
            }
            // Location gets NDo.v() appended when it does not already end with it, and then the
            // file name is appended to form the path reported as schemafile.
            if (!location.EndsWith(NDo.v()))
            {
                location += NDo.v();
            }
            // The table name is hy.uZ of the saved search name; when it starts with an underscore,
            // NgU.E(tableName, 1) is used instead. It names both the rsd file and the rsb:info
            // title.
            string tableName = hy.uZ(savedSearchName);
            if (tableName.IndexOf('_') == 0)
            {
                tableName = NgU.E(tableName, 1);
            }
            string fileName = tableName + ".rsd";
            location += fileName;
            NgF schema = new NgF();
            schema.VH("");
            schema.VH(string.Concat(new string[]
            {
                "  <rsb:info title=\"",
                tableName,
                "\" description=\"",
                description,
                "\">\r\n\r\n"
            }));
            // A column whose type is still unknown after sampling is written as string. IsCustom
            // goes through string.Concat, so it prints as True or False.
            for (int j = 0; j < sortedStandardColumns.k(); j++)
            {
                NcF.ColumnDefinition column = sortedStandardColumns.g(j);
                if (column.Column.E().Equals("unknown"))
                {
                    column.Column.u("string");
                }
                schema.VH(string.Concat(new object[]
                {
                    "    <attr name='",
                    column.Name,
                    "' xs:type='",
                    column.Column.E(),
                    "' description='",
                    column.Description,
                    "' other:iscustom='",
                    column.IsCustom,
                    "'  readonly='true'/>\r\n"
                }));
            }
            for (int j = 0; j < sortedCustomColumns.k(); j++)
            {
                NcF.ColumnDefinition column = sortedCustomColumns.g(j);
                if (column.Column.E().Equals("unknown"))
                {
                    column.Column.u("string");
                }
                schema.VH(string.Concat(new object[]
                {
                    "    <attr name='",
                    column.Name,
                    "' xs:type='",
                    column.Column.E(),
                    "' description='",
                    column.Description,
                    "' other:iscustom='",
                    column.IsCustom,
                    "'  readonly='true'/>\r\n"
                }));
            }
            // rows@next is declared as an input for paging. The script then sets the saved search
            // id, the search type and isjoin, and calls netsuiteadoExecuteSavedSearch with
            // rsb:push inside the call.
            schema.VH("    <input name='rows@next' xs:type='string' description='This is a system column used to page through the results in NetSuite.'/>\r\n");
            schema.VH("  </rsb:info>\r\n\r\n\r\n\r\n");
            schema.VH("<rsb:script method='GET'>\r\n");
            schema.VH("  <rsb:set attr='savedsearchid' value='" + input.xn("SavedSearchId") + "'/>\r\n");
            schema.VH("  <rsb:set attr='searchtype' value='" + searchType + "'/>\r\n");
            schema.VH("  <rsb:set attr='isjoin' value='true'/>\r\n");
            schema.VH("  <rsb:call op='netsuiteadoExecuteSavedSearch'>\r\n");
            schema.VH("    <rsb:push/>\r\n");
            schema.VH("  </rsb:call>\r\n");
            schema.VH("\r\n</rsb:script>\r\n\r\n\r\n");
            schema.VH("</rsb:script>");
            // hy.t receives the schema text and the bare file name, while the schemafile output
            // reports the full path built from Location.
            hy.t(this.R, schema.ToString(), fileName, false);
            this.R.eL("result", "success");
            this.R.eL("schemafile", location);
            // The columns output is taken from standardColumns.b().
            this.R.eL("columns", "" + standardColumns.b());
            this.R.eq("Schema: " + savedSearchName + ".rsd", "The schema " + location + " was created.");
        }

        /// <summary>
        /// Builds a name-ordered list by insertion: each key yielded by keys.ma while keys.mZ holds
        /// is inserted before the first entry whose Name it precedes by string.CompareTo, or
        /// appended if there is none. Example: keys c, a, b give [c], then [a, c], then [a, b, c].
        /// </summary>
        private NDL<NcF.ColumnDefinition> SortByName(Lt<string, NcF.ColumnDefinition> columns)
        {
            NDL<NcF.ColumnDefinition> sorted = new NDL<NcF.ColumnDefinition>();
            NDt keys = columns.u();
            while (keys.mZ())
            {
                string key = (string)keys.ma();
                bool inserted = false;
                for (int i = 0; i < sorted.k(); i++)
                {
                    string name = sorted.g(i).Name;
                    if (key.CompareTo(name) < 0)
                    {
                        sorted.b(columns.E(key), i);
                        inserted = true;
                        break;
                    }
                }
                if (!inserted)
                {
                    sorted.Add(columns.E(key));
                }
            }
            return sorted;
        }

        /// <summary>
        /// Appends each row it is given to C, which O clears before the search and reads after it.
        /// </summary>
        public void GR(NhS item)
        {
            C.Add(item);
        }

        /// <summary>
        /// Maps custom field ref type names to column types. BooleanCustomFieldRef gives boolean,
        /// DateCustomFieldRef datetime, DoubleCustomFieldRef double and LongCustomFieldRef integer;
        /// any other name gives string. An input flagged by hy.ua gives unknown, which O treats as
        /// having no type.
        /// </summary>
        private string GetColumnType(string fieldType)
        {
            string type = "unknown";
            if (hy.ua(fieldType))
            {
                return type;
            }
            if (fieldType.Equals("BooleanCustomFieldRef"))
            {
                type = "boolean";
            }
            else if (fieldType.Equals("DateCustomFieldRef"))
            {
                type = "datetime";
            }
            else if (fieldType.Equals("DoubleCustomFieldRef"))
            {
                type = "double";
            }
            else if (fieldType.Equals("LongCustomFieldRef"))
            {
                type = "integer";
            }
            else
            {
                type = "string";
            }
            return type;
        }

        /// <summary>
        /// The new column shares source's et instance, so a type change through either one shows in
        /// both. Its name is the part before source's last underscore plus _ and the suffix, and
        /// source's description is set here as well.
        /// </summary>
        private NcF.ColumnDefinition CreateDerivedColumn(NcF.ColumnDefinition source, string suffix)
        {
            NcF.ColumnDefinition column = new NcF.ColumnDefinition();
            string name = source.Name;
            column.IsCustom = source.IsCustom;
            column.Marked = source.Marked;
            column.Column = source.Column;
            column.Name = NgU.k(name, 0, name.LastIndexOf("_")) + "_" + suffix;
            source.Description = "The CustomField column " + source.Name + ".";
            return column;
        }

        /// <summary>
        /// One discovered column: its name, its description, the IsCustom flag printed in the
        /// schema, Marked, and the et that holds its type.
        /// </summary>
        internal sealed class ColumnDefinition
        {
            public string Name;

            public string Description;

            public bool Marked = false;

            public bool IsCustom = false;

            public et Column = null;
        }
    }
}
