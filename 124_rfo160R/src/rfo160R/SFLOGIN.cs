/*
 * Logs in to Salesforce, either through the base-class Login or through a single sign-on identity
 * provider, and returns and saves the session id, server URL and metadata server URL. StartMethod
 * clears the three connection fields, then Authenticate chooses the path from the "ssologinurl"
 * input, then SetLoginResults copies the fields into the bag and calls SaveConnection. On the
 * single sign-on path, an sfburnSSO subclass supplies the session id and server URL. Failures on
 * that path are gathered into one message and thrown as a LoginException DataException at the end
 * of Authenticate.
 */
using System;
using System.Runtime.CompilerServices;


using EvdeFen.Ado.Net.Internal;
using EvdeFen.Ado.Net.Internal.Expressions;
using EvdeFen.Ado.Net.Internal.Jdbc;
using EvdeFen.Ado.Net.Internal.Net;
using EvdeFen.Ado.Net.Internal.Query;
using EvdeFen.Ado.Net.Internal.Quosa;
using EvdeFen.Ado.Net.Internal.Quosa.Query;
using EvdeFen.Ado.Net.Internal.Quosa.Util;
using EvdeFen.Ado.Net.Internal.Scom;
using EvdeFen.Ado.Net.Internal.Scom.Ductus;
using EvdeFen.Ado.Net.Internal.Sql.Ast;
using EvdeFen.Ado.Net.Internal.Sql.Datasource;
using EvdeFen.Ado.Net.Internal.Sql.Parser;
using EvdeFen.Ado.Net.Internal.Xforms;
using EvdeFen.Ado.Net.Internal.Xslt;
using EvdeFen.Ado.Net.Internal.Sqlite.Data;
using EvdeFen.Ado.Net.Internal.JSON;
using EvdeFenEncryptionKey = EvdeFen.Ado.Net.Internal.Sqlite.Data.EncryptionKey;
using ProviderStack = EvdeFen.Ado.Net.Internal.Sqlite.Data.ProviderStack;
using SqliteArgument = EvdeFen.Ado.Net.Internal.Sqlite.Data.SqliteArgument;
using SqliteDataAdapter = EvdeFen.Ado.Net.Internal.Sqlite.Data.SqliteDataAdapter;
using SqliteDataReader = EvdeFen.Ado.Net.Internal.Sqlite.Data.SqliteDataReader;
using SqliteMasterSchema = EvdeFen.Ado.Net.Internal.Sqlite.Data.SqliteMasterSchema;
using TableSchemaResolver = EvdeFen.Ado.Net.Internal.Sqlite.Data.TableSchemaResolver;
using Command = EvdeFen.Ado.Net.Internal.Jdbc.Command;
using CastleExpression = EvdeFen.Ado.Net.Internal.Sql.Ast.Cast;
using ConvertExpression = EvdeFen.Ado.Net.Internal.Sql.Ast.Convert;
using IExpression = EvdeFen.Ado.Net.Internal.Sql.Ast.Expression;
using ExpressionNode = EvdeFen.System.DirectoryServices.ExpressionNode;
using Statement = EvdeFen.Ado.Net.Internal.Sql.Datasource.Statement;
using Filter = EvdeFen.System.DirectoryServices.Filter;
using Function = EvdeFen.System.DirectoryServices.Function;
using OrExpression = EvdeFen.System.DirectoryServices.OrExpression;
using AndExpression = EvdeFen.System.DirectoryServices.AndExpression;
using Page = EvdeFen.System.DirectoryServices.Page;
using OrderBy = EvdeFen.System.DirectoryServices.OrderBy;
using OrderByList = EvdeFen.System.DirectoryServices.OrderByList;
using Limit = EvdeFen.System.DirectoryServices.Limit;
using Projection = EvdeFen.System.DirectoryServices.Projection;
using ExpressionPredicate = EvdeFen.System.DirectoryServices.ExpressionPredicate;
using QueryStatement = EvdeFen.System.DirectoryServices.QueryStatement;

namespace rfo160R {
internal class SFLOGIN : SFCoreConnectShared, EvdeFenMethod {

            

	/// <summary>
	/// Returns the XML info block for the login inputs and for the serverurl and sessionid outputs.
	/// SFCoreConnectShared.coreConnectMethodDef is appended before the closing tag.
	/// </summary>
	public    string GetDescription() {
		string stuff = "<rsb:info desc='Login to the Salesforce server using your user name and password to get a sessionid and serverurl which can be used on other operations " +
				"without having to login for each operation call.'><ns prefix='sf' name='http://www.provider.example/ns?SfOps/v1/'/><input name='loginurl'     " +
				"desc='URL to the Salesforce server used for logging in.' default='https://www.salesforce.com/services/Soap/c/21.0' required='true' /><input " +
				"name='user'         desc='Your Salesforce user name.' source='sf_user' required='true' /><input name='password'     desc='Your Salesforce password.' " +
				"source='sf_password' required='true' /><input name='accesstoken'  desc='Your Salesforce access token. This can optionally be appended to your " +
				"password instead of being input separately. It can be obtained via your personal information on salesforce.com.' /><input name=sslcert             " +
				"desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM " +
				"certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. " +
				"If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of " +
				"SSL status messages.' values='FALSE,TRUE' default='FALSE'/><output name='serverurl' " +
				"desc='The server URL for the login response.' /><output name='sessionid' desc='The sessionid from the login response.' />" + SFCoreConnectShared.coreConnectMethodDef + "</rsb:info>";
		return stuff;
    }

    public   void StartMethod(MethodMessage mm) {
        if (Util.IsVerboseExtended())
        {
            Util.LogMessage(mm, null);
        }
	
		_callInfo = mm;
        // The fields are cleared before authenticating so that values left by an earlier call
        // never reach the results. For example, the single sign-on path does not set
        // m_metadataServerUrl, so it is returned as "".
        m_sessionHeader = "";
        m_serverURL = "";
        m_metadataServerUrl = "";
        
	    // Authenticate must complete before SetLoginResults; if Authenticate throws, nothing is
	    // written to the bag and nothing is saved.
	    Authenticate(mm);
        SetLoginResults(mm);

    }
	
	void Authenticate(MethodMessage mm)
	{
		var ssoLoginUrl = mm.GetBag("ssologinurl");
		// Without an SSO login URL, the standard Login handles the call, and none of the SSO
		// inputs are read.
		if (Util.isNull(ssoLoginUrl))
		{
			Login(mm);
			return;
		}
		var ssoTokenUrl = mm.GetBag("ssotokenurl");
		var user = mm.GetBag("user");
		var password = mm.GetBag("password");
		var exceptmsg = null as string;
		// User and password are checked before the token endpoint, so when both are missing only
		// the user and password message is reported.
		if (!(Util.HasValue(user) && Util.HasValue(password)))
		{
			exceptmsg = Util.Fmt("Login failed: You must provide a user and password to login.");
		}
		else if (!Util.HasValue(ssoTokenUrl))
		{
			exceptmsg = Util.Fmt("Login failed: You must provide the OAuth Token Endpoint for SSO authentication.");
		}
		else
		{
			var idpname = mm.GetBag("IDPName");
			// The provider name defaults to "onelogin" when absent. It is also forced to
			// "onelogin" whenever the login URL contains "onelogin" in any case, which overrides a
			// given IDPName; for example, "pingfederate" with a URL containing "OneLogin" becomes
			// "onelogin".
			if (!Util.HasValue(idpname) || ssoLoginUrl.ToLower().IndexOf("onelogin") > -1)
			{
				idpname = "onelogin";
			}
			sfburnSSO burnSSOUrl = null;
			// The two-argument Util.HasValue compares the provider name and selects which
			// sfburnSSO subclass is built; when neither name matches, burnSSOUrl stays null.
			if (Util.HasValue("onelogin", idpname))
			{
				burnSSOUrl = new SFBurnOnelogin(ssoLoginUrl, user, password, ssoTokenUrl);
			}
			else if (Util.HasValue("pingfederate", idpname))
			{
				burnSSOUrl = new SFBurnPingFed(ssoLoginUrl, user, password, ssoTokenUrl);
			}
			if (burnSSOUrl != null)
			{

				// BuildSSOURL must run first, because its string is the request that
				// GetAccessRights posts.
				try
				{
					var samlString = burnSSOUrl.BuildSSOURL(mm);
					burnSSOUrl.GetAccessRights(mm, samlString);

					// The fields are copied only after both steps return, so a failure in either
					// step leaves them empty.
					m_sessionHeader = burnSSOUrl.SessionId;
					m_serverURL = burnSSOUrl.BaseServerURL;
				}
				catch (Exception ex)
				{
					exceptmsg = Util.Fmt("SSO Login failed: '{0}'.", Util.ExceptionToString(ex));
				}
			}
			else
			{
				// Reports the provider name that was not matched.
				exceptmsg = Util.Fmt("Login failed: '{0}' is not a supported Identity Provider.", idpname);
			}
		}
		// A single throw covers every failure gathered above; when exceptmsg stays null, the
		// method returns normally.
		if (!Util.isNull(exceptmsg))
		{
			throw new DataException("LoginException", exceptmsg);
		}
	}
	/// <summary>
	/// The fields are written under the same bag keys that SFCONNECT clears. SaveConnection is then
	/// called without arguments, unlike the CallInformation overload that SFCONNECT uses.
	/// </summary>
	internal void SetLoginResults(MethodMessage mm)
	{
		mm.SetBag("sessionid", m_sessionHeader);
		mm.SetBag("serverurl", m_serverURL);
		mm.SetBag("metadataserverurl", m_metadataServerUrl);
		SaveConnection();
	}

   
   public SFLOGIN() {
   } 
}
}
