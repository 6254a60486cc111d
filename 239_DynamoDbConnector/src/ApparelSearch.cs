/*
 * Configures and describes an Amazon apparel search built on AmazonItemSearch. ApplyApparelRequest
 * reads the caller's inputs from a ConnectorContext and turns the sort input into a sort rank. It
 * then registers which inputs are sent under which parameter names, calls Connect, and sets the
 * fixed request parameters on connectionBuilder before ApplyConfigValues.
 * BuildApparelSpecification returns the rsb:info markup that publishes the inputs and outputs,
 * joining apparel-specific fragments with fragments shared from AmazonItemSearch.
 */
using System;

namespace DynamoDbConnector {
	class ApparelSearch : AmazonItemSearch, IConnector {
		/// <summary>
		/// The context is stored first, then the sort is checked. An invalid sort throws before any
		/// SettingNames entry is added and before Connect runs.
		/// </summary>
		public void ApplyApparelRequest(ConnectorContext context) {
			this.ConnectionSettings = context;
			this.WildcardPattern = "amz";
			// Lowercasing once makes every later comparison case-insensitive: "Price" and "PRICE"
			// both become "price".
			string sort = context.GetValue("sort").ToLower();
			string prefix = "";
			string sortRank = "";
			// A leading '-' counts as an inversion flag only when more text follows it. "-price"
			// becomes prefix "-" and sort "price", while a lone "-" (length 1) keeps its dash and
			// falls through to the invalid-option error.
			bool skip = sort.Length <= 1 || !StringUtil.Substring(sort, 0, 1).Equals("-");
			if (!skip) {
				prefix = "-";
				sort = StringUtil.SubstringFrom(sort, 1);
			}
			// An empty sort gets sales rank, which matches the published sort default of 'sales'.
			skip = !sort.Equals("");
			if (!skip) {
				sortRank = "salesrank";
			}
			else {
				skip = !sort.ToLower().Equals("sales");
				if (!skip) {
					sortRank = "salesrank";
				}
				else {
					skip = !sort.ToLower().Equals("price");
					if (!skip) {
						sortRank = "pricerank";
					}
					else {
						skip = !sort.ToLower().Equals("-price");
						if (!skip) {
							sortRank = "inverseprice";
						}
						else {
							skip = !sort.ToLower().Equals("relevance");
							if (!skip) {
								sortRank = "relevancerank";
							}
							else {
								// Any word not listed ends here, including an unknown word left
								// after a stripped dash, such as "-color".
								throw ExceptionFactory.Create("SearchApparelException", "Invalid sort option", new object[0]);
							}
						}
					}
				}
			}
			// Only price can be inverted. "-price" picks "pricerank" above and becomes
			// "inverse-pricerank" here, while "-sales" or "-relevance" throws. This check runs
			// after the rank is chosen, so an unknown word reports "Invalid sort option" rather
			// than this message.
			skip = !prefix.Equals("-");
			if (!skip) {
				skip = !sortRank.Equals("pricerank");
				if (!skip) {
					sortRank = "inverse-pricerank";
				}
				else {
					throw ExceptionFactory.Create("SearchApparelException", "Sort option cannot be inverted", new object[0]);
				}
			}
			// Each entry pairs a published input name with the parameter name it is sent under.
			// For example, minprice, given in pennies, is sent as MinimumPrice.
			this.SettingNames.Add("brand", "Brand");
			this.SettingNames.Add("title", "Title");
			this.SettingNames.Add("minprice", "MinimumPrice");
			this.SettingNames.Add("maxprice", "MaximumPrice");
			this.SettingNames.Add("keywords", "Keywords");
			this.SettingNames.Add("associatesid", "AssociateTag");
			this.SettingNames.Add("page", "ItemPage");
			// The editorial review content is mapped to the review output only when the review
			// input counts as true under IntParser.IsTrue.
			skip = !IntParser.IsTrue(context.GetValue("review"));
			if (!skip) {
				this.SettingsMap.Add("EditorialReviews_EditorialReview_Content", "review");
			}
			// Selects the Item elements under ItemSearchResponse/Items in the response.
			this.CurrentTable = "/ItemSearchResponse/Items/Item";
			base.CurrentCategory = AmazonItemSearch.CategoryApparel;
			this.Connect();
			// These are set after Connect, on the inherited connectionBuilder: ten items per page,
			// the Apparel search index, the Large response group and the sort rank computed above.
			this.connectionBuilder.SetPageSize(10);
			this.connectionBuilder.SetParameter("SearchIndex", "Apparel");
			this.connectionBuilder.SetParameter("ResponseGroup", "Large");
			this.connectionBuilder.SetParameter("Sort", sortRank);
			// Runs last, once the fixed parameters and every setting name are in place.
			this.ApplyConfigValues();
		}
		
		/// <summary>
		/// Concatenates ten fragments in order. Fragments 1, 3 to 6 and 8 come from
		/// AmazonItemSearch, and the rest describe apparel. Fragment 0 opens rsb:info and fragment
		/// 9 closes it, so any new fragment belongs between them.
		/// </summary>
		public string BuildApparelSpecification() {
			string spec;
			string[] parts = new string[10];
			parts[0] = "<rsb:info desc='Searches Amazon for apparel based on title, brand or keywords.'>";
			parts[1] = AmazonItemSearch.NamespaceDeclaration;
			parts[2] = "<input name='keywords' desc='Space separated list of keywords to search for.' /><input name='title' desc='The title to search for.' /><input name='brand' desc='The brand to search for.' /><input name=minprice desc='The minimum price for results, must be specified in pennies (i.e. 100 for $1).' /><input name=maxprice desc='The maximum price for results, must be specified in pennies (i.e. 100 for $1).' /><input name=accesskey           desc='The Amazon Web Services access key.' source='aws_accesskey'/><input name=secretkey           desc='The Amazon Web Services secret key.' source='aws_secretkey' style='password'/><input name=authtoken           desc='The access token id for Google web application.'/>";
			parts[3] = AmazonItemSearch.AssociatesIdInput;
			parts[4] = AmazonItemSearch.PageInput;
			parts[5] = AmazonItemSearch.ReviewInput;
			parts[6] = AmazonItemSearch.LocaleInput;
			// Publishes the sort choices that ApplyApparelRequest maps, plus timeout, proxy,
			// firewall and internalconfig# inputs.
			parts[7] = "<input name=sort desc='Sort by one of price, -price, relevance, or sales.' default='sales'/>" +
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
			// Apparel-only outputs, appended after the shared output definitions. This fragment
			// also closes the rsb:info element, so it must stay last.
			parts[9] = "<output name=clothingsize desc='Size of clothes.'/><output name=color desc='Color of the item.'/><output name=dept desc='Department in which the apparel is shelved for e.g. mens.'/><output name=fabric desc='The type of fabric used in the item.'/><output name=ismemorabilia desc='Specifies whether the item is considered memorabilia.'/><output name=label desc='Label of the item.'/><output name=manufacturer desc='Manufacturer of the item.'/><output name=publisher desc='Publisher of the item.'/><output name=size desc='Size of the item.'/></rsb:info>";
			spec = string.Concat(parts);
			return spec;
		}
		
		public ApparelSearch() {
		}
	}
}
