/*
 * Configures and describes an Amazon office products search built on AmazonItemSearch.
 * ApplyOfficeProductRequest resolves the sort input to a rank string and registers keywords,
 * associate tag and page as request parameters. It then calls Connect and sets paging, the
 * OfficeProducts index, response group and sort before ApplyConfigValues.
 * BuildOfficeProductSpecification assembles the rsb:info markup from office-specific fragments and
 * fragments shared by the AmazonItemSearch family.
 */
using System;

namespace DynamoDbConnector {
	class OfficeProductSearch : AmazonItemSearch, IConnector{
		/// <summary>
		/// Stores the context, then validates the sort. Both sort errors are raised before
		/// SettingNames changes or Connect is called.
		/// </summary>
		public void ApplyOfficeProductRequest(ConnectorContext context) {
			this.ConnectionSettings = context;
			this.WildcardPattern = "amz";
			// Lowercased once so that "Title" and "title" resolve the same way below.
			string sort = context.GetValue("sort").ToLower();
			string prefix = "";
			string sortRank = "";
			// A '-' counts as an inversion flag only with text after it. "-price" splits into
			// prefix "-" and sort "price", while "-" alone is kept and then rejected as invalid.
			bool skip = sort.Length <= 1 || !StringUtil.Substring(sort, 0, 1).Equals("-");
			if (!skip) {
				prefix = "-";
				sort = StringUtil.SubstringFrom(sort, 1);
			}
			// With no sort given, titlerank is sent, which matches the spec's default of 'title'.
			skip = !sort.Equals("");
			if (!skip) {
				sortRank = "titlerank";
			}
			else {
				skip = !sort.Equals("price");
				if (!skip) {
					// Price is sent as "price" for this index, and its inverted form below is
					// "-price".
					sortRank = "price";
				}
				else {
					skip = !sort.Equals("sales");
					if (!skip) {
						sortRank = "salesrank";
					}
					else {
						skip = !sort.Equals("rating");
						if (!skip) {
							// The published word 'rating' is sent as reviewrank.
							sortRank = "reviewrank";
						}
						else {
							skip = !sort.Equals("title");
							if (!skip) {
								sortRank = "titlerank";
							}
							else {
								// Any other word, including a bare "-", throws a
								// SearchOfficeProductsException-named error.
								throw ExceptionFactory.Create("SearchOfficeProductsException", "Invalid sort option", new object[0]);
							}
						}
					}
				}
			}
			// Only price inverts: "-price" goes out as "-price". "-sales", "-rating" and "-title"
			// throw "Sort option cannot be inverted".
			skip = !prefix.Equals("-");
			if (!skip) {
				skip = !sortRank.Equals("price");
				if (!skip) {
					sortRank = "-price";
				}
				else {
					throw ExceptionFactory.Create("SearchOfficeProductsException", "Sort option cannot be inverted", new object[0]);
				}
			}
			// Only keywords, associatesid and page are registered as request parameters for this
			// search.
			this.SettingNames.Add("keywords", "Keywords");
			this.SettingNames.Add("associatesid", "AssociateTag");
			this.SettingNames.Add("page", "ItemPage");
			// Selects the Item elements of the ItemSearchResponse.
			this.CurrentTable = "/ItemSearchResponse/Items/Item";
			base.CurrentCategory = AmazonItemSearch.CategoryOfficeProducts;
			this.Connect();
			// Set after Connect on the inherited connectionBuilder: ten per page, the
			// OfficeProducts index, the Large response group and the resolved sort.
			// ApplyConfigValues is the final step.
			this.connectionBuilder.SetPageSize(10);
			this.connectionBuilder.SetParameter("SearchIndex", "OfficeProducts");
			this.connectionBuilder.SetParameter("ResponseGroup", "Large");
			this.connectionBuilder.SetParameter("Sort", sortRank);
			this.ApplyConfigValues();
		}
		
		/// <summary>
		/// Joins ten fragments in order. Fragments 1, 3 to 6 and 8 come from AmazonItemSearch, the
		/// rest are office-specific, and fragment 9 closes the rsb:info element opened in fragment
		/// 0.
		/// </summary>
		public string BuildOfficeProductSpecification() {
			string spec;
			string[] parts = new string[10];
			parts[0] = "<rsb:info desc='Searches Amazon for office products based on keywords.'>";
			parts[1] = AmazonItemSearch.NamespaceDeclaration;
			parts[2] = "<input name='keywords' desc='Space separated list of keywords to search for.' /><input name=minprice desc='The minimum price for results, must be specified in pennies (i.e. 100 for $1).' /><input name=maxprice desc='The maximum price for results, must be specified in pennies (i.e. 100 for $1).' /><input name=accesskey           desc='The Amazon Web Services access key.' source='aws_accesskey'/><input name=secretkey           desc='The Amazon Web Services secret key.' source='aws_secretkey' style='password'/><input name=authtoken           desc='The access token id for Google web application.'/>";
			parts[3] = AmazonItemSearch.AssociatesIdInput;
			parts[4] = AmazonItemSearch.PageInput;
			parts[5] = AmazonItemSearch.ReviewInput;
			parts[6] = AmazonItemSearch.LocaleInput;
			// Lists the same sort words ApplyOfficeProductRequest accepts, followed by timeout,
			// proxy, firewall and internalconfig# inputs.
			parts[7] = "<input name='sort' desc='Sort by one of price, -price, sales, rating, or title.' default='title'/>" +
				"<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />" +
				"<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' />" +
				"<input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />" +
				"<input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' />" +
				"<input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' />" +
				"<input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' />" +
				"<input name='proxy_authscheme'  desc='The proxy server\'s authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />" +
				"<input name='proxy_authtoken'   desc='The proxy authentication token.' />" +
				"<input name='proxy_ssltype'     desc='The proxy server\'s SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>" +
				"<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' />" +
				"<input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' />" +
				"<input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' />" +
				"<input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' />" +
				"<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>" +
				"<input name=internalconfig#     desc='Sets a configuration setting on component.'/>";
			parts[8] = AmazonItemSearch.OutputDefinitions;
			// Office-only outputs after the shared output definitions. This fragment ends the
			// markup and must stay last.
			parts[9] = "<output name='color'            desc='Color of the item.'/><output name='disclaimer'       desc='Legal disclaimer.'/><output name='ismemorabilia'    desc='Specifies whether the item is considered memorabilia.'/><output name='label'            desc='Item label.'/><output name='manufacturer'     desc='Manufacturer.'/><output name='model'            desc='Item model.'/><output name='numitems'         desc='Number of items included.'/><output name='publisher'        desc='Publisher of the item.'/><output name='releasedate'      desc='Date the item was released.'/><output name='studio'           desc='The name of the studio, such as Warner Brothers, that produced a digital item.'/></rsb:info>";
			spec = string.Concat(parts);
			return spec;
		}
	}
}
