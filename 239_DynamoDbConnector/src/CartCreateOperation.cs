/*
 * Creates a cart and reads the result straight out of the raw response. Execute registers the
 * associate tag, the mergecart flag and one group of item inputs per index, then calls Connect,
 * connectionBuilder.k and Reset. It then walks the response with a DocumentXmlReader: any
 * Request/Errors entry becomes one ServiceException; otherwise each CartItem's fields and the
 * cart-level values are stored. Unlike the add, get and modify operations, Execute sets no
 * CurrentTable or SettingsMap and does not call ApplyConfigValues.
 */
using System;
using System.Data;

namespace DynamoDbConnector
{
	/// <summary>
	/// Holds the same four cart fields as the other cart operations. Execute never touches them;
	/// only OnConfigured reads and fills them.
	/// </summary>
	internal class CartCreateOperation : DataProviderBase, IConnector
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
		/// Builds the description XML. itemasin#, listitemid# and offerlistingId# take the same
		/// index as itemquantity#, which Execute mirrors by grouping each index's item inputs with
		/// its quantity.
		/// </summary>
		public string Describe()
		{
            string sRet = "<rsb:info desc='Creates a new cart, requires at least one item to put in the new cart.'>";
			sRet += AmazonItemSearch.NamespaceDeclaration;
			sRet += "<input name=accesskey           desc='The Amazon Web Services access key.' source='aws_accesskey'/><input name=secretkey           desc='The Amazon Web Services secret key.' source='aws_secretkey' style='password'/><input name=authtoken           desc='The access token id for Google web application.'/>";
			sRet += AmazonItemSearch.AssociatesIdInput;
			sRet += AmazonItemSearch.LocaleInput;
			sRet += "<input name=itemasin# desc='The Amazon identifier of the item to add to the cart. The index used for this value must follow the index used for &apos;itemquantity#&apos;.' /><input name=itemquantity# desc='The quantity of the item to add to the cart.' required='true' default='1'/><input name='listitemid#' desc='Amazon id for a list (such as a wish list) that this item belongs to. The index used for this value must follow the index used for &apos;itemquantity#&apos;.' /><input name='offerlistingId#' desc='An id for an item being sold by a seller other than Amazon. The index used for this value must follow the index used for &apos;itemquantity#&apos;.' /><input name='mergecart' desc='Whether or not to merge this cart with the customer&apos;s existing Amazon shopping cart.' default='False'/><input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=internalconfig#     desc='Sets a configuration setting on component.'/><output name='itemasin#' desc='Amazon identifier.'/><output name='itemquantity#' desc='Quantity of this item in the cart.'/><output name='cartid' desc='Amazon cart identifier.'/><output name='carthmac' desc='Amazon cart HMAC identifier.'/><output name='purchaseurl' desc='The purchase URL, which the customer must use to checkout.' />";
			sRet += "</rsb:info>";
			return sRet;
		}

		public void Execute(ConnectorContext p)
		{
			this.ConnectionSettings = p;

			WildcardPattern = "amz";

			this.SettingNames.q("associatesid", "AssociateTag");
			this.SettingNames.q("mergecart", "MergeCart");

			int ind = 1;
			// The loop runs from 1 up to the value p.QJ returns for 'itemquantity'; a value of 0
			// registers no items. Example: if itemasin#1 and offerlistingid#1 are both set, only
			// 'Item.1.ASIN' is registered. listitemid# is added independently of either. The pair
			// 'itemquantity#1'/'Item.1.Quantity' is registered for every index, even when neither
			// an ASIN nor an offer listing id was given.
			while (ind <= p.QJ("itemquantity"))
			{
				String itemasin = p.Qc("itemasin#" + ind);
				String listitemid = p.Qc("listitemid#" + ind);
				String offerlistingid = p.Qc("offerlistingid#" + ind);
				// Null and empty strings both count as absent here, unlike the add loop, which
				// tests only for null.
				if (!ApiHelper.IsNullOrEmpty(itemasin))
				{
					this.SettingNames.q("itemasin#" + ind, "Item." + ind + ".ASIN");
				}
				else if (!ApiHelper.IsNullOrEmpty(offerlistingid))
				{
					this.SettingNames.q("offerlistingid#" + ind, "Item." + ind + ".OfferListingId");
				}
				if (!ApiHelper.IsNullOrEmpty(listitemid))
				{
					this.SettingNames.q("listitemid#" + ind, "Item." + ind + ".ListItemId");
				}
				this.SettingNames.q("itemquantity#" + ind, "Item." + ind + ".Quantity");
				ind++;
			}

			Connect();
			connectionBuilder.k(3);

			Reset();

			//add cart outputs after creation
			DocumentXmlReader xmlutil = new DocumentXmlReader(p, this.connectionBuilder);
			String cartItemsPath = "/CartCreateResponse/Cart/CartItems";

			// Each Error's Message is read with 1-based indexes Error[1], Error[2] and so on. The
			// messages are concatenated with no separator, so messages 'A' and 'B' give the single
			// text 'AB'. If GetValue returns null for one of them, C# concatenation adds nothing
			// for it.
			if (xmlutil.CountNodes("/CartCreateResponse/Cart/Request/Errors") > 0)
			{
				String err = "";
				for (int i = 1; i <= xmlutil.CountNodes("/CartCreateResponse/Cart/Request/Errors/Error"); i++)
				{
					err += xmlutil.GetValue("/CartCreateResponse/Cart/Request/Errors/Error[" + i + "]/Message", null);
				}
				throw new ServiceException(err);
			}

			// The loop runs once for each CartItem node.
			cartItemsPath = "/CartCreateResponse/Cart/CartItems/CartItem";

			// Each pass reads the values of the item at the current index.
			for (int i = 1; i <= xmlutil.CountNodes(cartItemsPath); i++)
			{
				// Per-item values use i in the path. The four cart-level values and the p.Qh call
				// sit inside the same loop, so they repeat once per CartItem: three items mean the
				// same cart id is stored and passed three times. With no CartItem nodes, nothing
				// is stored and p.Qh is never called.
				xmlutil.StoreValueFromResponse("itemasin", cartItemsPath + "[" + i + "]/ASIN", null);
				xmlutil.StoreValueFromResponse("itemid", cartItemsPath + "[" + i + "]/CartItemId", null);
				xmlutil.StoreValueFromResponse("itemquantity", cartItemsPath + "[" + i + "]/Quantity", null);
				xmlutil.StoreValueFromResponse("itemtitle", cartItemsPath + "[" + i + "]/Title", null);
				xmlutil.StoreValueFromResponse("itemprice", cartItemsPath + "[" + i + "]/Price/FormattedPrice", null);
				xmlutil.StoreValueFromResponse("itemtotal", cartItemsPath + "[" + i + "]/ItemTotal/FormattedPrice", null);
				xmlutil.StoreValueFromResponse("carttotal", "/CartCreateResponse/Cart/Subtotal/FormattedPrice", null);
				xmlutil.StoreValueFromResponse("cartid", "/CartCreateResponse/Cart/CartId", null);
				xmlutil.StoreValueFromResponse("carthmac", "/CartCreateResponse/Cart/HMAC", null);
				xmlutil.StoreValueFromResponse("purchaseurl", "/CartCreateResponse/Cart/PurchaseURL", null);
				p.Qh("Cart Created", xmlutil.GetValue("/CartCreateResponse/Cart/CartId", null));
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
			// While CartId is empty, the four fields are assigned from ConnectionSettings.Lo().LQ.
			// Otherwise they are passed to ConnectionSettings.QT under the same names. LF follows
			// on both paths.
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
