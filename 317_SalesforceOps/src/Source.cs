using System;
using MelmeTro;

namespace SalesforceOps
{
	/// <summary>
	/// This class takes care of building the list of records from a raw query response.
	/// </summary>
	internal sealed class QueryResultBuilder : ISoapClient
	{
		private CommandContext context = null;
		private string resultPath = null;
		private bool firstBatch = true;
		private NodeDictionary columnMap = new NodeDictionary();
		private XmlRowMapper rowMapper = null;
		private PathCursor parser = null;
		private NodeDictionary pathCounters = null;
		private DescriptionBuilder elementPath = new DescriptionBuilder();
		private NodeDictionary currentRecord = null;
		private string currentColumn = null;
		private string currentValue = null;
		private string sizeValue = null;
		private string doneValue = null;
		private string queryLocatorValue = null;
		private NodeList records = null;
		private string encoding = ConnectionUtils.n;
		private ParseFailure parseError = null;

		/// <summary>
		/// Constructor takes the command context as an argument.
		/// </summary>
		/// <param name="rc"> The context which holds active connection details of the Salesforce server.</param>
		public QueryResultBuilder(CommandContext rc)
		{
			this.context = rc;
		}

		/// <summary>
		/// Builds the list of records from a raw query response.
		/// </summary>
		/// <param name="b">A raw response that will be parsed.</param>
		/// <returns>The list of records.</returns>
		public NodeList ParseRecords(byte[] b)
		{
			NodeList s = new NodeList();

			// In streaming mode each call builds a fresh parser and record list, so results from
			// an earlier response are never returned again.
			if (!firstBatch)
			{
				parser = new PathCursor();
				parser.Ew(this);
				parser.EU(false);
				parser.EO(false);

				// A trailing "/" is dropped so the path compares equal to the tracked element
				// path, which never ends in "/".
				if (resultPath.EndsWith("/"))
				{
					int length = resultPath.Length;
					resultPath = StringUtil.c(resultPath, 0, length - 1);
				}
				records = new NodeList();
			}

			// A non-empty path left from a previous parse means the last response did not close
			// every tag it opened.
			if (elementPath.nU() != 0)
			{
				throw ErrorMessages.CreateException("QueryException", "The response received from Salesforce was invalid.", new object[0]);
			}

			if (firstBatch)
			{
				if (b == null)
				{
					throw new ConfigurationException("Unable to do a " + context.yA("method") + " on " + context.yA("url"));
				}

				string rawresponse = ConnectionUtils.Ky(b);

				rowMapper = new XmlRowMapper(context, rawresponse);

				// When a column map is set, only mapped source columns are output, renamed to
				// their targets; otherwise every column is copied as read.
				if (columnMap.nc().nw())
				{
					string queryLocator = GetQueryLocator();
					NodeList list = rowMapper.ReadRows(resultPath);
					int i2 = list.nA();
					for (int i = 0; i < i2; i++)
					{
						NodeDictionary map = LowercaseKeys((NodeDictionary)list.nF(i));

						NodeDictionary mm = new NodeDictionary();

						ChildNodeCursor ii = columnMap.nc();
						while (ii.nw())
						{
							string src = (string)ii.nA();
							string tgt = (string)columnMap.nE(src);

							// Source keys are matched lowercase because LowercaseKeys lowercased
							// the row keys.
							src = src.ToLower();

							// An absent source column still yields an empty target so every row
							// has the same keys, except targets ending in "#", which are left out.
							if (!map.ContainsKey(src))
							{
								//blank the element
								if (!tgt.EndsWith("#"))
									mm.nM(tgt, "");

								continue;
							}

							if (map.nE(src) is String)
							{
								// Two sources mapping to the same target merge into a two-item
								// list.
								if (mm.Contains(tgt))
								{
									NodeList vv = new NodeList();
									vv.Add(mm.nE(tgt));
									vv.Add(map.nE(src));
									mm.ns(tgt);
									mm.nM(tgt, vv);
								}
								else
								{
									mm.nM(tgt, (String)map.nE(src));
								}
							}
							else
							{
								// List-valued columns always get a target ending in "#", marking
								// the value as a list; each item is stored as a string.
								if (!tgt.EndsWith("#"))
									tgt = tgt + "#";

								NodeList vv = new NodeList();
								NodeList ssp = (NodeList)map.nE(src);
								for (int x = 0; x < ssp.nA(); x++)
								{
									vv.Add(String.Empty + ssp.nF(x));

								}
								mm.nM(tgt, vv);
							}

						}

						// The locator is attached to every row so callers can request the next
						// page from any record.
						if (!ConnectionUtils.xR(queryLocator))
						{
							mm.nM("querylocator", queryLocator);
						}

						s.Add(mm);
					}
				}
				else
				{
					NodeList list = rowMapper.ReadRows(resultPath);
					int i2 = list.nA();
					for (int i = 0; i < i2; i++)
					{
						NodeDictionary map = (NodeDictionary)list.nF(i);
						NodeDictionary mm = new NodeDictionary();

						ChildNodeCursor ii = map.nc();
						while (ii.nw())
						{
							string src = (string)ii.nA();

							mm.nM(src, map.nE(src));
						}

						s.Add(mm);
					}
				}
			}
			else
			{
				string altc = "";
				try
				{
					// Falls back to the default byte conversion if the configured encoding fails.
					altc = ConnectionUtils.xR(b, encoding);
				}
				catch (Exception)
				{
					altc = ConnectionUtils.Ky(b);
				}

				parseError = null;
				parser.sD(altc);
				// Errors raised inside the text callback are held and thrown here, after parsing,
				// since the callback cannot abort the parse itself.
				if (parseError != null)
				{
					throw parseError;
				}

				s = records;
			}

			return s;
		}

		//Sets whether the response is read whole (true) or streamed
		// through the SAX style callbacks (false).
		public void SetFirstBatch(bool value)
		{
			firstBatch = value;
		}

		//SAX parse method helper. Resets state between sets of results.
		public void ResetState()
		{
			columnMap.Clear();
			this.pathCounters = new NodeDictionary();


			elementPath = new DescriptionBuilder();
			this.currentRecord = null;
			currentColumn = null;
			currentValue = null;
		}

		/// <summary>
		/// Query Path setter. Sets the String that represents the path to the list tag.
		/// </summary>
		/// <param name="path">A String representing path to the list tag.</param>
		public void SetResultPath(string path)
		{
			resultPath = path;
		}

		private string GetQueryLocator()
		{
			string path = "/soapenv:Envelope/soapenv:Body/queryResponse/result/queryLocator";

			NodeList list = rowMapper.ReadRows(path);

			// No locator element yields "", which the caller treats as no locator to attach.
			if (list.nA() < 1)
			{
				return "";
			}
			else
			{
				String val = (String)((NodeDictionary)list.nF(0)).nE("queryLocator");
				return val;
			}
		}

		/// <summary>
		/// Returns null for null input; non-string keys are kept unchanged.
		/// </summary>
		private NodeDictionary LowercaseKeys(NodeDictionary source)
		{
			if (source == null)
			{
				return null;
			}
			else
			{
				NodeDictionary nm = new NodeDictionary();
				ChildNodeCursor ii = source.nc();

				while (ii.nw())
				{
					object src = ii.nA();
					object val = source.nE(src);

					if (src is string)
					{
						nm.nM(((string)src).ToLower(), val);
					}
					else
						nm.nM(src, val);
				}

				return nm;
			}
		}

		//SAX style callback method. Not used.
		public void SetElementIndex(int index, string name)
		{
		}

		//SAX style callback method. Used to append chunks of character data, within
		// a tag, to the value.
		public void AppendResponseChunk(byte[] b)
		{
			try
			{
				// Text is kept only while a value is being collected, that is, after StartElement
				// set currentValue to "".
				if (currentValue != null)
					currentValue += ConnectionUtils.xF(ConnectionUtils.xR(b, encoding));
			}
			catch (Exception)
			{
				// A conversion failure empties the value and records the error for ParseRecords to
				// throw.
				currentValue = "";
				parseError = ErrorMessages.CreateException("soap", "Unable to process SOAP response, conversion from byte to string failed.", new object[0]);
			}
		}

		//SAX style callback method. Not used.
		public void OnElementText(string text)
		{

		}

		//SAX style callback method. Records the value of a tag in the current
		// record.
		public void EndElement(string uri, string qName, string localName, bool isEmpty)
		{
			string cPath = elementPath.nt();

			// Closing the result-path tag ends a record; the record is added only if its opening
			// tag created one.
			if (cPath.Equals(resultPath))
			{
				if (this.currentRecord != null)
				{
					records.Add(this.currentRecord);
				}
				this.currentRecord = null;
			}

			if ((this.currentRecord != null) && (currentColumn != null) && (currentValue != null))
			{
				if (this.currentRecord.ContainsKey(currentColumn))
				{
					object compar = this.currentRecord.nE(currentColumn);
					// A repeated column turns its single string into a list of [first, new]; later
					// repeats append to that list.
					if (compar is string)
					{
						string cpstr = (string)compar;
						NodeList cparr = new NodeList();
						cparr.Add(cpstr);
						cparr.Add(currentValue);
						this.currentRecord.nM(currentColumn, cparr);
					}
					else if (compar is NodeList)
					{
						NodeList cplist = (NodeList)compar;
						cplist.Add(currentValue);
					}
				}
				else
				{
					this.currentRecord.nM(currentColumn, currentValue);
				}
			}

			if (localName.Equals("done") && (elementPath.nP("result/done") != -1))
			{
				this.doneValue = currentValue;
			}
			else if (localName.Equals("queryLocator") && (elementPath.nP("result/queryLocator") != -1))
			{
				this.queryLocatorValue = currentValue;
			}
			else if (localName.Equals("size") && (elementPath.nP("result/size") != -1))
			{
				this.sizeValue = currentValue;
			}

			// Trims "/" plus the local name off the tracked path, undoing the append made in
			// StartElement; tags must arrive properly nested for this to stay correct.
			int curLength = (elementPath.nU());
			string curPath = elementPath.nt();
			elementPath.nB(curLength - (localName.Length + 1));

			// Counters for a value tag are keyed by its parent path, the container whose groups
			// are being counted.
			if (currentValue != null)
			{
				curPath = elementPath.nt();
			}

			//Info
			NodeList info = null;

			if (!this.pathCounters.ContainsKey(curPath))
			{
				info = new NodeList();
				info.Add(0);
				info.Add(new NodeDictionary());

				this.pathCounters.nM(curPath, info);
			}
			else
			{
				info = (NodeList)this.pathCounters.nE(curPath);
			}

			int counter = (int)info.nF(0);

			if (this.currentRecord != null)
			{
				if (currentValue == null)
				{
					// A closing container tag with no collected value counts one more group under
					// this path, so columns seen fewer times than the count are padded with ""
					// below to keep repeated fields aligned by position.
					info.nl(++counter, 0);

					//Info2
					NodeDictionary nt = (NodeDictionary)info.nF(1);

					ChildNodeCursor ii = nt.nc();
					while (ii.nw())
					{
						string src = (string)ii.nA();
						object val = this.currentRecord.nE(src);
						int cv = (int)nt.nE(src);

						// Example: counter 3 and a column last set at group 1 gives two padding
						// steps, appending "" twice.
						int cplen = counter - cv;
						for (int q = 0; q < cplen; q++)
						{
							nt.nM(src, ++cv);
							if (val is string)
							{
								string cpstr = (string)val;
								NodeList cparr = new NodeList();
								cparr.Add(cpstr);
								cparr.Add("");
								this.currentRecord.nM(src, cparr);
								val = cparr;
							}
							else if (val is NodeList)
							{
								NodeList cplist = (NodeList)val;
								cplist.Add("");
							}
						}
					}
				}
				else
				{
					//Info2
					NodeDictionary nt = (NodeDictionary)info.nF(1);
					int cv = 0;
					if (nt.ContainsKey(currentColumn))
					{
						cv = (int)nt.nE(currentColumn);
					}
					else if (counter >= 1)
					{
						object pfv = this.currentRecord.nE(currentColumn);
						if (pfv is string)
						{
							NodeList cparr = new NodeList();
							for (int i = 0; i < counter; i++)
							{
								cparr.Add("");
								cv++;
							}
							cparr.Add(pfv);
							this.currentRecord.nM(currentColumn, cparr);
						}
					}
					nt.nM(currentColumn, ++cv);
				}
			}


			currentValue = null;

		}

		//SAX style callback method. Not used.
		public void OnDocumentName(string name)
		{
		}

		//SAX style callback method. Not used.
		public void OnAttributes(string name, string[] attributes)
		{
		}

		//SAX style callback method. Not used.
		public void OnPrefixMapping(string name)
		{
		}

		//SAX style callback method. Not used.
		public void OnProcessingInstruction(string name)
		{
		}

		//SAX style callback method. Not used.
		public void OnSkippedEntity(string name)
		{
		}

		//SAX style callback method. Not used.
		public void OnComment(string name, string value)
		{
		}


		//SAX style callback method. Tracks the path of an opened tag and
		// starts collecting its value if it is one we need.
		public void StartElement(string uri, string qName, string localName, bool isEmpty)
		{
			//Scan path
			elementPath.nE("/" + localName);
			string cPath = elementPath.nt();

			if (cPath.Equals(resultPath))
			{
				//create a new map
				this.currentRecord = new NodeDictionary();
			}

			//if its the done tag then we collect its value
			if (localName.Equals("done") && (elementPath.nP("result/done") != -1))
			{
				currentValue = "";
			}
			//if its the queryLocator tag then we collect its value
			else if (localName.Equals("queryLocator") && (elementPath.nP("result/queryLocator") != -1))
			{
				currentValue = "";
			}
			//if its the size tag then we collect its value
			else if (localName.Equals("size") && (elementPath.nP("result/size") != -1))
			{
				currentValue = "";
			}

			// Only tags strictly below the result path inside an open record become columns;
			// others collect no column value.
			if ((elementPath.nP(resultPath) == -1) || (elementPath.nU() <= resultPath.Length) || (this.currentRecord == null))
			{
				currentColumn = null;
			}
			else
			{
				// Nested tags flatten into one column name: the first segment as is, deeper
				// segments with any "prefix:" cut off, joined with "_". Example: "Owner/sf:Name"
				// becomes "Owner_Name".
				currentColumn = StringUtil.nE(elementPath, resultPath.Length + 1);
				if (currentColumn.IndexOf('/') != -1)
				{
					string[] cSplits = StringUtil.nM(currentColumn, "/");
					for (int i = 0; i < cSplits.Length; i++)
					{
						string cAddon = cSplits[i];
						if (i != 0)
						{
							int cIndex = cSplits[i].IndexOf(':');
							if (cIndex != -1)
							{
								cAddon = cSplits[i].Substring(cIndex + 1);
							}
							currentColumn = currentColumn + "_" + cAddon;
						}
						else
						{
							currentColumn = cAddon;
						}
					}
				}

				currentValue = "";
			}
		}

		//SAX style callback method. Not used.
		public void OnEntityReference(string name, string value)
		{

		}
	}

	/// <summary>
	/// This class represents the command that gets executed when the salesforceQuery is to be executed.
	/// </summary>
	internal class SalesforceQueryOperation : SalesforceCommand2, ICommand
	{

		public string GetDescription()
		{
			string info = "" + "<rsb:info desc='Executes a query against your Saleforce account and returns data that matches the specified criteria. If you query for a field of type Base64, only 1 record will be returned.'>" + SalesforceCommand2.NamespaceHeader + SalesforceCommand2.InputsXml + "<input name='query' desc='Query string that specifies the object to query, the fields to return, and any conditions.' required='true' /><input name='batchsize' desc='The maximum number of records to return in a single batch. Salesforce.com may enforce minimum and maximum values.' default='500' /><output name='done' desc='Boolean that indicates if all of the records have been returned. If false, the querylocator value can be passed to subsequent calls to &apos;salesforceQueryMore&apos;.' /><output name='querylocator' desc='Server-side query identifier for calls to &apos;salesforceQueryMore&apos;. Use this value for the first call to &apos;salesforceQueryMore&apos;.' /><output name='totalrecords' desc='The total number of records matching the query.' /><output name='*' desc='Further output varies dependent upon the query.' />" + SalesforceCommand2.DefaultKey + "</rsb:info>";
			return info;
		}

		public void Execute(CommandContext rc)
		{
			if (ConnectionUtils.ni())
			{
				ConnectionUtils.xE(rc, null);
			}
			if (ConnectionUtils.xR(rc.yA("query")))
				throw ErrorMessages.CreateException("QueryException", "The 'query' input attribute must be specified.", new object[0]);

			this.outputContext = rc;

			string query = rc.yA("query").ToLower();

			// Queries asking for deleted records go to the query-all action, since the regular
			// query action is used for all other queries. The match is on the lowercased text, so
			// case does not matter but spacing does.
			if (query.Contains("isdeleted = true"))
			{
				this.Execute(rc, SalesforceCommand2.QueryAllAction, "Query");
				this.ReportResults(rc, "", SalesforceCommand2.QueryAllAction);
			}
			else
			{
				this.Execute(rc, SalesforceCommand2.QueryAction, "Query");
				this.ReportResults(rc, "", SalesforceCommand2.QueryAction);
			}
		}
	}


	/// <summary>
	/// This class represents the command that gets executed when the salesforceQueryMore is to be executed.
	/// </summary>
	internal class SalesforceQueryMoreOperation : SalesforceCommand2, ICommand
	{

		public string GetDescription()
		{

			string info = "" + "<rsb:info desc='Executes a query against your Saleforce account and returns data that matches the specified criteria.'>" + SalesforceCommand2.NamespaceHeader + SalesforceCommand2.InputsXml + "<input name='querylocator' desc='Query locator as returned from a previous call to &apos;saleforceQuery&apos;.' required='true' /><input name='batchsize' desc='The maximum number of records to return in a single batch. Salesforce.com may enforce minimum and maximum values.' default='500' /><output name='done' desc='Boolean that indicates if all of the records have been returned. If false, the querylocator value can be passed to subsequent calls to &apos;salesforceQueryMore&apos;.' /><output name='querylocator' desc='Server-side query identifier for calls to &apos;salesforceQueryMore&apos;. You must use this value to retrieve the next batch of records.' /><output name='totalrecords' desc='The total number of records matching the query.' /><output name='*' desc='Output varies.' />" + SalesforceCommand2.DefaultKey + "</rsb:info>";

			return info;
		}

		public void Execute(CommandContext rc)
		{

			if (ConnectionUtils.ni())
			{
				ConnectionUtils.xE(rc, null);
			}
			// A page request cannot proceed without the locator from a previous query.
			if (ConnectionUtils.xR(rc.yA("querylocator")))
			{
				throw ErrorMessages.CreateException("QueryException", "The 'querylocator' input attribute must be specified.", new object[0]);
			}

			this.outputContext = rc;
			this.Execute(rc, SalesforceCommand2.QueryMoreAction, "Query");
			this.ReportResults(rc, "", SalesforceCommand2.QueryMoreAction);
		}

	}
}
