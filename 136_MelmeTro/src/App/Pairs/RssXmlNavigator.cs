using System;
using MelmeTro;

namespace App.Pairs
{
	/// <summary>
	/// Wraps an IPWorks EXMLp parser and walks its selected XPath; every helper works on whichever
	/// path was selected last, so each read must follow its own SelectPath.
	/// </summary>
	public class RssXmlNavigator
	{
		protected internal RSBContext Context;
		protected internal Object Document;
		private string[] attrsToRetrieve = null;
		private bool getAll = false;

		/// <summary>
		/// Base URI for namespaces discovered with no URI; a prefix p is registered as this string
		/// followed by p, so matching later can recognise the made-up URI.
		/// </summary>
		private string xmlns = "http://www.w3.org/XML/melmetro/namespace/";

		// CONSTRUCTORS /////////////////////////////////////
		protected internal RssXmlNavigator() {
		}
		/// <summary>
		/// Generic constructor for creating an RssXmlNavigator object.
		/// </summary>
		public RssXmlNavigator(RSBContext context, String xsl)
		{ 
			this.Context = context;
			// Document is typed object and cast to EXMLp at each use; assigning any other type
			// makes every wrapper throw InvalidCastException.
			this.Document = new nsoftware.IPWorks.EXMLp();
			((nsoftware.IPWorks.EXMLp)Document).LineBreaks = true;
			((nsoftware.IPWorks.EXMLp)Document).Config("CacheContent=true");
			((nsoftware.IPWorks.EXMLp)Document).XSLTDoc = xsl;

			// Selects the document root so the parser holds a valid current path before any other
			// call.
			SelectPath("//");
			// The attr# inputs decide between attribute mode and child text mode in ReadRecords,
			// and turn off ShouldOutputAll when any are present.
			if (Context != null) attrsToRetrieve = Context.GetInputItem().ListAttrs("attr#");
		}
		/// <summary>
		/// Remove any namespace prefixes. 
		/// </summary>
		/// <param name="name">Raw feed column names as strings.</param>
		/// <returns>Table column name without namespace prefix</returns>
		public string StripPrefix(string name)
		{
			// Only the first colon splits, so "a:b:c" becomes "b:c"; a name with no colon comes
			// back unchanged.
			int index = name.IndexOf(':');
			string colname;
			if (index > -1) colname = name.Substring(index + 1);
			else colname = name;

			return colname;
		}
		/// <summary>
		/// Move our finding (using xpath) one step down to all nodes matching a name.
		/// This deals with situations where the feed does not recognize the column/node 
		/// as it exists. Rather it will use an index. 
		/// ex. say I want to search /email for name. The feed does
		/// not recognize name. Instead of returning a text node, it
		/// will insert an index. (return /email/name[2] instead of /email/name) 
		/// </summary>
		private EntryList ExpandStep(EntryList _setOfXpaths, string _colname) {
			// Turns each path in the set into the paths of its children named _colname, numbered
			// 1..n per parent, for example "/feed" with two "entry" children gives
			// "/feed/entry[1]" and "/feed/entry[2]".
			string		tempColname;
			int			count, outer, inner, ind;
			bool		matched;
			EntryList	xpathCounter;
			string		xpath, textV, ns, nsUri;

			// An empty step, as from a doubled slash, leaves the set unchanged.
			if (_colname.Equals("")) return _setOfXpaths;

			// First pass: registers prefixes that have no URI, and notes whether any child's
			// qualified name equals _colname exactly.
			matched = false;
			for (outer = 0; outer < _setOfXpaths.Count; outer++) {
				xpath = (string)_setOfXpaths[outer];
				SelectPath(xpath);
				count = ElementCount();
				for (inner = 0; inner < count; inner++) { 
					ns = GetPrefix(inner); nsUri = GetNamespaceUri(inner); textV = GetQualifiedName(inner);

					// Namespace discovered.
	        		if (!ApiHelper.jI(ns) && ApiHelper.jI(nsUri)) {
						ApplyConfig("CustomNamespace=" + ns + ":" + xmlns + ns);
	 				}
					if (textV.Equals(_colname)) matched = true;
				}
			}

	        xpathCounter = new EntryList();
			// An already indexed step such as "name[2]" is appended as it is with no counting.
			if (IsIndexedPath(_colname)) { 
				for (outer = 0; outer < _setOfXpaths.Count; outer++) {
					xpath = (string)_setOfXpaths[outer];
					xpathCounter.Add(xpath + (xpath.EndsWith("/") ? "" : "/") + _colname);
				}
				return xpathCounter;
			}

			for (outer = 0; outer < _setOfXpaths.Count; outer++) {
				xpath = (string)_setOfXpaths[outer];

				// From the root the step is returned at once as "/name/", and any other paths in
				// the set are dropped.
				if (xpath.Equals("/")) {
					xpath = xpath + _colname + "/";
					xpathCounter.Add(xpath);
	                return xpathCounter;
				}

				SelectPath(xpath);
				count = ElementCount();
				ind = 0;
				for(inner = 0; inner < count; inner++) { 
					textV = GetQualifiedName(inner); ns = GetPrefix(inner); nsUri = GetNamespaceUri(inner);
			        // Found matching xpath
					if (!matched && !ApiHelper.jI(ns) && nsUri.Equals(xmlns + ns)) { textV = StringHelper.qt(textV, textV.IndexOf(":") + 1); }
		    		if (textV.Equals(_colname)) {
			        	ind++;
		    			// ind counts matches under this one parent, so numbering starts again at 1
		    			// for each parent path.
		    			tempColname = xpath + (xpath.EndsWith("/") ? "" : "/") + _colname + "[" + ind + "]";
	    	   			xpathCounter.Add(tempColname);
		    		}
		        }
			}			

			return xpathCounter;
		}

		public EntryList SelectNodes(string xpath, string pattern)
		{
			// Counts per child name within one parent path; it is cleared for each parent so
			// indexes start again at 1.
			QueryParameters ns_xpaths = new QueryParameters();

			EntryList xpathCounter = new EntryList();
			EntryList nextXpathParse = new EntryList();
			string curXpath = xpath;

			// The root is returned as the parser's current path and never expanded.
			if (xpath.Equals("/")) {
				SelectPath(xpath);
				xpathCounter.Add(GetRootPath());
				return xpathCounter;
			}

			if (curXpath == null) curXpath = "";
			nextXpathParse = ExpandXPath(curXpath);
			for(int j = 0; j < nextXpathParse.Count; j++)
			{
				ns_xpaths.Clear();

				curXpath = (string)nextXpathParse[j];
				SelectPath(curXpath);

				// For an indexed pattern, one path per parent is added without checking that the
				// node exists.
				if (IsIndexedPath(pattern)) { 
					xpathCounter.Add(curXpath + "/" + pattern); 
					continue; 
				}

				bool		isTrailingSlash 	=  curXpath.EndsWith("/");
				int			count				= ElementCount();

				for(int i = 0; i < count; i++)
				{
					string nsIdentifier   = GetPrefix(i);
					string nsUri 		  = GetNamespaceUri(i);

					// Only add base xpaths w/ namespaces. 
					if (!String.IsNullOrEmpty(nsIdentifier) && String.IsNullOrEmpty(nsUri)) {
						ApplyConfig("CustomNamespace=" + nsIdentifier + ":" + xmlns + nsIdentifier);
	 				}

					string colName = GetQualifiedName(i);
					// An empty pattern keeps every child; otherwise the child must satisfy qx
					// against the pattern.
					if (!(String.IsNullOrEmpty(pattern) || StringHelper.qx(pattern, colName))) continue;
					
					// Hack to deal with some feeds that actually use an index instead
					// of key-value relationship.
	        		if (ns_xpaths.ContainsKey(colName)) ns_xpaths[colName] = (int.Parse((string)ns_xpaths[colName]) + 1).ToString();
					else ns_xpaths.Add(colName, "1");

					// Siblings sharing a name get increasing indexes, for example three "item"
					// children give item[1], item[2] and item[3].
					int currentIndex		= int.Parse((string) ns_xpaths[colName]);

					string mashedXpath	= curXpath;
	        		if(!isTrailingSlash) { mashedXpath += "/"; }
					xpathCounter.Add(mashedXpath + colName + "[" + currentIndex + "]");
	        	}
			}
			return xpathCounter;
		}		

		/// <summary>
		/// Checks to see if column name is in sqlite table definition syntax.
		/// UniSampleColumnX1[1]. Where 1 can be any integer.
		/// </summary>
		/// <param name="colName">Column name being tested.</param>
		/// <returns>True if colname is in valid SQLite column format.</returns>
		public bool IsIndexedPath(string colName) {
			bool success 	= false;
        	string sqlColName = colName;
        	int open_brack;

        	// Only the last step of a path such as "/a/b[3]" is checked.
        	if (colName.StartsWith("/") && colName.Length > 1) {
				sqlColName	= StringHelper.qt(colName, colName.LastIndexOf("/") + 1);
        	}

        	// Is a [x] present
        	open_brack = sqlColName.IndexOf("[");
        	// Needs a "[", a final "]" and more than two characters; int.Parse then rejects a
        	// non-numeric index such as "[x]".
        	if (open_brack > -1 && sqlColName.EndsWith("]") && sqlColName.Length > 2) {
				string indx = StringHelper.M(sqlColName, open_brack + 1, sqlColName.Length - 1);
        		bool isNUM	= true;
        		try {
					// Only FormatException is caught, so an index too big for int throws
					// OverflowException to the caller.
					int.Parse(indx);
				}
				catch (FormatException) {
					isNUM = false;
				}
				if (isNUM) { success = true; }
			}
			return success;
		}
		/// <summary>
		/// Parse through convoluted target. 
		/// </summary>
		/// <param name="target">Convoluted target from query.</param>
		/// <returns>Same target parsed and seperated as list.</returns>
		private EntryList ExpandXPath(string target) {
			// Split convoluted xpath using wildcard

			string[] xpathList = StringHelper.qS(target, "/");
			EntryList nextXpathParse = new EntryList();
			// Expansion starts from the root, so a relative target is treated as starting at "/".
			nextXpathParse.Add("/");

			for(int i = 0; i < xpathList.Length; i++)
			{
				// Each segment expands the set from the step before; once a step matches nothing
				// the set stays empty for the remaining steps.
				nextXpathParse = ExpandStep(nextXpathParse, xpathList[i]);
			}
			EntryList retvalue = nextXpathParse;
			return retvalue;
		}
        /// <summary>
        /// Retrieves the values of a feed's nodes.
        /// </summary>
        /// <param name="xpath">Specify an xpath to search for and retrieve nodes.</param>
        /// <returns>An array of hashmap rows resulting from the specified xpath.</returns>
		public EntryList ReadRecords(string xpath)
		{
			EntryList		ret			= new EntryList();
			
			// Any exception ends the read and returns only the rows built so far, so a failure
			// partway gives a short result without an error.
			try {
				EntryList		xpaths		= ExpandXPath( xpath );
				for(int xpath_count = 0; xpath_count < xpaths.Count; xpath_count++) {
					string cur_xpath		= (string)xpaths[xpath_count];
					QueryParameters string_to_object_map	= new QueryParameters();

					if ( attrsToRetrieve != null ) {
				        for(int dd = 0; dd < attrsToRetrieve.Length; dd++) {
							// AddTableMap may move the selection, so the row path is selected
							// again before each attribute.
							SelectPath(cur_xpath);
					 		AddTableMap(cur_xpath, attrsToRetrieve[dd], false, dd, string_to_object_map);
				        }
					}
					if ( ShouldOutputAll() ) {
						SelectPath(cur_xpath);
						AddTableMap(cur_xpath, "@", false, 0, string_to_object_map);
					}			
					
				    // "rawxml#"
				    string[] rawxml	= Context != null ? Context.GetInputItem().ListAttrs("rawxml#") : new string[0];
				    for(int i=0; i < rawxml.Length; i++) {
						// A rawxml# input names a path whose value is stored as name="value" text
						// through the Config flag.
						AddTableMap(cur_xpath, Context.GetInput(rawxml[i]), true, i, string_to_object_map);
					}

					// Retrieve all fields that are not attributes.
			        if (attrsToRetrieve == null || attrsToRetrieve.Length == 0)
			        {
						// Grabbing the text of the node
						SelectPath(cur_xpath);
				        EntryList arrXpaths			= SelectNodes(cur_xpath, "");
				        if (arrXpaths.Count > 0) {
							for(int i = 0; i < arrXpaths.Count; i++) {
				            	SelectPath( (string)arrXpaths[i]);

								int no_nodes			= ElementCount();						
								if (no_nodes > 0) {
					            	getNodes(SelectNodes( (string)arrXpaths[i], ""), GetCurrentNodeName(), attrsToRetrieve, string_to_object_map);
								} else {
									if (ShouldOutputAll()) { AddTableMap((string)arrXpaths[i], "@" + GetCurrentNodeName() + "_", false, 0, string_to_object_map); }
									string exposedRPColname	= ResolveAttrName(Context, GetCurrentNodeName());
									string nodetext		= GetValue();
									if (nodetext != null) {
										// A second value for a column turns the string into an
										// EntryList holding both; further values are appended to
										// it.
										if (string_to_object_map[exposedRPColname] != null) {
											if (string_to_object_map[exposedRPColname] is string) {
												EntryList relevantTextHolder = new EntryList();
												relevantTextHolder.Add(string_to_object_map[exposedRPColname]);
												relevantTextHolder.Add(nodetext);
												string_to_object_map[exposedRPColname] = relevantTextHolder;
											} else if (string_to_object_map[exposedRPColname] is EntryList)
												((EntryList)string_to_object_map[exposedRPColname]).Add(nodetext);
										} else string_to_object_map[exposedRPColname] = nodetext;
									}
				        		}
				        	}
						} else {
							// A leaf with no children stores its own text under the selected
							// path's name, and only when the text is not empty.
							if (!String.IsNullOrEmpty(GetValue())) string_to_object_map[GetCurrentNodeName()] = GetValue();
					 	}
					}
					// Empty rows are dropped; the row path goes under "rss:title", which
					// overwrites any column of that name.
					if (string_to_object_map.Count > 0) {
						string_to_object_map["rss:title"] = cur_xpath;
			        	ret.Add(string_to_object_map);
					}
				}
			} catch (Exception) {}
			return ret;
		}
        /// <summary>
        /// Get the names and values of the attributes of the selected node.
        /// </summary>
        public QueryParameters ReadNameValues(string xpath)
		{
			QueryParameters		results					= new QueryParameters();

			SelectPath(xpath);
			// Maps each attribute's local name to its value; prefixes are dropped, so same-named
			// attributes in different namespaces keep only the last one.
			int NSparts = NodeCount();
			for(int i = 0; i < NSparts; i++) {
				results[GetLocalName(i)]				= GetNodeText(i);					
			}
			QueryParameters resp_ref				=  results;
			return resp_ref;
		}

		/// <summary>
		/// Retrieves the text of the nodes within the xpaths, descending into nodes that have children.
		/// </summary>
		private void getNodes(EntryList xpaths, string defaultName, string[] list_nodesToRetrieve, QueryParameters string_to_object_map) {
			// Column names are built from the ancestor names joined by underscores, for example
			// parent "a" with leaf "b" gives "a_b".
			string namespacer = "";
	        if (!String.IsNullOrEmpty(defaultName)) 
				namespacer = defaultName + "_";

			for(int xpath_ind = 0; xpath_ind < xpaths.Count; xpath_ind++) {
				string xpath = (string)xpaths[xpath_ind];
				SelectPath(xpath);
				if (ShouldOutputAll()) AddTableMap(xpath, "@" + namespacer + GetCurrentNodeName() + "_", false, 0, string_to_object_map);
		        // Grab current node's text not subelements
	       		if (ElementCount() > 0) 
	       			getNodes(SelectNodes(xpath, ""), namespacer + GetCurrentNodeName(), list_nodesToRetrieve, string_to_object_map);
		       	else
		       	{
					string exposedRPColname = ResolveAttrName(Context, namespacer + GetCurrentNodeName());
					string nodetext = GetValue();
					if (nodetext != null)
					{
				        if (string_to_object_map.ContainsKey(exposedRPColname)) 
				        {
				            if (string_to_object_map[exposedRPColname] is string)
				            {
	   				  			EntryList relevantTextHolder = new EntryList();
				    			relevantTextHolder.Add(string_to_object_map[exposedRPColname]);
				    			relevantTextHolder.Add(nodetext);
		        				string_to_object_map[exposedRPColname] = relevantTextHolder;
				            }
				            else 
				            {
				                ((EntryList)string_to_object_map[exposedRPColname]).Add(nodetext);
				    		}
				        }
		        	    // No previous entries.
				        else string_to_object_map[exposedRPColname] = nodetext;
				  	}
				}
			}
		}

        /// <summary>
        /// Reads one attribute or sub-path under currentXpath into the row map and returns whether
        /// an attribute matched. Config true stores name="value" text in place of the bare value.
        /// </summary>
        private bool AddTableMap(string currentXpath, string value, bool Config, int rawxmlIndex, QueryParameters string_to_object_map) {
			EntryList temp_things = null;
        	string temp_value = value;
            bool found = false;
            string currentNS = ""; string currentXPath = "";
        	string finValue = null;

			// A value with no "@" is treated as a child path and given a leading slash.
			if (value.IndexOf("@") == -1) {
	        	value = (value.StartsWith("/") ? "" : "/") + value;
			}

			SelectPath(currentXpath);
        	// No slash left means a bare "@attr" or "@ns:attr" on the current node.
        	if (value.IndexOf("/") == -1) {
        		int colon_ind = value.IndexOf("@");
        		value = StringHelper.qt(value, colon_ind + 1);
   				String [] valueList = ApiHelper.ky(value, ":");
   				// namespace present.
   				if (valueList.Length > 1) { currentNS = valueList[0]; currentXPath = valueList[1]; }
   					else { currentNS = ""; currentXPath = valueList[0]; }
        		// In output-all mode every attribute matches, and the name given is used as a
        		// prefix for each column key.
        		if (ShouldOutputAll()) { currentNS = currentXPath; }

		        for(int i = 0; i < NodeCount(); i++) {
			        string attr = GetLocalName(i);
					if ((GetNodeNamespace(i).Equals(currentNS) && GetLocalName(i).Equals(currentXPath)) || ShouldOutputAll()) {
						finValue = GetNodeText(i);
						currentXPath = attr;
		        		found = true;
						if (!Config && Context != null) {
							// Code to dynamically retrieve custom names added to
							// the input through XSL transform.
							currentXPath = ResolveAttrName(Context, currentXPath);
							if (!ApiHelper.jI(Context.GetInput("attrname", rawxmlIndex))) currentXPath = Context.GetInput("attrname", rawxmlIndex);
						}

						if (ShouldOutputAll()) { currentXPath = currentNS + currentXPath; }
				        if (Config) { 
				        	currentXPath = ApiHelper.jB( currentXPath );
			    			// Added quotes around value.
			    			finValue = currentXPath + "=\"" + finValue + "\"";
			    		}
						if (string_to_object_map[currentXPath] != null) {
							if (string_to_object_map[currentXPath] is string) {
	   				  			EntryList relevantTextHolder = new EntryList();
				    			relevantTextHolder.Add(string_to_object_map[currentXPath]);
				    			relevantTextHolder.Add(finValue);
								string_to_object_map[currentXPath] = relevantTextHolder;
							} else if (string_to_object_map[currentXPath] is EntryList)
								((EntryList)string_to_object_map[currentXPath]).Add(finValue);
						} else // No previous entries.
							string_to_object_map[currentXPath] = finValue;

						// Without output-all only the first matching attribute is stored.
						if (!ShouldOutputAll()) break;
					}
		        }
			} else {
				String endValue	= StringHelper.qt(value, value.LastIndexOf("/") + 1);
				bool hasAttributes = true;
	        	int colon_ind = endValue.IndexOf("@");
				if (colon_ind > -1) {
					// Retrieve the namespace and node name
					String endValue2 = StringHelper.qt(endValue, colon_ind + 1);
					// Cuts the "@attr" step off temp_value so that only the element path is
					// expanded.
					temp_value = StringHelper.M(temp_value, 0, temp_value.LastIndexOf("/"));

   					String[] valueList = ApiHelper.ky(endValue2, ":");
   					// namespace present.
   					if (valueList.Length > 1) { 
   						currentNS = valueList[0]; 
   						currentXPath = valueList[1]; 
   					} else { 
   						currentNS = ""; 
   						currentXPath = valueList[0]; 
   					}
				} else hasAttributes = false;

				// HANDLING THE ROOT EDGE CASE
		        if (currentXpath.EndsWith("/")) { currentXpath = StringHelper.M(currentXpath, 0, currentXpath.Length - 1); }
				if (temp_value.StartsWith("/")) { temp_value = StringHelper.qt(temp_value, 1); }
				string big_xpath	= currentXpath + "/" + temp_value;
	    		
	    		temp_things	= ExpandXPath( big_xpath );
				String temp_value2="";
				// Did the user provide a value for the "attrname" parameter
				bool usingAttr	= false;
				if (!Config && Context != null) {
					String valuAttrName	= ResolveAttrName(Context, currentXPath);
					// A map: entry or an attrname input renames the output column; attrname
					// applies last, so it takes priority.
					if (!valuAttrName.Equals(currentXPath)) {
						temp_value2	= valuAttrName;
						usingAttr	= true;
					}
					String optionalAttrname	= Context.GetInput("attrname", rawxmlIndex);
					if (!String.IsNullOrEmpty( optionalAttrname )) {
						temp_value2	= optionalAttrname;
						usingAttr	= true;
					}
				}

				for(int i = 0; i < temp_things.Count; i++) {
		    		SelectPath( (string)temp_things[i] );
					if (hasAttributes) {
					 	for(int ii = 0; ii < NodeCount(); ii++) {
							// Matching needs both the prefix and the local name to agree; an
							// unprefixed request matches only attributes with an empty prefix.
							if (GetNodeNamespace(ii).Equals(currentNS) && GetLocalName(ii).Equals(currentXPath)) {
	        	      			finValue	= GetNodeText(ii);
				        		found	= true;
        	      				if (Config) {
		        	      			currentXPath	= ApiHelper.jB(currentXPath);
        	      					finValue	= currentXPath + "=\"" + finValue + "\"";
		    	    	  		}
								break;
							}
	        	        }
				    }
					else {
        	  			finValue	= GetValue();
						if (Config) { finValue = GetFormattedValue(); }
				    }

					// Without a rename the key is the requested path with its leading marker
					// removed, passed through jB.
					string key = ApiHelper.jB( TrimMarker(value) );
					if (usingAttr) { key = temp_value2; }

					if (string_to_object_map[key] != null) {
						if (string_to_object_map[key] is string) {
   				  			EntryList relevantTextHolder = new EntryList();
		    				relevantTextHolder.Add(string_to_object_map[key]);
		    				relevantTextHolder.Add(finValue);
        					string_to_object_map[key] = relevantTextHolder;
						} else if (string_to_object_map[key] is EntryList)
							((EntryList)string_to_object_map[key]).Add(finValue);
				    // No previous entries.
					} else string_to_object_map[key] = finValue;
				} 
			}
			return found;
		}

		public int CountPaths(string xpath)
		{
			// Counts the concrete paths a wildcard path expands to.
			int count	= ExpandXPath(xpath).Count;
			return count;
		}
		/// <summary>
		/// Adds namespaces to a source so that attributes with namespaces can be parsed correctly.
		/// </summary>
		/// <param name="config">Should take the form of namespace string as a key followed by an
		/// equals and the value. See example below.</param>
		/// <example>RssXmlNavigator.ApplyConfig("CustomNamespace=bigfile:BigFile/NS");</example>
		public void ApplyConfig(String config)
		{
			// A value holding a second "=" splits into more than two parts and is rejected.
			string[] 	param_vars = ApiHelper.ky(config, "=");
	        // All configs must be a name value pair.
			if (param_vars.Length!=2) 
				throw new ArgumentException("The config must be a key-value pair.");
	        
	        // DefaultOutputAll is handled here, and bad boolean input turns it off; every other
	        // key is passed on to the parser.
	        if (param_vars[0].ToLower().Equals("defaultoutputall")) {
				// Handle exceptions for bad boolean input
				try { getAll = RSBUtils.GetAsBool(param_vars[1]); }
					catch (RSBException) { getAll = false; }
			} else ((nsoftware.IPWorks.EXMLp)Document).Config(config);
		}
		/// <summary>
		/// Utility function to determine if the parent should return all the values of
		/// an XML feed.
		/// </summary>
		/// <returns>
		/// True if DefaultOutputAll=true and no attrName is supplied.
		/// </returns>
		public bool ShouldOutputAll() { bool result = (getAll == true && (attrsToRetrieve == null || attrsToRetrieve.Length == 0 )); 
			return result; 
		}
		public string GetValue(string xpath, string colname)
		{
			string found = this.FindValue(xpath, colname, "");
			return found;
		}
		/// <summary>
		/// Returns the value of colname at xpath, or the element text when colname is empty;
		/// returns "" when nothing matches or the path fails. A non-null colname replaces the
		/// attribute list for the rest of this object's life.
		/// </summary>
		public string FindValue(string xpath, string colname, string option)
		{
			String		found			= "";
			string 		attempted_ns	= null;
			string 		attempted_xpath	= null;
			EntryList	results			= new EntryList();

			// Need to bypass the attrToRetrieve / colname dicotomy
			//  potentially just use strings when passing values.
	        if (colname != null) {
				attrsToRetrieve = new string[1];
				if (!colname.StartsWith("@")) { colname = "@" + colname; }

				attrsToRetrieve[0]	= colname;
			}
	        // Parse filter from path
        	int open_brack		= xpath.IndexOf("[@");

			// Handles a filter of the form path[@attr='value'], with the rows read and then kept
			// only where attr equals value.
			if (open_brack > -1) {
				// Handle setting the filter
				string value_path		= StringHelper.M(xpath, 0, xpath.IndexOf("[@"));
				string filter			= StringHelper.qt(xpath, xpath.IndexOf("[@") + 2);
				// Skips the "=" and the opening quote and drops the closing quote; for "a='x']"
				// this gives x.
				string filter_criteria	= StringHelper.M(filter, filter.IndexOf('=') + 2, filter.IndexOf(']') - 1);
				filter					= StringHelper.M(filter, 0, filter.IndexOf('='));

				String[] temp			= attrsToRetrieve;
				// The filter attribute goes first so that every row read holds it next to the
				// requested columns.
				attrsToRetrieve			= new string[temp.Length + 1];
				attrsToRetrieve[0]		= "@" + filter; 
		        for(int k=1; k < attrsToRetrieve.Length; k++) 
					attrsToRetrieve[k]	= temp[k-1];

				EntryList found_items	= ReadRecords(value_path);
		        
		        for (int i = 0; i < found_items.Count; i++) { 
					QueryParameters row = (QueryParameters)found_items[i];				
					// Rows where the filter column holds an EntryList never equal the criteria and
					// are skipped.
					if (row.ContainsKey(filter) && row[filter].Equals(filter_criteria)) {  
						results.Add(row);
					}
				}	
			} else {
				if (!String.IsNullOrEmpty(colname)) {
		        	// Attempt attribute-name to XPath parsing.
					String[] ns_splitter	= ApiHelper.ky(colname, ":");
			
					if (ns_splitter.Length > 1) { 
		        		attempted_ns			= ns_splitter[0]; 
		        		if (attempted_ns.StartsWith("@")) attempted_ns = StringHelper.qt(attempted_ns, 1);
		        		attempted_xpath				= ns_splitter[1]; 
	        		} else { attempted_ns = ""; attempted_xpath = ns_splitter[0]; }
	        	}
				try {
					SelectPath(xpath);
				} catch (Exception) {
		        	return "";
		        }
				if (String.IsNullOrEmpty( colname )) found = GetValue();
				else {
		        	// Only the first attribute matching both prefix and name is returned.
		        	int count		= NodeCount();
					for(int i = 0; i < count; i++) {
						// There are either 1 or no namespaces in the list
			       		if (GetNodeNamespace(i).Equals(attempted_ns) && (GetLocalName(i).Equals(attempted_xpath) || GetLocalName(i).Equals(TrimMarker(attempted_xpath)))) {
			        		found			= GetNodeText(i);
			                return found;
						}
		        	}
	        	}
			}
			int resultCount		= results.Count;
			// With several filtered rows the last one that matches wins.
			for(int i = 0; i < resultCount; i++) {
				QueryParameters row = (QueryParameters)results[i];
				ParameterEnumerator keys = row.jY();
				while (keys.qk()) {
					string key = (string)keys.qf();
					if (!String.IsNullOrEmpty(colname) && (key.Equals(colname) || key.Equals(TrimMarker(colname)))) {
						found = (string)row[key];
						break;
					}
		        }
			}
			// A null value becomes "", so callers always get a string.
			string response = (found == null ? "" : found);
			return response;
		}
		private string TrimMarker(string name)
		{
			string ret = (name.StartsWith("@") || name.StartsWith("/") ? StringHelper.qt(name, 1) : name);
			return ret;
		}
		/// <summary>
		/// Cleans the column names of RSB's syntactic overhead.
		/// 
		/// Assumes the column name is delimited by underscores.
		/// </summary>
		/// <param name="context">Take in the stylesheet's context to access the Feed's namespaces.</param>
		/// <param name="columnname">The hideous, byzantine column name computed by RSB's XSL transforms.</param>
		/// <returns>Returns the mapped name if the column name is mapped. If not then
		/// return the column name without namespace prefixes.
		/// </returns>
		public string ResolveAttrName(RSBContext context, string columnname)
		{
			// The member Context is tested, not the parameter; with no member context names come
			// back unchanged.
			if (Context == null) 
				return columnname;

			string newParseJob = "";
			// Removes the prefix from each underscore part, for example "a:x_b:y" becomes "x_y".
			string[] mochaArray	= ApiHelper.ky(columnname, "_");
			for (int i = 0; i < mochaArray.Length; i++) {
				string[] nsBreakUp = ApiHelper.ky(mochaArray[i], ":");
				if (i > 0)
					newParseJob += "_";
			
				newParseJob += nsBreakUp[nsBreakUp.Length - 1];
			}
			
			string[] z	= {"map:*"};
			QueryParameters meeps	= ReadInputs(context, z);
			ParameterEnumerator	keys		= meeps.jY();

			while (keys.qk()) {
				string key = (string) keys.qf();
				// A map:<name> input replaces the computed name; the comparison ignores case and
				// skips the four-character "map:" prefix.
				if (columnname != null && key != null && columnname.ToLower().Equals(StringHelper.qt(key,4).ToLower())) {
					newParseJob = (string)meeps[key];
					break;
				}
			}
			
			string result = newParseJob;
			return result;
		}

		public static QueryParameters ReadInputs(RSBContext context, string[] patterns)
		{
			QueryParameters idhoffsleafjd	= new QueryParameters();

			for(int a = 0; a < patterns.Length; a++) {
				string[]	var	= context.GetInputItem().ListAttrs(patterns[a]);
				for(int i = 0; i < var.Length; i++)
				{
					string key = var[i];
					string value = context.GetInput(key);
					idhoffsleafjd[key] = value;
				}
			}
			
			return idhoffsleafjd;
		}
		/// <summary>
		/// Writes each matching value at xpath to the output as name#. Does nothing once the output
		/// item has an attrName.
		/// </summary>
		public void SetOutputValue(string name, string xpath, string attr)
		{
			if (Document == null) throw new OperationException("Internal error. xmlDoc must be initialized before calling GetValueFromResponse.");

			if (Context != null && Context.GetOutputItem().GetAttr("attrName") != null) return;
		
			if ( !String.IsNullOrEmpty( attr ) ) {
				attrsToRetrieve = new string[1];
				if (!attr.StartsWith("@")) { attr = "@" + attr; }

				attrsToRetrieve[0] = attr;
			}

			int open_brack		= xpath.IndexOf("[@");
			// Grab filter and convoluted filter path.
			if (open_brack > -1) {
				try {
					string value_path	= StringHelper.M(xpath, 0, xpath.IndexOf("[@"));
					string filter		= StringHelper.qt(xpath, xpath.IndexOf("[@") + 2);
					string filter_criteria	= StringHelper.M(filter, filter.IndexOf('=') + 2, filter.IndexOf(']') - 1);
					filter				= StringHelper.M(filter, 0, filter.IndexOf('='));

					// Retrieve appropriate row set
					String[] temp		= attrsToRetrieve;
					attrsToRetrieve		= new string[temp.Length + 1];
					attrsToRetrieve[0]	= "@" + filter;
				    for(int j2 = 1; j2 < attrsToRetrieve.Length; j2++) 
						attrsToRetrieve[j2]	= temp[j2-1];
		
					EntryList found_items	= ReadRecords(value_path);
					for (int i = 0; i < found_items.Count; i++) { 
						QueryParameters row = (QueryParameters)found_items[i];
						// Check that filter's value is accetable
						if (row.ContainsKey(filter)) {
							bool filter_is_good	= false;
							if (row[filter] is string) {
								filter_is_good = row[filter].Equals(filter_criteria);
							} else if (row[filter] is EntryList) {
								// A filter column with several values is checked only by its first
								// value.
								filter_is_good = ((EntryList)row[filter])[0].Equals(filter_criteria);
							}
							if (filter_is_good) {
	    						// Retrieve the value in the column.
								if (String.IsNullOrEmpty( attr )) { 
									// The row's position is used as the XPath index, so rows and
									// nodes must stay in the same order.
									SelectPath(value_path + "[" + (i+1) + "]");
	    				   			Context.SetOutput(name + "#", GetValue() ); 
								} else if (row.ContainsKey( TrimMarker(attr) )) {
									String found = (string) row[TrimMarker(attr)];
	    				   			Context.SetOutput(name + "#", found ); 
	        				    }
						    }
						}
					}
				} catch (Exception) {}
			} else {
				// Most common case for: xpath with or without an attribute name.
				try {
					// Splits off the last step so that wildcard and indexed matches come from
					// SelectNodes.
					int last_divider = xpath.LastIndexOf("/");
					string path = StringHelper.M(xpath, 0, last_divider);
					string last_node = StringHelper.qt(xpath, last_divider + 1);
					
					SelectPath(path);
					EntryList possible_paths	= SelectNodes(path, last_node);
					for(int i = 0; i < possible_paths.Count; i++)
					{
						SelectPath( (string) possible_paths[i]);
						if (String.IsNullOrEmpty( attr )) Context.SetOutput(name + "#", GetValue() );
						else {
							int no_nodes	= NodeCount();
							for(int ii = 0; ii < no_nodes; ii++) {
								// Every matching attribute on every path adds an output value.
								if (GetLocalName(ii).Equals(attr) || GetLocalName(ii).Equals(TrimMarker(attr))) { Context.SetOutput(name + "#", GetNodeText(ii)); }
							}
						}
					}
				} catch (Exception) {}
			}
		}

		#region Wrappers. Move every breath made by input to this prison.

		/// <summary>
		/// Count the number of columns in the return row. 
		/// </summary>
		public virtual int NodeCount()
		{
			int ColCount	= ((nsoftware.IPWorks.EXMLp)Document).SelectedAttributeCount;
			return ColCount;
		}

		/// <summary>
		/// Get the attribute's name for the specified attribute in the selected xpath.
		/// </summary>
		/// <param name="index">Index for selected xpath's attribute.</param>
		/// <returns>String containing the name of chosen xpath's specified attribute.</returns>
		public virtual string GetLocalName(int index)
		{
			string name_of_attribute = ((nsoftware.IPWorks.EXMLp)Document).get_SelectedAttributeName(index);
			return name_of_attribute;
		}

		public virtual string GetNodeValue(int index)
		{
			string			ns_scope				= ((nsoftware.IPWorks.EXMLp)Document).get_SelectedAttributeNamespaceURI(index);
			return ns_scope;
		}

		/// <summary>
		/// Get the namespace prefix of the specified attribute in the selected xpath.
		/// </summary>
		public virtual string GetNodeNamespace(int index)
		{
			string		ns_prefix	= ((nsoftware.IPWorks.EXMLp)Document).get_SelectedAttributeNamespacePrefix(index);
			return ns_prefix;
		}
		public virtual string GetNodeText(int index)
		{
			string 		fieldValue 			= ((nsoftware.IPWorks.EXMLp)Document).get_SelectedAttributeValue(index);
			return fieldValue;
		}
		public virtual int ElementCount()
		{
			int 		totalNodes 			= ((nsoftware.IPWorks.EXMLp)Document).SelectedNodeCount;
			return totalNodes;
		}
		public virtual string GetQualifiedName(int index)
		{
			string		nodeExposedName					= ((nsoftware.IPWorks.EXMLp)Document).get_SelectedNodeName(index);
			return nodeExposedName;
		}
		public virtual string GetNamespaceUri(int index)
		{
			string ns_identify 	= ((nsoftware.IPWorks.EXMLp)Document).get_SelectedNodeNamespaceURI(index);
			return ns_identify;
		}
		public virtual string GetPrefix(int index)
		{
			string default_text = ((nsoftware.IPWorks.EXMLp)Document).get_SelectedNodeNamespacePrefix(index);
			return default_text;
		}
		public virtual string GetNodeKind(int index)
		{
			string retrieved_text	= ((nsoftware.IPWorks.EXMLp)Document).get_SelectedNodeValue(index);
			return retrieved_text;
		}
		public virtual string GetCurrentNodeName()
		{
			string		decimated_xpath		= ((nsoftware.IPWorks.EXMLp)Document).SelectedXPath;
			return decimated_xpath;
		}
		public virtual string GetInnerText()
		{
			string 		what_am_i 			= ((nsoftware.IPWorks.EXMLp)Document).SelectedElementType;
			return what_am_i;
		}
		public virtual string GetOuterXml()
		{
			string 		selected_root 		= ((nsoftware.IPWorks.EXMLp)Document).SelectedElementName;
			return selected_root;
		}

		public virtual string GetRootPath()
		{
			string		value_of_xpath		= ((nsoftware.IPWorks.EXMLp)Document).CurrentPath;
			return value_of_xpath;
		}
		/// <summary>
		/// Set the XPath. 
		/// </summary>
		/// <param name="xpath">
		/// An xpath such as '//_lion'.
		/// </param>
		public virtual void SelectPath(string xpath)
		{
			((nsoftware.IPWorks.EXMLp)Document).Xpath = xpath;
		}
		/// <summary>
		/// Verifies that the xpath contains values.
		/// </summary>
		/// <param name="xpath">XPath to be checked.</param>
		public virtual bool HasXPath(string xpath)
		{
			bool contains_xpath 		
				= ApiHelper.Q(	((nsoftware.IPWorks.EXMLp)Document).Config("HasXPath=" + xpath), false);
			
			return contains_xpath;
		}

		public virtual string GetAttributeValue()
		{
			string 		sel_default_text 	= ((nsoftware.IPWorks.EXMLp)Document).SelectedElementDefaultText;
			return sel_default_text;
		}
		public virtual string GetFormattedValue()
		{
			string 		hardcoded			= ((nsoftware.IPWorks.EXMLp)Document).SelectedNode;
			return hardcoded;
		}
		public virtual string GetValue()
		{
			string 		sel_rv_text 		= ((nsoftware.IPWorks.EXMLp)Document).SelectedElementText;
			return sel_rv_text;
		}
		/// <summary>
		/// Get the name of the specified child node id of the selected root node.
		/// </summary>
		/// <param name="index">Index position of a child node.</param>
		/// <returns>Name of nth child node of selected root.</returns>
		public virtual string GetChildName(int index)
		{
			string 		childNode 			= ((nsoftware.IPWorks.EXMLp)Document).get_SelectedElementChild(index);
			return childNode;
		}
		/// <summary>
		/// Count the number of children the current root node contains.
		/// It is important to remember that nodes without value are not counted.
		/// </summary>
		/// <returns>Node Cound.</returns>
		public virtual int GetAttributeCount()
		{
			int NC					= ((nsoftware.IPWorks.EXMLp)Document).SelectedElementChildCount;
			return NC;
		}
		public virtual string GetNodeName(int index)
		{
			string		localname				= ((nsoftware.IPWorks.EXMLp)Document).get_SelectedElementLocalName(index);
			return localname;
		}

		public static string RootPath = "/";

		#endregion
    }
}
