using System;

namespace SqlFunctions
{
	/// <summary>
	/// Parser states: 1 literal text, 2 after a backslash in literal text, 8 just after '[', 3
	/// after the item's '.', 7 after '|' or a closed argument list, 5 inside an argument list, 6
	/// and 9 inside a single- or double-quoted argument, 10 after a backslash inside quotes, 4
	/// after a closing quote waiting for ',' or ')'.
	/// </summary>
	sealed class AttributeValue
	{
		/// <summary>
		/// Parses and finishes at once, so malformed text throws here.
		/// </summary>
		public AttributeValue(string value, ElementNode node) : this(value, node, false)
		{			
		}
		private string text = "";
		private FormatterSegment currentSegment = null;
		private string functionName = "";
		private ObjectList arguments = new ObjectList();
		private string literal = "";
		/// <summary>
		/// Counts '[' nested inside a segment's item or attribute name (states 8 and 3); a ']'
		/// closes the segment only while this is zero.
		/// </summary>
		private int bracketDepth = 0;
		/// <summary>
		/// State to return to after an escape: 1 for a backslash in literal text, 6 or 9 for one
		/// inside a quoted argument.
		/// </summary>
		private int previousState = 1;
		private int state = 1;
		private TextBuilder buffer = null;

		/// <summary>
		/// Literal strings and FormatterSegment objects in source order; Evaluate reads them only
		/// when hasFormatters is set.
		/// </summary>
		private ObjectList parts;
		private bool hasFormatters;
		/// <summary>
		/// With deferFinish false, Finish checks for an open formatter and stores the trailing
		/// text; true skips that step.
		/// </summary>
		public AttributeValue(string value, ElementNode node, bool deferFinish)
		{
			parts = new ObjectList();
			hasFormatters = false;
			this.node = node;
			this.literal = "";
			buffer = new TextBuilder(value.Length + 32);
			this.Parse(value);
			if (!deferFinish)
			{
				this.Finish();
			}
		}
		/// <summary>
		/// Text without formatters returns the literal resolved at parse time and needs no context;
		/// otherwise each part is evaluated in order, so formatters are re-run against the current
		/// context on every call. Example: parts "Hi " and a segment give "Hi " followed by the
		/// segment's result.
		/// </summary>
		public string Evaluate(RequestContext context)
		{
			string result = "";
			// A null context is allowed only when there is nothing to evaluate at runtime.
			if ((!(context != null) && (hasFormatters)))
				throw new ScriptSyntaxException("rsb:format", "Strings with formatters can only be evaluated at runtime.", node);
			if (!hasFormatters)
			{
				return this.literal;
			}
			for (int i = 0; i < parts.ItemCount(); i++)
			{
				object part = parts.ItemAt(i);
				if ((part is string))
				{
					result += (string)part;
				}
				else
				{
					result += ((FormatterSegment)part).Evaluate(context, node);
				}
			}
			return result;
		}
		public bool HasFormatters()
		{
			return hasFormatters;
		}
		public override string ToString()
		{
			return this.text;
		}
		private ElementNode node;
		/// <summary>
		/// Walks the text one character at a time; a character's meaning depends on the state, and
		/// a character with no rule for the current state goes to AppendUnhandled as plain text.
		/// Example: "Hi [user.name|upper]" stores "Hi " as a part at '[', takes "user" as the item
		/// at '.' and "name" as the attribute at '|', and adds formatter "upper" at ']'.
		/// </summary>
		private void Parse(string value)
		{
			this.text += value;
			int i;
			char c;
			if ((!(value.Length == 0)))
			{
				for (i = 0; i < value.Length; i++)
				{
					c = value[i];
					if (c == '[')
					{
						// An unescaped '[' starts a segment; text gathered so far becomes a
						// literal part first, so the order is kept.
						if (state == 1)
						{
							hasFormatters = true;
							if (buffer.JH() > 0)
								parts.Append(buffer.ToString());
							currentSegment = new FormatterSegment();
							buffer.Ja(0);
							state = 8;
						}
						else if (((state == 2) && (previousState == 1)))
						{
							// An escaped '[' in literal text yields a plain '['.
							buffer.JY('[');
							state = previousState;
						}
						else if ((state == 3) || (state == 8))
						{
							// Nested brackets inside a name are kept as text and counted, so
							// "[a[b]]" gives attribute text "a[b]", which is itself parsed as a
							// formatter.
							buffer.JY('[');
							bracketDepth++;
						}
						else
						{
							AppendUnhandled(c);
						}
					}
					else if (c == ']')
					{
						// A ']' after '|' ends the chain: a pending bare formatter name is added,
						// and an empty name adds nothing, so "[x|]" has no formatters.
						if (state == 7)
						{
							string name = buffer.ToString().Trim();
							if ((name.Length > 0))
								currentSegment.formatters.Append(new Formatter(name, arguments, value, node));
							parts.Append(currentSegment);
							currentSegment = new FormatterSegment();
							arguments = new ObjectList();
							buffer.Ja(0);
							state = 1;
						}
						else if ((state == 3) || (state == 8))
						{
							// A plain "[name]" or "[item.name]" gets one Formatter built from the
							// node and text alone.
							if ((bracketDepth == 0))
							{
								if ((buffer.JH() == 0))
									throw new ScriptSyntaxException("rsb:format", "Invalid formatter, attribute name must be specified.", node);
								// The attribute name is parsed as its own AttributeValue, so it
								// may hold nested formatters resolved at runtime.
								currentSegment.attribute = new AttributeValue(buffer.ToString().Trim(), node, false);
								currentSegment.formatters.Append(new Formatter(node, value));
								parts.Append(currentSegment);
								currentSegment = new FormatterSegment();
								buffer.Ja(0);
								state = 1;
							}
							else
							{
								bracketDepth--;
								buffer.JY(']');
							}
						}
						else if (((state == 2) && (previousState == 1)))
						{
							buffer.JY(']');
							state = previousState;
						}
						else
						{
							AppendUnhandled(c);
						}
					}
					else if (c == '\\')
					{
						// A backslash starts an escape only in literal text or inside quotes;
						// anywhere else it is kept as text.
						if (state == 1)
						{
							previousState = state;
							state = 2;
						}
						else if ((state == 6) || (state == 9))
						{
							previousState = state;
							state = 10;
						}
						else if ((state == 2))
						{
							// A doubled backslash yields one backslash.
							state = previousState;
							buffer.JY('\\');
						}
						else
						{
							AppendUnhandled(c);
						}
					}
					else if (c == '(')
					{
						// "name(" after '|' opens the argument list of formatter name.
						if (state == 7)
						{
							this.functionName = buffer.ToString().Trim();
							buffer.Ja(0);
							state = 5;
						}
						else if ((((state == 3) || (state == 8)) && (bracketDepth == 0)))
						{
							// A '(' straight after a name makes a static-call segment (kind 1):
							// the text before it is the function, any text before a '.' is the
							// class, and the first formatter is named "FUNC". Example:
							// "[Cls.run(1)]" gives item "Cls", attribute "run" and argument "1".
							if ((buffer.JH() == 0))
								throw new ScriptSyntaxException("rsb:format", "Invalid formatter, class and function name must be specified.", node);
							string name = buffer.ToString().Trim();
							currentSegment.kind = 1;
							currentSegment.attribute = new AttributeValue(name, node, false);
							buffer.Ja(0);
							this.functionName = "FUNC";
							state = 5;
						}
						else
						{
							AppendUnhandled(c);
						}
					}
					else if (c == '.')
					{
						// Only the first '.' at depth zero splits item from attribute; a later '.'
						// in state 3 stays in the name, so "a.b.c" has item "a" and attribute
						// "b.c".
						if ((state == 8) && (bracketDepth == 0))
						{
							if ((buffer.JH() == 0))
								throw new ScriptSyntaxException("rsb:format", "Invalid formatter, the item name is empty.", node);
							if ((currentSegment.item != null))
								throw new ScriptSyntaxException("rsb:format", "Invalid formatter", node);
							currentSegment.item = new AttributeValue(buffer.ToString().Trim(), node, false);
							buffer.Ja(0);
							state = 3;
						}
						else
						{
							AppendUnhandled(c);
						}
					}
					else if ((c == ')'))
					{
						// The last unquoted argument is trimmed and dropped when empty, so "f()"
						// has no arguments and "f(a,)" has one, while a comma keeps empty ones, so
						// "f(,a)" has two. The state then becomes 7, so another '|' or the closing
						// ']' may follow.
						if ((state == 5))
						{
							string argument = buffer.ToString().Trim();
							if ((argument.Trim().Length > 0))
								arguments.Append(new AttributeValue(argument, node, false));
							currentSegment.formatters.Append(new Formatter(this.functionName, arguments, value, node));
							this.functionName = "";
							arguments = new ObjectList();
							buffer.Ja(0);
							state = 7;
						}
						else if ((state == 4))
						{
							// After a quoted argument only whitespace may come before ')'; the
							// formatter is added before that check.
							currentSegment.formatters.Append(new Formatter(this.functionName, arguments, value, node));
							this.functionName = "";
							arguments = new ObjectList();
							if ((buffer.ToString().Trim().Length > 0))
								throw new ScriptSyntaxException("rsb:format", "Parameter to an evaluator if quoted, should not have any other characters following it. Evaluating " + this.text, node);
							buffer.Ja(0);
							state = 7;
						}
						else
						{
							AppendUnhandled(c);
						}
					}
					else if (c == '\'')
					{
						// An opening quote discards any unquoted text gathered for this argument.
						if (state == 5)
						{
							buffer.Ja(0);
							state = 6;
						}
						else if (state == 6)
						{
							// Quoted arguments keep their spaces untrimmed; they are still parsed
							// as AttributeValue, so brackets inside them act as formatters.
							arguments.Append(new AttributeValue(buffer.ToString(), node, false));
							buffer.Ja(0);
							state = 4;
						}
						else if (state == 10)
						{
							// An escaped quote inside quotes gives the quote itself; other escaped
							// characters keep their backslash through AppendUnhandled.
							buffer.JY('\'');
							state = previousState;
						}
						else
						{
							AppendUnhandled(c);
						}
					}
					else if (c == '"')
					{
						if (state == 5)
						{
							buffer.Ja(0);
							state = 9;
						}
						else if (state == 9)
						{
							arguments.Append(new AttributeValue(buffer.ToString(), node, false));
							buffer.Ja(0);
							state = 4;
						}
						else if (state == 10)
						{
							buffer.JY('"');
							state = previousState;
						}
						else
						{
							AppendUnhandled(c);
						}
					}
					else if (c == '|')
					{
						// A '|' after a name ends the attribute and starts the formatter chain.
						if (((state == 3) || (state == 8)) && (bracketDepth == 0))
						{
							if (buffer.JH() == 0)
								throw new ScriptSyntaxException("rsb:format", "Invalid formatter, attribute name must be specified.", node);
							string name = buffer.ToString().Trim();
							currentSegment.attribute = new AttributeValue(name, node, false);
							buffer.Ja(0);
							state = 7;
						}
						else if (state == 7)
						{
							// A '|' between formatters adds the pending bare name; after a ')' the
							// name is empty, so nothing extra is added.
							string name = buffer.ToString().Trim();
							if (name.Length > 0)
								currentSegment.formatters.Append(new Formatter(name, arguments, value, node));
							arguments = new ObjectList();
							buffer.Ja(0);
							state = 7;
						}
						else
						{
							AppendUnhandled(c);
						}
					}
					else if (c == 'n' && state == 2)
					{
						// \n, \r and \t are translated only in literal text; inside quotes they
						// stay as a backslash plus the letter.
						buffer.JY('\n');
						state = previousState;
					}
					else if (c == 'r' && state == 2)
					{
						buffer.JY('\r');
						state = previousState;
					}
					else if (c == ',')
					{
						if (state == 5)
						{
							// Unquoted arguments split at ',' are trimmed, so an unquoted argument
							// cannot contain ',' or ')'.
							arguments.Append(new AttributeValue(buffer.ToString().Trim(), node, false));
							buffer.Ja(0);
							state = 5;
						}
						else if (state == 4)
						{
							if (buffer.ToString().Trim().Length > 0)
								throw new ScriptSyntaxException("rsb:format", "Parameter to an evaluator if quoted, should not have any other characters following it. Evaluating " + this.text, node);
							buffer.Ja(0);
							state = 5;
						}
						else
						{
							AppendUnhandled(c);
						}
					}
					else if ((c == 't' && state == 2))
					{
						buffer.JY('\t');
						state = previousState;
					}
					else
					{
						AppendUnhandled(c);
					}
				}
			}

			return;
		}
		/// <summary>
		/// After a backslash with no escape meaning, both the backslash and the character are kept
		/// and the escape ends; otherwise the character is added as is. Example: "\x" in the text
		/// stays "\x".
		/// </summary>
		private void AppendUnhandled(char c)
		{
			if ((state == 2 || state == 10))
			{
				buffer.JY("\\" + c);
				state = previousState;
			}
			else
				buffer.JY(c);
		}
		/// <summary>
		/// Any state other than 1 at the end means an unclosed bracket, argument list or quote, or
		/// a trailing backslash, and throws. The literal is stored only for text without
		/// formatters, the trailing text becomes the last part, and the buffer is dropped once
		/// parsing is done.
		/// </summary>
		private void Finish()
		{
			if (this.state != 1)
				throw new ScriptSyntaxException("rsb:format", "Malformed formatter. Evaluating " + this.text, node);
			if ((!hasFormatters))
				this.literal = this.buffer.ToString();
			if ((this.buffer.JH() > 0))
				this.parts.Append(this.buffer.ToString());
			this.buffer = null;
			return;
		}
	}
	/// <summary>
	/// One bracketed expression: an optional item name, an attribute or function name, and a chain
	/// of formatters whose first entry produces the value and whose later entries transform it.
	/// </summary>
	sealed class FormatterSegment
	{
		internal AttributeValue attribute;
		/// <summary>
		/// 0 reads an attribute from a data item; 1 calls a static function, set when '(' follows
		/// the name directly.
		/// </summary>
		internal int kind = 0;
		internal ObjectList formatters = new ObjectList();
		internal AttributeValue item;
		/// <summary>
		/// Returns "" when there are no formatters. A null result from one step becomes "" before
		/// the next FormatValue call.
		/// </summary>
		public string Evaluate(RequestContext context, ElementNode node)
		{
			string result = "";
			DataItem target;
			string itemName;
			bool internalItem;
			for (int i = 0; i < formatters.ItemCount(); i++)
			{
				Formatter formatter = (Formatter)formatters.ItemAt(i);
				if ((i == 0))
				{
					if ((this.kind == 0))
					{
						target = null;
						int mode = 2;
						internalItem = false;
						// Without an item the top item is used; an attribute starting with '@'
						// instead reads from the context's "_feeds" item in mode 4, with the '@'
						// removed before the call. Example: "[@title]" looks up "title" in
						// "_feeds".
						if ((this.item == null))
						{
							internalItem = true;
							target = context.GetTopItem();
							if ((attribute != null && attribute.Evaluate(context).Length > 0 && attribute.Evaluate(context)[0] == '@'))
							{
								mode = 4;
								target = context.EnsureItem("_feeds");
							}
						}
						else
						{
							itemName = this.item.Evaluate(context);
							// Item names starting with '_' are flagged internal, as is the
							// implicit top item.
							if ((itemName.StartsWith("_")))
							{
								internalItem = true;
							}
							target = (context.FindItem(this.item.Evaluate(context)));
							if (target == null)
								throw new ScriptSyntaxException("rsb:format", "Item " + this.item.Evaluate(context) + " specified in the formatter, does not exist.", node);
						}
						if ((mode == 4))
						{
							result = formatter.Format(context, target, internalItem, attribute.Evaluate(context).Substring(1), mode);
						}
						else
						{
							result = formatter.Format(context, target, internalItem, attribute.Evaluate(context), mode);
						}
					}
					else if ((this.kind == 1))
					{
						// For kind 1 the item text, if any, is the class name; null is passed when
						// there was no '.'.
						string className = null;
						if (this.item != null)
						{
							className = this.item.Evaluate(context);
						}
						result = formatter.InvokeStatic(context, className, attribute.Evaluate(context));
					}
				}
				else
				{
					if ((result == null))
					{
						result = "";
					}
					result = formatter.FormatValue(context, result);
				}
			}

			return result;
		}
	}
	/// <summary>
	/// Repeats its child directives once per attribute value, list entry or range step, exposing
	/// each step on a uniquely named item pushed onto the context.
	/// </summary>
	sealed class EnumNode : DirectiveBase, IChildBinder
	{
		private AttributeValue attrValue;
		private AttributeValue itemValue;
		private ElementNode node;
		private AttributeValue namespaceValue;
		private AttributeValue listSeparatorValue = null;
		private DataItem enumItem = null;
		private AttributeValue recurseValue = null;
		private AttributeValue listValue = null;
		private string enumItemName = null;
		private AttributeValue rangeValue = null;
		private AttributeValue separatorValue = null;
		private bool started = false;
		private bool expand = false;
		private FirstBlock firstBlock = null;
		private DataItem sourceItem = null;
		private LastCommand lastCommand = null;
		/// <summary>
		/// Join separator for multi-valued attributes and split characters for lists; newline by
		/// default, and once overwritten from the sep attribute it keeps that value for later runs.
		/// </summary>
		internal string separator = "\n";
		/// <summary>
		/// Checks option combinations once at build time: prefix and ns exclude each other, list
		/// allows only the separators besides itself, and range excludes item, attr and ns. Any
		/// attribute name starting with "sep" counts as the separator, and one starting with
		/// "listseparator" as the list separator.
		/// </summary>
		public EnumNode(ElementNode node)
		{
			this.node = node;
			// HasMore is used as the loop condition, so it is true while items remain.
			for (ArrayListEnumerator attributes = this.node.Attributes.ToEnumerator(); attributes.HasMore(); )
			{
				QualifiedAttribute attribute = (QualifiedAttribute)attributes.NextItem();
				string name = attribute.GetLocalName();
				string value = attribute.GetValue();
				if ((StringUtil.Jc(name, "item")))
				{
					itemValue = new AttributeValue(value, this.node);
				}
				else if ((StringUtil.Jc(name, "attr") || StringUtil.Jc(name, "prefix")))
				{
					this.attrValue = new AttributeValue(value, this.node);
				}
				else if ((StringUtil.Jc(name, "ns")))
				{
					namespaceValue = new AttributeValue(value, this.node);
				}
				else if ((name.StartsWith("sep")))
				{
					this.separatorValue = new AttributeValue(value, this.node);
				}
				else if ((name.StartsWith("listseparator")))
				{
					this.listSeparatorValue = new AttributeValue(value, this.node);
				}
				else if ((StringUtil.Jc(name, "range")))
				{
					this.rangeValue = new AttributeValue(value, this.node);
				}
				else if ((StringUtil.Jc(name, "list")))
				{
					this.listValue = new AttributeValue(value, this.node);
				}
				else if ((StringUtil.Jc(name, "recurse")))
				{
					this.recurseValue = new AttributeValue(value, this.node);
				}
				else if ((StringUtil.Jc(name, "expand")))
				{
					expand = StringUtil.Jc(value, "true");
				}
				else
				{
					throw new ScriptSyntaxException("rsb:enum", "Unknown attribute " + name + ".", this.node);
				}
			}
			if (namespaceValue != null && this.attrValue != null)
				throw new ScriptSyntaxException("rsb:enum", "An item can be enumerated based on a prefix OR a namespace, not both.", this.node);
			if (this.listValue != null && (itemValue != null || this.attrValue != null || namespaceValue != null || this.rangeValue != null))
				throw new ScriptSyntaxException("rsb:enum", "Only list and separator may be specified when enumerating through a list.", this.node);
			if (this.rangeValue != null && (itemValue != null || this.attrValue != null || namespaceValue != null))
				throw new ScriptSyntaxException("rsb:enum", "Item, prefix or separator should not be specified while enumerating through a range", this.node);
		}
		/// <summary>
		/// Runs one pass. The separator is "," unless sep or listseparator sets it, with
		/// listseparator winning; on the first pass firstBlock runs once and _separator is "", so
		/// only later passes see the separator. A LoopBreakException ends this pass only, and the
		/// enumeration goes on with the next step.
		/// </summary>
		private void RunChildren(RequestContext context)
		{
			try
			{
				string currentSeparator = ",";
				if ((this.separatorValue != null))
				{
					currentSeparator = this.separatorValue.Evaluate(context);
				}
				if ((this.listSeparatorValue != null))
				{
					currentSeparator = this.listSeparatorValue.Evaluate(context);
				}
				if ((!started))
				{
					if ((firstBlock != null))
						firstBlock.Run(context);
					currentSeparator = "";
				}
				started = true;
				enumItem.AssignAttribute("_separator", currentSeparator);
				ObjectList children = node.GetChildren();
				for (ArrayListEnumerator childEnumerator = children.ToEnumerator(); childEnumerator.HasMore(); )
				{
					ElementNode child = (ElementNode)childEnumerator.NextItem();
					DirectiveBase directive = (DirectiveBase)child.UserData;
					if (directive != null)
						directive.lo(context);
				}
			}
			catch (LoopBreakException)
			{ }
		}
		/// <summary>
		/// Each character of the separator is a split point. Empty entries are skipped but still
		/// counted: "a,,b" with sep "," sets _count 3 and runs with _index 1 and 3.
		/// </summary>
		private void EnumerateList(RequestContext context)
		{
			string list = this.listValue.Evaluate(context);
			if (this.separatorValue != null)
				separator = this.separatorValue.Evaluate(context);
			string[] entries = list.Split(separator.ToCharArray());
			enumItem.AssignAttribute("_count", entries.Length + "");
			for (int index = 0; index < entries.Length; index++)
			{
				string entry = entries[index].Trim();
				if (entry.Equals(""))
					continue;
				enumItem.AssignAttribute("_index", (index + 1) + "");
				enumItem.AssignAttribute("_value", entry);
				this.RunChildren(context);
			}
		}
		/// <summary>
		/// Accepts "start..end" or just "end"; an end alone starts at 1 if numeric, otherwise at
		/// 'a'. Both ends are included and the direction follows their order: "3..1" yields 3, 2,
		/// 1, and "c" yields a, b, c. Non-numeric ranges need a single character at each end. Only
		/// _value is set per step.
		/// </summary>
		private void EnumerateRange(RequestContext context)
		{
			string range = this.rangeValue.Evaluate(context);
			int dots = -1;
			string start = null;
			string end = null;
			if (((dots = range.IndexOf("..")) != -1))
			{
				start = StringUtil.H(range, 0, dots);
				end = StringUtil.JY(range, dots + 2);
			}
			else
			{
				end = range;
				if ((EngineHelpers.IsInteger(end)))
				{
					start = "1";
				}
				else
				{
					start = "a";
				}
			}
			if ((EngineHelpers.IsInteger(end)))
			{
				int step = 1, first = 0, last = 0, current = 0;
				last = EngineHelpers.ParseIntOrZero(end);
				if ((EngineHelpers.IsInteger(start)))
				{
					first = EngineHelpers.ParseIntOrZero(start);
				}
				else throw new ScriptSyntaxException("rsb:enum", "Invalid range, e.g of valid ranges are 1..20, a..z, A..z, z..a etc :", node);
				if (!(last >= first))
					step = -1;
				// Stopping at last + step includes last in both directions.
				for (current = first; current != (last + step); current += step)
				{
					enumItem.AssignAttribute("_value", current + "");
					this.RunChildren(context);
				}
			}
			else
			{
				if ((end.Length == 1 && start.Length == 1))
				{
					char firstChar, lastChar;
					int step = 1;
					firstChar = start[0];
					lastChar = end[0];
					if (!(lastChar >= firstChar))
						step = -1;
					for (int current = firstChar; current != (lastChar + step); current += step)
					{
						enumItem.AssignAttribute("_value", (char)current + "");
						this.RunChildren(context);
					}
				}
				else
				{
					throw new ScriptSyntaxException("rsb:enum", "Invalid range, e.g of valid ranges are 1..20, a..z, A..z, z..a etc :", node);
				}
			}
		}
		/// <summary>
		/// Resolves the source item, pushes the enum item for data and metadata, picks range, list
		/// or attribute mode, and pops and clears in finally. A BreakException ends the whole
		/// enumeration, unlike LoopBreakException in RunChildren. lastCommand runs afterwards only
		/// if at least one pass ran.
		/// </summary>
		public void lo(RequestContext context)
		{
			context.NotifyObserver();
			context.SetResultCode(node.NodeIndex);
			started = false;
			string attrName = "*";
			string ns = null;
			// The enum item is created on the first run and reused on later ones.
			if ((this.enumItemName == null) || (this.enumItem == null))
			{
				this.enumItemName = context.CreateUniqueName("_enum");
				this.enumItem = context.EnsureItem(this.enumItemName);
			}
			// An attr such as "feed.title" names both the item and the attribute; the part after
			// the dot is lowercased.
			if ((this.attrValue != null))
			{
				attrName = this.attrValue.Evaluate(context);
				int dot = attrName.IndexOf(".");
				if ((this.itemValue != null) && (dot != -1))
					throw new ScriptSyntaxException("rsb:enum", "You can either specify an item name using the item parameter or as part of the attr parameter but not both. Item parameter specified is " + this.itemValue.Evaluate(context) + " and attr parameter specified is " + attrName + ".", node);
				if ((dot != -1))
				{
					if ((dot == attrName.Length - 1))
						throw new ScriptSyntaxException("rsb:enum", "The attr paramter should not end in '.'", node);
					this.sourceItem = context.FindItem(StringUtil.H(attrName, 0, dot));
					if ((this.sourceItem == null))
						throw new ScriptSyntaxException("rsb:enum", "The item " + StringUtil.H(attrName, 0, dot) + " does not exist.", node);
					attrName = StringUtil.JY(attrName, dot + 1).ToLower();
				}
			}
			if ((this.itemValue != null))
			{
				string itemName = itemValue.Evaluate(context);
				// "_" selects the top item.
				if ((itemName.Equals("_")))
				{
					this.sourceItem = context.GetTopItem();
				}
				else
				{
					this.sourceItem = context.FindItem(itemName);
				}
				if ((this.sourceItem) == null)
					throw new ScriptSyntaxException("rsb:enum", "The item " + this.itemValue.Evaluate(context) + " does not exist.", node);
			}
			else
			{
				// Keeps the item from a dotted attr, else uses the top item; sourceItem is reset
				// in finally, so no item carries over to the next run.
				if ((this.sourceItem == null))
				{
					this.sourceItem = context.GetTopItem();
				}
			}
			if ((this.namespaceValue != null))
			{
				ns = this.namespaceValue.Evaluate(context);
			}
			// The enum item's only child during this run is the source item.
			this.enumItem.ClearChildren();
			this.enumItem.AddChild(this.sourceItem);
			try
			{
				ObjectList names;
				bool recurse = true;
				context.PushItem(this.enumItem);
				context.PushMeta(this.enumItem);
				if ((this.rangeValue != null))
				{
					this.EnumerateRange(context);
				}
				else
					if ((this.listValue != null))
					{
						this.EnumerateList(context);
					}
					else
					{
						ObjectList values;
						int valueIndex, nameIndex;
						string name, joined;
						if ((this.recurseValue != null && this.recurseValue.Evaluate(context).ToLower().Equals("false")))
						{
							recurse = false;
						}
						// Names not ending in '*', and any ending in '#', enumerate the values of
						// that one attribute: "tags" or "tags#" gives one pass per value with
						// _attr "tags#1", "tags#2" and so on. Other names ending in '*', including
						// the default "*", take the wildcard branch.
						if ((!(!attrName.EndsWith("#") && attrName.EndsWith("*"))))
						{
							if ((attrName.EndsWith("#")))
							{
								attrName = StringUtil.H(attrName, 0, attrName.Length - 1);
							}
							values = this.sourceItem.CollectValues(attrName, true);
							if ((values != null))
								for (valueIndex = 0; valueIndex < values.ItemCount(); valueIndex++)
								{
									this.enumItem.AssignAttribute("_attr", attrName + "#" + (valueIndex + 1));
									this.enumItem.AssignAttribute("_value", (string)values.ItemAt(valueIndex));
									this.enumItem.AssignAttribute("_index", (valueIndex + 1) + "");
									this.RunChildren(context);
								}
						}
						else
						{
							// A namespace matches names by "@" plus the namespace; otherwise
							// attrName is the pattern. Names are sorted and those starting with
							// '_' are skipped, though _index still counts them.
							if ((ns != null))
							{
								names = this.sourceItem.MatchAttributeNames("@" + ns, recurse);
							}
							else
							{
								names = this.sourceItem.MatchAttributeNames(attrName, recurse);
							}
							names.Sort();
							if ((this.separatorValue != null))
							{
								this.separator = this.separatorValue.Evaluate(context);
							}
							for (nameIndex = 0; nameIndex < names.ItemCount(); nameIndex++)
							{
								name = (string)names.ItemAt(nameIndex);
								joined = "";
								if ((name.StartsWith("_")))
								{
									continue;
								}
								values = this.sourceItem.CollectValues(name, true);
								// With expand, a multi-valued attribute gets one pass per value,
								// all sharing the name's _index; otherwise its values are joined
								// with separator into one pass. Example: values x and y with the
								// default separator give _value "x\ny" and _count 2.
								if ((this.expand && values.ItemCount() > 1))
								{
									for (valueIndex = 0; valueIndex < values.ItemCount(); valueIndex++)
									{
										this.enumItem.SetAttribute("_count", values.ItemCount() + "");
										this.enumItem.AssignAttribute("_attr", name + "#" + (valueIndex + 1));
										this.enumItem.AssignAttribute("_value", (string)values.ItemAt(valueIndex));
										this.enumItem.AssignAttribute("_index", (nameIndex + 1) + "");
										this.RunChildren(context);
									}
								}
								else
								{
									for (valueIndex = 0; valueIndex < values.ItemCount(); valueIndex++)
									{
										if ((valueIndex != 0))
											joined += this.separator;
										joined += (string)values.ItemAt(valueIndex);
									}
									this.enumItem.SetAttribute("_count", values.ItemCount() + "");
									this.enumItem.SetAttribute("_attr", name);
									this.enumItem.SetAttribute("_value", joined);
									this.enumItem.SetAttribute("_index", (nameIndex + 1) + "");
									this.RunChildren(context);
								}
							}
						}
					}
			}
			catch (BreakException)
			{ }
			finally
			{
				this.enumItem.SelectAttributes(null);
				this.enumItem.ClearChildren();
				context.PopMeta();
				context.PopItem();
				this.sourceItem = null;
			}
			if (this.lastCommand != null && this.started)
				this.lastCommand.Execute(context);
		}
		/// <summary>
		/// Takes FirstBlock and LastCommand children out of the child list so they don't run on
		/// every pass; lo runs them before the first pass and after the enumeration instead.
		/// </summary>
		public void lu(ElementNode child)
		{
			if ((child.UserData is FirstBlock))
			{
				node.RemoveChild(child);
				firstBlock = (FirstBlock)child.UserData;
			}
			else if ((child.UserData is LastCommand))
			{
				node.RemoveChild(child);
				lastCommand = (LastCommand)child.UserData;
			}
		}
	}
	/// <summary>
	/// DataItem view of an IParameterSpec in which every name holds at most one value, read through
	/// J and written through f. Multi-value copy and append throw, and hash operations do nothing.
	/// </summary>
	sealed class ParameterWrapper : DataItem
	{
		public string itemName = "_dyntemp";
		internal IParameterSpec parameters = null;
		public ParameterWrapper(IParameterSpec parameters)
		{
			this.parameters = parameters;
			// itemName comes from c() and is used only in error messages.
			itemName = parameters.c();
		}
		public override void CopyFrom(DataItem source, bool deep)
		{
			throw new ScriptException("rsb:item", "CopyFrom operation is not supported by " + itemName);
		}
		/// <summary>
		/// Only index 1 is valid, since each name has a single value.
		/// </summary>
		public override string GetIndexedAttribute(string name, bool recurse, int index)
		{
			if ((index == 1))
				return this.parameters.J(name);
			throw new ScriptException("rsb:item", "Invalid index, there is only a single value for the attribute " + name + " in item " + itemName);
		}
		public override int CountValues(string name, bool recurse)
		{
			int count = 0;
			if (this.parameters.J(name) != null)
				count = 1;
			return count;
		}
		public override string GetAttributeValue(string name, bool recurse)
		{
			string result = null;
			result = this.parameters.J(name);

			return result;
		}
		/// <summary>
		/// A ScriptException from the lookup gives an empty list rather than an error.
		/// </summary>
		public override ObjectList CollectValues(string name, bool recurse)
		{
			ObjectList values = new ObjectList();
			string value = null;
			try
			{
				value = this.parameters.J(name);
			}
			catch (ScriptException)
			{ }
			if (value != null)
				values.Add(value);
			return values;
		}
		/// <summary>
		/// Only the first value is stored, and errors are ignored.
		/// </summary>
		public override void AssignAttributeValues(string name, ObjectList values)
		{
			if ((values != null && values.ItemCount() > 0))
			{
				try
				{
					this.parameters.f(name, (string)values.ItemAt(0));
				}
				catch (ScriptException)
				{ }
			}
		}
		/// <summary>
		/// Errors are ignored here, unlike SetAttribute, which lets them through, and
		/// TrySetAttribute, which reports them as false.
		/// </summary>
		public override void AssignAttribute(string name, string value)
		{
			try
			{
				this.parameters.f(name, value);
			}
			catch (ScriptException)
			{ }
		}
		/// <summary>
		/// A null pattern matches every name; "ab*" matches "ABC", while "abc" matches only that
		/// name in any case.
		/// </summary>
		public override ObjectList MatchAttributeNames(string pattern, bool recurse)
		{
			if ((pattern == null))
				pattern = "*";
			string[] names = this.parameters.Y();
			ObjectList matches = new ObjectList();
			for (int i = 0; i < names.Length; i++)
			{
				string name = names[i];
				// A trailing '*' matches any name starting with the preceding prefix; otherwise the
				// pattern is compared by case-insensitive equality.
				if (pattern.EndsWith("*") ? name.StartsWith(pattern.Substring(0, pattern.Length - 1), StringComparison.OrdinalIgnoreCase) : EngineHelpers.EqualsIgnoreCase(name, pattern))
					matches.Add(name);
			}

			return matches;
		}
		public override void AddHashAttribute(string name, string value)
		{
		}
		public override void RemoveHashAttribute(string name, string value)
		{
		}
		public override bool TrySetAttribute(string name, string value)
		{
			try
			{
				this.parameters.f(name, value);
				return true;
			}
			catch (ScriptException)
			{
				return false;
			}
		}
		public override void SetAttribute(string name, string value)
		{
			this.parameters.f(name, value);
		}
		public override void AppendAttribute(string name, string value)
		{
			throw new ScriptException("rsb:item", "appendAttr operation is not supported by " + itemName);
		}
		public override string GetHashAttribute(string name)
		{
			string result = null;
			return result;
		}
		public override void SelectAttributes(string name)
		{
			this.parameters.f(name, null);
		}
		public override NameTable GetExtraAttributes()
		{
			NameTable attributes = new NameTable();
			return attributes;
		}
	}
	
	/// <summary>
	/// Maps numbered features to on or off.
	/// </summary>
	internal sealed class FeatureFlags
	{
		/// <summary>
		/// True only when a provider exists and the value r returns for SERVER_SOFTWARE starts with
		/// a fixed desktop-server prefix.
		/// </summary>
		internal static bool IsDesktopServer()
		{
			HeaderSource source = ProviderFactory.Create();
			if ((source != null) && (source.l().r("SERVER_SOFTWARE").StartsWith("MelmeTro Desktop Server")))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Features 1 and 9 depend on the server: 1 is off on the desktop server and 9 is on only
		/// there. Features 2, 3, 4, 5, 7, 8, 10 and 12 are always on, and any other number is off.
		/// </summary>
		internal static bool IsEnabled(int feature)
		{
			bool enabled = false;
			switch (feature)
			{
				case 1:
					if (IsDesktopServer())
					{
						enabled = false;
					}
					else
					{
						enabled = true;
					}
					break;
				case 2:
					enabled = true;
					break;
				case 8:
					enabled = true;
					break;
				case 3:
					enabled = true;
					break;
				case 4:
					enabled = true;
					break;
				case 5:
					enabled = true;
					break;
				case 7:
					enabled = true;
					break;
				case 10:
					enabled = true;
					break;
				case 12:
					enabled = true;
					break;
				case 9:
					if (IsDesktopServer())
					{
						enabled = true;
					}
					else
					{
						enabled = false;
					}
					break;
				default:
					enabled = false;
					break;
			}
			return enabled;
		}
	}
}
