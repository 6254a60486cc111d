/*
 * Gets a user access token by calling the twitterAuth operation with the connection's user and
 * password. It collects the returned rows through FireItem and hands the token, the secret and an
 * expiry back to the connection.
 */
using System;
using MelmeTro;
using System.Dynamic;

using CertStore;

namespace MelmeTro.TwitteradoOps
{
  public class ExtraActions : RSBCallback
  {
  public String token = "";
  public String secret_key = "";
  public String user = "";
  public String password = "";

  private ItemList Results = new ItemList();

	public void RequestAccessToken(RSBContext ctx, RSBItem input, String authmode)
	{
	ItemStore langService = ((ContextAdapter)ctx).GL();
	Record connection = langService.Gx("_connection");
      input.SetAttr("authmode", authmode);
      input.SetAttr("user", connection.Gk("user"));
      input.SetAttr("password", connection.Gk("password"));

      ctx.Call("twitterAuth", input, this);

	  if (Results.GI() > 0)
	  {
		Record output = (Record)Results.Gx(0);
		if (output.Gx("access_token") > 0)
		{
		  token = output.Gk("access_token");
		  if (!AttributeHelpers.Hc(token))
		  {
			connection.Gx("_persist_oauthaccesstoken", token);
		  }
		}
		if (output.Gx("secret_key") > 0)
		{
		  secret_key = output.Gk("secret_key");
		  if (!AttributeHelpers.Hc(secret_key))
		  {
			connection.Gx("_persist_oauthaccesstokensecret", secret_key);
		  }
		}
		/* Expires in (up to) 24 hrs. */
		long exp = 60 * 24;
		
		// Ticks/10 gives microseconds, /1,000,000 seconds and /60 minutes; adding 1440 puts the
		// expiry a day ahead, in the units Connection.GetAccessTokenAge compares.
		String value = "" + (exp + (DateTime.Now.Ticks/(10 * (1000000 * 60))));
		connection.Gx("_persist_expires", value);
	  }
	  // Clearing lets the same instance be reused without rows from an earlier call.
	  Results.Clear();
	}
    public void FireItem(RSBItem item)
    {
	Record busItem = ((ItemAdapter)item).GY();
    Results.Add(busItem);
    }
  }
}
