/*
 * Serializes records into an Atom XML feed, into one standalone Atom entry when the request is
 * key-based, or into an XML error document on failure. Initialize must run first: it reads the
 * query options into BaseUri, ResourceName, the key column, the select list and the column-to-type
 * mappings that every later step consults. Callers then pass each record to WriteEntry, which
 * writes the feed header on first use, and finish with WriteFeed, which writes the footer. Feed
 * text collects in Output and Flush hands it to the response stream in batches; in single-entry
 * mode the entry is held in singleEntry until the footer step.
 */
using System;
using MelmeTro;
namespace CertStore{
    internal class AtomFeedWriter : FeedWriterBase, IFeedWriter {
        /// <summary>
        /// Format that BuildEntry applies to Edm.DateTime property values; it has no fractional
        /// seconds and no zone suffix.
        /// </summary>
        public static string DateTimeFormat = "yyyy-MM-ddTHH:mm:ss";
        public static string AtomNamespace = "http://www.w3.org/2005/Atom";
        public static string DataServicesNamespace = "http://schemas.microsoft.com/ado/2007/08/dataservices";
        public static string MetadataNamespace = "http://schemas.microsoft.com/ado/2007/08/dataservices/metadata";
        /// <summary>
        /// Query option keys for the resource title and for the link from which Initialize derives
        /// BaseUri.
        /// </summary>
        private static string TitleKey = "odata:title";
        private static string LinkKey = "odata:link";
        /// <summary>
        /// Edm type names returned by MapEdmType; BuildEntry and the JSON subclass compare against
        /// them by exact string equality.
        /// </summary>
        public static string EdmString = "Edm.String";
        public static string EdmDateTime = "Edm.DateTime";
        public static string EdmInt32 = "Edm.Int32";
        public static string EdmBoolean = "Edm.Boolean";
        public static string EdmDouble = "Edm.Double";
        private static string Indent = "  ";
        /// <summary>
        /// Pending response text that Flush converts with IdentifierUtil.GL and hands to the
        /// response stream.
        /// </summary>
        protected internal InfoBuilder Output = new InfoBuilder();
        /// <summary>
        /// headerWritten stops the feed header from being written twice; entryWritten and
        /// multipleEntries track single-entry mode, where a second record is an error and
        /// multipleEntries makes HandleError choose status 500 instead of 400.
        /// </summary>
        private bool headerWritten = false;
        private bool entryWritten = false;
        private bool multipleEntries = false;
        public ResponseStream OutputStream = null;
        protected internal Record QueryOptions = null;
        /// <summary>
        /// In single-entry mode, holds the complete standalone entry document, XML declaration
        /// included, until WriteFeedFooter writes it.
        /// </summary>
        private string singleEntry = "";
        protected internal string BaseUri = "";
        protected internal string ResourceName = "";
        /// <summary>
        /// Set by Initialize for key-based requests and by WriteError; while it is true no feed
        /// header or feed closing tag is produced.
        /// </summary>
        private bool singleEntryMode = false;
        private ResourceTypeInfo resourceType = null;
        private string httpMethod = null;
        /// <summary>
        /// Select list keyed by lowercased column name; when it has no items, every mapped column
        /// is written.
        /// </summary>
        protected internal RequestParams selectedProperties = new RequestParams();
        /// <summary>
        /// entryBuffer is the scratch buffer BuildEntry reuses for each entry; namespaceAttributes
        /// holds the namespace and xml:base attributes that Initialize prepares for a standalone
        /// entry element.
        /// </summary>
        private InfoBuilder entryBuffer = new InfoBuilder();
        private InfoBuilder namespaceAttributes = new InfoBuilder();
        /// <summary>
        /// Holds the key predicate, such as (42), built by WriteKeyPredicate and read by
        /// BuildEntry, SetLocationHeader and the JSON subclass.
        /// </summary>
        protected internal InfoBuilder keyBuffer = new InfoBuilder();
        /// <summary>
        /// Maps lowercased column names to PropertyMapping; only columns found here are ever
        /// written as properties.
        /// </summary>
        protected internal RequestParams typeMappings = new RequestParams();
        private string keyName = null;
        /// <summary>
        /// Entries written since the last Flush; reset to zero each time the batch limit triggers a
        /// flush.
        /// </summary>
        protected internal int pendingEntryCount = 0;
        private string containerName = "";
        /// <summary>
        /// One-based position of the current entry: it is incremented before each entry is built
        /// and serves as the key when no key column value exists.
        /// </summary>
        protected internal int entryIndex = 0;
        /// <summary>
        /// headerWritten is set before the attempt, so a header failure reported through
        /// HandleError does not lead to a second header attempt on the next record.
        /// </summary>
        private void StartFeed(ItemStore context, Record record) {
            headerWritten = true;
            try {
                this.WriteFeedHeader(context, record);
            }catch (MelmeTro.RSBException ex) {
                this.HandleError(context, ex);
            }
        }
        /// <summary>
        /// The key comes from the configured key column; it falls back to entryIndex when there is
        /// no key column or XmlUtil.D is true for the column's value. For example, the third record
        /// without a key value gives (3).
        /// </summary>
        protected internal void WriteKeyPredicate(Record record) {
            keyBuffer.Gk(0);
            keyBuffer.GB("(");
            if (keyName == null || XmlUtil.D(record.Gk(keyName))) {
                keyBuffer.GB(string.Concat((object) entryIndex));
            } else {
                keyBuffer.GB(record.Gk(keyName));
            }
            keyBuffer.GB(")");
        }
        /// <summary>
        /// A request that produced no records still gets a header here, so the footer has an open
        /// feed element to close; single-entry mode skips it.
        /// </summary>
        public void WriteFeed(ItemStore context) {
            if (!headerWritten && !singleEntryMode) {
                this.StartFeed(context, null);
            }
            this.WriteFeedFooter(context);
        }
        /// <summary>
        /// The status is changed only while it is still below 400: 500 when a key query matched
        /// several records, otherwise 400. Failures while setting the status are ignored so that
        /// the error body is still written.
        /// </summary>
        public void HandleError(ItemStore context, MelmeTro.RSBException error) {
            HttpContext httpContext = HttpContextHolder.HH();
            if (httpContext != null) {
                try {
                    if (httpContext.H().H() < 400) {
                        if (multipleEntries) {
                            httpContext.H().t(500);
                        } else {
                            httpContext.H().t(400);
                        }
                    }
                }catch (System.Exception) {}
            }
            this.WriteError(context, error);
        }
        public virtual void Initialize(ItemStore context) {
            // A key-based request, detected through ServiceNames.Hs in context.asl, switches
            // output to a single standalone entry.
            if (XmlUtil.q(ServiceNames.Hs, context.asl)) {
                singleEntryMode = true;
            }
            if (QueryOptions == null) {
                QueryOptions = context.Ht();
            }
            this.httpMethod = QueryOptions.Gk(ServiceNames.HB + "httpmethod");
            // The resource type comes from the first resource reference when context.asl.ahb holds
            // any; otherwise it is looked up in context.asl.ahc by the _opname option. It stays
            // null when neither applies, and then no type mappings are built.
            if (context.asl.ahb.Ht() > 0) {
                ResourceReference reference = (ResourceReference) context.asl.ahb.HG();
                if (reference != null) {
                    resourceType = reference.GA();
                }
            } else {
                string operationName = QueryOptions.GB("_opname", false);
                if (operationName != null) {
                    resourceType = (ResourceTypeInfo) context.asl.ahc.GB(operationName);
                }
            }
            // Title and link are read only when the title option exists. When the link contains
            // .rsc, BaseUri is rebuilt from StringUtil.s(BaseUri, 0, rscIndex + 4) plus a slash,
            // rscIndex + 4 being the position just past the four characters of .rsc.
            if (QueryOptions != null && QueryOptions.Gk(AtomFeedWriter.TitleKey) != null) {
                ResourceName = QueryOptions.Gk(AtomFeedWriter.TitleKey);
                BaseUri = QueryOptions.Gk(AtomFeedWriter.LinkKey);
                if (BaseUri == null) {
                    BaseUri = "";
                }
                int rscIndex = BaseUri.IndexOf(".rsc");
                if (rscIndex > -1) {
                    BaseUri = StringUtil.s(BaseUri, 0, rscIndex + 4) + "/";
                }
            }
            // These attributes go on the standalone entry element, which has no enclosing feed
            // element to declare the namespaces.
            if (singleEntryMode && namespaceAttributes != null) {
                namespaceAttributes.GB(" xmlns:d=\"http://schemas.microsoft.com/ado/2007/08/dataservices\"");
                namespaceAttributes.GB("").GB(AtomFeedWriter.AtomNamespace).GB("\"");
                namespaceAttributes.GB("").GB(AtomFeedWriter.MetadataNamespace).GB("\"");
                namespaceAttributes.GB("").GB(Namespaces.P).GB("\"");
                namespaceAttributes.GB(" xml:base=\"").GB(BaseUri).GB("\"");
            }
            // Select columns are keyed in lowercase, so later lookups with lowercase names match
            // however the client cased them.
            string select = QueryOptions.GB("odata:select", true);
            if (!XmlUtil.D(select)) {
                string[] columns = AttributeHelpers.HB(select, true);
                for (int index = 0; index < columns.Length; index++) {
                    selectedProperties.Gr(columns[index].ToLower(), columns[index]);
                }
            }
            // Each projection item adds a mapping keyed by its lowercased column name, taking
            // item.c instead of item.k when AttributeHelpers.Hc is true for item.k.
            if (resourceType != null) {
                for (int index = 0; index < resourceType.arm.GI(); index++) {
                    ProjectionItem item = (ProjectionItem) resourceType.arm.Gx(index);
                    string columnName = item.k;
                    if (AttributeHelpers.Hc(columnName)) {
                        columnName = item.c;
                    }
                    string typeName = item.N;
                    typeMappings.Gr(columnName.ToLower(), new AtomFeedWriter.PropertyMapping(columnName, typeName));
                }
            }
            // A prefixed key option keeps only the text after its first colon, so ns:id becomes
            // id.
            keyName = QueryOptions.Gk("odata:key");
            if (keyName != null && keyName.IndexOf(":") > -1) {
                keyName = StringUtil.GF(keyName, keyName.IndexOf(":") + 1);
            }
            containerName = QueryOptions.Gk("odata:container");
        }
        public void WriteEntry(ItemStore context, Record record) {
            if (!headerWritten && !singleEntryMode) {
                this.StartFeed(context, record);
            }
            this.AppendEntry(context, record);
        }
        /// <summary>
        /// Maps the column's declared type case-insensitively: null or string gives Edm.String,
        /// date or datetime gives Edm.DateTime, int or integer gives Edm.Int32, bool or boolean
        /// gives Edm.Boolean, and double gives Edm.Double. An unmapped column gets an empty type
        /// from GetMappedType, and that type, like any other such as decimal, returns an empty
        /// string, which BuildEntry writes without m:type.
        /// </summary>
        protected internal string MapEdmType(string name) {
            string type = GetMappedType(name);
            if (type == null || type.ToLower().Equals("string")) {
                return AtomFeedWriter.EdmString;
            }else {
                if (type.ToLower().Equals("datetime") || type.ToLower().Equals("date")) {
                    return AtomFeedWriter.EdmDateTime;
                }else {
                    if (type.ToLower().Equals("int") || type.ToLower().Equals("integer")) {
                        return AtomFeedWriter.EdmInt32;
                    }else {
                        if (type.ToLower().Equals("bool") || type.ToLower().Equals("boolean")) {
                            return AtomFeedWriter.EdmBoolean;
                        }else {
                            if (type.ToLower().Equals("double")) {
                                return AtomFeedWriter.EdmDouble;
                            }else {
                                return "";
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Uses OutputStream when it is set, otherwise context.asv; when neither exists, nothing is
        /// handed over. Any failure is rethrown as an RSBException with code rsb:ds_response.
        /// </summary>
        protected internal void Flush(ItemStore context) {
            try {
                byte[] bytes = null;
                ResponseStream stream = OutputStream;
                bytes = IdentifierUtil.GL(Output.HG());
                if (stream == null && context.asv != null) {
                    stream = context.asv;
                }
                if (stream != null) {
                    stream.z(bytes);
                    stream.Gq();
                }
                Output.Gk(0);
            }catch (System.Exception ex) {
                throw new MelmeTro.RSBException("rsb:ds_response", "Unable to write an ATOM feed to the response stream.The write failed because of the following error." + ExceptionFormatter.Gx(ex));
            }
        }
        /// <summary>
        /// Acts only for a POST request that has a response accessor. Location becomes BaseUri +
        /// ResourceName + key, so base/, Orders and (5) give base/Orders(5), and the status code is
        /// set to 201.
        /// </summary>
        protected internal void SetLocationHeader(ItemStore context, string key) {
            if (this.httpMethod != null && StringUtil.Gq(this.httpMethod, "post")) {
                if (context.Gx(ResponseAccessor.t) != null) {
                    context.Gx(ResponseAccessor.t).Gx("Location", BaseUri + ResourceName + key);
                    context.Gx(ContextAccessor.t).Gx("statuscode", "201");
                }
            }
        }
        /// <summary>
        /// Writes the XML error document with the code and message passed through XmlUtil.r and
        /// flushes it at once. It then sets singleEntryMode, so a later WriteFeed neither starts a
        /// header nor writes the feed closing tag. Exceptions raised here are swallowed.
        /// </summary>
        protected internal virtual void WriteError(ItemStore context, MelmeTro.RSBException error) {
            try {
                context.Gx(ResponseAccessor.t).Gx("Content-Type", "application/xml");
                Output.GB("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n");
                Output.GB("<error xmlns=\"" + AtomFeedWriter.MetadataNamespace + "\">\r\n");
                Output.GB("<code>" + XmlUtil.r(error.GetCode()) + "</code>\r\n");
                Output.GB("<message>" + XmlUtil.r(error.GetMessage()) + "</message>\r\n");
                Output.GB("</error>");
                Flush(context);
                singleEntryMode = true;
            }catch (System.Exception) {}
        }
        /// <summary>
        /// The feed element is left open: entries follow it and WriteFeedFooter closes it. The
        /// updated value comes from the atom:updated option when present, otherwise from
        /// XmlUtil.Gs().
        /// </summary>
        protected internal virtual void WriteFeedHeader(ItemStore context, Record record) {
            Output.GB("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n");
            Output.GB("<feed xmlns=\"" + AtomFeedWriter.AtomNamespace + "\" ");
            Output.GB("xml:base=\"" + BaseUri + "\" ");
            Output.GB("xmlns:m=\"" + AtomFeedWriter.MetadataNamespace + "\" ");
            Output.GB("xmlns:info=\"" + Namespaces.P + "\" ");
            Output.GB("xmlns:d=\"http://schemas.microsoft.com/ado/2007/08/dataservices\"");
            Output.GB(">\r\n");
            Output.GB(AtomFeedWriter.Indent + "<title type=\"text\">");
            Output.GB(ResourceName);
            Output.GB("</title>\r\n");
            Output.GB(AtomFeedWriter.Indent + "<id>" + BaseUri + ResourceName + "/</id>\r\n");
            Output.GB(AtomFeedWriter.Indent + "<updated>");
            if (QueryOptions.GB("atom:updated", true) == null) {
                Output.GB(XmlUtil.Gs());
            } else {
                Output.GB(QueryOptions.GB("atom:updated", true));
            }
            Output.GB("</updated>\r\n");
            if (resourceType != null) {
                Output.GB(resourceType.HP());
            }
            Output.GB(AtomFeedWriter.Indent + "<link rel=\"self\" title=\"" + ResourceName + "\" href=\"" + ResourceName + "\" />\r\n");
            // m:count is written only when the count option passes the XmlUtil.D check.
            string count = QueryOptions.GB("odata:count", true);
            if (!XmlUtil.D(count)) {
                Output.GB(AtomFeedWriter.Indent + "<m:count>" + count + "</m:count>");
            }
        }
        /// <summary>
        /// In single-entry mode the first record becomes a standalone document held until the
        /// footer, and a second record sets multipleEntries and throws. In feed mode entries go
        /// directly to Output, and the count must exceed 150, so every 151st entry triggers a
        /// Flush.
        /// </summary>
        protected internal virtual void AppendEntry(ItemStore context, Record record) {
            entryIndex++;
            if (singleEntryMode) {
                if (!entryWritten) {
                    singleEntry = "<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>";
                    singleEntry += this.BuildEntry(context, record);
                    entryWritten = true;
                }else {
                    multipleEntries = true;
                    throw new MelmeTro.RSBException("rsb:dataservices", "Multiple entries found for key-based query.");
                }
            } else {
                Output.GB(this.BuildEntry(context, record));
                pendingEntryCount++;
                if (pendingEntryCount > 150) {
                    Flush(context);
                    pendingEntryCount = 0;
                }
            }
        }
        /// <summary>
        /// In feed mode, &amp; in the next-page URL is replaced by &amp;amp; because the URL sits
        /// inside an XML attribute; the feed is then closed and flushed. In single-entry mode the
        /// stored entry is written only if one was found, so a key query with no match writes no
        /// body.
        /// </summary>
        protected internal virtual void WriteFeedFooter(ItemStore context) {
            string nextUrl;
            if (!singleEntryMode) {
                nextUrl = context.Ht().Gk("odata:nexturl");
                if (nextUrl != null) {
                    Output.GB("<link rel=\"next\" href=\"").GB(nextUrl.Replace("&", "&amp;")).GB("\" />\r\n");
                }
                Output.GB("</feed>\r\n");
                Flush(context);
            } else {
                if (entryWritten) {
                    Output.GB(singleEntry);
                    Flush(context);
                }
            }
        }
        /// <summary>
        /// Builds one entry from the key predicate, title, id, optional category, edit link and a
        /// properties block. Properties are written in sorted name order, and only for names that
        /// are keys of typeMappings and, when a select list exists, also in that list. Both maps
        /// are keyed in lowercase, so a record name has to be lowercase to be written.
        /// </summary>
        private string BuildEntry(ItemStore context, Record record) {
            entryBuffer.Gk(0);
            WriteKeyPredicate(record);
            if (singleEntryMode) {
                entryBuffer.GB("<entry");
                entryBuffer.GB(namespaceAttributes.HG());
                entryBuffer.GB(">\n");
                // Only standalone entries set the Location header in the Atom writer.
                this.SetLocationHeader(context, keyBuffer.HG());
            } else {
                entryBuffer.GB("<entry>\n");
            }
            entryBuffer.GB("<title>").GB(XmlUtil.r(keyBuffer.HG())).GB("</title>");
            entryBuffer.GB("<id>").GB(XmlUtil.r(BaseUri + ResourceName + keyBuffer.HG())).GB("</id>");
            if (containerName != null && containerName.Length > 0) {
                entryBuffer.GB("<category term=\"Internal" + containerName + "Schema." + ResourceName + "\" scheme=\"http://schemas.microsoft.com/ado/2007/08/dataservices/scheme\" />");
            }
            entryBuffer.GB("<link rel=\"edit\" title=\"").GB(ResourceName).GB("\" href=\"").GB(ResourceName).GB(keyBuffer.HG()).GB("\"/>");
            entryBuffer.GB("<content type=\"application/xml\">\n").GB("\t\t<m:properties>\n");
            // For every mapped column that passes the select filter and for which record.Gx(key)
            // is 0, record.Gx(key, "") is called before the record's names are collected below.
            KeyEnumerator keys = typeMappings.Ht();
            for (; keys.Gv(); ) {
                string key = (string) keys.GI();
                if (selectedProperties.Gz() > 0 && !selectedProperties.ContainsKey((object) key)) {
                    continue;
                }
                if (record.Gx(key) == 0) {
                    record.Gx(key, "");
                }
            }
            ItemList names = record.GJ((string) null, false);
            names.Sort();
            for (int index = 0; index < names.GI(); index++) {
                string name = (string) names.Gk(index);
                if (! this.HasMapping(name) || (selectedProperties.Gz() > 0 && !selectedProperties.ContainsKey((object) name))) {
                    continue;
                }
                string value = record.Gk(name);
                string edmType = MapEdmType(name);
                name = GetMappedName(name);
                entryBuffer.GB("<d:").GB(name);
                // With a known Edm type, a value for which XmlUtil.D is true is flagged
                // m:null="true", dates are parsed with the invariant culture and rewritten in
                // DateTimeFormat, and booleans are normalized to true or false.
                if (!XmlUtil.D(edmType)) {
                    entryBuffer.GB(" m:type=\"").GB(edmType).GB("\"");
                    if (XmlUtil.D(value)) {
                        entryBuffer.GB(" m:null=\"true\"");
                    } else {
                        if (edmType.Equals(AtomFeedWriter.EdmDateTime)) {
                            DateTimeValue date = DateTimeValue.x(value, false, System.Globalization.CultureInfo.InvariantCulture);
                            value = date.GY(AtomFeedWriter.DateTimeFormat);
                        } else {
                            if (edmType.Equals(AtomFeedWriter.EdmBoolean)) {
                                value = AttributeHelpers.HE(value, false) ? "true" : "false";
                            }
                        }
                    }
                }
                // Such a value ends the element at once, giving for example <d:price
                // m:type="Edm.Double" m:null="true"/>.
                if (XmlUtil.D(value)) {
                    entryBuffer.GB("/>");
                } else {
                    entryBuffer.GB(">").GB(XmlUtil.r(value)).GB("</d:").GB(name).GB(">");
                }
            }
            entryBuffer.GB("\t\t</m:properties>\n");
            entryBuffer.GB("</content>\n");
            entryBuffer.GB("</entry>");
            string result = entryBuffer.HG();
            return result;
        }
        /// <summary>
        /// The lookup uses the name exactly as given, so it matches only names already in
        /// lowercase.
        /// </summary>
        protected internal bool HasMapping(string name) {
            if (XmlUtil.D(name)) {
                return false;
            }
            return typeMappings.ContainsKey((object) name);
        }
        /// <summary>
        /// Returns the column name with its projection casing for use as the element name, or an
        /// empty string for an unmapped name.
        /// </summary>
        protected internal string GetMappedName(string name) {
            if (!(!XmlUtil.D(name) && typeMappings.ContainsKey((object) name))) {
                return "";
            }
            PropertyMapping mapping = (PropertyMapping) typeMappings.GB(name);
            return mapping.Name;
        }
        protected internal string GetMappedType(string name) {
            if (!(!XmlUtil.D(name) && typeMappings.ContainsKey((object) name))) {
                return "";
            }
            PropertyMapping mapping = (PropertyMapping) typeMappings.GB(name);
            return mapping.TypeName;
        }
        /// <summary>
        /// Pairs a column name, cased as in the projection, with its declared type name, which may
        /// be null and is then treated as Edm.String.
        /// </summary>
        protected internal sealed class PropertyMapping {
            public string Name;
            public string TypeName;
            public PropertyMapping(string name, string typeName) {
                this.Name = name;
                this.TypeName = typeName;
            }
        }
    }
}
