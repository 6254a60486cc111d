/*
 * Renders feed items as an HTML table and streams each piece to the response as soon as it is
 * built. The column set is taken from the first row's attribute names, in sorted order, and reused
 * for every later row. The head is written once, on whichever of WriteRow, WriteFooter or
 * WriteError runs first. Send encodes the buffered HTML as UTF-8, writes it and starts a new
 * buffer, so output is never held back until the footer.
 */
using System; 

namespace SqlFunctions {
    internal sealed class HtmlFeedRenderer : ResponseWriterBase, IFeedWriter
    {
        private bool  tableOpen = false;
        private int  columnCount = 0;
        private bool  excludeNonRss = false;
        private bool  headWritten = false;
        private ObjectList  columns = null;
        private TextBuilder  html = new TextBuilder();
        private int  rowCount = 0;
        private string  headerRow = "";
        private string  dataRow = "";

        public HtmlFeedRenderer()
        {
        }
        /// <summary>
        /// Only the first call fixes the columns and builds the header cells. Later calls fill one
        /// cell per stored column, so attributes that appear only on later rows are not shown.
        /// </summary>
        private void  AddColumns(DataItem  item) {
            
            if (columns == null)
            {
                columns = new ObjectList();
                var  names = item.MatchAttributeNames(null, false);
                if (names.ItemCount() > 0)
                    names.Sort();
                for (int  i = 0; (i < names.ItemCount()); i++)
                {
                    var  name = (string )names.ItemAt(i);
                    var  options = EngineHelpers.ParseUri(name);
                    // Names that ParseUri cannot parse are skipped. So are names tagged "rss"
                    // while excludeNonRss is set.
                    if (options == null || (options.Tag != null && options.Tag.Equals("rss") && excludeNonRss))
                        continue;
                    columns.Add(name);
                    headerRow = (headerRow + ("<th>" + (EngineHelpers.EscapeXml(options.Name) + "</th>")));
                    dataRow = (dataRow + ("<td>" + (this.FormatValues(item.CollectValues(name, true)) + "</td>")));
                    columnCount++;
                }
            } else
            {
                for (int  i = 0; (i < columns.ItemCount()); i++)
                {
                    var  column = (string )this.columns.ItemAt(i);
                    dataRow = (dataRow + ("<td>" + (this.FormatValues(item.CollectValues(column, true)) + "</td>")));
                }
            }
        }
        /// <summary>
        /// If a _profile item exists and its attribute gives a non-null escaped value, a stylesheet
        /// link replaces the built-in style. Any exception on that path falls back to the built-in
        /// style.
        /// </summary>
        private void  WriteHead(RequestContext  context)
        {
            string  styleSheet = null;
            html.JY("");
            html.JY("<head>\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf8\" />");
            bool  useDefaultStyle = true;
            if (context != null)
            {
                var  profile = context.LookupItem("_profile");
                if (profile != null)
                {
                    try
                    {
                        styleSheet = EngineHelpers.EscapeXml(profile.GetAttribute(""));
                        if (styleSheet != null)
                        {
                            useDefaultStyle = false;
                            html.JY("<link href=\"" + (styleSheet + "\" rel=\"stylesheet\" type=\"text/css\"></link>"));
                        }
                    } catch (System.Exception){}
                }
            }
            if (useDefaultStyle)
                html.JY("<style>table, td, th { font-family:verdana, arial; font-size:.85em; padding: 3; border:1px solid gainsboro; border-collapse: collapse} </style>\n");
            html.JY("</head>\n");
            html.JY("<body>\n");
        }
        /// <summary>
        /// Each row is sent immediately. The table and header row are written only for the first
        /// row; if an error table is still open at that point, it is closed first.
        /// </summary>
        public void  WriteRow(RequestContext  context, DataItem  item)
        {
            columnCount = 0;
            this.rowCount++;
            this.headerRow = "<tr>";
            this.dataRow = "<tr>";
            if (!this.headWritten)
            {
                this.WriteHead(context);
                this.headWritten = true;
            }
            this.AddColumns(item);
            this.headerRow = (this.headerRow + "</tr>\n");
            this.dataRow = (this.dataRow + "</tr>\n");
            if (this.rowCount == 1)
            {
                if (this.tableOpen)
                    html.JY("</table>");
                html.JY("<table>");
                html.JY(this.headerRow);
                this.tableOpen = true;
            }
            html.JY(dataRow);
            this.Send(context);
        }
        /// <summary>
        /// Writes the head if no row or error did, closes any open table and ends the body.
        /// </summary>
        public void  WriteFooter(RequestContext  context) {
            
            if (!this.headWritten)
            {
                this.WriteHead(context);
                this.headWritten = true;
            }
            if (this.tableOpen)
                html.JY("</table>");
            this.tableOpen = false;
            html.JY("</body>\n");
            html.JY("");
            this.Send(context);
        }
        /// <summary>
        /// Nothing is written when outputStream is null, but the buffer is still replaced. Any
        /// failure becomes an rsb:html_repsonse ScriptException, and in that case the buffer is
        /// kept.
        /// </summary>
        private void  Send(RequestContext  context) {
            
            try
            {
                var  bytes = ConversionHelper.EncodeUtf8(html.ToString());
                if (context.outputStream != null)
                {
                    context.outputStream.Write(bytes);
                    context.outputStream.Flush();
                }
                html = new TextBuilder();
            } catch (System.Exception error)
            {
                throw new ScriptException("rsb:html_repsonse", "Unable to write HTML to the response." + ("The write failed because of the following error." + CodedException.MessageOf(error)));
            }
        }
        /// <summary>
        /// A single value is escaped as it is. With several values, commas inside each value become
        /// '/' and the values are joined with ','. Example: ["a,b", "c"] gives "a/b,c". A null list
        /// gives "".
        /// </summary>
        private string  FormatValues(ObjectList  values) {
            
            var  result = "";
            if (values != null)
            {
                if (values.ItemCount() == 1)
                {
                    result = EngineHelpers.EscapeXml((string )values.ItemAt(0));
                } else
                {
                    for (int  i = 0; (i < values.ItemCount()); i++)
                    {
                        if (i != 0)
                            result = (result + ",");
                        result = (result + EngineHelpers.EscapeXml(EngineHelpers.ReplaceAnyWith((string )values.ItemAt(i), new char [] {','}, '/')));
                    }
                }
            }
            var  formatted = result;
            return formatted;
        }

        /// <summary>
        /// An error opens a table if none is open, adds a header and a code/description row, and
        /// sends them. The table stays open for WriteFooter to close.
        /// </summary>
        public void  WriteError(RequestContext  context, ScriptException  error) {
            
            var  message = "";
            message = (message + error.GetMessage());
            if (!this.headWritten)
            {
                this.WriteHead(context);
                this.headWritten = true;
            }
            if (this.tableOpen == false)
            {
                html.JY("<table>\n");
                this.tableOpen = true;
            }
            html.JY("<tr><td>Error Code</td><td>Error Description</td></tr>\n");
            html.JY("<tr><td>" + (EngineHelpers.EscapeXml(error.GetErrorCode()) + "</td>"));
            html.JY("<td>" + (EngineHelpers.EscapeXml(message) + "</td></tr>"));
            Send(context);
        }
        /// <summary>
        /// Only ever sets the flag, when the response contains "ex_non_rss"; nothing here clears it
        /// again.
        /// </summary>
        public void  CheckNonRssFlag(RequestContext  context) {
            
            if (EngineHelpers.ContainsText("ex_non_rss", context.response) == true)
                this.excludeNonRss = true;
        }
    }
}
