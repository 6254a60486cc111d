/*
 * Configures and describes an Amazon book search on top of AmazonItemSearch.
 * BuildBookSpecification returns rsb:info markup listing the book inputs and outputs.
 * ApplyBookRequest turns a ConnectorContext into a request: it maps the sort input to a sort rank
 * and registers which inputs are sent under which parameter names. It then calls Connect and sets
 * paging, search index, response group and sort on connectionBuilder before ApplyConfigValues.
 * Books accept more sort words than the other searches here, and both price and title can be
 * inverted.
 */
using System;

namespace DynamoDbConnector {
	class BookSearch : AmazonItemSearch, IConnector {
		/// <summary>
		/// Joins ten fragments in order. Fragments 1, 3 to 6 and 8 are shared AmazonItemSearch
		/// markup and the others are book-specific; the first opens rsb:info and the last closes
		/// it.
		/// </summary>
		public string BuildBookSpecification() {
			string spec;
			string[] parts = new string[10];
			parts[0] = "<rsb:info desc='Searches Amazon for books based on title, publisher, author or keywords.'>";
			parts[1] = AmazonItemSearch.NamespaceDeclaration;
			// Title, author, publisher, keywords, minprice and maxprice each have a matching
			// SettingNames entry in ApplyBookRequest, while the access key, secret key and token
			// inputs have none there.
			parts[2] = "<input name='keywords' desc='Space separated list of keywords to search for.' /><input name='title' desc='The title to search for.' /><input name='publisher' desc='The publisher to search for.' /><input name='author' desc='The author to search for.' /><input name=minprice desc='The minimum price for results, must be specified in pennies (i.e. 100 for $1).' /><input name=maxprice desc='The maximum price for results, must be specified in pennies (i.e. 100 for $1).' /><input name=accesskey           desc='The Amazon Web Services access key.' source='aws_accesskey'/><input name=secretkey           desc='The Amazon Web Services secret key.' source='aws_secretkey' style='password'/><input name=authtoken           desc='The access token id for Google web application.'/>";
			parts[3] = AmazonItemSearch.AssociatesIdInput;
			parts[4] = AmazonItemSearch.PageInput;
			parts[5] = AmazonItemSearch.ReviewInput;
			parts[6] = AmazonItemSearch.LocaleInput;
			// The condition is published as 'cond', and the request mapping in ApplyBookRequest
			// uses the same name.
			parts[7] = "<input name='cond' desc='Condition of the book. Valid choices are All|New|Used.' default='All'/>" +
				"<input name='sort' desc='Sort by one of price, -price, sales, rating, relevance, title, -title, or date.' default='price'/>" +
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
			// Book-only outputs, placed after the shared output definitions and ending the markup.
			parts[9] = "<output name='author'       desc='Author of the book.'/><output name='deweydecimal' desc='Dewey decimal number of the book.'/><output name='edition'      desc='The book&apos;s edition.'/><output name='isbn'         desc='ISBN number of the book.'/><output name='publisher'    desc='Publisher of the book.'/><output name='pubdate'      desc='Publication date of the book.'/><output name='readinglevel' desc='Describes the reading difficulty of the book.'/></rsb:info>";
			spec = string.Concat(parts);
			return spec;
		}
		
		/// <summary>
		/// The sort is validated before anything is registered or connected. A bad sort throws an
		/// exception that ExceptionFactory builds under the name SearchBooksException, with no
		/// SettingNames added and no Connect call.
		/// </summary>
		public void ApplyBookRequest(ConnectorContext context) {
			this.WildcardPattern = "amz";
			this.ConnectionSettings = context;
			// Lowercased once, so the plain Equals checks below ignore the caller's casing.
			string sort = context.GetValue("sort").ToLower();
			string prefix = "";
			string sortRank = "";
			// Splits off a leading '-' as the inversion flag only when text follows it. "-Title"
			// becomes prefix "-" and sort "title", whereas a single "-" stays as it is and is
			// rejected below.
			bool skip = sort.Length <= 1 || !StringUtil.Substring(sort, 0, 1).Equals("-");
			if (!skip) {
				prefix = "-";
				sort = StringUtil.SubstringFrom(sort, 1);
			}
			// A missing sort falls back to titlerank.
			skip = !sort.Equals("");
			if (!skip) {
				sortRank = "titlerank";
			}
			else {
				skip = !sort.Equals("price");
				if (!skip) {
					sortRank = "pricerank";
				}
				else {
					skip = !sort.Equals("sales");
					if (!skip) {
						sortRank = "salesrank";
					}
					else {
						// The published word 'rating' is sent as reviewrank, and 'date' below is
						// sent as daterank.
						skip = !sort.Equals("rating");
						if (!skip) {
							sortRank = "reviewrank";
						}
						else {
							skip = !sort.Equals("title");
							if (!skip) {
								sortRank = "titlerank";
							}
							else {
								skip = !sort.Equals("date");
								if (!skip) {
									sortRank = "daterank";
								}
								else {
									skip = !sort.Equals("relevance");
									if (!skip) {
										sortRank = "relevancerank";
									}
									else {
										// Reached for any word not listed, including a bare "-".
										throw ExceptionFactory.Create("SearchBooksException", "Invalid sort option", new object[0]);
									}
								}
							}
						}
					}
				}
			}
			// Only price and title invert, and each uses its own spelling. "-price" turns
			// pricerank into inverse-pricerank, and "-title" turns titlerank into -titlerank.
			// "-sales", "-rating", "-date" and "-relevance" throw.
			skip = !prefix.Equals("-");
			if (!skip) {
				skip = !sortRank.Equals("pricerank");
				if (!skip) {
					sortRank = "inverse-pricerank";
				}
				else {
					skip = !sortRank.Equals("titlerank");
					if (!skip) {
						sortRank = "-titlerank";
					}
					else {
						throw ExceptionFactory.Create("SearchBooksException", "Sort option cannot be inverted", new object[0]);
					}
				}
			}
			this.SettingNames.Add("title", "Title");
			this.SettingNames.Add("author", "Author");
			this.SettingNames.Add("publisher", "Publisher");
			this.SettingNames.Add("minprice", "MinimumPrice");
			this.SettingNames.Add("maxprice", "MaximumPrice");
			this.SettingNames.Add("keywords", "Keywords");
			this.SettingNames.Add("associatesid", "AssociateTag");
			this.SettingNames.Add("page", "ItemPage");
			// Sends the cond input, published with choices All, New or Used, as Condition.
			this.SettingNames.Add("cond", "Condition");
			// Selects the Item elements of the ItemSearchResponse.
			this.CurrentTable = "/ItemSearchResponse/Items/Item";
			base.CurrentCategory = AmazonItemSearch.CategoryBooks;
			this.Connect();
			// Set after Connect on the inherited connectionBuilder: ten per page, the Books index,
			// the Large response group and the computed sort rank. ApplyConfigValues then runs
			// last.
			this.connectionBuilder.SetPageSize(10);
			this.connectionBuilder.SetParameter("SearchIndex", "Books");
			this.connectionBuilder.SetParameter("ResponseGroup", "Large");
			this.connectionBuilder.SetParameter("Sort", sortRank);
			this.ApplyConfigValues();
		}
		
		public BookSearch() {
		}
	}
}
