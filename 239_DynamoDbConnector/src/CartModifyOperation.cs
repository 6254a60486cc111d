/*
 * Changes quantities of items already in a cart. Execute registers the cart id, HMAC, associate
 * tag and a numbered run of cart item ids with quantities, names /CartModifyResponse/Cart as the
 * response root with the response names to keep, then calls Connect, connectionBuilder.k and
 * ApplyConfigValues in order. SetConfigValue turns an 'error' value into a ServiceException, and
 * OnConfigured syncs the four cart fields with the context. If processedCount is zero afterwards,
 * the first Error Message in the response is thrown.
 */
using System;

namespace DynamoDbConnector
{
	/// <summary>
	/// The four cart fields start empty; OnConfigured treats an empty CartId as not yet filled.
	/// </summary>
	internal class CartModifyOperation : DataProviderBase, IConnector
	{

		/// <summary>
		/// Stores the cart id returned from the service.
		/// </summary>
		internal string CartId = "";

		/// <summary>
		/// Stores the cart hmac returned from the service.
		/// </summary>
		internal string CartHmac = "";

		/// <summary>
		/// Stores the cart subtotal returned from the service.
		/// </summary>
		internal string CartTotal = "";

		/// <summary>
		/// Stores the cart Purchase URL returned from the service.
		/// </summary>
		internal string PurchaseUrl = "";
		
		/// <summary>
		/// Builds the description XML. itemid# takes the cart item identifiers that the create and
		/// add operations list as outputs, each paired with the itemquantity# of the same index.
		/// </summary>
		public string Describe()
		{
            string sRet = "<rsb:info desc='Modify item(s) in an existing cart.  Requires at least one item to put in the new cart.'>";
			sRet += AmazonItemSearch.NamespaceDeclaration;
			sRet += "<input name=accesskey           desc='The Amazon Web Services access key.' source='aws_accesskey'/><input name=secretkey           desc='The Amazon Web Services secret key.' source='aws_secretkey' style='password'/><input name=authtoken           desc='The access token id for Google web application.'/>";
			sRet += AmazonItemSearch.AssociatesIdInput;
			sRet += AmazonItemSearch.LocaleInput;
			sRet += "<input name=id desc='The id of the cart to add to.' required='true' default=''/><input name=hmac desc='The HMAC of the cart to add to.' required='true' default=''/><input name=itemid# desc='An item ID to modify. This is returned by the amazonCartCreate and amazonCartAdd operations.' required='true' default=''/><input name=itemquantity# desc='The quantity of the item to add to the cart.' required='true' default='1'/><input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=internalconfig#     desc='Sets a configuration setting on component.'/><output name='itemasin' desc='Amazon identifier.'/><output name='itemid' desc='Cart item identifier.'/><output name='itemquantity' desc='Quantity of this item in the cart.'/><output name='itemtitle' desc='Title of the item in the cart.'/><output name='itemprice' desc='Formatted price of the item in the cart.'/><output name='cartid' desc='Amazon cart identifier.'/><output name='hmac' desc='Amazon cart HMAC identifier.'/><output name='purchaseurl' desc='The purchase URL, which the customer must use to checkout.' />";
			sRet += "</rsb:info>";
			return sRet;
		}

		public void Execute(ConnectorContext p)
		{
			// Stored first because OnConfigured reads and writes through ConnectionSettings.
			this.ConnectionSettings = p;

			WildcardPattern = "amz";

			this.SettingNames.q("associatesid", "AssociateTag");
			this.SettingNames.q("id", "CartId");
			this.SettingNames.q("hmac", "HMAC");

			// Uses the same stopping rule as the add operation, but keyed on itemid#. Example:
			// with itemid#1 and itemid#2 present and itemid#3 missing,
			// 'itemid#1'/'Item.1.CartItemId' and 'itemquantity#1'/'Item.1.Quantity' are registered
			// for 1 and 2. ind then ends at 3, and no higher index is read.
			int ind = 1;
			while (true)
			{
				if (p.Qc("itemid#" + ind) != null)
				{
					this.SettingNames.q("itemid#" + ind, "Item." + ind + ".CartItemId");
					this.SettingNames.q("itemquantity#" + ind, "Item." + ind + ".Quantity");
					ind++;
				}
				else
					break;
			}
			
			base.CurrentTable = "/CartModifyResponse/Cart";
			
			// Targets ending in '#' are per-item names. cartid, carthmac, purchaseurl and
			// carttotal are shared with OnConfigured, and 'error' with SetConfigValue.
			SettingsMap.q("CartItems_CartItem_ASIN", "itemasin#");
			SettingsMap.q("CartItems_CartItem_CartItemId", "itemid#");
			SettingsMap.q("CartItems_CartItem_Quantity", "itemquantity#");
			SettingsMap.q("CartItems_CartItem_Title", "itemtitle#");
			SettingsMap.q("CartItems_CartItem_SellerId", "sellerid#");
			SettingsMap.q("CartItems_CartItem_SellerNickname", "sellername#");
			SettingsMap.q("CartItems_CartItem_ProductGroup", "productgroup#");
			SettingsMap.q("CartItems_CartItem_Price_FormattedPrice","itemprice#");
			SettingsMap.q("CartItems_CartItem_ItemTotal_FormattedPrice","itemtotal#");
			SettingsMap.q("CartId", "cartid");
			SettingsMap.q("HMAC", "carthmac");
			SettingsMap.q("PurchaseURL", "purchaseurl");
			SettingsMap.q("SubTotal_FormattedPrice", "carttotal");
			SettingsMap.q("Request_Errors_Error_Message", "error");

			Connect();
			connectionBuilder.k(5);

			ApplyConfigValues();

			// With nothing processed, the response's Error nodes are fetched, and the value keyed
			// Message on element 0 of the list becomes the exception text. A non-zero
			// processedCount skips this check.
			if (this.processedCount == 0)
			{
				DocumentXmlReader xmlutil = new DocumentXmlReader(p, connectionBuilder);
				NodeList n = xmlutil.GetValues("/CartModifyResponse//Cart/Request/Errors/Error");
                if (n.b() > 0)
                {
                    throw new ServiceException((string)((ConnectionInfo)n.R(0)).P("Message"));
                }
			}
		}
		
		protected internal override void SetConfigValue(string var, string po)
		{
			// A value under 'error' becomes a ServiceException; any other name goes to the base.
			if (var.Equals("error"))
			{
				throw new ServiceException(po);
			}

			base.SetConfigValue(var, po);
		}
		
		    
		protected internal override void OnConfigured()
		{
			// While CartId is empty, the fields are assigned from ConnectionSettings.Lo().LQ under
			// the four names. Otherwise they are passed to ConnectionSettings.QT under the same
			// names. LF is called on both paths.
			if (this.CartId.Equals(""))
			{
				this.CartId = this.ConnectionSettings.Lo().LQ("cartid");
				CartHmac = this.ConnectionSettings.Lo().LQ("carthmac");
				CartTotal = this.ConnectionSettings.Lo().LQ("carttotal");
				PurchaseUrl = this.ConnectionSettings.Lo().LQ("purchaseurl");
			}
			else
			{
				this.ConnectionSettings.QT("cartid", CartId);
				this.ConnectionSettings.QT("carthmac", CartHmac);
				this.ConnectionSettings.QT("carttotal", CartTotal);
				this.ConnectionSettings.QT("purchaseurl", PurchaseUrl);
			}
			this.ConnectionSettings.LF();
		}
	}
}
