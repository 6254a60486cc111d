/*
 * Renames one worksheet in a Google spreadsheet. Exec resolves the spreadsheet's feed link, asks
 * the googleSheetListWorksheets operation for its worksheets, takes the edit link and current size
 * of the one named oldName, and sends an update entry carrying newName with the same row and
 * column counts. Info describes the inputs and the success output.
 */
using System;
using App.Pairs;
using nsoftware.IPWorksSSL;

namespace MelmeTro.GoogleOps {
	public class SheetRenameWorksheet : SheetCore, MIRORELOperation {
		public static string OP_NAME = "sheetrenameworksheet";

		public string Info() {
			InfoBuilder buffer = new InfoBuilder();
			buffer.Append("<mirorel:info desc='Rename an exisitng Google worksheet.'>");
			buffer.Append(Core.NS);
			buffer.Append(Core.IN_AUTHTOKEN);
			buffer.Append(Core.IN_EMAIL);
			buffer.Append(Core.IN_PASS);
			buffer.Append(Core.IN_CORE_COMMON);
			buffer.Append("<input  name=name     desc='The spreadsheet name. If left blank the feedlink or id is required.' />");
			buffer.Append("<input  name=feedlink desc='The feed link of the spreadsheet. This can be obtained from the googleSheetListSpreadsheets operation.' />");
			buffer.Append("<input  name=id       desc='The ID of the spreadsheet. This can be obtained from the googleSheetListSpreadsheets operation.'/>");
			buffer.Append("<input  name=oldName  desc='The old name of the worksheet.' required=true/>");
			buffer.Append("<input  name=newName  desc='The new name for the worksheet.' required=true/>");
			buffer.Append(Core.IN_SHARE_AUTH_TOKEN);
			buffer.Append("<output name=success    desc='Whether the operation was successful or not.' />");
			String result = buffer.Build();
			return result;			
		}
		
		public void Exec(MIRORELContext ctx) {
			if (ApiHelper.NeedsInit()) {
				ApiHelper.Init(ctx, null);
			}
			Context = ctx;
		
			string key = Authorize(ctx, SERVICE);
			string feedlink = "";
			string feedlinkInput = ctx.GetInput("feedlink");
			string idInput = ctx.GetInput("id");
			string nameInput = ctx.GetInput("name");
			
			// Feed link priority is feedlink, then id, then a lookup by name. For id only the text
			// after the last "/" is kept, e.g. "x/y/K" becomes SheetCore.BURL +
			// "worksheets/K/private/full".
			if (!ApiHelper.IsEmpty(feedlinkInput)) {
				feedlink = feedlinkInput;
			} else {
				if (!ApiHelper.IsEmpty(idInput)) {
					feedlink = SheetCore.BURL + "worksheets/" + StringHelper.Substring(idInput, idInput.LastIndexOf("/") + 1) + "/private/full";
				} else {
					if (!ApiHelper.IsEmpty(nameInput)) {
						feedlink = GetFeedLink(ctx, key);
						if (ApiHelper.IsEmpty(feedlink)) {
							throw new OperationException("Specified spreadsheet was not found. Please check the spreadsheet name and try this again.");
						}
					} else {
						throw new OperationException("The 'feedlink' or 'id' or 'name' must be specified.");
					}
				}
			}
			
			// Every input attribute is copied into the item passed to the list operation, so it
			// sees the same inputs as this one, with feedlink then replaced by the resolved link.
			MIRORELItem query = ctx.CreateItem();
			string[] attrs = ctx.GetInputItem().ListAttrs();
			for (int i = 0; i < attrs.Length; i++) {
				string att = attrs[i];
				query.SetAttr(att, ctx.GetInput(att));				
			}
			
			query.SetAttr("feedlink", feedlink);
			
			string editLink = "";
			string rowCount = "";
			string colCount = "";
			
			string oldName = ctx.GetInput("oldName");
			MIRORELItem[] sheets = ctx.GetFeed("googleSheetListWorksheets", query);
			
			// The match is exact and case-sensitive, and the first worksheet with that name wins.
			foreach (MIRORELItem x in sheets) {
				if (x.GetAttr("ggl:sheetname").Equals(oldName)) {
					editLink = x.GetAttr("ggl:editlink");
					rowCount = x.GetAttr("ggl:rowcount");
					colCount = x.GetAttr("ggl:colcount");
					
					break;
				}
			}
			
			if (ApiHelper.IsEmpty(editLink))
				throw new MIRORELException("SheetRenameWorksheet", "No sheet with name '" + oldName + "' was found.");
					                      
			query.SetAttr("sheetname", oldName);
			
			string newName = ctx.GetInput("newName");
			// Reusing the current row and column counts keeps the worksheet size unchanged while
			// the name changes; If-Match "*" applies the update whatever the entry's current
			// version.
			string xml = BuildNewEntryXML(newName, rowCount, colCount);
			QueryParameters headers = new QueryParameters();
			headers.Put("If-Match", "*");
			string result = HttpRequest(Core.REQUEST_UPDATE, xml, key, editLink, headers, "3.0");
			// A response beginning with an XML declaration counts as success; any other text is
			// thrown as the error message.
			if (result.StartsWith("<?xml")) {
				RssXmlNavigator tree = new RssXmlNavigator(ctx, result);
				ctx.SetOutput("success", "true");
				ctx.PushItem("Worksheet renamed.", null);				
			} else {
				throw new OperationException(result);
			}			
		}
	}
}
