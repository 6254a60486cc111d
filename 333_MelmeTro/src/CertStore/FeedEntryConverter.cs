/*
 * Turns one feed item, held as prefixed name/value lists in the source ItemElement, into markup:
 * an RSS item, or an Atom entry when isRss is set. BuildXml runs WriteBody and then, unless
 * sourceIsAtom is set, wraps the body in an item or entry element that carries the namespace
 * declarations gathered during the body pass. For Atom output, MapRssToAtom first fills atomValues
 * from atom- and rss-prefixed values, and the WriteAtomElement family renders them. Values under
 * any other prefix become extension elements and also rows of an HTML table, which can serve as
 * description, as content, or as hash input for a generated id. The public flags must be set
 * before BuildXml, and the *Written flags set during writing decide which fallback elements are
 * added at the end.
 */
using System;

namespace CertStore
{
	internal sealed class FeedEntryConverter
	{
		/// <summary>
		/// Atom view of the item built by MapRssToAtom. Keys keep the "atom:" prefix, attribute
		/// values use "@" suffixes such as "atom:link@href", and the lists for one element's
		/// attributes are aligned by index.
		/// </summary>
		private ItemElement atomValues = null;
		private ItemElement source = null;
		/// <summary>
		/// Opened here and extended by AppendDescriptionRow with one row per extension value.
		/// WriteBody closes it with "&lt;/table&gt;" before writing it, and its final text is also
		/// what gets hashed for generated ids.
		/// </summary>
		private string descriptionTable = "<table><tr><th>Name</th><th>Value</th></tr>";
		/// <summary>
		/// May be null. A prefix whose declaration equals the entry stored here is not declared
		/// again on the wrapper element.
		/// </summary>
		private StringMap knownNamespaces = null;
		/// <summary>
		/// These are set while writing, to record which core elements came from the data. WriteBody
		/// adds a generated description, id, updated or content only when the matching flag is
		/// still false.
		/// </summary>
		public bool contentWritten = false;
		public bool idWritten = false;
		public bool titleWritten = false;
		public bool updatedWritten = false;
		/// <summary>
		/// These two switch off the fallback description table and the generated id or guid; both
		/// default to on.
		/// </summary>
		public bool addDescriptionTable = true;
		public bool generateIds = true;
		/// <summary>
		/// Keyed by prefix, so a prefix used by several extension names produces one declaration on
		/// the wrapper element.
		/// </summary>
		private StringMap namespaceDeclarations = new StringMap();
		/// <summary>
		/// When true, the output is an Atom entry built through atomValues. When false, it is an
		/// RSS item written straight from the rss-prefixed values.
		/// </summary>
		public bool isRss = false;
		/// <summary>
		/// When set, WriteRssElement handles channel-level names, rss description maps to subtitle
		/// instead of content, and BuildXml writes no wrapper element.
		/// </summary>
		public bool sourceIsAtom = false;
		private ND namespaceResolver = new ND();
		private TextBuffer output = new TextBuffer();
		/// <summary>
		/// When set, extension values are wrapped in content/m:properties, every extension prefix
		/// resolves against AtomFeedWriter.DataServicesNamespace, and the xhtml content fallback is
		/// suppressed.
		/// </summary>
		public bool includeProperties = false;
		/// <summary>
		/// Has an effect only together with includeProperties, where it adds the m and default Atom
		/// namespace declarations to the wrapper.
		/// </summary>
		public bool includeNamespaces = false;
		internal FeedEntryConverter(StringMap knownNamespaces, bool sourceIsAtom, ItemElement source)
		{
			this.knownNamespaces = knownNamespaces;
			this.sourceIsAtom = sourceIsAtom;
			this.source = source;
			this.atomValues = new ItemElement();
		}
		/// <summary>
		/// Rebuilds atomValues. Every atom-prefixed name is copied first, and then each rss value
		/// fills its Atom counterpart only while that Atom key is still null, so data already in
		/// Atom form wins. For example, when both rss:title and atom:title exist, atom:title is
		/// kept. An exception while mapping one rss name is swallowed, and the loop moves on to the
		/// next name.
		/// </summary>
		private void MapRssToAtom()
		{
			ItemList names = this.source.GJ("atom:*", false);
			this.atomValues = new ItemElement();
			int index = 0;
			while (index < names.GI())
			{
				string name = (string)names.Gk(index);
				this.atomValues.GD(name, this.source.GW(name, false));
				index++;
			}
			names = this.source.GJ("rss:*", false);
			index = 0;
			while (index < names.GI())
			{
				try
				{
					string name = (string)names.Gk(index);
					ItemList values = this.source.GW(name, false);
					// Removes the "rss:" prefix, so "rss:pubdate" is compared as "pubdate"; the
					// comparisons below use lower-case names.
					string element = StringUtil.GF(name, "rss:".Length);
					if (element.Equals("title"))
					{
						if (this.atomValues.GW("atom:title", false) == null)
						{
							this.atomValues.GD("atom:title", values);
						}
					}
					else if (element.Equals("description"))
					{
						// Description becomes the entry content, or the subtitle when sourceIsAtom
						// is set. WriteAtomElement tests the same flag to decide which of the two
						// it renders.
						if (!this.sourceIsAtom)
						{
							if (this.atomValues.GW("atom:content", false) == null)
							{
								this.atomValues.GD("atom:content", values);
							}
						}
						else
						{
							if (this.atomValues.GW("atom:subtitle", false) == null)
							{
								this.atomValues.GD("atom:subtitle", values);
							}
						}
					}
					else if (element.Equals("guid"))
					{
						if (this.atomValues.GW("atom:id", false) == null)
						{
							this.atomValues.GD("atom:id", values);
						}
					}
					else if (element.Equals("pubdate"))
					{
						if (this.atomValues.GW("atom:updated", false) == null)
						{
							this.atomValues.GD("atom:updated", values);
						}
					}
					else if (element.Equals("link"))
					{
						// Links are mapped only when no Atom link exists yet. Each rss link
						// becomes an alternate link, and a null length is added so that the length
						// list stays index-aligned with href and rel.
						if (this.atomValues.GW("atom:link@href", false) == null)
						{
							int position = 0;
							while (position < values.GI())
							{
								string href = (string)values.Gk(position);
								this.atomValues.GH("atom:link@href", href);
								this.atomValues.GH("atom:link@rel", "alternate");
								this.atomValues.GH("atom:link@length", null);
								position++;
							}
							// Enclosures are appended after the alternate links. With two rss
							// links and one enclosure, the enclosure sits at index 2 of every link
							// list.
							values = this.source.GW("rss:enclosure@url", false);
							if (values != null)
							{
								position = 0;
								while (position < values.GI())
								{
									string href = (string)values.Gk(position);
									this.atomValues.GH("atom:link@href", href);
									this.atomValues.GH("atom:link@rel", "enclosure");
									string length = this.source.GM("rss:enclosure@length", position);
									// The length is stored under "atom:link@length", aligned by
									// index with the href and rel values, so WriteLinks picks it up.
									this.atomValues.GH("atom:link@length", length);
									position++;
								}
							}
						}
					}
				}
				catch (System.Exception)
				{
				}
				index++;
			}
		}
		/// <summary>
		/// Adds one row per value of the given source name: the name goes in the first cell, and
		/// the value, passed through XmlUtil.r, goes in the second.
		/// </summary>
		private void AppendDescriptionRow(string name)
		{
			ItemList values = this.source.GW(name, false);
			int index = 0;
			while (index < values.GI())
			{
				string value = (string)values.Gk(index);
				this.descriptionTable = string.Concat(new string[]
				{
					this.descriptionTable,
					"<tr><td>",
					name,
					"</td><td>",
					XmlUtil.r(value),
					"</td></tr>"
				});
				index++;
			}
		}
		/// <summary>
		/// Emits one element per category value, pairing it by index with the term, scheme and
		/// label lists. For values [a, b] with terms [t], a gets term="t" and b gets
		/// term="undefined"; a missing scheme or label simply leaves that attribute out.
		/// </summary>
		private void WriteCategories(string name)
		{
			string key = "atom:" + name;
			ItemList values = this.atomValues.GW(key, false);
			ItemList terms = this.atomValues.GW(key + "@term", false);
			ItemList schemes = this.atomValues.GW(key + "@scheme", false);
			ItemList labels = this.atomValues.GW(key + "@label", false);
			int index = 0;
			while (index < values.GI())
			{
				string term = "undefined";
				string value = XmlUtil.r((string)values.Gk(index));
				if (terms != null && terms.GI() > index && terms.Gk(index) != null)
				{
					term = (string)terms.Gk(index);
				}
				this.output.GB(string.Concat(new string[]
				{
					"<",
					name,
					" term=\"",
					XmlUtil.r(term),
					"\" "
				}));
				if (schemes != null && schemes.GI() > index && schemes.Gk(index) != null)
				{
					this.output.GB(" scheme=\"" + XmlUtil.r((string)schemes.Gk(index)) + "\" ");
				}
				if (labels != null && labels.GI() > index && labels.Gk(index) != null)
				{
					this.output.GB(" label=\"" + XmlUtil.r((string)labels.Gk(index)) + "\" ");
				}
				this.output.GB(">");
				this.output.GB(value);
				this.output.GB("</" + name + ">");
				index++;
			}
		}
		/// <summary>
		/// Dispatches one atomValues key, with its prefix already removed, to its writer. A group
		/// is rendered in full through its leading key (author_name, contributor_name, link@href),
		/// so keys such as link@rel or author_uri produce no output of their own. Content, subtitle
		/// and id render only in the sourceIsAtom state tested for each.
		/// </summary>
		private void WriteAtomElement(string name)
		{
			ItemList values = this.atomValues.GW("atom:" + name, false);
			if (values == null)
			{
				return;
			}
			// Only the first value is used, for id and for updated.
			string value = (string)values.Gk(0);
			if (name.Equals("content") && !this.sourceIsAtom)
			{
				this.WriteTextConstruct("content");
				this.contentWritten = true;
				return;
			}
			if (name.Equals("subtitle") && this.sourceIsAtom)
			{
				this.WriteTextConstruct("subtitle");
				// A subtitle also counts as written content, which stops WriteBody from adding its
				// generated xhtml content.
				this.contentWritten = true;
				return;
			}
			if (name.Equals("id") && !this.sourceIsAtom)
			{
				if (!value.StartsWith("http://"))
				{
					value = "http://www.feedhost.example/" + value;
				}
				this.WriteEscaped("id", value, null, null);
				this.idWritten = true;
				return;
			}
			if (name.Equals("author_name"))
			{
				this.WritePersons("author");
				return;
			}
			if (name.Equals("title"))
			{
				this.WriteTextConstruct("title");
				this.titleWritten = true;
				return;
			}
			if (name.Equals("category"))
			{
				this.WriteCategories("category");
				return;
			}
			if (name.Equals("contributor_name"))
			{
				this.WritePersons("contributor");
				return;
			}
			if (name.Equals("link@href"))
			{
				this.WriteLinks("link");
				return;
			}
			if (name.Equals("updated"))
			{
				this.WriteEscaped("updated", value, null, null);
				this.updatedWritten = true;
			}
		}
		/// <summary>
		/// Writes one empty link element per href, taking rel, type, hreflang, title and length
		/// from the same index. An attribute is left out when its list is missing, shorter than the
		/// href list, or holds null at that index, which is why MapRssToAtom pads length with null.
		/// </summary>
		private void WriteLinks(string name)
		{
			string key = "atom:" + name;
			ItemList hrefs = this.atomValues.GW(key + "@href", false);
			ItemList rels = this.atomValues.GW(key + "@rel", false);
			ItemList types = this.atomValues.GW(key + "@type", false);
			ItemList languages = this.atomValues.GW(key + "@hreflang", false);
			ItemList titles = this.atomValues.GW(key + "@title", false);
			ItemList lengths = this.atomValues.GW(key + "@length", false);
			int index = 0;
			while (index < hrefs.GI())
			{
				this.output.GB(string.Concat(new string[]
				{
					"<",
					name,
					" href=\"",
					XmlUtil.r((string)hrefs.Gk(index)),
					"\" "
				}));
				if (rels != null && rels.GI() > index && rels.Gk(index) != null)
				{
					this.output.GB(" rel=\"" + XmlUtil.r((string)rels.Gk(index)) + "\" ");
				}
				if (types != null && types.GI() > index && types.Gk(index) != null)
				{
					this.output.GB(" type=\"" + XmlUtil.r((string)types.Gk(index)) + "\" ");
				}
				if (languages != null && languages.GI() > index && languages.Gk(index) != null)
				{
					this.output.GB(" hreflang=\"" + XmlUtil.r((string)languages.Gk(index)) + "\" ");
				}
				if (titles != null && titles.GI() > index && titles.Gk(index) != null)
				{
					this.output.GB(" title=\"" + XmlUtil.r((string)titles.Gk(index)) + "\" ");
				}
				if (lengths != null && lengths.GI() > index && lengths.Gk(index) != null)
				{
					this.output.GB(" length=\"" + XmlUtil.r((string)lengths.Gk(index)) + "\" ");
				}
				this.output.GB("/>");
				index++;
			}
		}
		/// <summary>
		/// Builds one person element per name. For example, "author" reads atom:author_name,
		/// atom:author_uri and atom:author_email, and adds a uri or email child only where that
		/// list has a non-null entry at the same index.
		/// </summary>
		private void WritePersons(string name)
		{
			string key = "atom:" + name;
			ItemList names = this.atomValues.GW(key + "_name", false);
			ItemList uris = this.atomValues.GW(key + "_uri", false);
			ItemList emails = this.atomValues.GW(key + "_email", false);
			int index = 0;
			while (index < names.GI())
			{
				this.output.GB("<" + name + ">");
				this.output.GB("<name>" + XmlUtil.r((string)names.Gk(index)) + "</name>");
				if (uris != null && uris.GI() > index && uris.Gk(index) != null)
				{
					this.output.GB("<uri>" + XmlUtil.r((string)uris.Gk(index)) + "</uri>");
				}
				if (emails != null && emails.GI() > index && emails.Gk(index) != null)
				{
					this.output.GB("<email>" + XmlUtil.r((string)emails.Gk(index)) + "</email>");
				}
				this.output.GB("</" + name + ">");
				index++;
			}
		}
		/// <summary>
		/// The type attribute defaults to "html". The value is passed through XmlUtil.r unless the
		/// type is "xhtml", in which case it is written as it stands.
		/// </summary>
		private void WriteTextConstruct(string name)
		{
			string key = "atom:" + name;
			string value = this.atomValues.GB(key, false);
			string type = this.atomValues.GB(key + "@type", false);
			if (type == null)
			{
				type = "html";
			}
			if (!type.Equals("xhtml"))
			{
				value = XmlUtil.r(value);
			}
			this.output.GB(string.Concat(new string[]
			{
				"<",
				name,
				" type=\"",
				XmlUtil.r(type),
				"\">"
			}));
			this.output.GB(value);
			this.output.GB("</" + name + ">");
		}
		/// <summary>
		/// Writes the body in this order: the mapped Atom elements (Atom output only), then every
		/// source name in sorted order, then the fallback elements, which depend on the flags and
		/// hasCustomValues set by the earlier steps.
		/// </summary>
		private void WriteBody()
		{
			ItemList names = this.source.GJ(null, false);
			if (this.isRss)
			{
				this.MapRssToAtom();
				ItemList atomNames = this.atomValues.GJ(null, false);
				int index = 0;
				while (index < atomNames.GI())
				{
					// Removes "atom:", so the key "atom:link@href" reaches WriteAtomElement as
					// "link@href".
					string element = ((string)atomNames.Gx(index)).Substring("atom:".Length);
					this.WriteAtomElement(element);
					index++;
				}
			}
			bool hasCustomValues = false;
			if (names != null)
			{
				names.Sort();
				if (this.includeProperties)
				{
					this.output.GB("<content type=\"application/xml\">\n");
					this.output.GB("\t\t<m:properties>\n");
				}
				int index = 0;
				while (index < names.GI())
				{
					string name = (string)names.Gk(index);
					string prefix = null;
					string element = null;
					// A name without a colon is treated as prefix "x", so "color" is handled as
					// x:color.
					int colon = name.IndexOf(':');
					if (colon != -1)
					{
						prefix = StringUtil.s(name, 0, colon);
						element = StringUtil.GF(name, colon + 1);
					}
					else
					{
						prefix = "x";
						element = name;
					}
					if (prefix != null)
					{
						// rss values are written as RSS elements only for RSS output, because for
						// Atom output MapRssToAtom has already consumed them. Atom-prefixed names
						// are never written in this loop.
						if (prefix.Equals("rss"))
						{
							if (!this.isRss)
							{
								this.WriteRssElement(element);
							}
						}
						else if (!prefix.Equals("atom"))
						{
							// Any other prefix marks an extension value: it is declared, added to
							// the description table, and written as prefix:element.
							hasCustomValues = true;
							string declaration;
							if (this.includeProperties)
							{
								// With includeProperties, every extension prefix resolves against
								// the data-services namespace; otherwise it resolves against
								// source.GE(prefix).
								declaration = this.namespaceResolver.M(prefix, AtomFeedWriter.DataServicesNamespace);
							}
							else
							{
								declaration = this.namespaceResolver.M(prefix, this.source.GE(prefix));
							}
							this.AppendDescriptionRow(name);
							// The declaration is skipped only when knownNamespaces maps the same
							// prefix to exactly this declaration string.
							bool known = this.knownNamespaces != null && this.knownNamespaces.GB(prefix) != null && ((string)this.knownNamespaces.GB(prefix)).Equals(declaration);
							if (!known)
							{
								// When no declaration was resolved, the prefix is bound to
								// Namespaces.atc instead.
								if (declaration != null)
								{
									this.namespaceDeclarations.Gr(prefix, declaration);
								}
								else
								{
									this.namespaceDeclarations.Gr(prefix, string.Concat(new string[]
									{
										"xmlns:",
										prefix,
										"=\"",
										Namespaces.atc,
										"\""
									}));
								}
							}
							// Names containing "@" hold attribute values. They still count as
							// extension data and add description rows, but no element is written
							// for them.
							if (name.IndexOf('@') == -1)
							{
								ItemList values = this.source.GW(name, false);
								int position = 0;
								while (position < values.GI())
								{
									string value = (string)values.Gk(position);
									this.WriteEscaped(prefix + ":" + element, value, null, null);
									position++;
								}
							}
						}
					}
					index++;
				}
				if (this.includeProperties)
				{
					this.output.GB("\t\t</m:properties>\n");
					this.output.GB("</content>\n");
				}
			}
			// Requires that nothing wrote content, that extension values exist, and that
			// sourceIsAtom is off; Atom output can also reach this branch. The table is closed
			// here, which is why the xhtml branch below checks EndsWith before closing it again.
			if (!this.contentWritten && !this.sourceIsAtom && hasCustomValues && this.addDescriptionTable)
			{
				this.descriptionTable += "</table>";
				this.WriteElement("description", this.descriptionTable, true, null, null);
			}
			// The guid is the Base64 SHA-1 digest of the table text, so two items with identical
			// extension values get identical guids. isPermaLink="false" marks it as not a
			// permalink.
			if (!this.idWritten && this.generateIds && hasCustomValues && !this.isRss)
			{
				System.Security.Cryptography.HashAlgorithm hash = new System.Security.Cryptography.SHA1CryptoServiceProvider();
				byte[] digest = hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(this.descriptionTable));
				string[] attributeNames = new string[]
				{
					"isPermaLink"
				};
				string[] attributeValues = new string[]
				{
					"false"
				};
				this.WriteEscaped("guid", System.Convert.ToBase64String(digest), attributeNames, attributeValues);
			}
			if (this.isRss)
			{
				// Without extension values, both the hash input and the xhtml content fall back to
				// a fixed notice that includes PF.G.
				if (!hasCustomValues)
				{
					this.descriptionTable = "ATOM Feed generated by <i>" + PF.G + "</i>";
				}
				// The Atom id is the same kind of digest, placed after the fixed base URL.
				if (!this.idWritten && this.generateIds)
				{
					System.Security.Cryptography.HashAlgorithm hash = new System.Security.Cryptography.SHA1CryptoServiceProvider();
					byte[] digest = hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(this.descriptionTable));
					this.WriteEscaped("id", "http://www.feedhost.example/" + System.Convert.ToBase64String(digest), null, null);
				}
				if (!this.updatedWritten)
				{
					string now = XmlUtil.Gs();
					this.WriteEscaped("updated", now, null, null);
				}
				// The xhtml content fallback is skipped when content was already written or when
				// the properties block was used.
				if (!(this.contentWritten || this.includeProperties))
				{
					if (hasCustomValues && !this.descriptionTable.EndsWith("</table>"))
					{
						this.descriptionTable += "</table>";
					}
					this.output.GB("<content type='xhtml'>");
					this.output.GB("<div xmlns=\"http://www.w3.org/1999/xhtml\">" + this.descriptionTable + "</div>");
					this.output.GB("</content>");
				}
			}
		}
		/// <summary>
		/// Writes one rss-prefixed source name, with the prefix removed, as RSS markup. With
		/// sourceIsAtom it handles channel-level names, otherwise item-level names. Names neither
		/// branch claims go to the shared category and image handling, and names not handled there
		/// produce no output. Only the first value is used, except for enclosures, categories and
		/// images, which loop over every value.
		/// </summary>
		private void WriteRssElement(string name)
		{
			ItemList values = this.source.GW("rss:" + name, false);
			string value = (string)values.Gk(0);
			bool handled = true;
			if (this.sourceIsAtom)
			{
				if (name.Equals("title") || name.Equals("link") || name.Equals("generator") || name.Equals("language") || name.Equals("copyright") || name.Equals("ttl"))
				{
					this.WriteEscaped(name, value, null, null);
				}
				else if (name.Equals("description"))
				{
					// When the source has a _cdata_description entry, escape is false, and
					// WriteElement writes the value in a CDATA section.
					bool escape = this.source.GW("_cdata_description", true) == null;
					this.WriteElement("description", value, escape, null, null);
				}
				else if (name.Equals("managingeditor"))
				{
					this.WriteEscaped("managingEditor", value, null, null);
				}
				else if (name.Equals("webmaster"))
				{
					this.WriteEscaped("webMaster", value, null, null);
				}
				else if (name.Equals("pubdate"))
				{
					this.WriteEscaped("pubDate", value, null, null);
				}
				else if (name.Equals("lastbuilddate"))
				{
					this.WriteEscaped("lastBuildDate", value, null, null);
				}
				else if (name.Equals("textinput"))
				{
					this.WriteEscaped("textInput", value, null, null);
				}
				else if (name.Equals("skiphours"))
				{
					this.WriteEscaped("skipHours", value, null, null);
				}
				else if (name.Equals("skipdays"))
				{
					this.WriteEscaped("skipDays", value, null, null);
				}
				else if (name.Equals("docs"))
				{
					// The docs value from the source is replaced by a fixed URL.
					this.WriteEscaped("docs", "http://blogs.law.harvard.edu/tech/rss", null, null);
				}
				else if (name.Equals("cloud@port"))
				{
					string[] attributeNames = new string[]
					{
						"domain",
						"port",
						"path",
						"registerProcedure",
						"protocol"
					};
					string[] attributeValues = new string[]
					{
						this.source.GB("rss:cloud@domain", false),
						this.source.GB("rss:cloud@port", false),
						this.source.GB("rss:cloud@path", false),
						this.source.GB("rss:cloud@registerprocedure", false),
						this.source.GB("rss:cloud@protocol", false)
					};
					this.WriteEscaped("cloud", "", attributeNames, attributeValues);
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
					this.WriteEscaped(name, value, null, null);
				}
				else if (name.Equals("title"))
				{
					this.WriteEscaped(name, value, null, null);
					this.titleWritten = true;
				}
				else if (name.Equals("description"))
				{
					bool escape = this.source.GW("_cdata_description", true) == null;
					this.WriteElement("description", value, escape, null, null);
					this.contentWritten = true;
				}
				else if (name.Equals("source"))
				{
					string[] attributeNames = new string[]
					{
						"url"
					};
					string[] attributeValues = new string[]
					{
						this.source.GB("rss:source@url", false)
					};
					// The source element is written only when a url attribute exists.
					if (attributeValues[0] != null)
					{
						this.WriteEscaped(name, value, attributeNames, attributeValues);
					}
				}
				else if (name.Equals("enclosure@url"))
				{
					// values is the rss:enclosure@url list, the same as urls. One empty enclosure
					// element is written per url, with length and type paired by index and set to
					// null when their list is shorter.
					string[] attributeNames = new string[]
					{
						"length",
						"type",
						"url"
					};
					string[] attributeValues = new string[3];
					ItemList lengths = this.source.GW("rss:enclosure@length", false);
					ItemList types = this.source.GW("rss:enclosure@type", false);
					ItemList urls = this.source.GW("rss:enclosure@url", false);
					int index = 0;
					while (index < values.GI())
					{
						attributeValues[0] = ((lengths != null && lengths.GI() > index) ? ((string)lengths.Gk(index)) : null);
						attributeValues[1] = ((types != null && types.GI() > index) ? ((string)types.Gk(index)) : null);
						attributeValues[2] = ((urls != null && urls.GI() > index) ? ((string)urls.Gk(index)) : null);
						this.WriteEscaped("enclosure", "", attributeNames, attributeValues);
						index++;
					}
				}
				else if (name.Equals("guid"))
				{
					string[] attributeNames = new string[]
					{
						"isPermaLink"
					};
					string[] attributeValues = new string[]
					{
						this.source.GB("rss:guid@ispermalink", false)
					};
					// isPermaLink defaults to "false", and a written guid counts as the item id.
					if (attributeValues[0] == null)
					{
						attributeValues[0] = "false";
					}
					this.WriteEscaped(name, value, attributeNames, attributeValues);
					this.idWritten = true;
				}
				else if (name.Equals("pubdate"))
				{
					this.WriteEscaped("pubDate", value, null, null);
				}
				else
				{
					handled = false;
				}
			}
			// Category and image are reached from both branches, because neither branch claims
			// them.
			if (!handled)
			{
				if (name.Equals("category"))
				{
					string[] attributeNames = new string[]
					{
						"domain"
					};
					string[] attributeValues = new string[]
					{
						null
					};
					ItemList domains = this.source.GW("rss:category@domain", false);
					int index = 0;
					while (index < values.GI())
					{
						string category = (string)values.Gk(index);
						attributeValues[0] = ((domains != null && domains.GI() > index) ? ((string)domains.Gk(index)) : null);
						this.WriteEscaped("category", category, attributeNames, attributeValues);
						index++;
					}
				}
				else if (name.StartsWith("image@url"))
				{
					// Each image is rebuilt from the lists at the same index; title, link, width,
					// height and description are each omitted when missing.
					ItemList titles = this.source.GW("rss:image_title", false);
					ItemList links = this.source.GW("rss:image_link", false);
					ItemList widths = this.source.GW("rss:image_width", false);
					ItemList heights = this.source.GW("rss:image_height", false);
					ItemList descriptions = this.source.GW("rss:image_description", false);
					int index = 0;
					while (index < values.GI())
					{
						string url = (string)values.Gk(index);
						string title = (titles != null && titles.GI() > index) ? ((string)titles.Gk(index)) : null;
						string link = (links != null && links.GI() > index) ? ((string)links.Gk(index)) : null;
						string width = (widths != null && widths.GI() > index) ? ((string)widths.Gk(index)) : null;
						string height = (heights != null && heights.GI() > index) ? ((string)heights.Gk(index)) : null;
						string description = (descriptions != null && descriptions.GI() > index) ? ((string)descriptions.Gk(index)) : null;
						this.output.GB("<image>");
						this.WriteEscaped("url", url, null, null);
						if (title != null)
						{
							this.WriteEscaped("title", title, null, null);
						}
						if (link != null)
						{
							this.WriteEscaped("link", link, null, null);
						}
						if (width != null)
						{
							this.WriteEscaped("width", width, null, null);
						}
						if (height != null)
						{
							this.WriteEscaped("height", height, null, null);
						}
						if (description != null)
						{
							this.WriteEscaped("description", description, null, null);
						}
						this.output.GB("</image>");
						index++;
					}
				}
			}
		}
		/// <summary>
		/// Builds the whole element as one string before passing it to output.GB. Attributes are
		/// added in array order, and only where XmlUtil.GE accepts the value, so attributeValues
		/// must be at least as long as attributeNames. An empty value gives a self-closing element.
		/// Otherwise the value goes in as it stands, after XmlUtil.r when escape is set, or inside
		/// CDATA when it is not.
		/// </summary>
		private void WriteElement(string name, string value, bool escape, string[] attributeNames, string[] attributeValues)
		{
			if (escape)
			{
				value = XmlUtil.r(value);
			}
			string markup = "<" + name;
			if (attributeNames != null)
			{
				int index = 0;
				while (index < attributeNames.Length)
				{
					if (XmlUtil.GE(attributeValues[index]))
					{
						markup = string.Concat(new string[]
						{
							markup,
							" ",
							attributeNames[index],
							"=\"",
							XmlUtil.r(attributeValues[index]),
							"\""
						});
					}
					index++;
				}
			}
			if (value.Equals(""))
			{
				markup += "/>";
			}
			else
			{
				markup += ">";
				if (escape)
				{
					markup += value;
				}
				else
				{
					// CDATA output is not escaped, so a value containing "]]>" is split across
					// two sections instead of ending the section early.
					markup = markup + "<![CDATA[\n" + value.Replace("]]>", "]]]]><![CDATA[>") + "\n]]>\n";
				}
				markup = markup + "</" + name + ">\n";
			}
			this.output.GB(markup);
		}
		private void WriteEscaped(string name, string value, string[] attributeNames, string[] attributeValues)
		{
			this.WriteElement(name, value, true, attributeNames, attributeValues);
		}
		/// <summary>
		/// WriteBody must run before the start tag is assembled, because the namespace declarations
		/// that go on the start tag are collected during the body pass.
		/// </summary>
		public string BuildXml()
		{
			this.output = new TextBuffer();
			TextBuffer result = new TextBuffer();
			this.WriteBody();
			if (!this.sourceIsAtom)
			{
				if (this.isRss)
				{
					result.GB("<entry");
				}
				else
				{
					result.GB("<item");
				}
				for (MappingEnumerator keys = this.namespaceDeclarations.Ht(); keys.Gv(); )
				{
					string declaration = (string)this.namespaceDeclarations.GB((string)keys.GI());
					result.GB(" " + declaration);
				}
				if (this.includeProperties && this.includeNamespaces)
				{
					result.GB(" xmlns:m=\"" + AtomFeedWriter.MetadataNamespace + "\"");
					result.GB(" xmlns=\"" + AtomFeedWriter.AtomNamespace + "\"");
				}
				result.GB(">\n");
			}
			result.GB(this.output);
			if (!this.sourceIsAtom)
			{
				if (this.isRss)
				{
					result.GB("</entry>");
				}
				else
				{
					result.GB("</item>");
				}
			}
			string xml = result.HG();
			return xml;
		}
		/// <summary>
		/// Binds prefix x to the same namespace WriteBody falls back to when a prefix has no
		/// resolved declaration.
		/// </summary>
		public static string XmlnsXDeclaration = string.Concat("xmlns:x=\"", Namespaces.atc, "\"");
	}
}
