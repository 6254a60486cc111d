/*
 * Parses XML, or loosely formed HTML-like markup, one character at a time with a numbered-state
 * machine, and reports text, whitespace, tags, comments, declarations and marked sections to an
 * optional IXmlEventSink. Input from WriteText or AppendText goes through WriteChar into Process,
 * which fills the text, token and entity buffers and calls a Commit method when a construct ends.
 * The Commit methods resolve names, update the namespace scope stack and the open-element stack,
 * then call the Emit, StartElement and EndElement methods, which forward to the sink when one is
 * set. In strict mode prefixes are resolved against the scope stack, results are cached in
 * QualifiedNameCache, and mismatched end tags throw. With tree building on, each start tag creates
 * an XPathNode under CurrentNode, and FindNode and TrySelectNode later walk that tree by
 * slash-separated paths.
 */
using System;
using System.Collections;


namespace SqlFunctions
{
    #region XML Node Classes
    /// <summary>Streaming XML parser that reports markup to an event sink and can build a node tree.</summary>
    internal sealed class XmlStreamParser : CryptoConfigBase
    {
        /// <summary>
        /// Namespace with empty prefix and URI; ResetState restores defaultNamespace to this object
        /// before each document.
        /// </summary>
        private NamespaceDeclaration2 emptyNamespace = new NamespaceDeclaration2("", "");

        /// <summary>
        /// Current state of the character machine in Process; 0 is plain text, 8 is text right
        /// after a tag, and the other numbers are markup states entered from these two.
        /// </summary>
        private System.Int32 state = 0;

        /// <summary>
        /// Previous character seen by Process; used to detect two-character endings such as
        /// "/&gt;", "?&gt;" and "]&gt;".
        /// </summary>
        private System.Char lastChar = '\0';

        /// <summary>
        /// Character before lastChar; together with lastChar it lets state 24 detect the
        /// three-character ending "]]&gt;".
        /// </summary>
        private System.Char prevChar = '\0';

        /// <summary>Text (character data) buffer.</summary>
        private BufferBuilder text = null;

        /// <summary>Entity name buffer.</summary>
        private BufferBuilder entity = null;

        /// <summary>Current markup token buffer.</summary>
        private BufferBuilder token = null;

        /// <summary>Decoded entity value buffer.</summary>
        private BufferBuilder entityValue = null;

        /// <summary>
        /// When non-null, entities and comments are kept in their raw form in states 14, 16, 30 and
        /// 31 instead of being decoded or committed early.
        /// </summary>
        private BufferBuilder rawBuffer = null;

        /// <summary>Copy of all characters written to the parser (when capture is enabled).</summary>
        protected internal BufferBuilder CaptureBuffer = null;

        /// <summary>
        /// Name of the tag being opened; set by CommitElementName and cleared by CommitStartTag, so
        /// it only holds a value between those two calls.
        /// </summary>
        private System.String elementName = null;

        /// <summary>
        /// Name of the attribute whose value is being read; CommitAttributeValue uses it to pick
        /// between namespace declaration and ordinary attribute, then clears it.
        /// </summary>
        private System.String attributeName = null;

        /// <summary>
        /// Turns on namespace resolution, the open-element stack and the exceptions for unbalanced
        /// end tags and malformed markup; SetBuildTree forces it on.
        /// </summary>
        private System.Boolean strict = false;

        /// <summary>
        /// When set, start tags create XPathNode objects, text and CDATA are appended to the
        /// current node, and DecodeEntity decodes the predefined and numeric entities.
        /// </summary>
        private System.Boolean buildTree = false;

        /// <summary>
        /// When set, state 31 tolerates whitespace and further dashes after "--" instead of
        /// requiring '&gt;' straight away.
        /// </summary>
        private System.Boolean htmlComments = false;

        /// <summary>
        /// Stack of open element names kept only in strict mode; CommitEndTag compares each end tag
        /// with the last entry and pops it.
        /// </summary>
        protected internal ObjectList2 OpenElements = null;

        /// <summary>
        /// One entry per open element, pushed by CommitElementName and popped by CommitEndTag; an
        /// entry stays null until the element declares its first namespace, then becomes a list of
        /// NamespaceDeclaration2.
        /// </summary>
        protected internal ObjectList2 NamespaceScopes = null;

        /// <summary>
        /// Declarations gathered while parsing; TrySelectNode repoints this at the selected node's
        /// own list, so GetNamespaceDeclarationCount then reports that node.
        /// </summary>
        protected internal ObjectList2 NamespaceDeclarations = null;

        /// <summary>
        /// Maps a qualified name, and a qualified name joined with its URI, to a NodeName;
        /// GetOrAddQualifiedName fills it and AddCustomNamespace patches entries in place.
        /// </summary>
        protected internal System.Collections.Hashtable QualifiedNameCache = new System.Collections.Hashtable();

        private System.Boolean trackNamespaceDeclarations = true;

        /// <summary>
        /// Path stored by the last successful TrySelectNode; ResetAll clears it back to empty.
        /// </summary>
        private System.String selectedPath = "";

        /// <summary>
        /// When set, TrySelectNode stores the node's own GetPath result rather than the path string
        /// it was given.
        /// </summary>
        private System.Boolean resolveXPathOnSet = true;

        /// <summary>
        /// Attributes collected for the start tag being read; CommitStartTag hands the list to the
        /// new node and starts a fresh one, so each node keeps its own list.
        /// </summary>
        protected internal ObjectList2 PendingAttributes = null;

        /// <summary>
        /// Innermost open node while the tree is built; after the root closes it stays on the root,
        /// because a node without a parent is never popped.
        /// </summary>
        protected internal XPathNode CurrentNode = null;

        /// <summary>
        /// Node chosen by TrySelectNode; relative paths in FindNode start here, and the GetSelected
        /// methods read from it.
        /// </summary>
        protected internal XPathNode SelectedNode = null;

        /// <summary>
        /// Set when an xmlns declaration is committed and recomputed by CommitEndTag from the scope
        /// stack after each element closes.
        /// </summary>
        private NamespaceDeclaration2 defaultNamespace = null;

        /// <summary>
        /// Extra characters IsNameChar accepts; empty by default.
        /// </summary>
        private System.String extraNameChars = "";

        /// <summary>
        /// Extra characters IsWhitespace accepts; empty by default.
        /// </summary>
        private System.String extraWhitespaceChars = "";

        /// <summary>
        /// Bit 0x1 ignores unknown attribute prefixes and bit 0x2 ignores unknown element prefixes;
        /// the starting value 3 sets both.
        /// </summary>
        private System.Int32 prefixFlags = 3;

        /// <summary>
        /// When set, every newline in text makes CommitText(3) emit the finished line while holding
        /// back its trailing whitespace.
        /// </summary>
        private System.Boolean normalizeNewlines = true;

        /// <summary>
        /// Set by CommitStartTag for a SCRIPT element and cleared by its end tag; while set, state
        /// 1 turns start-tag-like markup back into text.
        /// </summary>
        private System.Boolean inScript = false;

        /// <summary>
        /// Keeps whitespace after a tag as text (state 8) and stops CommitText(2) from splitting
        /// trailing whitespace off as a separate token.
        /// </summary>
        private System.Boolean preserveWhitespace = false;

        /// <summary>
        /// Stored and reported through the ErrorOnEmptyAttr option of ApplyConfig.
        /// </summary>
        private System.Boolean errorOnEmptyAttr = false;

        /// <summary>
        /// Count of characters written since the last reset; WriteChar raises it before Process
        /// runs, so during Process it equals the one-based position of the current character.
        /// </summary>
        private System.Int32 position = 0;

        /// <summary>
        /// Zero-based offset of the '&lt;' that opened the current tag; stored in new nodes and
        /// used as the end extent of closed elements.
        /// </summary>
        private System.Int32 tagStart = 0;

        /// <summary>
        /// Receiver of all parse events; stays null when the constructor's owner does not implement
        /// IXmlEventSink, and then every Emit method does nothing.
        /// </summary>
        private IXmlEventSink sink = null;

        /// <summary>
        /// When set, Process calls ThrowPendingErrors after each character.
        /// </summary>
        private System.Boolean checkPendingException = true;

        /// <summary>
        /// Matches name=value pairs in an XML declaration: group 1 is the name, group 2 an optional
        /// quote, group 3 the value; a quoted value runs to the matching quote, while an unquoted
        /// value takes only word characters, so encoding='utf-8' yields name encoding and value
        /// utf-8.
        /// </summary>
        private static PatternMatcher attributePattern = new PatternMatcher("(\\w*)=(\"|')?((?:(?<=')[^']*)|(?:(?<=\")[^\"]*)|[\\w]*)\\2?");

        /// <summary>XmlStreamParser constructor.</summary>
        /// <param name="owner">Event sink to report markup to.</param>
        /// <param name="arg">Argument passed to the base class.</param>
        public XmlStreamParser(System.Object owner, System.Object arg) : base(arg)
        {
            // Only an owner that implements IXmlEventSink becomes the sink; any other object
            // leaves the parser without event output.
            if (owner is IXmlEventSink)
            {
                this.sink = (IXmlEventSink)owner;
            }

            // Capture starts on; the buffer is created before InitializeBuffers so that ResetState
            // empties it along with the other buffers.
            this.CaptureBuffer = new BufferBuilder();
            this.InitializeBuffers();
        }

        /// <summary>
        /// Each branch is tried through config.@or with an option name; when config.fa() is true
        /// the option's current value is returned as a string, otherwise it is set from config.fb()
        /// or, for CustomNamespace, config.fQ(). A handled option that is set returns an empty
        /// string.
        /// </summary>
        protected internal override System.String ApplyConfig(BindingContext config)
        {
            if (config.@or("IgnoreBadAttributePrefixes"))
            {
                if (config.fa())
                {
                    // Converts the bool from the prefix flags, so the answer is True or False as
                    // text.
                    return System.Convert.ToString(this.GetIgnoreBadAttributePrefixes());
                }

                this.SetIgnoreBadAttributePrefixes(config.fb());
            }
            else if (config.@or("IgnoreBadElementPrefixes"))
            {
                if (config.fa())
                {
                    return System.Convert.ToString(this.GetIgnoreBadElementPrefixes());
                }

                this.SetIgnoreBadElementPrefixes(config.fb());
            }
            else if (config.@or("CacheContent"))
            {
                if (config.fa())
                {
                    return System.Convert.ToString(this.IsCaptureEnabled());
                }

                this.SetCaptureEnabled(config.fb());
            }
            else if (config.@or("HTMLComments"))
            {
                if (config.fa())
                {
                    return System.Convert.ToString(this.htmlComments);
                }

                this.htmlComments = config.fb();
            }
            else if (config.@or("ResolveXPathOnSet"))
            {
                if (config.fa())
                {
                    return System.Convert.ToString(this.resolveXPathOnSet);
                }

                this.resolveXPathOnSet = config.fb();
            }
            else if (config.@or("CustomNamespace"))
            {
                if (config.fa())
                {
                    return "";
                }

                // Read access to CustomNamespace always yields an empty string; only writes have
                // an effect, through AddCustomNamespace.
                this.AddCustomNamespace(config.fQ());
            }
            else if (config.@or("PreserveWhitespace"))
            {
                if (config.fa())
                {
                    return System.Convert.ToString(this.preserveWhitespace);
                }

                this.preserveWhitespace = config.fb();
            }
            else if (config.@or("ErrorOnEmptyAttr"))
            {
                if (config.fa())
                {
                    return System.Convert.ToString(this.errorOnEmptyAttr);
                }

                this.errorOnEmptyAttr = config.fb();
            }
            else if (config.@or("HasXPath") && !config.fa())
            {
                // HasXPath is handled only when config.fa() is false; otherwise the test falls
                // through to the later branches and finally to the base class.
                return System.Convert.ToString(this.HasXPathMatch(config.fQ()));
            }
            else if (config.@or("CheckPendingException"))
            {
                if (config.fa())
                {
                    return System.Convert.ToString(this.checkPendingException);
                }

                this.checkPendingException = config.fb();
            }
            else
            {
                // Any option not named above is handed to the base class, which supplies the
                // result.
                return base.ApplyConfig(config);
            }

            return "";
        }

        /// <summary>Add new namespace.</summary>
        /// <remarks>Arguments: prefix:uri</remarks>
        public void AddCustomNamespace(System.String value)
        {
            // Splits at the first colon, so in "p:a:b" the prefix is "p" and the rest "a:b" is the
            // URI; a value without a colon is ignored.
            System.Int32 index = value.IndexOf(":");
            if (index > -1)
            {
                System.String prefix = ByteArrayUtils.lE(value, 0, index);
                System.String uri = ByteArrayUtils.sw(value, index + 1);
                NamespaceDeclaration2 declaration = new NamespaceDeclaration2(uri, prefix);
                // The declaration is recorded for counting, and separately made resolvable below,
                // either through the name cache or through the scope stack.
                if (this.trackNamespaceDeclarations)
                {
                    this.NamespaceDeclarations.Add(declaration);
                }

                // When names are already cached, cached entries with this prefix and an empty
                // BasePath get the new URI in place, and the declaration is not added to the scope
                // stack.
                if (SystemHelper2.GetCount(this.QualifiedNameCache) > 0)
                {
                    System.Collections.IEnumerator keys = SystemHelper2.GetDictionaryEnumerator(this.QualifiedNameCache);
                    while (keys.MoveNext())
                    {
                        System.String key = (System.String)keys.Current;
                        NodeName name = (NodeName)SystemHelper2.GetItem(this.QualifiedNameCache, key);
                        if (name.Prefix.Equals(prefix) && name.BasePath.Equals(""))
                        {
                            name.BasePath = uri;
                        }
                    }
                }
                else
                {
                    // With no open element there is no scope yet, so a null placeholder is pushed
                    // to become the document-level scope.
                    if (this.NamespaceScopes.CountItems() == 0)
                    {
                        this.NamespaceScopes.Add(null);
                    }

                    // The declaration joins the innermost scope, so it stays visible until that
                    // scope is popped by the matching end tag.
                    System.Int32 last = this.NamespaceScopes.CountItems() - 1;
                    ObjectList2 scope = (ObjectList2)this.NamespaceScopes.ElementAt(last);
                    if (scope == null)
                    {
                        scope = new ObjectList2();
                        this.NamespaceScopes.SetItem(scope, last);
                    }

                    scope.Add(declaration);
                }
            }
        }

        /// <summary>Set IgnoreBadAttributePrefixes attribute.</summary>
        /// <remarks>True: skip attributes with bad (unknown) prefixes (default is true).</remarks>
        public void SetIgnoreBadAttributePrefixes(System.Boolean value)
        {
            // Sets or clears bit 0x1 without touching bit 0x2; for example, from 3 clearing gives
            // 3 & ~1 = 2.
            this.prefixFlags = value ? this.prefixFlags | 0x1 : this.prefixFlags & ~0x1;
        }

        /// <summary>Get IgnoreBadAttributePrefixes attribute.</summary>
        public System.Boolean GetIgnoreBadAttributePrefixes()
        {
            return (this.prefixFlags & 0x1) != 0;
        }

        /// <summary>Set IgnoreBadElementPrefixes attribute.</summary>
        /// <remarks>True: skip element tags with bad (unknown) prefixes (default is true).</remarks>
        public void SetIgnoreBadElementPrefixes(System.Boolean value)
        {
            // Same as the attribute setter but on bit 0x2; from 3 clearing gives 1.
            this.prefixFlags = value ? this.prefixFlags | 0x2 : this.prefixFlags & ~0x2;
        }

        /// <summary>Get IgnoreBadElementPrefixes attribute.</summary>
        public System.Boolean GetIgnoreBadElementPrefixes()
        {
            return (this.prefixFlags & 0x2) != 0;
        }

        /// <summary>Check whether a raw buffer is in use.</summary>
        public System.Boolean HasRawBuffer()
        {
            return this.rawBuffer != null;
        }

        /// <summary>Create the private buffers.</summary>
        private void InitializeBuffers()
        {
            // The entity, token and entity value buffers start small because they hold single
            // names or values, while the text buffer takes the default size.
            this.text = new BufferBuilder();
            this.entity = new BufferBuilder(16);
            this.token = new BufferBuilder(16);
            this.entityValue = new BufferBuilder(16);
            this.OpenElements = new ObjectList2();
            this.NamespaceScopes = new ObjectList2();
            this.PendingAttributes = new ObjectList2();
            this.NamespaceDeclarations = new ObjectList2();
            // Lists must exist before ResetState, which clears them.
            this.ResetState();
        }

        /// <summary>Initialize class private members.</summary>
        private void ResetState()
        {
            this.state = 0;
            // A space rather than '\0' so the first characters of a document cannot complete a
            // "/>", "?>" or "]]>" check.
            this.lastChar = ' ';
            this.prevChar = ' ';
            this.inScript = false;
            this.text.Truncate(0);
            this.entity.Truncate(0);
            this.token.Truncate(0);
            this.entityValue.Truncate(0);
            this.elementName = "";
            this.attributeName = "";
            this.position = 0;
            this.tagStart = 0;
            this.OpenElements.Clear();
            this.NamespaceScopes.Clear();
            this.CurrentNode = null;
            this.SelectedNode = null;
            this.PendingAttributes.Clear();
            this.NamespaceDeclarations.Clear();
            // Restores the shared empty namespace so a new document does not inherit the last
            // one's default.
            this.defaultNamespace = this.emptyNamespace;

            if (this.CaptureBuffer != null)
            {
                this.CaptureBuffer.Truncate(0);
            }

            if (this.rawBuffer != null)
            {
                this.rawBuffer.Truncate(0);
            }

            // Every reset sets the charset back to utf-8; an encoding in a later XML declaration
            // changes it through CommitXmlDeclaration.
            this.SetCharset("utf-8");
        }

        /// <summary>Parse XML from string.</summary>
        public void WriteText(System.String value)
        {
            // Same as AppendText; characters are processed as they arrive, so a document may be
            // written in several pieces.
            this.AppendText(value);
        }

        /// <summary>Terminate parsing and reset all data.</summary>
        public void Reset()
        {
            this.ResetAll();
        }

        /// <summary>Set cache mode.</summary>
        /// <param name="enabled">'True' to turn on cache</param>
        public void SetCaptureEnabled(System.Boolean enabled)
        {
            // Enabling replaces the buffer with an empty one of capacity 65536, dropping anything
            // captured before; disabling sets it to null so WriteChar stops copying.
            this.CaptureBuffer = enabled ? new BufferBuilder(65536) : null;
        }

        /// <summary>Get cache mode.</summary>
        public System.Boolean IsCaptureEnabled()
        {
            return this.CaptureBuffer != null;
        }

        /// <summary>Get current path's attributes.</summary>
        public ObjectList2 GetAttributes()
        {
            // After TrySelectNode both sides refer to the same list, so before any selection this
            // returns the attributes collected for the current tag.
            return (this.SelectedNode != null) ? this.SelectedNode.Attributes : this.PendingAttributes;
        }

        /// <summary>Add an attribute to the current element.</summary>
        internal void AddAttribute(System.String localName, System.String uri, System.String prefix, System.String value)
        {
            // Adds to whichever list PendingAttributes refers to, which is the selected node's
            // list after a successful TrySelectNode.
            this.PendingAttributes.Add(new XmlAttribute(localName, uri, prefix, value));
        }

        /// <summary>Get child nodes of the selected node.</summary>
        public ObjectList2 GetChildNodes()
        {
            ObjectList2 result;
            // Returns an empty list when nothing is selected, so callers never receive null.
            if (this.SelectedNode == null)
            {
                result = new ObjectList2();
            }
            else
            {
                result = this.SelectedNode.GetChildren();
            }

            return result;
        }

        /// <summary>Count namespace declarations.</summary>
        public System.Int32 GetNamespaceDeclarationCount()
        {
            return this.NamespaceDeclarations.CountItems();
        }

        /// <summary>
        /// Translate line ends.
        /// </summary>
        /// <param name="c">true: split text at line ends (default is true)</param>
        public void SetNormalizeNewlines(System.Boolean c)
        {
            this.normalizeNewlines = c;
        }

        /// <summary>Build the node tree while parsing (turns on strict mode).</summary>
        public void SetBuildTree(System.Boolean value)
        {
            // Turning tree building off leaves strict mode as it was.
            this.buildTree = value;
            if (value)
            {
                this.strict = true;
            }
        }

        /// <summary>Set strict (namespace aware, validating) mode.</summary>
        public void SetStrictMode(System.Boolean value)
        {
            this.strict = value;
        }

        /// <summary>Parse XML from string.</summary>
        public void AppendText(System.String value)
        {
            // Each character goes through WriteChar, which captures, counts and processes it; a
            // null value throws on Length.
            System.Int32 length = value.Length;
            System.Int32 index = 0;
            while (index < length)
            {
                this.WriteChar(value[index]);
                ++index;
            }
        }

        /// <summary>Terminate parsing of XML string and reset all data.</summary>
        public void ResetAll()
        {
            // Text still waiting in the buffer is emitted before the clear, so a document that
            // ends in text does not lose it.
            this.CommitText(0);
            this.ResetState();
            this.selectedPath = "";
            this.SetError(null);
        }

        /// <summary>Get selected element's name.</summary>
        public System.String GetSelectedName()
        {
            // Each GetSelected method returns an empty string when no node is selected.
            return (this.SelectedNode != null) ? this.SelectedNode.GetLocalName() : "";
        }

        /// <summary>Get selected element's prefix.</summary>
        public System.String GetSelectedPrefix()
        {
            return (this.SelectedNode != null) ? this.SelectedNode.GetPrefix() : "";
        }

        /// <summary>Get selected element's text.</summary>
        public System.String GetSelectedText()
        {
            return (this.SelectedNode != null) ? this.SelectedNode.TextBuffer.GetText() : "";
        }

        /// <summary>Get the XPath of the last successful selection.</summary>
        public System.String GetSelectedValue()
        {
            return this.selectedPath;
        }

        /// <summary>Check whether an XPath resolves to a node.</summary>
        public System.Boolean HasXPathMatch(System.String path)
        {
            // Empty, null and "." never match, and without a built tree the answer is false
            // instead of the exception TrySelectNode throws.
            if (path == null || path.Equals("") || path.Equals("."))
            {
                return false;
            }

            if (this.CurrentNode == null)
            {
                return false;
            }

            return this.FindNode(path) != null;
        }

        /// <summary>Find node navigating XPath in the parse tree.</summary>
        public XPathNode FindNode(System.String path)
        {
            // A leading '/' marks an absolute path that starts at CurrentNode, which is the root
            // once parsing is done; it is stripped before the path is split.
            System.Boolean absolute = false;
            if (path.StartsWith("/"))
            {
                absolute = true;
                path = ByteArrayUtils.sw(path, 1);
            }

            XPathNode node;
            // A relative path starts from the selected node when there is one, so "b" after
            // selecting "/a" looks for a/b.
            if (!absolute && this.SelectedNode != null)
            {
                node = this.SelectedNode;
            }
            else
            {
                node = this.CurrentNode;
            }

            // Steps are split at '/'; when no step remains or there is no start node, the start
            // node itself, possibly null, is returned.
            StringTokenizer tokens = new StringTokenizer(path, "/");
            if (tokens.HasMoreTokens() && node != null)
            {
                node = node.Select(tokens, absolute);
            }

            return node;
        }

        /// <summary>Select an XPath and fail if it does not resolve.</summary>
        public void ValidateXPath(System.String path)
        {
            // Empty and "." are accepted without any selection; other paths throw error 207 when
            // they do not resolve.
            if (path != null && !path.Equals("") && !path.Equals("."))
            {
                if (!this.TrySelectNode(path))
                {
                    throw new Asn1Exception(207, "Invalid XPath.");
                }
            }
        }

        /// <summary>Set current path on the parse tree.</summary>
        /// <returns>True: if path resolved on an existing node.</returns>
        public System.Boolean TrySelectNode(System.String path)
        {
            if (path == null || path.Equals("") || path.Equals("."))
            {
                return false;
            }

            // A non-empty path with no tree throws error 210 rather than returning false.
            if (this.CurrentNode == null)
            {
                throw new Asn1Exception(210, "DOM tree unavailable (set BuildDOM to true and reparse).");
            }

            // On failure nothing changes, so the previous selection, attribute list and path stay
            // in place.
            XPathNode node = this.FindNode(path);
            if (node != null)
            {
                // Attribute and namespace lists are repointed at the node's own lists, so
                // GetAttributes, AddAttribute and GetNamespaceDeclarationCount work on the
                // selected node.
                this.SelectedNode = node;
                this.PendingAttributes = this.SelectedNode.Attributes;
                this.NamespaceDeclarations = this.SelectedNode.Namespaces;
                if (this.resolveXPathOnSet)
                {
                    path = node.GetPath();
                }

                this.selectedPath = path;
            }

            return node != null;
        }

        /// <summary>Check if 'c' is XML whitespace char.</summary>
        protected internal System.Boolean IsWhitespace(System.Char c)
        {
            // The fixed set is space, tab, newline, carriage return and form feed, plus any
            // character in extraWhitespaceChars.
            return c == ' ' || c == '\t' || c == '\n' || c == '\r' || c == '\f' || this.extraWhitespaceChars.IndexOf(c) != -1;
        }

        /// <summary>Check if 'c' is XML name char.</summary>
        protected internal System.Boolean IsNameChar(System.Char c)
        {
            // A name character is any name start character, or '-', '.', a digit, a few further
            // code point ranges, or a character from extraNameChars.
            return this.IsNameStartChar(c) || c == '-' || c == '.' || (c >= '0' && c <= '9') || c == (System.Char)183 || (c >= (System.Char)768 && c <= (System.Char)879) || (c >= (System.Char)8255 && c <= (System.Char)8256) || this.extraNameChars.IndexOf(c) != -1;
        }

        /// <summary>Check if 'c' is XML (element) name start char.</summary>
        protected internal System.Boolean IsNameStartChar(System.Char c)
        {
            // ':' counts as a start character, so a prefixed name such as "x:item" builds up as
            // one token and the prefix is split off later by the Resolve methods; ranges are
            // decimal code points and can only cover single UTF-16 chars.
            return c == ':'
                || (c >= 'A' && c <= 'Z')
                || c == '_'
                || (c >= 'a' && c <= 'z')
                || (c >= (System.Char)192 && c <= (System.Char)214)
                || (c >= (System.Char)216 && c <= (System.Char)246)
                || (c >= (System.Char)248 && c <= (System.Char)767)
                || (c >= (System.Char)880 && c <= (System.Char)893)
                || (c >= (System.Char)895 && c <= (System.Char)8191)
                || (c >= (System.Char)8204 && c <= (System.Char)8205)
                || (c >= (System.Char)8304 && c <= (System.Char)8591)
                || (c >= (System.Char)11264 && c <= (System.Char)12271)
                || (c >= (System.Char)12289 && c <= (System.Char)55295)
                || (c >= (System.Char)63744 && c <= (System.Char)64975)
                || (c >= (System.Char)65008 && c <= (System.Char)65533);
        }

        /// <summary>Check the collected tag name.</summary>
        private System.Boolean IsValidName(BufferBuilder name)
        {
            // Returns true for every buffer, so the tests in states 1 and 29 that call it depend
            // only on their other conditions.
            return true;
        }

        /// <summary>Append a character to the text buffer.</summary>
        private void AppendToText(System.Char c)
        {
            this.text.Append(c);
        }

        /// <summary>Append a string to the text buffer.</summary>
        private void AppendToText(System.String value)
        {
            this.text.Append(value);
        }

        /// <summary>Commit Text/CDATA.</summary>
        private void CommitText(System.Int32 mode)
        {
            // Commits nothing and keeps the buffer when it is empty, so repeated calls are cheap.
            if (this.text.GetLength() == 0)
            {
                //Skip empty text nodes
                return;
            }

            System.String value;
            System.Int32 end;
            switch (mode)
            {
                // Mode 0 emits the whole buffer as one text token and appends it to the current
                // node's text while the tree is built.
                case 0:
                    value = this.text.GetText();
                    this.EmitComment(value);
                    if (this.buildTree && this.CurrentNode != null)
                    {
                        this.CurrentNode.TextBuffer.Append(value);
                    }

                    break;

                // Mode 1 emits the whole buffer as whitespace; state 8 uses it for the run of
                // whitespace after a tag.
                case 1:
                    this.EmitWhitespace(this.text.GetText());
                    break;

                case 2:
                    //Split off trailing whitespace
                    end = this.text.GetLength();
                    // Scans back from the end to just after the last non-whitespace character; for
                    // "ab \n" end stops at 2, and an all-whitespace buffer leaves end at 0.
                    while (end > 0)
                    {
                        end--;
                        if (!this.IsWhitespace(ByteArrayUtils.sY(this.text, end)))
                        {
                            end++;
                            break;
                        }
                    }

                    // With whitespace preserved, the whole buffer counts as text and no whitespace
                    // token is split off.
                    if (this.preserveWhitespace)
                    {
                        end = this.text.GetLength();
                    }

                    if (end > 0)
                    {
                        value = ByteArrayUtils.ln(this.text, 0, end);
                        this.EmitComment(value);
                        if (this.buildTree && this.CurrentNode != null)
                        {
                            this.CurrentNode.TextBuffer.Append(value);
                        }
                    }

                    // Whatever follows end is emitted as a separate whitespace token; for "ab \n"
                    // that is " \n".
                    if (end < this.text.GetLength())
                    {
                        this.EmitWhitespace(ByteArrayUtils.sc(this.text, end));
                    }

                    break;

                case 3:
                    //Commit text up to trailing whitespace and keep the rest
                    end = this.text.GetLength();
                    // Mode 3 runs after each newline: for "ab \n" it emits "ab" and keeps " \n" as
                    // the start of the next buffer, so a line's trailing whitespace joins the
                    // following text.
                    while (end > 0)
                    {
                        end--;
                        if (!this.IsWhitespace(ByteArrayUtils.sY(this.text, end)))
                        {
                            end++;
                            break;
                        }
                    }

                    if (end > 0)
                    {
                        value = ByteArrayUtils.ln(this.text, 0, end);
                        this.EmitComment(value);
                        if (this.buildTree && this.CurrentNode != null)
                        {
                            this.CurrentNode.TextBuffer.Append(value);
                        }
                    }

                    // Replaces the buffer with the held-back tail and returns early, skipping the
                    // truncate below that would drop it.
                    this.text = new BufferBuilder(ByteArrayUtils.sc(this.text, end));
                    return;
            }

            // Modes 0, 1 and 2 consume the whole buffer.
            this.text.Truncate(0);
        }

        /// <summary>Convert entity into the entity value buffer.</summary>
        private void DecodeEntity(System.Char terminator)
        {
            // Pending text is emitted first, so the text before an entity and the entity's value
            // reach the sink as separate tokens.
            this.CommitText(0);
            this.entityValue.Truncate(0);
            System.String name = this.entity.GetText();
            // Decoding happens only while the tree is built; otherwise every entity falls through
            // to the raw form below.
            if (this.buildTree)
            {
                if (name.Equals("lt"))
                {
                    this.entityValue.Append("<");
                }
                else if (name.Equals("gt"))
                {
                    this.entityValue.Append(">");
                }
                else if (name.Equals("amp"))
                {
                    this.entityValue.Append("&");
                }
                else if (name.Equals("apos"))
                {
                    this.entityValue.Append("'");
                }
                else if (name.Equals("quot"))
                {
                    this.entityValue.Append("\"");
                }
                else if (name.StartsWith("#"))
                {
                    // References starting with "#x" go through ByteArrayUtils.oK and other "#"
                    // references through Int32.Parse; a value that throws leaves the buffer empty
                    // so the raw reference is kept.
                    try
                    {
                        System.Char c;
                        if (name.StartsWith("#x"))
                        {
                            c = (System.Char)ByteArrayUtils.oK(ByteArrayUtils.sw(name, 2));
                        }
                        else
                        {
                            c = (System.Char)System.Int32.Parse(ByteArrayUtils.sw(name, 1));
                        }

                        this.entityValue.Append(c);
                    }
                    catch (System.Exception)
                    {
                        //Invalid entity (not convertible) - left as is
                    }
                }
            }

            // Unknown or undecoded entities are rebuilt as written: "&copy;" stays "&copy;", and
            // "&copy" ended by a space stays "&copy" because only a ';' terminator is put back.
            if (this.entityValue.GetLength() == 0)
            {
                this.entityValue.Append('&');
                this.entityValue.Append(name);
                if (terminator == ';')
                {
                    this.entityValue.Append(terminator);
                }
            }

            // The sink may replace the value, and the entity name buffer is cleared for the next
            // reference.
            this.ApplyEntityReplacement(name, this.entityValue);
            this.entity.Truncate(0);
        }

        /// <summary>Commit the token of element tag's name.</summary>
        private void CommitElementName()
        {
            // Flushes text before the tag, then takes the token as the element name and opens a
            // fresh namespace scope, so xmlns attributes on this element land in its own scope
            // before CommitStartTag resolves its prefix.
            this.CommitText(0);
            this.elementName = this.token.GetText();
            this.token.Truncate(0);
            this.attributeName = "";
            this.PushNamespaceScope();
            // Only strict mode records the name, so only strict mode can detect unbalanced end
            // tags.
            if (this.strict)
            {
                this.OpenElements.AddItem(this.elementName);
            }
        }

        /// <summary>Commit the token of attribute's name.</summary>
        private void CommitAttributeName()
        {
            this.attributeName = this.token.GetText();
            this.token.Truncate(0);
        }

        /// <summary>Commit the token of attribute's value.</summary>
        private void CommitAttributeValue()
        {
            // In strict mode any attribute whose name starts with "xmlns" becomes a namespace
            // declaration instead of an attribute; "xmlns" alone declares prefix "" and "xmlns:p"
            // declares "p".
            if (this.strict && this.attributeName.StartsWith("xmlns"))
            {
                System.String prefix = "";
                System.Int32 colon = this.attributeName.IndexOf(":");
                if (colon > 0)
                {
                    prefix = ByteArrayUtils.sw(this.attributeName, colon + 1);
                }

                System.String uri = this.token.GetText();
                NamespaceDeclaration2 declaration = new NamespaceDeclaration2(uri, prefix);
                // defaultNamespace is set here only when the text after the colon is "xmlns"
                // itself.
                if (prefix.Equals("xmlns"))
                {
                    this.defaultNamespace = declaration;
                }

                if (this.trackNamespaceDeclarations)
                {
                    this.NamespaceDeclarations.Add(declaration);
                }

                // The declaration joins the scope of the element being opened, and the sink is
                // told of the new prefix mapping.
                this.AddNamespaceToScope(declaration);
                this.EmitNamespaceMapping(prefix, uri);
            }
            else
            {
                // An unknown prefix that throws still yields an attribute, built from the
                // unresolved name, so a bad prefix never drops the value.
                NodeName name = null;
                try
                {
                    name = this.ResolveAttributeName(this.attributeName);
                }
                catch (Asn1Exception)
                {
                    name = new NodeName(this.attributeName);
                }

                // Stores local name, URI, prefix and the collected value; the value is empty for
                // attributes written without '='.
                this.AddAttribute(name.LocalName, name.BasePath, name.Prefix, this.token.GetText());
            }

            this.attributeName = "";
            this.token.Truncate(0);
        }

        /// <summary>Commit an XML element node whose tag have no closure.</summary>
        private void CommitEmptyElement()
        {
            // CommitStartTag clears elementName, so the name is copied into the token first for
            // CommitEndTag, which reads the end tag's name from there.
            this.token.Truncate(0);
            this.token.Append(this.elementName);
            this.CommitStartTag(true);
            this.CommitEndTag(true);
        }

        /// <summary>Commit the start tag of XML element node.</summary>
        private void CommitStartTag(System.Boolean isEmpty)
        {
            NodeName name;
            // Strict mode resolves the prefix to a URI and may throw for an unknown element
            // prefix; otherwise the raw name is wrapped as is.
            if (this.strict)
            {
                name = this.ResolveElementName(this.elementName);
            }
            else
            {
                name = new NodeName(this.elementName);
            }

            // A six-character name that passes the ByteArrayUtils.sa check against "SCRIPT"
            // switches on script handling until its end tag.
            if (this.elementName.Length == 6 && ByteArrayUtils.sa(this.elementName, "SCRIPT"))
            {
                this.inScript = true;
            }

            this.StartElement(name.BasePath, name.LocalName, this.elementName, isEmpty);
            // The new node takes CurrentNode as parent, the collected attributes and declarations,
            // and the tag's start and end positions, then becomes the current node.
            if (this.buildTree)
            {
                this.CurrentNode = new XPathNode(this.CurrentNode, name, this.PendingAttributes, this.NamespaceDeclarations, this.tagStart, this.position);
            }

            // A fresh list keeps the node's attributes separate from those of the next tag.
            this.PendingAttributes = new ObjectList2();
            this.elementName = "";
        }

        /// <summary>Commit the end tag XML node.</summary>
        private void CommitEndTag(System.Boolean isEmpty)
        {
            // Flushes text first so the element's content reaches the sink and the node before the
            // end event.
            this.CommitText(0);
            System.String tagName = this.token.GetText();
            NodeName name;
            if (this.strict)
            {
                name = this.ResolveElementName(tagName);
            }
            else
            {
                name = new NodeName(tagName);
            }

            // Leaving a SCRIPT element restores normal tag parsing in state 1.
            if (this.inScript && ByteArrayUtils.sa(tagName, "SCRIPT"))
            {
                this.inScript = false;
            }

            // The end event is sent before the balance check, so the sink sees an end tag even
            // when strict mode then throws for it.
            this.EndElement(name.BasePath, name.LocalName, tagName, isEmpty);
            // Records end positions on the closing node, attaches it to its parent and steps up;
            // the root has no parent, so it stays current after the document ends.
            if (this.buildTree && this.CurrentNode != null)
            {
                this.CurrentNode.Index = this.position;
                if (isEmpty)
                {
                    this.CurrentNode.Extent = this.CurrentNode.Depth;
                }
                else
                {
                    this.CurrentNode.Extent = this.tagStart;
                }

                if (this.CurrentNode.GetParent() != null)
                {
                    this.CurrentNode.GetParent().AppendChild(this.CurrentNode);
                    this.CurrentNode = this.CurrentNode.GetParent();
                }
            }

            if (this.strict)
            {
                // The end tag must match the most recently opened name exactly, including prefix;
                // an end tag with nothing open also throws error 201.
                if (this.OpenElements.IsEmpty() || !tagName.Equals(this.OpenElements.GetLast()))
                {
                    throw new Asn1Exception(201, "Unbalanced element tag: " + tagName);
                }

                this.OpenElements.Truncate(this.OpenElements.CountItems() - 1);
                // Before the innermost scope is popped, the sink is told that each namespace it
                // declared goes out of scope.
                ObjectList2 scope = (ObjectList2)this.NamespaceScopes.ElementAt(this.NamespaceScopes.CountItems() - 1);
                if (scope != null)
                {
                    for (System.Int32 index = 0; index < scope.CountItems(); index++)
                    {
                        NamespaceDeclaration2 declaration = (NamespaceDeclaration2)scope.ElementAt(index);
                        this.EmitNamespaceDeclaration(declaration.GetUri());
                    }
                }
            }

            // Popping on an empty stack does nothing, so stray end tags in non-strict mode leave
            // it empty.
            this.PopNamespaceScope();
            // Recomputes the default namespace from whatever prefix "" declaration is still in
            // scope, or null when there is none.
            this.defaultNamespace = this.FindNamespace("");
            this.token.Truncate(0);
        }

        /// <summary>Commit XML comment node.</summary>
        private void CommitComment()
        {
            // The comment body collected in the token is sent to the sink, after any pending text.
            this.CommitText(0);
            this.EmitCommentEnd(this.token.GetText());
            this.token.Truncate(0);
        }

        /// <summary>Commit the token of XML declaration.</summary>
        private void CommitXmlDeclaration()
        {
            // Every "<?...?>" construct comes here, not only the XML declaration; the part after
            // the first space is scanned for name=value pairs.
            this.CommitText(0);
            System.String declaration = this.token.GetText();
            System.Int32 space = declaration.IndexOf(" ");
            if (space > -1)
            {
                System.String attributes = ByteArrayUtils.sw(declaration, space + 1);
                MatchEnumerator2 match = attributePattern.Match(attributes);
                if (match.HasCurrent())
                {
                    do
                    {
                        System.String name = match.GetGroup(1);
                        System.String value = match.GetGroup(3);
                        // An encoding pair changes the charset used by EmitComment for later text.
                        if (ByteArrayUtils.sa(name, "encoding"))
                        {
                            this.SetCharset(value);
                        }

                        // The pairs sit in PendingAttributes only during the EmitXmlDeclaration
                        // call, so a sink calling GetAttributes then, with no node selected, sees
                        // them.
                        this.PendingAttributes.Add(new XmlAttribute(name, "", "", value));
                    }
                    while (match.MoveNext());
                }
            }

            this.EmitXmlDeclaration(declaration);
            // Clearing afterwards keeps the pairs from becoming attributes of the next element.
            this.PendingAttributes.Clear();
            this.token.Truncate(0);
        }

        /// <summary>Commit the token of a document type declaration.</summary>
        private void CommitDocType()
        {
            this.CommitText(0);
            this.EmitDocType(this.token.GetText());
            this.token.Truncate(0);
        }

        /// <summary>Commit a marked section (CDATA).</summary>
        private void CommitMarkedSection()
        {
            // The marked section keyword from the token and its content from the text buffer go to
            // the sink; state 1 already flushed the text buffer on '!', so it holds only the
            // section's content.
            this.EmitProcessingInstruction(this.token.GetText().Trim(), this.text.GetText());
            // Only a CDATA section adds its content to the current node's text; other keywords are
            // reported but not stored.
            if (this.buildTree && this.token.GetText().Equals("CDATA") && this.CurrentNode != null)
            {
                this.CurrentNode.TextBuffer.Append(this.text);
            }

            this.token.Truncate(0);
            this.text.Truncate(0);
        }

        /// <summary>Return the element name from a string of form [nsprefix:name].</summary>
        private NodeName ResolveElementName(System.String qualifiedName)
        {
            // A cached name is checked against the current scopes, because the same prefix can map
            // to another URI deeper in the document; a different URI gives a new cache entry.
            NodeName name = this.GetCachedName(qualifiedName);
            if (name != null)
            {
                System.String uri = this.ResolveElementPrefix(name.Prefix);
                if (uri != name.BasePath)
                {
                    name = this.GetOrAddQualifiedName(qualifiedName, name.Prefix, name.LocalName, uri);
                }
            }
            else
            {
                // Without a colon IndexOf returns -1, so the whole name is the local name and the
                // prefix stays empty; "x:item" gives prefix "x" and local name "item".
                System.Int32 colon = qualifiedName.IndexOf(':');
                System.String localName = ByteArrayUtils.sw(qualifiedName, colon + 1);
                System.String prefix = "";
                if (colon > 0)
                {
                    prefix = ByteArrayUtils.lE(qualifiedName, 0, colon);
                }

                System.String uri = this.ResolveElementPrefix(prefix);
                name = this.GetOrAddQualifiedName(qualifiedName, prefix, localName, uri);
            }

            return name;
        }

        /// <summary>Resolve namespace prefix of an XML element start tag.</summary>
        private System.String ResolveElementPrefix(System.String prefix)
        {
            // Unprefixed names look up prefix "" too, so without an in-scope default declaration
            // they also take this error path.
            NamespaceDeclaration2 declaration = this.FindNamespace(prefix);
            if (declaration == null)
            {
                Asn1Exception error = new Asn1Exception(202, "Unknown element prefix (can't find namespace).");
                // With bit 0x2 clear the error is thrown; otherwise it goes to ReportError and the
                // element gets an empty URI.
                if (!this.GetIgnoreBadElementPrefixes())
                {
                    throw error;
                }

                this.ReportError(error);
                return "";
            }

            return declaration.GetUri();
        }

        /// <summary>Resolve namespace prefix of an XML attribute.</summary>
        private System.String ResolveAttributePrefix(System.String prefix)
        {
            // Unprefixed attributes get an empty URI without any scope lookup.
            if (prefix == null || prefix.Length == 0)
            {
                return "";
            }

            NamespaceDeclaration2 declaration = this.FindNamespace(prefix);
            if (declaration == null)
            {
                Asn1Exception error = new Asn1Exception(203, "Unknown attribute prefix (can't find namespace).");
                // With bit 0x1 clear the error is thrown, and CommitAttributeValue then falls back
                // to the unresolved name; otherwise the error is reported and the URI is empty.
                if (!this.GetIgnoreBadAttributePrefixes())
                {
                    throw error;
                }

                this.ReportError(error);
                return "";
            }

            return declaration.GetUri();
        }

        /// <summary>Get cached name.</summary>
        private NodeName GetCachedName(System.String key)
        {
            return (NodeName)SystemHelper2.GetItem(this.QualifiedNameCache, key);
        }

        /// <summary>Cache and return new name.</summary>
        internal NodeName GetOrAddQualifiedName(System.String qualifiedName, System.String prefix, System.String localName, System.String uri)
        {
            // Names with a URI are keyed as name plus ':' plus URI, so "x:item" under URI u1
            // becomes "x:item:u1" and the same prefix bound elsewhere gets its own entry.
            System.String key = qualifiedName;
            if (uri != null && uri.Length > 0)
            {
                key = key + ":" + uri;
            }

            NodeName name = (NodeName)SystemHelper2.GetItem(this.QualifiedNameCache, key);
            if (name == null)
            {
                name = new NodeName(prefix, localName, uri, qualifiedName);
                SystemHelper2.SetItem(this.QualifiedNameCache, key, name);
                // A name with a URI is also stored under its bare qualified name, so the next
                // GetCachedName finds the latest binding and re-checks it against the scopes.
                if (uri != null && uri.Length > 0)
                {
                    SystemHelper2.SetItem(this.QualifiedNameCache, qualifiedName, name);
                }
            }

            return name;
        }

        /// <summary>Remove last namespace scope.</summary>
        private void PopNamespaceScope()
        {
            if (this.NamespaceScopes.CountItems() > 0)
            {
                this.NamespaceScopes.Truncate(this.NamespaceScopes.CountItems() - 1);
            }
        }

        /// <summary>Add a new namespace scope.</summary>
        private void PushNamespaceScope()
        {
            this.NamespaceScopes.Add(null);
        }

        /// <summary>Append a namespace declaration to the current scope.</summary>
        private void AddNamespaceToScope(NamespaceDeclaration2 declaration)
        {
            // The scope of the innermost open element is created on first use, replacing its null
            // placeholder.
            System.Int32 last = this.NamespaceScopes.CountItems() - 1;
            ObjectList2 scope = (ObjectList2)this.NamespaceScopes.ElementAt(last);
            if (scope == null)
            {
                scope = new ObjectList2();
                this.NamespaceScopes.SetItem(scope, last);
            }

            scope.Add(declaration);
        }

        /// <summary>Find the innermost namespace declaration of a prefix.</summary>
        private NamespaceDeclaration2 FindNamespace(System.String prefix)
        {
            prefix = prefix == null ? "" : prefix;
            // Scopes are searched from innermost outward, so an inner declaration hides an outer
            // one with the same prefix.
            for (System.Int32 scopeIndex = this.NamespaceScopes.CountItems() - 1; scopeIndex >= 0; scopeIndex--)
            {
                ObjectList2 scope = (ObjectList2)this.NamespaceScopes.ElementAt(scopeIndex);
                if (scope != null)
                {
                    for (System.Int32 index = 0; index < scope.CountItems(); index++)
                    {
                        NamespaceDeclaration2 declaration = (NamespaceDeclaration2)scope.ElementAt(index);
                        if (prefix.Equals(declaration.GetPrefix()))
                        {
                            return declaration;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>Return the attribute name from a string of form [nsprefix:name].</summary>
        private NodeName ResolveAttributeName(System.String qualifiedName)
        {
            // Same caching scheme as ResolveElementName, but using the attribute prefix rules.
            NodeName name = this.GetCachedName(qualifiedName);
            if (name != null)
            {
                System.String uri = this.ResolveAttributePrefix(name.Prefix);
                if (uri != name.BasePath)
                {
                    name = this.GetOrAddQualifiedName(qualifiedName, name.Prefix, name.LocalName, uri);
                }
            }
            else
            {
                System.String localName = qualifiedName;
                System.String uri = "";
                System.String prefix = "";
                System.Int32 colon = qualifiedName.IndexOf(':');
                if (colon > 0)
                {
                    prefix = ByteArrayUtils.lE(qualifiedName, 0, colon);
                    // The "xml" prefix is bound to its fixed namespace without any declaration;
                    // other prefixes are looked up in the scopes.
                    if (prefix.Equals("xml"))
                    {
                        uri = "http://www.w3.org/XML/1998/namespace";
                    }

                    localName = ByteArrayUtils.sw(qualifiedName, colon + 1);
                }

                if (uri.Length == 0)
                {
                    uri = this.ResolveAttributePrefix(prefix);
                }

                name = this.GetOrAddQualifiedName(qualifiedName, prefix, localName, uri);
            }

            return name;
        }

        /// <summary>Append a character to the parser.</summary>
        protected internal void WriteChar(System.Char c)
        {
            //Always append char to the capture buffers
            if (this.CaptureBuffer != null)
            {
                // Copies are made before processing, so the capture holds the input exactly as
                // written even when Process later throws.
                this.CaptureBuffer.Append(c);
            }

            if (this.rawBuffer != null)
            {
                this.rawBuffer.Append(c);
            }

            // Raised before Process so tag positions computed there count the current character.
            this.position++;

            this.Process(c);
        }

        /// <summary>Run the markup state machine on one character.</summary>
        private void Process(System.Char c)
        {
            // Each case consumes one character; several cases hand the character back to Process
            // in a new state instead of consuming it.
            switch (this.state)
            {
                case 8:
                case 0:
                    // State 8 collects whitespace after a tag; at the first other character that
                    // run is emitted as a whitespace token, unless whitespace is preserved and the
                    // character is not '<', in which case it stays as the start of the text.
                    if (this.state == 8)
                    {
                        if (this.IsWhitespace(c))
                        {
                            this.AppendToText(c);
                            break;
                        }

                        if (c == '<' || !this.preserveWhitespace)
                        {
                            this.CommitText(1);
                        }

                        this.state = 0;
                    }

                    // From here on the character is handled as plain text.
                    switch (c)
                    {
                        case '&':
                            this.entity.Truncate(0);
                            this.state = 14;
                            break;

                        case '<':
                            // Text before the tag is committed with mode 2, which splits its
                            // trailing whitespace off as a whitespace token.
                            this.CommitText(2);
                            this.token.Truncate(0);
                            this.state = 2;
                            break;

                        case '\n':
                            this.AppendToText(c);
                            //Translate XML Line ends
                            if (this.normalizeNewlines)
                            {
                                // With normalization, each finished line is emitted at its
                                // newline, with trailing whitespace held back for the next token.
                                this.CommitText(3);
                            }

                            break;

                        default:
                            this.AppendToText(c);
                            break;
                    }

                    break;

                // Entity reference in text: name characters and '#' build the entity name, and the
                // first other character ends it.
                case 14:
                    if (this.IsNameChar(c) || c == '#')
                    {
                        this.entity.Append(c);
                        break;
                    }

                    // Without a raw buffer the entity is decoded and its value appended to the
                    // text.
                    if (!this.HasRawBuffer())
                    {
                        this.DecodeEntity(c);
                        this.AppendToText(this.entityValue.GetText());
                    }
                    else
                    {
                        this.AppendToText(this.entity.GetText());
                        this.AppendToText(c);
                        this.entity.Truncate(0);
                    }

                    this.state = 0;
                    // A terminator other than ';' belongs to the following input, so it is
                    // processed again in text state; for "&amp<b>" the '<' then opens a tag.
                    if (c != ';')
                    {
                        this.Process(c);
                        // Returns after the nested call so lastChar, prevChar and the
                        // pending-error check are not updated twice for one character.
                        return;
                    }

                    break;

                // Entity inside an unquoted attribute value: the decoded value joins the value
                // token and parsing returns to state 7.
                case 15:
                    if (this.IsNameChar(c) || c == '#')
                    {
                        this.entity.Append(c);
                        break;
                    }

                    this.DecodeEntity(c);
                    this.token.Append(this.entityValue.GetText());
                    this.state = 7;
                    if (c != ';')
                    {
                        this.Process(c);
                        return;
                    }

                    break;

                // Entity inside a single-quoted attribute value; it returns to state 11, so a
                // closing quote used as terminator is processed again and ends the value.
                case 16:
                    if (this.IsNameChar(c) || c == '#')
                    {
                        this.entity.Append(c);
                        break;
                    }

                    if (!this.HasRawBuffer())
                    {
                        this.DecodeEntity(c);
                        this.token.Append(this.entityValue.GetText());
                    }
                    else
                    {
                        this.token.Append("&");
                        this.token.Append(this.entity.GetText());
                        this.token.Append(c);
                        this.entity.Truncate(0);
                    }

                    this.state = 11;
                    if (c != ';')
                    {
                        this.Process(c);
                        return;
                    }

                    break;

                // Entity inside a double-quoted attribute value; it returns to state 12 in the
                // same way.
                case 17:
                    if (this.IsNameChar(c) || c == '#')
                    {
                        this.entity.Append(c);
                        break;
                    }

                    this.DecodeEntity(c);
                    this.token.Append(this.entityValue.GetText());
                    this.state = 12;
                    if (c != ';')
                    {
                        this.Process(c);
                        return;
                    }

                    break;

                // Inside "<?...?>": characters gather in the token until '>' follows '?'.
                case 21:
                    if (c == '>' && this.lastChar == '?')
                    {
                        // The '?' of "?>" was already appended, so it is removed before the token
                        // is committed.
                        if (this.token.GetLength() > 0)
                        {
                            this.token.Truncate(this.token.GetLength() - 1);
                        }

                        this.CommitXmlDeclaration();
                        this.state = 8;
                    }
                    else
                    {
                        this.token.Append(c);
                    }

                    break;

                // After "<!-": a second '-' starts the comment body; any other character treats
                // the markup as a declaration in state 23 and keeps it in the token.
                case 19:
                    if (c == '-')
                    {
                        this.token.Truncate(0);
                        this.state = 20;
                    }
                    else
                    {
                        this.state = 23;
                        this.token.Append(c);
                    }

                    break;

                // Comment body; a '-' is held back until the next character shows whether it
                // begins "--".
                case 20:
                    if (c == '-')
                    {
                        this.state = 30;
                    }
                    else
                    {
                        this.token.Append(c);
                    }

                    break;

                // One '-' seen inside a comment; a second ends the body, while any other character
                // puts the held '-' back, so "a-b" keeps its dash.
                case 30:
                    if (c == '-')
                    {
                        // Without a raw buffer the comment is committed as soon as "--" is seen,
                        // before the closing '>'.
                        if (!this.HasRawBuffer())
                        {
                            this.CommitComment();
                        }

                        this.state = 31;
                    }
                    else
                    {
                        this.token.Append(this.lastChar);
                        this.token.Append(c);
                        this.state = 20;
                    }

                    break;

                // After "--" only '>' may follow, else error 204; with HTML comments on,
                // whitespace is skipped and a '-' returns to state 19, where another '-' opens a
                // further comment body.
                case 31:
                    if (this.htmlComments)
                    {
                        if (c == '-')
                        {
                            this.state = 19;
                            break;
                        }

                        if (char.IsWhiteSpace(c))
                        {
                            break;
                        }
                    }

                    if (c != '>')
                    {
                        throw new Asn1Exception(204, "Invalid XML: extra characters in comment declaration.");
                    }

                    if (this.HasRawBuffer())
                    {
                        this.CommitComment();
                    }

                    this.state = 8;
                    break;

                // After "<![": the keyword gathers in the token until '[' opens the content;
                // "<![name]>" without content ends on '>' after ']'.
                case 25:
                    if (c == '[')
                    {
                        this.state = 24;
                    }
                    else if (c == '>' && this.lastChar == ']')
                    {
                        // The ']' before '>' was already appended, so it is dropped from the
                        // keyword.
                        this.token.Truncate(this.token.GetLength() - 1);
                        this.CommitMarkedSection();
                        this.state = 0;
                    }
                    else
                    {
                        this.token.Append(c);
                    }

                    break;

                // Marked section content; it ends at "]]>", whose two ']' characters were already
                // appended to the text.
                case 24:
                    if (c == '>' && this.lastChar == ']' && this.prevChar == ']')
                    {
                        // Drops the two ']' characters so the section holds only its content.
                        this.text.Truncate(this.text.GetLength() - 2);
                        this.CommitMarkedSection();
                        this.state = 0;
                    }
                    else
                    {
                        this.text.Append(c);
                    }

                    break;

                // After "<!": '[' starts a marked section, '-' a possible comment, a bare '>' is
                // skipped, and anything else begins a declaration such as DOCTYPE.
                case 22:
                    if (c == '[')
                    {
                        this.state = 25;
                    }
                    else if (c == '-')
                    {
                        this.token.Append(c);
                        this.state = 19;
                    }
                    else if (c == '>')
                    {
                        this.state = 8;
                    }
                    else
                    {
                        this.state = 23;
                        this.token.Append(c);
                    }

                    break;

                // Declaration body; brackets and quotes switch to states that ignore '>', so
                // "<!DOCTYPE a [<!ENTITY b \"c\">]>" only ends at the final '>'.
                case 23:
                    if (c == '>')
                    {
                        this.state = 8;
                        this.CommitDocType();
                        break;
                    }

                    // The opening character is kept in the token, so the sink receives the
                    // declaration text in full.
                    if (c == '[')
                    {
                        this.state = 28;
                    }
                    else if (c == '"')
                    {
                        this.state = 27;
                    }
                    else if (c == '\'')
                    {
                        this.state = 26;
                    }

                    this.token.Append(c);
                    break;

                // Inside the bracketed internal subset; only ']' returns to the declaration body.
                case 28:
                    if (c == ']')
                    {
                        this.state = 23;
                    }

                    this.token.Append(c);
                    break;

                // Inside a single-quoted literal of a declaration; only the closing quote returns
                // to state 23.
                case 26:
                    if (c == '\'')
                    {
                        this.state = 23;
                    }

                    this.token.Append(c);
                    break;

                // Inside a double-quoted literal of a declaration; only the closing quote returns
                // to state 23.
                case 27:
                    if (c == '"')
                    {
                        this.state = 23;
                    }

                    this.token.Append(c);
                    break;

                // Tag name state; state 2 is the first character after '<' and state 1 each later
                // character of the name.
                case 1:
                case 2:
                    if (this.state == 2)
                    {
                        // position already counts this character, so position - 2 is the
                        // zero-based offset of the '<'; for "<a" at the start it is 0.
                        this.tagStart = this.position - 2;
                        // A '<' not followed by a name start, '/', '?' or '!' is ordinary text;
                        // for "a < b" the '<' joins the text and the space is processed again.
                        if (!this.IsNameStartChar(c) && c != '/' && c != '?' && c != '!')
                        {
                            //Invalid tag indicator - treat as Text, rewind the last char '<'
                            this.AppendToText('<');
                            this.state = 0;
                            this.Process(c);
                            return;
                        }

                        this.state = 1;
                    }

                    // Name characters, including ':', extend the tag name.
                    if (this.IsNameChar(c))
                    {
                        //Append XML Name character to the token
                        this.token.Append(c);
                    }
                    else if (c == '!')
                    {
                        // A '!' or '?' after '<' discards the token and flushes text, then moves
                        // to declaration or processing-instruction parsing.
                        this.token.Truncate(0);
                        this.CommitText(0);
                        this.state = 22;
                    }
                    else if (c == '?')
                    {
                        this.token.Truncate(0);
                        this.CommitText(0);
                        this.state = 21;
                    }
                    else if (c == '/' && this.lastChar == '<')
                    {
                        // '/' directly after '<' starts an end tag; this test comes before the
                        // script check, so end tags are still parsed inside SCRIPT.
                        this.state = 13;
                    }
                    else if (this.inScript || !this.IsValidName(this.token))
                    {
                        // Inside SCRIPT the '<' and the collected name go back into the text and
                        // the ending character is processed again as text.
                        this.AppendToText('<');
                        this.AppendToText(this.token.GetText());
                        this.state = 0;
                        this.Process(c);
                        return;
                    }
                    else
                    {
                        // Any other character ends the name; '>' closes the tag straight away, and
                        // whitespace or '/' moves on to the attributes.
                        this.CommitElementName();
                        if (c == '>')
                        {
                            // For "<br/>" the '/' already sent parsing to state 3, so this check
                            // only matters if the name itself were ended by '>' after '/'.
                            if (this.lastChar == '/')
                            {
                                this.CommitEmptyElement();
                            }
                            else
                            {
                                this.CommitStartTag(false);
                            }

                            this.state = 8;
                        }
                        else
                        {
                            this.state = 3;
                        }
                    }

                    break;

                // Between attributes: whitespace and '/' are skipped, '>' closes the tag, and any
                // other character starts an attribute name.
                case 3:
                    if (this.IsWhitespace(c) || c == '/')
                    {
                        break;
                    }

                    if (c == '>')
                    {
                        // A '/' right before '>' makes the element empty, so "<br/>" produces a
                        // start and an end event together.
                        if (this.lastChar == '/')
                        {
                            this.CommitEmptyElement();
                        }
                        else
                        {
                            this.CommitStartTag(false);
                        }

                        this.state = 8;
                        break;
                    }

                    this.token.Append(c);
                    this.state = 4;
                    break;

                // Attribute name; whitespace, '>', '=' or '/' ends it.
                case 4:
                    if (this.IsWhitespace(c) || c == '>' || c == '=' || c == '/')
                    {
                        this.CommitAttributeName();
                        if (this.IsWhitespace(c))
                        {
                            this.state = 5;
                            break;
                        }

                        // '>' or '/' without '=' commits the attribute with an empty value, so
                        // "<input checked>" yields checked with value "".
                        if (c != '=')
                        {
                            this.CommitAttributeValue();
                        }

                        if (c == '>')
                        {
                            if (this.lastChar == '/')
                            {
                                this.CommitEmptyElement();
                            }
                            else
                            {
                                this.CommitStartTag(false);
                            }

                            this.state = 8;
                            break;
                        }

                        // '=' moves on to the value and '/' waits in state 5 for the next
                        // character.
                        this.state = c == '=' ? 6 : 5;
                    }
                    else
                    {
                        this.token.Append(c);
                    }

                    break;

                // After an attribute name and whitespace: '=' leads to the value, while '>' or
                // another name character commits the previous attribute without a value.
                case 5:
                    if (this.IsWhitespace(c))
                    {
                        break;
                    }

                    switch (c)
                    {
                        case '>':
                            this.CommitAttributeValue();
                            if (this.lastChar == '/')
                            {
                                this.CommitEmptyElement();
                            }
                            else
                            {
                                this.CommitStartTag(false);
                            }

                            this.state = 8;
                            break;

                        case '=':
                            this.state = 6;
                            break;

                        default:
                            // The new character is the first character of the next attribute name.
                            this.CommitAttributeValue();
                            this.token.Append(c);
                            this.state = 4;
                            break;
                    }

                    break;

                // After '=': a quote opens a quoted value, '&' an entity, and anything else starts
                // an unquoted value.
                case 6:
                    if (this.IsWhitespace(c))
                    {
                        break;
                    }

                    switch (c)
                    {
                        case '>':
                            // "name=>" is rejected with error 204 in strict mode; otherwise the
                            // attribute gets an empty value.
                            if (this.strict)
                            {
                                throw new Asn1Exception(204, "Invalid XML markup.");
                            }

                            this.CommitAttributeValue();
                            if (this.lastChar == '/')
                            {
                                this.CommitEmptyElement();
                            }
                            else
                            {
                                this.CommitStartTag(false);
                            }

                            this.state = 8;
                            break;

                        case '\'':
                            this.state = 11;
                            break;

                        case '"':
                            this.state = 12;
                            break;

                        case '&':
                            this.entity.Truncate(0);
                            this.state = 15;
                            break;

                        default:
                            this.token.Append(c);
                            this.state = 7;
                            break;
                    }

                    break;

                // Unquoted attribute value; it ends at whitespace or '>', and an '&' starts an
                // entity.
                case 7:
                    if (c == '&')
                    {
                        this.entity.Truncate(0);
                        this.state = 15;
                    }
                    else if (this.IsWhitespace(c) || c == '>')
                    {
                        // For "<a x=1/>" the '/' was added to the value, so it is removed before
                        // the commit, leaving "1", and the element is then committed as empty.
                        if (c == '>' && this.lastChar == '/')
                        {
                            this.token.Truncate(this.token.GetLength() - 1);
                        }

                        this.CommitAttributeValue();
                        if (c == '>')
                        {
                            if (this.lastChar == '/')
                            {
                                this.CommitEmptyElement();
                            }
                            else
                            {
                                this.CommitStartTag(false);
                            }

                            this.state = 8;
                            break;
                        }

                        this.state = 3;
                    }
                    else
                    {
                        this.token.Append(c);
                    }

                    break;

                // Single-quoted value; only the closing single quote ends it, so double quotes and
                // '>' are kept as value characters.
                case 11:
                    switch (c)
                    {
                        case '&':
                            this.entity.Truncate(0);
                            this.state = 16;
                            break;

                        case '\'':
                            this.CommitAttributeValue();
                            this.state = 3;
                            break;

                        default:
                            this.token.Append(c);
                            break;
                    }

                    break;

                // Double-quoted value; only the closing double quote ends it.
                case 12:
                    switch (c)
                    {
                        case '&':
                            this.entity.Truncate(0);
                            this.state = 17;
                            break;

                        case '"':
                            this.CommitAttributeValue();
                            this.state = 3;
                            break;

                        default:
                            this.token.Append(c);
                            break;
                    }

                    break;

                // End tag name after "</"; a first character that cannot start a name makes the
                // "</" plain text, and the first non-name character after the name moves on to
                // state 29 and is processed again.
                case 13:
                    // lastChar is still '/' only for the first character after "</".
                    if (this.lastChar == '/' && !this.IsNameStartChar(c))
                    {
                        this.AppendToText("</");
                        this.state = 0;
                        this.Process(c);
                    }
                    else if (this.IsNameChar(c))
                    {
                        this.token.Append(c);
                    }
                    else
                    {
                        this.state = 29;
                        this.Process(c);
                    }

                    break;

                // Whitespace after the end tag name is skipped; the first other character commits
                // the end tag.
                case 29:
                    if (!this.IsWhitespace(c))
                    {
                        if (!this.IsValidName(this.token))
                        {
                            this.AppendToText("</");
                            this.AppendToText(this.token.GetText());
                            this.state = 0;
                            this.Process(c);
                            return;
                        }

                        this.CommitEndTag(false);
                        // If that character is not '>', state 18 consumes the rest of the end tag.
                        this.state = c != '>' ? 18 : 8;
                    }

                    break;

                // Extra characters in an end tag throw error 204 in strict mode; otherwise they
                // are skipped up to '>', and parsing resumes in state 0 instead of state 8.
                case 18:
                    if (this.strict)
                    {
                        throw new Asn1Exception(204, "Invalid XML markup.");
                    }

                    if (c == '>')
                    {
                        this.state = 0;
                    }

                    break;

                default:
                    break;
            }

            // Every path that does not hand the character back to Process ends here, so lastChar
            // and prevChar always hold the last two consumed characters.
            this.prevChar = this.lastChar;
            this.lastChar = c;
            // Errors kept by ReportError when bad prefixes are ignored are passed to
            // ThrowPendingErrors after each character while this check is on.
            if (this.checkPendingException)
            {
                this.ThrowPendingErrors();
            }
        }

        /// <summary>Report a text token.</summary>
        public void EmitComment(System.String value)
        {
            // Used for text tokens; the value goes through ByteArrayUtils.sT with the current
            // charset before it is forwarded.
            if (this.sink != null)
            {
                this.sink.@do(ByteArrayUtils.sT(value, this.GetCharset()));
            }
        }

        /// <summary>Report a namespace prefix mapping.</summary>
        public void EmitNamespaceMapping(System.String prefix, System.String uri)
        {
            // Sent when strict mode commits an xmlns attribute, with the declared prefix and URI.
            if (this.sink != null)
            {
                this.sink.rX(prefix, uri);
            }
        }

        /// <summary>Report the end of a namespace mapping.</summary>
        public void EmitNamespaceDeclaration(System.String uri)
        {
            // Sent by CommitEndTag for each namespace declared on the element that is closing.
            if (this.sink != null)
            {
                this.sink.dY(uri);
            }
        }

        /// <summary>Report a whitespace token.</summary>
        public void EmitWhitespace(System.String value)
        {
            // Used for whitespace split off by CommitText modes 1 and 2.
            if (this.sink != null)
            {
                this.sink.dc(value);
            }
        }

        /// <summary>Let the sink replace the value of an XML entity.</summary>
        public void ApplyEntityReplacement(System.String name, BufferBuilder value)
        {
            // The value goes into a one-element array that the sink may overwrite, and the buffer
            // is then replaced with element 0; without a sink the value stays as decoded.
            if (this.sink != null)
            {
                System.String[] values = new System.String[1] { value.GetText() };
                this.sink.rp(name, values);
                value.Truncate(0);
                value.Append(values[0]);
            }
        }

        /// <summary>Report an XML element start tag.</summary>
        public void StartElement(System.String uri, System.String localName, System.String qualifiedName, System.Boolean isEmpty)
        {
            // Carries the resolved URI, local name, the name as written and whether the element
            // was written empty.
            if (this.sink != null)
            {
                this.sink.u(uri, localName, qualifiedName, isEmpty);
            }
        }

        /// <summary>Report an XML element end tag.</summary>
        public void EndElement(System.String uri, System.String localName, System.String qualifiedName, System.Boolean isEmpty)
        {
            // Mirrors StartElement for the end tag; an empty element receives both calls one after
            // the other.
            if (this.sink != null)
            {
                this.sink.a(uri, localName, qualifiedName, isEmpty);
            }
        }

        /// <summary>Report an XML declaration.</summary>
        public void EmitXmlDeclaration(System.String value)
        {
            // Carries the declaration text without "<?" and "?>".
            if (this.sink != null)
            {
                this.sink.da(value);
            }
        }

        /// <summary>Report an XML comment.</summary>
        public void EmitCommentEnd(System.String value)
        {
            // Carries the comment body without its dashes.
            if (this.sink != null)
            {
                this.sink.di(value);
            }
        }

        /// <summary>Report a marked section.</summary>
        public void EmitProcessingInstruction(System.String name, System.String value)
        {
            // Carries the marked section keyword, trimmed, and its content.
            if (this.sink != null)
            {
                this.sink.rH(name, value);
            }
        }

        /// <summary>Report a document type declaration.</summary>
        public void EmitDocType(System.String value)
        {
            // Carries the declaration text after "<!", including any internal subset.
            if (this.sink != null)
            {
                this.sink.dw(value);
            }
        }

        /// <summary>Pass an error to the sink.</summary>
        public override void OnError(System.Int32 code, System.String message)
        {
            // Errors from the base class go to the sink when there is one and are otherwise
            // dropped here.
            if (this.sink != null)
            {
                this.sink.rr(code, message);
            }
        }
    }

    #endregion
}
