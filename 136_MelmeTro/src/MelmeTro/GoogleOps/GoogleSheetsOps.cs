/*
 * Fetches cells, spreadsheets and worksheets from Google Sheets and returns them as output items,
 * with one operation class for each. All three classes authorize through SheetCore, send an HTTP
 * GET with version "3.0" and read an XML feed. SheetListSpreadsheets and SheetListWorksheets fetch
 * the whole feed as a string and push one item per entry element. SheetGetRange works differently:
 * it receives the response as it streams in, through FireTransfer. It parses each cell as it
 * arrives into a shared map and writes out the requested rectangle only after the request has
 * returned.
 */
using System;
using System.Collections.Generic;
using MelmeTro;
using nsoftware.IPWorksSSL;
using App.Pairs;
using Data.MelmeTro.GoogleOps;
using Data.MelmeTro.GoogleServices;
using Data.MelmeTro.GoogleServices.GoogleSheets;

namespace MelmeTro.GoogleOps
{
	/// <summary>
	///  The Google Sheet get range operation.
	/// </summary>
	public class SheetGetRange : SheetCore, RSBOperation, ICallbackSink, IEHTTPSEvents
	{
		public static string OP_NAME = "sheetrange";
		/// <summary>
		/// Holds each parsed cell value under a key like "R2C3" (row 2, column 3).
		/// FireEndRepeatedElement fills it and Exec reads it when it writes the output rows.
		/// </summary>
		protected internal QueryParameters cellValues = new QueryParameters();
		/// <summary>
		/// When true, cells yield their inputValue attribute instead of the cell text. A cell with
		/// no inputValue then yields an empty string.
		/// </summary>
		protected internal bool showFormula = false;
		/// <summary>
		/// When true, FireEndRepeatedElement widens endRow and endCol to the largest row and column
		/// it parses. Exec sets this when no range is given or when minrow/maxrow are used.
		/// </summary>
		protected internal bool getAll = false;
		/// <summary>
		/// -1 means no end is known yet. With getAll, the first parsed cell raises the value. If no
		/// cell arrives, the output loop never runs.
		/// </summary>
		protected internal int endRow = -1;
		protected internal int endCol = -1;
		/// <summary>
		/// Collects every received chunk. The whole collected buffer, not just the newest chunk, is
		/// passed to the parser on each transfer event.
		/// </summary>
		private ResponseBuffer trans = null;
		private XmlFeedParser cellsSource = null;
		/// <summary>
		/// An error raised while parsing inside FireTransfer is stored here and thrown by Exec once
		/// HttpRequest returns.
		/// </summary>
		private RSBException exception = null;
		
		public void Exec(RSBContext ctx)
		{	        
			if(ApiHelper.IsNetLoggingEnabled())
			{
				ApiHelper.InitNetLogging(ctx, null);
			}
			
			ctu = ctx;
			string auth = Authorize(ctx,SERVICE);
			
			string range = ctx.GetInput("range");
			string minrow = ctx.GetInput("minrow");
			string maxrow = ctx.GetInput("maxrow");
			int startRow = 1;
			int startCol = 1;
			
			bool rangeSpecified = false;
			
			showFormula = ApiHelper.AsBool(ctx.GetInput("showformula"), false);

			// Either minrow or maxrow alone is enough to take this branch, and range is then
			// ignored entirely. If only maxrow is given, startRow stays 1.
			if(!(ApiHelper.IsNull(maxrow) && ApiHelper.IsNull(minrow)))
			{
				// If we pass the minrow maxrow via query string parameters we need to 
				// override the range naturally.
				rangeSpecified = true;
				startRow = ApiHelper.AsInt(minrow,1);
				endRow = ApiHelper.AsInt(maxrow,-1);
			}
			else if(!ApiHelper.IsNull(range))
			{
				string[] range_parts;
				char[] startRange;
				char[] endRange;

				// For "A1:C4" the two corners are "A1" and "C4", upper-cased. Anything after a
				// second colon is ignored.
				if (range.IndexOf(':') > -1)
				{
					range_parts = range.Split(':');
					startRange = range_parts[0].ToUpper().ToCharArray();
					endRange = range_parts[1].ToUpper().ToCharArray();

					// Both corners are checked before GetRow and GetCol read them, so a bad corner
					// fails with the range message.
					validateRange(startRange);
					validateRange(endRange);

					startRow = GetRow(startRange);
					startCol = GetCol(startRange);
					endRow = GetRow(endRange);
					endCol = GetCol(endRange);
				}
				else
				{
					// A single cell such as "B3" is taken as a one-cell rectangle: the end equals
					// the start.
					validateRange(range.ToCharArray());
					startRow = GetRow(range.ToCharArray());
					startCol = GetCol(range.ToCharArray());
					endRow = startRow;
					endCol = startCol;
				}
			}
			else
			{
				// No bounds were given, so the loop starts at row 1 and column 1 and stops at the
				// largest row and column seen in the feed.
				getAll = true;
			}
			
			
			// Possible inputs
			string cellsFeed = "";
			string id = ctx.GetInput("id");
			string name = ctx.GetInput("name");
			string sheetname = ctx.GetInput("sheetname");
			string cellfeed = ctx.GetInput("cellsfeed");
			string feedlink = ctx.GetInput("feedlink");
			
			// Sources are tried in this order: cellsfeed, then id, then name or feedlink together
			// with sheetname. Only the last one costs an extra lookup request.
			if(!ApiHelper.IsNull(cellfeed))
			{
				cellsFeed = cellfeed;
			}				
			else if (!ApiHelper.IsNull(id))
			{        	   
				// Turns a worksheet id into its cells feed. For example ".../worksheets/k/w"
				// becomes ".../cells/k/w/private/full".
				cellsFeed = id.Replace("/worksheets/","/cells/") + "/private/full";
			}
			else if(!ApiHelper.IsNull(sheetname) && (!ApiHelper.IsNull(name) || !ApiHelper.IsNull(feedlink)))
			{
				cellsFeed = GetCellsLink(ctx,auth);
				if(ApiHelper.IsNull(cellsFeed))
				{
					throw new OperationException("Specified spreadsheet or worksheet was not found. Please check the spreadsheet name and worksheet name, then try this again.");
				}
			}
			else
			{
				throw new OperationException("You must specify either cellsfeed or id or both name and sheetname.");
			}
			
			
			
			// Modify the cells feed url to return the cell range
			if(rangeSpecified)
			{
				// Only one of the two is required. The values are appended without URL encoding,
				// unlike range below.
				if(!(ApiHelper.IsNull(minrow) || ApiHelper.IsNull(maxrow)))
				{
					cellsFeed = cellsFeed + "?min-row=" + minrow + "&max-row=" + maxrow;
				}
				else if( !ApiHelper.IsNull(minrow))
				{
					cellsFeed = cellsFeed + "?min-row=" + minrow;
				}
				else 
				{
					cellsFeed = cellsFeed + "?max-row=" + maxrow;
				}
				// endCol is still -1 in this case, so getAll is set to let the parsed cells supply
				// the column bound and the largest row.
				getAll = true;
			}
			else if (!ApiHelper.IsNull(range))
			{
				// The server is asked for just the range. Exec still walks the same rectangle
				// locally and fills cells the server left out with empty strings.
				cellsFeed = cellsFeed + "?range=" + ApiHelper.UrlEncode(range);
			}
		
			// Before sending the request, we need to set the response filters to the 
			// default elements of a 
			
			cellsSource = new XmlFeedParser(ctx);
			// Registers this object to receive FireEndRepeatedElement calls for the repeated
			// elements under "/feed/entry/". The parser and trans must exist before HttpRequest,
			// because FireTransfer uses both.
			cellsSource.SetRepeatListener(this);
			cellsSource.Initialize(null,"/feed/entry/",true);
			cellsSource.SetPrefixElements(true);
			trans = new ResponseBuffer();
			try
			{
				HttpRequest(Core.REQUEST_GET,null,auth,cellsFeed,"3.0",this);
			}
			catch (RSBException rb)
			{
				// The client's last error text, if there is one, is preferred over the caught
				// exception's message.
				if(!ApiHelper.IsNull(Client.GetLastError()))
				{
					throw new OperationException(Client.GetLastError());
				}
				throw new OperationException(rb);
			}
			// Finally, check to see if the transfer threw an exception
			if(exception!=null)
			{
				// This rethrows a parse failure captured in FireTransfer. The check must come
				// after the request, because the callback cannot stop the transfer itself.
				throw exception;
			}
			
			
			// Finish runs only after both error checks, so it is skipped on failure.
			cellsSource.Finish();
			
			// We have the whole range now.
			// Start at the earliest row and column and work to the 
			// end row/col.
			for(int row  = startRow; row <= endRow; row++)
			{
				// For "A1:B2" this visits R1C1, R1C2, R2C1 and R2C2.
				for(int col = startCol; col <= endCol; col++)
				{
					// Builds the same key format that FireEndRepeatedElement stores under.
					string refStr = "R"+row+"C"+col;
					object refCell = cellValues.GetValue(refStr);
					
					// The output name comes from a zero-based column index, so column 1 is passed
					// as 0. A cell missing from the feed gives "".
					ctx.SetOutput(ColIndex2A1(col-1), ((refCell != null)?refCell.ToString() : ""));
				}
				// Push 1 result per row
				ctx.PushItem("row: " + row,null);
			}
			
		}
		
		/// <summary>
		/// Called once for each parsed cell entry. It reads that entry's row and column attributes
		/// and records the cell's value in cellValues.
		/// </summary>
		public void FireEndRepeatedElement(RSBContext ctx)
		{
			RSBItem ele = ctx.GetOutputItem();
			string row = ele.GetAttr("gs:cell@row");
			string col = ele.GetAttr("gs:cell@col");
			
			// Store the end rows and ends cols
			if(getAll)
			{
				int er = ApiHelper.StrToInt(row);
				int ec = ApiHelper.StrToInt(col);
				// If by some chance they're not in order
				endRow = (er > endRow) ? er : endRow ;
				endCol = (ec > endCol) ? ec : endCol ;
			}
			
			// Create a reference cell
			string refId = "R"+row+"C"+col;
			// There are three cases. With showFormula and an inputValue, the inputValue is used.
			// Without showFormula, the cell text is used. With showFormula but no inputValue, the
			// value stays empty.
			string value = "";
			
			// Show formula not empty and showFormula is true
			if(!ApiHelper.IsNull(ele.GetAttr("gs:cell@inputValue")) && showFormula)
			{
				// The attributes are cleared after storing, so one entry's values don't carry over
				// into the next entry.
				value = ele.GetAttr("gs:cell@inputValue");
			}
			else if(!showFormula)
			{
				// Get the actual value of the cell
				value = ele.GetAttr("gs:cell");
			}
			
			// Set the cell in the range
			cellValues.SetValue(refId,value);
			
			// Clear out the attributes of this element
			ele.ClearAttrs("*");
		}
		
		
		
		
		/// <summary>
		/// Requires one or more letters followed only by digits. "B12" passes; "12B", "B1C" and
		/// "B$1" throw. An input with no digits, such as "AB", raises no error here.
		/// </summary>
		private void validateRange(char[] rng)
		{
			bool look4num = true;
			for(int i=0;i< rng.Length;i++)
			{
				char c = rng[i];
				if(look4num)
				{
					if(Char.IsDigit(c))
					{
						look4num = false;
					}
					else if(!Char.IsLetter(c))
					{
						throw new OperationException("Please specify a valid range of the type A1:C4.");
					}
				}
				else 
				{
					if(!Char.IsDigit(c))
					{
						throw new OperationException("Please specify a valid range of the type A1:C4.");
					}
				}
				
			}
		}
		
		
		#region IEHTTPSEvents Members

		public void FireConnected(int arg0, string arg1)
		{
		}

		public void FireConnectionStatus(string arg0, int arg1, string arg2)
		{
		}

		public void FireDisconnected(int arg0, string arg1)
		{
		}

		public void FireEndTransfer(int arg0)
		{
		}

		public void FireError(int arg0, string arg1)
		{
		}

		public void FireHeader(string field, string value)
		{
		}

		public void FireRedirect(string arg0, bool[] arg1)
		{
		}

		public void FireSSLServerAuthentication(byte[] certEncoded, string arg1, string arg2, string arg3, bool[] arg4)
		{
		}

		public void FireSSLStatus(string status)
		{
		}

		public void FireSetCookie(string arg0, string arg1, string arg2, string arg3, string arg4, bool arg5)
		{
		}

		public void FireStartTransfer(int arg0)
		{
		}

		public void FireStatus(string arg0, int arg1, string arg2)
		{
		}
		/// <summary>
		///  Fires as each chunk of data is read/written on the connection.
		/// </summary>
		/// <param name="direction">Indicates the direction of the transfer.</param>
		/// <param name="bytesTransferred">Indicates the total number of bytes transferred (including the current chunk of data).</param>
		/// <param name="percentDone">If the total size of the request is unknown or cannot be determined, this parameter will be -1. Otherwise, this parameter indicates what percent of the total size has been transferred.</param>
		/// <param name="text">A complete line/block of data read from or written to the connection.</param>
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) 
		{
			// Only transfers with direction 1 are buffered and parsed. All other values are
			// ignored.
			if (direction == 1) 
			{
				try
				{
					// Each new chunk is appended, and then the whole buffer is parsed again.
					trans.Write(text);
					cellsSource.ParseXml(trans.ToArray());
				}
				catch (RSBException re)
				{
					// The exception is kept rather than thrown, so Exec can throw it after the
					// request has finished.
					exception = re;
				}
			}
		}
		
		#endregion
		
		/// <summary>
		///  Info returns the info for this operation.
		/// </summary>
		/// <returns>Information about this operation.</returns>
		public string Info()
		{
			// Describes the inputs and outputs of the range operation. The output names are column
			// letters, so they vary with the range requested.
			InfoBuilder info = new InfoBuilder();
			info.Append("<rsb:info desc='Get a specified range of cells from a Google worksheet.'>");
			info.Append(NS);
			info.Append(IN_AUTHTOKEN);
			info.Append(IN_EMAIL);
			info.Append(IN_PASS);
			info.Append(IN_CORE_COMMON);
			info.Append("<input name=name        desc='The spreadsheet name.' />");
			info.Append("<input name=sheetname   desc='The worksheet name.' default='sheet1' />");
			info.Append("<input name=id          desc='The ID of this worksheet. This can be obtained from the googleSheetListWorksheets operation. If you know the ID, enter it to avoid the extra requests to the server. If left empty, the spreadsheet and worksheet names are required.' />");
			info.Append("<input name=cellsfeed   desc='The cells feed of the worksheet. This can be obtained from the googleSheetListWorksheets operation. If you know the cellsfeed, enter it to avoid the extra requests to the server. If left empty, the &apos;name&apos; and &apos;sheetname&apos; or id are required.'/>");
			info.Append("<input name=range       desc='The cell range you want to get (i.e. &apos;A1:C4&apos;, &apos;A1&apos;). If the range is not specified, all cells will be returned.' />");
			info.Append("<input name=minrow      desc='Specifies a minumum row number to return.'/>");
			info.Append("<input name=maxrow      desc='Specifies a maximum row number to return.'/>");
			info.Append("<input name=showformula desc='Whether to return the formula in a cell, or the cell&apos;s value.' Values='TRUE,FALSE' default='FALSE' />");
			info.Append(IN_SHARE_AUTH_TOKEN);
			// Each output row carries one value per column, named by the column letters, and rows
			// are pushed in order as "row: n".
			info.Append("<output name=*          desc='Values of the cells within the specified range. Names of the output parameters will be the columns (i.e. a,b,c...aa,ab,ab...).' />");
			info.Append("</rsb:info>");
			return info.Build();
		}

	}
	
	/// <summary>
	///  This operation lists the spreadsheets in a users account.
	/// </summary>
	public class SheetListSpreadsheets : SheetCore, RSBOperation
	{
		public static string OP_NAME = "sheetlistspreadsheets";
		
		/// <summary>
		/// Requests the signed-in account's spreadsheet feed, then pushes one item per entry.
		/// </summary>
		public void Exec(RSBContext ctx)
		{			
			if(ApiHelper.IsNetLoggingEnabled())
			{
				ApiHelper.InitNetLogging(ctx, null);
			}
			
			ctu = ctx;
			string authtoken = Authorize(ctx,SERVICE);
			// Always lists the full private feed. This operation takes no inputs of its own.
			string url = BURL + "spreadsheets/private/full";
			string output = HttpRequest(Core.REQUEST_GET,null,authtoken,url,"3.0");
			RssXmlNavigator parser = new RssXmlNavigator(ctx,output);
			

			// count is a separate counter from i because only elements named "entry" add to it.
			// The n-th entry is addressed by the 1-based XPath index "/feed/entry[n]/".
			int count = 0;
			string baseEle = "/feed/entry";
			
			// i counts from 1, but GetQualifiedName is given i-1, so element names are read with a
			// zero-based index.
			for(int i=1; i <= parser.ElementCount(); i++)
			{
			    if(parser.GetQualifiedName(i-1).ToLower().Equals("entry"))
			    {
			        count++;
			        string elePath = baseEle + "["+count+"]/";
					string name = parser.GetValue(elePath + "title",null);
					string weblink = parser.GetValue(elePath + "link[@rel='alternate']", "href");
					string id = parser.GetValue(elePath + "id",null);
					// The same alternate link is written three times, under rss:link, rss:guid and
					// weblink.
					ctx.SetOutput("rss:link",weblink);
					ctx.SetOutput("rss:guid",weblink);
					ctx.SetOutput("weblink",weblink);
			        ctx.SetOutput("author_name", parser.GetValue(elePath + "author/name",null));
			        ctx.SetOutput("author_email", parser.GetValue(elePath + "author/email",null));
			        ctx.SetOutput("id", id);
			        // feedlink is the src attribute of the entry's content element.
			        // SheetListWorksheets accepts it as its feedlink input.
			        ctx.SetOutput("feedlink", parser.GetValue(elePath + "content","src"));
			        ctx.SetOutput("name", name);
			        ctx.SetOutput("updated", parser.GetValue(elePath + "updated",null));
			        ctx.PushItem("Google spreadsheet " + name,null);
			    }
			    parser.SelectPath("//");
			}
		}

		/// <summary>
		///  Info returns the info for this operation.
		/// </summary>
		/// <returns>Information about this operation.</returns>
		public string Info()
		{
			InfoBuilder info = new InfoBuilder();
			info.Append("<rsb:info desc='List the spreadsheets in a Google Spreadsheets account.'>");
			info.Append(NS);
			info.Append(IN_AUTHTOKEN);
			info.Append(IN_EMAIL);
			info.Append(IN_PASS);
			info.Append(IN_CORE_COMMON);
			info.Append(IN_SHARE_AUTH_TOKEN);
			info.Append("<output name=author_email  desc='The email of the author of this spreadsheet.'/>");
			info.Append("<output name=author_name   desc='The name of the author of this spreadsheet.'/>");
			info.Append("<output name=id            desc='The assigned ID of the spreadsheet.'/>");
			info.Append("<output name=feedlink      desc='The feed link to work for worksheets of the spreadsheet.'/>");
			info.Append("<output name=name          desc='The name of this spreadsheet.'/>");
			info.Append("<output name=updated       desc='The last updated date and time of this spreadsheet.'/>");
			info.Append("<output name=weblink       desc='Link to the spreadsheet.'/>");
			info.Append("</rsb:info>");
			return info.Build();
		}
	}
	
	/// <summary>
	///  This operation lists the worksheets contained in a spreadsheet.
	/// </summary>
	public class SheetListWorksheets : SheetCore, RSBOperation
	{
		public static string OP_NAME = "sheetlistworksheets";
		
		/// <summary>
		/// Finds the worksheet feed URL from feedlink, id or name, in that order, then pushes one
		/// item per worksheet entry.
		/// </summary>
		public void Exec(RSBContext ctx)
		{			
			if(ApiHelper.IsNetLoggingEnabled())
			{
				ApiHelper.InitNetLogging(ctx, null);
			}
			
			ctu = ctx;
			string authtoken = Authorize(ctx,SERVICE);
            
			string feedlink = ctx.GetInput("feedlink");
			string id = ctx.GetInput("id");
			string name = ctx.GetInput("name");
			string url;
			if(!ApiHelper.IsNull(feedlink))
			{
				url = feedlink;
			}
			else if (!ApiHelper.IsNull(id))
			{
				// Keeps what follows the id's last slash, so an id ending in "/abc" maps to BURL +
				// "worksheets/abc/private/full".
				url = BURL + "worksheets/" + StringHelper.SubStr(id,id.LastIndexOf("/") + 1) + "/private/full";
			}
			else if(!ApiHelper.IsNull(name))
			{
				// A lookup by name costs an extra request. An empty result is reported as a
				// missing spreadsheet.
				url = GetFeedLink(ctx,authtoken);
				if(ApiHelper.IsNull(url))
				{
					throw new OperationException("Specified spreadsheet was not found. Please check the spreadsheet name and try this again.");
				}
			}
			else
			{
				throw new OperationException("The 'feedlink' or 'id' or 'name' must be specified.");
			}
			
			
			string output = HttpRequest(Core.REQUEST_GET,null,authtoken,url,"3.0");
			RssXmlNavigator parser = new RssXmlNavigator(ctx,output);

			string baseEle = "/feed/entry";
			
			int count = 0;
			// Entries are counted and addressed the same way as in SheetListSpreadsheets: an
			// entry's position counts only entry elements.
			for(int i=1; i <= parser.ElementCount(); i++)
			{
			    if(parser.GetQualifiedName(i-1).ToLower().Equals("entry"))
			    {
			        count++;
			        string elePath = baseEle + "["+count+"]/";
					string sheetName = parser.GetValue(elePath + "title", null );
			        // The worksheet id is emitted both as id and as rss:guid. That id can be
			        // passed to SheetGetRange, which rewrites it into a cells feed.
			        ctx.SetOutput("id",parser.GetValue(elePath + "id",null));
					ctx.SetOutput("rss:guid",parser.GetValue(elePath + "id",null));
					ctx.SetOutput("sheetname",sheetName);
			        ctx.SetOutput("listfeed",parser.GetValue(elePath + "content","src"));
			        // This cellsfeed can be passed straight to SheetGetRange to skip its own
			        // lookup.
			        ctx.SetOutput("cellsfeed",parser.GetValue(elePath + "link[@rel='http://schemas.google.com/spreadsheets/2006#cellsfeed']","href"));
			        ctx.SetOutput("updated",parser.GetValue(elePath + "updated",null));
					ctx.SetOutput("rowcount",parser.GetValue(elePath + "gs:rowCount",null));
					ctx.SetOutput("colcount",parser.GetValue(elePath + "gs:colCount",null));
					ctx.SetOutput("visapilink",parser.GetValue(elePath + "link[@rel='http://schemas.google.com/visualization/2008#visualizationApi']","href"));
					ctx.SetOutput("editlink",parser.GetValue(elePath + "link[@rel='edit']","href"));
			        // The item label uses the 1-based count, so the first worksheet is labelled
			        // "Google worksheet #1".
			        ctx.PushItem("Google worksheet #" + count,sheetName);
			    }
				parser.SelectPath("//");
			}
			
		}
		
		/// <summary>
		///  Info returns the info for this operation.
		/// </summary>
		/// <returns>Information about this operation.</returns>
		public string Info()
		{
			// Describes the inputs and outputs of this operation, which name, feedlink or id can
			// drive.
			InfoBuilder info = new InfoBuilder();
			info.Append("<rsb:info desc='List the worksheets in a Google spreadsheet.'>");
			info.Append(NS);
			info.Append(IN_AUTHTOKEN);
			info.Append(IN_EMAIL);
			info.Append(IN_PASS);
			info.Append(IN_CORE_COMMON);
			info.Append("<input  name=name           desc='The spreadsheet name. If left blank the feedlink or id is required.' />");
			info.Append("<input  name=feedlink       desc='The feed link of the spreadsheet. This can be obtained from the googleSheetListSpreadsheets operation.' />");
			info.Append("<input  name=id             desc='The ID of the spreadsheet. This can be obtained from the googleSheetListSpreadsheets operation.'/>");
			info.Append(IN_SHARE_AUTH_TOKEN);
			info.Append("<output name=colcount       desc='Indicates the number of columns in the worksheet, including columns that contain only empty cells.'/>");
			info.Append("<output name=id             desc='The ID of the worksheet.' />");
			info.Append("<output name=rowcount       desc='Indicates the number of total rows in the worksheet, including rows that contain only empty cells.'/>");
			info.Append("<output name=sheetname      desc='The name of the worksheet.'/>");
			info.Append("<output name=updated        desc='The date and time the worksheet was last updated.'/>");
			info.Append("<output name=listfeed       desc='The list feed link of the worksheet.'/>");
			info.Append("<output name=cellsfeed      desc='The cells feed link of the worksheet.'/>");
			info.Append("<output name=visfeedlink    desc='The Google visualization API link for the worksheet.'/>");
			info.Append("<output name=editlink       desc='The edit URL of the worksheet contained within the spreadsheet.'/>");
			info.Append("</rsb:info>");
			return info.Build();
		}
		
	}
}
