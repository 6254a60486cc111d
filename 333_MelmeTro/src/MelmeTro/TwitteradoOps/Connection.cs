/*
 * Builds the per-call connection settings and OAuth credentials for the Twitter operations from
 * the "_connection" item, and offers static readers for single connection values. SetupConnection
 * copies proxy, firewall, timeout and logging settings onto the call's item under new names. It
 * then picks an access token, token secret, client id and client secret from three sources:
 * explicit values, values persisted on the connection by earlier calls, and a built-in client
 * pair. When needed it requests a fresh token through ExtraActions. What it picks is written back
 * as _persist_ attributes, which later calls and the Get* readers use as a fallback.
 */
using MelmeTro;
using System.Dynamic;
using System;

using CertStore;

namespace MelmeTro.TwitteradoOps
{
  public class Connection
  {
public static void SetupConnection(RSBContext ctx, RSBItem item)
{	
	RSBLanguageService langService = (RSBLanguageService)ctx.GetService("language.service");
	RSBItem c = langService.GetItem("_connection");

	if (!AttributeHelpers.Hc(c.GetAttr("SSLCert"))) {
		item.SetAttr("SSLCert", c.GetAttr("SSLCert"));
	}

	// Verbosity defaults to 1 when not given, and the log file is passed on only above level 1.
	int verboseLevel = 1;

	if (!AttributeHelpers.Hc(c.GetAttr("verbosity"))) {
		verboseLevel = AttributeHelpers.GI(c.GetAttr("verbosity"));
	}
	item.SetAttr("Verbosity", ""+verboseLevel);
	if (!AttributeHelpers.Hc(c.GetAttr("logfile")) && verboseLevel > 1) {
		item.SetAttr("Logfile", c.GetAttr("logfile"));
	}

	if (!AttributeHelpers.Hc(c.GetAttr("FirewallServer"))) {
		item.SetAttr("firewall_server", c.GetAttr("FirewallServer"));
	}

	if (!AttributeHelpers.Hc(c.GetAttr("FirewallType"))) {
		// Firewall type, proxy autodetect and proxy auth scheme are upper-cased on the way; the
		// other settings are copied as they are.
		item.SetAttr("firewall_type", c.GetAttr("FirewallType").ToUpper());
	}

	if (!AttributeHelpers.Hc(c.GetAttr("FirewallUser"))) {
		item.SetAttr("firewall_user", c.GetAttr("FirewallUser"));
	}

	if (!AttributeHelpers.Hc(c.GetAttr("FirewallPassword"))) {
		item.SetAttr("firewall_password", c.GetAttr("FirewallPassword"));
	}

	if (!AttributeHelpers.Hc(c.GetAttr("FirewallPort"))) {
		item.SetAttr("firewall_port", c.GetAttr("FirewallPort"));
	}

	if (!AttributeHelpers.Hc(c.GetAttr("ProxyAutoDetect"))) {
		item.SetAttr("proxy_auto", c.GetAttr("ProxyAutoDetect").ToUpper());
	}

	if (!AttributeHelpers.Hc(c.GetAttr("ProxyAuthScheme"))) {
		item.SetAttr("proxy_authscheme", c.GetAttr("ProxyAuthScheme").ToUpper());
	}

	if (!AttributeHelpers.Hc(c.GetAttr("ProxySSLType"))) {
		item.SetAttr("proxy_ssltype", c.GetAttr("ProxySSLType"));
	}

	if (!AttributeHelpers.Hc(c.GetAttr("ProxyServer"))) {
		item.SetAttr("proxy_server", c.GetAttr("ProxyServer"));
	}

	if (!AttributeHelpers.Hc(c.GetAttr("ProxyUser"))) {
		item.SetAttr("proxy_user", c.GetAttr("ProxyUser"));
	}

	if (!AttributeHelpers.Hc(c.GetAttr("ProxyPassword"))) {
		item.SetAttr("proxy_password", c.GetAttr("ProxyPassword"));
	}

	if (!AttributeHelpers.Hc(c.GetAttr("ProxyPort"))) {
		item.SetAttr("proxy_port", c.GetAttr("ProxyPort"));
	}

	if (!AttributeHelpers.Hc(c.GetAttr("Timeout"))) {
		item.SetAttr("timeout", c.GetAttr("Timeout"));
	}

	// The slots are 0 access token, 1 token secret, 2 client id and 3 client secret, and they
	// start as the explicit connection values.
	String[] ExtractedAuthentication = new String[4];
	ExtractedAuthentication[0] = c.GetAttr("oauthaccesstoken");
	ExtractedAuthentication[1] = c.GetAttr("oauthaccesstokensecret");
	ExtractedAuthentication[2] = c.GetAttr("oauthclientid");
	ExtractedAuthentication[3] = c.GetAttr("oauthclientsecret");
	bool isDefaultCredentialsNeeded = false;
	String DefaultClientId = null;
	String DefaultClientSecret = null;
	String b_32c = "ENCRYPTED_CLIENT_ID_PLACEHOLDER";
	String b_32s = "ENCRYPTED_CLIENT_SECRET_PLACEHOLDER";
	byte[] enb = System.Text.Encoding.ASCII.GetBytes("ENCRYPTION_KEY_PLACEHOLDER");
	try
	{
		// The built-in client id and secret are decrypted from fixed strings with a fixed key. A
		// failure is rethrown as RSBException before any credential logic runs, because every
		// branch below relies on DefaultClientId.
		DefaultClientId = AttributeHelpers.HL(Crypto.HG(AttributeHelpers.HL(enb), b_32c));
		DefaultClientSecret = AttributeHelpers.HL(Crypto.HG(AttributeHelpers.HL(enb), b_32s));
	}
	catch (Exception ioe)
	{
		throw new RSBException("", AttributeHelpers.HO(ioe));
	}

	// Below, "given" means !AttributeHelpers.Hc holds for the value. When an explicit token and
	// secret are given they are kept. The explicit client pair is used when both halves are given;
	// otherwise the built-in pair replaces slots 2 and 3 only if its id matches the persisted
	// client id.
	if (!AttributeHelpers.Hc(c.GetAttr("oauthaccesstoken")) && !AttributeHelpers.Hc(c.GetAttr("oauthaccesstokensecret")))
	{
	  if (!AttributeHelpers.Hc(c.GetAttr("oauthclientid")) && !AttributeHelpers.Hc(c.GetAttr("oauthclientsecret")))
	  {
		ExtractedAuthentication[0] = c.GetAttr("oauthaccesstoken");
		ExtractedAuthentication[1] = c.GetAttr("oauthaccesstokensecret");
		ExtractedAuthentication[2] = c.GetAttr("oauthclientid");
		ExtractedAuthentication[3] = c.GetAttr("oauthclientsecret");
	  }
	  else
	  {
		if (DefaultClientId.Equals(c.GetAttr("_persist_oauthclientid")))
		{
		  ExtractedAuthentication[2] = DefaultClientId;
		  ExtractedAuthentication[3] = DefaultClientSecret;
		}
	  }
	}
	else if (!AttributeHelpers.Hc(c.GetAttr("_persist_oauthaccesstoken")) && !AttributeHelpers.Hc(c.GetAttr("_persist_oauthaccesstokensecret")) && !AttributeHelpers.Hc(c.GetAttr("_persist_oauthclientid")))
	{
		// This branch runs when no explicit token pair is given but a persisted token, secret and
		// client id are. An explicit client pair reuses the persisted tokens only if its id equals
		// the persisted one. A different id, with user and password given, forces a new token
		// request.
		if (!AttributeHelpers.Hc(c.GetAttr("oauthclientid")) && !AttributeHelpers.Hc(c.GetAttr("oauthclientsecret")))
		{
		  ExtractedAuthentication[2] = c.GetAttr("oauthclientid");
		  ExtractedAuthentication[3] = c.GetAttr("oauthclientsecret");
		  if (ExtractedAuthentication[2].Equals(c.GetAttr("_persist_oauthclientid")))
		  {
			ExtractedAuthentication[0] = c.GetAttr("_persist_oauthaccesstoken");
			ExtractedAuthentication[1] = c.GetAttr("_persist_oauthaccesstokensecret");
		  }
		  else if (!AttributeHelpers.Hc(c.GetAttr("user")) && !AttributeHelpers.Hc(c.GetAttr("password")))
		  {
			isDefaultCredentialsNeeded = true;
		  }
		}
		else
		{
		  // Without an explicit client pair the built-in pair is used, and persisted tokens are
		  // reused only if they were issued to that same built-in id.
		  if (DefaultClientId.Equals(c.GetAttr("_persist_oauthclientid")))
		  {
			ExtractedAuthentication[0] = c.GetAttr("_persist_oauthaccesstoken");
			ExtractedAuthentication[1] = c.GetAttr("_persist_oauthaccesstokensecret");
			ExtractedAuthentication[2] = DefaultClientId;
			ExtractedAuthentication[3] = DefaultClientSecret;
		  }
		  else
		  {
			ExtractedAuthentication[2] = DefaultClientId;
			ExtractedAuthentication[3] = DefaultClientSecret;
		  }
		}
	}
	else
	{
		// Nothing usable is persisted. An explicit client pair plus a given user and password
		// triggers a token request. Without a client pair the built-in one is used and the token
		// slots are left as they were.
		if (!AttributeHelpers.Hc(c.GetAttr("oauthclientid")) && !AttributeHelpers.Hc(c.GetAttr("oauthclientsecret")))
		{
			ExtractedAuthentication[2] = c.GetAttr("oauthclientid");
			ExtractedAuthentication[3] = c.GetAttr("oauthclientsecret");
			if (!AttributeHelpers.Hc(c.GetAttr("user")) && !AttributeHelpers.Hc(c.GetAttr("password")))
			{
			  isDefaultCredentialsNeeded = true;
			}
		}
		else
		{
			ExtractedAuthentication[2] = DefaultClientId;
			ExtractedAuthentication[3] = DefaultClientSecret;
		}
	}

	// App-only authentication is forced off when the built-in client id was chosen or a user token
	// is about to be requested; otherwise it comes from useapponlyauthentication, with false as
	// the fallback passed to HE.
	if (DefaultClientId.Equals(ExtractedAuthentication[2]) || isDefaultCredentialsNeeded)
	{
		item.SetAttr("use_app_only_authentication", "false");
	}
	else
		item.SetAttr("use_app_only_authentication", "" + AttributeHelpers.HE(c.GetAttr("useapponlyauthentication"), false));

	if (isDefaultCredentialsNeeded)
	{
		// The client pair must be on item first, because RequestAccessToken sends item itself to
		// twitterAuth and also sets authmode "Web" on it; authmode is cleared afterwards.
		item.SetAttr("oauth_client_id", ExtractedAuthentication[2]);
		item.SetAttr("oauth_client_secret", ExtractedAuthentication[3]);
		ExtraActions a = new ExtraActions();
		a.RequestAccessToken(ctx, item, "Web");
		item.SetAttr("authmode", "");
		ExtractedAuthentication[0] = a.token;
		ExtractedAuthentication[1] = a.secret_key;
	}
	

	// Persisting the token, secret and client id lets the next call take the persisted branch. The
	// client secret is not stored, so that branch takes it again from the explicit or built-in
	// pair.
	if (!AttributeHelpers.Hc(ExtractedAuthentication[0]))
	{
		c.SetAttr("_persist_oauthaccesstoken", ExtractedAuthentication[0]);
	}

	if (!AttributeHelpers.Hc(ExtractedAuthentication[1]))
	{
		c.SetAttr("_persist_oauthaccesstokensecret", ExtractedAuthentication[1]);
	}

	if (!AttributeHelpers.Hc(ExtractedAuthentication[2]))
	{
		c.SetAttr("_persist_oauthclientid", ExtractedAuthentication[2]);
	}


	// item receives all four slots, whichever branch ran.
	item.SetAttr("oauth_client_id", ExtractedAuthentication[2]);
	item.SetAttr("oauth_client_secret", ExtractedAuthentication[3]);
	item.SetAttr("token", ExtractedAuthentication[0]);
	item.SetAttr("secret_key", ExtractedAuthentication[1]);
	if (!AttributeHelpers.Hc(c.GetAttr("searchterms")))
	{
		item.SetAttr("searchterms", c.GetAttr("searchterms"));
	}
  }
/// <summary>
/// The cast to ContextAdapter throws InvalidCastException for any other RSBContext, and the readers
/// below use the same cast. This reader returns the connection's connectionobject value.
/// </summary>
public static String GetConnectionHashcode(RSBContext ctx)
{
	ItemStore langService = ((ContextAdapter)ctx).GL();
	Record connection = langService.Gx("_connection");
	String connectionObject = connection.Gk("connectionobject");
	return connectionObject;
}

/// <summary>
/// Copies each name in Core.PSEUDO_COLUMNS whose input passes the !Hc check onto pseudoColumns
/// under the same name; all other names are skipped.
/// </summary>
public static void GetPseudoColumns(RSBItem pseudoColumns, RSBContext ctx)
{
	for (int i = 0; i < Core.PSEUDO_COLUMNS.Length; i += 1)
	{
		String pseudoColumn = Core.PSEUDO_COLUMNS[i];
		if (!AttributeHelpers.Hc(ctx.GetInput(pseudoColumn)))
		{
		  pseudoColumns.SetAttr(pseudoColumn, ctx.GetInput(pseudoColumn));
		}
	}
}

/// <summary>
/// Returns searchterms from the connection, or "" when it fails the !Hc check.
/// </summary>
public static String GetSearchTerms(RSBContext ctx)
{
	ItemStore langService = ((ContextAdapter)ctx).GL();
	Record connection = langService.Gx("_connection");
	String searchterms = "";
	if (!AttributeHelpers.Hc(connection.Gk("searchterms")))
		searchterms = connection.Gk("searchterms");
	else
		searchterms = "";
	
	return searchterms;
}
/// <summary>
/// The explicit oauthaccesstoken wins, and the persisted token is used only when the explicit one
/// fails the check; "" results when neither passes. GetSecretKey follows the same rule.
/// </summary>
public static String GetAccessToken(RSBContext ctx)
{
	ItemStore langService = ((ContextAdapter)ctx).GL();
	Record connection = langService.Gx("_connection");
	String token = "";
	
	if (!AttributeHelpers.Hc(connection.Gk ("oauthaccesstoken")))
	{
		token = connection.Gk ("oauthaccesstoken");
	}
	
	if (AttributeHelpers.Hc(token) && !AttributeHelpers.Hc(connection.Gk ("_persist_oauthaccesstoken")))
	{
		token = connection.Gk ("_persist_oauthaccesstoken");
	}
	
	
	String s = token;
	return s;
}

public static String GetSecretKey(RSBContext ctx)
{
	ItemStore langService = ((ContextAdapter)ctx).GL();
	Record connection = langService.Gx("_connection");
	String secretKey = "";
	

	if (!AttributeHelpers.Hc(connection.Gk ("oauthaccesstokensecret")))
	{
		secretKey = connection.Gk ("oauthaccesstokensecret");
	}
	
	if (AttributeHelpers.Hc(secretKey) && !AttributeHelpers.Hc(connection.Gk ("_persist_oauthaccesstokensecret")))
	{
		secretKey = connection.Gk ("_persist_oauthaccesstokensecret");
	}
	String s = secretKey;
	return s;
}
/// <summary>
/// Both sides are in minutes: Ticks/10,000 gives milliseconds, and /1000/60 gives minutes.
/// ExtraActions stores the expiry as request minutes plus 1440, so "old" means 30 minutes or fewer
/// remain. For example, expiry 1,000,000 and now 999,975 leave 25, which gives "old". With no
/// stored expiry the result is "new", and a non-numeric expiry makes long.Parse throw.
/// </summary>
public static String GetAccessTokenAge(RSBContext ctx)
{
	ItemStore langService = ((ContextAdapter)ctx).GL();
	Record connection = langService.Gx("_connection");
	String age = "new";
	if (!AttributeHelpers.Hc(connection.Gk("_persist_expires")))
	{
		long currenttime = DateTime.Now.Ticks/(10*1000);
		
		long tmp1 = long.Parse(connection.Gk("_persist_expires"));
		long curr = currenttime / 1000 / 60;
		if (tmp1 - curr <= 30)
		{
			age = "old";
		}
		else
		{
			age = "new";
		}
	}
	String s = age;
	return s;
}

  }
}
