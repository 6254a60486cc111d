/*
 * Renders each published data item as console text and writes it, UTF-8 encoded, to the request's
 * output stream. Configure reads the table-layout flag and the column width from the response
 * settings. Each WriteResponse call then clears the per-item header and row strings, builds them
 * in WriteItem, adds the header only for the first item, and flushes. In list mode every accepted
 * attribute becomes a left-aligned "name : value" line. In table mode the column set chosen from
 * the first item is reused for every later item.
 */
using System;

namespace SqlFunctions {
/// <summary>
///  Writes result items as console text, either as a list of name/value
///  pairs per item or as a table with one column per attribute.
/// </summary>
internal sealed class ResponseWriter2 : ResponseWriterBase, IFeedWriter {
    /// <summary>
    /// Width of each padded cell. Configure may replace it but never leaves it below 10.
    /// </summary>
    private int columnWidth = 20;
    /// <summary>
    /// 0 selects list layout and 1 selects table layout. PadColumn also uses it to choose left or
    /// right alignment.
    /// </summary>
    private int tableMode = 0;
    private int columnCount = 0;
    /// <summary>
    /// Attribute names chosen as table columns from the first item in table mode. It stays null in
    /// list mode.
    /// </summary>
    private ObjectList columns = null;
    private TextBuilder buffer = new TextBuilder();
    private int itemCount = 0;
    private string header = "";
    private string row = "";

    public ResponseWriter2() {
    }

    private void WriteItem(DataItem item) {
        ObjectList names = item.MatchAttributeNames(null, false);
        string[] keys = new string[names.ItemCount()];
        int i = 0;
        while(i < names.ItemCount()) {
            keys[i] = (string) names.ItemAt(i); i++;
        }
        // Sorting puts both the list lines and the table columns in alphabetical order of
        // attribute name.
        Array.Sort<string>(keys);
        if(this.tableMode == 0) {
            row = row + "\n  ##### Item " + this.itemCount + "#####\n";
            for(i = 0; i < keys.Length; i++) {
                string key = keys[i];
                ItemOptions options = EngineHelpers.ParseUri(key);
                // Only names that EngineHelpers.ParseUri accepts are printed in list mode. Other
                // names are skipped.
                if(options != null) {
                    row = row + "\n" + this.PadColumn(key) + " : " + this.JoinValues(item.CollectValues(key, true));
                }
            }
        } else if(columns == null) {
            // For the first item in table mode, the columns are every parseable name whose tag is
            // not rss. The header shows the parsed value rather than the full attribute name.
            columns = new ObjectList();
            for(i = 0; i < keys.Length; i++) {
                string key = keys[i];
                ItemOptions options = EngineHelpers.ParseUri(key);
                if(options != null && (options.Tag == null || !options.Tag.Equals("rss"))) {
                    columns.Add(key);
                    header += this.PadColumn(options.Value);
                    row += this.PadColumn(this.JoinValues(item.CollectValues(key, true)));
                    this.columnCount++;
                }
            }
            // If the rss filter removed every name, the columns fall back to all of the sorted
            // names without filtering.
            if(this.columnCount == 0) {
                for(i = 0; i < keys.Length; i++) {
                    string key = keys[i];
                    ItemOptions options = EngineHelpers.ParseUri(key);
                    columns.Add(key);
                    header += this.PadColumn(options.Value);
                    row += this.PadColumn(this.JoinValues(item.CollectValues(key, true)));
                    this.columnCount++;
                }
            }
        } else {
            // Later items reuse the first item's columns, so an attribute that the first item
            // lacked is never shown.
            for(i = 0; i < columns.ItemCount(); i++) {
                string column = (string) columns.ItemAt(i);
                row += this.PadColumn(this.JoinValues(item.CollectValues(column, true)));
            }
        }
    }
    public void WriteResponse(RequestContext context, DataItem item) {
        // columnCount, header and row are scratch values for one item, so they are cleared before
        // each item is built.
        this.columnCount = 0;
        this.itemCount++;
        header = "";
        row = "";

        this.WriteItem(item);

        // The header is written only with the first item. In list mode the header stays empty, so
        // this adds only a blank line.
        if(this.itemCount == 1) { buffer.Append(header + "\n"); }
        buffer.Append(row + "\n");
        this.FlushBuffer(context);
    }
    public void WriteResponse(RequestContext context) {
        this.FlushBuffer(context);
    }
    private void FlushBuffer(RequestContext context) {
        try {
            byte[] e = ConversionHelper.EncodeUtf8(buffer.ToString());
            if(context.outputStream != null) {
                context.outputStream.Write(e);
                context.outputStream.Flush();
            }
            // A fresh builder after a successful write keeps the same text from being sent twice.
            // When there is no output stream, the text is discarded at this point.
            buffer = new TextBuilder();
        } catch(Exception e) {
            throw new ScriptException("rsb:console_repsonse", "Unable to write to the console." + "The write failed because of the following error." + CodedException.MessageOf(e));
        }
    }
    private string JoinValues(ObjectList values) {
        string f = "";

        if(values != null) {
            // A single value is used unchanged. Several values are joined with commas after any
            // comma inside a value is replaced with a slash, e.g. the values "a,b" and "c" give
            // "a/b,c".
            if(values.ItemCount() == 1) {
                f = (string) values.ItemAt(0);
            } else {
                for(int i = 0; i < values.ItemCount(); i++) {
                    if(i != 0) f = f + ",";
                    f = f + EngineHelpers.ReplaceAnyWith((string) values.ItemAt(i), new char[] { ',' }, '/');
                }
            }
        }
        return f;
    }
    private string PadColumn(string e) {
        string f;
        // Text longer than the width minus one is cut to the width minus six characters, followed
        // by " ...". For example, with width 20 a 25-character value becomes 14 characters plus "
        // ...", 18 characters in all.
        if(e.Length > this.columnWidth - 1) {
            e = StringUtil.Substring(e, 0, this.columnWidth - 6) + " ...";
        }
        // Builds a composite format such as {0,-20}, which left-aligns in list mode, or {0,20},
        // which right-aligns in table mode.
        f = "{0,";
        if(this.tableMode == 0)
            f += "-";
        f = f + this.columnWidth + "}";
        return string.Format(f, e);
    }
    /// <summary>
    /// Errors are not written to the console. They are rethrown unchanged.
    /// </summary>
    public void RethrowError(RequestContext context, ScriptException error) {
        throw error;
    }
    public void Configure(RequestContext context) {
        if(context.response.TableLayout) {
            this.tableMode = 1;
        }
        string width = context.response.ColumnWidth;
        // A width that parses to zero keeps the current width. Any other value below 10, including
        // a negative one, is raised to 10, e.g. 4 becomes 10.
        if(width != null) {
            int value = EngineHelpers.ParseIntOrZero(width);
            if(value != 0) {
                this.columnWidth = value;
            }
            if(this.columnWidth < 10) {
                this.columnWidth = 10;
            }
        }
    }
}
}
