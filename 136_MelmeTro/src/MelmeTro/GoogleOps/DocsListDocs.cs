/*
 * Lists Google Docs entries that match a set of filters, following the feed's next links until the
 * feed ends or maxresults items have been pushed. Exec first builds one query URL from an optional
 * folder path, an optional document-type category, and query parameters for page size, title,
 * dates, visibility and sharing. Each page is fetched and read through an RssXmlNavigator. Every
 * entry is written as a group of outputs followed by PushItem, so the outputs set for one entry
 * form one item. The item count carries across pages, so the limit applies to the whole result
 * rather than to each page.
 */
using System;
using System.Collections.Generic;

using MelmeTro;
using App.Pairs;

namespace MelmeTro.GoogleOps
{
	/// <summary>
	/// MelmeTro Google Docs Operation - Search a document feed
  /// </summary>
	public class DocsListDocs : DocsCore, RSBOperation
	{
    public void Exec(RSBContext ctx)
    {
      if(ApiHelper.IsRestricted())  
      {
        ApiHelper.Restrict(ctx, null);
      }  

      Client  =  new GoogleClient(ctx);
      Context  =  ctx;

      // Authorize runs on the first client; a new GoogleClient then replaces it, and the feed
      // requests below use that new client.
      string auth =  Authorize(ctx, SERVICE);

      Client  =  new GoogleClient(ctx);
      string url =  SERVICE_URL;

      string folderid       = ctx.GetInput("folderid");
      string foldername     = ctx.GetInput("foldername");
      // folderid takes priority over foldername, and when both are blank the whole feed is listed.
      if (!ApiHelper.IsNullOrWhiteSpace(folderid)) 
      {
        // A value containing slashes is cut down to its last segment, so one ending in
        // /folder%3Aabc becomes folder%3Aabc. That value is appended without further encoding,
        // unlike in the foldername branch.
        if (folderid.Contains("/")) folderid = folderid.Substring(folderid.LastIndexOf("/") + 1);
        url += "/" + folderid + "/contents";
      }
      else 
      if (!ApiHelper.IsNullOrWhiteSpace(foldername))
      {
        // A folder name is first resolved to its resource id, with true marking the lookup as a
        // folder lookup.
        string resourceid = GetResourceId(ctx, foldername, true);
        url += "/" + ApiHelper.UrlEncode(resourceid) + "/contents";
      }

      if (!ApiHelper.IsNullOrWhiteSpace(ctx.GetInput("doctype")))
      {
        // doctype is matched ignoring case, and each known value adds a /-/ category segment; for
        // example, spreadsheets gives /-/spreadsheet. ALL, or any unlisted value, adds nothing, so
        // every type is listed.
        string doctype = ctx.GetInput("doctype").ToLower();
        if (doctype.Equals("docs"))
        {
          url += "/-/document";
        }
        else
        if (doctype.Equals("pdfs"))
        {
          url += "/-/pdf";
        }
        else
        if (doctype.Equals("presentations"))
        {
          url += "/-/presentation";
        }
        else
        if (doctype.Equals("spreadsheets"))
        {
          url += "/-/spreadsheet";
        }
        else
        if (doctype.Equals("drawing"))
        {
          url += "/-/drawing";
        }
        else
        if (doctype.Equals("folder"))
        {
          url += "/-/folder";
        }
      }

      // showroot=true is always the first query parameter, which lets every later parameter start
      // with an ampersand.
      url += "?showroot=true";

      // The page size sent to the server is capped at 100, but the overall limit is not. With
      // maxresults 250, each page asks for 100 items and the loop keeps following next links until
      // 250 items have been pushed.
      int maxresults = ApiHelper.ToInt(ctx.GetInput("maxresults"));
      if (maxresults > 100) 
        url += "&max-results=100";
      else
        url += "&max-results=" + maxresults;

      string query           = ctx.GetInput("query");
      string title           = ctx.GetInput("title");
      string owner           = ctx.GetInput("owner");
      string writer          = ctx.GetInput("writer");
      string reader          = ctx.GetInput("reader");
      string startmodified   = ctx.GetInput("startmodifieddate");
      string endmodified     = ctx.GetInput("endmodifieddate");

      if (!ApiHelper.IsNullOrWhiteSpace(title))
        url += "&title=" + ApiHelper.UrlEncode(title);
      // The boolean inputs default to false through Coalesce, so only an explicit true adds the
      // flag.
      if (ApiHelper.Coalesce(ctx.GetInput("titleexact"), false) == true) 
        url += "&title-exact=true";
      // Date filters go through NormalizeDateTime and are appended without UrlEncode.
      if (!ApiHelper.IsNullOrWhiteSpace(startmodified))
        url += "&edited-min=" + NormalizeDateTime(startmodified);
      if (!ApiHelper.IsNullOrWhiteSpace(endmodified))
        url += "&edited-max=" + NormalizeDateTime(endmodified);
      if (ApiHelper.Coalesce(ctx.GetInput("showdeleted"), false) == true) 
        url += "&showdeleted=true";
      if (ApiHelper.Coalesce(ctx.GetInput("showfolders"), false) == true) 
        url += "&showfolders=true";
      if (!ApiHelper.IsNullOrWhiteSpace(owner))
        url += "&owner=" + ApiHelper.UrlEncode(owner);
      if (!ApiHelper.IsNullOrWhiteSpace(writer))
        url += "&writer=" + ApiHelper.UrlEncode(writer);
      if (!ApiHelper.IsNullOrWhiteSpace(reader))
        url += "&reader=" + ApiHelper.UrlEncode(reader);
      if (!ApiHelper.IsNullOrWhiteSpace(query))
        url += "&q=" + ApiHelper.UrlEncode(query);

      // count is the 1-based number of the next item to push and keeps growing across pages, which
      // numbers item labels over the whole result.
      string nextUrl = url;
      int count = 1;

      while (true)
      {
        try {
          // The returned text is not used here; the page is read from the client below.
          HttpRequest(Core.REQUEST_GET, "", auth, nextUrl, "3.0"); 
        }
        catch (RSBException x)
        {
          // When the client has error descriptions, they become the error message; otherwise the
          // original exception is wrapped.
          if (!ApiHelper.IsNullOrWhiteSpace(Client.GetResultErrorDescriptions())) 
            throw new OperationException(Client.GetResultErrorDescriptions());
          throw new OperationException(x);
        }

        RssXmlNavigator xp = new RssXmlNavigator(ctx, Client.GetResultErrorDescriptions());
        // An empty or missing next link ends the loop once this page has been written.
        nextUrl = xp.GetValue("/feed/link[@rel='next']", "@href");
        string path = "/feed/entry";
        // XPath positions are 1-based, so j runs from 1 to the number of entries on this page.
        int count2 = xp.CountPaths(path);

        for (int j = 1; j <= count2; j++)
        {
          ctx.SetOutput("title",      xp.GetValue(path +"[" + j + "]/title", null));
          // The etag is an attribute in the gd namespace, so it is looked up by namespace instead
          // of by a plain path.
          ctx.SetOutput("etag",       xp.FindValue(path +"[" + j + "]", "gd:etag", "http://schemas.google.com/g/2005"));
          ctx.SetOutput("id",         xp.GetValue(path +"[" + j + "]/id", null));
          ctx.SetOutput("rss:guid",   xp.GetValue(path +"[" + j + "]/id", null));
          ctx.SetOutput("rss:link",   xp.GetValue(path +"[" + j + "]/content", "@src"));
          ctx.SetOutput("pdflink",    xp.GetValue(path +"[" + j + "]/content", "@src"));
          ctx.SetOutput("published",  NormalizeDateTime(xp.GetValue(path +"[" + j + "]/published", null)));
          ctx.SetOutput("updated",    xp.GetValue(path +"[" + j + "]/updated", null));
          ctx.SetOutput("author_name",  xp.GetValue(path +"[" + j + "]/author/name", null));
          ctx.SetOutput("author_email", xp.GetValue(path +"[" + j + "]/author/email", null));
          ctx.SetOutput("lastmodifiedby_name",  xp.GetValue(path +"[" + j + "]/gd:lastModifiedBy/name", null));
          ctx.SetOutput("lastmodifiedby_email", xp.GetValue(path +"[" + j + "]/gd:lastModifiedBy/email", null));
          ctx.SetOutput("lastviewed", xp.GetValue(path +"[" + j + "]/gd:lastViewed", null));

          // Labels are set through the navigator's SetOutputValue from the category elements in
          // the labels scheme, rather than through one ctx.SetOutput call.
          xp.SetOutputValue("label",  path +"[" + j + "]/category[@scheme='http://schemas.google.com/g/2005/labels']", "@label");

          ctx.SetOutput("kind",       xp.GetValue(path +"[" + j + "]/category[@scheme='http://schemas.google.com/g/2005#kind']", "@label"));
          ctx.SetOutput("acllink",    xp.GetValue(path +"[" + j + "]/gd:feedLink[@rel='http://schemas.google.com/acl/2007#accessControlList']", "@href"));
          // rss:link was first set from the content src above and is set again here from the
          // alternate link, which weblink also gets.
          ctx.SetOutput("rss:link",   xp.GetValue(path +"[" + j + "]/link[@rel='alternate']", "@href"));
          ctx.SetOutput("weblink",    xp.GetValue(path +"[" + j + "]/link[@rel='alternate']", "@href"));
          ctx.SetOutput("parentname", xp.GetValue(path +"[" + j + "]/link[@rel='http://schemas.google.com/docs/2007#parent']", "@title"));
          ctx.SetOutput("parentid",   xp.GetValue(path +"[" + j + "]/link[@rel='http://schemas.google.com/docs/2007#parent']", "@href"));
          ctx.SetOutput("resourceid", xp.GetValue(path +"[" + j + "]/gd:resourceId", null));

          ctx.PushItem("Item #" + count, (string)null);

          count++;
          // With maxresults 3, items 1 to 3 are pushed and count reaches 4 here. That clears
          // nextUrl, which exits the for loop and, through the check below, the while loop.
          if (count > maxresults)
          {
            // Stop processing if we have more rows than we need.
            nextUrl = "";
            break;
          }
        }

        // Break out of the while loop if we have no need to continue.
        if (ApiHelper.IsNullOrWhiteSpace(nextUrl)) break;
      }
    }

    public string Info()
    {
      InfoBuilder x = new InfoBuilder();
      x.Append("<rsb:info desc='Search all the entries of a particular feed for a specific string.'>");
      x.Append(NS);
      x.Append(IN_AUTHTOKEN);
      x.Append(IN_EMAIL);
      x.Append(IN_PASS);
      x.Append(OUT_ID);
      x.Append(OUT_TITLE);
      x.Append(IN_CORE_COMMON);
      x.Append("<input  name='title'               desc='Specifies the search terms for the title of a document.' />");
      x.Append("<input  name='titleexact'          desc='Specifies whether the title query should be taken as an exact string.' values='FALSE,TRUE' default='FALSE' />");
      x.Append("<input  name='owner'               desc='Searches for documents with a specific owner. Use the email address of the owner.' />");
      x.Append("<input  name='writer'              desc='Searches for documents which can be written to by specific users. Use a single email address or a comma separated list of email addresses.' />");
      x.Append("<input  name='reader'              desc='Searches for documents which can be read by specific users. Use a single email address or a comma separated list of email addresses.' />");
      x.Append("<input  name='doctype'             desc='The document type to retrieve.' values='ALL,DOCS,PDFS,PRESENTATIONS,SPREADSHEETS,DRAWING,FOLDER' default='ALL' />");
      x.Append("<input  name='folderid'            desc='The ID of the folder to list. This can be obtained by a call to googleDocsListDocs with doctype FOLDER.' />");
      x.Append("<input  name='foldername'          desc='The name of the folder to list.' />");
      x.Append("<input  name='query'               desc='Query the documents. Please see the Google Documents List API for details.' />");
      x.Append("<input  name='showdeleted'         desc='Whether to include deleted documents in the list.' values='FALSE,TRUE' default='FALSE' />");
      x.Append("<input  name='showfolders'         desc='Whether to include folders in the list.' values='FALSE,TRUE' default='FALSE' />");
      x.Append("<input  name='maxresults'          desc='The maximum number of results to return.' default='100' />");
      x.Append("<input  name='startmodifieddate'   desc='The minimum date (yyyy-MM-dd hh:mm:ss) the document was last updated of the document. Used to narrow the results.' />");
      x.Append("<input  name='endmodifieddate'     desc='The maximum date (yyyy-MM-dd hh:mm:ss) the document was last updated of the document. Used to narrow the results.' />");
      x.Append("<output name=acllink               desc='Link to the document&apos;s ACL feed.' />");
      x.Append("<output name=author_name           desc='The document author&apos;s name.' />");
      x.Append("<output name=author_email          desc='The document author&apos;s email.' />");
      x.Append("<output name=etag                  desc='The ETag value for the document.' />");
      x.Append("<output name=id                    desc='The ID assigned to the document.' />");
      x.Append("<output name=kind                  desc='The type of document (document, spreadsheet, presentation, pdf).' />");
      x.Append("<output name=label#                desc='Label associated with the document (i.e. starred, etc.).' />");
      x.Append("<output name=lastmodifiedby_email  desc='The email of the person who last modified the document.' />");
      x.Append("<output name=lastmodifiedby_name   desc='The name of the person who last modified the document.' />");
      x.Append("<output name=lastviewed            desc='The date the document was last viewed.' />");
      x.Append("<output name=pdflink               desc='Link to download a PDF version of the document.' />");
      x.Append("<output name=published             desc='The date and time the document was published.' />");
      x.Append("<output name=title                 desc='The title for the document.' />");
      x.Append("<output name=updated               desc='The date and time the document was last updated.' />");
      x.Append("<output name=weblink               desc='The URL that represents a web link to this document.' />");
      x.Append("<output name=parentid              desc='The id of the parent folder for the document.' />");
      x.Append("<output name=parentname            desc='The name of the parent folder for the document.' />");
      x.Append("<output name=resourceid            desc='The resource id for this document.' />");
      x.Append("</rsb:info>");

      String info = x.Build();
      return info;
    }
  }
}
