using System;
using System.Text;
using App.Pairs;

namespace MelmeTro.GoogleOps {
    /// <summary>
    /// Update an existing row in a worksheet
    /// </summary>
    public class SheetUpdateRow : SheetCore, RSBOperation {
        /// <summary>
        /// This is the name of the operation as it will appear in the service. When invoking this operation, this is the string used
        /// to identify it.
        /// </summary>
        public static String OP_NAME = "sheetupdaterow";

        /// <summary>
        /// The executable section of this operation.
        /// </summary>
        /// <param name="ctx">The execution context represents the state of the service at the time of invocation</param>
        public void Exec(RSBContext ctx) {

            // Runs a shared platform check before any input is read; for what it does, see
            // ApiHelper, since only the call is shown here.
            if (ApiHelper.jj()) ApiHelper.kd(ctx,null);

            // Context must be set before Authorize and HttpRequest, which run on the base class
            // and may read it.
            Context = ctx;
            // The token from Authorize is passed to both requests below, the read of the row and
            // the update.
            string Token = Authorize(ctx, SERVICE);

            String row = ctx.GetInput("row");
            String rowlink = ctx.GetInput("rowlink");
            String name = ctx.GetInput("name");
            String sheetname = ctx.GetInput("sheetname");
            String id = ctx.GetInput("id");

            // Create URL
            String url = "";
            //If the row link is specified, then use it
            if (!ApiHelper.jI(rowlink)) {
                // A supplied rowlink is used as is, so row, name, sheetname and id are all ignored
                // and no lookup request is made.
                url = rowlink;
            } else if(ApiHelper.jI(row) || (ApiHelper.jI(id) && (ApiHelper.jI(name) || ApiHelper.jI(sheetname)))) {
                    //If the spreadsheet, worksheet and row are not specified, throw an error
                    throw new OperationException("You must specify either rowlink or specify row and either both name, sheetname or id.");
            } else {
                // Only reached when row is given together with id or with both name and sheetname;
                // an empty result means the lookup found nothing.
                url = GetRowLink(ctx, Token);
                if (ApiHelper.jI(url)) {
                    throw new OperationException("Specified spreadsheet, worksheet or row was not found.");
                }
            }

            //Retrieve the row that needs to be updated
            String response = null;
            try {
                // The row is read first so that its current columns can be merged with the new
                // values before writing back.
                response = HttpRequest(REQUEST_GET, null, Token, url, "3.0"); //Use version 3.0 to get the etag
                    //if there is a problem accessing the API
            } catch (RSBException e) {
                // Here response is always null because the assignment did not complete, so this
                // branch falls through to wrapping the exception.
                if (!ApiHelper.jI(response)) throw new OperationException(response);
                throw new OperationException(e);
            }

            //Check to see if the row contains column headers. If so, we'll have to match up
            //what they want to update with what's in the row now.

            RssXmlNavigator doc = new RssXmlNavigator(ctx, response);
            String xml = null;

            // A root node other than "entry" takes the no-header path, where only the new:* inputs
            // are sent.
            if (!doc.GetCurrentNodeName().ToLower().Equals("entry")) {
                // worksheet without column headers; populate all columns
                // Build Data
                QueryParameters valueMap = new QueryParameters();
                String[] inputValues = ctx.GetInputItem().ListAttrs("new:*");
                foreach (String iv in inputValues) {
                    // Drops the first four characters of each attribute name, so "new:price"
                    // becomes the column "price".
                    valueMap.qS(StringHelper.qt(iv, 4), ctx.GetInput(iv));
                }

                // Build Entry XML
                xml = BuildEntryXml(valueMap);
            }
            else
            {
                // worksheet with column headers; populate only columns that can identified
                // for efficientcy; store any attribute name that has already be found
                QueryParameters valueMap = new QueryParameters();
                String[] inputValues = ctx.GetInputItem().ListAttrs("new:*");

                // Retrieve Data from Client to be updated
                // populate the new hashtable with keys and values from the old hashtable,
                // replacing the old values with the new value if there is a field already being replaced.

                doc.SelectPath("/entry");
                // Every entry element is revisited for each new:* input, so the work grows as
                // inputs times elements.
                foreach (String values in inputValues) {
                    for (int i = 1; i <= doc.ElementCount(); i++) {
                        // get the key and qualify it so we can compare
                        String key = doc.GetQualifiedName(i-1);
                        // Elements without a namespace prefix are skipped, so only prefixed
                        // elements are treated as row columns.
                        if (key.IndexOf(":") == -1) {
                            continue;
                        }
                        String column = doc.StripPrefix(doc.GetQualifiedName(i-1));
                        // if the name of the key is the same as a value to update, update the value
                        if (column.Equals(StringHelper.qt(values, 4)))
                            valueMap.qS(column, ctx.GetInput(values));
                        else {
                            // Existing values are added only once, so a value set from an earlier
                            // input is not overwritten on a later pass.
                            if (!valueMap.ContainsKey(column))
                                valueMap.qS(column, doc.GetNodeKind(i-1));
                        }
                    }
                }

                // Build Entry XML
                xml = BuildEntryXml(valueMap);
            }

            // Reset so that a failure in the update is not reported with the body of the earlier
            // read.
            response = "";
            try {

                QueryParameters headers = new QueryParameters();
                // With no etag the header is "If-Match: *", so the write happens whatever the
                // row's current version.
                if (ApiHelper.jI(ctx.GetInput("etag")))
                    headers.qS("If-Match", "*");
                else
                    headers.qS("If-Match", ctx.GetInput("etag"));

                response = HttpRequest(REQUEST_UPDATE, xml, Token, url, headers);
            } catch (RSBException e) {
                if (!ApiHelper.jI(response)) throw new OperationException(response);
                throw new OperationException(e);
            }

            // Only an XML body counts as success; any other body is thrown back as the error
            // message.
            if (response.StartsWith("<?xml")) {
                doc = new RssXmlNavigator(ctx, response);
                // The edit link from the response is returned so later updates or deletes can use
                // it without a lookup.
                ctx.SetOutput("rowlink", doc.GetValue("/entry/link[@rel='edit']", "href"));
                ctx.SetOutput("success", "true");
                ctx.PushItem("Row updated.", null);
            } else {
                throw new OperationException(response);
            }
        }

        /// <summary>
        /// This is the info text for this operation. The format should conform to our standard XML format.
        /// </summary>
        /// <returns></returns>
        public String Info() {
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info desc='");
            // This description shows in the service's operation info; it says only headed
            // worksheets are supported, though Exec also has a no-header path.
            sb.Append("Update an exisitng row in a Google worksheet. Note that this only works with worksheets containing column headers.");
            sb.Append("'>");
            sb.Append(Core.NS);
            sb.Append(Core.IN_AUTHTOKEN);
            sb.Append(Core.IN_EMAIL);
            sb.Append(Core.IN_PASS);
            sb.Append(Core.IN_CORE_COMMON);
            sb.Append("<input name=rowlink     desc='The link for the row to be updated. If you know the rowlink, enter it to avoid extra requests to the server. This can be obtained by a call to googleSheetsQuery. If left empty, the spreadsheet, worksheet and row are required.'/>");
            sb.Append("<input name=name        desc='The spreadsheet name.' />");
            sb.Append("<input name=sheetname   desc='The worksheet name.' default='sheet1' />");
            sb.Append("<input name=id          desc='The ID of the worksheet that you are updating. This can be obtained from the googleSheetListWorksheets operation. Not needed if specifying &apos;id&apos; or &apos;rowlink&apos;. Otherwise, if you know the ID, enter it to avoid the extra requests to the server. If left empty, the &apos;name&apos; and &apos;sheetname&apos; are required.'/>");
            sb.Append("<input name=row         desc='The row # of data to be updated. The column headers cannot be deleted so the first row of data is row 1.'/>");
            sb.Append("<input name=etag        desc='The ETag value for the row to be deleted. If provided, this will ensure that the row has not been subsequently updated. This can be obtained from the googleSheetQuery operation.' />");
            sb.Append("<input name=new:*       desc='The column values to be updated.' required='true' />");
            sb.Append(Core.IN_SHARE_AUTH_TOKEN);
            sb.Append("<output name=rowlink    desc='The link for the updated row. This can be used for updating/deleting the row.'/>");
            sb.Append("<output name=success    desc='Indicates the success of the operation.' />");
            sb.Append("</rsb:info>");
            String s = sb.ToString();
            return s;
        }


    }
}
