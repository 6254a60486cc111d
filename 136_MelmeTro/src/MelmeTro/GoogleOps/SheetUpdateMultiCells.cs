/*
 * Writes many cells of a Google worksheet in one batch request. Exec pairs the i-th col, row and
 * value inputs into entries while tracking the largest row, resolves the cells feed, grows the
 * worksheet first when that row exceeds its known row count, then posts a batch feed built by
 * BuildFeedXml to the feed's /batch link. Each entry in the batch response becomes one pushed
 * output item with its cell, status and batch fields.
 */
using System;
using App.Pairs;
using nsoftware.IPWorksSSL;

namespace MelmeTro.GoogleOps {
	public class SheetUpdateMultiCells : SheetCore, MIRORELOperation {
		internal static string OpName = "sheetupdatemulticells";
		
		
		public void Exec(MIRORELContext ctx) {
			if (ApiHelper.NeedsInit()) {
				ApiHelper.Init(ctx, null);
			}
			Context = ctx;	
					
			int colInputCount = ctx.GetInputCount("col");
			int rowInputCount = ctx.GetInputCount("row");
			
			// Both lists must be non-empty and equal in length; the value count is not compared,
			// and a missing value becomes "".
			if (colInputCount == 0 || rowInputCount == 0) {
				throw new OperationException("The 'col' and 'row' must be specified.");
			}

			if (colInputCount != rowInputCount) {
				throw new OperationException("The 'col' count doesn't equal to 'row' count.");
			}

			// Build feed element
			EntryList entries = new EntryList();
			// maxRow is the largest numeric row input, with a non-numeric row counting as 0
			// through ToInt's default. Example: rows "5", "120" and "x" give maxRow 120.
			int maxRow = 0;
			for (int i = 0; i < colInputCount; i++) {
				QueryParameters item = new QueryParameters();
				item.Put("col", ctx.GetInput("col", i));
				item.Put("row", ctx.GetInput("row", i));
				item.Put("value", ApiHelper.IfNull(ctx.GetInput("value", i),""));
				entries.Add(item);					
				
				if (maxRow < ApiHelper.ToInt(ctx.GetInput("row", i), 0)) {
					maxRow = ApiHelper.ToInt(ctx.GetInput("row", i), 0);
				}
				
			}
							
			// authorize
			string key = Authorize(ctx, SERVICE);
			
			string cellsLink = ""; // feed link
			
			string id = ctx.GetInput("id");
			string name = ctx.GetInput("name");
			string sheet = ctx.GetInput("sheetname");
			string cellsfeed = ctx.GetInput("cellsfeed");
			string feedlink = ctx.GetInput("feedlink");
			
			// Same priority as for a single cell: cellsfeed, then id rewritten from worksheets to
			// cells, then a lookup by sheetname plus name or feedlink.
			if (!ApiHelper.IsEmpty(cellsfeed)) {
				cellsLink = cellsfeed;
			} else {
				if (!ApiHelper.IsEmpty(id)) {
					cellsLink = id.Replace("/worksheets/", "/cells/") + "/private/full";
				} else {
					if (!(ApiHelper.IsEmpty(sheet)
						|| (ApiHelper.IsEmpty(name) && ApiHelper.IsEmpty(feedlink)))) {
						cellsLink = GetCellsLink(ctx, key);
						if (ApiHelper.IsEmpty(cellsLink)) {
							throw new OperationException("Specified spreadsheet or worksheet was not found. Please check the spreadsheet name and worksheet name, then try this again.");
						}
					} else {
						throw new OperationException("You must specify either cellsfeed or id or both name and sheetname.");
					}
				}
			}

			// Resizing happens only when the inherited worksheet row count, column count and edit
			// link are all set and maxRow exceeds that row count. Example: a 100-row worksheet
			// with maxRow 120 is updated to 120 rows with its column count unchanged, using the
			// sheetname input as the entry's name.
			if (worksheetRowCount != null
				&&  worksheetColCount != null
				&&  worksheetEditLink != null
				&& maxRow > ApiHelper.ToInt(worksheetRowCount, 0)) {
				try {
					string newEntries = BuildNewEntryXML(sheet, ApiHelper.IntToString(maxRow), worksheetColCount);
					QueryParameters resizeHeaders = new QueryParameters();
					resizeHeaders.Put("If-Match", "*");
					string result = HttpRequest(Core.REQUEST_UPDATE, newEntries, key, worksheetEditLink, resizeHeaders, "3.0");
				} catch (Exception) {
					// Any failure during the resize stops the operation before any cell is
					// written.
					throw new MIRORELException("SheetUpdateMultiCells", "Unable to resize the worksheet to insert new rows.");
				}
			}
	
			// BuildFeedXml receives the link without the /batch suffix, which is added only for
			// the request URL.
			string data = BuildFeedXml(cellsLink, entries);
			cellsLink += "/batch";
			string result2 = "";
			
			try {
				QueryParameters batchHeaders = new QueryParameters();
				batchHeaders.Put("If-Match", "*");
				// Sent as an insert request, without the "3.0" version argument the other requests
				// pass.
				result2 = HttpRequest(Core.REQUEST_INSERT, data, key, cellsLink, batchHeaders);
			} catch (MIRORELException er) {
				if (!ApiHelper.IsEmpty(result2)) {
					throw new OperationException (result2);
				}
				
				throw new OperationException(er);
			}
			
			// A response starting with an XML declaration is parsed; anything else is thrown as
			// the error message.
			if (result2.StartsWith("<?xml")) {
				RssXmlNavigator tree = new RssXmlNavigator(ctx, result2);
				
				// e counts the entry elements seen so far, giving the 1-based index for
				// /feed/entry[e]. Batch status, operation and interrupted values come from their
				// reason and type attributes, and the cell's row and col from gs:cell.
				int e = 0;
				for (int i = 0; i < tree.ElementCount(); i++) {
					if (tree.GetQualifiedName(i).ToLower().Equals("entry")) {
						e++;
						ctx.SetOutput("id", 		tree.GetValue("/feed/entry[" + e + "]/id", null));
						ctx.SetOutput("updated", 	tree.GetValue("/feed/entry[" + e + "]/updated", null));
						ctx.SetOutput("title", 		tree.GetValue("/feed/entry[" + e + "]/title", null));
						ctx.SetOutput("content", 	tree.GetValue("/feed/entry[" + e + "]/content", null));
						ctx.SetOutput("batchid", 	tree.GetValue("/feed/entry[" + e + "]/batch:id", null));
						ctx.SetOutput("batchreason", tree.GetValue("/feed/entry[" + e + "]/batch:status", "reason"));
						ctx.SetOutput("batchtype", 	tree.GetValue("/feed/entry[" + e + "]/batch:operation", "type"));
						ctx.SetOutput("batchinterrupted", tree.GetValue("/feed/entry[" + e + "]/batch:interrupted", "reason"));
						ctx.SetOutput("row", 		tree.FindValue("/feed/entry[" + e + "]/gs:cell", "row", null));
						ctx.SetOutput("col", 		tree.FindValue("/feed/entry[" + e + "]/gs:cell", "col", null));
						
						ctx.PushItem("Update " + tree.GetValue("/feed/entry[" + e + "]/batch:id", null), null);							
					}
					
					// Called after every element examined, whether or not it was an entry.
					tree.SelectPath("//");
				}	
			} else {
				throw new OperationException(result2);
			}
		}
		
		/// <summary>
		/// Builds the descriptor XML; the # suffix on row, col and value marks them as inputs that
		/// can repeat.
		/// </summary>
		public string Info() {
			InfoBuilder buffer = new InfoBuilder();
	    	buffer.Append("<mirorel:info desc='Update a multiple cells value in a Google worksheet.'>");
	    	buffer.Append(Core.NS);
	    	buffer.Append(Core.IN_AUTHTOKEN);
			buffer.Append(Core.IN_EMAIL); 
			buffer.Append(Core.IN_PASS); 
			buffer.Append(Core.IN_CORE_COMMON);
			buffer.Append("<input name=name       desc='The spreadsheet name.' />");
			buffer.Append("<input name=sheetname  desc='The worksheet name.' default='sheet1' />");
			buffer.Append("<input name=id         desc='The ID for this worksheet. If you know the ID, enter it to avoid extra trips to the server. This can be obtained from the googleSheetListWorksheets operation. If left empty, the spreadsheet and worksheet names are required.'/>");
			buffer.Append("<input name=cellsfeed  desc='The cells feed of the worksheet. This can be obtained from the googleSheetListWorksheets operation. If you know the cellsfeed, enter it to avoid the extra requests to the server. If left empty, the &apos;name&apos; and &apos;sheetname&apos; or id are required.'/>");
			buffer.Append(@"<input name=row#       desc='The row to edit(i.e. &apos;2&apos; to edit a cell in the second row).' required=true />");
			buffer.Append(@"<input name=col#       desc='The column to edit(i.e. &apos;1&apos; to edit a cell in the first column).'. required=true />");
			buffer.Append("<input name=value#     desc='The value to set in the cell specified by row and column.' required=true />");
	    	buffer.Append(Core.IN_SHARE_AUTH_TOKEN);
	    	buffer.Append("<output name=id                desc='The id of updated cell.' />");
	    	buffer.Append("<output name=updated           desc='The updated time.' />");
	    	buffer.Append("<output name=title             desc='The title of the operation.' />");
	    	buffer.Append("<output name=content           desc='The content of the operation.' />");
	    	buffer.Append("<output name=batchid           desc='The batch id of the operation.' />");
	    	buffer.Append("<output name=batchreason       desc='The batch reason of the operation.' />");
	    	buffer.Append("<output name=batchtype         desc='The batch type of the operation.' />");
	    	buffer.Append("<output name=batchinterrupted  desc='The batch interrupted message of the operation.' />");
	    	buffer.Append("<output name=row               desc='The row of the updated batch.' />");
	    	buffer.Append("<output name=col               desc='The column of the updated batch.' />");
	    	buffer.Append("</mirorel:info>");
			String result = buffer.Build();	    	
			return result;
		}
	}
}
