using System;
using System.Text;
using System.Text.RegularExpressions;
using App.Pairs;


namespace MelmeTro.GoogleOps
{
	/// <summary>
	/// Code shared by the spreadsheet operations.
	/// </summary>
	public class SheetCore : Core
	{
		public static string XMLNS = "http://www.w3.org/2005/Atom";
		
public static string XMLNSGSX = "http://schemas.google.com/spreadsheets/2006/extended";

		public static string XMLNSGS = "http://schemas.google.com/spreadsheets/2006";

public static string XMLNSBATCH = "http://schemas.google.com/gdata/batch";

public static string GSX_NS = "<ns prefix='gsx' name='http://www.melmetro.com/ns?GoogleOpsEx/v2/' />";
public static string BURL = "https://spreadsheets.google.com/feeds/";

public static string SERVICE = "wise";

public string worksheetRowCount = null;
public string worksheetColCount = null;
public string worksheetEditLink = null;


// Get the feed link for a named spreadsheet
// Example: https://spreadsheets.google.com/feeds/spreadsheets/private/full/KEY
protected internal string GetFeedLink(RSBContext ctx, string authToken)
{
	String sheetName = ctx.GetInput("name");
	string uri = BURL + "spreadsheets/private/full";
	String feedXml = HttpRequest(REQUEST_GET, null, authToken, uri, "3.0");

	String feedLink = "";
	RssXmlNavigator cu = new RssXmlNavigator(ctx, feedXml);
	int numEntries = cu.CountPaths("/feed/entry");
	for (int x = 1; x <= numEntries; x++)
	{
		String wsName = cu.GetValue("/feed/entry[" + x + "]/title", null);
		// Names must match exactly and case-sensitively. When several entries share the name, the
		// last one wins. The method returns "" when nothing matches, and callers test for that.
		if (wsName.Equals(sheetName))
			feedLink = cu.GetValue("/feed/entry[" + x + "]/content","src");
	}
	return feedLink;
}

// Get the feed link for a named worksheet
// Example: http://spreadsheets.google.com/feeds/worksheets/KEY/private/full/WORKSHEET
protected internal string GetListLink(RSBContext ctx, string authToken)
{
	String feedLink = ApiHelper.NVL(ctx.GetInput("feedlink"), "");

	// If no feed link was provided, try to find one with the sheet name
	if (ApiHelper.IsEmpty(feedLink))
	{
		feedLink = GetFeedLink(ctx, authToken);
		// An empty link means the spreadsheet name was not found, and the empty value is passed
		// back to the caller.
		if (ApiHelper.IsEmpty(feedLink)) return feedLink;
	}

	// Get the list of worksheets
	String feedXml = HttpRequest(REQUEST_GET, null, authToken, feedLink, "3.0");
	String listLink = "";

	// Find the worksheet name
	String sheetName = ctx.GetInput("sheetname");
	RssXmlNavigator cu = new RssXmlNavigator(ctx, feedXml);
	int numEntries = cu.CountPaths("/feed/entry");
	for (int x = 1; x <= numEntries; x++)
	{
		String wsName = cu.GetValue("/feed/entry[" + x + "]/title", null);
		if (wsName.Equals(sheetName))
			listLink = cu.GetValue("/feed/entry[" + x + "]/content", "src");
	}
	
	return listLink;
}

// Get the feed link for a worksheet's cells
protected internal string GetCellsLink(RSBContext ctx, string authToken)
{
	String feedLink = ApiHelper.NVL(ctx.GetInput("feedlink"), "");

	// If no feed link was provided, try to find one with the sheet name
	if (ApiHelper.IsEmpty(feedLink))
	{
		feedLink = GetFeedLink(ctx, authToken);
		if (ApiHelper.IsEmpty(feedLink)) return feedLink;
	}

	// Get the list of worksheets
	String feedXml = HttpRequest(REQUEST_GET, null, authToken, feedLink, "3.0");
	String cellsLink = "";

	// Find the worksheet name
	String sheetName = ctx.GetInput("sheetname");
	RssXmlNavigator cu = new RssXmlNavigator(ctx, feedXml);
	int numEntries = cu.CountPaths("/feed/entry");
	for (int x = 1; x <= numEntries; x++)
	{
		String wsName = cu.GetValue("/feed/entry[" + x + "]/title", null);
		if (wsName.Equals(sheetName))
		{
			// The worksheet size and edit link are stored on the instance as a side effect, and
			// only when a title matches. Otherwise these fields keep their earlier values, which
			// start as null.
			cellsLink = cu.GetValue("/feed/entry[" + x + "]/link[@rel='http://schemas.google.com/spreadsheets/2006#cellsfeed']", "href");
			worksheetRowCount = cu.GetValue("/feed/entry[" + x + "]/gs:rowCount", null);
			worksheetColCount = cu.GetValue("/feed/entry[" + x + "]/gs:colCount", null);
			worksheetEditLink = cu.GetValue("/feed/entry[" + x + "]/link[@rel='edit']", "href");
		}
	}
	
	return cellsLink;
}

// Get the link for a specific row
protected internal string GetRowLink(RSBContext ctx, string authToken)
{
	String id = ctx.GetInput("id");
	String listLink = "";
	if (ApiHelper.IsEmpty(id))
	{
		listLink = GetListLink(ctx, authToken);
		if (ApiHelper.IsEmpty(listLink)) return listLink;
	}
	else
		listLink = id.Replace("/worksheets/","/list/") + "/private/full";
	
	String rowLink = "";

	// Set start and max to get a single row
	listLink += "?start-index=" + ctx.GetInput("row") + "&max-results=1&orderby=";
	String rowXml = HttpRequest(REQUEST_GET, null, authToken, listLink);
	
	RssXmlNavigator cu = new RssXmlNavigator(ctx, rowXml);
	int numEntries = cu.CountPaths("/feed/entry");
	// Only the last entry's edit link is kept. Because max-results is 1 this is the requested row,
	// or an empty string when the feed has no entry at that index.
	for (int x = 1; x <= numEntries; x++)
		rowLink = cu.GetValue("/feed/entry[" + x + "]/link[@rel='edit']", "href");
	
	return rowLink;
}

public String BuildEntryXml(QueryParameters ht)
{
	InfoBuilder sb = new InfoBuilder();
	sb.append("<?xml version='1.0' encoding='UTF-8'?>");
	sb.append("<entry  xmlns='" + XMLNS + "' xmlns:gsx='" + XMLNSGSX + "'>");
	ParameterEnumerator hKeys = ht.KeyEnumerator();
	while (hKeys.HasMore())
	{
		String key = (String)hKeys.Next();
		// Each key becomes a gsx element name, so a key must be a valid XML name. XmlEncode
		// escapes characters but does not make the key a legal name, so a key that starts with a
		// digit or contains a space still gives bad XML.
		sb.append("<gsx:" + ApiHelper.XmlEncode(key) + ">" + ApiHelper.XmlEncode(ht.Get(key).ToString()) + "</gsx:" + ApiHelper.XmlEncode(key) + ">");
	}
	sb.append("</entry>");
	var xml = sb.toString();
	return xml;
}

/**
	 * Builds an entry for a single cell
	 */
public String BuildEntryXml(String uri, String col, String row, String value)
{
	InfoBuilder sb = new InfoBuilder();
	sb.append("<?xml version='1.0' encoding='UTF-8'?>");
	sb.append("<entry  xmlns='" + XMLNS + "' xmlns:gs='" + XMLNSGS + "'>\n");
	sb.append("<id>");
	sb.append(ApiHelper.XmlEncode(uri));
	sb.append("</id>\n");
	sb.append("<link rel=\"edit\" type=\"application/atom+xml\" " +
		"href=\"" + ApiHelper.XmlEncode(uri) + "\"/>\n");
	sb.append("<gs:cell row='" + ApiHelper.XmlEncode(row) + "' col='" +
		 ApiHelper.XmlEncode(col) + "' inputValue='" +
		ApiHelper.XmlEncode(value) + "'/>\n");
	sb.append("</entry>\n");
	var xml = sb.toString();
	return xml;
}

/**
	 * Builds a batch feed that updates a list of cells in the specified feed
	 * @param uri the feed uri
	 * @param entries list of Hashtables that must have "col", "row", and "value"
	 * @return the batch feed XML
	 */
public String BuildFeedXml(String uri, EntryList entries)
{
	InfoBuilder sb = new InfoBuilder();
	sb.append("<?xml version='1.0' encoding='UTF-8'?>");
	sb.append("<feed xmlns='" + XMLNS + "' xmlns:batch='" + XMLNSBATCH + "' xmlns:gs='" + XMLNSGS + "'>");
	sb.append("<id>");
	sb.append(ApiHelper.XmlEncode(uri));
	sb.append("</id>");
	for (int x = 0; x < entries.Count(); x++)
	{
		QueryParameters ht = (QueryParameters)entries.Get(x);
		String row = (String)ht.Get("row");
		String col = (String)ht.Get("col");
		String value = (String)ht.Get("value");
		// Cell edit URLs follow the R{row}C{col} form under the feed uri. Row and col go into the
		// URL and the attributes without encoding, so they must be plain numbers.
		String URL = uri + "/R" + row + "C" + col;

		sb.append("<entry>");
		// The batch:id only has to be unique within the feed, so two entries for the same row and
		// column would clash.
		sb.append("<batch:id>Row" + row + " Column" + col + "</batch:id>");
		sb.append("<batch:operation type=\"update\"/>");
		sb.append("<id>");
		sb.append(ApiHelper.XmlEncode(URL));
		sb.append("</id>");
		sb.append("<link rel=\"edit\" type=\"application/atom+xml\" href=\"");
		sb.append(ApiHelper.XmlEncode(URL));
		sb.append("\"/>");
		sb.append("<gs:cell row='" + row + "' col='" + col + "' inputValue='" + ApiHelper.XmlEncode(value) + "'/>\n");
		sb.append("</entry>");
	}
	sb.append("</feed>");
	var xml = sb.toString();
	return xml;
}


/**
	 * Builds the XML to create a new sheet
	 */
public String BuildNewEntryXML(String title, String row, String col)
{
	InfoBuilder sb = new InfoBuilder();
	sb.append("<entry xmlns=\"http://www.w3.org/2005/Atom\" "
		+ "xmlns:gs=\"http://schemas.google.com/spreadsheets/2006\">");
	// The title is left out when empty. row and col are always written, even when empty.
	if (!ApiHelper.IsEmpty(title))
		sb.append("<title>" + ApiHelper.XmlEncode(title) + "</title>");
	sb.append("<gs:rowCount>" + ApiHelper.XmlEncode(row) + "</gs:rowCount>");
	sb.append("<gs:colCount>" + ApiHelper.XmlEncode(col) + "</gs:colCount>");
	sb.append("</entry>");
	var xml = sb.toString();
	return xml;
}

public int GetRow(Char[] range)
{
	String rowString = "";
	for (int x = 0; x < range.Length; x++)
		if (Char.IsDigit(range[x]))
			rowString += range[x];
	// Only the digits are kept, wherever they appear, so "B12" gives 12. Int32.Parse throws when
	// there are no digits, and also when the digits overflow an int.
	int rowInt = Int32.Parse(rowString);
	return rowInt;
}

public int GetCol(Char[] range)
{
	int[] ints = new int[range.Length];
	int exp = 0;
	int x2 = 0;
	for (int x = 0; x < range.Length; x++)
	{
		if (Char.IsLetter(range[x]))
		{
			// Maps an uppercase ASCII letter to 1..26 ('A' is 65, so 'A'→1, 'Z'→26); lowercase
			// letters give values above 26 and are not folded to uppercase.
			ints[x2] = (int)range[x] - 64;
			x2++;
		}
	}
	for (int y = 0; y < x2; y++)
		exp += ints[y] * (int)System.Math.Pow(26, x2 - (y + 1));
	return exp;
}

/**
	 * Converts a column index to an A1 style index letter (0=A, 1=B, etc.)
	 */
public String ColIndex2A1(int col)
{
	StringBuilder sb = new StringBuilder();
	// Turns the zero-based index into a one-based bijective base-26 number, writing letters from
	// last to first: 0→"A", 25→"Z", 26→"AA", 27→"AB". A negative index gives an empty string.
	for (col++; col > 0; col = (col - 1) / 26)
		sb.Insert(0, (char)(65 + (col - 1) % 26));
	var colA1 = sb.ToString();
	return colA1;
}

	}



	/// <summary>
	/// The class that handles the insert command
	/// </summary>
	public class SheetAddRow : SheetCore, RSBOperation
	{
		public static string OP_NAME = "sheetaddrow";
		
		/// <summary>
		/// The function that contacts the provider and gets the data
		/// </summary>
		/// <param name="ctx"></param>
		public void Exec(RSBContext ctx)
		{
			if (!ApiHelper.GotRSAccess()) { ApiHelper.EnableAccess(ctx, null); }
			Context = ctx;

			// Authorize with key or username/password
			String authToken = Authorize(ctx, SERVICE);

			// Figure out the URL we need to contact. We may need multiple requests
			// to find it (name and sheetname)
			String uri = "";
			String id = ctx.GetInput("id");
			String name = ctx.GetInput("name");
			String sheetName = ctx.GetInput("sheetname");
			String listFeed = ctx.GetInput("listfeed");
			String feedLink = ctx.GetInput("feedlink");
			// Sources are checked in order: listfeed, then id, then a lookup by sheetname together
			// with either name or feedlink. The first one present is used and the others are
			// ignored.
			if (!ApiHelper.IsEmpty(listFeed))
				uri = listFeed;
			// We have the URL, so go ahead and build it
			else if (!ApiHelper.IsEmpty(id)) 
				// Arg looks like: https://spreadsheets.google.com/feeds/worksheets/KEY/private/full/WORKSHEET
				// Should be: http://spreadsheets.google.com/feeds/list/KEY/WORKSHEET/private/full
				uri = id.Replace("/worksheets/","/list/") + "/private/full";
			// We don't have the url, so kick off a series of queries to find it
			else if ( (!ApiHelper.IsEmpty(sheetName)) && (!ApiHelper.IsEmpty(name)||!ApiHelper.IsEmpty(feedLink))) 
			{
				uri = GetListLink(ctx, authToken);
				if (ApiHelper.IsEmpty(uri)) 
					throw new OperationException("Specified spreadsheet or worksheet was not found. Please check the spreadsheet name and worksheet name, then try this again.");
			}
			else 
				throw new OperationException("You must specify either listfeed or id or both name and sheetname.");
	          
			// Build the POST
			QueryParameters ht = new QueryParameters();
			String[] newAttrs = ctx.GetInputItem().ListAttrs("new:*");
			bool allEmpty = true;
			for (int x = 0; x < newAttrs.Length; x++)
			{
				if (!ApiHelper.IsEmpty(ctx.GetInput(newAttrs[x])))
					allEmpty = false;
				// Substring(4) strips the "new:" prefix (four characters), so "new:amount" is sent
				// as the column "amount".
				ht.Put(newAttrs[x].Substring(4), ctx.GetInput(newAttrs[x]));
			}
			// The row is refused only when every new:* value is empty, and also when there are no
			// new:* inputs at all.
			if (allEmpty)
				throw new OperationException("You cannot insert a row of empty data into a spreadsheet.");

			String postXml = BuildEntryXml(ht);
			String xmlResult = HttpRequest(REQUEST_INSERT, postXml, authToken, uri, "3.0");

			// If return value is xml, then the request was successful
			if (xmlResult.StartsWith("<?xml"))
			{
				RssXmlNavigator cu = null;
				cu = new RssXmlNavigator(ctx, xmlResult);
				ctx.SetOutput("rowlink", cu.GetValue("/entry/link[@rel='edit']", "href"));
				ctx.SetOutput("success", "true");
				ctx.PushItem("Row added.", null);
			}
			else
			{
				throw new OperationException(xmlResult);
			}
		}
		
		public String Info()
		{
			InfoBuilder sb = new InfoBuilder();
			sb.append("<rsb:info desc='Add a new row to a Google worksheet. Note that this only works with worksheets containing column headers.'>");
			sb.append(NS);
			sb.append(IN_AUTHTOKEN);
			sb.append(IN_EMAIL);
			sb.append(IN_PASS);
			sb.append(IN_CORE_COMMON);
			sb.append("<input name=name         desc='The spreadsheet name. Required if id and listfeed are not specified.' />");
			sb.append("<input name=sheetname    desc='The worksheet name. Required if id and listfeed are not specified.' default='sheet1' />");
			sb.append("<input name=id           desc='The ID of the worksheet that you are updating. This can be obtained from the googleSheetListWorksheets operation. If you know the ID, enter it to avoid the extra requests to the server. If left empty, the &apos;name&apos; and &apos;sheetname&apos; or listfeed are required.'/>");
			sb.append("<input name=listfeed     desc='The listfeed of the worksheet that you are updating. This can be obtained from the googleSheetListWorksheets operation. If you know the listfeed, enter it to avoid the extra requests to the server. If left empty, the &apos;name&apos; and &apos;sheetname&apos; or id are required.'/>");
			sb.append("<input name=new:*        desc='The column values to add.' required=true />");
			sb.append(IN_SHARE_AUTH_TOKEN);
			sb.append("<output name=rowlink     desc='The link for the new row. This can be used for updating/deleting the row.'/>");
			sb.append("<output name=success     desc='Indicates the success of the operation.' />");
			sb.append("</rsb:info>");
			var xml = sb.toString();
			return xml;
		}
		
		
		
		
	}

	
	/// <summary>
	/// The class that handles adding a worksheet
	/// </summary>
	public class SheetAddWorksheet : SheetCore, RSBOperation
	{
		public static string OP_NAME = "sheetaddworksheet";
		
		/// <summary>
		/// Information about the operation.
		/// </summary>
		/// <returns></returns>
		public String Info()
		{
			InfoBuilder sb = new InfoBuilder();
			sb.append("<rsb:info desc='Add a worksheet to an exisitng Google spreadsheet.'>");
			sb.append(NS);      
			sb.append(IN_AUTHTOKEN);
			sb.append(IN_EMAIL);
			sb.append(IN_PASS);
			sb.append(IN_CORE_COMMON);
			sb.append("<input  name=name       desc='The spreadsheet name. If left blank the feedlink or id is required.' />");
			sb.append("<input  name=feedlink   desc='The feed link of the spreadsheet. This can be obtained from the googleSheetListSpreadsheets operation.' />");
			sb.append("<input  name=id         desc='The ID of the spreadsheet. This can be obtained from the googleSheetListSpreadsheets operation.'/>");
			sb.append("<input  name=numColumns desc='Indicates the number of columns to be created in the worksheet.' default='10'/>");
			sb.append("<input  name=numRows    desc='Indicates the number of rows to be created in the worksheet.' default='10'/>");
			sb.append("<input  name=worksheet  desc='The name for the newly created worksheet.'/>");
			sb.append(IN_SHARE_AUTH_TOKEN);
			sb.append("<output name=success    desc='Whether the operation was successful or not.' />");
			sb.append("</rsb:info>");
			var xml = sb.toString();
			return xml;
		}
		
		/// <summary>
		/// Executes the insert query.
		/// </summary>
		/// <param name="ctx">The context.</param>
		public void Exec(RSBContext ctx)
		{
			if (!ApiHelper.GotRSAccess()) { ApiHelper.EnableAccess(ctx, null); }
			Context = ctx;

			// Authorize with key or username/password
			String authToken = Authorize(ctx, SERVICE);
			
			// Figure out the URL we need to contact. We may need multiple requests
			// to find it (name only)
			String uri = "";
			String feedLink = ctx.GetInput("feedlink");
			String id = ctx.GetInput("id");
			String name = ctx.GetInput("name");
    	
			// We have the URL, so go ahead and build it
			if (!ApiHelper.IsEmpty(feedLink)) 
				uri = feedLink;
			else if (!ApiHelper.IsEmpty(id)) {
				// Arg looks like: https://spreadsheets.google.com/feeds/spreadsheets/KEY
				// Should be: https://spreadsheets.google.com/feeds/worksheets/KEY/private/full
				uri = BURL + "worksheets/" + StringHelper.Substring(id, id.LastIndexOf("/") + 1) + "/private/full";
			}
			// We don't have the url, so kick off a series of queries to find it
			else if (!ApiHelper.IsEmpty(name)) 
			{
				uri = GetFeedLink(ctx, authToken);
				if (ApiHelper.IsEmpty(uri))
					throw new OperationException("Specified spreadsheet was not found. Please check the spreadsheet name and try this again.");
			} else 
				throw new OperationException("The 'feedlink' or 'id' or 'name' must be specified.");

			String numRows = ctx.GetInput("numRows");
			String numColumns = ctx.GetInput("numColumns");
			String worksheetName = ctx.GetInput("worksheet");
			String postXml = BuildNewEntryXML(worksheetName, numRows, numColumns);

			String xmlResult = HttpRequest(REQUEST_INSERT, postXml, authToken, uri, "3.0");
    
			// If return value is xml, then the request was successful
			if (xmlResult.StartsWith("<?xml"))
			{
				RssXmlNavigator cu = null;
				cu = new RssXmlNavigator(ctx, xmlResult);
				ctx.SetOutput("success", "true");
				ctx.PushItem("Worksheet added.", null);
			}
			else
			{
				throw new OperationException(xmlResult);
			}
		}
	}


    

	
	/// <summary>
	/// The class that handles the delete row command
	/// </summary>
	public class SheetDeleteRow : SheetCore, RSBOperation
	{
		public static string OP_NAME = "deleterow";
		
		/// <summary>
		/// The function that contacts the provider and gets the data
		/// </summary>
		/// <param name="ctx"></param>
		public void Exec(RSBContext ctx)
		{
			if (!ApiHelper.GotRSAccess()) { ApiHelper.EnableAccess(ctx, null); }
			Context = ctx;

			// Authorize with key or username/password
			String authToken = Authorize(ctx, SERVICE);

			// Figure out the URL we need to contact. We may need multiple requests
			// to find it (name and sheetname)
			String rowLink = ctx.GetInput("rowlink");
			String row = ctx.GetInput("row");
			String name = ctx.GetInput("name");
			String id = ctx.GetInput("id");
			String sheetName = ctx.GetInput("sheetname");
			String uri = "";
			if (!ApiHelper.IsEmpty(rowLink))          // Got the row link, so go ahead and build it
				uri = rowLink;
			// We don't have the link, so kick off a series of queries to find it
			else if (!(ApiHelper.IsEmpty(row))&&!(ApiHelper.IsEmpty(id) && (ApiHelper.IsEmpty(name) || ApiHelper.IsEmpty(sheetName))))  
			{
				uri = GetRowLink(ctx, authToken);
				if (ApiHelper.IsEmpty(uri))
					throw new OperationException("Specified spreadsheet, worksheet or row was not found.");
			} 
			else 
				throw new OperationException("You must specify either rowlink or specify row and either both name, sheetname or id.");
	          
			// Build the POST
			QueryParameters ht = new QueryParameters();
			// "*" makes the delete unconditional. A supplied etag makes the server refuse the
			// delete if the row has changed since that etag was read.
			if (ApiHelper.IsEmpty(ctx.GetInput("etag")))
				ht.Put("If-Match", "*");
			else
				ht.Put("If-Match", ctx.GetInput("etag"));
			
			String xmlResult = null;
			try
			{
				xmlResult = HttpRequest(REQUEST_DELETE, null, authToken, uri, ht, "3.0");
			}
			catch (RSBException re)
			{
				// xmlResult is still null whenever the request throws, so the exception itself is
				// always what gets passed on here.
				if (!ApiHelper.IsEmpty(xmlResult))
					throw new OperationException(xmlResult);
				else
					throw new OperationException(re);
			}
    
			// If return value is empty, then the request was successful
			if (ApiHelper.IsEmpty(xmlResult))
			{
				ctx.SetOutput("success", "true");
				ctx.PushItem("Row deleted.", null);
			}
			else
			{
				throw new OperationException(xmlResult);
			}
		}
		
		public String Info()
		{
			InfoBuilder sb = new InfoBuilder();
			sb.append("<rsb:info desc='Delete a row from a Google worksheet. Note that this only works with worksheets containing column headers.'>");
			sb.append(NS);
			sb.append(IN_AUTHTOKEN);
			sb.append(IN_EMAIL);
			sb.append(IN_PASS);
			sb.append(IN_CORE_COMMON);
			sb.append("<input name=name       desc='The spreadsheet name. Not needed if specifying &apos;id&apos; or &apos;rowlink&apos;.' />");
			sb.append("<input name=sheetname  desc='The worksheet name. Not needed if specifying &apos;id&apos; or &apos;rowlink&apos;.' default='sheet1' />");
			sb.append("<input name=id         desc='The ID of the worksheet that you are updating. This can be obtained from the googleSheetListWorksheets operation. Not needed if specifying &apos;id&apos; or &apos;rowlink&apos;. Otherwise, if you know the ID, enter it to avoid the extra requests to the server. If left empty, the &apos;name&apos; and &apos;sheetname&apos; are required.'/>");
			sb.append("<input name=rowlink    desc='The link for the row to be deleted. The can be obtained from the googleSheetQuery operation. If you know rowlink enter it to avoid extra requests to the server. If left empty the &apos;name&apos;, &apos;sheetname&apos; (or &apos;id&apos;) and &apos;row&apos;  are required. '/>");
			sb.append("<input name=etag       desc='The ETag value for the row to be deleted. If provided, this will ensure that the row has not been subsequently updated. This can be obtained from the googleSheetQuery operation.' />");
			sb.append("<input name=row        desc='The row # to be deleted. The column headers cannot be deleted so the first row of data is row 1.' />");
			sb.append(IN_SHARE_AUTH_TOKEN);
			sb.append("<output name=success   desc='Indicates the success of the operation.' />");
			sb.append("</rsb:info>");
			var xml = sb.toString();
			return xml;
		}
	}
}
