/*
 * Renders feed items as an HTML table streamed to the context's response. The first output call
 * writes the head section, and the first item fixes the column set: its sorted attribute names
 * become the header row, and every later row reads the same names. Each call appends to a text
 * buffer that WriteBuffer sends and then empties. WriteFooter closes the table and body, and
 * WriteError adds an error code row.
 */
using System;
using System.Text;
using System.Data.RSSBus;

namespace Sage50Connector {
  class HtmlResponseWriter : ResponseWriterBase, IOutputSink {

    public static string ContentType="text/html";
    bool skipRss=false;

    /// <summary>
    /// For the first item, builds the columns from its sorted attribute names, skipping names that
    /// do not parse and, when skipRss is set, those with the rss prefix. Later items only fill
    /// cells for the stored names, so attributes they add are not shown and missing ones give empty
    /// cells.
    /// </summary>
    void WriteColumns(XmlNode2 item) {
      if(columns == null) {
	columns=new NodeList();
	NodeList names=item.GetAttributeNames(null, false);
	if(names.GetCount() > 0) {
	  names.Sort();
	}
	
	for(int index=0;index<names.GetCount();index++) {
	  String name=(String)names.GetAt(index);
	  QualifiedName parts=FeedUtils.ParseName(name);
	  if((parts == null) || ((parts.Prefix != null) && parts.Prefix.Equals("rss") && skipRss)) continue;
	  columns.Add(name);
	  headerRow=headerRow + "<th>" + FeedUtils.HtmlEncode(parts.LocalName) + "</th>";
	  row=row + "<td>" + FormatValues(item.GetValues(name, true)) + "</td>";
	  columnCount ++;
	}
      } else {
	for(int index=0;index<columns.GetCount();index++) {
	  String name=(string)columns.GetAt(index);
	  row=row + "<td>" + FormatValues(item.GetValues(name, true)) + "</td>";
	}
      }
    }

    bool tableOpen=false;
    int columnCount=0;

    /// <summary>
    /// Null until the first item arrives; after that, it holds the fixed column names.
    /// </summary>
    NodeList columns=null;
    TextBuffer buffer=new TextBuffer();

    int rowCount=0;
    string headerRow="";
    string row="";
    bool headWritten=false;

    // ********** master methods

    public HtmlResponseWriter() {
    }

    void WriteHead(ExecutionContext context) {
      string stylesheet=null;
      buffer.Append("");
      buffer.Append("<head>\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf8\" />");
      bool useDefaultStyle=true;
      if(context != null) {
	XmlNode2 profile=context.FindItem("_profile");
	if(profile != null) {
	  try {
	    // The _profile item's value with the empty name is used as the stylesheet URL; an
	    // exception here leaves the default style in place.
	    stylesheet=FeedUtils.HtmlEncode(profile.GetValue(""));
	    if(stylesheet != null) {
	      useDefaultStyle=false;
	      buffer.Append("<link href=\"" + stylesheet + "\" rel=\"stylesheet\" type=\"text/css\"></link>");
	    }
	  } catch(Exception) {
	  }
	}
      }
      if(useDefaultStyle) {
	buffer.Append("<style>table, td, th { font-family:verdana, arial; font-size:.85em; padding: 3; border:1px solid gainsboro; border-collapse: collapse} </style>\n");
      }
      buffer.Append("</head>\n");
      buffer.Append("<body>\n");
    }

    public void WriteItem(ExecutionContext context, XmlNode2 item) {
      // headerRow and row are rebuilt for every item, but the header row is emitted only with the
      // first item.
      columnCount=0;
      rowCount ++;

      headerRow="<tr>";
      row="<tr>";

      if(!this.headWritten) {
	WriteHead(context);
	this.headWritten=true;
      }
      WriteColumns(item);

      headerRow=headerRow + "</tr>\n";
      row=row + "</tr>\n";      
      // The table opens once, at the first row; a table already opened by an earlier WriteError is
      // closed first.
      if(rowCount == 1) {
	if(tableOpen) buffer.Append("</table>");
	buffer.Append("<table>");
	buffer.Append(headerRow);
	tableOpen=true;
      }
      buffer.Append(row);
      WriteBuffer(context);
    }
    
    public void WriteFooter(ExecutionContext context) {
      if(!this.headWritten) {
	WriteHead(context);
	this.headWritten=true;
      }
      if(tableOpen) buffer.Append("</table>");
      tableOpen=false;

      buffer.Append("</body>\n");
      buffer.Append("");
      WriteBuffer(context);
    }

    /// <summary>
    /// Encodes the buffered text and writes and flushes it when a response exists; the buffer is
    /// reset either way, so nothing is sent twice. Any failure becomes a ParseException.
    /// </summary>
    void WriteBuffer(ExecutionContext context) {
      try {
	byte[] bytes=TextEncoding.GetBytes(buffer.GetText());
	if(context.Response != null) {
	  context.Response.Write(bytes);
	  context.Response.Flush();
	}
	buffer=new TextBuffer();
      } catch(Exception error) {
	throw new ParseException("rsb:html_repsonse", "Unable to write HTML to the response." +
		     "The write failed because of the following error." + ExceptionFormatter.GetMessage(error));
      }
    }

    /// <summary>
    /// A single value is HTML-encoded as is. Several values are joined with commas, each first run
    /// through FeedUtils.Escape for commas with '/' and then HTML-encoded; null or no values give
    /// an empty cell.
    /// </summary>
    String FormatValues(NodeList values) {
      String text="";
      if(values != null) {
	if(values.GetCount() == 1) {
	  text=FeedUtils.HtmlEncode((string)values.GetAt(0));
	} else {
	  for(int index=0;index<values.GetCount();index++) {
	    if(index > 0) text=text + ',';
	    text=text + FeedUtils.HtmlEncode(FeedUtils.Escape((string)values.GetAt(index), new char[] { ',' }, '/'));
	  }
	}
      }
      return text;
    }

    /// <summary>
    /// Opens a table if none is open, so an error before any item still lands inside a table, and
    /// flushes the error rows at once.
    /// </summary>
    public void WriteError(ExecutionContext context, ParseException error) {
      string description="";
      description=description + error.GetDescription();

      if(!this.headWritten) {
	WriteHead(context);
	this.headWritten=true;
      }
      
      if(!tableOpen) {
	buffer.Append("<table>\n");
	tableOpen=true;
      }

      buffer.Append("<tr><td>Error Code</td><td>Error Description</td></tr>\n");
      buffer.Append("<tr><td>" + FeedUtils.HtmlEncode(error.GetCode()) + "</td>");
      buffer.Append("<td>" + FeedUtils.HtmlEncode(description) + "</td></tr>");
      WriteBuffer(context);
    }

    public void OnFeedHeader(ExecutionContext context) {
      // The NoRssColumns flag only affects columns built after this call, since columns are fixed
      // by the first item.
      if(FeedUtils.HasFlag(ResourceKeys.NoRssColumns, context.Settings)) {
	skipRss=true;
      }
    }
  }
}
