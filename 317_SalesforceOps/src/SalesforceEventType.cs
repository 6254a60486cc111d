/*
 * Builds and sends a SOAP request to Salesforce, turns the reply into row dictionaries, and adds
 * two record commands and a message table. SoapServiceClient collects envelope parts and a record
 * path through its Add and Set methods, and ExecuteSoapService then sends the envelope. Rows come
 * from one of two paths. With useQueryResults on, ParseResponse maps the finished response text.
 * With it off, the OnElementStart, AppendResponseChunk and OnElementEnd callbacks fill records
 * while sharing elementPath, currentRecord, currentColumn and currentText. UpdateOperation and
 * UpsertOperation validate their inputs and hand off to SalesforceCommand2, and ErrorMessages maps
 * English messages to Japanese ones.
 */
using System;
using System.Xml.Serialization;
using System.IO.Compression;
using System.CodeDom;
using System.CodeDom.Compiler;
using Microsoft.CSharp;

namespace SalesforceOps {
/// <summary>
/// Holds one request's configuration, plus the parse state of the reply, across calls. Reset clears
/// most of the configuration between uses, so a caller normally runs Reset, then the Add/Set
/// methods, then ExecuteSoapService.
/// </summary>
internal sealed class SoapServiceClient : BaseClient, ISoapClient
	{
		
		private byte[] responseBytes;
		/// <summary>
		/// Set only by the constructor; ExecuteSoapService refuses to run when it is null, and
		/// ParseResponse reads "method" and "url" from it for its error text.
		/// </summary>
		private CommandContext context = null;
		
		/// <summary>
		/// Set through SetEndpointUrl and used in both parse modes as the element path of one
		/// record; in streaming mode it must be non-null, since its EndsWith is called without a
		/// guard.
		/// </summary>
		private string recordPath = null;
		/// <summary>
		/// True selects ParseResponse over the full response text; false selects the streaming
		/// callbacks and the records list.
		/// </summary>
		private bool useQueryResults = true;
		/// <summary>
		/// Maps a response field name to an output column; when it has any entry, ParseResponse
		/// emits only mapped columns instead of copying every field.
		/// </summary>
		private NodeDictionary columnMap = new NodeDictionary();
		private NodeList pendingValues = new NodeList();
		private string responseText = "";
		private byte[] rawResponse = null;
		private NodeList outputValues = new NodeList();
		private string soapHeader = null;
		private string bodyXml = null;
		private string soapNamespace = null;
		private string soapAction = null;
		private string responseElement = null;
		private string operationName = null;
		private NodeList bodyValues = new NodeList();
		private NodeList envelopeAttributes = new NodeList();
		private NodeList bodyProperties = new NodeList();
		private NodeList headerProperties = new NodeList();
		private NodeDictionary envelopeNamespaces = new NodeDictionary();
		private NodeDictionary requestHeaders = new NodeDictionary();
		private XmlRowMapper rowMapper = null;
		private PathCursor cursor = null;
		/// <summary>
		/// Keyed by element path; each value is a two-item list of a counter and a per-column count
		/// dictionary. It is created only in Reset, so record grouping depends on Reset having run
		/// first.
		/// </summary>
		private NodeDictionary groupCounters = null;

		/// <summary>
		/// When true, OnElementEnd pads repeated columns with empty strings so values from one
		/// repeated group stay at matching positions.
		/// </summary>
		public bool IsRecordGrouping = false;
		/// <summary>
		/// Path of the element currently open in streaming mode, built from "/" plus each local
		/// name on start and cut back on end.
		/// </summary>
		private DescriptionBuilder elementPath = new DescriptionBuilder();
		private string recordElementName = "";
		/// <summary>
		/// Record being filled while the parser is inside recordPath; null outside a record, which
		/// makes OnElementEnd skip storing values.
		/// </summary>
		private NodeDictionary currentRecord = null;
		private string currentColumn = null;
		/// <summary>
		/// Null means text is not being collected; "" starts collection for a record column or for
		/// the done, queryLocator and size elements.
		/// </summary>
		private string currentText = null;
		private string sizeValue = null;
		private string doneValue = null;
		private string nextQueryLocator = null;
		
		private NodeList records = null;
		private string encoding = ConnectionUtils.n;
		
		/// <summary>
		/// Errors from the streaming callbacks are kept here rather than thrown, and
		/// ExecuteSoapService throws the stored one after the request finishes in streaming mode.
		/// </summary>
		private ParseFailure pendingError = null;
		private ResponseDecoder decoder = null;
		private bool keepRawResponse = false;

	

		public SoapServiceClient(CommandContext requestContext)
		{
			context = requestContext;
		}	
		
		/// <summary>
		/// Produces the request XML as one string. The envelope opening tag takes the fixed
		/// SOAP-ENV namespace and encoding style, then one entry per envelopeNamespaces key. The
		/// optional header follows, then the body. The body is either GetBodyXml as it stands or an
		/// operationName element built from the property lists.
		/// </summary>
		private string BuildEnvelope()
		{
			DescriptionBuilder builder = new DescriptionBuilder();
			builder.nE("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
			builder.nE("<SOAP-ENV:Envelope");
			builder.nE(" xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\"");
			builder.nE(" SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\"");
			// SetEnvelopeNamespace stores its value under the key "", so that entry goes through
			// the branch that adds no ":prefix" part.
			ChildNodeCursor prefixes = envelopeNamespaces.nc();
			ChildNodeCursor items;
			NodeDictionary item;
			ChildNodeCursor keys;
			String name, value, tag, attributes, bodyValue;
			while (prefixes.nw())
			{
				String prefix = (String) prefixes.nA();
				builder.nE("");
				
				if (! ConnectionUtils.xR(prefix)) {
					builder.nE(":");
					builder.nE(prefix);
				}
				builder.nE("=\"");
				builder.nE((String) envelopeNamespaces.nE(prefix));
				builder.nE("\"");
			}
			

			builder.nE(">");
			
			// The Header element is emitted only when soapHeader passes the ConnectionUtils.xR
			// check; Reset sets it to "".
			if (! ConnectionUtils.xR(soapHeader)) {
				builder.nE("<SOAP-ENV:Header>");
				builder.nE(soapHeader);
				builder.nE("</SOAP-ENV:Header>");
			}


			builder.nE("<SOAP-ENV:Body>");
			
			// Supplied body XML replaces everything the property lists would produce, so those
			// lists are ignored in that case.
			if (! ConnectionUtils.xR(GetBodyXml())) {
				builder.nE(GetBodyXml());
			}
			else {
				builder.nE("<");
				builder.nE(operationName);
				builder.nE("");
				builder.nE(soapNamespace);
				builder.nE("\">");
				
				// Each Add method stores a one-entry dictionary, so only the first key of each
				// item is read. Items with a null or "" value produce no element, so empty fields
				// are left out rather than sent as empty tags.
				items = bodyProperties.nc();
				while (items.nw())
				{
					item = (NodeDictionary) items.nA();
					keys = item.nc();
					name = (String) keys.nA();
					value = (String) item.nE(name);
					if ((value != null) && (! value.Equals(""))) {
						builder.nE("<");
						builder.nE(name);
						builder.nE(">");
						builder.nE(ConnectionUtils.xB(value));
						builder.nE("</");
						builder.nE(name);
						builder.nE(">");
					}					
				}
				
				// Header properties become opening wrapper tags with optional raw attribute text.
				// Everything added after this point (envelope attributes and body values) sits
				// inside them until the closing loop below.
				items = headerProperties.nc();
				while (items.nw())
				{
					item = (NodeDictionary) items.nA();
					keys = item.nc();
					tag = (String) keys.nA();
					attributes = (String) item.nE(tag);
					builder.nE("<");
					builder.nE(tag);
					if (! ConnectionUtils.xR(attributes))
					{
						builder.nE(" ");
						builder.nE(attributes);
					}
					builder.nE(">");
				}
				
				items = envelopeAttributes.nc();
				while (items.nw())
				{
					item = (NodeDictionary) items.nA();
					keys = item.nc();
					name = (String) keys.nA();
					value = (String) item.nE(name);
					if ((value != null) && (! value.Equals(""))) {
						builder.nE("<");
						builder.nE(name);
						builder.nE(">");
						builder.nE(ConnectionUtils.xB(value));
						builder.nE("</");
						builder.nE(name);
						builder.nE(">");
					}					
				}
				
				// Body values are inserted as given, with no wrapping or conversion, so they must
				// already be well-formed XML fragments.
				items = bodyValues.nc();
				while (items.nw())
				{
					bodyValue = (String) items.nA();
					builder.nE(bodyValue);
				}
				
				// The same list is walked again to emit a closing tag for each wrapper opened
				// above.
				items = headerProperties.nc();
				while (items.nw())
				{
					item = (NodeDictionary) items.nA();
					keys = item.nc();
					tag = (String) keys.nA();
					builder.nE("</");
					builder.nE(tag);
					builder.nE(">");
				}
				
				builder.nE("</");
				builder.nE(operationName);
				builder.nE(">");
			}
				

			builder.nE("</SOAP-ENV:Body>");
			
			builder.nE("</SOAP-ENV:Envelope>");


			
			String envelope;
			
			envelope = builder.nt();
			
			return envelope;
		}
		
		
		/// <summary>
		/// Converts the finished response into rows. Mapping mode runs when columnMap has entries;
		/// otherwise every field of each record found at recordPath is copied into a new
		/// dictionary. The response data from the request is also stored on the instance for the
		/// getters.
		/// </summary>
		private NodeList ParseResponse(SoapRequest request) {
			
			NodeList rows = new NodeList();
			String queryLocator;
			NodeList results;
			
			int count, index;
			NodeDictionary source, row;
			ChildNodeCursor keys;
			
			String key, column;
			NodeList values, sourceValues;
			int valueIndex;
			
			ChildNodeCursor fields;
			string field;
			NodeList result;

			// A null result from request.xK() means there is nothing to parse, so the error names
			// the method and URL taken from the context.
			if (request.xK() == null) {
				throw new ConfigurationException("Unable to do a " + context.yA("method") + " on " + context.yA("url"));
			}

			responseText = request.xK();		
			responseBytes = request.xD();
			outputValues = request.KP();
			rawResponse = request.KA();
			
			// The mapper is rebuilt for each response, so ReadQueryLocator must run after this
			// line.
			rowMapper = new XmlRowMapper(context, responseText);
			
			// Fetched once and added to every row, so each row of a page carries the same locator.
			if (columnMap.nc().nw()) {
				
				queryLocator = ReadQueryLocator();
				
				results = rowMapper.ReadRows(recordPath);

				count = results.nA();
				for (index = 0; index < count; index++) {
					
					// Keys are lowercased, and each mapped key is lowercased too, so matching
					// ignores case: a mapping for "Name" finds a source key "NAME".
					source = LowerCaseKeys((NodeDictionary) results.nF(index));
					
					row = new NodeDictionary();
					
					keys = columnMap.nc();
					while(keys.nw())
					{
						key = (String) keys.nA();
						column = (String) columnMap.nE(key);
						
						key = key.ToLower();
						// A missing field yields "" for an ordinary column; a column ending in "#"
						// is left out of the row entirely.
						if (! source.ContainsKey(key))
						{
							if (! column.EndsWith("#")) {
								row.nM(column, "");
							}
						}
						else if (source.nE(key) is String)
						{
							// Two source keys mapped to the same column merge into one list. For
							// example, keys a="1" and b="2" both mapped to "x" give x = ["1","2"].
							if (row.Contains(column))
							{
								values = new NodeList();
								values.Add(row.nE(column));	
								values.Add((String) source.nE(key));
								row.ns(column);
								row.nM(column, values);
							}
							else
							{
								row.nM(column, (String) source.nE(key));
							}
						}
						else
						{
							// A non-string value is treated as a list. The column gets a "#"
							// suffix and each item is turned into a string, so a mapping
							// Tags→"tags" with items [a,b] yields "tags#" = ["a","b"].
							if (! column.EndsWith("#")) {
								column = column + "#";
							}
							values = new NodeList();
							sourceValues = (NodeList) source.nE(key);
							for (valueIndex = 0; valueIndex < sourceValues.nA(); valueIndex++) {
								values.Add("" + sourceValues.nF(valueIndex));
							}
							row.nM(column, values);
							
						}
					}
					
					
					// The locator is stored under the lowercase key "querylocator" only when one
					// was read.
					if (! ConnectionUtils.xR(queryLocator)) {
						row.nM("querylocator", queryLocator);
					}
					
					rows.Add(row);
				}
			}
			else {
				
				// With no mapping, field names and values are copied unchanged, so key case is
				// kept and list values are not converted to strings.
				results = rowMapper.ReadRows(recordPath);

				count = results.nA();
				for (index = 0; index < count; index++) {
					source = (NodeDictionary) results.nF(index);
					row = new NodeDictionary();
					
					fields = source.nc();
					while(fields.nw())
					{
						field = (String) fields.nA();
						row.nM(field, source.nE(field));
					}
					
					rows.Add(row);
				}
			}
			
			
			result = rows;		
			
			return result;
		}
		
		/// <summary>
		/// Sends the envelope and returns rows from whichever parse mode useQueryResults selects.
		/// In streaming mode the recordPath setup below must finish before request.nZ runs, because
		/// the callbacks read recordPath, recordElementName and records.
		/// </summary>
		public NodeList ExecuteSoapService() {
			
			NodeList result = null;
			SoapRequest request;
			
			ChildNodeCursor headers;
			String headerName, headerValue;
			int length, separator;
	
			PathCursor faultCursor;
			NodeList output;
			
			if (context == null) {
				throw ErrorMessages.CreateException("SoapException", "Internal MelmeTro error: ctx is null in call to ExecSoapService");
			}
									
			request = new SoapRequest(context);
			
			// Custom headers are copied to the request and then cleared, so they apply to this
			// call only.
			headers = requestHeaders.nc();
			while (headers.nw())
			{
				headerName = (String) headers.nA();
				headerValue = (String) requestHeaders.nE(headerName);
				request.nt(headerName, headerValue);
			}
			
			requestHeaders.Clear();	
			
			// SOAPAction is built from the namespace and operation name; for example "urn:x" and
			// "query" give "urn:x/query".
			request.nt("SOAPAction", soapNamespace + "/" + operationName);
			
			request.xK("1.0");
			
			request.KD("text/xml; charset=utf-8");
			
			request.xZ(BuildEnvelope());
			
			try
			{
				// Streaming setup: the request gets this client, a PathCursor is created with this
				// client, and fresh outputValues and records lists are made for this call.
				if (! useQueryResults)
				{
					request.KD(this);
				
					cursor = new PathCursor();
					cursor.Ew(this);
					cursor.EU(false);
					cursor.EO(false);
	                // A trailing slash is removed so the path compares equal to elementPath at the
	                // record level. For example "/a/b/records/" becomes "/a/b/records", and
	                // recordElementName becomes "records".
	                if (recordPath.EndsWith("/"))
					{
						length = recordPath.Length;
						recordPath = recordPath.Substring(0, length - 1);
					}
	                separator = recordPath.LastIndexOf("/");
					recordElementName = recordPath.Substring(separator + 1);
	                
	                outputValues = new NodeList();

	                records = new NodeList();
				}
				
				// A new decoder is made for each call and used by OnBinaryData.
				decoder = new ResponseDecoder();
				
				request.nZ(GetResponseElement());
				
				// A non-zero elementPath.nU() after the response element is treated as an invalid
				// response and raised as such.
				if (elementPath.nU() != 0) {
					
					throw ErrorMessages.CreateException("SoapException", "The response received from Salesforce was invalid.");
				}
				
				
			} catch (ConfigurationException error) {
				// When the check on error.nR() does not pass, a new exception is thrown: the code
				// tries the soapenv fault string path on request.xK(), and if that throws, it
				// falls back to error.nR(). When the check passes, the exception is swallowed and
				// the result handling below still runs.
				if (! ConnectionUtils.xR(error.nR())) {
					faultCursor = new PathCursor();
					faultCursor.EU(true);
					faultCursor.EO(true);
					try {
						faultCursor.sD(request.xK());
					faultCursor.sx("/soapenv:envelope/soapenv:body/soapenv:fault/faultstring");
					} catch (Exception) {
						throw new ConfigurationException(error.nR());
					}
					throw new ConfigurationException(faultCursor.Ex());
				}
			}
			
			// Query mode parses the stored response text; streaming mode returns the records list
			// that OnElementEnd filled.
			if (useQueryResults)
			{
				result = ParseResponse(request);
			}
			else
			{
				if (keepRawResponse)
				{
					responseBytes = request.xD();
				}
				// A failure from the streaming callbacks surfaces here, after any raw bytes were
				// kept, and no rows are returned in that case.
				if (pendingError != null)
				{
					throw pendingError;
				}
				result = records;
			}
			
			
			output = result;
			
			return output;
			
		}
		
		public void SetUseQueryResults(bool value) {
			useQueryResults = value;
		}
		
		/// <summary>
		/// Clears per-request configuration and parse state. recordPath, useQueryResults,
		/// keepRawResponse, requestHeaders and records are left unchanged. Reset also creates
		/// groupCounters, which record grouping needs.
		/// </summary>
		public void Reset() {
			
			SetSoapAction("");
			SetSoapHeader("");
			SetOperationName("");
			SetSoapNamespace("");
			
			envelopeAttributes = new NodeList();
			bodyProperties = new NodeList();
			bodyValues = new NodeList();
			headerProperties = new NodeList();
			SetResponseElement("");
			
			columnMap.Clear();
			responseText = "";
			responseBytes = null;
			
			pendingValues = new NodeList();
			
			envelopeNamespaces = new NodeDictionary();
			
			groupCounters = new NodeDictionary();
			elementPath = new DescriptionBuilder();
			
			recordElementName = "";
			currentRecord = null;
			currentColumn = null;
			currentText = null;

		}
		
		public void AddEnvelopeAttribute(string name, string value) {
			NodeDictionary item = new NodeDictionary();
			item.nM(name, value);
			envelopeAttributes.Add(item);
		}
		
		public void AddBodyProperty(string name, string value) {
			NodeDictionary item = new NodeDictionary();
			item.nM(name, value);
			bodyProperties.Add(item);
		}
		
		public void AddBodyValue(string value) {
			bodyValues.Add(value);
		}
		
		public void AddHeaderProperty(string name, string value) {
			NodeDictionary item = new NodeDictionary();
			item.nM(name, value);
			headerProperties.Add(item);
		}
		
		/// <summary>
		/// Maps a response key to an output column. A column ending in "#" is multi-valued and is
		/// left out of a row when its key is missing.
		/// </summary>
		public void SetRequestParameter(string key, string column) {
			columnMap.nM(key, column);
		}
		
		public void AddRequestKey(String key) {
			columnMap.nM(key, key);
		}
		
		/// <summary>
		/// Stores the value under the "" prefix, so a second call replaces the default namespace
		/// instead of adding one.
		/// </summary>
		public void SetEnvelopeNamespace(string value) {
			envelopeNamespaces.nM("", value);
		}
		
		/// <summary>
		/// Despite the method name, the value becomes recordPath, the element path that marks one
		/// record in either parse mode.
		/// </summary>
		public void SetEndpointUrl(string value) {
			recordPath = value;
		}
		
		public void SetKeepRawResponse(bool value) {
			keepRawResponse = value;
		}
		
		public byte[] GetResponseBytes() {
			byte[] bytes = responseBytes;
			return bytes;
		}
		
		public string GetSoapHeader() {
			string header = soapHeader;
			return header;
		}
		
		public void SetSoapHeader(string value) {
			soapHeader = value;
		}
		
		public string GetBodyXml() {
			string body = bodyXml;
			return body;
		}
		
		public void SetOperationName(string value) {
			operationName = value;
		}
		
		public void SetSoapNamespace(string value) {
			soapNamespace = value;
		}
		
		public void SetSoapAction(string value) {
			soapAction = value;
		}
		
		public string GetResponseElement() {
			string element = responseElement;
			return element;
		}
		
		public void SetResponseElement(string value) {
			responseElement = value;
		}
		
		public NodeList GetOutputValues() {
			NodeList values = outputValues;
			return values;
		}
		
		public byte[] GetRawResponse() {
			byte[] bytes = rawResponse;
			return bytes;
		}
		
		/// <summary>
		/// Reads the queryLocator of a query response by its fixed path, returning "" when the
		/// mapper finds no match.
		/// </summary>
		private string ReadQueryLocator() {
			
			String path = "/soapenv:Envelope/soapenv:Body/queryResponse/result/queryLocator";
			NodeList results = rowMapper.ReadRows(path);
			String value, locator;
			
			if (results.nA() < 1) {
				locator = "";
			}
			else
			{
				value = (String) ((NodeDictionary) results.nF(0)).nE("queryLocator");
				locator = value;
			}
			
			return locator;
		}
	
		
		/// <summary>
		/// Returns a copy with string keys lowercased; a non-string key is copied as it is, and
		/// null input returns null. When two keys differ only in case, the one copied last wins.
		/// </summary>
		private NodeDictionary LowerCaseKeys(NodeDictionary source) {
			
			NodeDictionary lowered;
			
			ChildNodeCursor keys;
			
			Object key, value;
			
			NodeDictionary result;
			
			if (source == null)
			{
				result = null;
			}
			else
			{
				lowered = new NodeDictionary();
				
				keys = source.nc();
				while(keys.nw())
				{
					key = keys.nA();
					value = source.nE(key);
					if (key is string)
					{
						lowered.nM(((string) key).ToLower(), value);
					}
					else
					{
						lowered.nM(key, value);
					}
				}
				
				result = lowered;
			}
				
			return result;
		}



		public void OnIntegerField(int code, string text) {

		}

		public void OnNamedInteger(string name, int code, string text) {

		}

		public void OnIntegerText(int code, string text) {

		}

		public void OnIntegerOnly(int code) {

		}

		public void OnIntegerPair(int code, string text) {

		}

		public void OnStringPair(string name, string value) {

		}

		public void OnBoolArray(string name, bool[] flags) {

		}

		/// <summary>
		/// Of the flag and byte callbacks, only this one keeps data; it stores the bytes as
		/// rawResponse for GetRawResponse.
		/// </summary>
		public void OnBytesWithFlags(byte[] data, string name, string type, string charset, bool[] flags) {
			rawResponse = data;
		}

		public void AddOutputValue(string value) {
			outputValues.Add(value);
		}

		public void OnStringWithFlags(string name, string prefix, string uri, string value, string type, bool flag) {

		}

		public void OnIntegerEnd(int code) {

		}

		public void OnNamedIntegerEnd(string name, int code, string text) {

		}

		/// <summary>
		/// Only kind 1 is handled: the bytes go to the decoder and its output goes to cursor. A
		/// ParseFailure is stored in pendingError instead of being thrown.
		/// </summary>
		public void OnBinaryData(int kind, long position, int length, byte[] data) {
			if (kind == 1)
			{
				try {
	                decoder.nP(data);                
	                cursor.sD(decoder.ni());
	            } catch (ParseFailure error) {
	                pendingError = error;
	            }
			}
		}

		/// <summary>
		/// Text is added only while currentText is non-null, that is, inside a record column or a
		/// done, queryLocator or size element. On a conversion failure the text is reset to "" and
		/// the error is kept for ExecuteSoapService.
		/// </summary>
		public void AppendResponseChunk(byte[] chunk) {
			try {
				if (currentText != null) {
					currentText = currentText + ConnectionUtils.xF(ConnectionUtils.xR(chunk, encoding));
				}
			} catch (Exception) {
				
				currentText = "";
				pendingError = ErrorMessages.CreateException("soap", "Unable to process SOAP response, conversion from byte to string failed.");
			}
		}

		public void OnStringOnly(string value) {

		}

		/// <summary>
		/// Ends one element in streaming mode, in this order: close the record if this is
		/// recordPath, store the collected text, capture paging values, trim elementPath to the
		/// parent, and update group counts. currentText is cleared last, so each element's text is
		/// used only once.
		/// </summary>
		public void OnElementEnd(string namespaceUri, string prefix, string localName, bool isEmpty) {
			
			string path = elementPath.nt();
			// The record is added when its own element closes; setting currentRecord to null makes
			// the storing step below skip for this element.
			if (path.Equals(recordPath)){
				if (currentRecord != null) {
					records.Add(currentRecord);
				}
	                
				currentRecord = null;
			}
			
			
			// A repeated column turns into a list: the first "a" and a second "b" become
			// ["a","b"], and a third value is appended to that list.
			if ((currentRecord != null) && (currentColumn != null) && (currentText != null)) {
				
				if (currentRecord.ContainsKey(currentColumn))
				{
	
					Object existing = currentRecord.nE(currentColumn);
					if (existing is string)
					{
						string first = (string) existing;
						NodeList values = new NodeList();
						values.Add(first);
						values.Add(currentText);
						currentRecord.nM(currentColumn, values);
					}
					else if (existing is NodeList)
					{
						NodeList values = (NodeList) existing;
						values.Add(currentText);
					}
					
				}
				else {
					currentRecord.nM(currentColumn, currentText);
				}
			}
			
			
			
			
			// These tests run on the path before it is trimmed, so the element must appear under a
			// result element for its text to be captured as a paging value.
			if (localName.Equals("done") && (elementPath.nP("result/done") != -1))
			{
				doneValue = currentText;
			}
			else if (localName.Equals("queryLocator") && (elementPath.nP("result/queryLocator") != -1))
			{
				nextQueryLocator = currentText;
			}
			else if (localName.Equals("size") && (elementPath.nP("result/size") != -1))
			{
				sizeValue = currentText;
			}
			
			// localName.Length + 1 matches the "/" + localName fragment added in OnElementStart,
			// so the cut leaves the parent element's path.
			int parentLength = elementPath.nU() - (localName.Length + 1);
            String groupPath = elementPath.nt();
            elementPath.nB(parentLength);

			// groupPath is the path before trimming, but for a text element it is replaced by the
			// parent path. Sibling text columns therefore share one group, while a container
			// element keys its own group.
			if (IsRecordGrouping) {
				if (currentText != null) {
					groupPath = elementPath.nt();
				}
				
				NodeList group = null;
				if (! groupCounters.ContainsKey(groupPath))
				{
					group = new NodeList();
					group.Add(0);
					group.Add(new NodeDictionary());
					groupCounters.nM(groupPath, group);
				}
				else
				{
					group = (NodeList) groupCounters.nE(groupPath);
				}
				int groupCount = (int) group.nF(0);

				if (currentRecord != null) {
					
					// A container closing (no text) increments the group count. Each tracked
					// column whose count trails it gets empty-string entries, so rows of values
					// stay aligned by position.
					if (currentText == null) {
						group.nl(++groupCount, 0);
						NodeDictionary counts = (NodeDictionary) group.nF(1);
						
						
						ChildNodeCursor columns = counts.nc();
						while (columns.nw()) {
							
							object column = columns.nA();
							
							object columnValue = currentRecord.nE(column);
							int columnCount = (int) counts.nE(column);
							int missing = groupCount - columnCount;
							for (int fill = 0; fill < missing; fill++) {
								counts.nM(column, ++columnCount);
								if (columnValue is string) {
									string first = (string) columnValue;
									NodeList values = new NodeList();
									values.Add(first);
									values.Add("");
									currentRecord.nM(column, values);
								}
								else if (columnValue is NodeList) {
									NodeList values = (NodeList) columnValue;
									values.Add("");
								}
							}
						}
					}
					else {
						
						// The first time a column is seen in a group that has already repeated,
						// empty strings are placed in front of its value. With groupCount 2 and
						// value "x" the result is ["","","x"], and the column count is set to 3.
						NodeDictionary counts = (NodeDictionary) group.nF(1);
						int columnCount = 0;
						if (counts.ContainsKey(currentColumn)) {
							columnCount = (int) counts.nE(currentColumn);
						}
						else {
							if (groupCount >= 1) {
										
								object existingValue = currentRecord.nE(currentColumn);
								if (existingValue is string)
								{
									NodeList values = new NodeList();
									for (int fill = 0; fill < groupCount; fill++) {
										values.Add("");
										++columnCount;
									}
									values.Add(existingValue);
									currentRecord.nM(currentColumn, values);
								}
							}								
						}
						counts.nM(currentColumn, ++columnCount);
					}
				}
	                
			}

			currentText = null;

		}

		public void OnTextOnly(string value) {

		}

		public void OnStringArray(string name, string[] values) {

		}

		public void OnOnlyString(string value) {

		}

		public void OnStrValue(string value) {

		}

		public void OnValueString(string value) {

		}

		public void OnPairString(string name, string value) {

		}

		/// <summary>
		/// Opens one element in streaming mode. It extends elementPath, starts a record at
		/// recordPath, and starts text collection for paging elements or for any element below the
		/// current record.
		/// </summary>
		public void OnElementStart(string namespaceUri, string prefix, string localName, bool isEmpty) {
			
			elementPath.nE("/" + localName);
			String path = elementPath.nt();

            if (path.Equals(recordPath))
            {
                currentRecord = new NodeDictionary();
            }
			
			// These tests use the path after extension, so a done, queryLocator or size element
			// anywhere under a result element starts text collection.
			if (localName.Equals("done") && (elementPath.nP("result/done") != -1))
			{
				currentText = "";
			}
			else if (localName.Equals("queryLocator") && (elementPath.nP("result/queryLocator") != -1))
			{
				currentText = "";
			}
			else if (localName.Equals("size") && (elementPath.nP("result/size") != -1))
			{
				currentText = "";
			}

            // Any element deeper than recordPath inside an open record becomes a column, named
            // from the path part after recordPath.
            if ((elementPath.nP(recordPath) != -1) && (elementPath.nU() > recordPath.Length) && (currentRecord != null))
            {
                currentColumn = StringUtil.nE(elementPath, recordPath.Length+1);

                // For nested elements, the first path part is kept whole and each later part loses
                // any "prefix:" and is joined with "_". Parts {"Owner","sf:Name"} give
                // "Owner_Name".
                if (currentColumn.IndexOf('/') != -1) {
                    string[] parts = StringUtil.nM(currentColumn, "/");

                    for (int part = 0; part < parts.Length; part++) {
                        string segment = parts[part];
                        if (part != 0) {
                            int colon = parts[part].IndexOf(':');
                            if (colon != -1) {
                                segment = parts[part].Substring(colon + 1);
                            }

                            currentColumn = currentColumn + "_" + segment;
                        }
                        else {
                            currentColumn = segment;
                        }
                    }
                }

                currentText = "";
            }
            else {
                currentColumn = null;
            }

		}

		public void OnAttributeText(string name, string value) {

		}

		public string GetSizeValue() {
			string size = sizeValue;
			return size;
		}

		public string GetDoneFlag() {
			string done = doneValue;
			return done;
		}

		public string GetNextQueryLocatorValue() {
			string locator = nextQueryLocator;
			return locator;
		}
	}

/// <summary>
/// Generic update command; the action runs through SalesforceCommand2 with UpdateAction.
/// </summary>
internal class UpdateOperation: SalesforceCommand2, ICommand
	{
		public string GetOperationInfo() {
			return "<rsb:info desc='Generic update operation applicable to all objects in your Salesforce account.'>" + 
			    SalesforceCommand2.NamespaceHeader + 
			    SalesforceCommand2.InputsXml +
			    SalesforceCommand2.DatatypeInput +
			    "<input name='objectname' desc='Name of the object to be updated (i.e. Account, Campaign, Event, etc.).' required='true'/>" +
			    "<input name='id#' desc='The Salesforce entry ID.' required='true'/>" +
			    "<input name='new:*' desc='Field values to be updated for the object.'/>" +
			    "<input name='null:*' desc='Null values for new entries. Since these can be input as arrays, we need a separate input for values that are null so that we can distinguish between ones that are being set to empty and ones that are not input in the first place.'/>" +
			    "<input name='throwsoaperrors' desc='Boolean indicating if soap errors should be checked for and thrown. It is best to set this to false when multiple entities are added since some may be inserted without error and some may error.' values='true,false'/>" +
			    "<input name='allornone' desc='An optional header indicating if you would like all items in the request to fail if even one fails.' default='false'/>" +
			    "<output name='id' desc='ID of the object to be updated.' />" +
              	"<output name='success' desc='True if the object was updated, false otherwise.' />" +
              	SalesforceCommand2.DefaultKey +
             "</rsb:info>";
		}

		/// <summary>
		/// Rejects a missing object name and an id count below 1, then passes the context to
		/// Execute and ReportResults with the object name and UpdateAction.
		/// </summary>
		public void ProcessInput(CommandContext context) {

		   if (ConnectionUtils.ni())
			{
				ConnectionUtils.xE(context, null);
			}
			
			if (ConnectionUtils.xR(context.yA("objectname")))
			{
				throw ErrorMessages.CreateException("QueryException", "The 'objectname' input attribute must be specified.");
			}

            if (context.yP("id") < 1) {
                throw ErrorMessages.CreateException("QueryException", "The 'id' input attribute must be specified.");
            }

			cuk = context;
			Execute(context, SalesforceCommand2.UpdateAction, context.yA("objectname"));
			ReportResults(context, context.yA("objectname"), SalesforceCommand2.UpdateAction);
		}

		public UpdateOperation() {
		}
	}

internal class UpsertOperation: SalesforceCommand2, ICommand
	{
		public string GetOperationInfo() {
			return "<rsb:info desc='Generic upsert applicable to all objects in your Salesforce account.'>" + 
			    SalesforceCommand2.NamespaceHeader + 
			    SalesforceCommand2.InputsXml +
			    SalesforceCommand2.DatatypeInput +
			    "<input name='objectname' desc='Name of the object to be updated (i.e. Account, Campaign, Event, etc.).' required='true'/>" +
			    "<input name='externalidcolumn' desc='Name of the external id column to be used in the upsert. This column must exist and must be the name of an external id field for the specified object in Salesforce.' required='true'/>" +
			    "<input name='new:*' desc='Field values for the new entry.'/>" +
			    "<input name='null:*' desc='Null values for new entries. Since these can be input as arrays, we need a separate input for values that are null so that we can distinguish between ones that are being set to empty and ones that are not input in the first place.'/>" +
			    "<input name='throwsoaperrors' desc='Boolean indicating if soap errors should be checked for and thrown. It is best to set this to false when multiple entities are added since some may be inserted without error and some may error.' values='true,false'/>" +
			    "<input name='allornone' desc='An optional header indicating if you would like all items in the request to fail if even one fails.' default='false'/>" +
			    "<output name='id' desc='ID of the object created.' />" +
              	"<output name='success' desc='True if the object was created, false otherwise.' />" +
              	SalesforceCommand2.DefaultKey +
             "</rsb:info>";
		}

		/// <summary>
		/// Same flow as the update command with UpsertAction; only the object name is checked here.
		/// </summary>
		public void ProcessInput(CommandContext context) {
			
		   if (ConnectionUtils.ni())
			{
				ConnectionUtils.xE(context, null);
			}
			
			if (ConnectionUtils.xR(context.yA("objectname")))
			{
				throw new ConfigurationException("The 'objectname' input attribute must be specified.");
			}
			
			cuk = context;
			Execute(context, SalesforceCommand2.UpsertAction, context.yA("objectname"));
			ReportResults(context, context.yA("objectname"), SalesforceCommand2.UpsertAction);
		}
	
		public UpsertOperation() {
		}		
	}
	
/// <summary>
/// Maps English error messages to Japanese ones and creates exceptions through ProviderInitializer.
/// </summary>
internal class ErrorMessages : ServiceBase
	{
		/// <summary>
		/// Keyed by the exact English text, so a message is translated only when it matches an
		/// entry character for character.
		/// </summary>
		private TypeRegistry<String,String> messages = null;

		

		/// <summary>
		/// Shared instance filled by the constructor and passed to ProviderInitializer.D by
		/// CreateException.
		/// </summary>
		public static ErrorMessages Instance = new ErrorMessages();
		
		protected internal ErrorMessages() {
			
			messages = new TypeRegistry<String,String>();
			
			messages.nM("The 'objectname' input attribute must be specified.", "'objectname'入力属性を指定する必要があります。");
			
			messages.nM("The 'convertedstatus' input attribute must be specified.", "'convertedstatus'入力属性を指定する必要があります。");
			
			messages.nM("The 'leadid' input attribute must be specified.", "'leadid'入力属性を指定する必要があります。");
			
			messages.nM("The 'ownerid' input attribute must be specified.", "'ownerid'入力属性を指定する必要があります。");
			
			messages.nM("Unable to login. Please check the Login Url.", "ログインできません。ログインUrlをご確認ください。");
			
			messages.nM("Invalid action type.", "無効なアクションタイプです。");
			
			messages.nM("Login failed: You must provide a user and password to login.", "ログインに失敗しました。ユーザー名・パスワードを入力する必要があります。");
			
			messages.nM("The number of input rows does not match the number of input id's! Please make sure that there is an id for each updated row.", "入力行の数が入力IDの数と一致していません！更新した各行に対してIDが存在していることをご確認ください。");
			
			messages.nM("The count of fileData does not match with count of fileAttachments.", "fileDataの数がfileAttachmentsの数と一致していません。");
			
			messages.nM("Server URL or Session ID are not defined.", "Server URLまたはSession IDが定義されていません。");
			
			messages.nM("You must set an ExternalIdColumn to perform an Upsert action.", "Upsert操作を実行するには、ExternalIdColumnを設定する必要があります。");
			
			messages.nM("Invalid action. Action must be either insert, update, upsert, or delete.", "無効なアクションです。挿入、更新、upsert、削除のアクションタイプのみが使用できます。");
			
			messages.nM("The 'id' input attribute must be specified.", "'id'入力属性を指定する必要があります。");
			
			messages.nM("The input attribute 'objectname' must be specified.", "'objectname'入力属性を指定する必要があります。");
			
			messages.nM("Get authentication cookies failed, please check your username and password.", "認証クッキーの取得に失敗しました。ユーザー名・パスワードをご確認ください。");
			
			messages.nM("The 'startdate' or 'enddate' input attribute must be specified.", "'startdate'または'enddate'入力属性を指定する必要があります。");
			
			messages.nM("The response received from Salesforce was invalid.", "Salesforceから受信された応答が無効です。");
			
			messages.nM("The 'query' input attribute must be specified.", "'query'入力属性を指定する必要があります。");
			
			messages.nM("The 'querylocator' input attribute must be specified.", "'querylocator'入力属性を指定する必要があります。");
			
			// The {0} and {1} placeholders are kept in the translation, so format arguments still
			// fit after localization.
			messages.nM("{0} The description was: {1}", "{0} 説明：{1}");
			
			messages.nM("Could not understand the response from Salesforce! Try to enable logging for more information.", "Salesforceからの応答が理解できません！詳細については、ログ機能を有効にしてください。");
			
			messages.nM("Internal MelmeTro error: ctx is null in call to ExecSoapService", "内部RSSBusエラー：ctxはExecSoapServiceへの呼び出しにnullです。");
			
			messages.nM("Unable to process SOAP response, conversion from byte to string failed.", "SOAP応答が処理できません。バイトから文字列への変換に失敗しました。");
		}
		
		/// <summary>
		/// Returns the translation only when language equals ProviderInitializer.y and the lookup
		/// gives a non-null value; otherwise it returns the message unchanged.
		/// </summary>
		public string Localize(string language, string message) {
			string result = message;
			if (language.Equals(ProviderInitializer.y))
			{
				string translated = messages.nE(message);
				if (translated != null)
				{
					result = translated;
				}
			}
			string localized;
			localized = result;
			return localized;
		}
		
		/// <summary>
		/// Passes the shared Instance, the code, the message and the format arguments to
		/// ProviderInitializer.D and returns the ParseFailure it produces.
		/// </summary>
		public static ParseFailure CreateException(String code, String message, params Object[] args) {
			ParseFailure error;
			error = ProviderInitializer.D(Instance, code, message, args);
			return error;
		}
	}
}
