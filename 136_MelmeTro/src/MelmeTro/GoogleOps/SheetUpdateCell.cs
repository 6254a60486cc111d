/*
 * Sets the value of one cell in a Google worksheet. Exec checks that a value is given, authorizes,
 * resolves the worksheet's cells feed, appends the row and column to form the cell's link, and
 * sends the entry built by BuildEntryXml to that link. Info lists the inputs and the success
 * output.
 */
using System;
using App.Pairs;
using nsoftware.IPWorksSSL;

namespace MelmeTro.GoogleOps {
	public class SheetUpdateCell : SheetCore, MIRORELOperation {
		internal static string OpName = "sheetupdatecell";
						
		public void Exec(MIRORELContext ctx) {
			if (ApiHelper.NeedsInit()) {
				ApiHelper.Init(ctx, null);
			}
			Context = ctx;
			
			string feedlink = "";
			// get user params
			string col = ctx.GetInput("col");
			string row = ctx.GetInput("row");
			string val = ctx.GetInput("value");
			// An empty value is rejected before any request is made, so this operation cannot
			// blank a cell; row and col are not checked here.
			if (ApiHelper.IsEmpty(val)) {
				throw new OperationException("No value specified for row " + row + " and column " + col);
			}
			
			// authorise			
			string key = Authorize(ctx, SERVICE);
			
			string id = ctx.GetInput("id");
			string name = ctx.GetInput("name");
			string sheet = ctx.GetInput("sheetname");
			string cellsfeed = ctx.GetInput("cellsfeed");
			string feedlink2 = ctx.GetInput("feedlink");
			
			// Cells feed priority is cellsfeed, then id with its worksheets segment replaced by
			// cells and "/private/full" appended, then a lookup that needs sheetname plus name or
			// feedlink.
			if (!ApiHelper.IsEmpty(cellsfeed)) {
				feedlink = cellsfeed;
			} else if (!ApiHelper.IsEmpty(id)) {
				feedlink = id.Replace("/worksheets/", "/cells/") + "/private/full";
			} else {
				if (!(ApiHelper.IsEmpty(sheet)
					|| (ApiHelper.IsEmpty(name) && ApiHelper.IsEmpty(feedlink2)))) {
					feedlink = GetCellsLink(ctx, key);
					if (ApiHelper.IsEmpty(feedlink)) {
						throw new OperationException("Specified spreadsheet or worksheet was not found. Please check the spreadsheet name and worksheet name, then try this again.");
					}
				} else {
					throw new OperationException("You must specify either cellsfeed or id or both name and sheetname.");
				}
			}

			// build link to the particular cell
			string temp = feedlink;
			// The cell link uses the raw inputs after R and C, e.g. row 2 and col 3 give
			// ".../R2C3".
			feedlink = temp + "/R" + row + "C" + col;
		
			string data = BuildEntryXml(feedlink, col, row, val);
			string result = null;
			
			// If-Match "*" updates the cell regardless of its current version; a MIRORELException
			// from the request is rethrown as an OperationException.
			try {				
				QueryParameters headers = new QueryParameters();
				headers.Put("If-Match", "*");
				result = HttpRequest(Core.REQUEST_UPDATE, data, key, feedlink, headers, "3.0");
				
			} catch (MIRORELException e) {
				if (!ApiHelper.IsEmpty(result)) {
					throw new OperationException(result);
				}
				
				throw new OperationException(e);
			}
			
			// Success requires a response starting with an XML declaration; otherwise the body
			// becomes the error message.
			if (result.StartsWith("<?xml")) {
				ctx.SetOutput("success", "true");
				ctx.PushItem("Cell value at row " + row + ", column " + col + " changed to: " + val, null);
			} else {
				throw new OperationException(result);
			}
		}
		
		/// <summary>
		/// Builds the descriptor XML for this operation; row, col and value are marked required.
		/// </summary>
		public string Info() { 
			InfoBuilder buffer = new InfoBuilder();
	    	buffer.Append("<mirorel:info desc='Update a particular cell value in a Google worksheet.'>");
	    	buffer.Append(Core.NS);
	    	buffer.Append(Core.IN_AUTHTOKEN);
			buffer.Append(Core.IN_EMAIL); 
			buffer.Append(Core.IN_PASS); 
			buffer.Append(Core.IN_CORE_COMMON);
			buffer.Append("<input name=name       desc='The spreadsheet name.' />");
			buffer.Append("<input name=sheetname  desc='The worksheet name.' default='sheet1' />");
			buffer.Append("<input name=id         desc='The ID for this worksheet. If you know the ID, enter it to avoid extra trips to the server. This can be obtained from the googleSheetListWorksheets operation. If left empty, the spreadsheet and worksheet names are required.'/>");
			buffer.Append(@"<input name=cellsfeed  desc='The cells feed of the worksheet. This can be obtained from the googleSheetListWorksheets operation. If you know the cellsfeed, enter it to avoid the extra requests to the server. If left empty, the &apos;name&apos; and &apos;sheetname&apos; or id are required.'/>");
			buffer.Append(@"<input name=row        desc='The row to edit(i.e. &apos;2&apos; to edit a cell in the second row).' required=true />");
			buffer.Append(@"<input name=col        desc='The column to edit(i.e. &apos;1&apos; to edit a cell in the first column).'. required=true />");
			buffer.Append("<input name=value      desc='The value to set in the cell specified by row and column.' required=true />");
	    	buffer.Append(Core.IN_SHARE_AUTH_TOKEN);
	    	buffer.Append("<output name=success   desc='Indicates the success of the operation.' />");
	    	buffer.Append("</mirorel:info>");
			String result = buffer.Build();	    	
			return result;
		}
	}
}
