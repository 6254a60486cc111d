/*
 * Shared base for operations that run a parsed statement over a connection. Initialize must be
 * called first: it takes the query, connection and parameters from a context, fills a Settings row
 * from connection properties, rejects conflicting name options and loads session details. It also
 * assigns Context, Connection, Settings and Service, which every other instance member reads.
 * EnsureSession and LoadOAuthSessionInfo request session values and store them on both Settings
 * and the connection. The other helpers map type names, convert option values between labels and
 * stored values, build LastResultInfo rows, and take apart or rebuild fetch, column-set and filter
 * XML.
 */
using System;
using EvdeFen.Sql;

namespace rms220i
{
    internal class CrmOperationBase
    {
        public static string HashSeparator = "#";
        public static string PipeSeparator = "|";
        /// <summary>
        /// Cast from the context entry "query" in Initialize and null before then.
        /// </summary>
        protected internal SqlParser Query;
        /// <summary>
        /// Cast from the context entry "connection" in Initialize. Each instance helper reads
        /// properties through it, so none of them can run before Initialize.
        /// </summary>
        protected internal Cj Connection;
        protected internal QueryParameterCollection Parameters;
        /// <summary>
        /// Set in Initialize from Itp.g(Connection). When it equals MLv.fK, IHN.mh is also passed
        /// to Settings under IHN.Vm.
        /// </summary>
        protected internal MLv DeploymentType;
        /// <summary>
        /// True when the InternetFacingDeployment flag is true. Otherwise it holds the result of
        /// Itp.Q(Connection), so either source can turn it on.
        /// </summary>
        protected internal bool InternetFacing;
        /// <summary>
        /// Taken from the same connection property that Initialize passes to Settings under IHN.A,
        /// through AC.tt with true as the second argument.
        /// </summary>
        protected internal bool OptionEnabled;
        /// <summary>
        /// Read once in Initialize and compared with OAuth only by HandleException. EnsureSession
        /// and LoadOAuthSessionInfo read the authscheme property again each time they run.
        /// </summary>
        protected internal string AuthScheme;
        /// <summary>
        /// Rebuilt on every Initialize call from Connection and MetadataCache, so instances that
        /// share a MetadataCache each get their own Mzt over it.
        /// </summary>
        protected internal Mzt Metadata;

        /// <summary>
        /// The order of steps matters. Settings must come from context.tr() before any value is
        /// passed to it. Service must exist before its rC() result goes under IHN.Q.
        /// LoadOAuthSessionInfo must come after Settings, Service and Context are set, because it
        /// can send requests through all three. The closing IAF.c call gets Settings only after
        /// OAuthVersion has been added.
        /// </summary>
        protected internal void Initialize(MxH context)
        {
            Context = context;
            Query = (SqlParser)context.tt("query");
            Connection = (Cj)context.tt("connection");
            Parameters = (QueryParameterCollection)context.tt("parameters");
            LogFile = Connection.GetConnectionProperty("logfile");
            Service = Itp.B(Connection);
            Settings = context.tr();
            if (!AC.OJ(Context.th("iterator@key")))
            {
                Settings.bt("iterator@key", Context.th("iterator@key"));
            }
            Settings.bt(IHN.Q, Service.rC());
            Settings.bt(IHN.A, Connection.GetConnectionProperty(IHN.A));
            Settings.bt(IHN.l, Connection.GetConnectionProperty(IHN.l));
            Settings.bt(IHN.h, Connection.GetConnectionProperty(IHN.h));
            DeploymentType = Itp.g(Connection);
            if (DeploymentType == MLv.fK)
            {
                Settings.bt(IHN.Vm, IHN.mh);
            }
            InternetFacing = Connection.Jv("InternetFacingDeployment", false);
            if (!InternetFacing)
            {
                InternetFacing = Itp.Q(Connection);
            }
            // A MetadataCache set before Initialize, or left from an earlier call, is kept. Only a
            // null one is replaced, while Metadata is rebuilt every time.
            if (MetadataCache == null)
            {
                MetadataCache = new MLK(Connection);
            }
            Metadata = new Mzt(Connection, MetadataCache);
            OptionEnabled = AC.tt(Connection.GetConnectionProperty(IHN.A), true);
            // Having both useDisplayNames and useSchemaNames true stops initialization here.
            // Settings and Metadata have already been filled by then, but AuthScheme and the
            // session steps have not run.
            if (Connection.Jv("useDisplayNames", false) && Connection.Jv("useSchemaNames", false))
            {
                throw IMv.H("ADOCoreException", "UseDisplayNames and UseSchemaNames are mutually exclusive. Only one of these can be set to True.", new object[0]);
            }
            AuthScheme = Connection.GetConnectionProperty("authscheme");
            MLs.N(Context, Connection, Settings);
            LoadOAuthSessionInfo();
            Settings.bt("OAuthVersion", "2.0");
            IAF.c(Connection, Settings, null, null, IAF.W);
        }

        /// <summary>
        /// Runs only for schemes that fail the AC.tx check against OAuth. It reads the persisted
        /// security data and expiry from the connection and calls Authenticate when AC.OJ holds for
        /// the security data or Service.bv returns false for the expiry. A session whose stored
        /// values pass both checks is reused without a new request.
        /// </summary>
        protected internal void EnsureSession()
        {
            string authScheme = Connection.GetConnectionProperty("authscheme");
            if (!AC.tx(authScheme, "OAuth"))
            {
                string expiredTime = Connection.GetConnectionProperty("_persist_sessionexpiredtime");
                string securityData = Connection.GetConnectionProperty("_persist_sessionsecuritydata");
                if (AC.OJ(securityData) || !Service.bv(Settings, expiredTime))
                {
                    Authenticate(Context);
                }
            }
        }

        /// <summary>
        /// Sends a new ItI request with Settings and an empty MLo through context.Ob, then reads
        /// each _persist_session field from result.t. Each value that fails the AC.OJ test goes to
        /// Settings under an IHN key and is also written back with SetConnectionProperty. A later
        /// EnsureSession reads those connection properties to decide whether to authenticate again.
        /// </summary>
        private void Authenticate(MxH context)
        {
            try
            {
                ItI request = new ItI(false);
                MLo result = new MLo();
                context.Ob(request, Settings, result);

                string assertionId = result.t.tq("_persist_sessionassertionid");
                if (!AC.OJ(assertionId))
                {
                    Settings.bt(IHN.AW, assertionId);
                    Connection.SetConnectionProperty("_persist_sessionassertionid", assertionId);
                }
                string proofToken = result.t.tq("_persist_sessionprooftoken");
                if (!AC.OJ(proofToken))
                {
                    Settings.bt(IHN.AY, proofToken);
                    Connection.SetConnectionProperty("_persist_sessionprooftoken", proofToken);
                }
                string securityData = result.t.tq("_persist_sessionsecuritydata");
                if (!AC.OJ(securityData))
                {
                    Settings.bt(IHN.AP, securityData);
                    Connection.SetConnectionProperty("_persist_sessionsecuritydata", securityData);
                }
                string expiredTime = result.t.tq("_persist_sessionexpiredtime");
                if (!AC.OJ(expiredTime))
                {
                    Settings.bt(IHN.lh, expiredTime);
                    Connection.SetConnectionProperty("_persist_sessionexpiredtime", expiredTime);
                }
                string ticket = result.t.tq("");
                if (!AC.OJ(ticket))
                {
                    Settings.bt(IHN.AZ, ticket);
                    Connection.SetConnectionProperty("_persist_sessioncrmticket", ticket);
                }

                // These lookups run only after the session values have been passed to Settings.
                // GetServerVersion, and the other two when their setting is auto, send requests
                // carrying that Settings row.
                string languageCode = GetLanguageCode();
                string serverVersion = GetServerVersion();
                string pricingPrecision = GetPricingPrecision();
                Settings.bt("languageCode", languageCode);
                Settings.bt("_persist_serverversion", serverVersion);
                Settings.bt(IHN.N, pricingPrecision);
                Connection.SetConnectionProperty("_persist_languagecode", languageCode);
                Connection.SetConnectionProperty("_persist_serverversion", serverVersion);
                Connection.SetConnectionProperty("_persist_pricingprecision", pricingPrecision);
            }
            catch (DY error)
            {
                throw new bK(error.M(), AC.Fr(error), error);
            }
        }

        /// <summary>
        /// Returns at once unless the scheme passes the AC.tx check against OAuth and AC.OJ does
        /// not hold for the access token. After that, each of server version, language code and
        /// pricing precision is fetched only when AC.OJ holds for its _persist_ entry in Settings.
        /// A value already present is not fetched again.
        /// </summary>
        protected internal void LoadOAuthSessionInfo()
        {
            string accessToken = Connection.GetConnectionProperty("oauthaccesstoken");
            string authScheme = Connection.GetConnectionProperty("authscheme");
            if (!AC.tx(authScheme, "OAuth") || AC.OJ(accessToken))
            {
                return;
            }
            if (AC.OJ(Settings.tq("_persist_serverversion")))
            {
                string serverVersion = GetServerVersion();
                Settings.bt("_persist_serverversion", serverVersion);
                Connection.SetConnectionProperty("_persist_serverversion", serverVersion);
            }
            if (AC.OJ(Settings.tq("_persist_languagecode")))
            {
                string languageCode = GetLanguageCode();
                Settings.bt("_persist_languagecode", languageCode);
                Connection.SetConnectionProperty("_persist_languagecode", languageCode);
            }
            if (AC.OJ(Settings.tq("_persist_pricingprecision")))
            {
                string pricingPrecision = GetPricingPrecision();
                Settings.bt("_persist_pricingprecision", pricingPrecision);
                Connection.SetConnectionProperty("_persist_pricingprecision", pricingPrecision);
            }
        }

        /// <summary>
        /// Lowercases the name, so "Money" and "money" both give "decimal", "Lookup" gives "string"
        /// and "BigInt" gives "long". Any name not listed throws the ADOCoreException with the
        /// original text, and a null argument throws NullReferenceException at ToLower.
        /// </summary>
        protected internal string ResolveType(string type)
        {
            switch (type.ToLower())
            {
                case "uniqueidentifier":
                case "picklist":
                case "multipicklist":
                case "primarykey":
                case "memo":
                case "virtual":
                case "string":
                case "lookup":
                case "entityname":
                case "state":
                case "owner":
                case "status":
                case "managedproperty":
                case "customer":
                case "partylist":
                    return "string";
                case "bigint":
                    return "long";
                case "money":
                case "decimal":
                    return "decimal";
                case "float":
                case "double":
                    return "double";
                case "boolean":
                    return "bool";
                case "datetime":
                    return "datetime";
                case "integer":
                    return "int";
                default:
                    throw IMv.H("ADOCoreException", "The type {0} could not be resolved.", new object[] { type });
            }
        }

        /// <summary>
        /// Builds one row whose six values follow the column order WriteResultInfo registers:
        /// Success, ErrorStatusCode, ErrorMessage, ErrorDescription, AffectedRows, Id. A failed
        /// item with code 401 and message Denied gives false, 401, Denied, blank, 0, id. A
        /// successful item gives true, three blanks, 1, id.
        /// </summary>
        protected internal void AddResultInfo(MxH context, MsK columns, string id, bool success, string errorCode, string errorMessage)
        {
            MwY row = context.tr();
            row.tm(true);
            jA table = Connection.OI();
            MsC values = new MsC();
            values.Add(success ? "true" : "false");
            if (!success)
            {
                // An error code for which AC.OJ holds is written as "0", and such a message as
                // blank, so every failure row has exactly six values.
                values.Add(AC.OJ(errorCode) ? "0" : errorCode);
                values.Add(AC.OJ(errorMessage) ? "" : errorMessage);
                values.Add("");
                values.Add("0");
            }
            else
            {
                values.Add("");
                values.Add("");
                values.Add("");
                values.Add("1");
            }
            values.Add(id);
            row.tz(columns);
            row.kW(values);
            // Any exception from the table call is wrapped in DY with MqD.w of the original, so
            // callers see a DY and not the underlying exception type.
            try
            {
                table.j("LastResultInfo", row);
            }
            catch (Exception ex)
            {
                throw new DY("", MqD.w(ex), ex);
            }
            Settings.bt("OAuthVersion", "2.0");
            IAF.c(Connection, Settings, null, null, IAF.W);
        }

        /// <summary>
        /// The default is 100. A configured batchsize replaces it only when AC.se gives a value
        /// from 1 to 99, so "50" gives 50, while 0, negative values and anything from 100 up all
        /// give 100.
        /// </summary>
        protected internal int GetBatchSize()
        {
            int batchSize = 100;
            string value = Connection.GetConnectionProperty("batchsize");
            if (!AC.OJ(value))
            {
                int parsed = AC.se(value);
                if (parsed > 0 && parsed < 100)
                {
                    batchSize = parsed;
                }
            }
            return batchSize;
        }

        /// <summary>
        /// Returns whatever table.S gives for the name. Any exception is wrapped in DY in the same
        /// way as the other table calls.
        /// </summary>
        protected internal MwY[] ReadTempTable(string name)
        {
            jA table = Connection.OI();
            try
            {
                return table.S(name);
            }
            catch (Exception ex)
            {
                throw new DY("", MqD.w(ex), ex);
            }
        }

        /// <summary>
        /// Calls table.w and then table.o with LastResultInfo and a single Id column before any
        /// rows are built, and each call has its own DY wrapping. Each entry's success flag comes
        /// from AC.tt on its success field with false as the second argument. Error code and
        /// message are read only for failed entries, so a successful entry's error fields are
        /// ignored.
        /// </summary>
        protected internal void WriteResultInfo(MsC results)
        {
            jA table = Connection.OI();
            try
            {
                table.w("LastResultInfo");
            }
            catch (Exception ex)
            {
                throw new DY("", MqD.w(ex), ex);
            }
            ColumnInfo[] columns = new ColumnInfo[] { new ColumnInfo("Id", 16, 36) };
            try
            {
                table.o(columns);
            }
            catch (Exception ex)
            {
                throw new DY("", MqD.w(ex), ex);
            }
            MsK resultColumns = new MsK();
            // The indices 0 through 5 paired with these names must match the order in which
            // AddResultInfo adds its values.
            int index = 0;
            resultColumns.a("Success", index++);
            resultColumns.a("ErrorStatusCode", index++);
            resultColumns.a("ErrorMessage", index++);
            resultColumns.a("ErrorDescription", index++);
            resultColumns.a("AffectedRows", index++);
            resultColumns.a("Id", index++);
            // AddResultInfo is called once per entry, in the order of results.
            for (int i = 0; i < results.a(); i++)
            {
                MxL result = (MxL)results.L(i);
                string errorCode = "";
                string errorMessage = "";
                bool success = AC.tt(result.f("success"), false);
                if (!success)
                {
                    errorCode = result.f("errorcode");
                    errorMessage = result.f("errormessage");
                }
                AddResultInfo(Context, resultColumns, result.f("Id"), success, errorCode, errorMessage);
            }
        }

        /// <summary>
        /// Only a value that both starts with "{" and ends with "}" is changed, through MCp.j with
        /// 1 and Length - 1. A value such as "{1234" is returned as given, and a null argument
        /// throws NullReferenceException.
        /// </summary>
        protected internal string TrimBraces(string value)
        {
            if (value.StartsWith("{") && value.EndsWith("}"))
            {
                value = MCp.j(value, 1, value.Length - 1);
            }
            return value;
        }

        /// <summary>
        /// Sends Service.rs() through Context.Ob with Settings. It returns the serverversion field
        /// only when the success field passes AC.tx against "true". Otherwise it throws DY with the
        /// returned error code and message placed in the text.
        /// </summary>
        protected internal string GetServerVersion()
        {
            MLo result = new MLo();
            Context.Ob(Service.rs(), Settings, result);
            if (AC.tx(result.t.tq("success"), "true"))
            {
                return result.t.tq("serverversion");
            }
            string errorCode = result.t.tq("errorcode");
            string errorMessage = result.t.tq("errormessage");
            throw new DY("GetServerVersion2011", AC.kL("Failed to obtain server version, error code: {0}, error message: {1}.", new string[] { errorCode, errorMessage }));
        }

        /// <summary>
        /// Falls back to 1033 when AC.OJ holds for the languageCode property. Only the value auto
        /// leads to the Service.rW() lookup. When that lookup gives rows, rows[0]'s languageCode
        /// goes through AC.tB with "2" as the second argument. When it gives null, the text auto
        /// itself is returned.
        /// </summary>
        protected internal string GetLanguageCode()
        {
            string languageCode = Connection.GetConnectionProperty("languageCode");
            if (AC.OJ(languageCode))
            {
                languageCode = "1033";
            }
            if (AC.tx(languageCode, "auto"))
            {
                MwY[] rows = Context.hq(Service.rW(), Settings);
                if (rows != null)
                {
                    languageCode = AC.tB(rows[0].tq("languageCode"), "2");
                }
            }
            return languageCode;
        }

        /// <summary>
        /// _defaultprecision takes precedence over defaultprecision, and "2" is used when AC.OJ
        /// holds for both. auto is matched after ToLower. It uses the same Service.rW() lookup as
        /// the language code but reads the pricingdecimalprecision field.
        /// </summary>
        protected internal string GetPricingPrecision()
        {
            string precision = Connection.GetConnectionProperty("_defaultprecision");
            if (AC.OJ(precision))
            {
                precision = Connection.GetConnectionProperty("defaultprecision");
                if (AC.OJ(precision))
                {
                    precision = "2";
                }
            }
            if (precision.ToLower().Equals("auto"))
            {
                MwY[] rows = Context.hq(Service.rW(), Settings);
                if (rows != null)
                {
                    precision = AC.tB(rows[0].tq("pricingdecimalprecision"), "2");
                }
            }
            return precision;
        }

        /// <summary>
        /// Does nothing unless columns has a key equal to IHN.D lowercased. The value comes from
        /// the column itself when IsEvaluatable is true, otherwise from its value expression if it
        /// has one. It goes to Settings only when AC.OJ does not hold for it, so a column with
        /// neither source leaves the earlier setting in place. The cast happens before the try, so
        /// only evaluation errors are wrapped in DY.
        /// </summary>
        protected internal void ApplyColumnSetting(MsK columns)
        {
            if (!columns.ContainsKey(IHN.D.ToLower()))
            {
                return;
            }
            string value = "";
            SqlColumn column = (SqlColumn)columns.i(IHN.D.ToLower());
            try
            {
                if (column.IsEvaluatable())
                {
                    value = column.Evaluate().GetValueAsString("");
                }
                else if (column.GetValueExpr() != null)
                {
                    value = column.GetValueExpr().Evaluate().GetValueAsString("");
                }
                if (!AC.OJ(value))
                {
                    Settings.bt(IHN.D, value);
                }
            }
            catch (Exception ex)
            {
                throw new DY("", MqD.w(ex), ex);
            }
        }

        /// <summary>
        /// Each column whose ColumnInfo carries MappingAttribute extra info contributes that
        /// mapping, split by AC.hM on ";" and lowercased. The list is stored under the lowercased
        /// column name. The first mapping fills keyAttributes, so a second mapped column meets the
        /// br() &gt; 0 check and throws the one-alternate-key DY. Columns without a mapping are
        /// ignored.
        /// </summary>
        protected internal Hzs<string, HNz<string>> GetAlternateKeys(bH table, MsK columns)
        {
            MsR iterator = columns.c();
            HNz<string> keyAttributes = new HNz<string>();
            Hzs<string, HNz<string>> alternateKeys = new Hzs<string, HNz<string>>();
            while (iterator.kA())
            {
                SqlColumn column = (SqlColumn)iterator.kG();
                ColumnInfo info = table.w(column.GetColumnName());
                string mapping = info.GetExtraInfo("MappingAttribute");
                if (!AC.OJ(mapping))
                {
                    if (keyAttributes.br() > 0)
                    {
                        throw new DY("CoreException", "Only one alternate key could used in upsert.");
                    }
                    string[] attributes = AC.hM(mapping, true, ";");
                    for (int i = 0; i < attributes.Length; i++)
                    {
                        keyAttributes.Add(attributes[i].ToLower());
                    }
                    alternateKeys.d(column.GetColumnName().ToLower(), keyAttributes);
                }
            }
            return alternateKeys;
        }

        /// <summary>
        /// Takes the value before the name but passes them to Connection.c as name, then value.
        /// </summary>
        protected internal void SetConnectionValue(string value, string name)
        {
            Connection.c(name, value);
        }

        /// <summary>
        /// Never returns: every path throws. A DY whose M() matches the expired-token text under
        /// AC.tx becomes pY when AuthScheme is OAuth and Dj otherwise. Any other DY is rethrown
        /// through IMv.V with AC.Fr(error).
        /// </summary>
        public DY HandleException(DY error)
        {
            if (AC.tx(error.M(), "The security context token is expired or is not valid"))
            {
                if (AC.tx(AuthScheme, "OAuth"))
                {
                    throw new pY("CoreException", error);
                }
                throw new Dj("CoreException", error);
            }
            throw IMv.V("CoreException", AC.Fr(error), error, new object[0]);
        }

        /// <summary>
        /// Converts an input value into the form sent to the server, using the options lines that
        /// MCp.w gives for "\n". Value is returned unchanged when AC.OJ holds for options or value,
        /// or when the type is not one of the listed kinds. For lookup, owner and customer, each
        /// line is one allowed value, and the lowercased input must equal a line, which is then
        /// returned.
        /// </summary>
        public static string ToServerValue(string name, string type, string value, string options, string entity)
        {
            string result = value;
            if (AC.OJ(options) || AC.OJ(value))
            {
                return result;
            }
            string[] lines = MCp.w(options, "\n");
            if (lines == null || lines.Length == 0)
            {
                return result;
            }
            string lowerType = type.ToLower();
            if (lowerType.Equals("lookup") || lowerType.Equals("owner") || lowerType.Equals("customer"))
            {
                bool found = false;
                for (int i = 0; i < lines.Length; i++)
                {
                    if (value.ToLower().Equals(lines[i]))
                    {
                        found = true;
                        result = lines[i];
                        break;
                    }
                }
                if (!found)
                {
                    throw IMv.H("ADOCoreException", "The value of {0} must be one of the values present in the following list: {1}", new object[] { name, options.Replace('\n', ',') });
                }
                return result;
            }
            // For picklist, status and state, each line splits on tab into label and value,
            // sometimes with an entity as a third part. The line "Inactive\t1" splits into
            // Inactive and 1, so the input "inactive" returns "1". With no match, the error lists
            // the labels collected in allowed, passed through MCp.j with 0 and Length - 1.
            if (lowerType.Equals("picklist") || lowerType.Equals("status") || lowerType.Equals("state"))
            {
                bool found = false;
                string allowed = "";
                for (int i = 0; i < lines.Length; i++)
                {
                    if (AC.OJ(lines[i]))
                    {
                        continue;
                    }
                    string[] parts = lines[i].Split(new char[] { '\t' });
                    // A two-part line, or any line when entity is null, matches on the label
                    // alone. When entity is not null, a three-part line also needs its lowercased
                    // third part to equal entity, and lines with other part counts are skipped.
                    if (parts.Length == 2 || entity == null)
                    {
                        allowed = allowed + parts[0] + ",";
                        if (value.ToLower().Equals(parts[0].ToLower()))
                        {
                            found = true;
                            result = parts[1];
                            break;
                        }
                    }
                    else if (parts.Length == 3)
                    {
                        allowed = allowed + parts[0] + ",";
                        if (value.ToLower().Equals(parts[0].ToLower()) && entity.Equals(parts[2].ToLower()))
                        {
                            found = true;
                            result = parts[1];
                            break;
                        }
                    }
                }
                if (!found)
                {
                    throw IMv.H("ADOCoreException", "The value of {0} must be one of the values present in the following list: {1}", new object[] { name, MCp.j(allowed, 0, allowed.Length - 1) });
                }
                return result;
            }
            // For multipicklist, AC.B splits the input on ";" and each non-empty item is
            // lowercased and looked up in the label-to-value map from ParseOptions. The first
            // unknown item throws with the labels of every line. Known items have their values
            // appended, each followed by a comma, before builder.R(builder.c() - 1) and ToString.
            if (lowerType.Equals("multipicklist"))
            {
                string allowed = "";
                string[] selected = AC.B(result, true, ";", true);
                for (int i = 0; i < lines.Length; i++)
                {
                    string[] parts = lines[i].Split(new char[] { '\t' });
                    if (parts.Length > 0)
                    {
                        allowed = allowed + parts[0] + ",";
                    }
                }
                bool invalid = false;
                MCx builder = new MCx();
                MsK optionMap = ParseOptions(options, true);
                for (int i = 0; i < selected.Length; i++)
                {
                    string item = selected[i];
                    if (AC.OJ(item))
                    {
                        continue;
                    }
                    item = item.ToLower();
                    if (!optionMap.ContainsKey(item))
                    {
                        invalid = true;
                        break;
                    }
                    builder.kC(optionMap.i(item)).kC(",");
                }
                if (invalid)
                {
                    throw IMv.H("ADOCoreException", "The value of {0} must be one of the values present in the following list: {1}", new object[] { name, MCp.j(allowed, 0, allowed.Length - 1) });
                }
                builder.R(builder.c() - 1);
                return builder.ToString();
            }
            return result;
        }

        /// <summary>
        /// For picklist, status and state, this works in the opposite direction to ToServerValue. A
        /// line with two or three tab parts whose second part equals the value, ignoring case,
        /// returns its first part, so "1" with "Inactive\t1\taccount" gives "Inactive" and the
        /// entity part is not checked. Values with no match, and all other types, are returned
        /// unchanged without an error.
        /// </summary>
        public static string ToDisplayValue(string type, string value, string options)
        {
            string result = value;
            if (AC.OJ(options))
            {
                return result;
            }
            string[] lines = MCp.w(options, "\n");
            if (lines == null || lines.Length == 0)
            {
                return result;
            }
            string lowerType = type.ToLower();
            if (lowerType.Equals("picklist") || lowerType.Equals("status") || lowerType.Equals("state"))
            {
                for (int i = 0; i < lines.Length; i++)
                {
                    if (AC.OJ(lines[i]))
                    {
                        continue;
                    }
                    string[] parts = lines[i].Split(new char[] { '\t' });
                    if (parts.Length == 2 || parts.Length == 3)
                    {
                        if (value.ToLower().Equals(parts[1].ToLower()))
                        {
                            result = parts[0];
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Passes the text to a new DFC through GQ and calls Y with /fetch/entity. For each index
        /// where reader.a(i) matches "name", it adds reader.x(i) to entities with a new empty MsC.
        /// ParseEntityChildren then handles that element's attribute and link-entity children under
        /// the same entity name.
        /// </summary>
        protected internal static void ParseFetchXmlEntities(string fetchXml, Hzs<string, MsC> entities)
        {
            DFC reader = new DFC();
            string path = "/fetch/entity";
            reader.GQ(fetchXml);
            reader.Y(path);
            string entityName = null;
            int count = reader.Y();
            for (int i = 0; i < count; i++)
            {
                if (AC.tx(reader.a(i), "name"))
                {
                    entityName = reader.x(i);
                    entities.d(entityName, new MsC());
                }
            }
            ParseEntityChildren(path, entityName, reader, entities);
        }

        /// <summary>
        /// attributeName is reset for every index, so only an index whose reader.a(i) matches
        /// "name" contributes. The entity must already be in entities under its lowercased name, or
        /// a CreateSchema DY naming it is thrown.
        /// </summary>
        protected internal static void AddAttributes(DFC reader, string entityName, Hzs<string, MsC> entities)
        {
            int count = reader.Y();
            for (int i = 0; i < count; i++)
            {
                string attributeName = null;
                if (AC.tx(reader.a(i), "name"))
                {
                    attributeName = reader.x(i);
                }
                if (!AC.OJ(attributeName))
                {
                    entityName = entityName.ToLower();
                    if (!entities.ContainsKey(entityName))
                    {
                        throw new DY("CreateSchema", AC.kL("Missed the entity '{0}' from FetchXml", new string[] { entityName }));
                    }
                    MsC attributes = entities.H(entityName);
                    attributes.Add(attributeName);
                }
            }
        }

        /// <summary>
        /// Uses the first index whose reader.a(i) matches "name" and adds a new empty MsC under
        /// that name lowercased. It then recurses with the link-entity's own path, so nested
        /// attributes and link-entities are collected under it. A link-entity with no name is
        /// skipped together with its children.
        /// </summary>
        protected internal static void ParseLinkEntity(string path, DFC reader, Hzs<string, MsC> entities)
        {
            string entityName = null;
            int count = reader.Y();
            for (int i = 0; i < count; i++)
            {
                if (AC.tx(reader.a(i), "name"))
                {
                    entityName = reader.x(i);
                    break;
                }
            }
            if (!AC.OJ(entityName))
            {
                entities.d(entityName.ToLower(), new MsC());
                ParseEntityChildren(path, entityName, reader, entities);
            }
        }

        /// <summary>
        /// Keeps separate 1-based counters for attribute and link-entity children, so children in
        /// the order attribute, link-entity, attribute give the paths attribute[1], link-entity[1],
        /// attribute[2]. reader.Y(path) is called after every child, including after a recursive
        /// descent, so each reader.i(i) call follows a Y call on the parent path. Children of any
        /// other name are ignored.
        /// </summary>
        protected internal static void ParseEntityChildren(string path, string entityName, DFC reader, Hzs<string, MsC> entities)
        {
            int attributeIndex = 1;
            int linkIndex = 1;
            int count = reader.g();
            for (int i = 0; i < count; i++)
            {
                string childName = reader.i(i);
                if (AC.tx(childName, "attribute"))
                {
                    string childPath = path + "/" + childName + "[" + attributeIndex + "]";
                    reader.Y(childPath);
                    AddAttributes(reader, entityName, entities);
                    attributeIndex++;
                }
                else if (AC.tx(childName, "link-entity"))
                {
                    string childPath = path + "/" + childName + "[" + linkIndex + "]";
                    reader.Y(childPath);
                    ParseLinkEntity(childPath, reader, entities);
                    linkIndex++;
                }
                reader.Y(path);
            }
        }

        /// <summary>
        /// Follows the counter pattern of ParseEntityChildren under /columnset. Column, ascend and
        /// descend children each have their own 1-based index, and reader.H() at that path is added
        /// to columns, ascending or descending. The filter path has no index, so each filter child
        /// uses /columnset/filter. The result is null when there is no filter child.
        /// </summary>
        protected internal static string ParseColumnSet(string xml, MsC columns, MsC ascending, MsC descending)
        {
            DFC reader = new DFC();
            reader.GQ(xml);
            string path = "/columnset";
            reader.Y("/columnset");
            int columnIndex = 1;
            int ascendIndex = 1;
            int descendIndex = 1;
            string filter = null;
            int count = reader.g();
            for (int i = 0; i < count; i++)
            {
                string childName = reader.i(i);
                if (AC.tx(childName, "column"))
                {
                    reader.Y(path + "/column[" + columnIndex + "]");
                    columns.Add(reader.H());
                    columnIndex++;
                    reader.Y(path);
                }
                else if (AC.tx(childName, "ascend"))
                {
                    reader.Y(path + "/ascend[" + ascendIndex + "]");
                    ascending.Add(reader.H());
                    ascendIndex++;
                    reader.Y(path);
                }
                else if (AC.tx(childName, "descend"))
                {
                    reader.Y(path + "/descend[" + descendIndex + "]");
                    descending.Add(reader.H());
                    descendIndex++;
                    reader.Y(path);
                }
                else if (AC.tx(childName, "filter"))
                {
                    reader.Y(path + "/filter");
                    filter = reader.S();
                    reader.Y(path);
                }
            }
            return filter;
        }

        /// <summary>
        /// Writes one CRLF-terminated attribute element per entry, with each name first passed
        /// through AC.hk(name, false, true).
        /// </summary>
        protected internal static string BuildAttributes(MsC attributes)
        {
            MCx builder = new MCx();
            for (int i = 0; i < attributes.a(); i++)
            {
                builder.kC(AC.kL("<attribute name=\"{0}\"/>\r\n", new string[] { AC.hk((string)attributes.L(i), false, true) }));
            }
            return builder.ToString();
        }

        /// <summary>
        /// All ascending orders come before all descending ones, whatever their original order.
        /// Ascending [name] and descending [date] give name with descending="false", then date with
        /// descending="true".
        /// </summary>
        protected internal static string BuildOrders(MsC ascending, MsC descending)
        {
            MCx builder = new MCx();
            for (int i = 0; i < ascending.a(); i++)
            {
                builder.kC(AC.kL("<order attribute=\"{0}\" descending=\"{1}\" />\r\n", new string[] { AC.hk((string)ascending.L(i), false, true), "false" }));
            }
            for (int i = 0; i < descending.a(); i++)
            {
                builder.kC(AC.kL("<order attribute=\"{0}\" descending=\"{1}\" />\r\n", new string[] { AC.hk((string)descending.L(i), false, true), "true" }));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Returns null when AC.OJ holds for the input. Otherwise every attribute of the root
        /// filter, such as type="and", is copied into the opening tag in the order attributes.a()
        /// yields them. Then BuildCondition output is added for each condition child, using its own
        /// 1-based counter, and nested filters and other children are left out.
        /// </summary>
        protected internal static string BuildFilter(string filterXml)
        {
            if (AC.OJ(filterXml))
            {
                return null;
            }
            DFC reader = new DFC();
            reader.GQ(filterXml);
            string path = "/filter";
            reader.Y(path);
            Hzs<string, string> attributes = new Hzs<string, string>();
            int attributeCount = reader.Y();
            for (int i = 0; i < attributeCount; i++)
            {
                attributes.d(reader.a(i), reader.x(i));
            }
            int conditionIndex = 1;
            MCx builder = new MCx();
            builder.kC("<filter ");
            MsR iterator = attributes.a();
            while (iterator.kA())
            {
                string attributeName = (string)iterator.kG();
                string attributeValue = attributes.H(attributeName);
                builder.kC(attributeName).kC("=\"").kC(attributeValue).kC("\" ");
            }
            builder.kC(">");
            int childCount = reader.g();
            for (int i = 0; i < childCount; i++)
            {
                if (AC.tx(reader.i(i), "condition"))
                {
                    reader.Y(path + "/condition[" + conditionIndex + "]");
                    builder.kC(BuildCondition(reader));
                    conditionIndex++;
                    reader.Y(path);
                }
            }
            builder.kC("</filter>");
            return builder.ToString();
        }

        /// <summary>
        /// The input uses column, but the output writes it as attribute, so column="name" value="x"
        /// operator="eq" becomes &lt;condition attribute="name" value="x" operator="eq" /&gt;. If
        /// AC.OJ holds for any of the three, the result is an empty string, and BuildFilter then
        /// drops that condition.
        /// </summary>
        protected internal static string BuildCondition(DFC reader)
        {
            string[] parts = new string[3];
            int count = reader.Y();
            for (int i = 0; i < count; i++)
            {
                string attributeName = reader.a(i);
                if (AC.tx(attributeName, "column"))
                {
                    parts[0] = reader.x(i);
                }
                else if (AC.tx(attributeName, "value"))
                {
                    parts[1] = reader.x(i);
                }
                else if (AC.tx(attributeName, "operator"))
                {
                    parts[2] = reader.x(i);
                }
            }
            if (AC.OJ(parts[0]) || AC.OJ(parts[1]) || AC.OJ(parts[2]))
            {
                return "";
            }
            return AC.kL("<condition attribute=\"{0}\" value=\"{1}\" operator=\"{2}\" />\r\n", parts);
        }

        /// <summary>
        /// A null parser or a null statement leaves settings unchanged. A null criteria matches
        /// neither type tested in CollectCriteria, so a statement without conditions adds nothing.
        /// </summary>
        protected internal static void CollectEqualityCriteria(SqlParser parser, MwY settings)
        {
            if (parser == null)
            {
                return;
            }
            SqlStatement statement = parser.GetStatement();
            if (statement != null)
            {
                CollectCriteria(statement.GetCriteria(), settings);
            }
        }

        /// <summary>
        /// A leaf adds an entry only when it compares a plain column to a value expression with
        /// EQUAL, passing the column name and the evaluated string to settings.bt. AND nodes
        /// recurse into both sides, while OR and any other operator skip the whole subtree. For Id
        /// = '5' AND (A = 1 OR B = 2), only Id is passed.
        /// </summary>
        private static void CollectCriteria(SqlConditionNode node, MwY settings)
        {
            if (node is SqlCriteria)
            {
                SqlCriteria criteria = (SqlCriteria)node;
                if (criteria.GetOperator() == ComparisonType.EQUAL
                    && criteria.GetLeft() is SqlGeneralColumn
                    && criteria.GetRight() is SqlValueExpression)
                {
                    SqlGeneralColumn column = (SqlGeneralColumn)criteria.GetLeft();
                    SqlValueExpression expression = (SqlValueExpression)criteria.GetRight();
                    settings.bt(column.GetColumnName(), expression.Evaluate().GetValueAsString(""));
                }
            }
            else if (node is SqlCondition)
            {
                SqlCondition condition = (SqlCondition)node;
                if (condition.GetLogicOp() == SqlLogicalOperator.And)
                {
                    if (condition.GetLeft() is SqlConditionNode)
                    {
                        CollectCriteria((SqlConditionNode)condition.GetLeft(), settings);
                    }
                    if (condition.GetRight() is SqlConditionNode)
                    {
                        CollectCriteria((SqlConditionNode)condition.GetRight(), settings);
                    }
                }
            }
        }

        /// <summary>
        /// Splits options with AC.tz on "\n" and each line on "\t". With byLabel, the lowercased
        /// first part maps to the second part. Otherwise the second part maps to the first,
        /// unchanged. Lines for which AC.OJ holds, and lines without exactly two parts, are
        /// skipped, so three-part entity lines never appear in the map.
        /// </summary>
        private static MsK ParseOptions(string options, bool byLabel)
        {
            MsK map = new MsK();
            string[] lines = AC.tz(options, "\n");
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                if (AC.OJ(line))
                {
                    continue;
                }
                string[] parts = AC.tz(line, "\t");
                if (parts.Length == 2)
                {
                    if (byLabel)
                    {
                        map.a(parts[0].ToLower(), parts[1]);
                    }
                    else
                    {
                        map.a(parts[1], parts[0]);
                    }
                }
            }
            return map;
        }

        /// <summary>
        /// Set by Initialize. GetServerVersion, the auto lookups and WriteResultInfo send their
        /// calls through it.
        /// </summary>
        protected internal MxH Context = null;
        /// <summary>
        /// Comes from Context.tr() in Initialize. Session values and lookup results are passed to
        /// it, and it travels with each request made through Context.
        /// </summary>
        protected internal MwY Settings = null;
        protected internal string LogFile = null;
        /// <summary>
        /// Left in place when already non-null at Initialize and passed to each new Mzt.
        /// </summary>
        protected internal MLK MetadataCache = null;
        /// <summary>
        /// Built by Itp.B(Connection). It supplies the server-version and rW lookup requests and
        /// the bv expiry check used by EnsureSession.
        /// </summary>
        protected internal MLj Service = null;
    }
}
