/*
 * Runs a row query against a Google worksheet in one of two ways, chosen in Exec by whether
 * visapilink is given. Without it, QueryListFeed builds a list-feed URL and streams the GET
 * response through FireTransfer into an XmlFeedParser, which calls FireEndRepeatedElement back
 * once per feed entry to adjust and push each row item. With it, QueryVisualization fetches a
 * visualization response, rewrites it into JSON with ToValidJson and AppendQuotedKeys, loads it
 * into EJSON and publishes one output per table row, reading values through GetJsonValue. The
 * json, responseBuffer, feedParser and transferError fields carry state between these calls and
 * the HTTP event callbacks.
 */
using System;
using App.Pairs;
using nsoftware.IPWorks;
using nsoftware.IPWorksSSL;

namespace MelmeTro.GoogleOps {
	public class SheetQuery : SheetCore, MIRORELOperation, ICallbackSink, nsoftware.IPWorksSSL.IEHTTPSEvents {
		public static string OP_NAME = "sheetquery";
		/// <summary>
		/// Shared by QueryVisualization and GetJsonValue; GetJsonValue only works after
		/// QueryVisualization has created it and set InputMessage.
		/// </summary>
		private EJSON json = null;
		
		/// <summary>
		/// Accumulates response bytes across FireTransfer calls; it must exist before HttpRequest
		/// starts, because the first transfer event appends to it.
		/// </summary>
		private ResponseBuffer responseBuffer = null;
		
		/// <summary>
		/// Created for each list-feed query; FireTransfer hands it the buffered text, and it calls
		/// FireEndRepeatedElement on this object for each entry.
		/// </summary>
		private XmlFeedParser feedParser = null;
				
		/// <summary>
		/// Authorize runs before the mode is chosen, so a missing query alongside visapilink fails
		/// only after authorization. An empty visapilink selects the list feed, where an empty
		/// query just adds no sq filter; with visapilink the query is mandatory.
		/// </summary>
		public void Exec(MIRORELContext ctx) {
			if (ApiHelper.NeedsInit()) {
				ApiHelper.Init(ctx, null);
			}
			Context = ctx;
		
			string q = ctx.GetInput("query");
			string visapilink = ctx.GetInput("visapilink");
			string token = Authorize(ctx, SERVICE);
			
			if (ApiHelper.IsEmpty(visapilink)) { 
				QueryListFeed(ctx, q, token);
			} else {
				if (!ApiHelper.IsEmpty(q)) {
					QueryVisualization(ctx, visapilink, q, token);
				} else {
					throw new OperationException("Query string must be specified while visapilink is specified.");
				}
			}
		}
		
		// sheets API usage
		private void QueryListFeed(MIRORELContext ctx, string query, string token) {
			string name = ctx.GetInput("name");
			string sheet = ctx.GetInput("sheetname");
			
			//query
			string reverse = ctx.GetInput("reverse").ToLower();
			string orderby = ctx.GetInput("orderby");
			string maxresults = ctx.GetInput("maxresults");
			string start = ctx.GetInput("start");
			
			// for worksheet
			string id = ctx.GetInput("id");
			string rowid = ApiHelper.IfNull(ctx.GetInput("rowid"), "");
			
			string listfeed = ctx.GetInput("listfeed");
			string feedlink = ctx.GetInput("feedlink");
			
			string linkToQuery = "";
			// START OF FEED


			if (!ApiHelper.IsEmpty(listfeed)) {
				linkToQuery = listfeed;
			} else if (!ApiHelper.IsEmpty(rowid)) {
				linkToQuery = rowid;
			} else if (!ApiHelper.IsEmpty(id)) {
				linkToQuery = id.Replace("/worksheets/", "/list/") + "/private/full";
			} else {
				// The lookup needs sheetname plus at least one of name or feedlink; an empty
				// result from GetListLink means no worksheet matched.
				if (!(ApiHelper.IsEmpty(sheet) || (ApiHelper.IsEmpty(name) && ApiHelper.IsEmpty(feedlink)))) {
					linkToQuery = GetListLink(ctx, token);
					if (ApiHelper.IsEmpty(linkToQuery)) {
						throw new OperationException("The Specified worksheet was not found. Please check the worksheet name, then try again.");
					}
				} else {
					throw new OperationException("You must specify either listfeed or id or both name and sheetname.");
				}
			}
			
			// A row link is requested as given; only feed links get paging and filter parameters.
			// start-index and reverse are always appended, even when empty, while orderby,
			// max-results and sq are added only when set. Example: start "1", reverse "false" and
			// a query give "?start-index=1&reverse=false&sq=" followed by the encoded query.
			if (ApiHelper.IsEmpty(rowid)) {
				linkToQuery = linkToQuery + "?start-index=" + ApiHelper.UrlEncode(start)
				+ "&reverse=" + ApiHelper.UrlEncode(reverse);
				if (!ApiHelper.IsEmpty(orderby))	linkToQuery = linkToQuery + "&orderby=" + ApiHelper.UrlEncode(orderby);
				if (!ApiHelper.IsEmpty(maxresults)) linkToQuery = linkToQuery + "&max-results=" + ApiHelper.UrlEncode(maxresults);
				if (!ApiHelper.IsEmpty(query))		linkToQuery = linkToQuery + "&sq=" + ApiHelper.UrlEncode(query);
			}			
		
			// The parser must be ready before the request, because FireTransfer parses while data
			// arrives; registering this object as the repeat listener routes each finished
			// /feed/entry to FireEndRepeatedElement.
			feedParser = new XmlFeedParser(ctx);
			feedParser.SetRepeatListener(this);
					
			// Maps entry attributes and elements to output names, with "/feed/entry" as the
			// repeated element and element prefixes turned on; FireEndRepeatedElement relies on
			// prefixed names such as ggl:id and gsx: columns.
			QueryParameters mappings = new QueryParameters();
			mappings.Put("/feed/entry@etag", "etag");
			mappings.Put("/feed/entry/link@href", "rowlink");
			mappings.Put("/feed/entry/id'", "rowid");
			feedParser.Initialize(mappings, "/feed/entry", true);
			feedParser.SetPrefixElements(true);
								
			responseBuffer = new ResponseBuffer();
			// Passing this object as the event sink makes the library call FireTransfer during the
			// request, so parsing happens inside HttpRequest rather than after it.
			HttpRequest(Core.REQUEST_GET, null, token, linkToQuery, "3.0", this);

			// Parse errors raised inside FireTransfer are stored rather than thrown and surface
			// here once the request returns; Finish is reached only when no such error was stored.
			if (transferError != null) throw transferError;
			feedParser.Finish();
		}
		
		/// <summary>
		/// Set by FireTransfer when parsing a chunk fails; checked by QueryListFeed after
		/// HttpRequest.
		/// </summary>
		private MIRORELException transferError = null;
		
		/// <summary>
		/// Called by the feed parser at the end of each entry, with that entry's values on the
		/// context's output item. The entry id is moved from ggl:id to ggl:rowid, and each gsx:
		/// element in the recorded element order adds its column name, e.g. "gsx:price" adds
		/// "price" to ggl:columnOrder#, before the item is pushed.
		/// </summary>
		public void FireEndRepeatedElement(MIRORELContext ctx) {
			MIRORELItem item = ctx.GetOutputItem();
			
			if (!ApiHelper.IsEmpty(item.GetAttr("ggl:id"))) {
				item.SetAttr("ggl:rowid", item.GetAttr("ggl:id"));
				item.ClearAttrs("ggl:id");
			}
			
			// Walks every value of xml:repeatElementOrder by index, so column names are added in
			// the order the elements appeared in the entry.
			for (int i = 0; i < item.GetAttrCount("xml:repeatElementOrder"); i++) {
				if (item.GetAttr("xml:repeatElementOrder", i).StartsWith("gsx:")) {
					string element = item.GetAttr("xml:repeatElementOrder", i);
	                item.SetAttr("ggl:columnOrder#", StringHelper.Substring(element, element.IndexOf(":") + 1));
				}				
			}			
			ctx.PushItem();
		}
		
		// gViz API usage
		private void QueryVisualization(MIRORELContext ctx, string link, string q, string token) {
			// The query is URL-encoded and joined as tq with "&", so link must already carry a
			// query string.
			string url = link + "&tq=" + ApiHelper.UrlEncode(q);
			string response = HttpRequest(Core.REQUEST_GET, null, token, url);
			
						
			// An empty response produces no output and no error.
			if (!ApiHelper.IsEmpty(response)) {
				// Keeps the text from index 39 up to two characters before the end and passes only
				// that part to ToValidJson.
				response = StringHelper.Substring(response, 39, response.Length - 2);
				string jsonText = ToValidJson(response);
				
				try {
					
					json = new EJSON();
					json.XMLDecode = true;
					json.Config("CacheContent=true");
					json.Config("ReturnRawString=false");
					
					json.InputMessage = jsonText;

					// An "error" status stops processing and reports the first error's message and
					// detailed_message, joined by ": ".
					String status = GetJsonValue("/json/", "status");
					if (StringHelper.IsEqual(status, "error")) {
						String message = GetJsonValue("/json/errors/[1]/", "message");
						String detailed_messagetxt = GetJsonValue("/json/errors/[1]/", "detailed_message");
						throw new OperationException(message + ": " + detailed_messagetxt);
					}

					// Get columns
					json.XMLPath = "/json/table/cols/";
					// Column labels lose their spaces and become output names; columns collects
					// "id:label, " pairs, e.g. "A:Name, B:Age, ".
					InfoBuilder columns = new InfoBuilder();

					int columnCount = json.QueryCount;
					string[] labels = new string[columnCount];
					for (int i = 0; i < columnCount; i++) {
						labels[i] = GetJsonValue("/json/table/cols/[" + (i + 1) + "]/", "label").Replace(" ", "");
						columns.Append(GetJsonValue("/json/table/cols/[" + (i + 1) + "]/", "id") +":"+labels[i] + ", ");
					}
					
					// Trims the trailing ", ", giving "A:Name, B:Age"; an empty builder is left as
					// it is.
					string columnIds = StringHelper.Slice(columns, 0, (columns.GetLength() > 0 ? columns.GetLength() - 2 : columns.GetLength()));
					// Get rows
					json.XMLPath = "/json/table/rows/";					
					int n = json.QueryCount;
					// EJSON paths are 1-based, hence [i + 1] and [j + 1].
					for (int i = 0; i < n; i++) {
						InfoBuilder item = new InfoBuilder();												

						// For each column the formatted value f is preferred and the raw value v
						// is the fallback. Every column's gsx: output is set even when empty, but
						// only non-empty values go into content, e.g. "Name:Bob, Age:30" once the
						// trailing separator is trimmed.
						for (int j = 0; j < labels.Length; j++) {
							string value = GetJsonValue("/json/table/rows/[" + (i + 1) + "]/c/[" + (j + 1) + "]/", "f");
							if (ApiHelper.IsEmpty(value))
								value = GetJsonValue("/json/table/rows/[" + (i + 1) + "]/c/[" + (j + 1) + "]/", "v");
							
							if (!ApiHelper.IsEmpty(value)) 
								item.Append(labels[j] + ":" +value + ", ");
							
							ctx.SetOutput("gsx:" + labels[j], value);
						}
						
						ctx.SetOutput("columnids", columnIds);
						ctx.SetOutput("content", StringHelper.Slice(item, 0, (item.GetLength() > 0 ? item.GetLength() - 2 : item.GetLength())));
						// Each row is published separately with a 1-based title, so n rows give n
						// outputs that share the same columnids.
						PublishOutput("Google worksheet query result " + (i + 1), null);
					}
				} catch (Exception e) {
					// Any failure, including the error-status exception above, is rethrown with
					// the trimmed response text appended.
					throw new OperationException(e.Message + "\r\n" + response);
				}
			}
		}
		
		// Extracting data from json
		private String GetJsonValue(string xml, string query) {
			String d = "";
			try {
				json.XMLPath = xml + query;
				d = json.XMLText;
			} catch (Exception) {}
			return d;
		}
		
		/// <summary>
		/// Turns the response text into JSON by swapping single quotes for double quotes, filling
		/// an empty leading array slot ("[," becomes "[\"\",") and splitting on commas so each
		/// piece can have its key quoted by AppendQuotedKeys. The pieces are rejoined with commas
		/// in their original order.
		/// </summary>
		private string ToValidJson(string s) {
			InfoBuilder builder = new InfoBuilder();
			string[] tmp = ApiHelper.Split(s.Replace("'", "\"").Replace("[,", "[\"\","), ",");
			AppendQuotedKeys(builder, tmp[0]);
			
			for (int i = 1; i < tmp.Length; i++) {
				builder.Append(",");
				AppendQuotedKeys(builder, tmp[i]);
			}
			
			return builder.Build();
		}
		
		/// <summary>
		/// Quotes the key before the first colon when no double quote comes before that colon,
		/// keeping leading brackets and braces outside the quotes, then repeats on the rest of the
		/// piece. Example: {cols:[{id:"A" becomes {"cols":[{"id":"A" — "{" is kept, "cols" quoted,
		/// then "[{" kept and "id" quoted, and "A" is appended unchanged since it has no colon.
		/// Pieces with no colon, a colon at index 0, or a quote before the colon are appended as
		/// they are.
		/// </summary>
		private void AppendQuotedKeys(InfoBuilder sb, string s) {
			if (!ApiHelper.IsEmpty(s)) {
				// determine if there is a colon in the string. note that a colon contained within quotation marks doesn't count
				int colonIndex = s.IndexOf(":");
				int quoteIndex = s.IndexOf("\"");
				if (colonIndex > 0 && (quoteIndex < 0 ? true : quoteIndex > colonIndex)) {
					for (int j = 0; j < colonIndex; j++) {
						if (!IsToken(s[j])) {
							sb.Append(StringHelper.Substring(s, 0, j))
							.Append("\"")
							.Append(StringHelper.Substring(s, j, colonIndex))
							.Append("\"")
							.Append(":");
							AppendQuotedKeys(sb, StringHelper.Substring(s, colonIndex + 1));
							break;
						}
					}
				} else {
					sb.Append(s);
				}
			}						
		}
		
		
		/**
		 * function to check whether a given character is a token (non-string character).
		 * @param c	character to check
		 * @return true is the character is not used within a string literal and should not
		 * be double quoted to produce correct JSON syntax.
		 */
		private bool IsToken(char c) {
			// Only the four bracket and brace characters count as tokens; any other character
			// before a colon is taken as the start of a key.
			switch (c) {
				case '[':
				case ']':
				case '{':
				case '}':
					return true;
					
				default:
					return false;
			}
		}
		
		/// <summary>
		/// Builds the operation's descriptor XML: shared core inputs plus the query-specific inputs
		/// and outputs with their defaults.
		/// </summary>
		public string Info() {
			InfoBuilder sb = new InfoBuilder();
			sb.Append("<mirorel:info desc='Query rows in a Google worksheet.'>");
			sb.Append(Core.NS);
			sb.Append(SheetCore.GSX_NS);
			sb.Append(Core.IN_AUTHTOKEN);
			sb.Append(Core.IN_EMAIL);
			sb.Append(Core.IN_PASS);
			sb.Append(Core.IN_MAXRESULTS);
			sb.Append(Core.IN_CORE_COMMON);
			sb.Append(@"<input name=listfeed      desc='The listfeed of the worksheet that you are updating. This can be obtained from the googleSheetListWorksheets operation. If you know the listfeed, enter it to avoid the extra requests to the server. If left empty, the &apos;name&apos; and &apos;sheetname&apos; or id are required.'/>");
			sb.Append("<input  name=name         desc='The spreadsheet name.' />");
			sb.Append("<input  name=sheetname    desc='The worksheet name.'  default='sheet1' />");
			sb.Append(@"<input  name=id           desc='The ID of the worksheet that you are searching. This can be obtained from the googleSheetListWorksheets operation. If you know the feed link, enter it to avoid the extra trips to the server. If left empty, both the spreadsheet and worksheet names or visapilink are required.'/>");
			sb.Append(@"<input  name=rowid        desc='The ID of the row in the worksheet that you are searching.'/>");
			sb.Append(@"<input  name=visapilink   desc='The Google visualization API link for the worksheet. This can be obtained from the googleSheetListWorksheets operation. If visapilink is specified, you can query sheets by similar SQL language and the query string must be specified.'/>");
			sb.Append("<input  name=query        desc='The query string that specifies the columns to query, the binary operators and the values. Supported binary operators include; &apos;=&apos;, &apos;&lt;&gt;&apos;, &apos;&lt;&apos;, &apos;&gt;&apos;, &apos;and&apos; and &apos;or&apos;. Leave it empty to get all rows. If visapilink is specified. This must be specified and you can query sheets by similar SQL language. e.g. \"select *\", \"select A, B where A = 100\". You can get columns by specifying column id, e.g. \"A\", \"B\", \"C\", \"D\"... or \"*\". More language detail you can obtain from \"http://code.google.com/apis/chart/interactive/docs/querylanguage.html\".' />");
			sb.Append("<input  name=start        desc='The index of the first result to return.' default='1' />");
			sb.Append("<input  name=reverse      desc='Enter &apos;TRUE&apos; if you want results sorted in descending order by row number. Otherwise, they will be returned in ascending order.' default='FALSE' values='FALSE,TRUE' />");
			sb.Append("<input  name=orderby      desc='Enter column name if you want results ordered by that column. By default, results are returned in the same order as they appear in the worksheet.' />");
			sb.Append(Core.IN_SHARE_AUTH_TOKEN);
			sb.Append("<output name=content      desc='The contents of the row (expect the first column).'/>");
			sb.Append("<output name=rowlink      desc='The link for the particular row. This can be used for updating/deleting the row.'/>");
			sb.Append("<output name=title        desc='The contents of the first column of the row.'/>");
			sb.Append("<output name=updated      desc='Date and time the row was last updated.'/>");
			sb.Append("<output name=columnids    desc='Each column id and column label [id:label]. This only be output when the visapilink is specified.'/>");
			sb.Append(@"<output name=columnOrder# desc='List of columns in order that the appear in the spreadsheet.' />");
			sb.Append("<output name=gsx:*        desc='Other output determined by the column headers in the worksheet.'/>");
			sb.Append("</mirorel:info>");
			return sb.Build();
		}
		
		/// <summary>
		/// These IEHTTPSEvents handlers have empty bodies; FireTransfer is the only event this
		/// class acts on.
		/// </summary>
		public void FireConnected(int arg0, string arg1) {
		}

		public void FireConnectionStatus(string arg0, int arg1, string arg2) {
		}

		public void FireDisconnected(int arg0, string arg1) {
		}

		public void FireEndTransfer(int arg0) {
		}

		public void FireError(int arg0, string arg1) {
		}

		public void FireHeader(string field, string value) {
		}

		public void FireRedirect(string arg0, bool[] arg1) {
		}

		public void FireSSLServerAuthentication(byte[] certEncoded, string arg1, string arg2, string arg3, bool[] arg4) {
		}

		public void FireSSLStatus(string msg) {
		}

		public void FireSetCookie(string name, string value, string arg2, string arg3, string arg4, bool arg5) {
		}

		public void FireStartTransfer(int arg0) {
		}

		public void FireStatus(string arg0, int arg1, string arg2) {
		}

		/// <summary>
		/// Only transfers with direction 1 are handled. Each chunk is appended and the whole
		/// buffered text so far is handed to the parser again, not just the new bytes; only
		/// MIRORELException is caught and kept in transferError, and other exceptions leave the
		/// event.
		/// </summary>
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
			if (direction == 1) {
				try {
					responseBuffer.Append(text);
					feedParser.ParseXml(responseBuffer.GetText());
				} catch (MIRORELException r) {
					transferError = r;
				}
			}
		}
	}
}
