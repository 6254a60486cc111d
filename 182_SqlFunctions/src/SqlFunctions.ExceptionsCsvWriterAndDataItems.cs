/*
 * Defines script exception types, a writer that renders data items as CSV or TSV responses, and
 * the DataItem family that holds named attributes. On CsvResponseWriter, Initialize is called
 * before any rows to pick the separator, the download file name and an optional fixed column list;
 * each WriteItem call then appends one row, emits the header along with the first row, and flushes
 * the buffer to the response stream. DataItem keeps its attributes either in an RsbItem or an
 * RsbVectorItem, selected by the hashMode flag, and can search its child items for attributes it
 * lacks. VirtualItem and its subclasses compute attribute values from the request context on
 * demand and refuse or ignore most write operations.
 */
using System;
using System.Collections;

namespace SqlFunctions
{
	/// <summary>
	/// Raised for an rsb:break element used outside a loop or call; carries the offending node for
	/// error reporting.
	/// </summary>
	internal sealed class BreakException: ScriptSyntaxException
	{
		public BreakException(ElementNode node): base("rsb:break", "rsb:break can only be used within a loop or call.", node)
		{
		}
	}
	/// <summary>
	/// Same code and message as BreakException but a distinct type, so callers can catch the two
	/// separately.
	/// </summary>
	internal sealed class LoopBreakException: ScriptSyntaxException
	{
		internal LoopBreakException(ElementNode node): base("rsb:break", "rsb:break can only be used within a loop or call.", node)
		{
		}
	}
	/// <summary>
	/// Thrown when a write is attempted on an item that cannot be modified; carries no node.
	/// </summary>
	internal sealed class ReadOnlyItemException: ScriptException
	{
		internal ReadOnlyItemException(): base("rsb:item", "This item cannot be modified.")
		{
		}
	}
	/// <summary>
	/// Rebuilds a ScriptException from another one's code, message and full message, so the copy
	/// can be thrown without keeping the source instance.
	/// </summary>
	internal sealed class CopiedException: ScriptException
	{
		internal CopiedException(ScriptException source): base(source.GetErrorCode(), source.GetMessage(), source.GetFullMessage())
		{
		}
	}
	/// <summary>
	/// Streams data items as delimited text: one header line, then one line per item, with each
	/// cell quoted only when it contains the separator or a double quote.
	/// </summary>
	internal sealed class CsvResponseWriter: ResponseWriterBase, IFeedWriter
	{
		/// <summary>
		/// Optional column order, filled either from the prov:columnnames attribute in Initialize
		/// or from the first item's attribute names; sorted before use in either case.
		/// </summary>
		private ObjectList columnNames;
		/// <summary>
		/// Builds the column set lazily on the first call, so every later row uses the columns and
		/// order chosen from the first item even if later items carry other attributes.
		/// </summary>
		private void WriteRow(DataItem item)
		{
			bool first;
			int i;
			string attrName;
			ItemOptions options;
			string value;
			// columns stays null until the first row, which makes this block run exactly once per
			// writer.
			if (columns == null)
			{
				columns = new ObjectList();
				if (columnNames == null)
				{
					// With no configured list, every attribute name of the first item becomes a
					// candidate column; the null filter matches all names.
					columnNames = item.MatchAttributeNames(null, false);
				}
				if (columnNames.ItemCount() > 0)
				{
					columnNames.Sort();
				}
				first = true;
				for (i = 0; i < columnNames.ItemCount(); i++)
				{
					attrName = (string) columnNames.ItemAt(i);
					options = EngineHelpers.ParseUri(attrName);
					// Names that ParseUri cannot parse are dropped, and so are names tagged rss
					// when ex_non_rss was requested; skipped names get neither a header cell nor a
					// column.
					if (options == null || (options.Tag != null && options.Tag.Equals("rss") && excludeRss))
					{
						continue;
					}
					if (!first)
					{
						header += separator;
					}
					else
					{
						first = false;
					}
					columns.Add(attrName);
					// The header shows only the parsed Name part, while columns keeps the full
					// attribute name used for the value lookup below.
					header += Quote(options.Name);
				}
				buffer.Append(header);
				buffer.Append(newLine);
			}
			for (i = 0; i < columns.ItemCount(); i++)
			{
				if (i > 0)
				{
					buffer.Append(separator);
				}
				value = (string) columns.ItemAt(i);
				// Values are looked up with inherit true, so a missing attribute is searched for
				// in child items; a list of several values becomes one cell joined by spaces.
				buffer.Append(Quote(JoinValues(item.CollectValues(value, true))));
			}
		}
		/// <summary>
		/// Returns the CSV-escaped form of a cell. Example with comma separator: a"b becomes "a""b"
		/// and x,y becomes "x,y". Carriage returns and line feeds are always removed, so a cell
		/// never spans lines.
		/// </summary>
		private string Quote(string value)
		{
			string result = "";
			bool hasSeparator = value.IndexOf(separator) > -1;
			bool hasQuote = value.IndexOf('"') > -1;
			char c;
			// The decision to wrap in quotes uses the original value, before newline stripping,
			// and looks only for the separator and double quotes.
			if (hasSeparator || hasQuote)
			{
				result += "\"";
			}
			for (int i = 0; i < value.Length; i++)
			{
				c = value[i];
				// Each embedded double quote is doubled, which is the standard escape inside a
				// quoted CSV field.
				if (c == '"')
				{
					result += "\"\"";
				}
				else if (c != '\r' && c != '\n')
				{
					result += c;
				}
			}
			if (hasSeparator || hasQuote)
			{
				result += "\"";
			}
			return result;
		}
		/// <summary>
		/// The line break goes before each row except the first, so the output never ends with a
		/// trailing newline; the header's own line break comes from WriteRow.
		/// </summary>
		public void WriteItem(RequestContext context, DataItem item)
		{
			if (rowCount > 0)
			{
				buffer.Append(newLine);
			}
			WriteRow(item);
			rowCount++;
			FlushBuffer(context);
		}
		/// <summary>
		/// Intentionally writes nothing, so an empty result produces a body with no header.
		/// </summary>
		public void WriteEmpty(RequestContext context)
		{
		}
		/// <summary>
		/// Encodes the pending text as UTF-8 and writes it out; when there is no output stream the
		/// text is discarded.
		/// </summary>
		private void FlushBuffer(RequestContext context)
		{
			try
			{
				byte[] data = ConversionHelper.EncodeUtf8(buffer.ToString());
				if (context.outputStream != null)
				{
					context.outputStream.Write(data);
					context.outputStream.Flush();
				}
				// A fresh builder replaces the old one only after a successful write, so the same
				// bytes are not sent twice.
				buffer = new TextBuilder();
			}
			catch (Exception ex)
			{
				// Any write or encoding failure is reported as a ScriptException carrying the
				// underlying message.
				throw new ScriptException("rsb:console_repsonse", "Unable to write csv/tsv to the response.The write failed because of the following error." + CodedException.MessageOf(ex));
			}
		}
		/// <summary>
		/// A single value is returned as is; several values are joined with single spaces; a null
		/// list gives an empty string. Example: values a, b, c give "a b c".
		/// </summary>
		private string JoinValues(ObjectList values)
		{
			string result = "";
			if (values != null)
			{
				if (values.ItemCount() == 1)
				{
					result = (string) values.ItemAt(0);
				}
				else
				{
					for (int i = 0; i < values.ItemCount(); i++)
					{
						if (i > 0)
						{
							result += " ";
						}
						result += (string) values.ItemAt(i);
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Appends the error as one line of two quoted cells, code and message; rowCount is not
		/// incremented, and no header is written if no rows preceded it.
		/// </summary>
		public void WriteError(RequestContext context, ScriptException error)
		{
			if (rowCount > 0)
			{
				buffer.Append(newLine);
			}
			buffer.Append(Quote("rsb:ecode:: " + error.GetErrorCode()));
			buffer.Append(separator);
			buffer.Append(Quote("rsb:emessage:: " + error.GetMessage()));
			FlushBuffer(context);
		}
		/// <summary>
		/// Reads response settings: ex_non_rss turns on rss exclusion, a filename parameter or else
		/// the output's rss:title sets the download name, the output format selects the separator,
		/// and prov:columnnames fixes the columns.
		/// </summary>
		public void Initialize(RequestContext context)
		{
			string format = context.response.OutputFormat;
			string fileName, title, parameters;
			int start, end;
			string downloadName, columnList;
			if (EngineHelpers.ContainsText("ex_non_rss", context.response))
			{
				excludeRss = true;
			}
			fileName = null;
			title = null;
			if (EngineHelpers.ContainsText("filename", context.response))
			{
				parameters = context.response.Parameters;
				// The value starts 9 characters after the match, the 8 letters of filename plus
				// one separator character. Example: in filename=out.csv followed by a tab, start
				// points at o and the value is out.csv.
				start = parameters.IndexOf("filename") + 9;
				end = parameters.IndexOf("\t", start);
				// With no tab after the value, IndexOf returns -1, so the rest of the parameter
				// string is taken.
				if (end > start)
				{
					fileName = StringUtil.Substring(parameters, start, end);
				}
				else
				{
					fileName = StringUtil.SubstringFrom(parameters, start);
				}
			}
			else
			{
				// The title is used only when no filename parameter is present.
				DataItem output = context.PeekOutput();
				title = output.GetAttribute("rss:title");
			}
			// Any format other than exactly csv is written as TSV.
			if (format.Equals("csv"))
			{
				// Fallback name used when neither a filename parameter nor a title is available; a
				// title gets the .csv extension added, while a filename parameter is used as
				// given.
				downloadName = "melmetro.csv";
				if (fileName != null)
				{
					downloadName = fileName;
				}
				else if (title != null)
				{
					downloadName = title + ".csv";
				}
				// The Content-Disposition header is set through the item registered under the
				// empty name, and only when such an item exists.
				if (context.GetItem("") != null)
				{
					context.GetItem("").SetAttribute("Content-Disposition", "attachment; filename=" + downloadName);
				}
				separator = ',';
			}
			else
			{
				downloadName = "melmetro.tsv";
				if (fileName != null)
				{
					downloadName = fileName;
				}
				else if (title != null)
				{
					downloadName = title + ".tsv";
				}
				if (context.GetItem("") != null)
				{
					context.GetItem("").SetAttribute("Content-Disposition", "attachment; filename=" + downloadName);
				}
				separator = '\t';
			}
			// A comma-separated list of column names; names are trimmed and lowercased, and the
			// list replaces the first-item discovery in WriteRow.
			columnList = context.GetTopOutput().GetAttribute("prov:columnnames");
			if (!CoreHelpers.IsNullOrEmpty(columnList))
			{
				columnNames = new ObjectList();
				string[] names = CoreHelpers.SplitAndTrim(columnList, true, ",");
				foreach (string name in names)
				{
					columnNames.Add(name.ToLower());
				}
			}
		}
		/// <summary>
		/// Default separator; Initialize sets it to a comma or a tab.
		/// </summary>
		private char separator = ',';
		private TextBuilder buffer = new TextBuilder();
		private bool excludeRss = false;
		/// <summary>
		/// Accumulates header cells on the first row and is not used again afterwards.
		/// </summary>
		private string header = "";
		private ObjectList columns = null;
		/// <summary>
		/// Rows end with CR LF in both CSV and TSV output.
		/// </summary>
		private string newLine = "\r\n";
		private int rowCount = 0;
	}
	/// <summary>
	/// An attribute container backed by either an RsbItem (when hashMode is true) or an
	/// RsbVectorItem (when it is false); most members branch on hashMode and delegate, and some
	/// throw when called in the unsupported mode.
	/// </summary>
	internal class DataItem
	{
		public DataItem(): this("anonymous", false)
		{
		}
		public DataItem(string name): this(name, false)
		{
		}
		/// <summary>
		/// Starts as true, so an item built with the name and case-sensitivity constructor is in
		/// hash mode; the RsbItem and RsbVectorItem constructors and SwitchMode set it explicitly.
		/// </summary>
		private bool hashMode = true;
		private RsbItem hashItem = null;
		private RsbVectorItem vectorItem = null;
		/// <summary>
		/// Re-entry guard for the recursive child searches: while set, a second call on the same
		/// item returns nothing, which stops endless recursion when children form a cycle.
		/// </summary>
		private bool busy = false;
		/// <summary>
		/// Created lazily by AddChild, GetChildren and GetChildCollection; null means no children
		/// were ever added.
		/// </summary>
		private ObjectList children = null;
		public string Name = null;
		/// <summary>
		/// A separate name-to-value table with normalized keys, independent of the backing item and
		/// created on the first AddHashAttribute.
		/// </summary>
		private NameTable hashAttributes = null;
		public DataItem(string name, bool caseSensitive)
		{
			Name = name;
			if (hashMode)
			{
				hashItem = new RsbItem(caseSensitive);
			}
			else
			{
				vectorItem = new RsbVectorItem(caseSensitive);
			}
		}
		public DataItem(string name, RsbItem item)
		{
			Name = name;
			hashMode = true;
			hashItem = item;
		}
		public DataItem(string name, RsbVectorItem item)
		{
			Name = name;
			hashMode = false;
			vectorItem = item;
		}
		/// <summary>
		/// Copies the backing item through its own Clone, the extra attributes and the raw values;
		/// with deep set, the new child list holds the same child objects rather than copies of
		/// them.
		/// </summary>
		public static DataItem Clone(DataItem source, bool deep)
		{
			DataItem copy;
			ArrayListEnumerator keys;
			string key;
			// IsVectorBased returns hashMode, so this branch runs for hash-mode items and clones
			// hashItem.
			if (source.IsVectorBased())
			{
				copy = new DataItem(source.Name, RsbItem.Clone(source.hashItem));
			}
			else
			{
				copy = new DataItem(source.Name, RsbVectorItem.Clone(source.vectorItem));
			}
			if (deep && source.children != null)
			{
				copy.children = new ObjectList();
				for (int i = 0; i < source.children.ItemCount(); i++)
				{
					copy.children.Add((DataItem) source.children.ItemAt(i));
				}
			}
			// Extra attributes are re-added through AddHashAttribute, which normalizes keys again
			// and skips empty names or values.
			if (source.hashAttributes != null)
			{
				keys = EngineHelpers.GetRootNode(source.hashAttributes);
				while (keys.HasMore())
				{
					key = (string) keys.NextItem();
					copy.AddHashAttribute(key, (string) source.hashAttributes.Get(key));
				}
			}
			// The raw value list is passed to the copy via SetValues, after the backing item is in
			// place.
			copy.SetValues(source.GetRawValues());
			return copy;
		}
		/// <summary>
		/// Builds a new backing item filled from the source's attribute data; with shareChildren
		/// the copy uses the very same child list object, so adding a child to one item also adds
		/// it to the other.
		/// </summary>
		public static DataItem CloneShared(DataItem source, bool shareChildren)
		{
			DataItem copy;
			if (source.IsVectorBased())
			{
				RsbItem hash = new RsbItem(source.IsCaseSensitive());
				// A ScriptException while copying the attribute hash is swallowed, leaving the
				// copy with no attributes.
				try
				{
					hash.SetAttributes(source.GetAttributeHash());
				}
				catch (ScriptException)
				{
				}
				copy = new DataItem(source.Name, hash);
			}
			else
			{
				RsbVectorItem vector = new RsbVectorItem(source.IsCaseSensitive());
				vector.SetAttributes(source.vectorItem.GetAttributes());
				vector.SetValues(source.vectorItem.GetValues());
				copy = new DataItem(source.Name, vector);
			}
			if (shareChildren)
			{
				copy.children = source.children;
			}
			copy.SetValues(source.GetRawValues());
			return copy;
		}
		/// <summary>
		/// Returns a new item of the same name and case sensitivity holding only the attributes
		/// whose names match filter, with inherited values included when inherit is set; children
		/// and extra attributes are not copied.
		/// </summary>
		public virtual DataItem ProjectAttributes(string filter, bool inherit)
		{
			bool caseSensitive;
			DataItem result;
			ObjectList names;
			string attrName;
			if (hashMode)
			{
				caseSensitive = hashItem.IsCaseSensitive();
			}
			else
			{
				caseSensitive = vectorItem.IsCaseSensitive();
			}
			result = new DataItem(Name, caseSensitive);
			names = MatchAttributeNames(filter, inherit);
			for (int i = 0; i < names.ItemCount(); i++)
			{
				attrName = (string) names.ItemAt(i);
				// Hash mode copies every value of a multi-valued attribute; vector mode holds a
				// single value per name, so GetAttributeValue is enough.
				if (hashMode)
				{
					result.AssignAttributeValues(attrName, new ObjectList((ICollection) CollectValues(attrName, inherit)));
				}
				else
				{
					result.SetAttribute(attrName, GetAttributeValue(attrName, inherit));
				}
			}
			return result;
		}
		public bool IsCaseSensitive()
		{
			if (hashMode)
			{
				return hashItem.IsCaseSensitive();
			}
			return vectorItem.IsCaseSensitive();
		}
		/// <summary>
		/// Despite its name, this only switches the backing item's case sensitivity.
		/// </summary>
		public void SetContent(bool caseSensitive)
		{
			if (hashMode)
			{
				hashItem.SetCaseSensitive(caseSensitive);
			}
			else
			{
				vectorItem.SetCaseSensitive(caseSensitive);
			}
		}
		/// <summary>
		/// Ignores a child already present, compared by reference, so the same object is never
		/// listed twice; the check scans the whole list each time.
		/// </summary>
		public virtual void AddChild(DataItem child)
		{
			if (children == null)
			{
				children = new ObjectList();
			}
			for (int i = 0; i < children.ItemCount(); i++)
			{
				if ((object) children.GetItem(i) == (object) child)
				{
					return;
				}
			}
			children.Add(child);
		}
		/// <summary>
		/// Never returns null; callers get the live list, so changes to it change this item's
		/// children.
		/// </summary>
		public virtual ObjectList GetChildren()
		{
			if (children == null)
			{
				children = new ObjectList();
			}
			return children;
		}
		public virtual void SetChildren(ObjectList items)
		{
			children = items;
		}
		public virtual void ClearChildren()
		{
			if (children != null)
			{
				children.Clear();
			}
		}
		/// <summary>
		/// Adds another value under the name instead of replacing it; only hash mode supports
		/// multiple values.
		/// </summary>
		public virtual void AppendAttribute(string name, string value)
		{
			if (hashMode)
			{
				hashItem.AddAttributeValue(name, value);
			}
			else
			{
				throw new ScriptException("rsbVectorItem", "Attributes with multiple values are not supported with Vector items.");
			}
		}
		/// <summary>
		/// A null, * or *:* filter passes null to the backing item instead of a name list; any
		/// other filter is resolved to the matching names first.
		/// </summary>
		public virtual void SelectAttributes(string filter)
		{
			ObjectList names = null;
			if (!(filter == null || filter.Equals("*") || filter.Equals("*:*")))
			{
				names = MatchAttributeNames(filter, false);
			}
			if (hashMode)
			{
				hashItem.SetAttributeNames(names);
			}
			else
			{
				vectorItem.SetAttributeNames(names);
			}
		}
		/// <summary>
		/// Throws in vector mode instead of returning null.
		/// </summary>
		public NameTable GetAttributeHash()
		{
			if (hashMode)
			{
				return hashItem.GetAttributes();
			}
			throw new ScriptException("rsbVectorItem", "The attribute hash is not available for the Vector items.");
		}
		public ObjectList GetRawValues()
		{
			if (hashMode)
			{
				return hashItem.GetPrefixes();
			}
			return vectorItem.GetPrefixes();
		}
		/// <summary>
		/// Adds directly to the list returned by GetRawValues instead of going through SetValues.
		/// </summary>
		public void AddValue(string value)
		{
			ObjectList values = GetRawValues();
			values.Add(value);
		}
		public void SetValues(ObjectList values)
		{
			if (hashMode)
			{
				hashItem.SetPrefixes(values);
			}
			else
			{
				vectorItem.SetPrefixes(values);
			}
		}
		/// <summary>
		/// Merges the source's backing item of the same kind, so the source is expected to be in
		/// the same mode as this item; children are appended without the duplicate check of
		/// AddChild.
		/// </summary>
		public virtual void CopyFrom(DataItem source, bool withChildren)
		{
			if (hashMode)
			{
				hashItem.MergeFrom(source.hashItem);
			}
			else
			{
				vectorItem.MergeFrom(source.vectorItem);
			}
			if (withChildren && source.children != null)
			{
				if (children == null)
				{
					children = new ObjectList();
				}
				for (int i = 0; i < source.children.ItemCount(); i++)
				{
					children.Add((DataItem) source.children.ItemAt(i));
				}
			}
		}
		public string GetAttribute(string name)
		{
			string value = GetAttributeValue(name, true);
			return value;
		}
		/// <summary>
		/// Parses the name with the backing item's case sensitivity; a name that cannot be parsed
		/// yields null rather than an error.
		/// </summary>
		public virtual string GetAttributeValue(string name, bool inherit)
		{
			ItemOptions options;
			if (hashMode)
			{
				options = EngineHelpers.ParseUriWithCase(name, hashItem.IsCaseSensitive());
			}
			else
			{
				options = EngineHelpers.ParseUriWithCase(name, vectorItem.IsCaseSensitive());
			}
			if (options == null)
			{
				return null;
			}
			return GetAttributeValue(options, inherit);
		}
		/// <summary>
		/// Resolves a parsed name in three ways: when IsEnabled, the count of matching attribute
		/// names; when IsRequired, either the value count (Position -1) or the value at 1-based
		/// Position; otherwise the single value, which it rejects as ambiguous when there are
		/// several.
		/// </summary>
		public virtual string GetAttributeValue(ItemOptions options, bool inherit)
		{
			string result = null;
			ObjectList values;
			if (options.IsEnabled)
			{
				NameTable matches = new NameTable();
				AddMatchingAttributes(options, matches, inherit);
				// The number of matches becomes a decimal string, for example "3" for three
				// matching names.
				result = string.Concat(matches.GetCount());
			}
			else
			{
				if (options.Tag == null)
				{
					values = CollectValues(options.Value, inherit);
				}
				else
				{
					// Tagged names are looked up as tag:value, the same form the backing item
					// stores.
					values = CollectValues(options.Tag + ":" + options.Value, inherit);
				}
				if (values != null)
				{
					if (options.IsRequired)
					{
						if (options.Position == -1)
						{
							result = values.ItemCount().ToString();
						}
						else if (values.ItemCount() >= options.Position)
						{
							result = (string) values.ItemAt(options.Position - 1);
						}
					}
					else
					{
						if (values.ItemCount() > 1)
						{
							// A plain name that finds several values is an error, so callers must
							// choose one by position.
							throw new ScriptException("rsb:item", "More than one value is available for the attribute '" + options.Value + "'. Please be explicit by using a name of the form attrname#1.");
						}
						if (values.ItemCount() == 1)
						{
							result = (string) values.ItemAt(0);
						}
					}
				}
			}
			return result;
		}
		public string GetAttributeValueAt(string name, int index)
		{
			string value = GetIndexedAttribute(name, true, index);
			return value;
		}
		/// <summary>
		/// Returns the value at a 1-based index, or null when the index is past the end; hash mode
		/// only, and the name must be a plain name, neither a count nor a position form.
		/// </summary>
		public virtual string GetIndexedAttribute(string name, bool inherit, int index)
		{
			string result = null;
			ObjectList values;
			ItemOptions options;
			if (!hashMode)
			{
				throw new ScriptException("rsbVectorItem", "Multiple values for an attribute are not supported in index based items.");
			}
			options = EngineHelpers.ParseUriWithCase(name, hashItem.IsCaseSensitive());
			if (!(options != null && !options.IsRequired && !options.IsEnabled))
			{
				throw new ScriptException("rsb:item", "Invalid attribute name: '" + name + "'.");
			}
			// Index 0 is rejected outright because indexes are 1-based.
			if (index == 0)
			{
				throw new ScriptException("rsb:item", "Attribute value index cannot be 0. Attribute value index start from 1.");
			}
			if (options.Tag == null)
			{
				values = CollectValues(options.Value, inherit);
			}
			else
			{
				values = CollectValues(options.Tag + ":" + options.Value, inherit);
			}
			if (!(values == null || values.ItemCount() < index))
			{
				result = (string) values.ItemAt(index - 1);
			}
			return result;
		}
		public int CountAttributeValues(string name)
		{
			int count = CountValues(name, true);
			return count;
		}
		/// <summary>
		/// Counts the values found for a name; count-style names are rejected. A positional name
		/// whose Position is within range counts as 1, because it selects a single value.
		/// </summary>
		public virtual int CountValues(string name, bool inherit)
		{
			int count = 0;
			ObjectList values;
			bool caseSensitive = hashMode ? hashItem.IsCaseSensitive() : vectorItem.IsCaseSensitive();
			ItemOptions options = EngineHelpers.ParseUriWithCase(name, caseSensitive);
			if (!(options != null && !options.IsEnabled))
			{
				throw new ScriptException("rsb:item", "Invalid attribute name: '" + name + "'.");
			}
			if (options.Tag == null)
			{
				values = CollectValues(options.Value, inherit);
			}
			else
			{
				values = CollectValues(options.Tag + ":" + options.Value, inherit);
			}
			if (values != null)
			{
				// Example: three values and Position 2 give 1; three values and Position 5 give 3.
				if (!options.IsRequired || values.ItemCount() < options.Position)
				{
					count = values.ItemCount();
				}
				else
				{
					count = 1;
				}
			}
			return count;
		}
		/// <summary>
		/// Looks in this item's own storage first; only when nothing is found and inherit is set
		/// does it ask each child in order and stop at the first child that returns values.
		/// </summary>
		public virtual ObjectList CollectValues(string name, bool inherit)
		{
			ObjectList values = null;
			string value;
			DataItem child;
			if (!busy)
			{
				busy = true;
				if (hashMode)
				{
					values = hashItem.FindValues(name);
				}
				else
				{
					// A vector item holds at most one value per name, so a found value is wrapped
					// in a one-item list; a missing value leaves the result null.
					value = vectorItem.GetValue(name);
					if (value != null)
					{
						values = new ObjectList();
						values.Add(value);
					}
				}
				// Nothing is merged across children: the first child with a non-null result
				// decides the answer.
				if (values == null && inherit && children != null)
				{
					for (int i = 0; i < children.ItemCount(); i++)
					{
						child = (DataItem) children.ItemAt(i);
						values = child.CollectValues(name, inherit);
						if (values != null)
						{
							break;
						}
					}
				}
				busy = false;
			}
			return values;
		}
		public virtual string GetFirstValue(string name, bool inherit)
		{
			ObjectList values = CollectValues(name, inherit);
			if (values == null || values.ItemCount() < 1)
			{
				return null;
			}
			return (string) values.ItemAt(0);
		}
		public virtual ObjectList GetChildCollection()
		{
			if (children == null)
			{
				children = new ObjectList();
			}
			return children;
		}
		public ObjectList GetAttributeValues(string filter)
		{
			ObjectList names = MatchAttributeNames(filter, true);
			return names;
		}
		/// <summary>
		/// Unlike CollectValues, this visits every child and adds all their matches into the same
		/// table, so names from the whole tree are collected without duplicates.
		/// </summary>
		private void AddMatchingAttributes(ItemOptions options, NameTable matches, bool inherit)
		{
			DataItem child;
			if (!busy)
			{
				busy = true;
				if (hashMode)
				{
					hashItem.AddMatchingAttributes(options, matches, inherit);
				}
				else
				{
					vectorItem.AddMatchingAttributes(options, matches, inherit);
				}
				if (inherit && children != null)
				{
					for (int i = 0; i < children.ItemCount(); i++)
					{
						child = (DataItem) children.ItemAt(i);
						child.AddMatchingAttributes(options, matches, inherit);
					}
				}
				busy = false;
			}
		}
		/// <summary>
		/// Returns the distinct attribute names matching filter; null means all names, and a filter
		/// that cannot be parsed gives an empty list rather than an error.
		/// </summary>
		public virtual ObjectList MatchAttributeNames(string filter, bool inherit)
		{
			NameTable matches;
			bool caseSensitive;
			ItemOptions options;
			ObjectList names;
			ArrayListEnumerator keys;
			if (filter == null)
			{
				filter = "*:*";
			}
			matches = new NameTable();
			caseSensitive = hashMode ? hashItem.IsCaseSensitive() : vectorItem.IsCaseSensitive();
			options = EngineHelpers.ParseUriWithCase(filter, caseSensitive);
			if (options == null)
			{
				return new ObjectList();
			}
			AddMatchingAttributes(options, matches, inherit);
			names = new ObjectList();
			keys = EngineHelpers.GetRootNode(matches);
			while (keys.HasMore())
			{
				names.Add(keys.NextItem());
			}
			return names;
		}
		/// <summary>
		/// Reports failure as false instead of throwing, both for a false result from the backing
		/// item and for a ScriptException.
		/// </summary>
		public virtual bool TrySetAttribute(string name, string value)
		{
			bool result;
			try
			{
				result = ApplyAttribute(name, value, true);
			}
			catch (ScriptException)
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// The result of ApplyAttribute is discarded; errors from the backing item propagate.
		/// </summary>
		public virtual void SetAttribute(string name, string value)
		{
			ApplyAttribute(name, value, false);
		}
		private bool ApplyAttribute(string name, string value, bool silent)
		{
			if (hashMode)
			{
				return hashItem.TrySetAttribute(name, value, silent);
			}
			return vectorItem.TrySetAttribute(name, value, silent);
		}
		public virtual void ReplaceChildren(ObjectList items)
		{
			children = items;
		}
		public virtual void AssignAttribute(string name, string value)
		{
			if (hashMode)
			{
				hashItem.SetValue(name, value);
			}
			else
			{
				vectorItem.SetAttributeValue(name, value);
			}
		}
		/// <summary>
		/// In vector mode this does nothing.
		/// </summary>
		public virtual void InsertAttribute(string name, string value)
		{
			if (hashMode)
			{
				hashItem.SetValue(name, value);
			}
		}
		/// <summary>
		/// In vector mode this does nothing; hash mode replaces all values for the name.
		/// </summary>
		public virtual void AssignAttributeValues(string name, ObjectList values)
		{
			if (hashMode)
			{
				hashItem.SetValues(name, values);
			}
		}
		public void SetAttributeHash(NameTable attributes)
		{
			if (hashMode)
			{
				hashItem.SetAttributes(attributes);
			}
			else
			{
				throw new ScriptException("rsbVectorItem", "Hashes are not supported in vector based items.");
			}
		}
		public override string ToString()
		{
			if (hashMode)
			{
				return hashItem.ToString();
			}
			return vectorItem.ToString();
		}
		/// <summary>
		/// Changes the mode only when it differs, and then discards all stored attributes by
		/// starting a new case-insensitive backing item.
		/// </summary>
		public void SwitchMode(bool useVector)
		{
			if (hashMode != !useVector)
			{
				hashMode = !useVector;
				if (hashMode)
				{
					hashItem = new RsbItem(false);
					vectorItem = null;
				}
				else
				{
					hashItem = null;
					vectorItem = new RsbVectorItem(false);
				}
			}
		}
		public NameTable GetKeyIndex()
		{
			if (hashMode)
			{
				throw new ScriptException("rsbHashItem", "Getting key index is not applicable for a hashtable based item.");
			}
			return vectorItem.GetAttributes();
		}
		public void SetKeyIndex(NameTable index)
		{
			if (hashMode)
			{
				throw new ScriptException("rsbHashItem", "Setting key index is not applicable for a hashtable based item.");
			}
			vectorItem.SetAttributes(index);
		}
		/// <summary>
		/// Returns true when the item is not in hash mode, so the backing item is an RsbVectorItem.
		/// </summary>
		public bool IsHashBased()
		{
			return !hashMode;
		}
		public ObjectList GetHashValues()
		{
			if (hashMode)
			{
				throw new ScriptException("rsbHashItem", "Getting values is not applicable for a hashtable based item.");
			}
			return vectorItem.GetValues();
		}
		public void SetHashValues(ObjectList values)
		{
			if (hashMode)
			{
				throw new ScriptException("rsbHashItem", "Setting values is not applicable for a hashtable based item.");
			}
			vectorItem.SetValues(values);
		}
		/// <summary>
		/// Returns true in hash mode.
		/// </summary>
		public bool IsVectorBased()
		{
			return hashMode;
		}
		/// <summary>
		/// Looks up the extra attribute table by normalized name; a name that does not normalize,
		/// or an empty table, gives null.
		/// </summary>
		public virtual string GetHashAttribute(string name)
		{
			string key = EngineHelpers.NormalizeIdentifier(name);
			if (key == null || hashAttributes == null)
			{
				return null;
			}
			return (string) hashAttributes.Get(key);
		}
		public virtual NameTable GetExtraAttributes()
		{
			if (hashAttributes == null)
			{
				hashAttributes = new NameTable();
			}
			return hashAttributes;
		}
		/// <summary>
		/// Skips null or empty names and values and names that fail to normalize; otherwise stores
		/// or overwrites the value under the normalized key.
		/// </summary>
		public virtual void AddHashAttribute(string name, string value)
		{
			if (!(EngineHelpers.IsNullOrEmpty(name) || EngineHelpers.IsNullOrEmpty(value) || (name = EngineHelpers.NormalizeIdentifier(name)) == null))
			{
				if (hashAttributes == null)
				{
					hashAttributes = new NameTable();
				}
				hashAttributes.Put(name, value);
			}
		}
		/// <summary>
		/// Removes the entry only when its stored value equals the given one, so a stale value
		/// cannot remove a newer one.
		/// </summary>
		public virtual void RemoveHashAttribute(string name, string value)
		{
			string current;
			if (!(hashAttributes == null || EngineHelpers.IsNullOrEmpty(name) || EngineHelpers.IsNullOrEmpty(value) || (name = EngineHelpers.NormalizeIdentifier(name)) == null))
			{
				current = (string) hashAttributes.Get(name);
				if (current != null && current.Equals(value))
				{
					hashAttributes.Remove(name);
				}
			}
		}
	}
	/// <summary>
	/// Base for items whose attributes are computed rather than stored; subclasses override
	/// GetAttributeValue and SetAttribute, and the other members here are built on those two,
	/// throw, or do nothing. Label names the item in error messages.
	/// </summary>
	internal class VirtualItem: DataItem
	{
		public override void CopyFrom(DataItem source, bool withChildren)
		{
			throw new ScriptException("rsb:item", "CopyFrom operation is not supported by " + Label);
		}
		public override string GetIndexedAttribute(string name, bool inherit, int index)
		{
			// A computed attribute has exactly one value, so only index 1 is valid.
			if (index == 1)
			{
				return GetAttributeValue(name, inherit);
			}
			throw new ScriptException("rsb:item", "Invalid index, there is only a single value for the attribute " + name + " in item " + Label);
		}
		/// <summary>
		/// Counts 1 when the computed value is non-null and 0 otherwise; any exception from
		/// GetAttributeValue propagates.
		/// </summary>
		public override int CountValues(string name, bool inherit)
		{
			int count = 1;
			if (GetAttributeValue(name, inherit) == null)
			{
				count = 0;
			}
			return count;
		}
		public override string GetAttributeValue(string name, bool inherit)
		{
			throw new ScriptException("rsb:item", "getAttr operation is not supported by " + Label);
		}
		/// <summary>
		/// Wraps the single computed value in a list; any exception, or a null value, gives null so
		/// that searches through children treat this item as having nothing.
		/// </summary>
		public override ObjectList CollectValues(string name, bool inherit)
		{
			ObjectList values = new ObjectList();
			string value = null;
			try
			{
				value = GetAttributeValue(name, inherit);
			}
			catch (Exception)
			{
			}
			if (value != null)
			{
				values.Add(value);
			}
			else
			{
				values = null;
			}
			return values;
		}
		/// <summary>
		/// Only the first value is used, and failures from SetAttribute are swallowed.
		/// </summary>
		public override void AssignAttributeValues(string name, ObjectList values)
		{
			if (values != null && values.ItemCount() > 0)
			{
				try
				{
					SetAttribute(name, (string) values.ItemAt(0));
				}
				catch (Exception)
				{
				}
			}
		}
		public override void AssignAttribute(string name, string value)
		{
			try
			{
				SetAttribute(name, value);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Reports no attribute names, so name-driven code such as ProjectAttributes or the CSV
		/// column discovery finds nothing here.
		/// </summary>
		public override ObjectList MatchAttributeNames(string filter, bool inherit)
		{
			return new ObjectList();
		}
		public override void AddHashAttribute(string name, string value)
		{
		}
		public override void RemoveHashAttribute(string name, string value)
		{
		}
		/// <summary>
		/// Any exception from SetAttribute, not only ScriptException, turns into false.
		/// </summary>
		public override bool TrySetAttribute(string name, string value)
		{
			bool result;
			try
			{
				SetAttribute(name, value);
				result = true;
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}
		public override void SetAttribute(string name, string value)
		{
			throw new ScriptException("rsb:item", "setAttr operation is not supported by " + Label);
		}
		public override void AppendAttribute(string name, string value)
		{
			throw new ScriptException("rsb:item", "AppendAttr operation is not supported by " + Label);
		}
		public override string GetHashAttribute(string name)
		{
			return null;
		}
		public override void SelectAttributes(string filter)
		{
			throw new ScriptException("rsb:item", "ClearAttr operation is not supported by " + Label);
		}
		public override NameTable GetExtraAttributes()
		{
			return new NameTable();
		}
		public string Label = "_dyntemp";
	}
	/// <summary>
	/// Exposes request headers for reading and writes to response headers, both through a
	/// HeaderSource from ProviderFactory.
	/// </summary>
	internal sealed class HttpHeadersItem: VirtualItem
	{
		private RequestContext context = null;
		private HeaderSource headers = null;
		public string headerFilter = "*";
		public HttpHeadersItem(RequestContext context)
		{
			this.context = context;
			Label = "_httpheaders";
			headers = ProviderFactory.Create();
		}
		/// <summary>
		/// Returns a new item that remembers the filter for later name matching instead of copying
		/// values; inherit is ignored.
		/// </summary>
		public override DataItem ProjectAttributes(string filter, bool inherit)
		{
			HttpHeadersItem result = new HttpHeadersItem(context);
			result.headerFilter = filter;
			return result;
		}
		/// <summary>
		/// Reads the request header directly; name parsing and inherit play no part.
		/// </summary>
		public override string GetAttributeValue(string name, bool inherit)
		{
			if (headers != null)
			{
				return headers.GetRequest().GetHeader(name);
			}
			return null;
		}
		public override ObjectList MatchAttributeNames(string filter, bool inherit)
		{
			ObjectList names;
			string[] headerNames;
			if (filter == null)
			{
				filter = "*";
			}
			names = new ObjectList();
			if (headers != null)
			{
				headerNames = headers.GetRequest().GetHeaderNames();
				foreach (string headerName in headerNames)
				{
					// A header is listed only when it matches both the call's filter and the
					// filter stored by ProjectAttributes.
					if (WildcardMatcher2.IsMatch(headerName, filter) && WildcardMatcher2.IsMatch(headerName, headerFilter))
					{
						names.Add(headerName);
					}
				}
			}
			return names;
		}
		/// <summary>
		/// Setting content-type, in any case, also updates the response's ContentType before the
		/// header itself is written.
		/// </summary>
		public override void SetAttribute(string name, string value)
		{
			if (name.ToLower().Equals("content-type"))
			{
				context.response.ContentType = value;
			}
			if (headers != null)
			{
				headers.GetResponse().SetHeader(name, value);
			}
		}
	}
	/// <summary>
	/// Exposes a fixed set of names describing the running node and application; values are read
	/// from the host and the response on every call.
	/// </summary>
	internal sealed class AboutItem: VirtualItem
	{
		private RequestContext context = null;
		public string nodeFilter = "*";
		internal ObjectList knownAttributes = new ObjectList();
		public AboutItem(RequestContext context)
		{
			Label = "_about";
			this.context = context;
			knownAttributes.Add("nodeid");
			knownAttributes.Add("ec2nodeid");
			knownAttributes.Add("ec2instanceid");
			knownAttributes.Add("sno");
			knownAttributes.Add("approot");
			knownAttributes.Add("appbin");
			knownAttributes.Add("env");
		}
		public override DataItem ProjectAttributes(string filter, bool inherit)
		{
			AboutItem result = new AboutItem(context);
			result.nodeFilter = filter;
			return result;
		}
		/// <summary>
		/// Names are compared ignoring case; a source that returns null gives an empty string, and
		/// a name not matched below yields null.
		/// </summary>
		public override string GetAttributeValue(string name, bool inherit)
		{
			string value;
			if (StringUtil.EqualsIgnoreCase(name, "nodeid"))
			{
				value = CipherUtil.GetHostName() == null ? "" : CipherUtil.GetHostName();
			}
			else if (StringUtil.EqualsIgnoreCase(name, "sno"))
			{
				value = context.response.SerialNumber == null ? "" : context.response.SerialNumber;
			}
			else if (StringUtil.EqualsIgnoreCase(name, "approot"))
			{
				value = context.response.AppRoot == null ? "" : context.response.AppRoot;
			}
			else if (StringUtil.EqualsIgnoreCase(name, "appbin"))
			{
				value = context.response.AppBin == null ? "" : context.response.AppBin;
			}
			else if (StringUtil.EqualsIgnoreCase(name, "env"))
			{
				value = DataConnection.TargetRuntime == null ? "" : DataConnection.TargetRuntime;
			}
			else
			{
				value = null;
			}
			return value;
		}
		/// <summary>
		/// Returns the stored list itself, ignoring both the filter and nodeFilter, so a caller
		/// that changes the list changes it for this item too.
		/// </summary>
		public override ObjectList MatchAttributeNames(string filter, bool inherit)
		{
			return knownAttributes;
		}
		/// <summary>
		/// Writes are silently ignored, so this item behaves as read-only without throwing.
		/// </summary>
		public override void SetAttribute(string name, string value)
		{
		}
	}
	/// <summary>
	/// Exposes request cookies for reading; it lists no names and ignores writes.
	/// </summary>
	internal sealed class CookiesItem: VirtualItem
	{
		public string attributeFilter = "*";
		private HeaderSource headers = null;
		private RequestContext context = null;
		public CookiesItem(RequestContext context)
		{
			Label = "_cookies";
			headers = ProviderFactory.Create();
			this.context = context;
		}
		public override DataItem ProjectAttributes(string filter, bool inherit)
		{
			CookiesItem result = new CookiesItem(context);
			result.attributeFilter = filter;
			return result;
		}
		/// <summary>
		/// A name with a prefix before the first colon always gives an empty string; only
		/// unprefixed names are looked up as cookies. Example: sid reads the sid cookie, while
		/// a:sid returns an empty string.
		/// </summary>
		public override string GetAttributeValue(string name, bool inherit)
		{
			string prefix = "";
			string key = name;
			string value = "";
			int index = name.IndexOf(":");
			if (index > -1)
			{
				prefix = StringUtil.Substring(name, 0, index).ToLower();
				key = StringUtil.SubstringFrom(name, index + 1);
			}
			if (prefix.Length < 1 && headers != null)
			{
				if (headers.GetRequest().GetCookie(key) != null)
				{
					value = headers.GetRequest().GetCookie(key);
				}
			}
			// A missing cookie returns an empty string rather than null, so the inherited
			// CountValues reports 1 for it.
			return value;
		}
		public override ObjectList MatchAttributeNames(string filter, bool inherit)
		{
			return new ObjectList();
		}
		public override void SetAttribute(string name, string value)
		{
		}
	}
}
