/*
 * Parses XML namespace declarations, turns RSS and Atom markup into flat attributes on engine data
 * items, and routes file operations to a storage backend chosen from the path's URI scheme. The
 * feed parser receives element callbacks from a MarkupParser and first settles the feed kind and
 * item tag. For each item it flattens the element tree into attributes on the context's top meta
 * row and flushes that row. RoutingFileService builds a new backend for every call, and the local
 * backend resolves paths through EngineHelpers before touching the disk. The remaining classes
 * render items as HTML tables or pass values and errors through to the RequestContext.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace SqlFunctions {
	/// <summary>
	/// Prefix, NamespaceUri and Declaration are either all set or all null after each Declare or
	/// Parse call, because both paths clear first and then set all three together or none.
	/// </summary>
	internal sealed class NamespaceDeclaration {
		internal string Prefix = null;
		internal string Declaration = null;
		internal string NamespaceUri = null;

		public NamespaceDeclaration() {
		}

		public NamespaceDeclaration(string ns) {
			this.Parse(ns);
		}

		/// <summary>
		/// Returns the declaration text, such as xmlns:p="urn:a" for prefix "p" and ns "urn:a", or
		/// null when either argument is null or empty. Clearing first means a rejected call also
		/// erases any earlier declaration.
		/// </summary>
		public string Declare(string prefix, string ns) {
			clearNS();

			string res = null;

			bool exist = ((prefix != null) && (ns != null)) && (!prefix.Equals("")) && (!ns.Equals(""));
			if (!exist) {
				res = null;
			}
			else {
				this.Prefix = prefix;
				this.NamespaceUri = ns;

				this.Declaration = "xmlns:" + prefix + "=\"" + ns + "\"";
				res = this.Declaration;
			}
			return res;
		}

		private void clearNS() {
			this.Prefix = null;
			this.NamespaceUri = null;
			this.Declaration = null;
		}

		/// <summary>
		/// When the StringUtil.H check against "xmlns:" passes, the characters from index 6 are
		/// read in order. Before '=' they form the lowercased prefix, and after it they form the
		/// URI. For example, xmlns:Ab="urn:x" yields Prefix "ab", NamespaceUri "urn:x" and the
		/// rebuilt Declaration xmlns:ab="urn:x". Null, empty or non-matching input leaves every
		/// field null.
		/// </summary>
		public void Parse(string ns) {
			this.clearNS();

			if ((ns == null) || (ns.Equals("")))
			{
				return;
			}

			int nsLength = ns.Length;
			char c;
			bool pre = true;

			//parse namespaces
			if ((nsLength > 6)
				&& (StringUtil.H(ns, 0, 6).Equals("xmlns:")))
			{
				// The loop starts after the six-character "xmlns:" lead, so any '=' before index 6
				// is never seen.
				for (int i = 6; i < nsLength; i++)
				{
					c = ns[i];
					if (c == '=')
					{
						// Index i+1 exists only when '=' is not the last character; a trailing '='
						// skips the quote check.
						if ((i + 1 < nsLength) && (ns[i+1] == '\"'))
						{
							// Skips the opening quote and shortens nsLength by one, so the loop
							// stops before the last character, which is taken to be the closing
							// quote.
							++i;
							--nsLength;
						}
						pre = false;
					}
					else
					{
						// Only ASCII letters and digits are kept in the prefix. An uppercase
						// letter is shifted by 'a' - 'A' (32), so 'Q' (81) becomes 'q' (113).
						if (pre == true) // prefix
						{
							if (this.Prefix == null) 
							{
								this.Prefix = "";
							}
							if ((c >= 'A') && (c <= 'Z')) 
							{
								this.Prefix += (char)(c + (char)('a' - (char)'A'));
							}
							else if(((c >= 'a') && (c <= 'z')) || ( (c >= '0') && (c <= '9')) )
							{
								this.Prefix += c;
							}
							else
							{
								// This break ends the whole loop, not just the prefix. A prefix
								// such as "a-b" leaves NamespaceUri null, so all fields are
								// cleared below.
								break;
							}
								
						} 
						else // name space
						{
							if (this.NamespaceUri == null) 
							{
								this.NamespaceUri = "";
							}
							// Every character after the first '=' is appended as-is, except
							// further '=' characters, which take the branch above and are dropped.
							this.NamespaceUri += c;
						}							
					}
				}

				// Input with no prefix characters (xmlns:="u") or nothing after '=' is treated as
				// unparseable and cleared entirely.
				if ((this.Prefix == null) || (this.NamespaceUri == null))
				{
					clearNS();
				}
				else
				{
					this.Declaration =  "xmlns:" + this.Prefix + "=\"" + this.NamespaceUri + "\"";
				}
			}
		}
	}

	internal sealed class UriParts {
		private Uri uri;

		// Save the input, convert to Uri object
		public UriParts(string input) {
			// System.Uri throws here for null, relative or malformed input. The accessors below
			// return its properties unchanged; for example, LocalPath gives the unescaped path, so
			// %20 becomes a space.
			uri = new Uri(input);
		}

		// Return the Host
		public string Host() {
			string tResult = uri.Host;
			return tResult;
		}

		// Return the AbsolutePath parameter
		public string AbsolutePath() {
			string tResult = uri.AbsolutePath;
			return tResult;
		}

		// Return the LocalPath parameter
		public string LocalPath() {
			string tResult = uri.LocalPath;
			return tResult;
		}

		// Return the Port
		public int Port() {
			int tResult = uri.Port;
			return tResult;
		}

		// Return the Scheme parameter
		public string Scheme() {
			string tResult = uri.Scheme;
			return tResult;
		}

		// Return if its a default port
		public bool IsDefaultPort() {
			bool tResult = uri.IsDefaultPort;
			return tResult;
		}		
	}

	/// <summary>
	/// Plain option holder with no behaviour. Position starts at -1 and both flags start false.
	/// </summary>
	internal sealed class ItemOptions {
		internal int Position = -1;
		internal string Label = null;
		internal string Name = null;
		internal bool IsHidden = false;
		internal string Value = null;
		internal string Tag = null;
		internal bool IsRequired = false;
		internal bool IsEnabled = false;

		public ItemOptions() {
		}
	}

	/// <summary>
	/// Filled in by LocalFileService.ListEntries. Size stays 0 for entries that are not files.
	/// </summary>
	internal sealed class FileEntry {
		public string Name;
		public string FullPath;
		public long Size;
		public long Length;
		public string Kind;
		public string CreatedAt;
		public string AccessedAt;
		public string ModifiedAt;
		public string Attributes;

		public FileEntry() {
		}
	}

	/// <summary>
	/// Mutable bag of values with no logic. Only IsBusy, ParseState, Headers, Items and IsActive
	/// get initial values; the rest start null or false.
	/// </summary>
	internal sealed class ProcessingContext {
		public string Title;
		public ComponentRegistry Store;
		public string Link;
		public string Author;
		public string Summary;
		public string Content;
		public byte[] Payload;
		public bool IsCompressed;
		public bool IsEncrypted;
		public string UpdatedAt;
		public string PublishedAt;
		public bool IsDraft;
		public string Category;
		public bool IsSticky;
		public bool IsPinned;
		public string Identifier;
		public string Revision;
		public string Locale;
		public string Encoding;
		public string Origin;
		public string Scope;
		public string Sender;
		public string Target;
		public string Marker;
		public string Reference;
		public string Mode;
		public string Filter;
		public string Version;
		public string Notes;
		public bool IsFinal;
		public bool IsBusy = false;
		public ItemStack ParseState = new ItemStack();
		public NameTable Headers = new NameTable();
		public ObjectList Items = new ObjectList();
		public bool IsActive = true;

		public ProcessingContext() {
		}
	}

	internal sealed class SubscriptionHandler : IScriptBinding, IEventCallback {
		private RequestContext context;
		private IResultCallback callback;

		public SubscriptionHandler(RequestContext context) {
			this.context = context;
		}

		/// <summary>
		/// Keeps only the callback from the most recent call, and Deliver later forwards to it. The
		/// cast requires the item to be an RsbItemAdapter, otherwise an InvalidCastException is
		/// thrown.
		/// </summary>
		public void Subscribe(string name, ColumnInfo2 item, IResultCallback callback) {
			DataItem dataItem = ((RsbItemAdapter)item).GetItem();
			this.callback = callback;
			this.context.engineInfo.b(name, dataItem, this);
		}

		public ColumnInfo2[] Query(string name, ColumnInfo2 item) {
			DataItem dataItem = ((RsbItemAdapter)item).GetItem();
			// A null result from the engine is passed on as a null array rather than an empty one.
			ObjectList results = this.context.engineInfo.Ji(name, dataItem);
			ColumnInfo2[] items = results == null ? null : (ColumnInfo2[])results.ToArray(typeof(ColumnInfo2));
			return items;
		}

		public void Deliver(ObjectList items) {
			// Does nothing when Subscribe has not stored a callback yet or when items is null.
			if (callback != null && items != null) {
				callback.M((ColumnInfo2[])items.ToArray(typeof(ColumnInfo2)));
			}
		}
	}

	/// <summary>
	/// Feed state is kept across calls. feedType, itemTag and feedTag are settled by DetectFeedKind
	/// or ParseItem. Once errorCode is set or stopped is true, ParseFeed ignores further data and
	/// HandleElement stops emitting items.
	/// </summary>
	internal sealed class FeedParser : IMarkupHandler {
		private string feedTag;
		private RequestContext context;
		private string itemTag;
		private MarkupParser parser;
		private NameTable cdataValues = new NameTable();
		private bool stopped = false;
		private string errorCode = null;
		private string errorMessage = null;
		public string ElementPrefix = "rss:";
		/// <summary>
		/// -1 until the feed kind is known, 1 for channel/item feeds, 2 for Atom feed/entry.
		/// </summary>
		private int feedType = -1;
		private long itemCount = 0;
		/// <summary>
		/// -1 means no item limit. The same limit is checked both in ParseFeed and before each item
		/// in HandleElement.
		/// </summary>
		private long maxItems = -1;
		public bool IsActive = true;
		private NamespaceDeclaration namespaceDeclaration = new NamespaceDeclaration();

		internal FeedParser() {
			this.context = null;
			// The parser gets this instance for both of its handler arguments, so element events
			// come back to HandleElement and DetectFeedKind. SetBuildDom keeps a node tree that
			// HandleElement reads through parser.rootNode.
			this.parser = new MarkupParser(this, this);
			this.parser.SetBuildDom(true);
		}

		internal FeedParser(RequestContext context) {
			this.context = context;
			this.parser = new MarkupParser(this, this);
			this.parser.SetBuildDom(true);
		}

		/// <summary>
		/// Data can arrive in chunks across several calls. A parse failure is recorded as
		/// "rsb:parse" with the parser's current line number instead of being thrown, and it blocks
		/// later chunks.
		/// </summary>
		public void ParseFeed(string data) {
			try
			{
				if (((this.maxItems != -1) && (this.itemCount >= this.maxItems))
					|| (this.errorCode != null) || (stopped)) {
					return;
				}

				this.parser.WriteString(data);
			} catch (CodedException e) {
				this.errorCode = "rsb:parse";
				this.errorMessage = "Could not parse the incoming feed, error on line :" + parser.lineNumber + " Error: " + CodedException.MessageOf(e);
			}
		}

		/// <summary>
		/// Each direct child starts a new top-level field name, since AddNodeFields gets an empty
		/// base here.
		/// </summary>
		public void ProcessChildren(DataItem v, ElementNode node) {
			//Retrieve all the children of this node and add them to the document.
			ObjectList children = node.GetChildren();

			for (int z = 0; z < children.ItemCount(); z++) {
				ElementNode child = (ElementNode)children.ItemAt(z);

				this.AddNodeFields("", v, child);
			}
		}

		/// <summary>
		/// Parses one standalone item in a separate parser. A root named "entry" switches this
		/// parser to Atom naming, the same as DetectFeedKind does. Any failure, including a null
		/// root, becomes a ScriptException with code rsb:feed_parser.
		/// </summary>
		public void ParseItem(DataItem v, string data) {
			try {
				MarkupParser itemParser = new MarkupParser(null, new object());
				itemParser.SetBuildDom(true);
				itemParser.WriteString(data);

				ElementNode root = itemParser.SelectNode("/");
				if (root.GetLocalName().Equals("entry")) {
					feedType = 2;
					itemTag = "entry";
					feedTag = "";
					ElementPrefix = "atom:";
				}

				this.ProcessChildren(v, root);
			} catch (Exception) {
				throw new ScriptException("rsb:feed_parser", "MelmeTro feed parser could not parse an item in the feed.");
			}
		}

		/// <summary>
		/// Flattens a node subtree into attributes. Child names are built as parent name + "_" +
		/// the child's GetNamespace value, and attributes as name + "@" + attribute. For example,
		/// with ElementPrefix "atom:", an "author" node holding "name" gives "atom:author" and
		/// "atom:author_name". A ScriptException skips the rest of the node, but anything already
		/// appended stays on the item.
		/// </summary>
		private void AddNodeFields(string Base, DataItem v, ElementNode node) {
			try {
				bool addChildrenData = true;
				string addBase_temp = "";
				bool ixParseUnknowAttr = true;

				int segIdx = node.GetLocalName().IndexOf(":");
				string xmlTagFullName;
				// At top level, a local name with a colon is used whole, and its text before the
				// colon is registered with AddHashAttribute together with the node's prefix.
				// Otherwise the current ElementPrefix is prepended.
				if (Base.Equals("")) {
					if (segIdx == -1) {
						xmlTagFullName = ElementPrefix + node.GetNamespace();
					} else {
						xmlTagFullName = node.GetLocalName();
						string egg = StringUtil.H(xmlTagFullName, 0, segIdx);
						v.AddHashAttribute(egg, node.GetPrefix());
					}					
				} else {
					xmlTagFullName = Base + node.GetNamespace();
				}

				string valueTemp = node.Content.ToString();
				addBase_temp = xmlTagFullName + "_";

				// For Atom content_properties, the node's own text and attributes are skipped, and
				// its children get an empty base, so they are named like top-level elements.
				if (feedType == 2 && xmlTagFullName.Equals("atom:content_properties")) {
					addChildrenData = false;
					ixParseUnknowAttr = false;
					addBase_temp = "";
				}

				// This pass must finish before the next one, because any attribute can turn off
				// attribute copying for the whole node.
				int ia = 0;
				while (ia < node.Attributes.ItemCount()) {
					QualifiedAttribute sAttr = (QualifiedAttribute)node.Attributes.GetItem(ia);

					string nameAttr = sAttr.LocalName;
					string valueAttr = sAttr.Value;
					// Atom content of type application/xml keeps its child elements as fields, but
					// not its own attributes or text.
					if (feedType == 2 && xmlTagFullName.Equals("atom:content") && nameAttr.Equals("type") && valueAttr.Equals("application/xml")) {
						addChildrenData = false;
						ixParseUnknowAttr = false;
					}

					ia++;
				}

				ia = 0;
				while (ixParseUnknowAttr && ia < node.Attributes.ItemCount()) {
					QualifiedAttribute sAttr = (QualifiedAttribute)node.Attributes.GetItem(ia);

					string nameAttr = sAttr.LocalName;
					string valueAttr = sAttr.Value;
					if ((valueAttr != null) && (nameAttr != null))
					{
						v.AppendAttribute(xmlTagFullName + "@" + nameAttr, valueAttr);
					}

					ia++;
				}

				ObjectList childrenNodes = node.GetChildren();

				// Children are added before the node's own text, so a parent's value follows its
				// descendants' values on the item.
				if (childrenNodes.ItemCount() > 0) {
					for (int x = 0; x < childrenNodes.ItemCount(); x++) {
						ElementNode childNode = (ElementNode)childrenNodes.ItemAt(x);

						this.AddNodeFields(addBase_temp, v, childNode);
					}
				}

				if (addChildrenData) {
					v.AppendAttribute(xmlTagFullName, valueTemp);
				}
			} catch (ScriptException) {
			}
		}

		public void OnBinary(byte[] d) {
		}

		public void OnText(string d) {
		}

		/// <summary>
		/// Uses parser.rootNode as the element just completed. Item elements become one row each.
		/// Elements whose GetNamespace value is "ecode" or "emessage", and whose prefix passes the
		/// StringUtil.Jc check, set the error state. Direct children of the feed element go to the
		/// top output.
		/// </summary>
		public void HandleElement(string qualifiedName, string localName, string namespaceUri, bool isEmpty) {
			ElementNode node = parser.rootNode;
			DataItem row = context.GetTopMeta();
			string name = node.GetNamespace();
			string ns = node.GetPrefix();
			// Added on every element callback, not only once per feed.
			row.AddHashAttribute("atom", "http://www.w3.org/2005/Atom");

			if (name.Equals(this.itemTag)) {
				// Once the item limit is reached, an error is recorded or a BreakException has set
				// stopped, later items are ignored while parsing continues.
				if (!((this.maxItems == -1 || this.itemCount < this.maxItems) && this.errorCode == null && !stopped)) {
					return;
				}

				// Counted before the fields are added, so an item whose fields partly fail still
				// counts toward maxItems.
				this.itemCount++;
				ObjectList children = node.GetChildren();
				for (int i = 0; i < children.ItemCount(); i++) {
					ElementNode child = (ElementNode)children.ItemAt(i);
					this.AddNodeFields("", row, child);
				}

				cdataValues.Clear();

				try {
					// A BreakException stops further items without an error; a ScriptException
					// records its code and message, which also stops further items.
					context.FlushToWriter(row);
				} catch (BreakException) {
					stopped = true;
				} catch (ScriptException e) {
					this.errorCode = e.GetErrorCode();
					this.errorMessage = e.GetMessage();
				}

				try {
					// Its failure is ignored, so one row problem cannot end the feed.
					row.SelectAttributes("*");
				} catch (ScriptException) {
				}
			} else if (StringUtil.Jc(name, "ecode") && StringUtil.Jc(ns, "http://www.melmetro.com/ns?RsbOps/v2/")) {
				this.errorCode = node.Content.ToString();
			} else if (StringUtil.Jc(name, "emessage") && StringUtil.Jc(ns, "http://www.melmetro.com/ns?RsbOps/v2/")) {
				this.errorMessage = node.Content.ToString();
			} else if (node.GetParent() != null && node.GetParent().GetNamespace().Equals(feedTag)) {
				DataItem output = context.GetTopOutput();
				if (node.GetLocalName().Equals("info")) {
					this.ProcessInfo(output, node);
				} else {
					this.AddNodeFields("", output, node);
				}
			}
		}

		private void ProcessInfo(DataItem output, ElementNode node) {
			for (int ia = 0; ia < node.Attributes.ItemCount(); ia++) {
				QualifiedAttribute sAttr = (QualifiedAttribute)node.Attributes.GetItem(ia);
				output.AssignAttribute("info:operation@" + sAttr.LocalName, sAttr.Value);
			}

			ObjectList children = node.GetChildren();
			for (int x = 0; x < children.ItemCount(); x++) {
				ElementNode child = (ElementNode)children.ItemAt(x);
				string childName = child.GetNamespace();
				if (childName.Equals("input") || childName.Equals("output") || childName.Equals("attr")) {
					NameTable values = new NameTable();
					string prefix = "info:" + childName;
					this.CopyAttribute("name", child.Attributes, "", values, prefix);
					this.CopyAttribute("description", child.Attributes, "", values, prefix);
					this.CopyAttribute("default", child.Attributes, "", values, prefix);
					this.CopyAttribute("xs:type", child.Attributes, "string", values, prefix);
					this.CopyAttribute("key", child.Attributes, "false", values, prefix);

					ArrayListEnumerator keys = values.JX();
					while (keys.HasMore()) {
						string key = (string)keys.NextItem();
						string value = (string)values.JY(key);
						output.InsertAttribute(key, value);
					}
				}
			}
		}

		/// <summary>
		/// The first attribute whose local name matches wins. The loop only breaks on a match, so i
		/// equals the count exactly when nothing matched, including for an empty list, and then the
		/// default value is used.
		/// </summary>
		private void CopyAttribute(string name, ObjectList attributes, string defaultValue, NameTable values, string prefix) {
			int i = 0;
			for (i = 0; i < attributes.ItemCount(); i++) {
				QualifiedAttribute attr = (QualifiedAttribute)attributes.ItemAt(i);
				if (attr.GetLocalName().Equals(name)) {
					values.Ji(prefix + "@" + name, attr.GetValue());
					break;
				}
			}

			if (i >= attributes.ItemCount()) {
				values.Ji(prefix + "@" + name, defaultValue);
			}
		}

		public void OnComment(string d) {
		}

		public void OnProcessingInstruction(int d, string bi) {
		}

		public void OnDeclaration(string d, string[] a) {
		}

		public void OnEntityReference(string d) {
		}

		public void OnSkippedEntity(string d) {
		}

		public void OnDocType(string d) {
		}

		/// <summary>
		/// Only CDATA values are kept, keyed by the current node's GetNamespace value. The table is
		/// cleared after each item in HandleElement.
		/// </summary>
		public void OnValue(string type, string value) {
			if (type.Equals("CDATA")) {
				cdataValues.Ji(parser.rootNode.GetNamespace(), value);
			}
		}

		/// <summary>
		/// Only the first channel, feed or entry element decides the kind; later ones leave
		/// feedType unchanged.
		/// </summary>
		public void DetectFeedKind(string qualifiedName, string localName, string namespaceUri, bool isEmpty) {
			if (feedType == -1) {
				if (localName.Equals("channel")) {
					feedType = 1;
					itemTag = "item";
					feedTag = "channel";
				} else if (localName.Equals("feed")) {
					feedType = 2;
					itemTag = "entry";
					feedTag = "feed";
					ElementPrefix = "atom:";
				} else if (localName.Equals("entry")) {
					feedType = 2;
					itemTag = "entry";
					feedTag = "";
					ElementPrefix = "atom:";
				}
			}
		}

		public void OnAttribute(string d, string ns) {
		}

		public string GetErrorCode() {
			return this.errorCode;
		}

		public string GetErrorMessage() {
			return this.errorMessage;
		}
	}

	/// <summary>
	/// Wildcard matching on directory names, used by LocalFileService.ListEntries for objType
	/// "dir".
	/// </summary>
	internal sealed class DirectoryFilter : IFileFilter {
		private string pattern = "*";

		public DirectoryFilter() {
		}

		public DirectoryFilter(string pattern) {
			this.pattern = pattern;
		}

		/// <summary>
		/// An entry matches only when it is an existing directory and its name matches the
		/// pattern, ignoring case, where '*' and '?' are wildcards.
		/// </summary>
		public bool Matches(FileHandle dir, string name) {
			FileHandle entry = new FileHandle(dir.PathOrOriginal(), name);
			bool result = entry.DirectoryExists() && MatchesPattern(name, this.pattern);
			return result;
		}

		private static bool MatchesPattern(string name, string pattern) {
			// Escaping makes all other characters literal, and then the escaped wildcards are
			// restored. For example, "*.TXT" becomes ^.*\.TXT$ and matches "a.txt" because case is
			// ignored; "a?c" becomes ^a.c$. A null pattern makes Regex.Escape throw.
			string expr = "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
			return Regex.IsMatch(name, expr, RegexOptions.IgnoreCase);
		}
	}

	/// <summary>
	/// Same wildcard rules as DirectoryFilter, but the entry must exist as a file. Used for objType
	/// "file".
	/// </summary>
	internal sealed class FileFilter : IFileFilter {
		private string pattern = "*";

		public FileFilter() {
		}

		public FileFilter(string pattern) {
			this.pattern = pattern;
		}

		/// <summary>
		/// An entry matches only when it is an existing file and its name matches the pattern,
		/// ignoring case, where '*' and '?' are wildcards.
		/// </summary>
		public bool Matches(FileHandle dir, string name) {
			FileHandle entry = new FileHandle(dir.PathOrOriginal(), name);
			bool result = entry.FileExists() && MatchesPattern(name, this.pattern);
			return result;
		}

		private static bool MatchesPattern(string name, string pattern) {
			string expr = "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
			return Regex.IsMatch(name, expr, RegexOptions.IgnoreCase);
		}
	}

	/// <summary>
	/// Every call resolves a fresh backend from its path argument, and nothing is cached between
	/// calls. Members outside IFileService cast the backend to DirectoryFileService.
	/// </summary>
	internal sealed class RoutingFileService : DirectoryFileService, IFileService {
		private RequestContext context;

		public RoutingFileService(RequestContext context) {
			this.context = context;
		}

		public Stream OpenRead(string relativePath, string accessType, bool truncate) {
			IFileService service = this.ResolveService(relativePath);
			Stream result = service.OpenRead(relativePath, accessType, truncate);
			return result;
		}

		public Stream OpenWrite(string relativePath, string accessType, bool truncate) {
			IFileService service = this.ResolveService(relativePath);
			Stream result = service.OpenWrite(relativePath, accessType, truncate);
			return result;
		}

		public void Move(string fromRelativePath, string toRelativePath) {
			IFileService service = this.ResolveService(fromRelativePath);
			service.Move(fromRelativePath, toRelativePath);
		}

		public void Transfer(string fromRelativePath, string toRelativePath, string accessType) {
			DirectoryFileService service = (DirectoryFileService)this.ResolveService(fromRelativePath);
			service.Transfer(fromRelativePath, toRelativePath, accessType);
		}

		public void Delete(string relativePath) {
			IFileService service = this.ResolveService(relativePath);
			service.Delete(relativePath);
		}

		public void Copy(string sourceFileName, string destFileName, string accessType) {
			DirectoryFileService service = (DirectoryFileService)this.ResolveService(sourceFileName);
			// Resolving the destination as well makes an unsupported destination scheme throw
			// NotSupportedException before anything is copied.
			this.ResolveService(destFileName);
			service.Copy(sourceFileName, destFileName, accessType);
		}

		public void Remove(string relativePath, string accessType) {
			DirectoryFileService service = (DirectoryFileService)this.ResolveService(relativePath);
			service.Remove(relativePath, accessType);
		}

		public void CreateDirectory(string relativePath) {
			IFileService service = this.ResolveService(relativePath);
			service.CreateDirectory(relativePath);
		}

		public void EnsureDirectory(string relativePath, string accessType) {
			DirectoryFileService service = (DirectoryFileService)this.ResolveService(relativePath);
			service.EnsureDirectory(relativePath, accessType);
		}

		public string GetName(string relativePath) {
			IFileService service = this.ResolveService(relativePath);
			string result = service.GetName(relativePath);
			return result;
		}

		public long GetSize(string relativePath) {
			IFileService service = this.ResolveService(relativePath);
			long result = service.GetSize(relativePath);
			return result;
		}

		private IFileService ResolveService(string relativePath) {
			Uri resourceUri = null;
			IFileService service;
			if (!Uri.TryCreate(relativePath, UriKind.RelativeOrAbsolute, out resourceUri)) {
				service = new LocalFileService(this.context);
			} else if (!resourceUri.IsAbsoluteUri || resourceUri.IsFile) {
				service = new LocalFileService(this.context);
			} else if (resourceUri.Scheme == Uri.UriSchemeHttp || resourceUri.Scheme == Uri.UriSchemeHttps) {
				service = new HttpFileProvider();
			} else if (resourceUri.Scheme == "mscs" || resourceUri.Scheme == "mscss") {
				service = new BlobFileService();
			} else if (resourceUri.Scheme == "s3" || resourceUri.Scheme == "s3s") {
				service = new S3FileService();
			} else {
				throw new NotSupportedException("URI scheme not supported by File Service");
			}
			return service;
		}

		public FileEntry[] ListEntries(string relativePath, string regex, string objType) {
			DirectoryFileService service = (DirectoryFileService)this.ResolveService(relativePath);
			FileEntry[] result = service.ListEntries(relativePath, regex, objType);
			return result;
		}

		public bool Exists(string relativePath, string objType) {
			DirectoryFileService service = (DirectoryFileService)this.ResolveService(relativePath);
			bool result = service.Exists(relativePath, objType);
			return result;
		}

		public string GetKind(string relativePath, string objType) {
			DirectoryFileService service = (DirectoryFileService)this.ResolveService(relativePath);
			string result = service.GetKind(relativePath, objType);
			return result;
		}

		public string GetParentPath(string curr) {
			DirectoryFileService service = (DirectoryFileService)this.ResolveService(curr);
			string result = service.GetParentPath(curr);
			return result;
		}
	}

	internal sealed class LocalFileService : DirectoryFileService, IFileService {
		internal RequestContext Context;

		public LocalFileService(RequestContext opCtx) {
			this.Context = opCtx;
		}

		/// <summary>
		/// The access letters combine as follows. 'r' gives Read access and Read sharing. 'w' adds
		/// Write and OpenOrCreate. '+' switches to Append. 'f' creates the parent directory first.
		/// For example, "rw" opens ReadWrite with FileMode.OpenOrCreate. With neither 'r' nor 'w',
		/// fileAccess stays 0, which matches no FileAccess member.
		/// </summary>
		private Stream OpenStream(string relativePath, string accessType, bool typecase) {
			FileAccess fileAccess = 0;
			FileShare fileShare = FileShare.None;
			FileMode fileMode = FileMode.Open;

			if (accessType.IndexOf('r') >= 0) {
				fileAccess |= FileAccess.Read;
				fileShare |= FileShare.Read;
			}
			if (accessType.IndexOf('w') >= 0) {
				fileAccess |= FileAccess.Write;
				fileMode = FileMode.OpenOrCreate;
			}
			if (accessType.IndexOf('+') >= 0) {
				// FileMode.Append is only accepted by File.Open together with write-only access,
				// so "r+" or "rw+" makes File.Open throw.
				fileMode = FileMode.Append;
			}
			if (accessType.IndexOf('f') >= 0) {
				string ixrDirName = new FileHandle(this.ResolvePath(relativePath)).GetDirectoryName();
				this.CreateDirectory(ixrDirName);
			}

			Stream streamOut = File.Open(this.ResolvePath(relativePath), fileMode, fileAccess, fileShare);

			// Truncation happens after opening, and only for write modes, so a read-only stream is
			// never cut.
			if (typecase && accessType.IndexOf('w') >= 0) {
				streamOut.SetLength(0);
			}

			return streamOut;
		}

		/// <summary>
		/// Paths go through ResolvePath first. A false result from MoveTo becomes a
		/// ScriptException.
		/// </summary>
		public void Move(string fromRelativePath, string toRelativePath) {
			FileHandle ixFsPath = new FileHandle(this.ResolvePath(fromRelativePath));
			if (!ixFsPath.MoveTo(new FileHandle(this.ResolvePath(toRelativePath)))) {
				throw new ScriptException("file:FileService", "The specified file could not be moved.");
			}
		}

		public void Delete(string relativePath) {
			FileHandle ixFsPath = new FileHandle(this.ResolvePath(relativePath));
			if (!ixFsPath.Delete()) {
				throw new ScriptException("file:FileService", "The specified file could not be deleted.");
			}
		}

		public void CreateDirectory(string relativePath) {
			FileHandle ixFsPath = new FileHandle(this.ResolvePath(relativePath));
			if (!ixFsPath.EnsureDirectory()) {
				throw new ScriptException("file:FileService", "The specified directory could not be created.");
			}
		}

		public string GetName(string relativePath) {
			FileHandle ixFsPath = new FileHandle(this.ResolvePath(relativePath));
			return ixFsPath.GetFileName();
		}

		public long GetSize(string relativePath) {
			FileHandle ixFsPath = new FileHandle(this.ResolvePath(relativePath));
			// A missing path throws instead of returning a value.
			if (!ixFsPath.Exists()) {
				throw new ScriptException("file:FileService", "The specified file does not exist.");
			}
			return ixFsPath.LastWriteUnixMillis();
		}

		/// <summary>
		/// Overwriting is allowed only when accessType contains 'f'. Without it, File.Copy throws
		/// if the target file exists.
		/// </summary>
		public void Copy(string sourceFileName, string destFileName, string accessType) {
			sourceFileName = this.ResolvePath(sourceFileName);
			destFileName = this.ResolvePath(destFileName);
			bool flag = true;
			bool bo = false;

			if (accessType.IndexOf("f") < 0) {
				flag = false;
			}

			bo = Directory.Exists(destFileName);

			if (bo)
			{
				// Copying into an existing directory keeps the source file name; for example,
				// "a/b.txt" to the directory "out" writes out/b.txt.
				destFileName = Path.Combine(destFileName, Path.GetFileName(sourceFileName));
			}

			File.Copy(sourceFileName, destFileName, flag);
		}

		public string ResolvePath(string relativePath) {
			// Default
			string ixfsUriString = relativePath;
			bool isSupported = true;

			Uri resourceUri = null;
			isSupported = Uri.TryCreate(relativePath, UriKind.Absolute, out resourceUri);

			// The URI should be a local file
			if (isSupported) {
				try {
					UriParts ixWebUri = new UriParts(relativePath);
					ixfsUriString = ixWebUri.LocalPath();
				} catch (Exception) {
				}
			}

			string rsbUro = EngineHelpers.ResolvePath(Context, ixfsUriString);

			return rsbUro;
		}

		public Stream OpenRead(string relativePath, string accessType, bool erPrinter) {
			Stream result = this.OpenStream(relativePath, accessType, erPrinter);
			return result;
		}

		public Stream OpenWrite(string relativePath, string accessType, bool erPrinter) {
			Stream result = this.OpenStream(relativePath, accessType, erPrinter);
			return result;
		}

		public void Transfer(string fromRelativePath, string toRelativePath, string accessType) {
			FileHandle fromRsbFileService = new FileHandle(this.ResolvePath(fromRelativePath));
			FileHandle toRsbFileService = new FileHandle(this.ResolvePath(toRelativePath));
			if (!fromRsbFileService.MoveTo(toRsbFileService)) {
				throw new ScriptException("file:FileService", "The specified file could not be moved.");
			}
		}

		/// <summary>
		/// Behaves exactly like Delete; accessType is not read.
		/// </summary>
		public void Remove(string relativePath, string accessType) {
			FileHandle ixFsPath = new FileHandle(this.ResolvePath(relativePath));
			if (!ixFsPath.Delete()) {
				throw new ScriptException("file:FileService", "The specified file could not be deleted.");
			}
		}

		/// <summary>
		/// Does nothing if the directory already exists. Otherwise its parent must exist unless
		/// accessType contains 'f'. A path with no parent, where GetDirectoryName gives null,
		/// therefore needs 'f'.
		/// </summary>
		public void EnsureDirectory(string relativePath, string accessType) {
			FileHandle fileService_fspath = new FileHandle(this.ResolvePath(relativePath));

			if (fileService_fspath.DirectoryExists()) {
				return;
			}

			string parentDir = fileService_fspath.GetDirectoryName();
			bool isParentDirExist = false;
			if (parentDir != null) {
				isParentDirExist = new FileHandle(parentDir).Exists();
			}

			bool isForce = accessType.IndexOf("f") > -1 ? true : false;
			if (!isParentDirExist && !isForce) {
				string msg = "The specified directory \"" + relativePath + "\" could not be created.";
				throw new ScriptException("fileService: createDir", msg);
			}

			this.CreateDirectory(relativePath);
		}

		/// <summary>
		/// The regex argument is used as a '*'/'?' wildcard pattern by the two filters. objType
		/// "all" or "" lists entries unfiltered, and any other value returns null.
		/// </summary>
		public FileEntry[] ListEntries(string relativePath, string regex, string objType) {
			FileHandle fsPath = new FileHandle(this.ResolvePath(relativePath));
			string[] relativePaths = null;
			if (objType.Equals("file")) {
				relativePaths = fsPath.ListFilteredEntries(new FileFilter(regex));
			} else if (objType.Equals("dir")) {
				relativePaths = fsPath.ListFilteredEntries(new DirectoryFilter(regex));
			} else if (objType.Equals("all") || objType.Equals("")) {
				relativePaths = fsPath.ListEntries();
			}
			if (relativePaths == null) {
				return null;
			}

			FileEntry[] dstResults = new FileEntry[relativePaths.Length];
			for (int i = 0; i < relativePaths.Length; ++i) {
				dstResults[i] = new FileEntry();
				dstResults[i].Name = relativePaths[i];

				// Each child is built from the resolved directory and the entry name returned by
				// the listing.
				FileHandle ixFsPathChild = new FileHandle(this.ResolvePath(relativePath), relativePaths[i]);
				dstResults[i].Length = ixFsPathChild.LastWriteUnixMillis();

				dstResults[i].FullPath = ixFsPathChild.GetFullPath();
				FileInfo fi = new FileInfo(dstResults[i].FullPath);
				// The "s" format is the sortable local time, for example 2000-01-31T13:05:00.
				dstResults[i].CreatedAt = fi.CreationTime.ToString("s");
				dstResults[i].AccessedAt = fi.LastAccessTime.ToString("s");
				dstResults[i].ModifiedAt = fi.LastWriteTime.ToString("s");

				FileAttributes fattrs = fi.Attributes;

				bool readonlyExist = (fattrs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
				bool hiddenExist = (fattrs & FileAttributes.Hidden) == FileAttributes.Hidden;
				bool archiveExist = (fattrs & FileAttributes.Archive) == FileAttributes.Archive;
				bool systemExist = (fattrs & FileAttributes.System) == FileAttributes.System;
				// Booleans print as True/False, for example "IsReadOnly:False IsHidden:False
				// IsArchive:True IsSystem:False".
				dstResults[i].Attributes = "IsReadOnly:" + readonlyExist + " IsHidden:" + hiddenExist + " IsArchive:" + archiveExist + " IsSystem:" + systemExist;

				if (ixFsPathChild.FileExists()) {
					dstResults[i].Kind = "file";
					dstResults[i].Size = ixFsPathChild.Size();
				} else if (ixFsPathChild.DirectoryExists()) {
					dstResults[i].Kind = "dir";
				} else {
					dstResults[i].Kind = "unknown";
				}
			}

			return dstResults;
		}

		/// <summary>
		/// objType is ignored; an existing file and an existing directory both count.
		/// </summary>
		public bool Exists(string relativePath, string objType) {
			bool exists = new FileHandle(this.ResolvePath(relativePath)).Exists();
			return exists;
		}

		public string GetKind(string relativePath, string objType) {
			FileHandle fspath = new FileHandle(this.ResolvePath(relativePath));

			string objStr;
			if (fspath.FileExists()) {
				objStr = "file";
			} else if (fspath.DirectoryExists()) {
				objStr = "dir";
			} else {
				objStr = "unknown";
			}

			return objStr;
		}

		/// <summary>
		/// For an existing file, returns the absolute path of its containing directory. Anything
		/// else, including a directory, is returned exactly as passed in, without path resolution.
		/// </summary>
		public string GetParentPath(string curr) {
			FileHandle fspath = new FileHandle(this.ResolvePath(curr));
			if (fspath.FileExists()) {
				curr = Path.GetDirectoryName(this.ResolvePath(curr));
				curr = Path.GetFullPath(curr);
			}

			string result = curr;
			return result;
		}
	}

	/// <summary>
	/// Plain settings holder. TimeoutSeconds starts at 60, RetryCount at 0, and the port and length
	/// fields at -1.
	/// </summary>
	internal sealed class ConnectionSettings {
		public int ProxyPort = -1;
		public string ProxyHost = null;
		public string UserName = null;
		public string Password = null;
		public string Realm = null;
		public string Token = null;
		public string Region = null;
		public int TimeoutSeconds = 60;
		public string Bucket = null;
		public int RetryCount = 0;
		public string ContentType = null;
		public string Charset = null;
		public int MaxLength = -1;
		public int MinLength = -1;

		public ConnectionSettings() {
		}
	}

	internal sealed class HtmlTableFormatter : IFeedFormatter {
		public string GetFooter() {
			string footer = "</body></html>";
			return footer;
		}

		public string FormatHeader(ColumnInfo2 item, string[] args) {
			string header = "<html><body>";
			return header;
		}

		/// <summary>
		/// Rows are sorted by attribute name with the default string comparer. Each cell shows the
		/// first value, read as name + "#1", escaped by EngineHelpers.EscapeXml. Names are not
		/// escaped, and a null value leaves an empty cell because concatenating null adds nothing.
		/// </summary>
		public string FormatTable(ColumnInfo2 item) {
			string html = "<table>";
			string[] names = item.GetAttributeNames();
			Array.Sort<string>(names);
			for (int i = 0; i < names.Length; i++) {
				string value = item.GetAttribute(names[i] + "#1");
				string cell = value == null ? null : EngineHelpers.EscapeXml(value);
				html = html + "<tr><td>" + names[i] + "</td><td>" + cell + "</td></tr>";
			}
			html += "</table>";
			return html;
		}

		public string GetInfo() {
			string info = "<rsb:info title='[item.*]' descr='Formats the attributes of an item as a HTML table.'/>";
			return info;
		}

		public HtmlTableFormatter() {
		}
	}

	internal sealed class AttributeValueFunction : IFunction {
		/// <summary>
		/// Accepts exactly one non-null value. For example, {"x"} returns "x", while {"x","y"}, {}
		/// or {null} throw rsb:evaluation errors.
		/// </summary>
		public string Evaluate(string[] values, string[] args) {
			if (values.Length > 1) {
				throw ResourceMessages.CreateException("rsb:evaluation", "Trying to access an array as a value. Please use name# to get the count, or name#1 to reference a value.", new object[0]);
			}
			if (!(values.Length > 0 && values[0] != null)) {
				throw ResourceMessages.CreateException("rsb:evaluation", "Trying to access the value of an attribute that does not exist.", new object[0]);
			}
			return values[0];
		}

		public string GetInfo() {
			string info = "<rsb:info title='[item.attr]' descr='Gets the value of the attribute specified.'/>";
			return info;
		}

		public AttributeValueFunction() {
		}
	}

	internal sealed class AttributeTableFormatter : IItemFormatter {
		/// <summary>
		/// Requires an RsbItemAdapter. Names are sorted, and an attribute with several values is
		/// shown as a nested one-column table with each value escaped.
		/// </summary>
		public string FormatAttributes(ColumnInfo2 item, string[] args) {
			string html = "<table>";
			DataItem dataItem = ((RsbItemAdapter)item).GetItem();
			ObjectList names = dataItem.MatchAttributeNames("*", false);
			string[] sortedNames = new string[names.ItemCount()];
			for (int i = 0; i < names.ItemCount(); i++) {
				sortedNames[i] = (string)names.ItemAt(i);
			}
			Array.Sort<string>(sortedNames);

			for (int i = 0; i < sortedNames.Length; i++) {
				string cell = "";
				ObjectList values = dataItem.CollectValues(sortedNames[i], false);
				if (values != null && values.ItemCount() > 1) {
					cell += "<table>";
					for (int j = 0; j < values.ItemCount(); j++) {
						cell = cell + "<tr><td>" + EngineHelpers.EscapeXml((string)values.ItemAt(j)) + "</td></tr>";
					}
					cell += "</table>";
				} else {
					// With zero or one collected values, the cell uses the plain attribute lookup,
					// and null gives an empty cell.
					string value = item.GetAttribute(sortedNames[i]);
					cell = value == null ? null : EngineHelpers.EscapeXml(value);
				}
				html = html + "<tr><td>" + sortedNames[i] + "</td><td>" + cell + "</td></tr>";
			}

			html += "</table>";
			return html;
		}

		public string GetInfo() {
			string info = "<rsb:info title='[item.*]' descr='Formats the attributes of an item as a HTML table.'/>";
			return info;
		}

		public AttributeTableFormatter() {
		}
	}

	internal sealed class LanguageServiceBridge : QueryServiceContext {
		private RequestContext context = null;

		public LanguageServiceBridge(RequestContext context) {
			this.context = context;
		}

		/// <summary>
		/// Text is dropped when there is no parent output.
		/// </summary>
		public void WriteOutput(string text) {
			if (this.context.GetParentOutput() != null) {
				this.context.GetParentOutput().la(ConversionHelper.EncodeDefault(text));
				this.context.GetParentOutput().Jl();
			}
		}

		/// <summary>
		/// Returns null for an unknown name; otherwise a new writable adapter over the looked-up
		/// item.
		/// </summary>
		public ColumnInfo2 GetItem(string name) {
			ColumnInfo2 result = null;
			DataItem dataItem = this.context.LookupItem(name);
			if (dataItem != null) {
				RsbItemAdapter adapter = new RsbItemAdapter(dataItem);
				adapter.SetWritable(true);
				result = adapter;
			}
			return result;
		}

		/// <summary>
		/// An unknown function name gives "" instead of an error; FormatItem below handles a
		/// missing formatter the same way.
		/// </summary>
		public string FormatFunction(string name, string[] values, string[] args) {
			string result = "";
			IFunction function = this.context.ResolveHandler(name);
			if (function != null) {
				result = function.Evaluate(values, args);
			}
			return result;
		}

		public string FormatItem(string name, ColumnInfo2 item, string[] args) {
			string result = "";
			IItemFormatter formatter = this.context.ResolveSymbol(name);
			if (formatter != null) {
				result = formatter.FormatAttributes(item, args);
			}
			return result;
		}

		/// <summary>
		/// Always throws Not_Implemented after the ResolveFunction call.
		/// </summary>
		public string FormatFeed(string name, string feed, string[] args) {
			this.context.ResolveFunction(name);
			throw new ScriptException("Not_Implemented", "The formatting for a feed has not yet been implemented in the language service.");
		}

		/// <summary>
		/// Adds the adapter's item as a child of the named item. The item must be an RsbItemAdapter
		/// for the cast to work.
		/// </summary>
		public void SetItem(string name, ColumnInfo2 item) {
			DataItem source = ((RsbItemAdapter)item).GetItem();
			DataItem target = this.context.GetOrCreateItem(name);
			target.AddChild(source);
		}

		public void StoreValue(string name, string key, string value) {
			ComponentRegistry registry = this.context.GetInvoker();
			registry.T(name, key, value);
		}
	}

	internal sealed class ErrorLogger : ILogger {
		private RequestContext context;

		public ErrorLogger(RequestContext context) {
			this.context = context;
		}

		public void LogError(Exception ex) {
			this.LogError("error", ex.Message);
		}

		public void LogError(string message) {
			this.LogError("error", message);
		}

		/// <summary>
		/// Both shorter overloads end here with level "error". A null response.M is passed as "".
		/// </summary>
		public void LogError(string level, string message) {
			this.context.engineOptions.b(this.context.response.M == null ? "" : this.context.response.M, level, message);
		}
	}
}
