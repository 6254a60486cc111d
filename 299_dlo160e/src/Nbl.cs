/*
 * Lists documents from a feed service and reports one result item per feed entry. sj reads its
 * inputs from an Nmx and builds one query URL. The URL is the base W plus an optional folder path,
 * an optional document-type path and query-string filters. It then follows each page's rel='next'
 * link until no link remains or maxresults items have been pushed. Every page is fetched through
 * r, using the value from this.i as authorization, and parsed with aN, whose XPath lookups fill
 * the item fields. h returns the rsb:info description of the inputs and outputs, built from inline
 * strings and shared fragments on NwS and Nbd.
 */
using System;
namespace dlo160e 
{
  internal class Nbl : Nbd, mG 
  {
    /// <summary>
    /// Runs the listing. Each entry's fields are written with hh, then one hv call labelled with
    /// the running item number follows. Each hv call therefore comes after exactly the hh calls for
    /// its own entry.
    /// </summary>
    public void sj(Nmx a) 
    {
      string authorization;
      string url;
      string folderId;
      string folderName;
      string resolvedFolderId;
      string docType;
      int maxResults;
      string query;
      string title;
      string owner;
      string writer;
      string reader;
      string startModified;
      string endModified;
      string nextUrl;
      int itemCount;
      string response;
      aN xml;
      string entryPath;
      int entryCount;
      int index=0;
      if (GV.sZ()) 
      {
        (GV).qo(a, ( NSw) default);
      }
      ((mi)this).s = a;
      // The value returned by this.i for the input and l is passed as the authorization argument
      // of every page request in the loop below.
      authorization = this.i(a, l);
      url = W;
      folderId=a.Qt(("folderid"));
      folderName=a.Qt(("foldername"));
      // A folderid takes precedence, and foldername is only looked at when the negated GV.BO test
      // on folderid sends control to the else branch. Either branch adds "/{id}/contents" right
      // after W.
      if((!GV.BO(folderId))) 
      {
        // An id containing '/' is passed to NKu.S with the index just past its last '/', and that
        // result becomes the folder segment.
        if(folderId.Contains(("/"))) 
        {
          folderId=NKu.S(folderId, folderId.LastIndexOf(("/")) + 1);
        }
        // This id is joined as it stands, without GV.Bd, unlike the resolved id in the foldername
        // branch.
        url=url + ("/") + (folderId) + ("/contents");
      }
      else 
      {
        if((!GV.BO(folderName))) 
        {
          // The folder name is turned into an id by the three-argument overload of i, and that
          // result goes through GV.Bd before it joins the path.
          resolvedFolderId=this.i(a, folderName, true);
          url=url + ("/") + (GV.Bd(resolvedFolderId)) + ("/contents");
        }
      }
      // doctype is compared after ToLower, so "DOCS" and "docs" both add "/-/document", while ALL
      // or any unlisted value adds no type segment. Example: doctype=Spreadsheets with folderid
      // abc gives W + "/abc/contents/-/spreadsheet".
      if((!GV.BO(a.Qt(("doctype"))))) 
      {
        docType=a.Qt(("doctype")).ToLower();
        if(docType.Equals(("docs"))) 
        {
          url=url + ("/-/document");
        }
        else 
        {
          if(docType.Equals(("pdfs"))) 
          {
            url=url + ("/-/pdf");
          }
          else 
          {
            if(docType.Equals(("presentations"))) 
            {
              url=url + ("/-/presentation");
            }
            else 
            {
              if(docType.Equals(("spreadsheets"))) 
              {
                url=url + ("/-/spreadsheet");
              }
              else 
              {
                if(docType.Equals(("drawing"))) 
                {
                  url=url + ("/-/drawing");
                }
                else 
                {
                  if(docType.Equals(("folder"))) 
                  {
                    url=url + ("/-/folder");
                  }
                }
              }
            }
          }
        }
      }
      // showroot=true is always the first query parameter, so every later filter can start with
      // '&'.
      url += ("?showroot=true");
      // The page size sent to the server is capped at 100, while maxResults itself still limits
      // the total. Example: maxresults=250 sends max-results=100, and the loop keeps following
      // next links until 250 items have been pushed.
      maxResults=GV.Bh(a.Qt(("maxresults")));
      if((maxResults <= 100)) 
      {
        url=url + ("&max-results=") + (maxResults);
      }
      else 
      {
        url += ("&max-results=100");
      }
      query=a.Qt("query");
      title=a.Qt("title");
      owner=a.Qt("owner");
      writer=a.Qt("writer");
      reader=a.Qt("reader");
      startModified=a.Qt("startmodifieddate");
      endModified=a.Qt("endmodifieddate");
      // Each text filter is added only when its input passes the negated GV.BO test. Names and the
      // query go through GV.Bd, and the two date bounds go through x. The titleexact, showdeleted
      // and showfolders flags are added only when GV.R on the input, with default false, returns
      // true.
      if((!GV.BO(title))) 
      {
        url=url + ("&title=") + (GV.Bd(title));
      }
      if(GV.R(a.Qt(("titleexact")), false)) 
      {
        url += ("&title-exact=true");
      }
      if((!GV.BO(startModified))) 
      {
        url=url + ("&edited-min=") + (this.x(startModified));
      }
      if((!GV.BO(endModified))) 
      {
        url=url + ("&edited-max=") + (this.x(endModified));
      }
      if(GV.R(a.Qt("showdeleted"), false)) 
      {
        url += ("&showdeleted=true");
      }
      if(GV.R(a.Qt(("showfolders")), false)) 
      {
        url += ("&showfolders=true");
      }
      if((!GV.BO(owner))) 
      {
        url=url + ("&owner=") + (GV.Bd(owner));
      }
      if((!GV.BO(writer))) 
      {
        url=url + ("&writer=") + (GV.Bd(writer));
      }
      if((!GV.BO(reader))) 
      {
        url=url + ("&reader=") + (GV.Bd(reader));
      }
      if((!GV.BO(query))) 
      {
        url=url + ("&q=") + (GV.Bd(query));
      }
      // Paging starts from the URL just built. itemCount starts at 1 because it labels the next
      // item to push and is compared with maxResults only after incrementing.
      nextUrl=url;
      itemCount = 1;
      do 
      {
        // response is reset before each request, so the catch block below does not see the
        // previous page's body.
        response = "";
        try 
        {
          // Each page is requested with NwS.I, an empty body, the authorization value and "3.0".
          response=r( NwS.I, "", authorization, nextUrl, "3.0");
        }
        catch( aZ ex) 
        {
          // Failures from r are rethrown as GK, carrying the response text when one is set and the
          // original exception otherwise.
          if((!GV.BO(response))) 
          {
            throw new GK(response);
          }
          throw new GK( ex);
        }
        xml=new aN(a, response);
        // The next page URL is the href of the feed's rel='next' link. When a page has none, the
        // do-while condition ends paging after this page's entries.
        nextUrl=xml.R("/feed/link[@rel='next']", "@href");
        entryPath="/feed/entry";
        entryCount=xml.n(entryPath);
        // XPath positions start at 1, so index runs from 1 to entryCount inclusive. For the third
        // entry the title path is "/feed/entry[3]/title". rss:link is assigned twice per entry,
        // first from content @src and then from the alternate link.
        for(index = 1; (index <= entryCount); index++) 
        {
          ( a).hh(("title"), xml.R((entryPath) + ("[") + (index) + ("]/title"), ((string) default)));
          ( a).hh(("etag"), xml.q((entryPath) + ("[") + (index) + ("]"), "gd:etag", "http://schemas.google.com/g/2005"));
          ( a).hh(("id"), xml.R((entryPath) + ("[") + (index) + ("]/id"), ((string) default)));
          ( a).hh(("rss:guid"), xml.R((entryPath) + ("[") + (index) + ("]/id"), ((string) default)));
          ( a).hh(("rss:link"), xml.R((entryPath) + ("[") + (index) + ("]/content"), ("@src")));
          ( a).hh(("pdflink"), xml.R((entryPath) + ("[") + (index) + ("]/content"), ("@src")));
          ( a).hh(("published"), this.x(xml.R((entryPath) + ("[") + (index) + ("]/published"), ((string) default))));
          ( a).hh(("updated"), xml.R((entryPath) + ("[") + (index) + ("]/updated"), ((string) default)));
          ( a).hh(("author_name"), xml.R((entryPath) + ("[") + (index) + ("]/author/name"), ((string) default)));
          ( a).hh(("author_email"), xml.R((entryPath) + ("[") + (index) + ("]/author/email"), ((string) default)));
          ( a).hh(("lastmodifiedby_name"), xml.R((entryPath) + ("[") + (index) + ("]/gd:lastModifiedBy/name"), ((string) default)));
          ( a).hh(("lastmodifiedby_email"), xml.R((entryPath) + ("[") + (index) + ("]/gd:lastModifiedBy/email"), ((string) default)));
          ( a).hh(("lastviewed"), xml.R((entryPath) + ("[") + (index) + ("]/gd:lastViewed"), ((string) default)));
          // Labels go through xml.c with the base name "label" and the labels-scheme category
          // path, not through hh like the other fields.
          xml.c(("label"), (entryPath) + ("[") + (index) + ("]/category[@scheme='http://schemas.google.com/g/2005/labels']"), ("@label"));
          ( a).hh(("kind"), xml.R((entryPath) + ("[") + (index) + ("]/category[@scheme='http://schemas.google.com/g/2005#kind']"), ("@label")));
          ( a).hh(("acllink"), xml.R((entryPath) + ("[") + (index) + ("]/gd:feedLink[@rel='http://schemas.google.com/acl/2007#accessControlList']"), ("@href")));
          ( a).hh(("rss:link"), xml.R((entryPath) + ("[") + (index) + ("]/link[@rel='alternate']"), ("@href")));
          ( a).hh(("weblink"), xml.R((entryPath) + ("[") + (index) + ("]/link[@rel='alternate']"), ("@href")));
          ( a).hh(("parentname"), xml.R((entryPath) + ("[") + (index) + ("]/link[@rel='http://schemas.google.com/docs/2007#parent']"), ("@title")));
          ( a).hh(("parentid"), xml.R((entryPath) + ("[") + (index) + ("]/link[@rel='http://schemas.google.com/docs/2007#parent']"), ("@href")));
          ( a).hh(("resourceid"), xml.R((entryPath) + ("[") + (index) + ("]/gd:resourceId"), ((string) default)));
          a.hv("Item #" + itemCount, ( NSw) default);
          itemCount++;
          // Once itemCount passes maxResults, nextUrl is emptied and the for loop is left, so the
          // do-while condition is tested on an empty URL instead of the next link. Example:
          // maxresults=2 pushes Item #1 and Item #2, then itemCount is 3 and paging stops even if
          // more entries remain.
          if(itemCount > maxResults) 
          {
            nextUrl="";
            break;
          }
        }
      }
      while((!GV.BO(nextUrl)));
    }
    /// <summary>
    /// GY is called once per fragment in order, opening tag first and closing tag last, and the
    /// NKF's ToString is returned.
    /// </summary>
    public string h() 
    {
      NKF a = new NKF();
      a.GY
      ( 
        "<rsb:info desc='Search all the entries of a particular feed for a specific string.'>"
);
      // The shared NwS and Nbd fragments come before the inputs specific to listing.
      a.GY
      ( 
          NwS.t
);
      a.GY
      ( 
          NwS.bkl
);
      a.GY
      ( 
          NwS.bkm
);
      a.GY
      ( 
          NwS.bkn
);
      a.GY
      ( 
          Nbd.K
);
      a.GY
      ( 
          Nbd.g
);
      a.GY
      ( 
        NwS.H
);
      a.GY
      ( 
        "<input  name='title'               desc='Specifies the search terms for the title of a document.' />"
);
      a.GY
      ( 
        "<input  name='titleexact'          desc='Specifies whether the title query should be taken as an exact string.'  />"
);
      a.GY
      ( 
        "<input  name='owner'               desc='Searches for documents with a specific owner. Use the email address of the owner.' />"
);
      a.GY
      ( 
        "<input  name='writer'              desc='Searches for documents which can be written to by specific users. Use a single email address or a comma separated list of email addresses.' />"
);
      a.GY
      ( 
        "<input  name='reader'              desc='Searches for documents which can be read by specific users. Use a single email address or a comma separated list of email addresses.' />"
);
      a.GY
      ( 
        "<input  name='doctype'             desc='The document type to retrieve.' values='ALL,DOCS,PDFS,PRESENTATIONS,SPREADSHEETS,DRAWING,FOLDER' default='ALL' />"
);
      a.GY
      ( 
        "<input  name='folderid'            desc='The ID of the folder to list. This can be obtained by a call to googleDocsListDocs with doctype FOLDER.' />"
);
      a.GY
      ( 
        "<input  name='foldername'          desc='The name of the folder to list.' />"
);
      a.GY
      ( 
        "<input  name='query'               desc='Query the documents. Please see the Google Documents List API for details.' />"
);
      a.GY
      ( 
        "<input  name='showdeleted'         desc='Whether to include deleted documents in the list.'  />"
);
      a.GY
      ( 
        "<input  name='showfolders'         desc='Whether to include folders in the list.'  />"
);
      a.GY
      ( 
        "<input  name='maxresults'          desc='The maximum number of results to return.' default='100' />"
);
      a.GY
      ( 
        "<input  name='startmodifieddate'   desc='The minimum date (yyyy-MM-dd hh:mm:ss) the document was last updated of the document. Used to narrow the results.' />"
);
      a.GY
      ( 
        "<input  name='endmodifieddate'     desc='The maximum date (yyyy-MM-dd hh:mm:ss) the document was last updated of the document. Used to narrow the results.' />"
);
      // These output names match the keys that sj writes with hh, plus label# for the values
      // passed through xml.c.
      a.GY
      ( 
        "<output name=acllink               desc='Link to the document&apos;s ACL feed.' />"
);
      a.GY
      ( 
        "<output name=author_name           desc='The document author&apos;s name.' />"
);
      a.GY
      ( 
        "<output name=author_email          desc='The document author&apos;s email.' />"
);
      a.GY
      ( 
        "<output name=etag                  desc='The ETag value for the document.' />"
);
      a.GY
      ( 
        "<output name=id                    desc='The ID assigned to the document.' />"
);
      a.GY
      ( 
        "<output name=kind                  desc='The type of document (document, spreadsheet, presentation, pdf).' />"
);
      a.GY
      ( 
        "<output name=label#                desc='Label associated with the document (i.e. starred, etc.).' />"
);
      a.GY
      ( 
        "<output name=lastmodifiedby_email  desc='The email of the person who last modified the document.' />"
);
      a.GY
      ( 
        "<output name=lastmodifiedby_name   desc='The name of the person who last modified the document.' />"
);
      a.GY
      ( 
        "<output name=lastviewed            desc='The date the document was last viewed.' />"
);
      a.GY
      ( 
        "<output name=pdflink               desc='Link to download a PDF version of the document.' />"
);
      a.GY
      ( 
        "<output name=published             desc='The date and time the document was published.' />"
);
      a.GY
      ( 
        "<output name=title                 desc='The title for the document.' />"
);
      a.GY
      ( 
        "<output name=updated               desc='The date and time the document was last updated.' />"
);
      a.GY
      ( 
        "<output name=weblink               desc='The URL that represents a web link to this document.' />"
);
      a.GY
      ( 
        "<output name=parentid              desc='The id of the parent folder for the document.' />"
);
      a.GY
      ( 
        "<output name=parentname            desc='The name of the parent folder for the document.' />"
);
      a.GY
      ( 
        "<output name=resourceid            desc='The resource id for this document.' />"
);
      a.GY
      ( 
        "</rsb:info>"
);
      string d = a.ToString();
      return  d;
    }
  }
}
