/*
 * Turns XPath queries over a document cursor into flat row maps from column names to values, and
 * stores chosen values in the ConnectorContext. ExpandPath resolves a path one step at a time
 * through FindStepPaths, which gives each matching node an indexed path. GetValues builds one
 * ConnectionInfo row per matched node from requested attributes, all attributes, rawxml# columns
 * and nested child elements, using CollectValue and CollectChildValues. Every lookup first moves
 * the shared Cursor with SetXPath, and nested calls move it again, so child and attribute reads
 * refer to the node selected last. The attributeNames field carries requested columns from
 * GetValueWithDefault or StoreValueFromResponse into GetValues, and ResolvePrefix renames columns
 * through "map:" entries.
 */
using System;

namespace DynamoDbConnector
{
	// Maps a parsed document onto the connector's map model by XPath.
	//
	// * Child text paths may be written with '/' separators (e.g. XQ/abc/def)
	// * or with a ':' separated prefix (e.g. XQabc:def)
	internal class ConfigurableXmlReader {
		/// <summary>
		/// Supplies rawxml#, map: and attrname entries and receives stored values; when null,
		/// ResolvePrefix returns names unchanged and CollectValue skips renaming.
		/// </summary>
		protected internal ConnectorContext Source = null;    // map model
        /// <summary>
        /// The base accessors cast this to XmlCursor; subclasses override them for another cursor
        /// type, and StoreValueFromResponse throws while it is null.
        /// </summary>
        protected internal object Cursor;
		/// <summary>
		/// Requested attribute columns, normally written with a leading '@'; null or empty lets
		/// GetValues use child elements as columns and lets ShouldOutputAll return true. Set by
		/// GetValueWithDefault and StoreValueFromResponse, and kept for later calls.
		/// </summary>
		private string[] attributeNames = null;

		/// <summary>
		/// Set only through ApplyConfig with DefaultOutputAll, and read only through
		/// ShouldOutputAll.
		/// </summary>
		private bool outputAll = false;

		/// <summary>
		/// The prefix is appended to this base to form a namespace for prefixes the document leaves
		/// unbound; FindStepPaths recognises such names by this URI.
		/// </summary>
		private string namespaceBase = "http://www.w3.org/XML/melmetro/namespace/";

        /// <summary>
        /// Leaves Source and Cursor null; a subclass such as DocumentXmlReader assigns both before
        /// any query.
        /// </summary>
        protected internal ConfigurableXmlReader() {}

        // Expands one XPath step below each parent path and returns the matched node paths
        private NodeList FindStepPaths(NodeList parents, string step) {
            // An empty step leaves the parent list unchanged.
            if (step.Equals("")) {
                return parents;
            }

            bool exactMatch = false;
            // First pass over all parents: registers a namespace for every unbound child prefix
            // and notes whether any child's qualified name equals the step, in which case prefixed
            // names are later compared as written.
            for (int i = 0; i < parents.Count(); i++) {
                string parent = (string)parents.Get(i);

                SetXPath(parent);
                int childCount = GetXPathCount();

                // register prefixes that have no namespace
                for (int j = 0; j < childCount; j++) {
                    string prefix = this.GetNodePrefix(j), uri = this.GetNodeUri(j), name = this.GetNodeQualifiedName(j);

                    if (!ApiHelper.IsNullOrEmpty(prefix) && ApiHelper.IsNullOrEmpty(uri)) {
                        // E.g. prefix x is bound to namespaceBase followed by x, through the
                        // cursor's CustomNamespace setting.
                        ApplyConfig("CustomNamespace=" + prefix + ":" + namespaceBase + prefix);
                    }

                    if (name.Equals(step)) {
                        exactMatch = true;
                    }
                }
            }

            NodeList result = new NodeList();
            // A step that already ends in a numeric index, such as item[2], is appended to every
            // parent without checking that the node exists.
            if (IsIndexedPath(step)) {
                for (int i = 0; i < parents.Count(); i++) {
                    string parent = (string)parents.Get(i);
                    result.Add(parent + (parent.EndsWith("/") ? "" : "/") + step);
                }
            } else {
                for (int i = 0; i < parents.Count(); i++) {
                    string parent = (string)parents.Get(i);

                    // At the root the step is appended with a trailing '/' and no index, and the
                    // result is returned at once, e.g. step Envelope gives /Envelope/.
                    if (parent.Equals("/")) {
                        parent = parent + step + "/";
                        result.Add(parent);
                        return result;
                    }

                    SetXPath(parent);
                    int childCount = GetXPathCount();
                    // Only children whose name equals the step are counted, so children a, b, a
                    // under p give p/a[1] and p/a[2].
                    int index = 0;
                    for (int j = 0; j < childCount; j++) {
                        string name = this.GetNodeQualifiedName(j);
                        string prefix = this.GetNodePrefix(j);
                        string uri = this.GetNodeUri(j);

                        // names in a generated namespace are compared without their prefix
                        if (!exactMatch && !ApiHelper.IsNullOrEmpty(prefix) && uri.Equals(namespaceBase + prefix)) {
                            // Reached only when no child matched the step exactly and the child's
                            // URI is the namespace generated for its prefix, so step def matches
                            // child abc:def.
                            name = StringUtil.Substring(name, name.IndexOf(':') + 1);
                        }

                        if (name.Equals(step)) {
                            index++;
                            result.Add(parent + (parent.EndsWith("/") ? "" : "/") + step + "[" + index + "]");
                        }
                    }
                }
            }
            return result;
        }

		// Expands an XPath into the paths of all matching nodes
        private NodeList ExpandPath(string path) {
            // Each step expands every path found so far. E.g. /a/b with two b children under a
            // yields /a/b[1] and /a/b[2].
            string[] steps = StringUtil.Split(path, "/");

            NodeList paths = new NodeList();
            paths.Add("/");

            for(int i = 0; i < steps.Length; i++) {
                paths = FindStepPaths(paths, steps[i]);
            }
            return paths;
        }

		// Returns the indexed paths of the children of the given XPath.
		// An empty child name matches every child.
        public NodeList FindNodePaths(string path, string childName) {
            // occurrence count per child name
			ConnectionInfo counts = new ConnectionInfo();
			NodeList result = new NodeList();

			string current = path;

			// the root is returned as is
			if("/".Equals(path)) {
				// For the root the cursor's own path is returned instead of its children.
				SetXPath(path);
				result.Add(this.GetCurrentNode());
                return result;
            }

			// null means the root
			if(current == null) {current = "";}

			// A null path has been turned into "", which expands to the root alone.
			NodeList parents = ExpandPath(current);

			for(int i = 0; i < parents.Count(); i++) {
				// Indices restart for each parent, so children under different parents can all be
				// [1].
				counts.Clear();

				current = (string )parents.Get(i);

				SetXPath(current);

				// An indexed childName is appended to the parent unchecked, and the parent's
				// children are not scanned.
				if(IsIndexedPath(childName)) {
					result.Add(current + "/" + childName);
					continue;
				}

				bool endsWithSeparator = current.EndsWith("/");
                int childCount = GetXPathCount();
                for(int j = 0; j < childCount; j++) {
					string prefix = this.GetNodePrefix(j), uri = this.GetNodeUri(j);

					// register prefixes that have no namespace
					if(!ApiHelper.IsNullOrEmpty(prefix) && ApiHelper.IsNullOrEmpty(uri)) {
						ApplyConfig("CustomNamespace=" + prefix + ":" + namespaceBase + prefix);
					}

					string name = this.GetNodeQualifiedName(j);

					// Names are compared ignoring case, and an empty or null childName takes every
					// child.
					if(ApiHelper.IsNullOrEmpty(childName) || StringUtil.EqualsIgnoreCase(childName, name)) {

						// single children get the index [1] as well
						if(!counts.ContainsKey(name)) {
							counts.Put(name, "1" );
						} else {
                            // Counts are kept as strings and parsed back, so the second child
                            // named item becomes item[2].
                            int count = int.Parse((string)counts.Get(name));
							count++;
							counts.Put(name, count.ToString());
						}

						int index = int.Parse((string)counts.Get(name));

						string parentPath = current;
						if(!endsWithSeparator) {
							parentPath = parentPath + "/";
						}

						result.Add(parentPath + name + "[" + index + "]");
					}
				}
            }

            return result;
        }

		// True if the last step of the path ends with a numeric index, e.g. Label/P[3]
        public bool IsIndexedPath(string path) {
            bool indexed = false;
            string last = path;

            // Only an absolute path longer than "/" is cut to its last step; any other path is
            // examined whole.
            if(last.StartsWith("/") && last.Length > 1) {
                last = StringUtil.Substring(path, path.LastIndexOf('/') + 1);
            }

            int open = last.IndexOf('[');
            // Needs a '[', a closing ']' and at least three characters; the bracket content must
            // then parse as an int, so P[3] counts as indexed and P[@id] does not.
            if(open > -1 && last.EndsWith("]") && last.Length > 2) {
				string number = StringUtil.Substring(last, open + 1, last.Length - 1);
				bool isNumber = true;

				try {
					int.Parse(number);
				} catch(FormatException) {
                    isNumber = false;
                }

                if(isNumber) {
                    indexed = true;
                }
            }
            return indexed;
        }

        // Reads one row map per node matched by the XPath
        public NodeList GetValues(string path) {
            NodeList rows = new NodeList();

			// Any exception ends the scan, and the rows built so far are returned.
			try {
				// The cursor is moved again before each lookup below, because CollectValue and
				// FindNodePaths leave it elsewhere.
				NodeList paths = ExpandPath(path);

				for(int i = 0; i < paths.Count(); i++) {
					string rowPath = (string )paths.Get(i);
					ConnectionInfo row = new ConnectionInfo();

					// requested attributes
					if(attributeNames != null) {
						for(int j = 0; j < attributeNames.Length; j++) {
							SetXPath(rowPath);
							// j is also passed as the index, so CollectValue can take the j-th
							// attrname entry of Source as the column name.
							CollectValue(rowPath, attributeNames[j], false, j, row);
						}
					}

					// all attributes of the row node
					if(ShouldOutputAll()) {
						SetXPath((string )paths.Get(i));
						// "@" with outputAll in effect makes CollectValue copy every attribute of
						// the row node.
						CollectValue(rowPath, "@", false, 0, row);
					}

					// raw xml columns
					string[] rawKeys = Source.GetItems().FindKeys("rawxml#");
					// The value of each rawxml# entry is used as a column path; with rawXml set,
					// attributes are stored as name="value" text and elements as inner XML.
					for(int j = 0; j < rawKeys.Length; j++) {
						CollectValue((string )paths.Get(i), Source.GetValue(rawKeys[j]), true, j, row);
					}

					// without requested attributes the child elements become the columns
					if(attributeNames == null || attributeNames.Length == 0) {
						SetXPath((string )paths.Get(i));

						// The row node's children become the columns only when no attributes were
						// requested.
						NodeList children = FindNodePaths((string )paths.Get(i), "");

						if(children.Count() > 0) {
							for(int j = 0; j < children.Count(); j++) {
								SetXPath((string )children.Get(j));

								// A child with children of its own is flattened recursively into
								// parent_child columns; a leaf adds its text under its
								// prefix-resolved name.
								if(GetXPathCount() > 0) {
									CollectChildValues(FindNodePaths((string )children.Get(j), ""), GetCurrentName(), attributeNames, row);
								} else {

									if(ShouldOutputAll()) {
										CollectValue((string )children.Get(j), "@" + GetCurrentName() + "_", false, 0, row);
									}

									string name = ResolvePrefix(Source, GetCurrentName()), text = GetTextValue();

									if(text != null) {

										// A second value for a column turns it into a NodeList,
										// and later values are appended, so two tag leaves give
										// tag = [first, second].
										if(row.Get(name) != null) {
											if(row.Get(name) is string) {
												NodeList values = new NodeList();
												values.Add(row.Get(name));
												values.Add(text);
												row.Put(name, values);
											} else if(row.Get(name) is NodeList) {
												((NodeList)row.Get(name)).Add(text);
											}
										} else {
											row.Put(name, text);
										}
									}
								}
							}
						} else {
							// A node without children contributes its own non-empty text, keyed by
							// its unresolved name.
							if(!ApiHelper.IsNullOrEmpty(GetTextValue())) {
								row.Put(GetCurrentName(), GetTextValue());
							}
						}
					}

					// Rows without columns are dropped; a kept row records its node path under
					// rss:title, which StoreValueFromResponse uses to return to that node.
					if(row.Count() > 0) {
						row.Put("rss:title", (string )paths.Get(i));
						rows.Add(row);
					}
				}
			} catch(Exception) { }

            return rows;
        }

        // Adds the values of the given child paths to the row, naming nested
        // columns parent_child.
		private void CollectChildValues(NodeList paths, string parentName, string[] attributes, ConnectionInfo row) {
			// Names build up along the nesting, so leaf c under b under child a becomes a_b_c
			// before ResolvePrefix drops namespace prefixes or applies a map: entry.
			string prefix = "";
			if(!ApiHelper.IsNullOrEmpty(parentName)) {prefix = parentName + "_";}

			for(int i = 0; i < paths.Count(); i++) {
				SetXPath((string )paths.Get(i));

				if(ShouldOutputAll()) {
					// Stores every attribute of this node under the accumulated name plus '_',
					// e.g. attribute id of b under a becomes a_b_id.
					CollectValue((string )paths.Get(i), "@" + prefix + GetCurrentName() + "_", false, 0, row);
				}

				if(GetXPathCount() > 0) {
					CollectChildValues(FindNodePaths((string )paths.Get(i), ""), prefix + GetCurrentName(), attributes, row);
				} else {
					string name = ResolvePrefix(Source, prefix + GetCurrentName()), text = GetTextValue();
					if(text != null) {
						// Repeated names collect into a NodeList, following the same rule as
						// GetValues.
						if(!row.ContainsKey(name)) {
							row.Put(name, text);
						} else if(row.Get(name) is string) {
							NodeList values = new NodeList();
							values.Add(row.Get(name));
							values.Add(text);
							row.Put(name, values);
						} else {
							NodeList values = (NodeList)row.Get(name);
							values.Add(text);
						}
					}
				}
			}
		}

		private bool CollectValue(string basePath, string column, bool rawXml, int index, ConnectionInfo row) {
            NodeList nodes = null;
            string relative = column;
            string value = null;

            bool found = false;
			string ns = "", name = "";

			// A spec without '@' gets a leading '/', so a bare title is handled as an element
			// path.
			if(column.IndexOf('@') == -1) {
				column = column.StartsWith("/") ? column : ( "/" + column);
			}

			SetXPath(basePath);

            // Splits off an optional namespace before ':', e.g. @dc:id gives ns dc and name id.
            if(column.IndexOf('/') == -1) { // attribute
                int at = column.IndexOf('@');
                column = StringUtil.Substring(column, at + 1);

				string[] parts = ApiHelper.Split(column, ':');
				if(parts.Length > 1) {
					ns = parts[0];
					name = parts[1];
				} else {
					ns = "";
					name = parts[0];
				}

				// With outputAll the namespace test is bypassed: ns holds the column prefix, every
				// attribute matches, and the loop does not stop after the first one.
				if(ShouldOutputAll()) {
					ns = name;
				}

                for(int i = 0; i < CursorCount(); i++) {
					string attrName = this.GetNodeName(i);
					if(this.GetNodeNamespace(i).Equals(ns) && this.GetNodeName(i).Equals(name) || ShouldOutputAll()) {
                        value = this.GetNodeContent(i);
						name = attrName;
						found = true;

						// mapped column name
						if(!rawXml && Source != null) {
							name = ResolvePrefix(Source, name);

							// A non-empty attrname entry at this index replaces the resolved name.
							if(!ApiHelper.IsNullOrEmpty(Source.GetIndexedValue("attrname", index))) {
								name = Source.GetIndexedValue("attrname", index);
							}
						}
						if(ShouldOutputAll()) {
							name = ns + name;
						}
						if(rawXml) {
							name = ApiHelper.EscapeName(name);
							value = name + "=\"" + value + "\"";
						}

						// repeated values become a list
						if(row.Get(name) != null) {
							if(row.Get(name) is string) {
								NodeList values = new NodeList();
								values.Add(row.Get(name));
								values.Add(value);
								row.Put(name, values);
							} else if(row.Get(name) is NodeList) {
								((NodeList)row.Get(name)).Add(value);
                            }
                        } else {
							row.Put(name, value);
						}
						// Without outputAll only the first matching attribute is taken.
						if(!ShouldOutputAll()) {
							break;
						}
                    }
                }
            } else { // element
                // A final step holding '@' names an attribute of the nodes at the path before it,
                // e.g. info/@lang cuts relative to info and sets name to lang.
                string last = StringUtil.Substring(column, column.LastIndexOf('/') + 1);
				bool isAttribute = true;

				int at = last.IndexOf('@');
				if(at > -1) {
					name = StringUtil.Substring(last, at + 1);
					relative = StringUtil.Substring(relative, 0, relative.LastIndexOf('/'));

					string[] parts = ApiHelper.Split(name, ':');
					if(parts.Length > 1) {
						ns = parts[0];
						name = parts[1];
					} else {
						ns = "";
						name = parts[0];
					}
				} else {
                    isAttribute = false;
                }

				string[] steps = StringUtil.Split(relative, "/");
				string columnPrefix = "";

				for(int i = 0; i < steps.Length - 1; i++) {
                    columnPrefix += ApiHelper.EscapeName(steps[i]) + "_";
                }

				if(basePath.EndsWith("/")) {
                    // Removes the trailing '/' of a base path ending in '/'.
                    basePath = StringUtil.Substring(basePath, 0, basePath.Length - 1);
                }
                if(relative.StartsWith("/")) {
                    relative = StringUtil.Substring(relative, 1);
                }

				// E.g. basePath /feed/entry[1] and relative info give /feed/entry[1]/info, which
				// is then expanded to every matching node.
				string fullPath = basePath + "/" + relative;

				nodes = ExpandPath(fullPath);

				bool hasAlias = false;
				string alias = "";

				// mapped column name
				if(!rawXml && Source != null) {
					// The alias comes from a map: entry or the attrname entry, the latter taking
					// precedence; without either, the key is derived from the spec.
					string resolved = ResolvePrefix(Source, name);
					if(!resolved.Equals(name)) {
						alias = resolved; hasAlias = true;
					}

					string attrName = Source.GetIndexedValue("attrname", index);
					if(!ApiHelper.IsNullOrEmpty(attrName)) {
						alias = attrName; hasAlias = true;
					}
				}

				for(int i = 0; i < nodes.Count(); i++) {
					SetXPath((string )nodes.Get(i));

					if(isAttribute) {
						for(int j = 0; j < CursorCount(); j++) {
							if(this.GetNodeNamespace(j).Equals(ns) && this.GetNodeName(j).Equals(name)) {
								value = this.GetNodeContent(j);
								found = true;
								if(rawXml) {
									name = ApiHelper.EscapeName(name);
									value = name + "=\"" + value + "\"";
								}
								break;
							}
						}
                    } else {
						// Element columns take the node's text, or its inner XML when rawXml is
						// set.
						value = this.GetTextValue();
						if(rawXml) {
							value = GetAttributeValue();
						}
                    }

                    // The key is the spec without its leading '@' or '/', passed through
                    // EscapeName, e.g. /title gives title.
                    string key = ApiHelper.EscapeName(StripPrefix(column));
					if(hasAlias) {
						key = alias;
					}
                    // Each matching node adds one value, so several nodes turn the column into a
                    // NodeList.
                    if(row.Get(key) != null) {
                        if(row.Get(key) is string) {
                            NodeList values = new NodeList();
                            values.Add(row.Get(key));
                            values.Add(value);
                            row.Put(key, values);
                        } else if(row.Get(key) is NodeList) {
                            ((NodeList)row.Get(key)).Add(value);
                        }
                    } else {
                        row.Put(key, value);
                    }
                }
            }

			return found;
        }

        // Number of nodes matched by the XPath
        public int CountNodes(string path) {
            // Counts the fully expanded paths, so each matching node at the last depth counts
            // once.
            return ExpandPath(path).Count();
        }

        // Applies a key=value setting
        public void ApplyConfig(string setting) {
            // Expects exactly one '='. DefaultOutputAll, in any case, sets outputAll and falls
            // back to false when IntParser rejects the value; every other setting goes to the
            // cursor's Configure.
            string[] pair = ApiHelper.Split(setting, '=');

            if(pair.Length != 2) {
				throw new ArgumentException("The config must be a key-value pair.");
			}

			if(pair[0].ToLower().Equals("defaultoutputall")) {
				try {
					outputAll = IntParser.ParseBool(pair[1]);
				} catch(CallbackException) {
					outputAll = false;
				}
			} else {
				((XmlCursor)Cursor).Configure(setting);
			}
        }

        // All attributes are output only when no attributes were requested
        public bool ShouldOutputAll() {
            return outputAll && (attributeNames == null || attributeNames.Length == 0);
        }

        public string GetValue(string path, string column) {
            // Reads an attribute of, or the text at, the path through GetValueWithDefault.
            return GetValueWithDefault(path, column, "");
        }

        // A null column keeps the requested attributes as they are
		public string GetValueWithDefault(string path, string column, string defaultValue) {
			// A non-null column replaces any earlier attributeNames with that single column, given
			// a leading '@'.
			string result = "";

			if(column != null) {
				attributeNames = new string[1];
				if(!column.StartsWith("@")) {
					column = "@" + column;
				}

				attributeNames[0] = column;
			}

            string ns = null, name = null;

            // rows selected by an attribute filter
			NodeList matches = new NodeList();
			if(path.IndexOf("[@") > -1) {
				// Handles a filter such as /items/item[@id='5'], giving rowPath /items/item, name
				// id and expected 5, with one quote character dropped on each side.
				string rowPath = StringUtil.Substring(path, 0, path.IndexOf("[@"));
                name = StringUtil.Substring(path, path.IndexOf("[@") + 2);

                // the filter value without its quotes
                string expected = StringUtil.Substring(name, name.IndexOf('=') + 2, name.IndexOf(']') - 1);
                name = StringUtil.Substring(name, 0, name.IndexOf('='));

                // the filter attribute is read first
				string[] previous = attributeNames;
				// The filter attribute is placed first, so GetValues reads it into every row next
				// to the requested column.
				attributeNames = new string[(previous == null ? 0 : previous.Length) + 1];
				attributeNames[0] = "@" + name;
				for(int i = 1; i < attributeNames.Length; i++) {
					attributeNames[i] = previous[i - 1];
				}

				NodeList rows = GetValues(rowPath);

				for(int i = 0; i < rows.Count(); i++) {
					ConnectionInfo row = (ConnectionInfo)rows.GetItem(i);
					// Keeps only the rows whose filter attribute equals the expected value.
					if(row.ContainsKey(name) && row.Get(name).Equals(expected)) {
						matches.Add(row);
					}
				}
            } else {
				if(!ApiHelper.IsNullOrEmpty(column)) {
					string[] parts = ApiHelper.Split(column, ':');
					if(parts.Length > 1) {
						ns = parts[0];
						if(ns.StartsWith("@")) {ns = StringUtil.Substring(ns, 1);}
						name = parts[1];
					} else {
						ns = "";
						name = parts[0];
					}
				}

				// A path the cursor rejects yields an empty string.
				try {
					SetXPath(path);
				} catch(Exception ) {
					return "";
				}

				// without a column the element text is returned
				if(ApiHelper.IsNullOrEmpty(column)) {
					result = this.GetTextValue();
				} else {
					int count = CursorCount();
					for(int i = 0; i < count; i++) {
						// The namespace must equal the part before ':' (empty when there is none);
						// the name matches with or without its leading '@'.
						if(this.GetNodeNamespace(i).Equals(ns) && (this.GetNodeName(i).Equals(name) || this.GetNodeName(i).Equals(StripPrefix(name)))) {
							result = this.GetNodeContent(i);
							return result;
						}
					}
				}
			}

            int matchCount = matches.Count();

            // Each filtered row is searched for the column under its '@' form or stripped name; a
            // later matching row overwrites an earlier result.
            for(int i = 0; i < matchCount; i++) {
                ConnectionInfo row = (ConnectionInfo)matches.GetItem(i);

				PropertyEnumerator keys = row.GetKeyEnumerator();
				while(keys.MoveNext()) {
					string key = (string) keys.Current();

					if(!ApiHelper.IsNullOrEmpty(column)) {
						if(key.Equals(column) || key.Equals(StripPrefix(column))) {
							result = (string)row.Get(key);
							break;
						}
					}
                }
            }

			return (result != null ? result : "");
        }

        // Removes a leading '@' or '/'
		private string StripPrefix(string value) {
            return (value.StartsWith("@") || value.StartsWith("/")) ? StringUtil.Substring(value, 1) : value;
        }

        // Drops the namespace prefixes from every '_' separated part of the name,
        // unless a "map:" entry gives the name explicitly.
        public string ResolvePrefix(ConnectorContext context, string name) {
            // Without Source no renaming happens.
            if(Source == null) {
                return name;
            }

			string result = "";
			// E.g. atom:link_x:href becomes link_href.
			string[] parts = ApiHelper.Split(name, '_');
			for(int i = 0; i < parts.Length; i++) {
				string[] qualified = ApiHelper.Split(parts[i], ':');
				if(i > 0) {result += "_";}
				result += qualified[qualified.Length - 1];
			}

			string[] patterns = {"map:*"};
			ConnectionInfo mapped = LoadMappedNames(context, patterns);

			PropertyEnumerator keys = mapped.GetKeyEnumerator();
			while(keys.MoveNext()) {
				string key = (string) keys.Current();
				// The part of a map: key after its first four characters is compared with the
				// whole original name, ignoring case; a match replaces the result with the entry's
				// value.
				if(name != null && key != null && name.ToLower().Equals(StringUtil.Substring(key, 4).ToLower())) {
					result = (string)mapped.Get(key);
					break;
				}
			}

			return result;
        }

		// Collects the context entries whose keys match the patterns
		public static ConnectionInfo LoadMappedNames(ConnectorContext context, string[] patterns) {
			// Gathers the keys FindKeys returns for each pattern, together with their context
			// values.
			ConnectionInfo result = new ConnectionInfo();

			for(int i = 0; i < patterns.Length; i++) {
				string[] keys = context.GetItems().FindKeys(patterns[i]);
				for(int j = 0; j < keys.Length; j++) {
					string key = keys[j];
					string value = context.GetValue(key);
					result.Put(key, value);
				}
			}
			return result;
		}

        // Stores the values found at the XPath in the context under key + "#"
		public void StoreValueFromResponse(string key, string path, string column) {
			// Stored values go to Source under key followed by '#'.
			if(Cursor == null) {
				throw new ServiceException("Internal error. xmlDoc must be initialized before calling GetValueFromResponse.");
			}

			// When the settings carry an attrName property, nothing is stored.
			if(Source != null && Source.GetSettings().GetProperty("attrName") != null) {
				return;
			}

			// A non-empty column replaces attributeNames with that single column, given a leading
			// '@'.
			if(!ApiHelper.IsNullOrEmpty(column)) {
				attributeNames = new string[1];
				if(!column.StartsWith("@")) {
					column = "@" + column;
				}

				attributeNames[0] = column;
			}

			if(path.IndexOf("[@") > -1) {
				// Failures while parsing the filter or reading rows are ignored.
				try {
					string rowPath = StringUtil.Substring(path, 0, path.IndexOf("[@"));
					string name = StringUtil.Substring(path, path.IndexOf("[@") + 2);

					// the filter value without its quotes
					string expected = StringUtil.Substring(name, name.IndexOf('=') + 2, name.IndexOf(']') - 1);
					name = StringUtil.Substring(name, 0, name.IndexOf('='));

					// the filter attribute is read first
					string[] previous = attributeNames;
					// The filter attribute is read first, as in GetValueWithDefault.
					attributeNames = new string[(previous == null ? 0 : previous.Length) + 1];
					attributeNames[0] = "@" + name;
					for(int i = 1; i < attributeNames.Length; i++) {
						attributeNames[i] = previous[i - 1];
					}

					NodeList rows = GetValues(rowPath);

					for(int i = 0; i < rows.Count(); i++) {
						ConnectionInfo row = (ConnectionInfo)rows.GetItem(i);
						if(row.ContainsKey(name)) {
							bool matches = false;

							// When the filter attribute repeats, only its first value is compared.
							if(row.Get(name) is string) {
								matches = row.Get(name).Equals(expected);
							} else if(row.Get(name) is NodeList) {
								matches = ((NodeList)row.Get(name)).GetItem(0).Equals(expected);
							}

							if(matches) {
								if(ApiHelper.IsNullOrEmpty(column)) {
									// The stored text is taken from the row's own source
									// path, kept under "rss:title".
									SetXPath((string)row.Get("rss:title"));
									Source.SetValue(key + "#", this.GetTextValue());
								} else {
									// The column is looked up without its leading '@'; a later
									// matching row overwrites the stored value.
									if(row.ContainsKey(StripPrefix(column))) {
										string value = (string)row.Get(StripPrefix(column));
										Source.SetValue(key + "#", value);
									}
								}
							}
						}
					}
				} catch(Exception) { }
			} else {
				try {
					// the last step names the element or attribute
					int slash = path.LastIndexOf('/');
					// E.g. /feed/title splits into parent /feed and child name title.
					string parentPath = StringUtil.Substring(path, 0, slash);
					string childName = StringUtil.Substring(path, slash + 1);

					SetXPath(parentPath);
					// Every matching child is visited, so the value from the last node and
					// matching attribute is the one left stored.
					NodeList nodes = FindNodePaths(parentPath, childName);

					for(int i = 0; i < nodes.Count(); i++) {
						SetXPath((string )nodes.Get(i));

						if(ApiHelper.IsNullOrEmpty(column)) {
							Source.SetValue(key + "#", this.GetTextValue());
						} else {
							int count = CursorCount();
							for(int j = 0; j < count; j++) {
								// Attribute names are compared by local name only, with the column
								// taken as written or stripped of '@'.
								if(this.GetNodeName(j).Equals(column) || this.GetNodeName(j).Equals(StripPrefix(column))) {
									Source.SetValue(key + "#", this.GetNodeContent(j));
								}
							}
						}
					}
				} catch(Exception) { }
			}
		}

		//====Abstract fxns to simplify stuff==========================
		//So that we can work with multiple types of documents
		public virtual int CursorCount() {return ((XmlCursor)Cursor).GetAttrCount();}
		public virtual string GetNodeName(int index) {return ((XmlCursor)Cursor).GetAttrLocalName(index);}
		/// <summary>
		/// Reports GetAttrName, whereas GetNodeName reports GetAttrLocalName.
		/// </summary>
		public virtual string GetNodeValue(int index) {return ((XmlCursor)Cursor).GetAttrName(index);}
		public virtual string GetNodeNamespace(int index) {return ((XmlCursor)Cursor).GetAttrNamespace(index);}
		public virtual string GetNodeContent(int index) {return ((XmlCursor)Cursor).GetAttrValue(index);}
		/// <summary>
		/// Gives the number of children of the current node.
		/// </summary>
		public virtual int GetXPathCount() {return ((XmlCursor)Cursor).GetChildCount();}
		public virtual string GetNodeQualifiedName(int index) {return ((XmlCursor)Cursor).GetChildName(index);}
		public virtual string GetNodeUri(int index) {return ((XmlCursor)Cursor).GetChildNamespaceUri(index);}
		public virtual string GetNodePrefix(int index) {return ((XmlCursor)Cursor).GetChildPrefix(index);}
		public virtual string GetNodeLocalName(int index) {return ((XmlCursor)Cursor).GetChildLocalName(index);}
		public virtual string GetCurrentName() {return ((XmlCursor)Cursor).GetName();}
		public virtual string GetCurrentValue() {return ((XmlCursor)Cursor).GetValue();}
		public virtual string GetCurrentBase() {return ((XmlCursor)Cursor).GetNamespace();}
		public virtual string GetCurrentNode() {return ((XmlCursor)Cursor).GetPath();} 
		public virtual void SetXPath(string path) {((XmlCursor)Cursor).SetXPath(path);}
		/// <summary>
		/// Asks the cursor through its HasXPath setting whether the path matches, with false passed
		/// to ToBool as the fallback.
		/// </summary>
		public virtual bool EvaluateXPathFlag(string path) {return ApiHelper.ToBool(((XmlCursor)Cursor).Configure("HasXPath=" + path), false);}
		public virtual string GetResponseHeader() {return ((XmlCursor)Cursor).GetHeader();}
		/// <summary>
		/// Returns the current node's inner XML; CollectValue uses it for raw-XML element columns.
		/// </summary>
		public virtual string GetAttributeValue() {return ((XmlCursor)Cursor).GetInnerXml();}
		public virtual string GetTextValue() {return ((XmlCursor)Cursor).GetText();}

		// sub-document accessors
		public virtual string GetAttributeName(int index) {return ((XmlCursor)Cursor).GetSubName(index);}
		/// <summary>
		/// Sub-document accessors forward to the cursor's GetSub calls.
		/// </summary>
		public virtual int GetAttributeCount() {return ((XmlCursor)Cursor).GetSubCount();}
		public virtual string GetSegment(int index) {return ((XmlCursor)Cursor).GetSubSegment(index);}
		//=============================================================
		
		public static string PathSeparator = "/";
    }
}
