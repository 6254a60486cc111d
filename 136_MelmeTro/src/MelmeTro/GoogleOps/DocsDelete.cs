/*
 * Deletes one Google Docs item, or a folder when isfolder is set. It resolves the item's resource
 * id, sends an HTTP delete with an If-Match header to the document feed, and reports the inputs
 * back as outputs. Exec does the work, and Info returns the rsb:info XML describing the inputs and
 * outputs that Exec reads and writes.
 */
using System;
using MelmeTro;
using App.Pairs;

namespace MelmeTro.GoogleOps
{
	/// <summary>
	/// MelmeTro Google Docs Operation - Delete a document from Google Documents
  /// </summary>
	public class DocsDelete : DocsCore, RSBOperation
	{
    public void Exec(RSBContext ctx)
    {
      // On a restricted platform, ApiHelper.Restrict runs before any input is read.
      if(ApiHelper.IsRestricted())  
      {
        ApiHelper.Restrict(ctx, null);
      }  

      Context  =  ctx;
      string id       = ctx.GetInput("id");
      string name     = ctx.GetInput("name");
      // At least one of name or id must be non-blank; if both are blank, the operation stops
      // before any network call.
      if(ApiHelper.IsNullOrWhiteSpace(name) && ApiHelper.IsNullOrWhiteSpace(id)) throw new OperationException("You must specify either 'name' or 'id'.");

      Client  =  new GoogleClient(ctx);
      string auth = Authorize(ctx, SERVICE);
      string url = SERVICE_URL;

      // isfolder defaults to false when absent and is passed to GetResourceId as its folder flag.
      bool folder = ApiHelper.Coalesce(ctx.GetInput("isfolder"), false);
      string resourceid = GetResourceId(ctx, name, folder);

      // The resource id is URL-encoded so that it stays a single path segment of the feed URL.
      url = url + "/" + ApiHelper.UrlEncode(resourceid) + "?delete=true";

      string resultXml = null;

      try
      {
        QueryParameters headers = new QueryParameters();
        // With no etag the header is If-Match: *, which under HTTP matches any current version.
        // With an etag, the server can refuse the delete if the item has changed since that etag
        // was read.
        if(ApiHelper.IsNullOrWhiteSpace(ctx.GetInput("etag")))
          headers.Add("If-Match", "*");
        else
          headers.Add("If-Match", ctx.GetInput("etag"));

        resultXml = HttpRequest(Core.REQUEST_DELETE, "", auth, url, headers, "3.0");
      }
      catch(RSBException x)
      {   
        if (!ApiHelper.IsNullOrWhiteSpace(resultXml)) throw new OperationException(resultXml);
        throw new OperationException(x);
      }

      // These outputs echo the caller's inputs, with null turned into an empty string; they are
      // not values read from the server response.
      ctx.SetOutput("name",   name ?? "");
      ctx.SetOutput("id",     id ?? "");
      ctx.SetOutput("success","true");

      ctx.PushItem("Document deleted", (string)null);
    }

    public string Info()
    {
      InfoBuilder x = new InfoBuilder();
      x.Append("<rsb:info desc='Deletes the specified document from Google Docs.'>");
      x.Append(NS);
      x.Append(IN_AUTHTOKEN);
      x.Append(IN_EMAIL);
      x.Append(IN_PASS);
      x.Append(IN_CORE_COMMON);
      x.Append("<input name='name'          desc='Name of the document to be deleted. Required if &apos;id&apos; is not specified.' />");
      x.Append("<input name='id'            desc='The ID of the document to be deleted. Required if &apos;name&apos; is not specified. Providing this reducing the traffic to the Google server.' />");
      x.Append("<input name='etag'          desc='The etag value for the document. This prevents deleting a documented updated since the etag value was retreived.' />");
      x.Append("<input name='isfolder'      desc='Set if delete a folder.' value='FALSE,TRUE' def='FALSE' />");
      x.Append(IN_SHARE_AUTH_TOKEN);

      x.Append("<output name=id             desc='The ID of the deleted document. Based on operation input.' />");
      x.Append("<output name=name           desc='The name of the deleted document. Based on operation input.' />");
      x.Append("<output name=success        desc='Indication that the operation was successfully completed.'  />");
      x.Append("</rsb:info>");

      String info = x.Build();
      return info;
    }
  }
}
