/*
 * Runs a cart-clear call. Execute records the context and the id, hmac and associatesid inputs,
 * names /CartClearResponse/Cart as the response root with four response names, then calls Connect,
 * connectionBuilder.k and ApplyConfigValues in order. SetConfigValue turns an 'error' value into a
 * ServiceException. OnConfigured passes a 'Cart Deleted' label together with the caller's id to
 * ConnectionSettings.Qh.
 */
using System;

namespace DynamoDbConnector
{
	/// <summary>
	/// Unlike the add, create, get and modify operations, this class keeps no cart fields;
	/// OnConfigured is its only step after the response is applied.
	/// </summary>
	internal class CartClearOperation : DataProviderBase, IConnector
	{
		public string Describe()
		{
            // Builds the description XML. Here AssociatesIdInput comes before the credential
            // inputs, and the outputs sit in the same literal as the id and hmac inputs.
            string sRet = "<rsb:info desc='Clears the contents of a cart.'>";
			sRet += AmazonItemSearch.NamespaceDeclaration;
			sRet += AmazonItemSearch.AssociatesIdInput;
			sRet += "<input name=accesskey           desc='The Amazon Web Services access key.' source='aws_accesskey'/><input name=secretkey           desc='The Amazon Web Services secret key.' source='aws_secretkey' style='password'/><input name=authtoken           desc='The access token id for Google web application.'/>";
			sRet += AmazonItemSearch.LocaleInput;
			sRet += "<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=internalconfig#     desc='Sets a configuration setting on component.'/>";
			sRet += "<input name=id desc='The id of the cart to clear.' required='true' default=''/><input name=hmac desc='The HMAC of the cart to clear.' required='true' default=''/><output name='cartid' desc='Amazon cart identifier.'/><output name='hmac' desc='Amazon cart HMAC identifier.'/>";
			sRet += "</rsb:info>";
			return sRet;
		}

		public void Execute(ConnectorContext p)
		{
			this.ConnectionSettings = p;

			WildcardPattern = "amz";

			// Only id, hmac and associatesid are registered; no numbered item inputs are read.
			this.SettingNames.q("id", "CartId");
			this.SettingNames.q("hmac", "HMAC");

			this.SettingNames.q("associatesid", "AssociateTag");

			base.CurrentTable = "/CartClearResponse/Cart";

			// There is no PurchaseURL entry here, while carttotal is kept. 'error' is the name
			// SetConfigValue throws on.
			SettingsMap.q("CartId", "cartid");
			SettingsMap.q("HMAC", "carthmac");
			SettingsMap.q("SubTotal_FormattedPrice", "carttotal");
			SettingsMap.q("Request_Errors_Error_Message", "error");
			
			Connect();
			connectionBuilder.k(2);

			ApplyConfigValues();
		}
		
		protected internal override void SetConfigValue(string var, string po)
		{
			// A value under 'error' becomes a ServiceException carrying that value; any other name
			// goes to the base.
			if (var.Equals("error"))
			{
				throw new ServiceException(po);
			}
			base.SetConfigValue(var, po);
		}
		
		    
		protected internal override void OnConfigured()
		{
			// The second argument is the caller's own id input, read with Qc, not a value taken
			// from the response. It therefore echoes the id that was requested, even though CartId
			// is also mapped from the response.
			this.ConnectionSettings.Qh("Cart Deleted", this.ConnectionSettings.Qc("id"));
		}
	}
}
