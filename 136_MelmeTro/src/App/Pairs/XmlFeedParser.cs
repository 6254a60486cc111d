/*
 * Builds RSBItem rows from a streamed XML document by tracking element paths. Initialize
 * normalizes the record path and the alias map. As an IEXMLpEvents implementation, the class then
 * receives start-element, text and end-element calls for the text passed to ParseXml.
 * OnStartElement extends the paths and maps attributes, AppendText buffers text, and OnEndElement
 * maps that text to a column, closes a row when the record element ends, and pops the paths.
 * Failures inside callbacks are stored in ParseError and rethrown by the next ParseXml or Finish,
 * and Finish sends the collected rows to the context or to a repeat listener.
 */
namespace App.Pairs
{
    using MelmeTro;
    using System;
    using nsoftware.IPWorks;

    internal class XmlFeedParser : IEXMLpEvents
    {
        /// <summary>
        /// Aliased values found outside a record element. PushItems copies them onto every row.
        /// </summary>
        protected internal QueryParameters Attributes = new QueryParameters();
        protected internal QueryParameters NestedValues = new QueryParameters();
        protected internal AttributeList<RSBItem> Items = new AttributeList<RSBItem>();
        /// <summary>
        /// Rows from the inner repeated element, held until the enclosing record ends and then
        /// merged with it.
        /// </summary>
        protected internal AttributeList<RSBItem> PendingItems = new AttributeList<RSBItem>();
        /// <summary>
        /// One name-to-count map per nesting depth, used to number sibling record elements.
        /// </summary>
        protected internal AttributeList<QueryParameters> DepthCounters = new AttributeList<QueryParameters>();
        /// <summary>
        /// First failure from a callback. Once set, the callbacks return early and ThrowIfError
        /// reports it.
        /// </summary>
        protected internal Exception ParseError;
        /// <summary>
        /// Aliases keyed by normalized path, or by path@attribute, mapped to column names.
        /// </summary>
        protected internal QueryParameters ElementValues;
        protected internal int depth = 0;
        protected internal RSBItem ItemCurrent;
        protected internal RSBItem RepeatItemCurrent;
        /// <summary>
        /// Path of the open elements, with [n] appended to repeated record elements. qualifiedPath
        /// follows the same elements without indices.
        /// </summary>
        protected internal string elementPath = "";
        protected internal string qualifiedPath = "";
        /// <summary>
        /// Path of the record element. Each time it closes, one row is completed.
        /// </summary>
        protected internal string currentPath;
        protected internal string namespacePrefix = "";
        protected internal int attributeCount = 0;
        protected internal int repeatIndex = 0;
        /// <summary>
        /// Qualified path of an inner repeated element whose values go to RepeatItemCurrent.
        /// </summary>
        protected internal string RepeatPath;
        /// <summary>
        /// True while inside the record element, where unaliased values are named from their
        /// relative path.
        /// </summary>
        protected internal bool repeatMatched = false;
        protected internal string PendingPath;
        protected internal bool inRepeat = false;
        protected internal RSBContext Output;
        protected internal string encoding = ApiHelper.j;
        protected internal InfoBuilder textBuffer = new InfoBuilder();
        public bool keepRoot = true;
        protected internal bool prefixElements = false;
        protected internal string defaultNamespace = null;
        protected internal bool trackDepth = true;
        internal EXMLp XmlParser = new EXMLp();
        protected internal ICallbackSink RepeatListener;

        public XmlFeedParser() {
        }

        /// <summary>
        /// The context supplies the output target and the first main row and repeat row.
        /// </summary>
        public XmlFeedParser(RSBContext context){
            this.Output = context;
            this.ItemCurrent = context.CreateItem();
            this.RepeatItemCurrent = context.CreateItem();
        }
        
        public void Initialize(QueryParameters aliases, string path, bool keepRootElement) {
            this.XmlParser.LV(false);
            this.XmlParser.LE(this);
            this.keepRoot = keepRootElement;
            this.ElementValues = this.ConvertAliases(aliases);
            if (ApiHelper.jI(path)) {
                this.currentPath = "/";
            } else {
                this.currentPath = this.NormalizePath(path);
                if(this.currentPath.EndsWith("/*")){
                    this.PendingPath = this.currentPath;
                    this.currentPath = StringHelper.M(this.currentPath, 0, this.currentPath.Length - 2);
                }
            }
        }

        /// <summary>
        /// Reports an error left by earlier callbacks before feeding more text, so a failed chunk
        /// stops later parsing.
        /// </summary>
        public void ParseXml(string xml) {
            this.ThrowIfError();
            this.XmlParser.MB(xml);
        }
        
        /// <summary>
        /// Call after the last chunk. Rows are pushed only if no callback failed.
        /// </summary>
        public void Finish() {
            this.ThrowIfError();
            this.PushItems();
        }
        
        public void SetPrefixElements(bool value) {
            this.prefixElements = value;
        }

        public void SetRepeatListener(ICallbackSink listener) {
            this.RepeatListener = listener;
        }
        
        /// <summary>
        /// Brings paths to the form used for elementPath. A doubled backslash becomes "/", a
        /// leading slash is added, one trailing slash is dropped, and "[0]" is removed so a first
        /// index equals the bare name. Segments failing the ApiHelper.jI test are skipped, and each
        /// kept segment is passed to StringHelper.M starting after its first colon, or at 0 when
        /// IndexOf finds no colon.
        /// </summary>
        public string NormalizePath(string path){
            string[] parts;
            int i;
            int colon;
            string part;
            string result;
            if (path.Length <= 0) {
                result = "";
            } else {
                path = path.Replace("\\\\", "/");
                if (!path.StartsWith("/")) {
                    path = "/" + path;
                }
                if (path.EndsWith("/")) {
                    path = StringHelper.M(path, 0, path.Length - 1);
                }
                path = path.Replace("[0]", "");
                parts = ApiHelper.ky(path, "/");
                path = "";
                for (i = 0; i < parts.Length; i++) {
                    if(!ApiHelper.jI(parts[i])){
                        colon = parts[i].IndexOf(':');
                        part = parts[i];
                        path += "/";
                        path += StringHelper.M(part, colon + 1, part.Length);
                    }
                }
                result = path;
            }
            return result;
        }
        
        /// <summary>
        /// Normalizes each alias key so it matches paths built during parsing. A null map gives an
        /// empty one, and values are kept as given.
        /// </summary>
        public QueryParameters ConvertAliases(QueryParameters aliases){
            QueryParameters result = new QueryParameters();
            ParameterEnumerator keys;
            string key;
            string value;
            if(aliases == null){
                return result;
            }
            keys = aliases.jY();
            while(keys.qk()){
                key = (string) keys.qf();
                value = (string) aliases.qB(key);
                result.qS(this.NormalizePath(key), value);
            }
            return result;
        }
        
        /// <summary>
        /// An RSBException is rethrown unchanged. Any other stored exception is wrapped in a
        /// generic XML parsing RSBException.
        /// </summary>
        private void ThrowIfError() {
            if (this.ParseError != null) {
                if (this.ParseError is RSBException) {
                    throw (RSBException)this.ParseError;
                }
                throw new RSBException("XML parsing error.", ApiHelper.jk(this.ParseError));
            }
        }

        /// <summary>
        /// Each collected row is copied into the context's output item after its attributes are
        /// cleared. Every Attributes entry is then added with a # suffix, so values found outside
        /// record elements repeat on each row. The row is pushed directly, or handed to
        /// RepeatListener when one is set.
        /// </summary>
        private void PushItems(){
            int i;
            RSBItem item;
            ParameterEnumerator keys;
            string key;
            string value;
            for (i = 0; i < this.Items.jj(); i++) {
                item = this.Output.GetOutputItem();
                item.ClearAttrs("*");
                item.CopyFrom((RSBItem) this.Items.qB(i));
                keys = this.Attributes.jY();
                while(keys.qk()){
                    key = (string) keys.qf();
                    value = (string) this.Attributes.qB(key);
                    if (this.Output != null) {
                        item.SetAttr(key + "#", value);
                    }
                }
                if (this.Output != null) {
                    if (this.RepeatListener == null) {
                        this.Output.PushItem();
                    } else {
                        this.RepeatListener.FireEndRepeatedElement(this.Output);
                    }
                }
            }
        }

        /// <summary>
        /// Inside the inner repeat, the name comes from qualifiedPath through StringHelper.qt at
        /// offset currentPath.Length + 1. Inside the record it comes from elementPath the same way,
        /// and the argument is used only when neither applies. Slashes and opening brackets become
        /// underscores while dots and closing brackets are dropped, so "book/price[1]" becomes
        /// "book_price_1".
        /// </summary>
        private string BuildColumnName(string path){
            System.Text.StringBuilder builder;
            int i;
            char c;
            string result;
            if(this.inRepeat){
                if(this.RepeatPath.Length <= this.qualifiedPath.Length){
                    path = StringHelper.qt(this.qualifiedPath, this.currentPath.Length + 1);
                }
            }else if(this.repeatMatched){
                if(this.currentPath.Length < this.elementPath.Length){
                    path = StringHelper.qt(this.elementPath, this.currentPath.Length + 1);
                }
            }
            builder = new System.Text.StringBuilder();
            for (i = 0; i < path.Length; i++) {
                c = path[i];
                if(c == '/' || c == '['){
                    builder.Append("_");
                }else if(c == '.' || c == ']'){
                    continue;
                }else{
                    builder.Append(c);
                }
            }
            result = builder.ToString();
            return result;
        }

        /// <summary>
        /// Adds defaultNamespace as a prefix only to names without a colon, so already-prefixed
        /// names keep their own prefix.
        /// </summary>
        private string ApplyDefaultNamespace(string name) {
            string qualified = name;
            string result;
            if (this.defaultNamespace != null && name.IndexOf(":") == -1) {
                qualified = this.defaultNamespace + ":" + name;
            }
            result = qualified;
            return result;
        }

        /// <summary>
        /// Accumulates element text for OnEndElement. Only OperationException is captured into
        /// ParseError, and nothing is added after an earlier failure.
        /// </summary>
        public void AppendText(byte[] text) {
            if (this.ParseError != null) {
                return;
            }
            try {
                this.textBuffer.qB(ApiHelper.jU(ApiHelper.kf(text, this.encoding)));
            } catch (OperationException ex) {
                this.ParseError = ex;
            }
        }

        /// <summary>
        /// Lookup order decides where the text goes: first an alias on elementPath, then a nested
        /// alias on qualifiedPath, then an alias on qualifiedPath inside the inner repeat. Last,
        /// with keepRoot, an automatic name is used inside the record. Aliased values met outside
        /// the record go to Attributes instead of the row. When the record element itself closes,
        /// the row is stored, merged with any pending repeat rows, and a new row begins.
        /// </summary>
        public void OnEndElement(string namespaceUri, string element, string qualifiedName, bool isEmpty) {
            RSBItem item;
            string columnName;
            string suffix;
            RSBItem pending;
            RSBItem merged;
            int index;
            if (this.ParseError != null) {
                return;
            }
            if(this.trackDepth){
                this.depth--;
            }
            item = this.ItemCurrent;
            // Inside the inner repeat, values go to the repeat row.
            if (this.inRepeat) {
                item = this.RepeatItemCurrent;
            }
            try {
                columnName = null;
                if(this.ElementValues.ContainsKey(this.elementPath)){
                    columnName = (string)this.ElementValues.qB(this.elementPath);
                    if (!this.repeatMatched) {
                        this.Attributes.qS(columnName, this.textBuffer.jq());
                        columnName = null;
                    }
                } else if(this.NestedValues.ContainsKey(this.qualifiedPath)){
                    columnName = (string)this.NestedValues.qB(this.qualifiedPath);
                    if (!this.repeatMatched) {
                        this.Attributes.qS(columnName, this.textBuffer.jq());
                        columnName = null;
                    }
                }else if(this.inRepeat && this.ElementValues.ContainsKey(this.qualifiedPath)){
                    columnName = (string)this.ElementValues.qB(this.qualifiedPath);
                }else if(this.keepRoot && this.repeatMatched){
                    columnName = this.BuildColumnName("/");
                    if (this.textBuffer.qz() > 0) {
                        suffix = "_" + ApiHelper.jq(this.repeatIndex);
                        if (this.repeatIndex > 0) {
                            columnName = StringHelper.M(columnName, 0, columnName.Length - ApiHelper.jp(suffix).Length);
                        }
                    }
                    if(this.prefixElements && !ApiHelper.jI(this.namespacePrefix)){
                        columnName = this.namespacePrefix + ":" + columnName;
                    }
                }
                if (columnName != null && this.Output != null) {
                    item.SetAttr(this.ApplyDefaultNamespace(columnName) + "#", this.textBuffer.jq());
                    // The column name without default namespace or # suffix is also recorded under
                    // xml:repeatElementOrder#.
                    item.SetAttr("xml:repeatElementOrder#", columnName);
                }
                // The record element has closed. Clearing repeatMatched stops automatic naming
                // until the next record starts.
                if (this.elementPath.Equals(this.currentPath)) {
                    this.repeatMatched = false;
                    // With pending repeat rows, one new row per repeat row is built by passing
                    // ItemCurrent and then the repeat row to ApiHelper.f. ItemCurrent itself is
                    // not stored in this case.
                    if(this.PendingItems.jj() > 0){
                        using (ColumnIterator<RSBItem> iterator = this.PendingItems.jY()) {
                            while (iterator.MoveNext()) {
                                pending = iterator.Current;
                                merged = Output.CreateItem();
                                ApiHelper.f(this.ItemCurrent, merged, false);
                                ApiHelper.f(pending, merged, false);
                                this.Items.Add(merged);
                            }
                        }
                        this.PendingItems = new AttributeList<RSBItem>();
                    } else {
                        // Without repeats the row is stored, except when the closed element is the
                        // wildcard parent itself, which is not a record.
                        if(ApiHelper.jI(this.PendingPath) || !(this.currentPath + "/*").Equals(this.PendingPath)){
                            this.Items.Add(this.ItemCurrent);
                        }
                    }
                    this.ItemCurrent = Output.CreateItem();
                    // For a wildcard pattern, currentPath is reset from PendingPath so the next
                    // child can match.
                    if (!ApiHelper.jI(this.PendingPath)) {
                        this.currentPath = StringHelper.M(this.PendingPath, 0, this.PendingPath.Length - 2);
                    }
                }
                // Closing the inner repeat element queues its row in PendingItems for merging when
                // the record ends.
                if (this.qualifiedPath.Equals(this.RepeatPath)) {
                    this.inRepeat = false;
                    this.PendingItems.Add(this.RepeatItemCurrent);
                    this.RepeatItemCurrent = this.Output.CreateItem();
                }
            } catch (Exception ex) {
                this.ParseError = ex;
            }
            // LastIndexOf finds "/book" inside an indexed segment such as "/items/book[1]", so
            // indices added by UpdateDepthCounters do not block the pop. No match records an
            // unexpected close tag error.
            index = elementPath.LastIndexOf("/" + element);
            if (index >= 0) {
                this.elementPath = StringHelper.M(this.elementPath, 0, index);
            } else {
                this.ParseError = new RSBException("RSBXmlBaseFireEndElement", "Unexpected close tag: " + element);
            }
            index = qualifiedPath.LastIndexOf("/" + element);
            if (index >= 0) {
                this.qualifiedPath = StringHelper.M(this.qualifiedPath, 0, index);
            }
            // Prefix and buffered text are reset so they do not carry into the next element.
            this.namespacePrefix = "";
            this.textBuffer.qU(0);
        }
        
        /// <summary>
        /// Extends both paths, numbers repeated record elements, and decides whether this element
        /// starts a record or the inner repeat. It then maps the element's attributes using keys of
        /// the form path@name.
        /// </summary>
        public void OnStartElement(string namespaceUri, string element, string qualifiedName, bool isEmpty) {
            RSBItem item;
            string wildcardPath;
            int i;
            string columnName;
            if (this.ParseError != null) {
                return;
            }
            if (this.prefixElements && qualifiedName.IndexOf(":") > 0) {
                this.namespacePrefix = StringHelper.M(qualifiedName, 0, qualifiedName.IndexOf(":"));
            }
            item = this.ItemCurrent;
            try {
                this.attributeCount = this.XmlParser.Bf();
                // Built from the parent path before this element is appended, so it equals
                // PendingPath exactly when the parent is the wildcard's parent.
                wildcardPath = this.elementPath + "/*";
                this.elementPath = this.elementPath + "/" + element;
                this.qualifiedPath = this.qualifiedPath + "/" + element;
                // Runs after elementPath is extended, so it can append a [n] index to this
                // element.
                if(this.trackDepth){
                    this.UpdateDepthCounters(element);
                }
                if (!ApiHelper.jI(this.PendingPath)) {
                    if (wildcardPath.Equals(this.PendingPath)) {
                        this.repeatMatched = true;
                        this.currentPath = this.currentPath + "/" + element;
                    }
                } else if (this.elementPath.Equals(this.currentPath)) {
                    this.repeatMatched = true;
                }
                if (this.qualifiedPath.Equals(this.RepeatPath)) {
                    this.inRepeat = true;
                }
                if (this.inRepeat) {
                    item = this.RepeatItemCurrent;
                }
                // Attribute aliases win over automatic names. Outside a record, an aliased
                // attribute goes to Attributes, which is shared by all rows.
                for (i = 0; i < this.attributeCount; i++) {
                    columnName = null;
                    if (this.ElementValues.ContainsKey(this.elementPath + "@" + this.XmlParser.Lf(i))) {
                        columnName = (string)this.ElementValues.qB(this.elementPath + "@" + this.XmlParser.Lf(i));
                        if (!this.repeatMatched) {
                            this.Attributes.qS(columnName, this.XmlParser.MY(i));
                            columnName = null;
                        }
                    } else if (this.inRepeat && this.ElementValues.ContainsKey(this.qualifiedPath + "@" + this.XmlParser.Lf(i))) {
                        columnName = (string)this.ElementValues.qB(this.qualifiedPath + "@" + this.XmlParser.Lf(i));
                    } else if (this.keepRoot && this.repeatMatched) {
                        // Automatic attribute columns use the relative element name plus "@" and
                        // the attribute name.
                        columnName = this.BuildColumnName("/");
                        columnName = columnName + "@" + this.XmlParser.Lf(i);
                        if(this.prefixElements && !ApiHelper.jI(this.namespacePrefix)){
                            columnName = this.namespacePrefix + ":" + columnName;
                        }
                    }
                    if (columnName != null && Output != null) {
                        item.SetAttr(this.ApplyDefaultNamespace(columnName) + "#", ApiHelper.jU(this.XmlParser.MY(i)));
                    }
                }
            } catch (Exception ex) {
                this.ParseError = ex;
            }
        }
        
        /// <summary>
        /// The remaining IEXMLpEvents callbacks do nothing.
        /// </summary>
        public void nY(string text) {
        }
        
        public void jj(int level, string message) {
        }
        
        public void jn(string prefix, string[] values) {
        }
        
        public void nq(string text) {
        }
        
        public void nj(string text) {
        }
        
        public void nn(string text) {
        }
        
        public void jp(string name, string value) {
        }
        
        public void jI(string name, string value) {
        }

        public void jz(string text) {
        }
        
        /// <summary>
        /// depth rises on each start element. The per-depth list grows when the parser goes deeper
        /// than before. Returning to a shallower depth clears the maps below the current level, so
        /// child counts restart under each parent.
        /// </summary>
        private void UpdateDepthCounters(string element) {
            this.depth++;
            int i;
            int count;
            if (this.prefixElements) {
                element = this.namespacePrefix + ":" + element;
            }
            if (this.DepthCounters.jj() < this.depth) {
                this.DepthCounters.Add(new QueryParameters());
            } else if (this.depth < this.DepthCounters.jj()) {
                for(i = this.depth; i < this.DepthCounters.jj(); i++){
                    this.DepthCounters.qB(i).Clear();
                }
            }
            // Only elements whose path equals the record path are counted. All others get
            // repeatIndex 0.
            if (!(this.elementPath.Equals(this.currentPath))) {
                this.repeatIndex = 0;
            } else {
                // The first occurrence stores 0 and each later one increments. For example, a
                // second book at path /items/book gets index 1 and elementPath "/items/book[1]".
                count = 0;
                if (this.DepthCounters.qB(this.depth - 1).ContainsKey(element)) {
                    count = (int) this.DepthCounters.qB(this.depth - 1).qB(element);
                    count++;
                    this.DepthCounters.qB(this.depth - 1).qS(element, count);
                } else {
                    this.DepthCounters.qB(this.depth - 1).qS(element, count);
                }
                this.repeatIndex = count;
                if (this.repeatIndex >= 1) {
                    this.elementPath = this.elementPath + "[" + this.repeatIndex + "]";
                }
            }
        }
    }
}
