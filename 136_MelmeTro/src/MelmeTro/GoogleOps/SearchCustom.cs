/*
 * Runs a Google Custom Search query in Atom form (alt=atom). The search, id and apikey inputs are
 * required, and OperationException is thrown when any of them is missing. Each optional filter is
 * appended only when ApiHelper.jI reports false for it. The requested count num, from 1 to 100, is
 * split into pages of at most ten using the start parameter. Each page is fetched through
 * GoogleClient.qA and passed to OutputEntry, which walks the Atom feed with an IPWorks EXMLp
 * parser and pushes one item per entry element.
 */
using System;
using App.Pairs;

namespace MelmeTro.GoogleOps {
	public class SearchCustom : Core, RSBOperation {
       public void Exec(RSBContext ctx) { 

            #pragma warning disable 0219
            #pragma warning disable 0168
            if (ApiHelper.jj()) {
                ApiHelper.kd(ctx, null);
			}
			this.ctu = ctx;
			GoogleClient cx = new GoogleClient (ctx);
			string basicURL = "https://www.googleapis.com/customsearch/v1?alt=atom";

			string search = ctx.GetInput ("search");
			// The three required inputs are checked in order, so a request missing both search and
			// id reports only the search error.
			if (ApiHelper.jI(search)) {
				throw new OperationException ("The search input must be specified.");
			} else {
				basicURL += "&q=" + ApiHelper.jH(search);
			}

			string id = ctx.GetInput ("id");
			if (ApiHelper.jI(id)) {
				throw new OperationException ("The search engine id must be specified.");
			} else {
				basicURL +=  "&cx=" + ApiHelper.jH(id);
			}

			string apikey = ctx.GetInput ("apikey");
			if (ApiHelper.jI (ctx.GetInput("apikey"))) {
				throw new OperationException ("The apikey must be specified.");
			} else {
				basicURL +=  "&key=" + ApiHelper.jH(apikey);
			}

			// The includeterms input is sent as the exactTerms parameter. Input name and API
			// parameter also differ for geolocation, which becomes gl.
			string andTerms = ctx.GetInput ("includeterms");
			if (!ApiHelper.jI (andTerms)) {
				basicURL +=  "&exactTerms=" + ApiHelper.jH(andTerms);
			}

			string excludeTerms = ctx.GetInput ("excludeterms");
			if (!ApiHelper.jI (excludeTerms)) {
				basicURL +=  "&excludeTerms=" + ApiHelper.jH(excludeTerms);
			}

			string linkSite = ctx.GetInput ("linksite");
			if (!ApiHelper.jI (linkSite)) {
				basicURL +=  "&linkSite=" + ApiHelper.jH(linkSite);
			}

			string relatedSite = ctx.GetInput ("relatedsite");
			if (!ApiHelper.jI (relatedSite)) {
				basicURL +=  "&relatedSite=" + ApiHelper.jH(relatedSite);
			}

			string fileType = ctx.GetInput ("filetype");
			if (!ApiHelper.jI (fileType)) {
				basicURL +=  "&fileType=" + ApiHelper.jH(fileType);
			}

			string geol = ctx.GetInput ("geolocation");
			if (!ApiHelper.jI (geol)) {
				basicURL +=  "&gl=" + ApiHelper.jH(geol);
			}

			string safe = ctx.GetInput ("safe");
			if (!ApiHelper.jI (safe)) {
				basicURL +=  "&safe=" + ApiHelper.jH(safe);
			}

			string siteSearch = ctx.GetInput ("sitesearch");
			if (!ApiHelper.jI (siteSearch)) {
				basicURL +=  "&siteSearch=" + ApiHelper.jH(siteSearch);
			}

			string siteSearchFilter = ctx.GetInput ("sitesearchfilter");
			if (!ApiHelper.jI (siteSearchFilter)) {
				// The value is tested with StringHelper.qx against "include". Any other non-empty
				// value, not only "exclude", sends the exclude flag e.
				if (StringHelper.qx(siteSearchFilter, "include")) {
					basicURL += "&siteSearchFilter=i";
				} else {
					basicURL += "&siteSearchFilter=e";
				}
			}

			// num is taken from ApiHelper.b with 10 as its second argument and must fall in
			// 1..100, so 0 or 101 throws before any request is sent.
			int num = ApiHelper.b(ctx.GetInput ("num"), 10);
			if (num <= 0 || num > 100) {
				throw new OperationException ("The num parameter must between 1 and 100");
			}
			// Below ten, a single request is made with num set and no start parameter, so results
			// begin at the first hit.
			if (num < 10) {
				basicURL += "&num=" + num;
				this.OutputEntry (ctx, cx.qA (basicURL));
			} else {
				// The page count is the ceiling of num/10. For num = 25 there are 3 pages with
				// start 1, 11 and 21; the last has 25 - 21 + 1 = 5 left, so only it carries
				// &num=5. For num = 10 or 20, every page has ten left and none carries num.
				for (int i = 0; i < ((num - 1) / 10 + 1); i++) {
					int start = i * 10 + 1;
					string url = basicURL + "&start=" + start;
					if ((num - start + 1) < 10) {
						url += "&num=" + (num - start + 1);
					}
					this.OutputEntry (ctx, cx.qA (url));
				}
			}
        }

		/// <summary>
		/// Loads one Atom page into a new parser and walks the children of /feed, skipping
		/// everything but entry elements. Each call pushes its entries after those of earlier
		/// pages, so items keep page order.
		/// </summary>
		protected internal void OutputEntry(RSBContext ctx, string response) {
			nsoftware.IPWorks.EXMLp xmlParser = new nsoftware.IPWorks.EXMLp ();
			xmlParser.setCacheContent (true);
			xmlParser.setConfig ("CacheContent=true");
			xmlParser.setXMLText (response);

			xmlParser.setElementIndex ("/feed");
			for (int i = 0; i < xmlParser.getCount (); i++) {
				if (xmlParser.getName (i).Equals ("entry")) {
					// The loop position i is 0-based but the bracket selector counts from 1, hence
					// i+1. The ".." after the entry returns to /feed, so later indices still refer
					// to feed children.
					xmlParser.setElementIndex ("./[" + (i+1) + "]");
					for (int j = 0; j < xmlParser.getCount (); j++) {
						string outTagName = xmlParser.getName (j);
						string outValue = xmlParser.getValue (j);
						// The entry's id element is published as link; all other entry children
						// besides updated, title and summary are ignored.
						if (outTagName.Equals ("id")) {
							ctx.SetOutput ("link", outValue);
						} else if (outTagName.Equals ("updated")) {
							ctx.SetOutput ("updated", outValue);
						} else if (outTagName.Equals ("title")) {
							ctx.SetOutput ("title", outValue);
						} else if (outTagName.Equals ("summary")) {
							ctx.SetOutput ("summary", outValue);
						}
					}
					// Pushes one item per entry with the outputs set above.
					ctx.PushItem ();
					xmlParser.setElementIndex ("..");
				}
			}
		}
        public String Info() {
			string info = new InfoBuilder()
			.qB("<rsb:info desc='Search custom web site using the Google custom search.'>")

			//-------------- Setup/Config Inputs -------------------
			.qB(Core.NS)
			.qB(Core.IN_CORE_COMMON)

			.qB(Core.IN_API_KEY) 

			.qB("<input name=search            desc='The search expression. You can use the boolean AND, OR, etc query term.' req=true/>")
			.qB("<input name=id                desc='The custom search engine ID to scope this search query. You can get it from " +
				"http://www.google.com/cse' req=true/>")
			.qB("<input name=includeterms      desc='Identifies a phrase that all documents in the search results must contain.'/>")
			.qB("<input name=excludeterms      desc='Identifies a word or phrase that should not appear in any documents in the " +
			    "search results.'/>")
			.qB("<input name=linksite          desc='Specifies that all search results should contain a link to a particular URL.'/>")
			.qB("<input name=relatedsite       desc='A URL to a page to which all search results should be related.'/>")
			.qB("<input name=filetype          desc='Restricts results to files of a specified extension.' " +
				"values='pdf,xls,ppt,doc,wps,swf,txt'/>")
			.qB("<input name=geolocation       desc='The geolocation parameter value is a two-letter country code. The gl parameter boosts " +
			    "search results whose country of origin matches the parameter value. " +
				"See the Country Codes page https://developers.google.com/custom-search/docs/xml_results#countryCodes for a " +
				"list of valid values.'/>")
			.qB("<input name=num               desc='Number of search results to return. Default is 10, max is 100.'/>")
			.qB("<input name=safe              desc='You can specify the search safety level. Possible values are: high - enables highest " +
				"level of safe search filtering. medium - enables moderate safe search filtering. off - disables safe search filtering. " +
				"If safe is not specified, a value of off is assumed.' values='high,medium,off'/>")
			.qB("<input name=sitesearch        desc='Restricts results to URLs from a specified site.'/>")
			.qB("<input name=sitesearchfilter  desc='Specifies whether to include or exclude results from the site named in the sitesearch parameter. " +
				"Supported values are: include: include content from site, exclude: exclude content from site' values='include,exclude'/>")

			//-------------- Setup/Config Outputs -------------------
			.qB("<output name=link             desc='The cached URL of the search result.' />")
			.qB("<output name=updated          desc='The update time of the search result.' />")
			.qB("<output name=title            desc='The title of the search result.' />")
			.qB("<output name=summary          desc='The summary of the search result.' />")
			.qB("</rsb:info>")
			.jq();

			return info;
		}

	}
}
