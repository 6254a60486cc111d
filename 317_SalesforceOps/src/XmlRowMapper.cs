using System;

namespace SalesforceOps {
   /// <summary>Cursor created by document-oriented means: essentially the postprocessing is done by scanning and parsing
   /// the document, and from what results is extracted all the necessary pieces that the cursor will need to operate</summary>
   internal class XmlRowMapper {

      // attr#        - the attributes that the user has requested be displayed in the output
      // Output all?  - denotes whether the user wants all of the attributes in the output, which only applies
      //                when no attr# templates are given

      ///////////////
      // FIELDS
      ///////////////

      protected internal CommandContext Source;
      /// <summary>
      /// Typed as object and cast to PathCursor at every use; the constructor always stores a
      /// PathCursor, so the parameterless constructor leaves it null and any navigation call then
      /// fails.
      /// </summary>
      protected internal object Cursor;

      /// <summary>
      /// Null when no context was given; ShouldOutputAll and ReadRows treat null and empty alike as
      /// "no attr# templates".
      /// </summary>
      private string[] attributes = null;
      private bool outputAll = false;
      /// <summary>
      /// Prefixes found with no namespace are bound to this base plus the prefix, and ExpandPaths
      /// later strips a prefix whose namespace equals exactly that value.
      /// </summary>
      private string namespaceBase = "http://www.w3.org/XML/melmetro/namespace/";

      /// <summary>XPath separator</summary>
      public static string RootPath = "/";

      ///////////////
      // CONSTRUCTORS
      ///////////////

      protected internal XmlRowMapper() {
      }

      /// <summary>
      /// The cursor is loaded with the document and placed at "//" before the attr# templates are
      /// read, so a null context still gives a usable mapper with no templates.
      /// </summary>
      public XmlRowMapper(CommandContext context, string document) {
         //
         // Set up the cursor
         //
         Source = context;
         Cursor = new PathCursor();
         ((PathCursor)Cursor).EU(true);

         // default to cache enabled
         ((PathCursor)Cursor).sK("CacheContent=true");
         ((PathCursor)Cursor).sD(document);
         // Positions the cursor before any child lookups; every later method calls MoveTo itself
         // before reading counts or names.
         this.MoveTo("//");

         if (Source != null) {
            attributes = Source.ny().ny("attr#");
         }
      }

      /// <summary>
      /// Extends each known path by one segment. A plain name yields one indexed path per matching
      /// child, e.g. "/a" with three "b" children and segment "b" gives "/a/b[1]", "/a/b[2]",
      /// "/a/b[3]"; an empty segment returns the input unchanged.
      /// </summary>
      private NodeList ExpandPaths(NodeList paths, string segment) {
         if (segment.Equals("")) return paths;

         // Set when any child's local name matches the segment as given; while it is false the
         // second pass strips prefixes that were bound here, so prefixed names can still match.
         bool found = false;

         // this loop handles the situation where there are private namespaces between the different levels
         // of the XPath
         for (int i = 0; i < paths.nA(); i++) {
            string path = (string)paths.nB(i);

            this.MoveTo(path);

            int count = this.GetChildCount();
            for (int j = 0; j < count; j++) {
               string prefix = this.GetPrefixAt(j);
               string namespaceUri = this.GetNamespaceAt(j);
               string localName = this.GetLocalNameAt(j);

               // the element's prefix isn't bound to a namespace
               if (!ConnectionUtils.xR(prefix) && ConnectionUtils.xR(namespaceUri)) this.ApplyConfig("CustomNamespace=" + prefix + ":" + namespaceBase + prefix);

               if (localName.Equals(segment)) found = true;
            }
         }

         NodeList result = new NodeList();
         // an indexed segment, e.g. "item[2]", is appended to every path as it stands
         if (this.IsIndexedSegment(segment)) {
            for (int i = 0; i < paths.nA(); i++) {
               string path = (string)paths.nB(i);
               result.Add(path + (path.EndsWith("/") ? "" : "/") + segment);
            }

            return result;
         }

         for (int i = 0; i < paths.nA(); i++) {
            string path = (string)paths.nB(i);

            // The root path returns at once with one path ending in "/", so any other paths in the
            // list are not expanded.
            if (path.Equals(RootPath)) {
               result.Add((path + segment + "/"));
               return result;
            }
            else {
               // need to construct the path
               this.MoveTo(path);
               int count = this.GetChildCount();

               // Counts matches per parent, so the index restarts at 1 under each path, following
               // XPath's 1-based positions.
               int seen = 0; // number of times we have seen this name
               for (int j = 0; j < count; j++) {
                  string localName = this.GetLocalNameAt(j);
                  string prefix = this.GetPrefixAt(j);
                  string namespaceUri = this.GetNamespaceAt(j);

                  // the element's namespace was bound to its prefix by us, so strip the prefix
                  if (!found && !ConnectionUtils.xR(prefix) && namespaceUri.Equals(namespaceBase + prefix)) {
                     // Keeps the part after the first ':'; with no ':' IndexOf gives -1 and the
                     // whole name is kept.
                     localName = StringUtil.ns(localName, localName.IndexOf(":") + 1);
                  }

                  // if the local name matches ...
                  if (localName.Equals(segment)) {
                     seen++;
                     result.Add((path + (path.EndsWith("/") ? "" : "/") + segment + "[" + seen + "]"));
                  }
               }
            }
         }

         return result;
      }

      /// <summary>
      /// Splits on "/" and expands from the root one segment at a time, e.g. "a/b" gives every
      /// "/a/b[n]" reachable through each "/a/" match. An empty path returns just "/".
      /// </summary>
      private NodeList BuildPaths(string path) {
         string[] segments = StringUtil.nM(path, "/");
         NodeList paths = new NodeList();

         paths.Add("/");

         for (int i = 0; i < segments.Length; i++) {
            paths = ExpandPaths(paths, segments[i]);
         }

         return paths;
      }

      /// <summary>
      /// Lists indexed child paths under every expansion of path, optionally filtered by name. The
      /// root path is special-cased and returns the cursor's content, not a path.
      /// </summary>
      public NodeList GetChildPaths(string path, string name) {
         NodeDictionary counts = new NodeDictionary();

         NodeList children = new NodeList();
         string current = path;
         if (path.Equals(RootPath)) {
            this.MoveTo(path);
            children.Add(this.GetCurrentContent());
            return children;
         }
         // Null is treated as empty, which BuildPaths turns into the root alone.
         if (current == null) current = "";

         // get all of the possible XPaths
         NodeList paths = this.BuildPaths(current);

         for (int i = 0; i < paths.nA(); i++) {
            // Counts are per parent path, so indexes restart at 1 for each expansion.
            counts.Clear();

            // in the case that there are multiple paths to something
            current = (string)paths.nB(i);
            this.MoveTo(current);

            // An indexed name is appended directly, skipping the child scan.
            if (this.IsIndexedSegment(name))
               children.Add(current + RootPath + name);
            else {
               bool endsWithSeparator = current.EndsWith(RootPath);

               int count = this.GetChildCount();
               for (int p = 0; p < count; ++p) {
                  string prefix = this.GetPrefixAt(p);
                  string namespaceUri = this.GetNamespaceAt(p);

                  if (!ConnectionUtils.xR(prefix) && ConnectionUtils.xR(namespaceUri))
                     this.ApplyConfig("CustomNamespace=" + prefix + ":" + namespaceBase + prefix);

                  string localName = this.GetLocalNameAt(p);
                  // not looking for this element
                  if (!ConnectionUtils.xR(name) && !StringUtil.nl(name, localName)) continue;

                  // Counts are stored as strings and reparsed, so the n-th child with a given
                  // local name gets index n, e.g. a, b, a gives a[1], b[1], a[2].
                  if (!counts.ContainsKey(localName))
                     counts.nM(localName, "1");

                  else {
                     int seen = int.Parse((string)counts.nE(localName));
                     seen++;
                     counts.nM(localName, seen + "");
                  }

                  int index = int.Parse((string)counts.nE(localName));
                  string childPath = current;
                  if (!endsWithSeparator) childPath += RootPath;
                  children.Add(childPath + localName + "[" + index + "]");
               }
            }
         }

         return children;
      }

      /// <summary>
      /// True only when the last path segment has the form name[int], e.g. "/x/item[2]"; "item[]"
      /// and "item[x]" are false.
      /// </summary>
      public bool IsIndexedSegment(string segment) {
         bool indexed = false;
         string last = segment;
         if (segment.StartsWith(RootPath) && segment.Length > 1)
            last = StringUtil.ns(segment, segment.LastIndexOf(RootPath) + 1);

         int start;
         // Length over 2 rules out a bare "[]"; the start is found with the first '[' so "a[1][2]"
         // has an inner part that fails int.Parse.
         if (-1 < (start = last.IndexOf("[")) && last.EndsWith("]") && last.Length > 2) {
            // check that the internals are an int
            string inner = StringUtil.c(last, start + 1, last.Length - 1);
            bool isNumber = true;
            // Only FormatException is caught; an inner number too large for int throws
            // OverflowException, which propagates to the caller.
            try { int.Parse(inner); }
            catch (FormatException) { isNumber = false; }

            if (isNumber) indexed = true;
         }

         return indexed;
      }

      /// <summary>
      /// Builds one dictionary per matching element path. Any exception during the scan is
      /// swallowed and the rows built so far are returned.
      /// </summary>
      public NodeList ReadRows(string path) {
         // each element of rows is itself a dictionary, and represents one datarow
         NodeList rows = new NodeList();

         try {
            // get all of the possible XPaths
            NodeList paths = this.BuildPaths(path);

            for (int i = 0; i < paths.nA(); i++) {
               string current = (string)paths.nB(i);

               NodeDictionary row;
               row = new NodeDictionary();

               // do attribute'ish template matching
               if (attributes != null) {
                  for (int c = 0; c < attributes.Length; c++) {
                     this.MoveTo(current);

                     this.ApplyTemplate(
                        current, // the element we are processing
                        attributes[c], // match with the output's attributes
                        false, // doing attribute'ish, not raw'ish
                        c, // index of the attribute
                        row);
                  }
               }

               // The "@" template picks up the element's attributes when no attr# templates are
               // set and DefaultOutputAll is on.
               if (this.ShouldOutputAll()) {
                  this.MoveTo((string)paths.nB(i));
                  this.ApplyTemplate(
                     current,
                     "@",
                     false,
                     0,
                     row);
               }

               // With a null context there are no rawxml# templates.
               string[] raws = Source != null ? Source.ny().ny("rawxml#") : new string[0];
               for (int c = 0; c < raws.Length; c++) {
                  this.ApplyTemplate(
                     ((string)paths.nB(i)), // the current item
                     Source.yA(raws[c]),   // the raw value
                     true,
                     c,
                     row);
               }

               // without attribute templates, the child elements become the columns
               if (!(attributes != null && attributes.Length != 0)) {
                  this.MoveTo((string)paths.nB(i));
                  NodeList children = GetChildPaths((string)paths.nB(i), ""); // get children

                  if (children.nA() > 0) {
                     for (int c = 0; c < children.nA(); c++) {
                        this.MoveTo((string)children.nB(c));
                        if (this.GetChildCount() > 0) {
                           CollectChildValues(GetChildPaths((string)children.nB(c), ""), this.GetCurrentName(), attributes, row);
                        } else {
                           // try the attributes again, in case the user wants them
                           if (this.ShouldOutputAll())
                              this.ApplyTemplate(
                                 (string)children.nB(c),
                                 "@" + this.GetCurrentName() + "_",
                                 false,
                                 0,
                                 row);

                           string nodename = ResolveColumnName(Source, this.GetCurrentName());
                           string value = this.GetInnerText();

                           if (value != null) {
                              // A repeated column turns into a NodeList holding every value in
                              // document order, e.g. two "tag" leaves give ["x","y"].
                              if (row.nE(nodename) != null) {
                                 if (row.nE(nodename) is string) {
                                    NodeList values = new NodeList();
                                    values.Add(row.nE(nodename));
                                    values.Add(value);
                                    row.nM(nodename, values);
                                 } else if (row.nE(nodename) is NodeList) {
                                    ((NodeList)row.nE(nodename)).Add(value);
                                 }
                              } else {
                                 row.nM(nodename, value);
                              }
                           }
                        }
                     }
                  } else {
                     // An element without children supplies its own text under its own name, but
                     // only when that text is non-empty.
                     if (!ConnectionUtils.xR(this.GetInnerText()))
                        row.nM(this.GetCurrentName(), this.GetInnerText());
                  }
               }

               // Rows with no columns are dropped; kept rows get their element path under
               // "rss:title", overwriting any column of that name.
               if (row.nU() > 0) {
                  row.nM("rss:title", (string)paths.nB(i));
                  rows.Add(row);
               }
            }
         }
         catch (Exception) {
         }

         return rows;
      }

      /// <summary>
      /// Flattens nested elements into columns named by joining ancestor names with '_', e.g. a/b/c
      /// under prefix "a" gives the column "a_b_c" before mapping.
      /// </summary>
      private void CollectChildValues(NodeList paths, string prefix, string[] templates, NodeDictionary columnValues) {
         // for namespace prefixing things
         string cp = "";

         // if we aren't operating at the prefix root
         if (!ConnectionUtils.xR(prefix)) cp = prefix + "_";

         for (int i = 0; i < paths.nA(); i++) {
            this.MoveTo((string)paths.nB(i));

            // attribute processing
            if (this.ShouldOutputAll())
               this.ApplyTemplate(
                  (string)paths.nB(i),
                  "@" + cp + this.GetCurrentName() + "_", false,
                  0, // a don't care value
                  columnValues);

            if (this.GetChildCount() > 0) {
               // recursion for children
               CollectChildValues(GetChildPaths((string)paths.nB(i), ""), cp + this.GetCurrentName(), templates, columnValues);
            } else {
               // default output namespace template values
               string name = ResolveColumnName(Source, cp + this.GetCurrentName());
               // get the value of the node
               string value = this.GetInnerText();

               // Null text adds nothing; a second value for the same column turns the column into
               // a NodeList.
               if (value != null) {
                  // already a value or a row in this column
                  if (columnValues.ContainsKey(name)) {
                     // if there is only one value here and it's not a row
                     if (columnValues.nE(name) is string) {
                        // turn it into a row
                        NodeList values = new NodeList();
                        values.Add(columnValues.nE(name));
                        values.Add(value);
                        columnValues.nM(name, values);
                     } else {
                        NodeList values = (NodeList)columnValues.nE(name);
                        values.Add(value);
                     }
                  }
                  // no value or row
                  else
                     columnValues.nM(name, value);
               }
            }
         }
      }

      private bool ApplyTemplate(string path, // current node path
                     string template, // template to match against the node
                     bool raw, // raw template or attribute template
                     int index, // the index of the attr# param
                     NodeDictionary row) {
         NodeList paths = null;

         // current template
         string original = template;
         string value = null;

         // did we find a value for this template?
         bool found = false;

         // prefix of the template
         string prefix = "";
         // name of the template
         string name = "";

         // only element templates contain '/', so others are misc (attribute, raw)
         if (template.IndexOf("@") == -1)
            template = template.StartsWith("/") ? template : ("/" + template);

         this.MoveTo(path);

         if (template.IndexOf("/") == -1) {
            // single attribute template
            int ctsInd = template.IndexOf("@");
            template = StringUtil.ns(template, ctsInd + 1);
            string[] xloc = ConnectionUtils.nZ(template, ":");
            if (xloc.Length > 1) {
               prefix = xloc[0];
               name = xloc[1];
            } else {
               prefix = "";
               name = xloc[0];
            }

            // In output-all mode the prefix becomes the template name and every attribute is
            // taken whatever its name; the prefix is then prepended to the column name.
            if (this.ShouldOutputAll()) prefix = name;

            for (int k = 0; k < this.NodeCount(); k++) {
               string nodeName = this.GetNodeName(k);

               // An attribute is taken only when both prefix and local name match, except in
               // output-all mode.
               if (!(this.GetNodePrefix(k).Equals(prefix) && this.GetNodeName(k).Equals(name)) && !this.ShouldOutputAll())
                  continue;

               value = this.GetValueAt(k);
               name = nodeName;
               found = true;

               // set up an element name
               if (!(raw || Source == null)) {
                  // perform the name lookup
                  name = ResolveColumnName(Source, name);

                  // check if an attrname override was specified
                  if (!ConnectionUtils.xR(Source.ys("attrname", index)))
                     name = Source.ys("attrname", index);
               }

               if (this.ShouldOutputAll())
                  name = prefix + name;

               // if this is a raw output template, then add the attribute formatting
               if (raw) {
                  name = ConnectionUtils.xE(name);
                  value = name + "=\"" + value + "\"";
               }

               if (row.nE(name) != null) {
                  if (row.nE(name) is string) {
                     NodeList values = new NodeList();
                     // add the previously entered field
                     values.Add(row.nE(name));
                     // add this newly found field
                     values.Add(value);
                     // bind the field to the new list
                     row.nM(name, values);
                  } else if (row.nE(name) is NodeList)
                     ((NodeList)row.nE(name)).Add(value);
               } else
                  row.nM(name, value);

               // Outside output-all mode only the first matching attribute is taken.
               if (!this.ShouldOutputAll())
                  break;
            }
         } else {
            // element template, jump to proper element and execute the template
            string last = StringUtil.ns(template, template.LastIndexOf("/") + 1);

            // catch the '@' form of matching - either node template, then attribute template
            bool isAttribute = true;
            int ctsInd = last.IndexOf("@");
            if (ctsInd > -1) {
               name = StringUtil.ns(last, ctsInd + 1);
               // Drops the trailing "/@attr" so the element path alone is expanded below.
               original = StringUtil.c(original, 0, original.LastIndexOf("/"));
               string[] xloc = ConnectionUtils.nZ(name, ":");
               if (xloc.Length > 1) {
                  prefix = xloc[0];
                  name = xloc[1];
               } else {
                  prefix = "";
                  name = xloc[0];
               }
            } else isAttribute = false;

            // make it so we can use the path to build more xpath options from it
            if (path.EndsWith("/")) path = StringUtil.c(path, 0, path.Length - 1);
            if (original.StartsWith("/")) original = StringUtil.ns(original, 1); // remove the '/' at the beginning
            string localRoot = path + "/" + original;

            paths = this.BuildPaths(localRoot);

            // alias for the column name
            bool useAlias = false;
            string alias = "";

            // The mapped name replaces the column name only when it differs, and a non-empty
            // attrname then overrides both.
            if (!raw && Source != null) {
               string spacename = ResolveColumnName(Source, name);

               if (!spacename.Equals(name)) {
                  alias = spacename;
                  useAlias = true;
               }

               string nv = Source.ys("attrname", index);
               if (!ConnectionUtils.xR(nv)) {
                  alias = nv;
                  useAlias = true;
               }
            }

            for (int k = 0; k < paths.nA(); k++) {
               this.MoveTo(((string)paths.nB(k)));
               value = null;

               // search for the first matching attribute
               if (isAttribute) {
                  // Only the first attribute matching prefix and name is taken; with no match the
                  // path adds nothing to the row.
                  for (int i2 = 0; i2 < this.NodeCount(); i2++) {
                     if (!(this.GetNodePrefix(i2).Equals(prefix) && this.GetNodeName(i2).Equals(name)))
                        continue;

                     value = this.GetValueAt(i2);
                     found = true;

                     if (raw) {
                        name = ConnectionUtils.xE(name);
                        value = name + "=\"" + value + "\"";
                     }
                     break;
                  }
                  if (value == null) continue;
               }
               // just a node template
               else {
                  value = this.GetInnerText();

                  // raw templates take the markup of the node
                  if (raw) value = this.GetRawXml();

               }

               // The column name is the whole normalized template with its first '/' or '@'
               // removed, e.g. "/a/b" becomes "a/b", unless an alias is in use.
               string propercolumnname = ConnectionUtils.xE(this.StripPrefix(template));

               // alias names
               if (useAlias) propercolumnname = alias;

               if (row.nE(propercolumnname) != null) {
                  if (row.nE(propercolumnname) is string) {
                     NodeList values = new NodeList();
                     // add the previously entered field
                     values.Add(row.nE(propercolumnname));
                     // add this newly found field
                     values.Add(value);
                     // bind the field to the new list
                     row.nM(propercolumnname, values);
                  } else if (row.nE(propercolumnname) is NodeList)
                     ((NodeList)row.nE(propercolumnname)).Add(value);
               } else
                  row.nM(propercolumnname, value);
            }
         }

         return found;
      }

      /// <summary>
      /// Takes a key=value pair; anything without exactly two parts throws. DefaultOutputAll is
      /// kept here, and an unparsable value turns it off; every other key goes to the cursor.
      /// </summary>
      public void ApplyConfig(string config) {
         string[] pair = ConnectionUtils.nZ(config, "=");
         if (pair.Length != 2) throw new ArgumentException("The config must be a key-value pair.");

         // DefaultOutputAll is a global config found in this module
         if (pair[0].ToLower().Equals("defaultoutputall")) {
            try { outputAll = BoolParser.Ec(pair[1]); } catch (ParseFailure) { outputAll = false; }
         } else {
            ((PathCursor)Cursor).sK(config);
         }
      }

      /// <summary>
      /// Output-all applies only when DefaultOutputAll is on and no attr# templates exist.
      /// </summary>
      public bool ShouldOutputAll() {
         bool all = outputAll && (attributes == null || attributes.Length == 0);
         return all;
      }

      /// <summary>Strips off the @ or slash prefix</summary>
      private string StripPrefix(string template) {
         string stripped = (template.StartsWith("@") || template.StartsWith("/")) ? StringUtil.ns(template, 1) : template;
         return stripped;
      }

      /// <summary>
      /// Removes namespace prefixes from each '_' part, e.g. "ns:a_ns:b" becomes "a_b", then uses
      /// any map:* entry whose key after its first four characters equals name ignoring case.
      /// Returns name unchanged only when there is no context.
      /// </summary>
      public string ResolveColumnName(CommandContext context, string name) {
         // no metadata present, no lookup can be done
         if (Source == null)
            return name;

         string column = "";
         string[] xloc = ConnectionUtils.nZ(name, "_");

         // the prefix must be stripped off each part
         for (int i = 0; i < xloc.Length; i++) {
            string[] o = ConnectionUtils.nZ(xloc[i], ":");
            if (i > 0) column += "_";
            column += o[o.Length - 1];
         }

         // all the things we have metadata for
         string[] temp = new string[] { "map:*" };
         // Reloads every map:* value on each call.
         NodeDictionary map = XmlRowMapper.LoadNamespaceMap(context, temp);
         ChildNodeCursor en = map.nc();

         // does this metadata refer to name?
         while (en.nw()) {
            // key = path of node
            string key = (string)en.nA();

            // A map match on the full name replaces the prefix-stripped result.
            if (name != null && key != null && name.ToLower().Equals(StringUtil.ns(key, 4).ToLower())) {
               column = (string)map.nE(key);
               break;
            }
         }

         return column;
      }

      /// <summary>Bulk reads the given map values</summary>
      public static NodeDictionary LoadNamespaceMap(CommandContext context, string[] templates) {
         NodeDictionary ret = new NodeDictionary();

         // for each template type, e.g., map:*
         for (int i = 0; i < templates.Length; i++) {
            string[] names = context.ny().ny(templates[i]);
            for (int j = 0; j < names.Length; j++) {
               string item = names[j];
               string value = context.yA(item);

               ret.nM(item, value);
            }
         }

         return ret;
      }

      ///////////////
      // ATTRIBUTES
      ///////////////

      public virtual int NodeCount() {
         int count = ((PathCursor)Cursor).Mi();
         return count;
      }

      public virtual string GetNodeName(int index) {
         string result = ((PathCursor)Cursor).Ei(index);
         return result;
      }

      public virtual string GetNodeValue(int index) {
         string result = ((PathCursor)Cursor).EV(index);
         return result;
      }

      public virtual string GetNodePrefix(int index) {
         string result = ((PathCursor)Cursor).Eh(index);
         return result;
      }

      public virtual string GetValueAt(int index) {
         string result = ((PathCursor)Cursor).EG(index);
         return result;
      }

      /////////////
      // XPATH
      /////////////

      public virtual int GetChildCount() {
         int count = ((PathCursor)Cursor).MV();
         return count;
      }

      public virtual string GetLocalNameAt(int index) {
         string result = ((PathCursor)Cursor).EZ(index);
         return result;
      }

      public virtual string GetNamespaceAt(int index) {
         string result = ((PathCursor)Cursor).sQ(index);
         return result;
      }

      public virtual string GetPrefixAt(int index) {
         string result = ((PathCursor)Cursor).sy(index);
         return result;
      }

      public virtual string GetNameAt(int index) {
         string result = ((PathCursor)Cursor).sn(index);
         return result;
      }

      public virtual string GetCurrentName() {
         string result = ((PathCursor)Cursor).Mh();
         return result;
      }

      /////////////
      // NAVIGATION
      /////////////

      public virtual string GetCurrentPath() {
         string result = ((PathCursor)Cursor).MG();
         return result;
      }

      public virtual string GetCurrentText() {
         string result = ((PathCursor)Cursor).MZ();
         return result;
      }

      public virtual string GetCurrentContent() {
         string result = ((PathCursor)Cursor).EQ();
         return result;
      }

      public virtual void MoveTo(string path) {
         ((PathCursor)Cursor).sx(path);
      }

      public virtual bool HasXPath(string path) {
         bool result = ConnectionUtils.nt(((PathCursor)Cursor).sK("HasXPath=" + path), false);
         return result;
      }

      //////////////
      // CONTENT-BASED
      //////////////

      public virtual string GetTextValue() {
         string result = ((PathCursor)Cursor).Ey();
         return result;
      }

      public virtual string GetRawXml() {
         string result = ((PathCursor)Cursor).En();
         return result;
      }

      public virtual string GetInnerText() {
         string result = ((PathCursor)Cursor).Ex();
         return result;
      }

      public virtual string GetContentAt(int index) {
         string result = ((PathCursor)Cursor).Ec(index);
         return result;
      }

      public virtual int GetAttributeCount() {
         int count = ((PathCursor)Cursor).MO();
         return count;
      }

      public virtual string GetTextValueAt(int index) {
         string result = ((PathCursor)Cursor).Et(index);
         return result;
      }
   }
}
