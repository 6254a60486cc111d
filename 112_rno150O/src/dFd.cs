/*
 * Builds indented XML request bodies from a comma-separated column list and indexed property
 * settings, and turns failed responses into EX errors. Both builders, s and o, expand aggregate
 * columns through y, grow a tree of dFg nodes with AddPath, fold property values in with
 * MergeNodes and render the tree with BuildXml. s first merges in the tree of an existing dFm
 * record and pairs repeated entries by their first child, which o does not do. bbt must be
 * assigned before any call, and o(bool) assigns E.
 */
using rno150O;
using System;
using System.Drawing.Design;
using System.Linq;
using System.Threading;
using System.Transactions;

namespace rno150O {
	class dFd {
		/// <summary>
		/// Connection object queried by key through Mc, MK and MO in nearly every method, so it
		/// must be set before anything else runs.
		/// </summary>
		protected internal EQ bbt;
		/// <summary>
		/// E is built from bbt in both branches. With requireToken set, nC.us is applied to the
		/// "token" and "secret_key" values and nm is thrown if it flags either one, after E has
		/// already been replaced.
		/// </summary>
		protected internal void o(bool requireToken) {
			if (requireToken) {
				string token = bbt.Mc("token");
				string secretKey = bbt.Mc("secret_key");
				E = new dFE(bbt);
				if (nC.us(token) || nC.us(secretKey)) {
					throw new nm("A token/secret_key must be specified.");
				}
			} else {
				E = new dFE(bbt);
			}		}
		/// <summary>
		/// Always ends in an EX. The message carries the code from w and, when the body is present
		/// and not flagged by nC.us, the fault text from P, e.g. "status code: 400 - error message:
		/// ...".
		/// </summary>
		protected internal void Q(dVA response) {
			string message = "";
			if (response.F() != null) {
				string body = response.F();
				if (!nC.us(body)) {
					message = " - error message: " + this.P(body);
				}
			}
			
			throw new EX("quickbooks:http_status", "status code: " + this.w(response) + message);
		}
		/// <summary>
		/// Reads an IntuitResponse fault document. When both Error/Message and Error/Detail exist,
		/// Detail wins because it is read second. Any exception is swallowed and whatever was
		/// gathered so far, possibly "", is returned.
		/// </summary>
		protected internal string P(string responseXml) {
			string message = "";
			try {
				did reader = new did();
				reader.w((dFY)null);
				reader.A(true);
				reader.t(true);
				reader.AA(responseXml);
				if (reader.Aw("/IntuitResponse/Fault/Error/Message")) {
					reader.B("/IntuitResponse/Fault/Error/Message");
					message = reader.h();
				}				if (reader.Aw("/IntuitResponse/Fault/Error/Detail")) {
					reader.B("/IntuitResponse/Fault/Error/Detail");
					message = reader.h();
				}			} catch (System.Exception ) { 
			}			string result = message;
			return result;
		}
		protected internal int w(dVA response) {
			string statusLine = response.t();
			int statusCode = 0;
			try {
				// The first F() result is discarded and the second is converted with nC.uu. An
				// exception anywhere leaves 0, so Q then reports "status code: 0".
				Rz tokenizer = new Rz(statusLine);
				tokenizer.F();
				statusCode = nC.uu(tokenizer.F());
			} catch (System.Exception ) { 
			}			int result = statusCode;
			return result;
		}
		/// <summary>
		/// Tells whether name, after being cut at "#" with mO.i, equals one of the names mO.h
		/// yields from g. A "#" at position 0 is ignored because IndexOf must be greater than 0.
		/// </summary>
		protected internal bool j(string name) {
			if (name.IndexOf("#") > 0) {
				name = mO.i(name, 0, name.IndexOf("#"));
			}			bool isCollection = false;
			string[] collections = mO.h(g, ",");
			for (int index = 0; index < collections.Length; index++) {
				if (name.Equals(collections[index])) {
					isCollection = true;
					break;
				}			}			bool result = isCollection;
			return result;
		}
		/// <summary>
		/// Expands an aggregate name into its fixed column list, with prefix put before every
		/// column. For example, "Email" with prefix "Ship_" gives
		/// "Ship_Email_Id,Ship_Email_Address,Ship_Email_DateLastVerified,Ship_Email_Default,Ship_Email_Tag".
		/// An unrecognised aggregate yields "".
		/// </summary>
		protected internal string y(string entityName, string aggregateName, string prefix) {
			string columns = "";
			if (aggregateName.Equals("Address")) {
				columns = prefix + "Address_Id," + prefix + "Address_Line1," + prefix + "Address_Line2," + prefix + "Address_Line3," + prefix + "Address_Line4," + prefix + "Address_Line5," + prefix + "Address_City," + prefix + "Address_Country," + prefix + "Address_CountryCode," + prefix + "Address_CountrySubDivisionCode," + prefix + "Address_PostalCode," + prefix + "Address_PostalCodeSuffix," + prefix + "Address_GeoCode," + prefix + "Address_DateLastVerified," + prefix + "Address_Default," + prefix + "Address_Tag";
			} else if (aggregateName.Equals("CustomField")) {
				columns = prefix + "CustomField_DefinitionId," + prefix + "CustomField_Name";
			} else if (aggregateName.Equals("Email")) {
				columns = prefix + "Email_Id," + prefix + "Email_Address," + prefix + "Email_DateLastVerified," + prefix + "Email_Default," + prefix + "Email_Tag";
			} else if (aggregateName.Equals("Phone")) {
				columns = prefix + "Phone_Id," + prefix + "Phone_DeviceType," + prefix + "Phone_CountryCode," + prefix + "Phone_AreaCode," + prefix + "Phone_ExchangeCode," + prefix + "Phone_Extension," + prefix + "Phone_FreeFormNumber," + prefix + "Phone_PIN," + prefix + "Phone_DateLastVerified," + prefix + "Phone_Default," + prefix + "Phone_Tag";
			} else if (aggregateName.Equals("Offering")) {
				columns = prefix + "Offering_OfferingId," + prefix + "Offering_OfferingName," + prefix + "Offering_ActivationDate," + prefix + "Offering_TrialExpiryDate," + prefix + "Offering_CancelationDate," + prefix + "Offering_Seats," + prefix + "Offering_SeatType";
			} else if (aggregateName.Equals("TaxLine")) {
				columns = prefix + "TaxLine_Id," + prefix + "TaxLine_LineNum," + prefix + "TaxLine_Description," + prefix + "TaxLine_Amount," + prefix + "TaxLine_DetailType," + prefix + "TaxLine_CustomField_DefinitionId," + prefix + "TaxLine_CustomField_Name," + prefix + "TaxLine_TaxLineDetail_TaxRateRef," + prefix + "TaxLine_TaxLineDetail_PercentBased," + prefix + "TaxLine_TaxLineDetail_TaxPercent," + prefix + "TaxLine_TaxLineDetail_TaxInclusiveAmount," + prefix + "TaxLine_TaxLineDetail_OverrideDeltaAmount," + prefix + "TaxLine_TaxLineDetail_NetAmountTaxable";
			} else if (aggregateName.Equals("WebSite")) {
				columns = prefix + "WebSite_Id," + prefix + "WebSite_URI," + prefix + "WebSite_DateLastVerified," + prefix + "WebSite_Default," + prefix + "WebSite_Tag";
			}			string result = columns;
			return result;
		}
		/// <summary>
		/// Copies a node and, recursively, every node in its child list a. This lets MergeNodes
		/// fill the copy while leaving the template node as it was.
		/// </summary>
		private dFg CloneNode(dFg node) {
			dFg copy = new dFg(node.j, node.n, node.E);
			copy.g = node.g;
			for (int index = 0; index < node.a.m(); index++) {
				copy.a.Add(CloneNode(node.a.n(index)));
			}			dFg result = copy;
			return result;
		}
		/// <summary>
		/// Merges source into target by node name j, and a source node with no same-named target is
		/// appended. In mode 0, repeated collection entries are expanded by cloning the matching
		/// target node as a template. In mode 1, each entry is paired with an existing target entry
		/// whose first child has the same name and value.
		/// </summary>
		private void MergeNodes(RC<dFg> target, RC<dFg> source, int mode) {
			for (int sourceIndex = 0; sourceIndex < source.m(); sourceIndex++) {
				bool found = false;
				for (int targetIndex = 0; targetIndex < target.m(); targetIndex++) {
					dFg sourceNode = source.n(sourceIndex);
					dFg targetNode = target.n(targetIndex);
					if (sourceNode.j.Equals(targetNode.j)) {
						found = true;
						// Non-collection container: children and attributes are merged
						// recursively. The source value is then taken when its type is
						// "reference", or when it has a value but nC.us flags its type.
						if ((sourceNode.a.m() > 0 || sourceNode.x.m() > 0) && !sourceNode.g) {
							this.MergeNodes(targetNode.a, sourceNode.a, mode);
							this.MergeNodes(targetNode.x, sourceNode.x, mode);
							if (sourceNode.s.Equals("reference")) {
								targetNode.n = sourceNode.n;
								targetNode.s = sourceNode.s;
							} else if (nC.us(sourceNode.s) && !nC.us(sourceNode.n)) {
								targetNode.n = sourceNode.n;
							}							break;
						} else if (sourceNode.a.m() > 0 && sourceNode.g) {
							if (mode == 0) {
								// Each consecutive source entry with this name gets its own clone
								// of the same target template. The clone is passed to target.j at
								// targetIndex, which then advances. On the last source entry,
								// targetIndex is set to the end so the outer scan stops.
								while (sourceNode.j.Equals(targetNode.j)) {
									dFg clone = CloneNode(targetNode);
									this.MergeNodes(clone.a, sourceNode.a, mode);
									target.j(targetIndex++, clone);
									if (sourceIndex + 1 < source.m()) {
										sourceIndex++;
									} else {
										targetIndex = target.m();
										break;
									}									sourceNode = source.n(sourceIndex);
								}							} else if (mode == 1) {
								// The matching key is the source entry's first child. Same-named
								// target entries are tried in order until one has a first child
								// with equal name and value, and the source children are then
								// merged into that entry.
								dFg firstChild = sourceNode.a.k(0);
								bool matched = false;
								while (sourceNode.j.Equals(targetNode.j)) {
									dFg existingChild = targetNode.a.k(0);
									if (firstChild.j.Equals(existingChild.j) && firstChild.n.Equals(existingChild.n)) {
										this.MergeNodes(targetNode.a, sourceNode.a, mode);
										targetIndex = target.m();
										matched = true;
										break;
									} else if (targetIndex + 1 >= target.m()) {
										// Running out of target entries without a match is fatal,
										// so the source's first-child value must already appear
										// among the target entries.
										throw new EX("500", "Unable to match Id " + firstChild.n + " with an existing Id in QuickBooks!");
									}									targetIndex++;
									targetNode = target.n(targetIndex);
								}								if (!matched) {
									target.t(sourceNode, targetIndex++);
								}							}						} else {
							// Leaf, or a collection without children: the source value and type
							// overwrite the target's.
							targetNode.n = sourceNode.n;
							targetNode.s = sourceNode.s;
							break;
						}					}				}				if (!found) {
					target.Add(source.n(sourceIndex));
				}			}		}
		/// <summary>
		/// Cuts every node name at its "#", depth-first through the child lists a. After this, the
		/// tagged names built in s and o line up with the plain names in the requested tree before
		/// merging.
		/// </summary>
		private void StripIndexes(RC<dFg> nodes) {
			for (int index = 0; index < nodes.m(); index++) {
				dFg node = nodes.n(index);
				StripIndexes(node.a);
				if (node.j.IndexOf("#") > 0) {
					string name = node.j;
					node.j = mO.i(name, 0, name.IndexOf("#"));
				}			}		}
		/// <summary>
		/// Walks path one segment per level. At each level it reuses the last node with that name,
		/// or creates one whose g comes from j and whose s is type. value is stored on the final
		/// node. Nodes that already exist keep their earlier type.
		/// </summary>
		private void AddPath(RC<dFg> nodes, string[] path, string value, string type) {
			dFg node = new dFg();
			int level;
			for (level = 0; level < path.Length; level++) {
				node = new dFg();
				for (int index = 0; index < nodes.m(); index++) {
					if (path[level].Equals(nodes.n(index).j)) {
						node = nodes.n(index);
					}				}				if (nC.us(node.j)) {
					node = new dFg();
					node.j = path[level];
					node.g = j(path[level]);
					node.s = type;
					nodes.Add(node);
				}				if (type.Equals("attr") && level == path.Length - 2) {
					nodes = node.x;
				} else {
					nodes = node.a;
				}			}			node.n = value;		}
		/// <summary>
		/// Builds the body for an existing record. The requested tree is filled with the current
		/// values from current.y() by a mode 0 merge. Property values are then merged with mode 1,
		/// so repeated collection entries land on the existing entries they match.
		/// </summary>
		protected internal string s(dFm current) {
			mP builder = new mP();
			string[] columns = nC.lR(bbt.Mc("includecolumns"), ",");
			mP columnList = new mP();
			for (int i = 0; i < columns.Length; i++) {
				// A column ending in "Aggregate" expands through y. Text up to and including the
				// last "_" becomes the prefix, so "Ship_EmailAggregate" yields prefix "Ship_" and
				// aggregate "Email".
				if (columns[i].EndsWith("Aggregate")) {
					string aggregate = columns[i];
					aggregate = mO.i(aggregate, 0, columns[i].IndexOf("Aggregate"));
					string prefix = "";
					if (aggregate.IndexOf("_") > 0) {
						prefix = mO.i(aggregate, 0, aggregate.LastIndexOf("_") + 1);
						aggregate = mO.i(aggregate, aggregate.LastIndexOf("_") + 1, aggregate.Length);
					}					columns[i] = y(bbt.Mc("entityname"), aggregate, prefix);
				}				columnList.GV(columns[i] + ",");
			}			columns = nC.lR(columnList.ToString(), ",");
			RC<dFg> requested = new RC<dFg>();
			for (int column = 0; column < columns.Length; column++) {
				// Each column becomes a path split on "_", with an empty value and type.
				AddPath(requested, nC.lR(columns[column], "_"), "", "");
			}			RC<dFg> existing = current.y();
			this.MergeNodes(requested, existing, 0);
			RC<dFg> properties = new RC<dFg>();
			// property, propertyvalue and propertytype are parallel lists read at the same index.
			for (int index = 0; index < bbt.MK("property"); index++) {
				string name = bbt.MO("property", index);
				string value = bbt.MO("propertyvalue", index);
				string type = bbt.MO("propertytype", index);
				if (type.ToUpper().Equals("AGGREGATE")) {
					if (name.IndexOf("Aggregate") > 0) {
						name = mO.i(name, 0, name.IndexOf("Aggregate"));
					}					value = value.Replace("<Row>", "<" + name + ">");
					value = value.Replace("</Row>", "</" + name + ">");
					value = "<Root>" + value + "</Root>";
					int lastMatch = -1;
					// Each earlier requested node with this name is passed to requested.j, and the
					// index is stepped back so the slot is checked again. The last match survives
					// and is then emptied before ReplaceAggregate swaps in the parsed rows.
					for (int nodeIndex = 0; nodeIndex < requested.m(); nodeIndex++) {
						dFg node = requested.n(nodeIndex);
						if (node.j.Equals(name)) {
							if (lastMatch > -1) {
								requested.j(lastMatch);
								nodeIndex--;
							}							lastMatch = nodeIndex;
						}					}					if (lastMatch > -1) {
						dFg match = requested.n(lastMatch);
						match.a.Clear();
						match.n = "";
					}					dFm parser = new dFm(bbt);
					parser.j("", "Root", value);
					RC<dFg> rows = parser.y();
					this.ReplaceAggregate(requested, rows, name);
				}				if (name.IndexOf("#") > 0) {
					string[] parts = nC.lR(mO.i(name, 0, name.IndexOf("#")), "_");
					string path = "";
					for (int part = 0; part < parts.Length; part++) {
						if (part > 0) {
							path += "_";
						}						path += parts[part];
						if (this.j(parts[part])) {
							path += mO.m(name, name.IndexOf("#"));
							AddPath(properties, mO.h(path, "_"), "", "aggregate");
						}					}					name = path;
				}				if (!type.ToUpper().Equals("AGGREGATE")) {
					AddPath(properties, mO.h(name, "_"), value, type);
				}			}			StripIndexes(properties);
			this.MergeNodes(requested, properties, 1);
			builder.GV(this.BuildXml(requested, "    "));
			string result = builder.ToString();
			return result;
		}
		/// <summary>
		/// Builds the body for a new record. It follows the same steps as s, without existing
		/// values and with a mode 0 merge, and it adds two cases: dotted columns become attributes,
		/// and GUID values are trimmed at "|".
		/// </summary>
		protected internal string o() {
			mP builder = new mP();
			string[] columns = nC.lR(bbt.Mc("includecolumns"), ",");
			mP columnList = new mP();
			for (int i = 0; i < columns.Length; i++) {
				if (columns[i].EndsWith("Aggregate")) {
					string aggregate = columns[i];
					aggregate = mO.i(aggregate, 0, columns[i].IndexOf("Aggregate"));
					string prefix = "";
					if (aggregate.IndexOf("_") > 0) {
						prefix = mO.i(aggregate, 0, aggregate.LastIndexOf("_") + 1);
						aggregate = mO.i(aggregate, aggregate.LastIndexOf("_") + 1, aggregate.Length);
					}					columns[i] = y(bbt.Mc("entityname"), aggregate, prefix);
				}				columnList.GV(columns[i] + ",");
			}			columns = nC.lR(columnList.ToString(), ",");
			RC<dFg> requested = new RC<dFg>();
			for (int column = 0; column < columns.Length; column++) {
				string type = "";
				// A "." marks an attribute. "Ref.name" becomes path Ref_name with type "attr", so
				// AddPath puts name in Ref's attribute list.
				if (columns[column].Contains(".")) {
					type = "attr";
					columns[column] = columns[column].Replace(".", "_");
				}				AddPath(requested, nC.lR(columns[column], "_"), "", type);
			}			RC<dFg> properties = new RC<dFg>();
			for (int index = 0; index < bbt.MK("property"); index++) {
				string name = bbt.MO("property", index);
				string value = bbt.MO("propertyvalue", index);
				string type = bbt.MO("propertytype", index);
				if (type.ToUpper().Equals("GUID")) {
					// A value such as "42|Name" keeps only what precedes "|". A value whose "|" is
					// at position 0, or that ends with "|", is kept whole.
					if (value.IndexOf("|") > 0 && !value.EndsWith("|")) {
						value = mO.i(value, 0, value.IndexOf("|"));
					}				} else if (type.ToUpper().Equals("AGGREGATE")) {
					if (name.IndexOf("Aggregate") > 0) {
						name = mO.i(name, 0, name.IndexOf("Aggregate"));
					}					value = value.Replace("<Row>", "<" + name + ">");
					value = value.Replace("</Row>", "</" + name + ">");
					value = "<Root>" + value + "</Root>";
					dFm parser = new dFm(bbt);
					parser.j("", "Root", value);
					RC<dFg> rows = parser.y();
					this.ReplaceAggregate(requested, rows, name);
				}				if (name.IndexOf("#") > 0) {
					string[] parts = nC.lR(mO.i(name, 0, name.IndexOf("#")), "_");
					string path = "";
					for (int part = 0; part < parts.Length; part++) {
						if (part > 0) {
							path += "_";
						}						path += parts[part];
						if (this.j(parts[part])) {
							path += mO.m(name, name.IndexOf("#"));
							AddPath(properties, mO.h(path, "_"), "", "aggregate");
						}					}					name = path;
				}				if (!type.ToUpper().Equals("AGGREGATE")) {
					AddPath(properties, mO.h(name, "_"), value, type);
				}			}			StripIndexes(properties);
			this.MergeNodes(requested, properties, 0);
			builder.GV(this.BuildXml(requested, "    "));
			string result = builder.ToString();
			return result;
		}
		/// <summary>
		/// Renders nodes as XML, indenting children two spaces deeper than their parent, with
		/// attribute and text values passed through nC.uO. Example: Email holding Address "x" gives
		/// "    &lt;Email&gt;\r\n      &lt;Address&gt;x&lt;/Address&gt;\r\n    &lt;/Email&gt;\r\n",
		/// with x as nC.uO returns it.
		/// </summary>
		private string BuildXml(RC<dFg> nodes, string indent) {
			mP xml = new mP();
			for (int index = 0; index < nodes.m(); index++) {
				mP element = new mP();
				dFg node = nodes.n(index);
				// A node whose name nC.us flags contributes its content without any tags.
				if (!nC.us(node.j)) {
					element.GV(indent + "<" + node.j);
					for (int attributeIndex = 0; attributeIndex < node.x.m(); attributeIndex++) {
						dFg attribute = node.x.n(attributeIndex);
						element.GV(" " + attribute.j + "=\"" + nC.uO(attribute.n) + "\"");
					}					element.GV(">");
				}				if (!nC.us(node.n)) {
					element.GV(nC.uO(node.n));
				} else {
					string children = this.BuildXml(node.a, indent + "  ");
					if (!nC.us(children)) {
						element.GV("\r\n" + children + indent);
					} else {
						// The opening tag is discarded when there is neither a value nor rendered
						// children, so empty requested columns produce no element at all.
						element = new mP();
					}				}				if (!nC.us(node.j) && element.g() > 0) {
					element.GV("</" + node.j + ">\r\n");
				}				xml.GV(element);
			}			string result = xml.ToString();
			return result;
		}
		/// <summary>
		/// Follows path one "_" segment at a time through nodes and, in parallel, through
		/// replacement. At the last segment, the matching node is passed to nodes.j and each
		/// replacement row is inserted at its position in order. For "Ship_Address", "Ship" must
		/// match in both trees, and "Address" is then replaced among Ship's children.
		/// </summary>
		private void ReplaceAggregate(RC<dFg> nodes, RC<dFg> replacement, string path) {
			bool found = false;
			RC<dFg> children = null;
			RC<dFg> replacementChildren = null;
			string head = path;
			if (path.IndexOf("_") > 0) {
				head = mO.i(path, 0, path.IndexOf("_"));
				path = mO.i(path, path.IndexOf("_") + 1, path.Length);
			} else {
				head = path;
				path = "";
			}			for (int index = 0; index < nodes.m(); index++) {
				dFg node = nodes.n(index);
				if (head.Equals(node.j)) {
					if (path.Equals("")) {
						nodes.j(index);
						for (int row = 0; row < replacement.m(); row++) {
							nodes.j(index++, replacement.n(row));
						}					} else {
						children = node.a;
					}					found = true;
					break;
				}			}			if (!path.Equals("") && found) {
				found = false;
				// When several replacement nodes share the head name, the last one's children are
				// used.
				for (int row = 0; row < replacement.m(); row++) {
					dFg candidate = replacement.n(row);
					if (head.Equals(candidate.j)) {
						replacementChildren = candidate.a;
					}				}			}			if (children != null && replacementChildren != null) {
				found = true;
				this.ReplaceAggregate(children, replacementChildren, path);
			}			if (!found) {
				// Reached when a segment has no match in nodes, or no counterpart in replacement.
				throw new nm("Unable to recognize Aggregate column. Please verify that the scheme fits the QuickBooks Online model.");
			}		}
		/// <summary>
		/// Sends message to the "logfile" setting through k.
		/// </summary>
		public void h(string message) {
			this.k(bbt, message, bbt.Mc("logfile"));
		}
		/// <summary>
		/// Does nothing unless nC.us passes the "logfile" value. Otherwise data is written first,
		/// then message, both with 2 as the first argument to Pz.L(...).h.
		/// </summary>
		public void u(string message, string data) {
			if (!nC.us(bbt.Mc("logfile"))) {
				k(bbt, data, bbt.Mc("logfile"));
				Pz.L(bbt.Mc("logfile")).h(2, message);
			}		}
		/// <summary>
		/// connection is not read; only logFile decides whether anything is written.
		/// </summary>
		public void k(EQ connection, string message, string logFile) {
			if (!nC.us(logFile)) {
				Pz.L(logFile).h(2, message);
			}		}
		/// <summary>
		/// Returns -1 unless a subclass overrides it.
		/// </summary>
		protected internal virtual int Gl() {
			int result = -1;
			return result;		}
		/// <summary>
		/// Null until o(bool) runs.
		/// </summary>
		protected internal dFE E = null;
		protected internal did x = new did();
		/// <summary>
		/// Collection names checked by j. Nodes flagged from it are the ones MergeNodes treats as
		/// repeatable entries.
		/// </summary>
		protected internal static string g = "Address,AppliedTo,CustomField,Email,Line,LinkedTxn,Offering,Phone,TaxLine,WebSite";
		/// <summary>
		/// Static descriptor markup: each &lt;input&gt; element names a setting with its
		/// description and, for some, a default or a list of allowed values.
		/// </summary>
		public static string p = "<ns prefix=qb name=http://www.opsvendor.example/ns?QuickBooksOps/v1/>";
		public static string W = "<input name='user' desc='The user name to authenticate with. Either user/password or token/secret_key must be specified.' source='twitter_user'/><input name='password' style='password' desc='The password to authenticate with. Either user/password or token/secret_key must be specified.' source='twitter_password' /><input name='token' desc='The XAuth Token. Get from Auth Ops. Either user/password or token/secret_key must be specified.'  source='twitter_token'/><input name='secret_key' desc='The XAuth Secret Key. Get from Auth Ops. Either user/password or token/secret_key must be specified.'  source='twitter_secretkey'/><input name='oauth_client_id' desc='The consumer key for your twitter app.'/><input name='oauth_client_secret' desc='The consumer secret key for your twitter app.'/>";
		public static string B = "<input name='realmid' desc='The RealmId of the company file being used.' required='true' /><input name='usesandbox' desc='A boolean indicating if you are using a sandbox account or not.' default='false' /><input name='objectid#' desc='The Id of the object being used. This may be an array of objectid's if used with a SELECT statement.' />";
		public static string c = "<input name='recordtofile' desc='A file to record all http traffic to.' /><input name=sslmode              desc='The SSL mode to use while connecting to your server.' default='NONE' values='NONE,IMPLICIT,EXPLICIT,AUTO' /><input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thunbprint or the SHA1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The connector will log the exchange/transferred data to this file.'/><input name='verbosity'      desc='An integer describing the level of logging detail to use.'/><input name='collectionidname'     desc='The primary key name to use when outputting a nested collection.'/>";
		public static string bbu = "<input name='cdcasof' desc='A datetime to retrieve only elements that have been created or updated via the Data Service since the specified time. This date does not apply to elements created or updated via QuickBooks Desktop since the time.'/><input name='includecolumns' desc='A comma separated list of the columns that should be included in the response. These fields are case sensitive, although _s may be used in place of /s.'/><input name='chunksize' desc='The maximum number of results per page.' default='500'/><input name='objecttype' desc='The type of object being requested.' values='IPPEntity, IPPTransaction, IPPLineItem'/>";
	}
}
