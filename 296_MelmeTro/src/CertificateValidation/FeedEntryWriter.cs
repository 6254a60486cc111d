/*
 * Turns one record of named fields into feed XML: an RSS item, an Atom entry when writeRss is set,
 * or unwrapped channel-level elements when isAtomSource is set. ToXmlString calls WriteBody, which
 * walks the record's sorted field names. It sends rss: names to WriteRssElement or, in writeRss
 * mode, first maps them to Atom names through MapRssToAtom and writes those through
 * WriteAtomElement. Other prefixes become namespaced elements and summary-table rows. The summary,
 * the *Written flags and namespaceDeclarations are state that WriteBody builds and reads after its
 * loop, and that ToXmlString reads.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace CertificateValidation
{
    internal sealed class FeedEntryWriter
    {
        /// <summary>
        /// Atom-named fields built from record by MapRssToAtom and read by WriteAtomElement and its
        /// helpers; it is empty until MapRssToAtom runs, which happens only in writeRss mode.
        /// </summary>
        private FieldStore        atomFields  = null;
        private FieldStore        record  = null;
        /// <summary>
        /// HTML table of field names and values. It starts with the header row; AppendSummaryRow
        /// adds one row per value. WriteBody closes it with "&lt;/table&gt;" and uses it as the
        /// default description or content and as the text hashed for generated ids.
        /// </summary>
        private string            summary  = "<table><tr><th>Name</th><th>Value</th></tr>";
        /// <summary>
        /// Prefix-to-URI pairs declared outside this entry; a prefix whose resolved URI equals its
        /// entry here gets no xmlns attribute on the wrapper. May be null, in which case every
        /// namespaced prefix is declared.
        /// </summary>
        private NamespaceMap      knownNamespaces  = null;
        /// <summary>
        /// The four *Written flags are set when the record itself supplied that element, so
        /// WriteBody does not add its generated description, guid/id, updated or content in its
        /// place.
        /// </summary>
        public  bool              contentWritten  = false;
        public  bool              idWritten  = false;
        public  bool              titleWritten  = false;
        public  bool              updatedWritten  = false;
        /// <summary>
        /// Gate the generated summary description (non-writeRss output) and the generated guid or
        /// id; both are consulted only after WriteBody's field loop.
        /// </summary>
        public  bool              includeDescription  = true;
        public  bool              generateIds  = true;
        /// <summary>
        /// One complete xmlns attribute text per prefix, collected while WriteBody writes
        /// namespaced fields and emitted by ToXmlString on the opening tag.
        /// </summary>
        private NamespaceMap      namespaceDeclarations  = new NamespaceMap();
        /// <summary>
        /// When true the output is an Atom &lt;entry&gt; built from mapped atom: fields, and rss:
        /// fields are not written directly; when false it is an RSS &lt;item&gt;.
        /// </summary>
        public  bool              writeRss  = false;
        /// <summary>
        /// When true ToXmlString writes no wrapper element, WriteRssElement uses the channel-level
        /// element names, and RSS descriptions map to Atom subtitle instead of content.
        /// </summary>
        public  bool              isAtomSource  = false;
        private NamespaceResolver resolver = new NamespaceResolver();
        /// <summary>
        /// Body text for the current ToXmlString call; ToXmlString replaces it before WriteBody and
        /// appends it after the opening tag.
        /// </summary>
        private XmlBuffer         output = new XmlBuffer();
        /// <summary>
        /// Wraps the namespaced fields in &lt;content
        /// type="application/xml"&gt;&lt;m:properties&gt; and resolves their prefixes against
        /// XmlNamespaces.H instead of the record's own namespace.
        /// </summary>
        public  bool              writeProperties  = false;
        /// <summary>
        /// Only with writeProperties: adds the xmlns:m and default xmlns attributes to the opening
        /// tag.
        /// </summary>
        public  bool              declareNamespaces  = false;
        
        internal FeedEntryWriter (NamespaceMap knownNamespaces, bool isAtomSource, FieldStore record)
        {
            // knownNamespaces may be null; WriteBody checks for that before using it.
            this.knownNamespaces = knownNamespaces;
            this.isAtomSource = isAtomSource;
            this.record = record;
            this.atomFields = new FieldStore();
        }
        
        /// <summary>
        /// Fills atomFields from record so the Atom writers can read one set of names. Existing
        /// atom:* fields are copied first, and each rss: mapping only fills an Atom name that is
        /// still empty, so values the record already had under Atom names win. Mappings: title to
        /// title, description to content (subtitle for an Atom source), guid to id, pubdate to
        /// updated, and link plus enclosure URLs to link entries.
        /// </summary>
        private void MapRssToAtom ()
        {
            ValueList names;
            // Copying the atom:* fields before the rss:* pass is what lets every "== null" check
            // below keep a value the record already holds.
            names = this.record.Uo("atom:*", false);
            this.atomFields = new FieldStore();
            int i;
            i = 0;
            while(i < names.Ug())
            {
                string name;
                name = ((string)(names.Ul(i)));
                this.atomFields.UB(name, this.record.Ur(name, false));
                i = (i + 1);
            }
            names = this.record.Uo("rss:*", false);
            i = 0;
            while(i < names.Ug())
            {
                // Any exception while mapping one rss: field is caught and ignored, so the loop
                // goes on with the next name and the fields already mapped stay in atomFields.
                try 
                {
                    string name;
                    name = ((string)(names.Ul(i)));
                    ValueList values;
                    values = this.record.Ur(name, false);
                    string field;
                    // field is what CertificateUtils.Us returns for the name and the length of
                    // "rss:", and it is compared against bare names such as "title".
                    field = CertificateUtils.Us(name, "rss:".Length);
                    if(field.Equals("title"))
                    {
                        if((this.atomFields.Ur("atom:title", false) == null))
                        {
                            this.atomFields.UB("atom:title", values);
                        }
                    }
                    else
                    {
                        if(field.Equals("description"))
                        {
                            // An Atom source has no entry content, so its RSS description is
                            // mapped to subtitle instead.
                            if(!(this.isAtomSource))
                            {
                                if((this.atomFields.Ur("atom:content", false) == null))
                                {
                                    this.atomFields.UB("atom:content", values);
                                }
                            }
                            else
                            {
                                if((this.atomFields.Ur("atom:subtitle", false) == null))
                                {
                                    this.atomFields.UB("atom:subtitle", values);
                                }
                            }
                        }
                        else
                        {
                            if(field.Equals("guid"))
                            {
                                if((this.atomFields.Ur("atom:id", false) == null))
                                {
                                    this.atomFields.UB("atom:id", values);
                                }
                            }
                            else
                            {
                                if(field.Equals("pubdate"))
                                {
                                    if((this.atomFields.Ur("atom:updated", false) == null))
                                    {
                                        this.atomFields.UB("atom:updated", values);
                                    }
                                }
                                else
                                {
                                    if(field.Equals("link") || (field.Equals("enclosure@url") && (this.record.Ur("rss:link", false) == null)))
                                    {
                                        // Links are only mapped when no atom link exists.
                                        // Enclosures are added here too (from the enclosure field
                                        // when there is no link field), so they are skipped if an
                                        // atom link was already present.
                                        if((this.atomFields.Ur("atom:link@href", false) == null))
                                        {
                                            int k;
                                            k = 0;
                                            // The href loop runs only when the trigger is the link
                                            // field; when the trigger is enclosure@url (no
                                            // rss:link in the record) only the enclosure loop
                                            // below adds links. Example: link [L] and
                                            // enclosure@url [E1, E2] give href [L, E1, E2], rel
                                            // [alternate, enclosure, enclosure] and length [null,
                                            // len1, len2].
                                            while(field.Equals("link") && (k < values.Ug()))
                                            {
                                                string href;
                                                href = ((string)(values.Ul(k)));
                                                // href, rel and length are appended together so the
                                                // lists stay the same length and line up by index.
                                                this.atomFields.UH("atom:link@href", href);
                                                this.atomFields.UH("atom:link@rel", "alternate");
                                                this.atomFields.UH("atom:link@length", null);
                                                k = (k + 1);
                                            }
                                            // Enclosures are read from record by their full name
                                            // whichever field triggered this branch, so they are
                                            // added once, together with the links.
                                            values = this.record.Ur("rss:enclosure@url", false);
                                            if((values != null))
                                            {
                                                k = 0;
                                                while(k < values.Ug())
                                                {
                                                    string href;
                                                    href = ((string)(values.Ul(k)));
                                                    this.atomFields.UH("atom:link@href", href);
                                                    this.atomFields.UH("atom:link@rel", "enclosure");
                                                    string length;
                                                    length = this.record.Uk("rss:enclosure@length", (k + 1));
                                                    // Each length is appended to "atom:link@length",
                                                    // in line with its href, so WriteLinks reads it.
                                                    this.atomFields.UH("atom:link@length", length);
                                                    k = (k + 1);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (System.Exception )
                {
                }
                i = (i + 1);
            }
        }
        
        /// <summary>
        /// Adds one row per value of the named field, so a field "geo:lat" with values ["1", "2"]
        /// adds two rows that both show "geo:lat". Name and value both pass through StringUtil.R
        /// before going into the HTML.
        /// </summary>
        private void AppendSummaryRow (string name)
        {
            ValueList values;
            values = this.record.Ur(name, false);
            int i;
            i = 0;
            while(i < values.Ug())
            {
                string value;
                value = ((string)(values.Ul(i)));
                this.summary = ((((((this.summary + "<tr><td>") + StringUtil.R(name)) + "</td><td>") + StringUtil.R(value)) + "</td></tr>"));
                i = (i + 1);
            }
        }
        
        /// <summary>
        /// Writes one element per value of atom:&lt;name&gt;, using the value as text. Term, scheme
        /// and label are taken from the lists with the same index; a scheme or label that is
        /// missing or null at that index is left out.
        /// </summary>
        private void WriteCategories (string name)
        {
            string key;
            key = ("atom:" + name);
            ValueList values;
            values = this.atomFields.Ur(key, false);
            ValueList terms;
            terms = this.atomFields.Ur((key + "@term"), false);
            ValueList schemes;
            schemes = this.atomFields.Ur((key + "@scheme"), false);
            ValueList labels;
            labels = this.atomFields.Ur((key + "@label"), false);
            int k;
            k = 0;
            while(k < values.Ug())
            {
                string term;
                // term is always written; when no term exists at this index the attribute reads
                // "undefined".
                term = "undefined";
                string text;
                text = StringUtil.R(((string)(values.Ul(k))));
                if((((terms != null) 
                            && (terms.Ug() > k)) 
                            && (terms.Ul(k) != null)))
                {
                    term = ((string)(terms.Ul(k)));
                }
                this.output.Uf(((("<" + name) 
                                + (" term=\"" 
                                + (StringUtil.R(term) 
                                + "\" ")))));
                if((((schemes != null) 
                            && (schemes.Ug() > k)) 
                            && (schemes.Ul(k) != null)))
                {
                    this.output.Uf(((" scheme=\"" 
                                    + (StringUtil.R(((string)(schemes.Ul(k)))) 
                                    + "\" "))));
                }
                if((((labels != null) 
                            && (labels.Ug() > k)) 
                            && (labels.Ul(k) != null)))
                {
                    this.output.Uf(((" label=\"" 
                                    + (StringUtil.R(((string)(labels.Ul(k)))) 
                                    + "\" "))));
                }
                this.output.Uf(">");
                this.output.Uf(text);
                this.output.Uf((("</" + name) + ">"));
                k = (k + 1);
            }
        }
        
        /// <summary>
        /// Called once per atom: field name, it writes whole Atom constructs for a few trigger
        /// names and nothing for the rest. author_name, contributor_name and link@href write every
        /// author, contributor or link at once, so their companion names (author_uri, link@rel and
        /// so on) write nothing. content for an Atom source and subtitle for a non-Atom source also
        /// match no branch.
        /// </summary>
        private void WriteAtomElement (string name)
        {
            ValueList values;
            values = this.atomFields.Ur(("atom:" + name), false);
            if((values == null))
            {
                return;
            }
            string value;
            // Only the first value is used by the id and updated branches; the other branches read
            // their lists again by key.
            value = ((string)(values.Ul(0)));
            if((name.Equals("content") 
                        && !this.isAtomSource))
            {
                this.WriteTextConstruct("content");
                this.contentWritten = true;
            }
            else
            {
                if((name.Equals("subtitle") 
                            && this.isAtomSource))
                {
                    this.WriteTextConstruct("subtitle");
                    this.contentWritten = true;
                }
                else
                {
                    if((name.Equals("id") 
                                && !this.isAtomSource))
                    {
                        if((value.StartsWith("http://") == false) && (value.StartsWith("https://") == false))
                        {
                            value = ("http://www.melmetro.com/" + value);
                        }
                        this.WriteValue("id", value, null, null);
                        this.idWritten = true;
                    }
                    else
                    {
                        // The author_name list drives WritePersons; a record with author_uri but
                        // no author_name writes no author.
                        if(name.Equals("author_name"))
                        {
                            this.WritePersons("author");
                        }
                        else
                        {
                            if(name.Equals("title"))
                            {
                                this.WriteTextConstruct("title");
                                this.titleWritten = true;
                            }
                            else
                            {
                                if(name.Equals("category"))
                                {
                                    this.WriteCategories("category");
                                }
                                else
                                {
                                    if(name.Equals("contributor_name"))
                                    {
                                        this.WritePersons("contributor");
                                    }
                                    else
                                    {
                                        if(name.Equals("link@href"))
                                        {
                                            this.WriteLinks("link");
                                        }
                                        else
                                        {
                                            if(name.Equals("updated"))
                                            {
                                                this.WriteValue("updated", value, null, null);
                                                this.updatedWritten = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Writes one self-closed element per href. Each optional attribute is taken from the list
        /// at the same index and is left out when that list is absent, too short or null there.
        /// Links mapped from an RSS link carry a null length entry, so they get no length
        /// attribute, while enclosure links keep theirs.
        /// </summary>
        private void WriteLinks (string name)
        {
            string key;
            key = ("atom:" + name);
            ValueList hrefs;
            hrefs = this.atomFields.Ur((key + "@href"), false);
            ValueList rels;
            rels = this.atomFields.Ur((key + "@rel"), false);
            ValueList types;
            types = this.atomFields.Ur((key + "@type"), false);
            ValueList hreflangs;
            hreflangs = this.atomFields.Ur((key + "@hreflang"), false);
            ValueList titles;
            titles = this.atomFields.Ur((key + "@title"), false);
            ValueList lengths;
            lengths = this.atomFields.Ur((key + "@length"), false);
            int k;
            k = 0;
            while(k < hrefs.Ug())
            {
                this.output.Uf(((("<" + name) + " href=\"") + StringUtil.R(((string)(hrefs.Ul(k)))) + "\" "));
                if((((rels != null) 
                            && (rels.Ug() > k)) 
                            && (rels.Ul(k) != null)))
                {
                    this.output.Uf(((" rel=\"" 
                                    + (StringUtil.R(((string)(rels.Ul(k)))) 
                                    + "\" "))));
                }
                if((((types != null) 
                            && (types.Ug() > k)) 
                            && (types.Ul(k) != null)))
                {
                    this.output.Uf(((" type=\"" 
                                    + (StringUtil.R(((string)(types.Ul(k)))) 
                                    + "\" "))));
                }
                if((((hreflangs != null) 
                            && (hreflangs.Ug() > k)) 
                            && (hreflangs.Ul(k) != null)))
                {
                    this.output.Uf(((" hreflang=\"" 
                                    + (StringUtil.R(((string)(hreflangs.Ul(k)))) 
                                    + "\" "))));
                }
                if((((titles != null) 
                            && (titles.Ug() > k)) 
                            && (titles.Ul(k) != null)))
                {
                    this.output.Uf(((" title=\"" 
                                    + (StringUtil.R(((string)(titles.Ul(k)))) 
                                    + "\" "))));
                }
                if((((lengths != null) 
                            && (lengths.Ug() > k)) 
                            && (lengths.Ul(k) != null)))
                {
                    this.output.Uf(((" length=\"" 
                                    + (StringUtil.R(((string)(lengths.Ul(k)))) 
                                    + "\" "))));
                }
                this.output.Uf("/>");
                k = (k + 1);
            }
        }
        
        /// <summary>
        /// One element per name value, with &lt;name&gt; always present and &lt;uri&gt; and
        /// &lt;email&gt; added only when a non-null value exists at the same index.
        /// </summary>
        private void WritePersons (string name)
        {
            string key;
            key = ("atom:" + name);
            ValueList names;
            names = this.atomFields.Ur((key + "_name"), false);
            ValueList uris;
            uris = this.atomFields.Ur((key + "_uri"), false);
            ValueList emails;
            emails = this.atomFields.Ur((key + "_email"), false);
            int k;
            k = 0;
            while(k < names.Ug())
            {
                this.output.Uf((("<" + name) + ">"));
                this.output.Uf((("<name>" 
                                + (StringUtil.R(((string)(names.Ul(k)))) 
                                + "</name>"))));
                if((((uris != null) 
                            && (uris.Ug() > k)) 
                            && (uris.Ul(k) != null)))
                {
                    this.output.Uf((("<uri>" 
                                    + (StringUtil.R(((string)(uris.Ul(k)))) 
                                    + "</uri>"))));
                }
                if((((emails != null) 
                            && (emails.Ug() > k)) 
                            && (emails.Ul(k) != null)))
                {
                    this.output.Uf((("<email>" 
                                    + (StringUtil.R(((string)(emails.Ul(k)))) 
                                    + "</email>"))));
                }
                this.output.Uf((("</" + name) + ">"));
                k = (k + 1);
            }
        }
        
        /// <summary>
        /// Writes a text construct with a type attribute that defaults to "html". The text is read
        /// with atomFields.Uf rather than from a full list.
        /// </summary>
        private void WriteTextConstruct (string name)
        {
            string key;
            key = ("atom:" + name);
            string text;
            text = this.atomFields.Uf(key, false);
            string type;
            type = this.atomFields.Uf((key + "@type"), false);
            if((type == null))
            {
                type = "html";
            }
            // Text typed "xhtml" is written without passing through StringUtil.R, so the stored
            // markup goes into the output as it is; other types pass through it.
            if(type.Equals("xhtml") == false)
            {
                text = StringUtil.R(text);
            }
            this.output.Uf((("<" + name) 
                            + (" type=\"" 
                            + (StringUtil.R(type) + "\">"))));
            this.output.Uf(text);
            this.output.Uf((("</" + name) + ">"));
        }
        
        /// <summary>
        /// Writes every element of the entry into output and fills summary, namespaceDeclarations
        /// and the *Written flags. The order matters: in writeRss mode the mapped Atom elements
        /// come first, then the sorted field loop, then the generated defaults. The defaults check
        /// the flags, and the *Written flags are only final after the earlier steps.
        /// </summary>
        private void WriteBody ()
        {
            ValueList fieldNames;
            // The names are read before any mapping, so fieldNames holds the record's own names,
            // including its atom: and rss: ones.
            fieldNames = this.record.Uo(null, false);
            if(this.writeRss)
            {
                this.MapRssToAtom();
                ValueList atomNames;
                atomNames = this.atomFields.Uo(null, false);
                int i;
                i = 0;
                while(i < atomNames.Ug())
                {
                    string localName;
                    // Each atomFields name starts with "atom:", since MapRssToAtom only adds such
                    // keys; removing that prefix gives the name WriteAtomElement dispatches on.
                    localName = ((string)(atomNames.UX(i))).Substring("atom:".Length);
                    this.WriteAtomElement(localName);
                    i = (i + 1);
                }
            }
            bool hasFields;
            hasFields = false;
            if((fieldNames != null))
            {
                // Sorting fixes the element order, and with it the order of summary rows, so the
                // hashed id comes out the same for the same fields whatever order the record
                // stored them in.
                fieldNames.Sort();
                if(this.writeProperties)
                {
                    this.output.Uf("<content type=\"application/xml\">\n");
                    this.output.Uf("\t\t<m:properties>\n");
                }
                int i;
                i = 0;
                while(i < fieldNames.Ug())
                {
                    string fieldName;
                    fieldName = ((string)(fieldNames.Ul(i)));
                    string prefix;
                    prefix = null;
                    string localName;
                    localName = null;
                    int colon;
                    // The split is at the first colon: "geo:lat" gives prefix "geo" and local name
                    // "lat", and a name with no colon, such as "price", is treated as prefix "x",
                    // local name "price".
                    colon = fieldName.IndexOf(':');
                    if((colon != -1))
                    {
                        prefix = CertificateUtils.J(fieldName, 0, colon);
                        localName = CertificateUtils.Us(fieldName, (colon + 1));
                    }
                    else
                    {
                        prefix = "x";
                        localName = fieldName;
                    }
                    if((prefix != null))
                    {
                        if(prefix.Equals("rss"))
                        {
                            // In writeRss mode rss: fields were already handled through
                            // MapRssToAtom, so here they write nothing.
                            if(this.writeRss == false)
                            {
                                this.WriteRssElement(localName);
                            }
                        }
                        else
                        {
                            // atom: fields never reach the summary or the generic writer; they
                            // appear only through the mapped Atom path.
                            if(prefix.Equals("atom"))
                            {
                                i = (i + 1);
                                continue;
                            }
                            // Only fields under a prefix other than rss and atom count as content
                            // for the generated description and id.
                            hasFields = true;
                            string namespaceUri;
                            namespaceUri = "";
                            if(this.writeProperties)
                            {
                                // With writeProperties the prefix is resolved against
                                // XmlNamespaces.H, otherwise against the namespace the record
                                // holds for that prefix via Uc.
                                namespaceUri = this.resolver.k(prefix, XmlNamespaces.H);
                            }
                            else
                            {
                                namespaceUri = this.resolver.k(prefix, this.record.Uc(prefix));
                            }
                            this.AppendSummaryRow(fieldName);
                            // A declaration is added unless knownNamespaces already maps this
                            // prefix to the same URI; a missing map, a missing prefix or a
                            // different URI all lead to a declaration.
                            if(((this.knownNamespaces != null 
                                        && this.knownNamespaces.Uf(prefix) != null 
                                        && ((string)(this.knownNamespaces.Uf(prefix))).Equals(namespaceUri)) == false))
                            {
                                if((namespaceUri != null))
                                {
                                    // The URI passes through StringUtil.R because it goes inside a
                                    // double-quoted attribute value.
                                    this.namespaceDeclarations.UM(prefix, ((((("xmlns:" + prefix) + "=\"" + StringUtil.R(namespaceUri)) + "\""))));
                                }
                                else
                                {
                                    this.namespaceDeclarations.UM(prefix, ((((("xmlns:" + prefix) + "=\"" + XmlConstants.C) + "\""))));
                                }
                            }
                            // Names containing "@" go only into the summary table and the
                            // namespace declarations; no element is written for them.
                            if((fieldName.IndexOf("@") == -1))
                            {
                                ValueList values;
                                values = this.record.Ur(fieldName, false);
                                int k;
                                k = 0;
                                while(k < values.Ug())
                                {
                                    string value;
                                    value = ((string)(values.Ul(k)));
                                    // Each value becomes its own element under the prefixed name,
                                    // so a field with three values writes three sibling elements.
                                    this.WriteValue((prefix + (":" + localName)), value, null, null);
                                    k = (k + 1);
                                }
                            }
                        }
                    }
                    i = (i + 1);
                }
                if(this.writeProperties)
                {
                    this.output.Uf("\t\t</m:properties>\n");
                    this.output.Uf("</content>\n");
                }
            }
            // The summary table becomes the RSS description only for an item (not Atom source, not
            // writeRss) that had no description of its own, had at least one namespaced field and
            // has includeDescription set. Closing the table here also changes the text hashed for
            // the guid below.
            if(((((this.contentWritten == false) 
                            && (this.isAtomSource == false) && (this.writeRss == false)) 
                            && (hasFields == true)) 
                            && (this.includeDescription == true)))
            {
                this.summary = (this.summary + "</table>");
                this.WriteElement("description", this.summary, true, null, null);
            }
            if(((((this.idWritten == false) 
                            && (this.generateIds == true)) 
                            && (hasFields == true)) 
                            && (this.writeRss == false)))
            {
                // The guid is the Base64 form of the SHA-1 hash of the summary's UTF-8 bytes: 20
                // bytes give a 28-character string. isPermaLink is "false" because the value is no
                // address.
                SHA1 sha;
                sha = new SHA1CryptoServiceProvider();
                byte[] hash;
                hash = sha.ComputeHash(UTF8Encoding.UTF8.GetBytes(this.summary));
                string[] attributeNames;
                attributeNames = new string[1];
                attributeNames[0] = "isPermaLink";
                string[] attributeValues;
                attributeValues = new string[1];
                attributeValues[0] = "false";
                this.WriteValue("guid", Convert.ToBase64String(hash), attributeNames, attributeValues);
            }
            if(this.writeRss)
            {
                // With no namespaced fields the summary holds only the table header, so a fixed
                // generator line replaces it; this line is then both the content and the text
                // hashed for the id.
                if((hasFields == false))
                {
                    this.summary = ((("ATOM Feed generated by <i>" 
                                    + (ProductInfo.U + "</i>"))));
                }
                if(((this.idWritten == false) 
                            && (this.generateIds == true)))
                {
                    SHA1 sha;
                    sha = new SHA1CryptoServiceProvider();
                    byte[] hash;
                    hash = sha.ComputeHash(UTF8Encoding.UTF8.GetBytes(this.summary));
                    // Unlike the RSS guid, the Atom id puts the same fixed base address as
                    // WriteAtomElement in front of the Base64 hash.
                    this.WriteValue("id", ("http://www.melmetro.com/" + Convert.ToBase64String(hash)), null, null);
                }
                if((this.updatedWritten == false))
                {
                    string now;
                    // Fills the required updated element from StringUtil.t when neither the record
                    // nor the mapping supplied one.
                    now = StringUtil.t();
                    this.WriteValue("updated", now, null, null);
                }
                if(((this.contentWritten == false) 
                            && (this.writeProperties == false)))
                {
                    // The EndsWith check keeps "</table>" from being added twice when the summary
                    // was already closed; the generator line set above has no table to close.
                    if((hasFields == true) && (this.summary.EndsWith("</table>") == false))
                    {
                        this.summary = (this.summary + "</table>");
                    }
                    this.output.Uf("<content type='xhtml'>");
                    this.output.Uf((("<div xmlns=\"http://www.w3.org/1999/xhtml\">" 
                                    + (this.summary + "</div>"))));
                    this.output.Uf("</content>");
                }
            }
        }
        
        /// <summary>
        /// Writes one rss: field by its local name. An Atom source writes channel-level elements,
        /// renaming the lower-case keys to RSS's mixed-case names (managingeditor to managingEditor
        /// and so on). An item writes item-level elements. Names neither branch handles fall to a
        /// shared fallback for category and image; anything else writes nothing.
        /// </summary>
        private void WriteRssElement (string name)
        {
            ValueList values;
            values = this.record.Ur(("rss:" + name), false);
            string value;
            // value is the first entry; the multi-valued cases (enclosure, category, image) walk
            // values themselves.
            value = ((string)(values.Ul(0)));
            bool handled;
            handled = true;
            if(this.isAtomSource)
            {
                if((((((name.Equals("title") 
                                    || name.Equals("link")) 
                                    || name.Equals("generator")) 
                                    || name.Equals("language")) 
                                    || name.Equals("copyright")) 
                                    || name.Equals("ttl")))
                {
                    this.WriteValue(name, value, null, null);
                }
                else
                {
                    if(name.Equals("description"))
                    {
                        bool escape;
                        // The presence of a "_cdata_description" field, whatever its value,
                        // switches the description from escaped text to a CDATA section.
                        if((this.record.Ur("_cdata_description", true) != null))
                        {
                            escape = false;
                        }
                        else
                        {
                            escape = true;
                        }
                        this.WriteElement("description", value, escape, null, null);
                    }
                    else
                    {
                        if(name.Equals("managingeditor"))
                        {
                            this.WriteValue("managingEditor", value, null, null);
                        }
                        else
                        {
                            if(name.Equals("webmaster"))
                            {
                                this.WriteValue("webMaster", value, null, null);
                            }
                            else
                            {
                                if(name.Equals("pubdate"))
                                {
                                    this.WriteValue("pubDate", value, null, null);
                                }
                                else
                                {
                                    if(name.Equals("lastbuilddate"))
                                    {
                                        this.WriteValue("lastBuildDate", value, null, null);
                                    }
                                    else
                                    {
                                        if(name.Equals("textinput"))
                                        {
                                            this.WriteValue("textInput", value, null, null);
                                        }
                                        else
                                        {
                                            if(name.Equals("skiphours"))
                                            {
                                                this.WriteValue("skipHours", value, null, null);
                                            }
                                            else
                                            {
                                                if(name.Equals("skipdays"))
                                                {
                                                    this.WriteValue("skipDays", value, null, null);
                                                }
                                                else
                                                {
                                                    if(name.Equals("docs"))
                                                    {
                                                        // The stored value is ignored; the element always
                                                        // carries the same fixed documentation address.
                                                        this.WriteValue("docs", "http://blogs.law.harvard.edu/tech/rss", null, null);
                                                    }
                                                    else
                                                    {
                                                        // Only the cloud@port name writes the element,
                                                        // gathering all five cloud attributes at once. The
                                                        // other cloud@ names fall through to the fallback,
                                                        // which ignores them, so the element is written
                                                        // once.
                                                        if(name.Equals("cloud@port"))
                                                        {
                                                            string[] attributeNames;
                                                            attributeNames = new string[] {
                                                                    "domain",
                                                                    "port",
                                                                    "path",
                                                                    "registerProcedure",
                                                                    "protocol"};
                                                            string[] attributeValues;
                                                            attributeValues = new string[] {
                                                                    this.record.Uf("rss:cloud@domain", false),
                                                                    this.record.Uf("rss:cloud@port", false),
                                                                    this.record.Uf("rss:cloud@path", false),
                                                                    this.record.Uf("rss:cloud@registerprocedure", false),
                                                                    this.record.Uf("rss:cloud@protocol", false)};
                                                            this.WriteValue("cloud", "", attributeNames, attributeValues);
                                                        }
                                                        else
                                                        {
                                                            handled = false;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // The item branch handles no Atom-only names; a description here sets
                // contentWritten, which stops WriteBody from adding its summary description.
                if((((name.Equals("link") 
                            || name.Equals("comments")) 
                            || name.Equals("author"))))
                {
                    this.WriteValue(name, value, null, null);
                }
                else
                {
                    if(name.Equals("title"))
                    {
                        this.WriteValue(name, value, null, null);
                        this.titleWritten = true;
                    }
                    else
                    {
                        if(name.Equals("description"))
                        {
                            bool escape;
                            if((this.record.Ur("_cdata_description", true) != null))
                            {
                                escape = false;
                            }
                            else
                            {
                                escape = true;
                            }
                            this.WriteElement("description", value, escape, null, null);
                            this.contentWritten = true;
                        }
                        else
                        {
                            if(name.Equals("source"))
                            {
                                string[] attributeNames;
                                attributeNames = new string[] {
                                        "url"};
                                string[] attributeValues;
                                attributeValues = new string[] {
                                        this.record.Uf("rss:source@url", false)};
                                // A source without a url attribute is not written.
                                if((attributeValues[0] != null))
                                {
                                    this.WriteValue(name, value, attributeNames, attributeValues);
                                }
                            }
                            else
                            {
                                // One enclosure per URL; length, type and url come from the lists
                                // at the same index and become null where a list is missing or too
                                // short. WriteElement then leaves those attributes out.
                                if(name.Equals("enclosure@url"))
                                {
                                    string[] attributeNames;
                                    attributeNames = new string[] {
                                            "length",
                                            "type",
                                            "url"};
                                    string[] attributeValues;
                                    attributeValues = new string[3];
                                    ValueList lengths;
                                    lengths = this.record.Ur("rss:enclosure@length", false);
                                    ValueList types;
                                    types = this.record.Ur("rss:enclosure@type", false);
                                    ValueList urls;
                                    urls = this.record.Ur("rss:enclosure@url", false);
                                    int k;
                                    k = 0;
                                    while(k < values.Ug())
                                    {
                                        string item;
                                        item = ((string)(values.Ul(k)));
                                        attributeValues[0] = (((lengths != null 
                                                        && (lengths.Ug() > k))) ? ((string)(lengths.Ul(k))) : null);
                                        attributeValues[1] = (((types != null 
                                                        && (types.Ug() > k))) ? ((string)(types.Ul(k))) : null);
                                        attributeValues[2] = (((urls != null 
                                                        && (urls.Ug() > k))) ? ((string)(urls.Ul(k))) : null);
                                        this.WriteValue("enclosure", "", attributeNames, attributeValues);
                                        k = (k + 1);
                                    }
                                }
                                else
                                {
                                    if(name.Equals("guid"))
                                    {
                                        string[] attributeNames;
                                        attributeNames = new string[] {
                                                "isPermaLink"};
                                        string[] attributeValues;
                                        attributeValues = new string[] {
                                                this.record.Uf("rss:guid@ispermalink", false)};
                                        // isPermaLink defaults to "false" when the record gives
                                        // none; idWritten then stops WriteBody from adding a
                                        // hashed guid.
                                        if((attributeValues[0] == null))
                                        {
                                            attributeValues[0] = "false";
                                        }
                                        this.WriteValue(name, value, attributeNames, attributeValues);
                                        this.idWritten = true;
                                    }
                                    else
                                    {
                                        if(name.Equals("pubdate"))
                                        {
                                            this.WriteValue("pubDate", value, null, null);
                                        }
                                        else
                                        {
                                            handled = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Shared by both branches: category and image are written the same way for items and
            // channels.
            if((handled == false))
            {
                if(name.Equals("category"))
                {
                    string[] attributeNames;
                    attributeNames = new string[] {
                            "domain"};
                    string[] attributeValues;
                    attributeValues = new string[1];
                    ValueList domains;
                    domains = this.record.Ur("rss:category@domain", false);
                    int k;
                    k = 0;
                    while(k < values.Ug())
                    {
                        string category;
                        category = ((string)(values.Ul(k)));
                        // The domain attribute pairs with the category at the same index and is
                        // dropped when absent.
                        attributeValues[0] = (((domains != null 
                                        && (domains.Ug() > k))) ? ((string)(domains.Ul(k))) : null);
                        this.WriteValue("category", category, attributeNames, attributeValues);
                        k = (k + 1);
                    }
                }
                else
                {
                    // image@url drives the whole image block; each URL opens one <image> whose url
                    // child is always written, while title, link, width, height and description
                    // come from the rss:image_* lists at the same index and are written only when
                    // present.
                    if(name.StartsWith("image@url"))
                    {
                        string[] attributeNames;
                        attributeNames = new string[] {
                                "url",
                                "title",
                                "link",
                                "width",
                                "height",
                                "description"};
                        ValueList titles;
                        titles = this.record.Ur("rss:image_title", false);
                        ValueList links;
                        links = this.record.Ur("rss:image_link", false);
                        ValueList widths;
                        widths = this.record.Ur("rss:image_width", false);
                        ValueList heights;
                        heights = this.record.Ur("rss:image_height", false);
                        ValueList descriptions;
                        descriptions = this.record.Ur("rss:image_description", false);
                        int k;
                        k = 0;
                        while(k < values.Ug())
                        {
                            string url;
                            url = ((string)(values.Ul(k)));
                            string title;
                            title = (((titles != null 
                                            && (titles.Ug() > k))) ? ((string)(titles.Ul(k))) : null);
                            string link;
                            link = (((links != null 
                                            && (links.Ug() > k))) ? ((string)(links.Ul(k))) : null);
                            string width;
                            width = (((widths != null 
                                            && (widths.Ug() > k))) ? ((string)(widths.Ul(k))) : null);
                            string height;
                            height = (((heights != null 
                                            && (heights.Ug() > k))) ? ((string)(heights.Ul(k))) : null);
                            string description;
                            description = (((descriptions != null 
                                            && (descriptions.Ug() > k))) ? ((string)(descriptions.Ul(k))) : null);
                            this.output.Uf("<image>");
                            this.WriteValue("url", url, null, null);
                            if((title != null))
                            {
                                this.WriteValue("title", title, null, null);
                            }
                            if((link != null))
                            {
                                this.WriteValue("link", link, null, null);
                            }
                            if((width != null))
                            {
                                this.WriteValue("width", width, null, null);
                            }
                            if((height != null))
                            {
                                this.WriteValue("height", height, null, null);
                            }
                            if((description != null))
                            {
                                this.WriteValue("description", description, null, null);
                            }
                            this.output.Uf("</image>");
                            k = (k + 1);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Builds one element as a single string and appends it to output. With escape the value
        /// passes through StringUtil.R and goes in as text; without it the value goes into a CDATA
        /// section. An empty value gives a self-closed element with no trailing newline.
        /// </summary>
        private void WriteElement (string name, string value, bool escape, string[] attributeNames, string[] attributeValues)
        {
            if(escape)
            {
                value = StringUtil.R(value);
            }
            string xml;
            xml = ("<" + name);
            int i;
            if((attributeNames != null))
            {
                i = 0;
                while(i < attributeNames.Length)
                {
                    // Attributes for which StringUtil.a returns true for the value are left out,
                    // which is how the null entries passed by the callers disappear.
                    if((StringUtil.a(attributeValues[i]) == false))
                    {
                        xml = ((((((xml + " ") + attributeNames[i]) + "=\"") + StringUtil.R(attributeValues[i])) + "\""));
                    }
                    i = (i + 1);
                }
            }
            if(value.Equals(""))
            {
                xml = (xml + "/>");
            }
            else
            {
                xml = (xml + ">");
                if(escape)
                {
                    xml = (xml + value);
                }
                else
                {
                    // Any "]]>" inside the value would end the CDATA section early, so it is split
                    // across two sections: "a]]>b" is written as "a]]]]><![CDATA[>b", which reads
                    // back as "a]]>b".
                    xml = ((((xml + "<![CDATA[\n" + value.Replace("]]>", "]]]]><![CDATA[>"))) + "\n]]>\n"));
                }
                xml = ((xml + "</") + name + ">\n");
            }
            this.output.Uf(xml);
        }
        
        /// <summary>
        /// The writer for every escaped element; only the two description paths call WriteElement
        /// with escape false.
        /// </summary>
        private void WriteValue (string name, string value, string[] attributeNames, string[] attributeValues)
        {
            this.WriteElement(name, value, true, attributeNames, attributeValues);
        }
        
        /// <summary>
        /// Produces the entry's XML. WriteBody runs before the opening tag is built because the
        /// xmlns declarations it collects belong on that tag; the body goes into a separate buffer
        /// and is appended afterwards.
        /// </summary>
        public string ToXmlString ()
        {
            this.output = new XmlBuffer();
            XmlBuffer result;
            result = new XmlBuffer();
            this.WriteBody();
            // An Atom source gets no wrapper; its elements are returned without an enclosing tag.
            if((this.isAtomSource == false))
            {
                if(this.writeRss)
                {
                    // The writeRss flag gives an Atom <entry>; the plain case gives an RSS <item>.
                    result.Uf("<entry");
                }
                else
                {
                    result.Uf("<item");
                }
                KeyCursor keys;
                keys = this.namespaceDeclarations.HW();
                while(keys.Uy())
                {
                    string declaration;
                    declaration = ((string)(this.namespaceDeclarations.Uf(((string)(keys.Ug()))))
                                );
                    result.Uf((" " + declaration));
                }
                if((this.writeProperties 
                            && this.declareNamespaces))
                {
                    result.Uf((" xmlns:m=\"" + XmlNamespaces.c + "\""));
                    result.Uf((" xmlns=\"" + XmlNamespaces.U + "\""));
                }
                result.Uf(">\n");
            }
            result.Uf(this.output);
            if((this.isAtomSource == false))
            {
                if(this.writeRss)
                {
                    result.Uf("</entry>");
                }
                else
                {
                    result.Uf("</item>");
                }
            }
            string xml;
            xml = result.HU();
            return xml;
        }
        
        /// <summary>
        /// The xmlns declaration for prefix x built from XmlConstants.C, the same text WriteBody
        /// declares for a prefix whose resolved URI is null.
        /// </summary>
        public static string xmlnsXDeclaration = (("xmlns:x=\"" + XmlConstants.C) + "\"");
    }
}
