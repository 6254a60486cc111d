/*
 * Configures and describes an Amazon DVD search on top of AmazonItemSearch. ApplyDvdRequest
 * validates the sort input and converts it to the rank string sent to the service. It then maps
 * the DVD inputs (title, actor, director, rating, prices, keywords, associate tag and page) to
 * request parameter names, calls Connect, and sets paging, index, response group and sort before
 * ApplyConfigValues. BuildDvdSpecification concatenates DVD-specific input and output markup with
 * fragments shared from AmazonItemSearch.
 */
using System;

namespace DynamoDbConnector {
	class DvdSearch : AmazonItemSearch, IConnector {
		/// <summary>
		/// Stores the context, then resolves the sort completely. Both sort errors are thrown
		/// before SettingNames is changed or Connect is called.
		/// </summary>
		public void ApplyDvdRequest(ConnectorContext context) {
			this.ConnectionSettings = context;
			this.WildcardPattern = "amz";
			// Lowercased once so that every comparison below ignores the caller's casing.
			string sort = context.GetValue("sort").ToLower();
			string prefix = "";
			string sortRank = "";
			// A leading '-' followed by text becomes the inversion prefix. "-date" gives prefix
			// "-" and sort "date", while a lone "-" is kept whole and later rejected.
			bool skip = sort.Length <= 1 || !StringUtil.Substring(sort, 0, 1).Equals("-");
			if (!skip) {
				prefix = "-";
				sort = StringUtil.SubstringFrom(sort, 1);
			}
			// With no sort given, titlerank is sent, matching the spec's default of 'title'.
			skip = !sort.Equals("");
			if (!skip) {
				sortRank = "titlerank";
			}
			else {
				// Price is sent as "price" here rather than "pricerank", and its inverted form
				// below is "-price".
				skip = !sort.Equals("price");
				if (!skip) {
					sortRank = "price";
				}
				else {
					skip = !sort.Equals("sales");
					if (!skip) {
						sortRank = "salesrank";
					}
					else {
						skip = !sort.Equals("title");
						if (!skip) {
							sortRank = "titlerank";
						}
						else {
							skip = !sort.Equals("date");
							if (!skip) {
								// 'date' is sent as video-release-date.
								sortRank = "video-release-date";
							}
							else {
								// Any word not matched above ends here with a
								// SearchDVDsException-named error.
								throw ExceptionFactory.Create("SearchDVDsException", "Invalid sort option", new object[0]);
							}
						}
					}
				}
			}
			// Only price and date can be inverted, by prefixing the chosen rank: "-price" gives
			// "-price" and "-date" gives "-video-release-date". "-sales" or "-title" throws "Sort
			// option cannot be inverted".
			skip = !prefix.Equals("-");
			if (!skip) {
				skip = !sortRank.Equals("price");
				if (!skip) {
					sortRank = "-price";
				}
				else {
					skip = !sortRank.Equals("video-release-date");
					if (!skip) {
						sortRank = "-video-release-date";
					}
					else {
						throw ExceptionFactory.Create("SearchDVDsException", "Sort option cannot be inverted", new object[0]);
					}
				}
			}
			this.SettingNames.Add("title", "Title");
			this.SettingNames.Add("actor", "Actor");
			this.SettingNames.Add("director", "Director");
			// The rating input, published as a comma-separated list of ratings, is sent as
			// AudienceRating.
			this.SettingNames.Add("rating", "AudienceRating");
			this.SettingNames.Add("minprice", "MinimumPrice");
			this.SettingNames.Add("maxprice", "MaximumPrice");
			this.SettingNames.Add("keywords", "Keywords");
			this.SettingNames.Add("associatesid", "AssociateTag");
			this.SettingNames.Add("page", "ItemPage");
			// Selects the Item elements of the ItemSearchResponse.
			this.CurrentTable = "/ItemSearchResponse/Items/Item";
			base.CurrentCategory = AmazonItemSearch.CategoryDvd;
			this.Connect();
			// Set after Connect on the inherited connectionBuilder: ten per page, the DVD index,
			// the Large response group and the resolved sort. ApplyConfigValues follows as the
			// final step.
			this.connectionBuilder.SetPageSize(10);
			this.connectionBuilder.SetParameter("SearchIndex", "DVD");
			this.connectionBuilder.SetParameter("ResponseGroup", "Large");
			this.connectionBuilder.SetParameter("Sort", sortRank);
			this.ApplyConfigValues();
		}
		
		/// <summary>
		/// Joins ten fragments in order. Fragments 1, 3 to 6 and 8 are shared AmazonItemSearch
		/// markup, the rest are DVD-specific, and fragment 9 closes the rsb:info element opened in
		/// fragment 0.
		/// </summary>
		public string BuildDvdSpecification() {
			string spec;
			string[] parts = new string[10];
			parts[0] = "<rsb:info desc='Searches Amazon for DVDs based on title, actor, director, rating and keywords.'>";
			parts[1] = AmazonItemSearch.NamespaceDeclaration;
			// DVD search inputs. Title, actor, director, rating, minprice, maxprice and keywords
			// each correspond to a SettingNames entry in ApplyDvdRequest.
			parts[2] = "<input name='keywords' desc='Space separated list of keywords to search for.' /><input name=title desc='The title to search for.' /><input name=actor desc='The actor to search for.' /><input name=director desc='The director to search for.' /><input name=rating desc='The comma separated ratings to search for (G,PG,PG-13,R,NC-17,NR,Unrated).' /><input name=minprice desc='The minimum price for results, must be specified in pennies (i.e. 100 for $1).' /><input name=maxprice desc='The maximum price for results, must be specified in pennies (i.e. 100 for $1).' /><input name=accesskey           desc='The Amazon Web Services access key.' source='aws_accesskey'/><input name=secretkey           desc='The Amazon Web Services secret key.' source='aws_secretkey' style='password'/><input name=authtoken           desc='The access token id for Google web application.'/>";
			parts[3] = AmazonItemSearch.AssociatesIdInput;
			parts[4] = AmazonItemSearch.PageInput;
			parts[5] = AmazonItemSearch.ReviewInput;
			parts[6] = AmazonItemSearch.LocaleInput;
			parts[7] = "<input name='sort' desc='Sort by one of price, -price, sales, title, or -date.' default='title'/>" +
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
			// DVD-only outputs after the shared output definitions. This fragment ends the markup,
			// so it stays last.
			parts[9] = "<output name='actor' desc='Cast member.'/><output name='aspectratio' desc='Aspect ratio.'/><output name='cinematographer' desc='Cinematographer.'/><output name='director' desc='Director.'/><output name='format' desc='Recording format'/><output name='lang' desc='Language.'/><output name='langtype' desc='Language type.'/><output name='producer' desc='Producer.'/><output name='publisher' desc='Producer.'/><output name='rating' desc='Audience rating.'/><output name='region' desc='The DVD region code.'/><output name='runtime' desc='Run time of the DVD.'/><output name='runtimeunits' desc='Units of the &apos;runtime&apos; value.'/><output name='releasedate' desc='Release date.'/><output name='studio' desc='The procution studio.'/><output name='theatrereleasedate' desc='Theatrical release date.'/><output name='writer' desc='Writer.'/></rsb:info>";
			spec = string.Concat(parts);
			return spec;
		}
		
		public DvdSearch() {
		}
	}
}
