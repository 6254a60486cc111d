/*
 * Turns JSON parse events into flat output rows of named attributes. Begin configures a
 * FieldAdapter with this object as its handler, gives it the input, and then pushes the finished
 * rows. OpenToken and CloseToken keep a stack of open tokens with a counter per level, and track
 * the current location in three forms. WriteValueBytes collects scalar text into ValueBuffer.
 * Under a configured array path each record becomes a row, with columns from PathMap or from the
 * relative path; mapped values found outside that region are copied onto every row. Handler errors
 * are stored in LastError, which stops further event handling and is thrown by CheckError.
 */
using System;

namespace SqlFunctions {
	internal class JsonToXmlConverter : JsonEventSink {

		public static string XmlFormat = "xml";
		public static string JsonFormat = "json";
		public static string PushEachEntry = "pusheachentry";
		public static string PushAsDelimited = "pushasdelimited";

		protected Exception LastError;
		/// <summary>
		/// These are parallel stacks: the open token at each depth ("{", "[", or a key name) and a
		/// counter for that level. An array level starts at -1, so its first element gets index 0.
		/// </summary>
		protected ItemList<string> OpenTokens = new ItemList<string>();
		protected ItemList<int> TokenCounts = new ItemList<int>();
		protected NameTable PathMap;
		protected NameTable ObjectPaths = new NameTable();
		/// <summary>
		/// Holds values of mapped paths found outside the matched array region, by column;
		/// PushNodes copies them onto every row.
		/// </summary>
		protected EntryMap<string, TypedList<string>> RepeatedValues = new EntryMap<string, TypedList<string>>();
		protected ItemList<string> ArrayPaths = new ItemList<string>();
		protected ItemList<string> WildcardPaths = new ItemList<string>();
		/// <summary>
		/// CurrentNode collects the columns of the row in progress. While RootMatched, PendingNode
		/// collects them instead and is later merged into rows through PendingNodes.
		/// </summary>
		protected ColumnInfo2 CurrentNode;
		protected ColumnInfo2 PendingNode;
		protected ItemList<ColumnInfo2> CompletedNodes = new ItemList<ColumnInfo2>();
		protected ItemList<ColumnInfo2> PendingNodes = new ItemList<ColumnInfo2>();
		protected string BasePath;
		protected string TextEncoding = "utf-8";
		protected string RootPath;
		protected string ExpectedPath;
		protected TextBuilder ValueBuffer = new TextBuilder();
		protected bool ValueIsNull = true;
		/// <summary>
		/// CurrentPath carries real indices such as "/json/items[2]", and NormalizedPath uses "[i]"
		/// placeholders. IndexedPath follows NormalizedPath until a wildcard matches, when it
		/// becomes the wildcard form.
		/// </summary>
		protected string CurrentPath = "";
		protected string NormalizedPath = "";
		protected string IndexedPath = "";
		/// <summary>
		/// PathMatched stays true while inside a configured array or wildcard path; BasePath holds
		/// the NormalizedPath where the match happened.
		/// </summary>
		protected bool PathMatched = false;
		protected bool RootMatched = false;
		public bool SupportsStreaming = true;
		protected int PendingDepth = 0;
		protected bool fireBracketEvents = true;
		private FieldAdapter adapter = new FieldAdapter();
		protected CommandRequest Context;
		private NameTable concatPaths = new NameTable();
		private EntryMap<string, TextBuilder> concatValues = new EntryMap<string, TextBuilder>();
		protected XmlFinalizer Finalizer;
		/// <summary>
		/// In ArrayMode, scalars of one array build up in ValueBuffer, joined by delimiter, and are
		/// written as one column when the array closes.
		/// </summary>
		private static int DefaultMode = 0;
		private static int ArrayMode = 1;
		private int mode = DefaultMode;
		private string delimiter = ",";
		private XmlDocumentWriter xmlWriter;
		private JsonPathWriter jsonWriter;
		private string captureFormat = JsonFormat;
		/// <summary>
		/// Capture paths name subtrees that are re-serialized as XML or JSON, per captureFormat,
		/// into a single column instead of being flattened.
		/// </summary>
		private NameTable capturePaths = new NameTable();
		private bool capturing = false;
		private int captureDepth = 0;
		/// <summary>
		/// These remember the tokens around the last close, used to skip repeated closes of the
		/// same key and to detect the end of an array.
		/// </summary>
		private string previousToken = "";
		private string lastToken = "";
		private TextBuilder nameBuilder = new TextBuilder();
		private TextBuilder pathBuilder = new TextBuilder();

		/// <summary>
		/// A context is required because every row item, including the two created here, comes from
		/// it.
		/// </summary>
		public JsonToXmlConverter(CommandRequest context) {
			bool valid = !(context == null);
			if (!valid) { throw new ScriptException("JsonBase", "The context must be specified for JsonBase to create items."); }
			Context = context;
			CurrentNode = context.CreateItem();
			PendingNode = context.CreateItem();
		}

		/// <summary>
		/// Runs configuration, parsing and the final flush in the order they depend on each other.
		/// </summary>
		public void Begin(string data, NameTable pathMap, ItemList<string> arrayPaths, bool supportsStreaming) {
			this.Configure(pathMap, arrayPaths, supportsStreaming);
			this.OpenRoot(data);
			this.EndDocument();
		}

		public void Configure(NameTable pathMap, ItemList<string> arrayPaths, bool supportsStreaming) {
			
			adapter.SetStrict(false);
			
			adapter.SetHandler(this);
			adapter.ResolveName("SupportStreamingInput=True");
			SupportsStreaming = supportsStreaming;
			// Keys are normalized so they compare directly with the paths built during parsing.
			PathMap = this.NormalizeKeys(pathMap);
			bool isEmpty = arrayPaths.Size() == 0;
			if (!isEmpty) {
				ItemList<string> normalized = new ItemList<string>();
				EntryEnumerator<string> paths = arrayPaths.GetItemEnumerator();
				while (paths.MoveNext()) {
					string path = this.NormalizeJsonPath(paths.Current);
					if (path.EndsWith("/*")) {
						WildcardPaths.Add(path);
					}
					else {
						normalized.Add(path);
					}
				}

				ArrayPaths = normalized;
			}
			else {
				ArrayPaths.Add("/json");
			}
			
			adapter.ResolveName("FireEventsOnBrackets=True");
		}

		public void OpenRoot(string data) {
			// An error left over from earlier events is thrown before the adapter receives the
			// input.
			this.CheckError();
			
			adapter.RemoveColumn(data);
		}

		public void EndDocument() {
			this.CheckError();
			// A row still open when the input ends is kept only if it gained at least one column.
			bool hasValues = CurrentNode.GetAttributeNames().Length > 0;
			if (hasValues) {
				CompletedNodes.Add(CurrentNode);
			}

			this.PushNodes();
		}

		public void SetFireBracketEvents(bool value) {
			fireBracketEvents = value;
		}

		/// <summary>
		/// Converts a dotted or slashed path to the "/json/..." form. For example, "items.name"
		/// becomes "/json/items/name", and "a/b[0]" becomes "/json/a/b". A path already starting
		/// with "/json" in any letter case is not prefixed again and keeps its case; only one
		/// trailing slash is removed.
		/// </summary>
		public string NormalizeJsonPath(string path) {
			string result;
			bool flag = path.Length <= 0;
			if (flag) {
				result = "";
			}
			else {
				path = path.Replace("\\", "/");
				path = path.Replace(".", "/");
				path = path.Replace("//", "/");
				flag = !path.StartsWith("/");
				if (flag) {
					path = "/" + path;
				}

				flag = !path.ToLower().StartsWith("/json");
				if (flag) {
					path = "/json" + path;
				}

				flag = path.EndsWith("/");
				if (flag) {
					path = StringUtil.Substring(path, 0, path.Length - 1);
				}

				path = path.Replace("[0]", "");
				result = path;
			}

			return result;
		}

		public NameTable NormalizeKeys(NameTable map) {
			// A null map gives an empty table, and values are kept as given.
			NameTable result = new NameTable();
			bool isNull = map == null;
			if (!isNull) {
				ArrayListEnumerator keys = map.GetKeyEnumerator();
				while (keys.HasMore()) {
					string key = (string)keys.NextItem();
					string value = (string)map.Get(key);
					result.Put(this.NormalizeJsonPath(key), value);
				}
			}

			return result;
		}

		public void SetFinalizer(XmlFinalizer finalizer) {
			Finalizer = finalizer;
		}

		private void CheckError() {
			bool failed = !(LastError == null);
			if (failed) {
				failed = !(LastError is ScriptException);
				if (!failed) { throw (ScriptException)LastError; }
				// A stored ScriptException is rethrown unchanged; any other error is wrapped,
				// carrying its message.
				throw new ScriptException("JSON parsing error.", CoreHelpers.GetExceptionMessage(LastError));
			}
		}

		private void PushNodes() {
			int index = 0;
			while (index < CompletedNodes.Size()) {
				// Each completed node becomes an output item named "*". Every repeated and
				// concatenated value is added to each item with "#" appended to the column name,
				// and the item is then emitted by Context.PushItem or by the finalizer.
				ColumnInfo2 item = Context.CreateOutputItem();
				item.SetName("*");
				item.CopyAttributes(CompletedNodes.Get(index));
				ArrayListEnumerator keys = RepeatedValues.GetKeyEnumerator();
				while (keys.HasMore()) {
					string key = (string)keys.NextItem();
					foreach (string value in RepeatedValues.Get(key)) {
						item.SetAttribute(key + "#", value);
					}
				}

				ArrayListEnumerator concatKeys = concatValues.GetKeyEnumerator();
				while (concatKeys.HasMore()) {
					string key = (string)concatKeys.NextItem();
					item.SetAttribute(key + "#", concatValues.Get(key).ToString());
				}

				bool noFinalizer = Finalizer == null;
				if (noFinalizer) {
					Context.PushItem();
				}
				else {
					Finalizer.Finish(Context);
				}

				index++;
			}
		}

		/// <summary>
		/// Derives a column name from the location relative to BasePath. With BasePath
		/// "/json/items" and CurrentPath "/json/items[2]/price/amount", the text after BasePath's
		/// last slash is "items[2]/price/amount"; dropping its first segment leaves "price/amount",
		/// which becomes "price_amount".
		/// </summary>
		private string BuildColumnName() {
			string path = "/";
			bool flag = RootMatched;
			int index;
			if (flag) {
				flag = RootPath.Length > NormalizedPath.Length;
				if (!flag) {
					path = StringUtil.SubstringFrom(NormalizedPath, BasePath.Length + 1);
				}
			}
			else {
				flag = PathMatched;
				if (flag) {
					flag = CurrentPath.LastIndexOf('/') > BasePath.LastIndexOf('/');
					if (flag) {
						path = StringUtil.SubstringFrom(CurrentPath, BasePath.LastIndexOf('/') + 1);
						path = StringUtil.SubstringFrom(path, path.IndexOf('/') + 1);
					}
				}
			}

			// "/" and "[" become "_" while "." and "]" are dropped, so "tags[1]/name" gives
			// "tags_1_name". With no match, the path stays "/" and the name is "_".
			nameBuilder.SetLength(0);
			index = 0;
			while (index < path.Length) {
				char ch = path[index];
				flag = ch == '/' || ch == '[';
				if (flag) {
					nameBuilder.Append("_");
				}
				else {
					flag = ch == '.' || ch == ']';
					if (!flag) {
						nameBuilder.Append(ch);
					}
				}

				index++;
			}

			string name = nameBuilder.ToString();
			return name;
		}

		public string UnquoteString(string value) {
			string result;
			// Only a value that both starts and ends with a double quote is trimmed: "\"abc\""
			// becomes abc.
			bool flag = value[0] != '"' || value[value.Length - 1] != '"';
			if (!flag) {
				result = StringUtil.Substring(value, 1, value.Length - 1);
			}
			else {
				result = value;
			}

			return result;
		}

		public void WriteValueBytes(byte[] data) {
			string value;
			string text;
			bool flag = !(LastError == null);
			if (flag) {
				return;
			}

			try {
				value = "";
				// Outside a capture, and in XML captures, the literal null sets ValueIsNull and
				// adds no text. Any other value is unescaped and unquoted.
				flag = capturing && !captureFormat.Equals(XmlFormat);
				if (!flag) {
					text = CoreHelpers.GetEncodedString(data, TextEncoding);
					flag = !text.Equals("null");
					if (flag) {
						value = this.UnquoteString(CoreHelpers.UnescapeJsonString(text));
						ValueIsNull = false;
					}
					else {
						value = null;
						ValueIsNull = true;
					}
				}
				else {
					flag = captureFormat.Equals(JsonFormat);
					if (flag) {
						// JSON captures keep the raw text, quotes included, so it can be written
						// back as JSON.
						value = CoreHelpers.GetEncodedString(data, TextEncoding);
					}
				}

				// Several values arriving before a close are joined with the delimiter; for
				// example "a" then "b" give "a,b".
				flag = ValueBuffer.GetLength() > 0;
				if (flag) {
					ValueBuffer.Append(delimiter);
				}

				flag = !(value == null);
				if (flag) {
					ValueBuffer.Append(value);
				}
			}
			catch (ToolkitException ex) {
				LastError = ex;
				return;
			}
		}

		public void OpenToken(string token) {
			string wildcardPath;
			int depth;
			int index;
			bool flag = !(LastError == null);
			if (flag) {
				return;
			}

			try {
				wildcardPath = "";
				OpenTokens.Add(token);
				// Each new level pushes its token and a fresh counter.
				TokenCounts.Add(token.Equals("[") ? -1 : 0);
				depth = OpenTokens.Size() - 1;
				flag = this.IsInArray(depth);
				if (flag) {
					// The parent array's counter is advanced to give this element's zero-based
					// index: from -1 to 0 for the first element, then 1, and so on.
					index = TokenCounts.Get(depth - 1) + 1;
					TokenCounts.Set(depth - 1, index);
					flag = fireBracketEvents;
					if (flag) {
						flag = token.Equals("[");
						if (flag) {
							// A "[" directly inside another array is separated by "/" so the two
							// index markers stay distinct.
							flag = this.IsInNestedArray(depth);
							if (flag) {
								CurrentPath += "/";
								NormalizedPath += "/";
								IndexedPath += "/";
							}

							CurrentPath = CurrentPath + "[" + index + "]";
							NormalizedPath += "[i]";
							IndexedPath += "[i]";
						}
						else {
							flag = this.IsInNestedArray(depth);
							if (flag) {
								CurrentPath = CurrentPath + "/[" + CoreHelpers.IntToString(index) + "]";
								NormalizedPath += "/[i]";
								IndexedPath += "/[i]";
							}
							else {
								// The first element of a flat array gets no index in CurrentPath,
								// which matches NormalizeJsonPath dropping "[0]".
								flag = index > 0;
								if (flag) {
									CurrentPath = CurrentPath + "[" + index + "]";
								}
							}
						}
					}
				}
				else {
					flag = token.Equals("{") || token.Equals("[");
					if (!flag) {
						wildcardPath = CurrentPath + "/*";
						CurrentPath = CurrentPath + "/" + token;
						NormalizedPath = NormalizedPath + "/" + token;
						IndexedPath = IndexedPath + "/" + token;
					}
				}

				// The first match wins and is kept until CompleteNode clears PathMatched on
				// leaving BasePath.
				flag = !PathMatched;
				if (flag) {
					flag = WildcardPaths.Contains(wildcardPath);
					if (flag) {
						ExpectedPath = wildcardPath;
						IndexedPath = wildcardPath;
						BasePath = NormalizedPath;
						PathMatched = true;
					}
					else {
						flag = ArrayPaths.Contains(CurrentPath) || ArrayPaths.Contains(NormalizedPath);
						if (flag) {
							PathMatched = true;
							BasePath = NormalizedPath;
						}
					}
				}

				flag = !NormalizedPath.Equals(RootPath);
				if (!flag) {
					RootMatched = true;
				}

				// A capture starts at this depth and gets a fresh writer in the chosen format.
				flag = !capturing && PathMatched && capturePaths.Size() > 0;
				if (flag) {
					flag = capturePaths.ContainsKey(NormalizedPath) || capturePaths.ContainsKey(IndexedPath);
					if (flag) {
						capturing = true;
						captureDepth = depth;
						flag = captureFormat.Equals(XmlFormat);
						if (flag) {
							xmlWriter = new XmlDocumentWriter();
							xmlWriter.SetIncludeDeclaration(false);
						}
						else {
							flag = captureFormat.Equals(JsonFormat);
							if (flag) {
								jsonWriter = new JsonPathWriter();
							}
						}
					}
				}

				ValueIsNull = true;
			}
			catch (System.Exception ex) {
				LastError = ex;
				return;
			}
		}

		public void CloseToken(string token) {
			int depth;
			System.Exception error;
			string openToken;
			bool inArray;
			string column;
			int count;
			string suffix;
			bool flag = !(LastError == null);
			if (flag) {
				return;
			}

			depth = OpenTokens.Size() - 1;
			// These tokens close a container or the root; other tokens close a key or, when empty,
			// an array scalar.
			flag = token.Equals("]") || token.Equals("}") || token.Equals("json");
			if (flag) {
				flag = this.IsInArray(depth);
				if (flag) {
					// Closing a nested array element only trims its "/[i]" segment.
					flag = fireBracketEvents && this.IsInNestedArray(depth);
					if (flag) {
						this.PopPath("/[i]");
					}
					else {
						flag = !capturing;
						if (flag) {
							try {
								// A row is finished when this close brings the location back to
								// BasePath or RootPath.
								flag = this.CompleteNode(token);
								if (flag) {
									ValueIsNull = true;
								}
							}
							catch (System.Exception ex) {
								error = ex;
								LastError = error;
							}
						}

						flag = token.Equals("]");
						if (flag) {
							// In ArrayMode, an array of scalars closes with lastToken empty, and
							// the joined buffer is written as one column.
							flag = mode == ArrayMode && CoreHelpers.IsNullOrEmpty(lastToken);
							if (flag) {
								try {
									this.SetValue(this.BuildColumnName() + "#", ValueBuffer.ToString());
								}
								catch (System.Exception ex) {
									error = ex;
									LastError = error;
								}
							}

							flag = fireBracketEvents;
							if (flag) {
								this.PopPath("[i]");
							}
						}
						else {
							// Objects in a flat array got an index in CurrentPath only when it was
							// above 0, so the index is removed only then.
							flag = fireBracketEvents && TokenCounts.Get(depth - 1) >= 1;
							if (flag) {
								this.PopPath("[i]");
							}
						}
					}
				}

				flag = token.Equals("]") && CoreHelpers.IsNullOrEmpty(lastToken) && !this.IsInArray(depth);
				if (flag) {
					// A scalar array closing outside an array advances the enclosing level's
					// counter.
					TokenCounts.Set(depth - 1, TokenCounts.Get(depth - 1) + 1);
				}

				previousToken = depth > 0 ? OpenTokens.Get(depth - 1) : "";
				lastToken = token;
				OpenTokens.RemoveAt(depth);
				TokenCounts.RemoveAt(depth);
			}
			else {
				openToken = OpenTokens.Get(depth);
				// An empty token while an array is open marks one scalar element, and the array
				// stays on the stack.
				inArray = CoreHelpers.IsNullOrEmpty(token) && openToken.Equals("[");
				try {
					column = null;
					// Column lookup order: PathMap by indexed path, then ObjectPaths, then
					// concatPaths, then PathMap by normalized path under the root, and finally a
					// name derived from the path while streaming.
					flag = PathMap.ContainsKey(CurrentPath);
					if (flag) {
						flag = !previousToken.Equals(token);
						if (flag) {
							column = (string)PathMap.Get(CurrentPath);
							// Outside the matched region the value goes to RepeatedValues for
							// every row, and column is cleared so the current row does not also
							// get it.
							flag = !PathMatched;
							if (flag) {
								flag = !RepeatedValues.ContainsKey(column);
								if (flag) {
									RepeatedValues.Put(column, new TypedList<string>());
								}
								else {
									// In ArrayMode only the latest array item is kept.
									flag = inArray && mode == ArrayMode;
									if (flag) {
										RepeatedValues.Get(column).Clear();
									}
								}

								RepeatedValues.Get(column).Add(ValueBuffer.ToString());
								column = null;
							}
						}
					}
					else {
						flag = ObjectPaths.ContainsKey(NormalizedPath);
						if (flag) {
							flag = !previousToken.Equals(token);
							if (flag) {
								column = (string)ObjectPaths.Get(NormalizedPath);
								flag = !PathMatched;
								if (flag) {
									flag = !RepeatedValues.ContainsKey(column);
									if (flag) {
										RepeatedValues.Put(column, new TypedList<string>());
									}
									else {
										flag = inArray && mode == ArrayMode;
										if (flag) {
											RepeatedValues.Get(column).Clear();
										}
									}

									RepeatedValues.Get(column).Add(ValueBuffer.ToString());
									column = null;
								}
							}
						}
						else {
							flag = concatPaths.ContainsKey(NormalizedPath);
							if (flag) {
								flag = !previousToken.Equals(token);
								if (flag) {
									column = (string)concatPaths.Get(NormalizedPath);
									flag = concatValues.ContainsKey(column);
									if (flag) {
										flag = inArray && mode == ArrayMode;
										if (flag) {
											concatValues.Get(column).SetLength(0);
											concatValues.Get(column).Append(ValueBuffer.ToString());
										}
										else {
											// Concatenated columns join successive values with the
											// delimiter, or start over for array items in
											// ArrayMode.
											concatValues.Get(column).Append(delimiter).Append(ValueBuffer.ToString());
										}
									}
									else {
										concatValues.Put(column, new TextBuilder(ValueBuffer.ToString()));
									}

									column = null;
								}
							}
							else {
								flag = RootMatched && PathMap.ContainsKey(NormalizedPath);
								if (flag) {
									column = (string)PathMap.Get(NormalizedPath);
								}
								else {
									flag = SupportsStreaming && PathMatched && !capturing;
									if (flag) {
										column = this.BuildColumnName();
										flag = !openToken.Equals("[");
										if (flag) {
											// As many trailing characters as "_" plus the
											// enclosing count are cut off; with a count of 2,
											// "tags_2" becomes "tags".
											count = TokenCounts.Get(depth - 1);
											suffix = "_" + CoreHelpers.IntToString(count);
											flag = count > 0;
											if (flag) {
												column = StringUtil.Substring(column, 0, column.Length - CoreHelpers.CopyString(suffix).Length);
											}
										}
									}
								}
							}
						}
					}

					flag = capturing;
					if (flag) {
						this.WriteCaptured(token, inArray);
					}
					else {
						flag = !CoreHelpers.IsNullOrEmpty(column);
						if (flag) {
							flag = mode == ArrayMode;
							if (flag) {
								flag = !CoreHelpers.IsNullOrEmpty(token);
								if (flag) {
									flag = previousToken.Equals(token) && ValueIsNull;
									if (!flag) {
										// A null value is written as an empty string. The column
										// is also recorded under "xml:repeatElementOrder#".
										this.SetValue(CoreHelpers.ToIdentifier(column) + "#", ValueIsNull ? "" : ValueBuffer.ToString());
										this.SetValue("xml:repeatElementOrder#", column);
									}
								}
							}
							else {
								flag = mode == DefaultMode;
								if (flag) {
									flag = previousToken.Equals(token) && !inArray;
									if (!flag) {
										this.SetValue(CoreHelpers.ToIdentifier(column) + "#", ValueIsNull ? "" : ValueBuffer.ToString());
										this.SetValue("xml:repeatElementOrder#", column);
									}
								}
							}

							// A key whose own close matches its open token may end a row at
							// BasePath.
							flag = openToken.Equals(token);
							if (flag) {
								this.CompleteNode(token);
							}
						}
					}
				}
				catch (System.Exception ex) {
					error = ex;
					LastError = error;
				}

				// In ArrayMode the buffer is kept across scalar items so the array close can write
				// them together.
				flag = token.Equals("") && !capturing && mode != DefaultMode;
				if (!flag) {
					ValueBuffer.SetLength(0);
					ValueIsNull = true;
				}

				flag = !CoreHelpers.IsNullOrEmpty(token);
				if (flag) {
					this.PopPath("/" + token);
				}

				lastToken = token;
				// A scalar array item leaves the array on the stack; a key close pops its level.
				flag = !inArray;
				if (flag) {
					previousToken = openToken;
					OpenTokens.RemoveAt(depth);
					TokenCounts.RemoveAt(depth);
				}
				else {
					previousToken = depth > 0 ? OpenTokens.Get(depth - 1) : "";
				}
			}

		}

		/// <summary>
		/// Returns true when the level just below depth is an array.
		/// </summary>
		private bool IsInArray(int depth) {
			bool result;
			bool flag = depth < 1;
			if (flag) {
				result = false;
			}
			else {
				flag = !OpenTokens.Get(depth - 1).Equals("[");
				if (flag) {
					result = false;
				}
				else {
					result = true;
				}
			}

			return result;
		}

		/// <summary>
		/// Returns true when the level two below depth is an array.
		/// </summary>
		private bool IsInNestedArray(int depth) {
			bool result;
			bool flag = depth < 2;
			if (flag) {
				result = false;
			}
			else {
				flag = !OpenTokens.Get(depth - 2).Equals("[");
				if (flag) {
					result = false;
				}
				else {
					result = true;
				}
			}

			return result;
		}

		private void SetValue(string name, string value) {
			// Writing a value clears the buffer, so each value is stored once.
			ColumnInfo2 target = CurrentNode;
			bool flag = RootMatched;
			if (flag) {
				target = PendingNode;
			}

			target.SetAttribute(name, value);
			ValueBuffer.SetLength(0);
			ValueIsNull = true;
		}

		private bool CompleteNode(string token) {
			ColumnInfo2 node;
			bool completed;
			bool flag = NormalizedPath.Equals(BasePath);
			if (flag) {
				// Leaving BasePath through its own key ends the match.
				flag = CurrentPath.EndsWith(token) && !CoreHelpers.IsNullOrEmpty(token);
				if (flag) {
					PathMatched = false;
				}

				// Rows collected under the root are merged with CurrentNode's columns and all
				// completed; otherwise CurrentNode is kept if matched or non-empty, except in the
				// wildcard case tested below.
				flag = PendingNodes.Size() > 0;
				if (flag) {
					EntryEnumerator<ColumnInfo2> nodes = PendingNodes.GetItemEnumerator();
					try {
						while (nodes.MoveNext()) {
							node = nodes.Current;
							CoreHelpers.MergeSettings(CurrentNode, node, false);
							CompletedNodes.Add(node);
						}
					}
					finally {
						System.IDisposable disposable = nodes as System.IDisposable;
						flag = !(disposable == null);
						if (flag) {
							disposable.Dispose();
						}
					}

					PendingNodes = new ItemList<ColumnInfo2>();
				}
				else {
					flag = PathMatched || CurrentNode.GetAttributeNames().Length > 0;
					if (flag) {
						flag = !CoreHelpers.IsNullOrEmpty(ExpectedPath) && (BasePath + "/*").Equals(ExpectedPath);
						if (!flag) {
							CompletedNodes.Add(CurrentNode);
						}
					}
				}

				CurrentNode = Context.CreateItem();
				completed = true;
			}
			else {
				// At RootPath, PendingNode is queued for the next base completion and replaced
				// with a fresh item.
				flag = NormalizedPath.Equals(RootPath);
				if (flag) {
					flag = NormalizedPath.EndsWith(token);
					if (flag) {
						RootMatched = false;
					}

					flag = RootMatched || PendingNode.GetAttributeNames().Length > 0;
					if (flag) {
						PendingNodes.Add(PendingNode);
						PendingNode = Context.CreateItem();
					}

					completed = true;
				}
				else {
					completed = false;
				}
			}

			return completed;
		}

		private void WriteCaptured(string token, bool isArrayValue) {
			int depth = OpenTokens.Size() - 1;
			int index;
			// A repeated close of the same key, or a close right after "]", writes nothing when
			// the level's counter is nonzero.
			bool flag = (previousToken.Equals(token) || lastToken.Equals("]")) && TokenCounts.Get(depth) != 0;
			if (!flag) {
				pathBuilder.SetLength(0);
				index = captureDepth;
				while (index <= depth) {
					// Builds the path relative to captureDepth. "{" levels are skipped, enclosing
					// arrays become "/Row" (the name JsonElement.WriteTo renders without a key),
					// and keys become "/name"; positive counters add "[n]".
					flag = !OpenTokens.Get(index).Equals("{");
					if (flag) {
						flag = OpenTokens.Get(index).Equals("[");
						if (flag) {
							flag = index != depth;
							if (flag) {
								pathBuilder.Append("/Row");
							}
							else {
								flag = TokenCounts.Get(depth) >= 0;
								if (!flag) {
									TokenCounts.Set(depth, 0);
								}
							}
						}
						else {
							pathBuilder.Append("/").Append(OpenTokens.Get(index));
						}

						flag = TokenCounts.Get(index) > 0;
						if (flag) {
							pathBuilder.Append("[").Append(TokenCounts.Get(index)).Append("]");
						}
					}

					index++;
				}

				flag = captureFormat.Equals(XmlFormat);
				if (flag) {
					xmlWriter.AddPath(pathBuilder.ToString(), ValueBuffer.ToString());
				}
				else {
					flag = captureFormat.Equals(JsonFormat);
					if (flag) {
						// In JSON captures, array items, closes after "]" and closes after "}" add
						// nodes of the matching kind; other values are added as plain values.
						flag = isArrayValue;
						if (flag) {
							jsonWriter.AddNode(pathBuilder.ToString(), ValueBuffer.ToString(), JsonElement.KindArray);
						}
						else {
							flag = lastToken.Equals("]") && previousToken.Equals(token);
							if (flag) {
								jsonWriter.AddNode(pathBuilder.ToString(), ValueIsNull ? null : ValueBuffer.ToString(), JsonElement.KindArray);
							}
							else {
								flag = lastToken.Equals("}") && previousToken.Equals(token);
								if (flag) {
									jsonWriter.AddNode(pathBuilder.ToString(), ValueIsNull ? null : ValueBuffer.ToString(), JsonElement.KindObject);
								}
								else {
									jsonWriter.AddValue(pathBuilder.ToString(), ValueBuffer.ToString());
								}
							}
						}
					}
				}

				flag = isArrayValue;
				if (flag) {
					TokenCounts.Set(depth, TokenCounts.Get(depth) + 1);
				}
			}

			// Returning to the capture path stores the serialized subtree in its mapped column and
			// ends the capture.
			flag = PathMatched && !isArrayValue && (capturePaths.ContainsKey(NormalizedPath) || capturePaths.ContainsKey(IndexedPath));
			if (flag) {
				flag = captureFormat.Equals(XmlFormat);
				if (flag) {
					flag = capturePaths.ContainsKey(NormalizedPath);
					if (flag) {
						this.SetValue(capturePaths.Get(NormalizedPath) + "#", xmlWriter.ToString());
					}
					else {
						this.SetValue(capturePaths.Get(IndexedPath) + "#", xmlWriter.ToString());
					}
				}
				else {
					flag = captureFormat.Equals(JsonFormat);
					if (flag) {
						flag = capturePaths.ContainsKey(NormalizedPath);
						if (flag) {
							this.SetValue(capturePaths.Get(NormalizedPath) + "#", jsonWriter.ToString());
						}
						else {
							this.SetValue(capturePaths.Get(IndexedPath) + "#", jsonWriter.ToString());
						}
					}
				}

				capturing = false;
			}
		}

		private void PopPath(string token) {
			string segment = token;
			int position;
			// "[i]" is replaced with the enclosing counter to find the literal segment. For
			// example, count 2 turns "[i]" into "[2]", so "/json/a[2]" is trimmed to "/json/a"; a
			// segment that is not found records an error.
			bool flag = fireBracketEvents && token.EndsWith("[i]");
			if (flag) {
				segment = segment.Replace("[i]", "[" + TokenCounts.Get(TokenCounts.Size() - 2) + "]");
			}

			position = CurrentPath.LastIndexOf(segment);
			flag = position >= 0;
			if (flag) {
				CurrentPath = StringUtil.Substring(CurrentPath, 0, position);
			}
			else {
				LastError = new ScriptException("JsonBaseFireEndElement", "Unexpected close tag: " + token);
			}

			position = NormalizedPath.LastIndexOf(token);
			// The normalized and indexed paths are cut only when the token lies in their last
			// segment. A wildcard IndexedPath drops its whole last segment.
			flag = position >= 0 && position >= NormalizedPath.LastIndexOf("/");
			if (flag) {
				NormalizedPath = StringUtil.Substring(NormalizedPath, 0, position);
			}

			flag = IndexedPath.EndsWith("*");
			if (flag) {
				position = IndexedPath.LastIndexOf("/");
			}
			else {
				position = IndexedPath.LastIndexOf(token);
			}


			flag = position >= 0 && position >= IndexedPath.LastIndexOf("/");
			if (flag) {
				IndexedPath = StringUtil.Substring(IndexedPath, 0, position);
			}
		}

		/// <summary>
		/// These callbacks do nothing; only token opens, closes and value bytes drive the
		/// conversion.
		/// </summary>
		public void OnNumberValue(int index, string value) {
		}

		public void OnIntegerField(string name, int index, string value) {
		}

		public void OnIntValue(int index, string value) {
		}

		public void OnRawValue(int index, string value) {
		}

		public void OnStringPair(string name, string value) {
		}

		public void OnComment(string text) {
		}

		public void OnBoolArray(string name, bool[] flags) {
		}

		public void OnStartObject(string name, string prefix, string namespaceUri, string type, string value, bool isEmpty) {
		}

		public void OnNullValue(string name, int index, string value) {
		}
	}
}
