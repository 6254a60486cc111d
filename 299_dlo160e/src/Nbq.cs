/*
 * Renames one document. sj sends a request carrying the new name and an If-Match etag to W plus
 * the document id. It then stores the returned entry's fields and a Success flag on the input.
 * ExtractDocumentId reduces an https id before it is used, and h returns the rsb:info description
 * of the inputs and outputs.
 */
using System;
namespace dlo160e 
{
  internal class Nbq : Nbd, mG 
  {
    public string h() 
    {
      NKF a = new NKF();
      a.GY
      ( 
        "<rsb:info desc='Search all the entries of a particular feed for a specific string.'>"
);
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
        NwS.H
);
      a.GY
      ( 
        "<input  name='newname'  desc='The new name to rename the document to.' required=true />"
);
      a.GY
      ( 
        "<input  name='id'       desc='The ID of the document to be deleted. Required if &apos;name&apos; is not specified. Providing this reducing the traffic to the Google server.' required=true />"
);
      a.GY
      ( 
        "<input  name='etag'     desc='The etag value for the document. This prevents deleting a documented updated since the etag value was retreived.' required=true />"
);
      a.GY
      ( 
        "<output name='success'  desc='Returns true if successful, false if not.' />"
);
      a.GY
      ( 
        "</rsb:info>"
);
      string d = a.ToString();
      return  d;
    }
    /// <summary>
    /// Runs the rename. Unlike the listing, it reads a single entry and ends with a.QG instead of
    /// one hv call per item.
    /// </summary>
    public void sj(Nmx a) 
    {
      string authorization;
      string url;
      string documentId;
      string newName;
      string etag;
      string response;
      NuO headers;
      aN xml;
      string entryPath;
      if (GV.sZ()) 
      {
        (GV).qo(a, ( NSw) default);
      }
      ((mi)this).s = a;
      authorization = this.i(a, l);
      url = W;
      // The id may be a full https URL. ExtractDocumentId reduces it first, then GV.Bd is applied
      // and the result is joined after W.
      documentId=ExtractDocumentId(a.Qt(("id")));
      url=url + ("/") + (GV.Bd(documentId));
      newName=a.Qt(("newname"));
      etag=a.Qt(("etag"));
      response = ( string) default;
      try 
      {
        headers=new NuO();
        // The etag is sent as the If-Match header and is also passed with newName to y, whose
        // result is the body of the NwS.F request sent through O.
        headers.W(("If-Match"), etag);
        response=this.O(NwS.F, y(etag, newName), authorization, url, headers, "3.0");
      }
      catch( aZ ex) 
      {
        // Errors from O become GK, carrying the response text if one was set and the original
        // exception otherwise.
        if((!GV.BO(response))) 
        {
          throw new GK(response);
        }
        throw new GK( ex);
      }
      xml=new aN(a, response);
      // The response is read as a single entry rooted at /entry, so the paths carry no positional
      // predicates.
      entryPath="/entry";
      ( a).hh(("title"), xml.R((entryPath) + ("/title"), ((string) default)));
      ( a).hh(("etag"), xml.q((entryPath), "gd:etag", "http://schemas.google.com/g/2005"));
      ( a).hh(("id"), xml.R((entryPath) + ("/id"), ((string) default)));
      ( a).hh(("rss:guid"), xml.R((entryPath) + ("/id"), ((string) default)));
      ( a).hh(("rss:link"), xml.R((entryPath) + ("/content"), ("@src")));
      ( a).hh(("pdflink"), xml.R((entryPath) + ("/content"), ("@src")));
      ( a).hh(("published"), this.x(xml.R((entryPath) + ("/published"), ((string) default))));
      ( a).hh(("updated"), xml.R((entryPath) + ("/updated"), ((string) default)));
      ( a).hh(("author_name"), xml.R((entryPath) + ("/author/name"), ((string) default)));
      ( a).hh(("author_email"), xml.R((entryPath) + ("/author/email"), ((string) default)));
      ( a).hh(("lastmodifiedby_name"), xml.R((entryPath) + ("/gd:lastModifiedBy/name"), ((string) default)));
      ( a).hh(("lastmodifiedby_email"), xml.R((entryPath) + ("/gd:lastModifiedBy/email"), ((string) default)));
      ( a).hh(("lastviewed"), xml.R((entryPath) + ("/gd:lastViewed"), ((string) default)));
      xml.c(("label"), (entryPath) + ("/category[@scheme='http://schemas.google.com/g/2005/labels']"), ("@label"));
      ( a).hh(("kind"), xml.R((entryPath) + ("/category[@scheme='http://schemas.google.com/g/2005#kind']"), ("@label")));
      ( a).hh(("acllink"), xml.R((entryPath) + ("/gd:feedLink[@rel='http://schemas.google.com/acl/2007#accessControlList']"), ("@href")));
      ( a).hh(("rss:link"), xml.R((entryPath) + ("/link[@rel='alternate']"), ("@href")));
      ( a).hh(("weblink"), xml.R((entryPath) + ("/link[@rel='alternate']"), ("@href")));
      ( a).hh(("parentname"), xml.R((entryPath) + ("/link[@rel='http://schemas.google.com/docs/2007#parent']"), ("@title")));
      ( a).hh(("parentid"), xml.R((entryPath) + ("/link[@rel='http://schemas.google.com/docs/2007#parent']"), ("@href")));
      ( a).hh(("resourceid"), xml.R((entryPath) + ("/gd:resourceId"), ((string) default)));
      ( a).hh(("Success"), ("true"));
      ( a).QG();
    }
    private static string ExtractDocumentId(string id) 
    {
      if((id == null)) 
      {
        return  null; 
      }
      if(id.StartsWith("https://")) 
      {
        string decoded = GV.BV(id);
        string[] segments = decoded.Split(('/'));
        if(!(segments[(segments.Length - 1)].Contains(":") || segments[(segments.Length - 1)].Contains("."))) 
        {
          return  ExtractDocumentId(NKu.k(id, 0, id.LastIndexOf('/'))); 
        }
        return  NKu.S(decoded, (decoded.LastIndexOf('/') + 1));
      }
      return  id;
    }
  }
}
