/*
 * Deletes the entry at the given edit link with an HTTP delete request, sending the etag (or "*"
 * for any version) as If-Match, and reports success only when the server answers with status 200;
 * Info describes its inputs and outputs.
 */
namespace MelmeTro.GoogleOps
{
  using System;
  using System.Net;
  using App.Pairs;

  public class DataDelete : DataCore, RSBOperation
  {

    public void Exec(RSBContext ctx)
    {
      if (ApiHelper.InMethodList())
      {
        ApiHelper.PopulateMethodList(ctx, null);
        return;
      }

      Context = ctx;
      Client = new GoogleClient(ctx);

      String sAuth = Authorize(ctx, ctx.GetInput("service"));

      try
      {
        QueryParameters header = new QueryParameters();
        if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("etag")))
        {
          header.Put("If-Match", ctx.GetInput("etag"));
        }
        else
        {
          header.Put("If-Match", "*");
        }

        this.HttpRequest(REQUEST_DELETE, "", sAuth, ctx.GetInput("editlink"), header);
      }
      catch (RSBException e)
      {
        // A failed request is reported with the server's response body when there is one,
        // otherwise with the original exception.
        if (!ApiHelper.IsNullOrEmpty(Client.GetResponse()))
        {
          throw new OperationException(Client.GetResponse());
        }
        else
        {
          throw new OperationException(e);
        }
      }

      // Only status 200 counts as success; any other status becomes an error carrying the status
      // message.
      if (Client.HttpStatusCode() == 200)
      {
        ctx.SetOutput("success", "true");
      }
      else
      {
        throw new OperationException(Client.HttpStatusMessage());
      }

      ctx.PushItem("Entry deleted", null);
    }

    public String Info()
    {
      System.Text.StringBuilder inf = new System.Text.StringBuilder();
      inf.Append(@"
<rsb:info desc='Delete an existing entry.'>");
      inf.Append(NS);
      inf.Append(DataCore.IN_SERVICE);
      inf.Append(IN_AUTHTOKEN);
      inf.Append(IN_EMAIL);
      inf.Append(IN_PASS);
      inf.Append(DataCore.OUT_ID);
      inf.Append(DataCore.OUT_TITLE);
      inf.Append(DataCore.OUT_UPDATED);
      inf.Append(DataCore.OUT_EDITURI);
      inf.Append(IN_CORE_COMMON);
      inf.Append(@"
  <input  name='editlink'     desc='The edit link of the entry to delete. This can be obtained by a call to the googleDataSearch operation.' required='true' />
  <output name='success'      desc='Boolean indication of successful delete.' />"
      );
      inf.Append("</rsb:info>");
      return inf.ToString();
    }
  }
}
