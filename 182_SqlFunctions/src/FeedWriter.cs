/*
 * Builds the XML text of one feed entry or channel fragment from a DataItem whose attribute names
 * carry a prefix such as rss:, atom: or a custom one. Render resets the output buffer and runs
 * BuildBody. Unless isEmbedded is set, it then wraps the body in an <entry> tag (isRss set) or an
 * <item> tag carrying the namespace declarations that BuildBody collected. With isRss set,
 * MapRssToAtom first folds rss: values into atomItem and WriteAtomElement emits them; otherwise
 * rss: values go straight through WriteRssElement. Custom-prefixed values become their own
 * elements and also rows of an HTML table, which later supplies a fallback description or content
 * and the text hashed into a fallback guid or id. The *Written flags, set as elements are emitted,
 * decide which of those fallbacks BuildBody adds at the end.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace SqlFunctions
{
	/// <summary>
	/// A synthesizer object that aids in producing RSS and ATOM feeds from
	/// a source of loosely defined metadata 
	/// </summary>
	internal sealed class FeedWriter
	{
		/// <summary>
		/// Atom-keyed attributes built by MapRssToAtom, which replaces this object on each call;
		/// the Atom writers read only from here.
		/// </summary>
		private DataItem atomItem = null;
		private DataItem source = null;
		/// <summary>
		/// Rows are added by AppendTableRow, and "&lt;/table&gt;" is appended only when the table
		/// is emitted; the text at the moment of hashing decides the fallback guid or id.
		/// </summary>
		private string descriptionTable = "<table><tr><th>Name</th><th>Value</th></tr>";
		/// <summary>
		/// Declarations already in scope from an enclosing element, possibly null; a prefix is
		/// recorded in namespaces only when this table lacks it or holds a different declaration.
		/// </summary>
		private NameTable parentNamespaces = null;
		/// <summary>
		/// Set once a description, content or subtitle is written, which stops BuildBody adding the
		/// table as a fallback.
		/// </summary>
		public bool contentWritten = false;
		/// <summary>
		/// Set when an id or guid is written, which stops BuildBody adding a hashed one.
		/// </summary>
		public bool idWritten = false;
		public bool titleWritten = false;
		/// <summary>
		/// Set when updated is written, which stops BuildBody adding a timestamp.
		/// </summary>
		public bool updatedWritten = false;
		/// <summary>
		/// Clearing this drops the table description for RSS items; includeGuid likewise drops the
		/// hashed guid or id.
		/// </summary>
		public bool includeDescription = true;
		public bool includeGuid = true;
		private NameTable namespaces = new NameTable();
		/// <summary>
		/// When true, the source is mapped to Atom and Render wraps the body in &lt;entry&gt;; when
		/// false, rss: values are written as RSS and the wrapper is &lt;item&gt;.
		/// </summary>
		public bool isRss = false;
		/// <summary>
		/// When true, Render writes no wrapper element, description maps to subtitle,
		/// WriteRssElement takes its channel-level branch and no table description is added.
		/// </summary>
		public bool isEmbedded = false;
		private NamespaceDeclaration namespaceDeclaration = new NamespaceDeclaration();

		/// <summary>
		/// Body text produced by BuildBody; Render swaps in a fresh builder before each build.
		/// </summary>
		private TextBuilder output = new TextBuilder();

		/// <summary>
		/// Wraps custom properties in a content/m:properties block and gives every custom prefix
		/// the data-services namespace URI.
		/// </summary>
		public bool useDataServices = false;
		/// <summary>
		/// Takes effect only together with useDataServices, adding the m and default Atom namespace
		/// declarations to the wrapper tag.
		/// </summary>
		public bool useMetadata = false;


		internal FeedWriter(NameTable parentNamespaces, bool isEmbedded, DataItem source)
		{
			this.parentNamespaces = parentNamespaces;
			this.isEmbedded = isEmbedded;
			this.source = source;
			// Starts empty so the Atom writers have an object before any mapping.
			atomItem = new DataItem();
		}

		/// <summary>
		/// Copies every atom: attribute first, then lets each rss: attribute fill its Atom
		/// counterpart only while that key is still unset, so explicit Atom values win: rss:title
		/// "A" with atom:title "B" leaves atom:title "B".
		/// </summary>
		private void MapRssToAtom()
		{
			ObjectList names = this.source.MatchAttributeNames("atom:*", false);
			atomItem = new DataItem();
			for (int index = 0; index < names.ItemCount(); index++)
			{
				string name = (string)names.ItemAt(index);
				atomItem.AssignAttributeValues(name, this.source.CollectValues(name, false));
			}
			names = this.source.MatchAttributeNames("rss:*", false);
			for (int index = 0; index < names.ItemCount(); index++)
			{
				// A failure on one rss: name is swallowed and skips only that name; names already
				// mapped stay in atomItem.
				try
				{
					string name = (string)names.ItemAt(index);
					ObjectList values = this.source.CollectValues(name, false);
					string localName = StringUtil.JY(name, "rss:".Length);
					if (localName.Equals("title"))
					{
						if (atomItem.CollectValues("atom:title", false) == null)
						{
							atomItem.AssignAttributeValues("atom:title", values);
						}
					}
					else if (localName.Equals("description"))
					{
						// An embedded, channel-level description becomes the subtitle; an entry
						// description becomes the content.
						if (!isEmbedded)
						{
							if (atomItem.CollectValues("atom:content", false) == null)
							{
								atomItem.AssignAttributeValues("atom:content", values);
							}
						}
						else
						{
							if (atomItem.CollectValues("atom:subtitle", false) == null)
							{
								atomItem.AssignAttributeValues("atom:subtitle", values);
							}
						}
					}
					else if (localName.Equals("guid"))
					{
						if (atomItem.CollectValues("atom:id", false) == null)
						{
							atomItem.AssignAttributeValues("atom:id", values);
						}
					}
					else if (localName.Equals("pubdate"))
					{
						if (atomItem.CollectValues("atom:updated", false) == null)
						{
							atomItem.AssignAttributeValues("atom:updated", values);
						}
					}
					else if (localName.Equals("link") || (localName.Equals("enclosure@url") && this.source.CollectValues("rss:link", false) == null))
					{
						// The enclosure links ride along with the RSS link (or, with no RSS link,
						// with the enclosure url) only while no Atom href exists, so they are never
						// added without at least that check passing.
						if (atomItem.CollectValues("atom:link@href", false) == null)
						{
							// The href loop runs only for rss:link itself; enclosure@url skips it.
							// Each href gets a rel and a null length, so the three lists stay
							// index-aligned for WriteLinks.
							for (int valueIndex = 0; localName.Equals("link") && valueIndex < values.ItemCount(); valueIndex++)
							{
								string href = (string)values.ItemAt(valueIndex);
								atomItem.AppendAttribute("atom:link@href", href);
								atomItem.AppendAttribute("atom:link@rel", "alternate");
								atomItem.AppendAttribute("atom:link@length", null);
							}
							// Enclosures are re-read from source, so they are added whichever of
							// the two names opened this branch; after that, atom:link@href is set
							// and a later pass adds nothing again.
							values = this.source.CollectValues("rss:enclosure@url", false);
							if (values != null)
							{
								for (int valueIndex = 0; valueIndex < values.ItemCount(); valueIndex++)
								{
									string href = (string)values.ItemAt(valueIndex);
									atomItem.AppendAttribute("atom:link@href", href);
									atomItem.AppendAttribute("atom:link@rel", "enclosure");
									// Enclosure lengths are appended in step with the hrefs, so
									// each length keeps the index of its link.
									string length = this.source.GetAttributeValueAt("rss:enclosure@length", valueIndex + 1);
									atomItem.AppendAttribute("atom:link@length", length);
								}
							}
						}
					}
				}
				catch (System.Exception)
				{
				}
			}
		}


		/// <summary>
		/// Adds one row per value of name, both cells passed through EscapeXml; a name with three
		/// values adds three rows.
		/// </summary>
		private void AppendTableRow(string name)
		{
			ObjectList values = this.source.CollectValues(name, false);
			for (int index = 0; index < values.ItemCount(); index++)
			{
				string value = (string)values.ItemAt(index);
				this.descriptionTable += "<tr><td>" + EngineHelpers.EscapeXml(name) + "</td><td>" + EngineHelpers.EscapeXml(value) + "</td></tr>";
			}
		}

		/// <summary>
		/// Builds one element per atom:&lt;name&gt; value, pairing term, scheme and label by index.
		/// A missing term becomes "undefined" and a missing scheme or label is left out: with
		/// categories [a, b] and terms [t], a gets term t and b gets "undefined".
		/// </summary>
		private void WriteCategories(string name)
		{
			string key = "atom:" + name;

			ObjectList categories = atomItem.CollectValues(key, false);
			ObjectList terms = atomItem.CollectValues(key + "@term", false);
			ObjectList schemes = atomItem.CollectValues(key + "@scheme", false);
			ObjectList labels = atomItem.CollectValues(key + "@label", false);

			for (int index = 0; index < categories.ItemCount(); index++)
			{
				string term = "undefined";
				string text = EngineHelpers.EscapeXml((string)categories.ItemAt(index));

				if (terms != null && terms.ItemCount() > index && terms.ItemAt(index) != null)
				{
					term = (string)terms.ItemAt(index);
				}
				this.output.JY("<" + name + " term=\"" + EngineHelpers.EscapeXml(term) + "\" ");

				if (schemes != null && schemes.ItemCount() > index && schemes.ItemAt(index) != null)
				{
					this.output.JY(" scheme=\"" + EngineHelpers.EscapeXml((string)schemes.ItemAt(index)) + "\" ");
				}

				if (labels != null && labels.ItemCount() > index && labels.ItemAt(index) != null)
				{
					this.output.JY(" label=\"" + EngineHelpers.EscapeXml((string)labels.ItemAt(index)) + "\" ");
				}
				this.output.JY(">");
				this.output.JY(text);
				this.output.JY("</" + name + ">");
			}
		}



		/// <summary>
		/// Routes one atom: key to its writer, using only the first value for id and updated. Keys
		/// not listed, such as link@rel or author_uri, write nothing here; the writer for the key
		/// that heads their group emits them.
		/// </summary>
		private void WriteAtomElement(string name)
		{
			ObjectList values = atomItem.CollectValues("atom:" + name, false);

			if (values == null)
			{
				return;
			}

			string value = (string)values.ItemAt(0);

			// Content is written only for entries and subtitle only for embedded output; either
			// counts as written content and blocks the table fallback.
			if (name.Equals("content") && !isEmbedded)
			{
				this.WriteTextConstruct("content");
				this.contentWritten = true;
			}
			else if (name.Equals("subtitle") && isEmbedded)
			{
				this.WriteTextConstruct("subtitle");
				this.contentWritten = true;
			}
			else if (name.Equals("id") && !isEmbedded)
			{
				// An id that is not already an http or https URL gets a fixed base URL in front of
				// it.
				if (!value.StartsWith("http://") && !value.StartsWith("https://"))
				{
					value = "http://www.melmetro.com/" + value;
				}

				this.WriteEscapedElement("id", value, null, null);
				this.idWritten = true;
			}
			else if (name.Equals("author_name"))
			{
				this.WritePersons("author");
			}
			else if (name.Equals("title"))
			{
				this.WriteTextConstruct("title");
				this.titleWritten = true;
			}
			else if (name.Equals("category"))
			{
				this.WriteCategories("category");
			}
			else if (name.Equals("contributor_name"))
			{
				this.WritePersons("contributor");
			}
			else if (name.Equals("link@href"))
			{
				this.WriteLinks("link");
			}
			else if (name.Equals("updated"))
			{
				this.WriteEscapedElement("updated", value, null, null);
				this.updatedWritten = true;
			}
		}


		/// <summary>
		/// Builds one self-closing link per href. rel, type, hreflang, title and length are added
		/// only when their list has a non-null value at the same index, which is why MapRssToAtom
		/// appends placeholders in step.
		/// </summary>
		private void WriteLinks(string name)
		{
			string key = "atom:" + name;
			ObjectList hrefs = atomItem.CollectValues(key + "@href", false);
			ObjectList rels = atomItem.CollectValues(key + "@rel", false);
			ObjectList types = atomItem.CollectValues(key + "@type", false);
			ObjectList hreflangs = atomItem.CollectValues(key + "@hreflang", false);
			ObjectList titles = atomItem.CollectValues(key + "@title", false);
			ObjectList lengths = atomItem.CollectValues(key + "@length", false);

			for (int index = 0; index < hrefs.ItemCount(); index++)
			{
				this.output.JY("<" + name + " href=\"" + EngineHelpers.EscapeXml((string)hrefs.ItemAt(index)) + "\" ");

				if (rels != null && rels.ItemCount() > index && rels.ItemAt(index) != null)
				{
					this.output.JY(" rel=\"" + EngineHelpers.EscapeXml((string)rels.ItemAt(index)) + "\" ");
				}

				if (types != null && types.ItemCount() > index && types.ItemAt(index) != null)
				{
					this.output.JY(" type=\"" + EngineHelpers.EscapeXml((string)types.ItemAt(index)) + "\" ");
				}

				if (hreflangs != null && hreflangs.ItemCount() > index && hreflangs.ItemAt(index) != null)
				{
					this.output.JY(" hreflang=\"" + EngineHelpers.EscapeXml((string)hreflangs.ItemAt(index)) + "\" ");
				}

				if (titles != null && titles.ItemCount() > index && titles.ItemAt(index) != null)
				{
					this.output.JY(" title=\"" + EngineHelpers.EscapeXml((string)titles.ItemAt(index)) + "\" ");
				}

				if (lengths != null && lengths.ItemCount() > index && lengths.ItemAt(index) != null)
				{
					this.output.JY(" length=\"" + EngineHelpers.EscapeXml((string)lengths.ItemAt(index)) + "\" ");
				}

				this.output.JY("/>");
			}
		}

		/// <summary>
		/// Builds one element per &lt;name&gt;_name value, with optional uri and email children
		/// taken from the same index; a person with no name value is never written.
		/// </summary>
		private void WritePersons(string name)
		{
			string key = "atom:" + name;
			ObjectList names = atomItem.CollectValues(key + "_name", false);
			ObjectList uris = atomItem.CollectValues(key + "_uri", false);
			ObjectList emails = atomItem.CollectValues(key + "_email", false);

			for (int index = 0; index < names.ItemCount(); index++)
			{
				this.output.JY("<" + name + ">");
				this.output.JY("<name>" + EngineHelpers.EscapeXml((string)names.ItemAt(index)) + "</name>");

				if (uris != null && uris.ItemCount() > index && uris.ItemAt(index) != null)
				{
					this.output.JY("<uri>" + EngineHelpers.EscapeXml((string)uris.ItemAt(index)) + "</uri>");
				}

				if (emails != null && emails.ItemCount() > index && emails.ItemAt(index) != null)
				{
					this.output.JY("<email>" + EngineHelpers.EscapeXml((string)emails.ItemAt(index)) + "</email>");
				}
				this.output.JY("</" + name + ">");
			}
		}


		/// <summary>
		/// The type defaults to html, and any type other than xhtml is escaped, so
		/// "&lt;b&gt;x&lt;/b&gt;" with no type is written escaped under type="html", while xhtml
		/// text goes in as is.
		/// </summary>
		private void WriteTextConstruct(string name)
		{
			string key = "atom:" + name;
			string text = atomItem.GetFirstValue(key, false);
			string type = atomItem.GetFirstValue(key + "@type", false);

			if (type == null)
			{
				type = "html";
			}

			if (!type.Equals("xhtml"))
			{
				text = EngineHelpers.EscapeXml(text);
			}

			this.output.JY("<" + name + " type=\"" + EngineHelpers.EscapeXml(type) + "\">");
			this.output.JY(text);
			this.output.JY("</" + name + ">");
		}


		/// <summary>
		/// Writes the body and fills namespaces. The fallbacks at the end depend on the flags that
		/// the element writers set in the main pass, so they must stay after it.
		/// </summary>
		private void BuildBody()
		{
			// Taken from source before mapping, so the list still holds the original rss: and
			// atom: names.
			ObjectList names = this.source.MatchAttributeNames(null, false);

			if (isRss)
			{
				this.MapRssToAtom();
				ObjectList atomNames = atomItem.MatchAttributeNames(null, false);

				for (int index = 0; index < atomNames.ItemCount(); index++)
				{
					string atomName = ((string)atomNames.GetItem(index)).Substring("atom:".Length);
					this.WriteAtomElement(atomName);
				}
			}
			bool hasCustom = false;
			string prefix = null;
			if (names != null)
			{
                // Sorting fixes the element order and the row order of the table, and so the hash
                // behind a fallback guid or id.
                names.Sort();
				if (this.useDataServices)
				{
					this.output.JY("<content type=\"application/xml\">\n");
					this.output.JY("\t\t<m:properties>\n");
				}
				for (int index = 0; index < names.ItemCount(); index++)
				{
					string name = (string)names.ItemAt(index);
					prefix = null;
					string localName = null;
					// Only the first colon splits the name; a name with no colon is treated as
					// prefix x, so "price" becomes element x:price.
					int colon = name.IndexOf(':');

					if (colon != -1)
					{
						prefix = StringUtil.H(name, 0, colon);
						localName = StringUtil.JY(name, colon + 1);
					}
					else
					{
						prefix = "x";
						localName = name;
					}

					if (prefix == null)
					{
						continue;
					}


					if (prefix.Equals("rss"))
					{
						// In isRss mode, rss: values were already written through the Atom
						// mapping.
						if (!isRss)
						{
							this.WriteRssElement(localName);
						}
					}
					else if (prefix.Equals("atom"))
					{
						// atom: values reach the output only through MapRssToAtom, so outside
						// isRss mode they produce nothing.
						continue;
					}
					else
					{
						hasCustom = true;
						string declaration = "";

						// Data-services mode gives every custom prefix one shared URI; otherwise
						// the URI comes from the source's hash attribute for that prefix.
						if (this.useDataServices)
						{
							declaration = this.namespaceDeclaration.Declare(prefix, "http://schemas.microsoft.com/ado/2007/08/dataservices");
						}
						else
						{
							declaration = this.namespaceDeclaration.Declare(prefix, this.source.GetHashAttribute(prefix));
						}

						// Every custom name gets table rows, including attribute-style names
						// containing @, even though only names without @ become elements.
						this.AppendTableRow(name);

						// The prefix is skipped when the parent already declares it identically; a
						// null declaration falls back to a generic namespace for the prefix.
						if (parentNamespaces == null || parentNamespaces.JY(prefix) == null || !((string)parentNamespaces.JY(prefix)).Equals(declaration))
						{
							if (declaration != null)
							{
								this.namespaces.Ji(prefix, declaration);
							}
							else
							{
								this.namespaces.Ji(prefix, "xmlns:" + prefix + "=\"http://www.melmetro.com/ns?RsbOps/v2/anonymous/\"");
							}
						}

						if (name.IndexOf('@') == -1)
						{
							ObjectList values = this.source.CollectValues(name, false);

							// Each value becomes its own element, so two values of p:tag give two
							// p:tag elements.
							for (int valueIndex = 0; valueIndex < values.ItemCount(); valueIndex++)
							{
								string value = (string)values.ItemAt(valueIndex);
								this.WriteEscapedElement(prefix + ":" + localName, value, null, null);
							}
						}
					}
				}

				if (this.useDataServices)
				{
					this.output.JY("\t\t</m:properties>\n");
					this.output.JY("</content>\n");
				}
			}

			// RSS items with custom values and no written description get the closed table as an
			// escaped description.
			if (!contentWritten && !isEmbedded && !isRss && hasCustom && this.includeDescription)
			{
				this.descriptionTable += "</table>";
				this.WriteElement("description", descriptionTable, true, null, null);
			}

			// Without an explicit guid, RSS items get a SHA-1 of the table text in Base64 (20
			// bytes give 28 characters), marked as not a permalink. When the description step ran,
			// the hashed text includes "</table>"; the same custom values always give the same
			// guid.
			if (!idWritten && includeGuid && hasCustom && !isRss)
			{
				HashAlgorithm hashAlgorithm = new SHA1CryptoServiceProvider();
				byte[] hash = hashAlgorithm.ComputeHash(System.Text.Encoding.UTF8.GetBytes(descriptionTable));
				string[] attributeNames = new string[] { "isPermaLink" };
				string[] attributeValues = new string[] { "false" };
				this.WriteEscapedElement("guid", System.Convert.ToBase64String(hash), attributeNames, attributeValues);
			}

			if (isRss)
			{
				// An Atom entry without custom values uses a fixed generator note as both its
				// content and its hash input.
				if (!hasCustom)
				{
					descriptionTable = "ATOM Feed generated by <i>MelmeTro - http://www.melmetro.com</i>";
				}

				// The hash is taken before the table is closed below and is appended to the same
				// base URL used for bare ids.
				if (!idWritten && includeGuid)
				{
					HashAlgorithm hashAlgorithm = new SHA1CryptoServiceProvider();
					byte[] hash = hashAlgorithm.ComputeHash(System.Text.Encoding.UTF8.GetBytes(descriptionTable));
					this.WriteEscapedElement("id", "http://www.melmetro.com/" + System.Convert.ToBase64String(hash), null, null);
				}

				if (!updatedWritten)
				{
					string timestamp = EngineHelpers.GetTimestamp();
					this.WriteEscapedElement("updated", timestamp, null, null);
				}

				if (!contentWritten && !this.useDataServices)
				{
					// The EndsWith check keeps "</table>" from being added twice; the generator
					// note is not a table and is left as is.
					if (hasCustom && !descriptionTable.EndsWith("</table>"))
					{
						descriptionTable += "</table>";
					}
					// The table goes inside an XHTML div so it can sit unescaped as xhtml content.
					this.output.JY("<content type='xhtml'>");
					this.output.JY("<div xmlns=\"http://www.w3.org/1999/xhtml\">" + descriptionTable + "</div>");
					this.output.JY("</content>");
				}
			}
		}

		/// <summary>
		/// Writes one rss: attribute as RSS, using its first value unless the element repeats.
		/// isEmbedded selects the channel-level names, otherwise the item-level ones. Names neither
		/// branch handles fall through to the shared category and image cases; anything else writes
		/// nothing. Lowercase source names become camel-case element names, such as managingeditor
		/// to managingEditor.
		/// </summary>
		private void WriteRssElement(string name)
		{
			ObjectList values = source.CollectValues("rss:" + name, false);
			string value = (string)values.ItemAt(0);
			bool handled = true;

			if (isEmbedded)
			{
				if (name.Equals("title") || name.Equals("link") || name.Equals("generator") || name.Equals("language") || name.Equals("copyright") || name.Equals("ttl"))
				{
					WriteEscapedElement(name, value, null, null);
				}
				else if (name.Equals("description"))
				{
					// The description goes out as CDATA when the source has a _cdata_description
					// attribute, and escaped otherwise.
					bool escape = (this.source.CollectValues("_cdata_description", true) == null ? true : false);
					this.WriteElement("description", value, escape, null, null);
				}
				else if (name.Equals("managingeditor"))
				{
					WriteEscapedElement("managingEditor", value, null, null);
				}
				else if (name.Equals("webmaster"))
				{
					WriteEscapedElement("webMaster", value, null, null);
				}
				else if (name.Equals("pubdate"))
				{
					WriteEscapedElement("pubDate", value, null, null);
				}
				else if (name.Equals("lastbuilddate"))
				{
					WriteEscapedElement("lastBuildDate", value, null, null);
				}
				else if (name.Equals("textinput"))
				{
					WriteEscapedElement("textInput", value, null, null);
				}
				else if (name.Equals("skiphours"))
				{
					WriteEscapedElement("skipHours", value, null, null);
				}
				else if (name.Equals("skipdays"))
				{
					WriteEscapedElement("skipDays", value, null, null);
				}
				else if (name.Equals("docs"))
				{
					// docs always gets a fixed URL; the source value is ignored.
					WriteEscapedElement("docs", "http://blogs.law.harvard.edu/tech/rss", null, null);
				}
				else if (name.Equals("cloud@port"))
				{
					string[] attributeNames = new string[] { "domain", "port", "path", "registerProcedure", "protocol" };

					string[] attributeValues = new string[5];
					attributeValues[0] = source.GetFirstValue("rss:cloud@domain", false);
					attributeValues[1] = source.GetFirstValue("rss:cloud@port", false);
					attributeValues[2] = source.GetFirstValue("rss:cloud@path", false);
					attributeValues[3] = source.GetFirstValue("rss:cloud@registerprocedure", false);
					attributeValues[4] = source.GetFirstValue("rss:cloud@protocol", false);
					WriteEscapedElement("cloud", "", attributeNames, attributeValues);
				}
				else
				{
					handled = false;
				}
			}
			else
			{
				if (name.Equals("link") || name.Equals("comments") || name.Equals("author"))
				{
					WriteEscapedElement(name, value, null, null);
				}
				else if (name.Equals("title"))
				{
					WriteEscapedElement(name, value, null, null);
					// titleWritten here, and contentWritten and idWritten below, stop BuildBody
					// adding its fallbacks.
					this.titleWritten = true;
				}
				else if (name.Equals("description"))
				{
					bool escape = (this.source.CollectValues("_cdata_description", true) == null ? true : false);
					this.WriteElement("description", value, escape, null, null);
					this.contentWritten = true;
				}
				else if (name.Equals("source"))
				{
					string[] attributeNames = new string[] { "url" };

					string[] attributeValues = new string[1];
					attributeValues[0] = source.GetFirstValue("rss:source@url", false);

					// source is written only when its url attribute is present.
					if (attributeValues[0] != null)
					{
						WriteEscapedElement(name, value, attributeNames, attributeValues);
					}
				}
				else if (name.Equals("enclosure@url"))
				{
					string[] attributeNames = new string[] { "length", "type", "url" };
					string[] attributeValues = new string[3];
					ObjectList lengths = this.source.CollectValues("rss:enclosure@length", false);
					ObjectList types = this.source.CollectValues("rss:enclosure@type", false);
					ObjectList urls = this.source.CollectValues("rss:enclosure@url", false);

					// One enclosure per value, with length, type and url taken from the same
					// index; with urls [u1, u2] and lengths [10], u2 gets no length because
					// WriteElement omits attributes that fail HasValue.
					for (int index = 0; index < values.ItemCount(); index++)
					{
						attributeValues[0] = (lengths != null && lengths.ItemCount() > index ? (string)lengths.ItemAt(index) : null);
						attributeValues[1] = (types != null && types.ItemCount() > index ? (string)types.ItemAt(index) : null);
						attributeValues[2] = (urls != null && urls.ItemCount() > index ? (string)urls.ItemAt(index) : null);
						WriteEscapedElement("enclosure", "", attributeNames, attributeValues);
					}
				}
				else if (name.Equals("guid"))
				{
					string[] attributeNames = new string[] { "isPermaLink" };
					string[] attributeValues = new string[1];
					attributeValues[0] = source.GetFirstValue("rss:guid@ispermalink", false);

					// isPermaLink defaults to "false" when the source gives none.
					if (attributeValues[0] == null)
					{
						attributeValues[0] = "false";
					}
					WriteEscapedElement(name, value, attributeNames, attributeValues);
					this.idWritten = true;
				}
				else if (name.Equals("pubdate"))
				{
					WriteEscapedElement("pubDate", value, null, null);
				}
				else
				{
					handled = false;
				}
			}

			if (!handled)
			{
				if (name.Equals("category"))
				{
					string[] attributeNames = new string[] { "domain" };
					string[] attributeValues = new string[1];
					ObjectList domains = this.source.CollectValues("rss:category@domain", false);

					// One category element per value, each with the domain at the same index when
					// there is one.
					for (int index = 0; index < values.ItemCount(); index++)
					{
						string category = (string)values.ItemAt(index);
						attributeValues[0] = (domains != null && domains.ItemCount() > index ? (string)domains.ItemAt(index) : null);
						this.WriteEscapedElement("category", category, attributeNames, attributeValues);
					}
				}
				else if (name.StartsWith("image@url"))
				{
					string[] attributeNames = new string[] { "url", "title", "link", "width", "height", "description" };
					ObjectList titles = this.source.CollectValues("rss:image_title", false);
					ObjectList links = this.source.CollectValues("rss:image_link", false);
					ObjectList widths = this.source.CollectValues("rss:image_width", false);
					ObjectList heights = this.source.CollectValues("rss:image_height", false);
					ObjectList descriptions = this.source.CollectValues("rss:image_description", false);

					for (int index = 0; index < values.ItemCount(); index++)
					{
						string url = (string)values.ItemAt(index);
						string title = (titles != null && titles.ItemCount() > index ? (string)titles.ItemAt(index) : null);
						string link = (links != null && links.ItemCount() > index ? (string)links.ItemAt(index) : null);
						string width = (widths != null && widths.ItemCount() > index ? (string)widths.ItemAt(index) : null);
						string height = (heights != null && heights.ItemCount() > index ? (string)heights.ItemAt(index) : null);
						string description = (descriptions != null && descriptions.ItemCount() > index ? (string)descriptions.ItemAt(index) : null);
						output.JY("<image>");
						WriteEscapedElement("url", url, null, null);

						if (title != null)
						{
							WriteEscapedElement("title", title, null, null);
						}

						if (link != null)
						{
							WriteEscapedElement("link", link, null, null);
						}

						if (width != null)
						{
							WriteEscapedElement("width", width, null, null);
						}

						if (height != null)
						{
							WriteEscapedElement("height", height, null, null);
						}

						if (description != null)
						{
							WriteEscapedElement("description", description, null, null);
						}
						output.JY("</image>");
					}
				}
			}
		}


		/// <summary>
		/// With escape set, the value is escaped inline; without it, the value goes into a CDATA
		/// section. Attributes whose values fail HasValue are omitted, and an empty value gives a
		/// self-closing tag.
		/// </summary>
		private void WriteElement(string name, string value, bool escape, string[] attributeNames, string[] attributeValues)
		{

			if (escape)
			{
				value = EngineHelpers.EscapeXml(value);
			}

			string element = "<" + name;

			if (attributeNames != null)
			{
				for (int index = 0; index < attributeNames.Length; index++)
				{
					if (EngineHelpers.HasValue(attributeValues[index]))
					{
						element += " " + attributeNames[index] + "=\"" + EngineHelpers.EscapeXml(attributeValues[index]) + "\"";
					}
				}
			}

			if (value.Equals(""))
			{
				element += "/>";
			}
			else
			{
				element += ">";

				if (escape)
				{
					element += value;
				}
				else
				{
					// Each "]]>" is split across two CDATA sections so it cannot end the section
					// early: "a]]>b" is written as "a]]]]><![CDATA[>b", which still reads back as
					// "a]]>b".
					element += "<![CDATA[\n" + value.Replace("]]>", "]]]]><![CDATA[>") + "\n]]>\n";
				}

				element += "</" + name + ">\n";
			}
			this.output.JY(element);
		}

		private void WriteEscapedElement(string name, string value, string[] attributeNames, string[] attributeValues)
		{
			this.WriteElement(name, value, true, attributeNames, attributeValues);
		}

		public string Render()
		{
			// Only output is reset; descriptionTable, namespaces and the written flags keep their
			// values from any earlier call.
			this.output = new TextBuilder();
			TextBuilder result = new TextBuilder();
			// The body must be built before the start tag is assembled, because BuildBody is what
			// fills namespaces.
			BuildBody();

			if (!isEmbedded)
			{
				if (isRss)
				{
					result.JY("<entry");
				}
				else
				{
					result.JY("<item");
				}

				ArrayListEnumerator prefixes = namespaces.JX();

				while (prefixes.HasMore())
				{
					string declaration = (string)this.namespaces.JY((string)prefixes.NextItem());
					result.JY(" " + declaration);
				}

				if (this.useDataServices && this.useMetadata)
				{
					result.JY(" xmlns:m=\"http://schemas.microsoft.com/ado/2007/08/dataservices/metadata\"");
					result.JY(" xmlns=\"http://www.w3.org/2005/Atom\"");
				}
				result.JY(">\n");
			}
			// For embedded output the body is returned with no wrapper.
			result.JY(this.output);
			if (!isEmbedded)
			{
				if (isRss)
				{
					result.JY("</entry>");
				}
				else
				{
					result.JY("</item>");
				}
			}
			string text = result.ToString();
			return text;
		}
	}
}
