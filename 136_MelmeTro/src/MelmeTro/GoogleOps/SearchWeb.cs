/*
 * Runs a web search against the AJAX search service at ajax.googleapis.com (v=1.0). The query is
 * built with InfoBuilder from the search, results, start, safesearch and apikey inputs, and an
 * optional referer is passed to the client through jx. The JSON reply is loaded into the
 * jsonParser field, which getValue then reads by path, with unpack and hexa turning JSON string
 * escapes back into characters. Cursor data is read once and copied onto every result. Only
 * results whose GsearchResultClass is GwebSearch become pushed items.
 */
using System;
using App.Pairs;
namespace MelmeTro.GoogleOps {
	public class SearchWeb : Core, RSBOperation
	{
		/// <summary>
		/// Exec sets this on each call and getValue reads it, so getValue only works after Exec has
		/// loaded the reply.
		/// </summary>
		private nsoftware.IPWorks.EJSON jsonParser;

        public void Exec(RSBContext ctx) { 

            #pragma warning disable 0219
            #pragma warning disable 0168
            if (ApiHelper.jj()) {
                ApiHelper.kd(ctx, null);
            }
			this.ctu = ctx;
			GoogleClient cx = new GoogleClient (ctx);
			string referer = ctx.GetInput ("referer");
			if (referer != null && !referer.Equals (""))
            {
				cx.jx (referer);
			}
			InfoBuilder url = new InfoBuilder ();
			url.qB ("http://ajax.googleapis.com/ajax/services/search/web?");
			url.qB ("v=1.0&q=" + ApiHelper.jH(ctx.GetInput ("search")));
			// results and safesearch are lowercased and appended without ApiHelper.jH, so LARGE is
			// sent as rsz=large and ACTIVE as safe=active.
			url.qB ("&rsz=" + ctx.GetInput ("results").ToLower ());

			string start = ctx.GetInput ("start");
			if (!ApiHelper.jI (start)) {
				url.qB ("&start=" + ApiHelper.jH(start));
			}
			string safesearch = ctx.GetInput ("safesearch");
			if (!ApiHelper.jI (safesearch)) {
				url.qB("&safe=" + safesearch.ToLower());
			}
			string apikey = ctx.GetInput ("apikey");
			if (!ApiHelper.jI (ctx.GetInput("apikey"))) {
				url.qB ("&key=" + ApiHelper.jH(apikey));
			}
			string response = cx.qA(url.jq());

			this.jsonParser = new nsoftware.IPWorks.EJSON();
			this.jsonParser.setCacheContent(true);
			this.jsonParser.setConfig("CacheContent=true");
			this.jsonParser.setJSONText(response);

			// The cursor values sit outside the results array and are read once. getValue returns
			// an empty string for any that are missing.
			string estimatedResultCount = getValue("/json/responseData/cursor/", "estimatedResultCount");
			string currentPageIndex = getValue("/json/responseData/cursor/", "currentPageIndex");
			string moreResultsUrl = getValue("/json/responseData/cursor/", "moreResultsUrl");

			string jsonResultPath = "/json/responseData/results";
			int resultCount = 0;
			// If the results path cannot be selected, the exception is swallowed and resultCount
			// stays 0. The call then pushes no items instead of failing.
			try {
				this.jsonParser.setElementIndex(jsonResultPath);
				resultCount = this.jsonParser.getCount(); 
			} catch (Exception) {
			}

			for (int i = 0; i < resultCount; i++) {
				string rPath = jsonResultPath + "/[" + (i+1) + "]/"; // jparser uses 1 as the first index

				// Both sides are lowercased, so the class match ignores case. Results of any other
				// class are skipped, but they still count toward the (i + 1) numbering in item
				// titles.
				if (getValue (rPath, "GsearchResultClass").ToLower ().Equals("GwebSearch".ToLower ())) {
					string url2 = getValue (rPath, "url");
					string title = getValue (rPath,"titleNoFormatting");
					ctx.SetOutput ("unescapedurl", getValue (rPath, "unescapedUrl"));
					ctx.SetOutput ("url", url2);
					ctx.SetOutput ("visibleurl", getValue (rPath, "visibleUrl"));
					ctx.SetOutput ("cacheurl", getValue (rPath, "cacheUrl"));
					ctx.SetOutput ("title", getValue (rPath, "title"));
					ctx.SetOutput ("titlenoformatting", title);
					ctx.SetOutput ("content", getValue (rPath, "content"));
					ctx.SetOutput ("estimatedresultcount", estimatedResultCount);
					ctx.SetOutput ("currentpageindex", currentPageIndex);
					ctx.SetOutput ("moreresultsurl", moreResultsUrl);
					// rss:guid repeats the escaped url, so each item's guid equals its url output.
					ctx.SetOutput ("rss:guid", url2);
					ctx.PushItem ("SearchWeb result " + (i + 1), title);
				}
			}
        }

		/// <summary>
		/// Returns the value at basePath plus name, with its first and last characters removed when
		/// longer than two or an empty quoted string, then decoded by unpack. Any exception returns s as it stood, which is
		/// the empty string if nothing was read.
		/// </summary>
		private string getValue(string basePath, string name) {
			string s = "";
			try {
				this.jsonParser.setElementIndex(basePath + name);
				s = this.jsonParser.getValueB();
				if (s.Length > 2 || s == "\"\"")
					s = StringHelper.M(s, 1, s.Length - 1);
				s = this.unpack(s);
			}
			catch (Exception) {}
			return s;
		}

		private string unpack(string text) {
			InfoBuilder r = new InfoBuilder();
			for (int i = 0; i < text.Length; ++i) {
				if (text[i] == '\\' && i < text.Length - 1) {
					// The test i < text.Length - 5 guarantees that text[i + 5] exists. Skipping by
					// 5 plus the loop's ++i moves past all six characters of the escape.
					if (text[i + 1] == 'u' && i < text.Length - 5) {
						int d1 = hexa(text[i + 2]);
						int d2 = hexa(text[i + 3]);
						int d3 = hexa(text[i + 4]);
						int d4 = hexa(text[i + 5]);
						if (d1 >= 0 && d2 >= 0 && d3 >= 0 && d4 >= 0) {
							r.qB((char) ((d1 << 12) | (d2 << 8) | (d3 << 4) | d4));
							i += 5;
							continue;
						}
					}
					if (text[i + 1] == '"' || text[i + 1] == '/' || text[i + 1] == '\\') {
						r.qB(text[i + 1]);
						i += 1;
						continue;
					}
				}
				r.qB(text[i]);
			}
			return r.jq();
		}

		/// <summary>
		/// Gives the value 0 to 15 of one hex digit in either case, or -1 so that unpack rejects
		/// the escape.
		/// </summary>
		private int hexa(char c) {
			if ((c >= '0') && (c <= '9'))
				return (c - '0');
			if ((c >= 'a') && (c <= 'f'))
				return (c - 'a') + 10;
			if ((c >= 'A') && (c <= 'F'))
				return (c - 'A') + 10;
			return -1;
		}

        public String Info() { 
			string info = new InfoBuilder()
				.qB("<rsb:info desc='Search using the Google web search.'>")

				//-------------- Setup/Config Inputs -------------------
				.qB(Core.NS)
				.qB(Core.IN_CORE_COMMON)

				.qB("<input name=search                  desc='The search terms.' required=true />")
				.qB("<input name=results                 desc='The size of the results returned.  SMALL contains 4 results, LARGE contains 8 results.' required=true " +
					"values='LARGE,SMALL' default='LARGE' />")
				.qB("<input name=start                   desc='The start index of the search results to return.' />")
				.qB("<input name=safesearch              desc='Restrict search results based on Google&apos;s safe search.' default='ACTIVE' values='ACTIVE,MODERATE,OFF' />")
				.qB("<input name=apikey                  desc='The API key affiliated with your search requests.' />")
				.qB("<input name=referer                 desc='The referer URL associated with your API key.' />")

				//-------------- Setup/Config Outputs -------------------
				.qB("<output name=cacheurl               desc='The cached URL of the search result.' />")
				.qB("<output name=content                desc='The content of the search result.' />")
				.qB("<output name=title                  desc='The formatted title of the search result.' />")
				.qB("<output name=titlenoformatting      desc='The unformatted title of the search result.' />")
				.qB("<output name=unescapedurl           desc='The unescaped URL of the search result.' />")
				.qB("<output name=url                    desc='The URL of the search result with the query string properly URL escaped.' />")
				.qB("<output name=visibleurl             desc='The URL of the search result displayed to the user.' />")
				.qB("<output name=estimatedresultcount   desc='The estimated count of the results returned.' />")
				.qB("<output name=currentpageindex       desc='The current page index.' />")
				.qB("<output name=moreresultsurl         desc='The url to get more results.' />")
				.qB("</rsb:info>")
				.jq();

			return info;
		}
	}
}
