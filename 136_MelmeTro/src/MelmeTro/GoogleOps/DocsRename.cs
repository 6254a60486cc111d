/*
 * Renames one Google Docs item by sending an update entry with the new name to the item's feed
 * URL, guarded by its etag, then reports the fields of the returned entry as outputs. Exec
 * normalizes the id with FixResourceId, authorizes, sends the update, and reads the single
 * returned entry through an RssXmlNavigator. It uses the same field mapping that the listing
 * operation applies to each feed entry.
 */
using System;
using MelmeTro;
using App.Pairs;

namespace MelmeTro.GoogleOps
{
	/// <summary>
	/// MelmeTro Google Docs Operation - Rename a document list item.
  /// </summary>
	public class DocsRename : DocsCore, RSBOperation
  {
    public string Info()
    {
      InfoBuilder x = new InfoBuilder();
      x.Append("<rsb:info desc='Search all the entries of a particular feed for a specific string.'>");
      x.Append(NS);
      x.Append(IN_AUTHTOKEN);
      x.Append(IN_EMAIL);
      x.Append(IN_PASS);
      x.Append(IN_CORE_COMMON);
      x.Append("<input  name='newname'  desc='The new name to rename the document to.' required=true />");
      x.Append("<input  name='id'       desc='The ID of the document to be deleted. Required if &apos;name&apos; is not specified. Providing this reducing the traffic to the Google server.' required=true />");
      x.Append("<input  name='etag'     desc='The etag value for the document. This prevents deleting a documented updated since the etag value was retreived.' required=true />");
      x.Append("<output name='success'  desc='Returns true if successful, false if not.' />");
      x.Append("</rsb:info>");

      String info = x.Build();
      return info;
    }

    public void Exec(RSBContext ctx)
    {
      if(ApiHelper.IsRestricted())  
      {
        ApiHelper.Restrict(ctx, null);
      }  

      Client  =  new GoogleClient(ctx);
      Context  =  ctx;

      // Authorize uses the first client, and a new GoogleClient then carries the update request.
      string auth = Authorize(ctx, SERVICE);

      Client  =  new GoogleClient(ctx);
      string url = SERVICE_URL;

      // The id is reduced to a bare resource id before it is URL-encoded into the path. There is
      // no name lookup, so id alone selects the item.
      string id              = FixResourceId(ctx.GetInput("id"));
      url = url + "/" + ApiHelper.UrlEncode(id);
      string newname         = ctx.GetInput("newname");
      string etag            = ctx.GetInput("etag");

      try 
      {
        QueryParameters headers = new QueryParameters();
        // The etag is sent as If-Match and also passed into the rename entry, so under HTTP the
        // update applies only while the item still has that version.
        headers.Add("If-Match", etag);

        HttpRequest(Core.REQUEST_UPDATE, BuildRenameEntry(etag, newname), auth, url, headers, "3.0"); 

      }
      catch (RSBException x)
      {
        if (!ApiHelper.IsNullOrWhiteSpace(Client.GetResultErrorDescriptions())) 
          throw new OperationException(Client.GetResultErrorDescriptions());
        throw new OperationException(x);
      }

      // Fields are read from the single /entry element of the update response.
      RssXmlNavigator xp = new RssXmlNavigator(ctx, Client.GetResultErrorDescriptions());
      string path = "/entry";

      ctx.SetOutput("title",      xp.GetValue(path + "/title", null));
      ctx.SetOutput("etag",       xp.FindValue(path, "gd:etag", "http://schemas.google.com/g/2005")); 
      ctx.SetOutput("id",         xp.GetValue(path + "/id", null));
      ctx.SetOutput("rss:guid",   xp.GetValue(path + "/id", null));
      ctx.SetOutput("rss:link",   xp.GetValue(path + "/content", "@src")); 
      ctx.SetOutput("pdflink",    xp.GetValue(path + "/content", "@src")); 
      ctx.SetOutput("published",  NormalizeDateTime(xp.GetValue(path + "/published", null))); 
      ctx.SetOutput("updated",    xp.GetValue(path + "/updated", null)); 
      ctx.SetOutput("author_name", xp.GetValue(path + "/author/name", null));   
      ctx.SetOutput("author_email",xp.GetValue(path + "/author/email", null));   
      ctx.SetOutput("lastmodifiedby_name", xp.GetValue(path + "/gd:lastModifiedBy/name", null)); 
      ctx.SetOutput("lastmodifiedby_email",xp.GetValue(path + "/gd:lastModifiedBy/email", null)); 
      ctx.SetOutput("lastviewed", xp.GetValue(path + "/gd:lastViewed", null)); 
      xp.SetOutputValue("label", path + "/category[@scheme='http://schemas.google.com/g/2005/labels']", "@label"); 
      ctx.SetOutput("kind",      xp.GetValue(path + "/category[@scheme='http://schemas.google.com/g/2005#kind']", "@label"));
      ctx.SetOutput("acllink",   xp.GetValue(path + "/gd:feedLink[@rel='http://schemas.google.com/acl/2007#accessControlList']", "@href")); 
      ctx.SetOutput("rss:link",  xp.GetValue(path + "/link[@rel='alternate']", "@href")); 
      ctx.SetOutput("weblink",   xp.GetValue(path + "/link[@rel='alternate']", "@href")); 
      ctx.SetOutput("parentname",xp.GetValue(path + "/link[@rel='http://schemas.google.com/docs/2007#parent']", "@title")); 
      ctx.SetOutput("parentid",  xp.GetValue(path + "/link[@rel='http://schemas.google.com/docs/2007#parent']", "@href")); 
      ctx.SetOutput("resourceid",xp.GetValue(path + "/gd:resourceId", null)); 

      ctx.SetOutput("Success", "true");
      // All outputs set above form one pushed item.
      ctx.PushItem();
    }

    private static string FixResourceId(string id)
    {
      if (id == null) return null;
      if (!id.StartsWith("https://")) return id;

      string decoded = ApiHelper.UrlDecode(id);
      string[] parts = decoded.Split('/');
      string last = parts[parts.Length - 1];
      if (last.Contains(":") || last.Contains("."))
        return StringHelper.Substring(decoded, decoded.LastIndexOf('/') + 1);

      return FixResourceId(StringHelper.Substring(id, 0, id.LastIndexOf('/')));
    }
  }
}
