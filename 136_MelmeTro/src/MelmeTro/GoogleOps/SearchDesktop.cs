/*
 * Searches a locally installed Google Desktop. The search URL is read from the current user's
 * registry, the search, maxresults and start inputs are appended, and the XML reply is read with
 * RssXmlNavigator into one pushed item per /results/result element. OperationException is thrown
 * when ApiHelper.jj() is true, when no registry URL is found, or when the reply cannot be parsed.
 */
using System;
using Microsoft.Win32;
using App.Pairs;
namespace MelmeTro.GoogleOps {
	public class SearchDesktop : Core, RSBOperation
	{
        internal static string OperationName = "searchweb";

        public void Exec(RSBContext ctx) { 

            if(ApiHelper.jj())
            {
               throw new OperationException("Ops! This operation doesn't work in GAE platform.");
            }
			GoogleClient cx = new GoogleClient (ctx);
			this.ctu = ctx;
			
			// start is taken as 1-based through ApiHelper.b with 1 as its second argument, and
			// sent 0-based. An input of 1 sends start=0, and an input of 11 sends start=10.
			int start = ApiHelper.b(ctx.GetInput("start"), 1);
			start = start - 1;

			string url = this.appSearchURL ();
			// appSearchURL returns an empty string on any failure, so both a missing key and an
			// unreadable value end up at this check.
			if (url == null || url.Equals("")) {
				throw new OperationException ("Search using Google Desktop. Google Desktop must be installed on the same machine as MelmeTro.");
			}
			// The registry URL is read a second time and the search terms are concatenated
			// straight onto it, so the stored URL is expected to end where the query text begins.
			// maxresults has no default in this code and goes through ApiHelper.jH as given.
			string desktopURL = this.appSearchURL() + ApiHelper.jH(ctx.GetInput("search")) + 
				"&format=xml&num=" + ApiHelper.jH(ctx.GetInput ("maxresults")) + "&start=" + start;

			string response = cx.qA(desktopURL);

			RssXmlNavigator doc = null;
			// When parsing fails, a non-empty reply body becomes the exception message. Only an
			// empty reply reports the parse exception itself.
			try {
				doc = new RssXmlNavigator(ctx, response);
			} catch (RSBException e) {
				if (!ApiHelper.jI (response)) {
					throw new OperationException(response);
				}
				throw new OperationException(e);
			}

			// Result paths are indexed from 1. totalhits comes from the count attribute of
			// /results and is repeated on every item.
			int count = doc.CountPaths("/results/result");
			string totalHits = doc.GetValue ("/results", "count");
			for (int i = 1; i <= count; i++) {
				ctx.SetOutput("category", doc.GetValue ("/results/result[" + i + "]/category", null));
				ctx.SetOutput("cacheurl", doc.GetValue ("/results/result[" + i + "]/cache_url", null));
				ctx.SetOutput("folder", doc.GetValue ("/results/result[" + i + "]/folder", null));
				ctx.SetOutput("from", doc.GetValue ("/results/result[" + i + "]/from", null));
				ctx.SetOutput("icon", doc.GetValue ("/results/result[" + i + "]/icon", null));
				ctx.SetOutput("snippet", doc.GetValue ("/results/result[" + i + "]/snippet", null));
				ctx.SetOutput("totalhits", totalHits);
				ctx.SetOutput("thumbnail", doc.GetValue ("/results/result[" + i + "]/thumbnail", null));
				// Only time passes through NormalizeDateTime; the other fields are output as read.
				ctx.SetOutput("time", NormalizeDateTime (doc.GetValue ("/results/result[" + i + "]/time", null)));
				ctx.SetOutput("title", doc.GetValue ("/results/result[" + i + "]/title", null));
				ctx.SetOutput("url", doc.GetValue ("/results/result[" + i + "]/url", null));
				ctx.SetOutput("flags", doc.GetValue ("/results/result[" + i + "]/flags", null));
				// Each item is pushed with the result's title and snippet, both read again from
				// the document.
				ctx.PushItem(doc.GetValue ("/results/result[" + i + "]/title", null), 
					doc.GetValue ("/results/result[" + i + "]/snippet", null));
			}
        }

        public String Info() {
			string info = new InfoBuilder()
				.qB("<rsb:info desc='Search using Google Desktop. Google Desktop must be installed on the same machine as MelmeTro.'>")

				//-------------- Setup/Config Inputs -------------------
				.qB(Core.NS)
				.qB(CommonConstants.S)

				.qB("<input name=search              desc='The search terms.' required=true />")
				.qB("<input name=maxresults          desc='The size of the results returned.  SMALL contains 4 results, LARGE contains 8 results.' " +
					"required=true values='LARGE,SMALL' default='LARGE' />")
				.qB("<input name=start               desc='The start index of the search results to return.'  default='1' />")

				//-------------- Setup/Config Outputs -------------------
				.qB("<output name=category   desc='The result&apos;s type. (calendar, chat, contact, email, file, journal, note, task or web).' />")
				.qB("<output name=cacheurl   desc='Google Desktop URL of this results internal cache.' />")
				.qB("<output name=folder     desc='The name of the folder containing an email message.' />")
				.qB("<output name=from       desc='The name of either the person an email message was from, or the other party in an Instant Message chat.' />")
				.qB("<output name=icon       desc='A Google Desktop-relative URL to an icon representing this result or its type. This will either be one of the standard Google Desktop " +
					"Search result type icons (envelope for email, Word icon for a Word file, etc.) or a favicon obtained from a website.' />")
				.qB("<output name=snippet    desc='A snippet from the result&apos;s content that contains at least one of the search terms.'/>")
				.qB("<output name=thumbnail  desc='A relative URL to the icon for this result at the Google Desktop webserver.' />")
				.qB("<output name=time       desc='The time value from the event that put this content into Google Desktop. Usually this will be the time the content was indexed by " +
					"Google Desktop, but, for example, it could also be a file&apos;s last modified time. The format is per the Windows FILETIME structure; the number of 100-nanosecond intervals " +
					"since January 1, 1601 represented as a 64-bit number.' />")
				.qB("<output name=title      desc='The result&apos;s title, which varies depending on its type. For example, for a web page it&apos;s pages title, for an email it&apos; the subject line.'  />")
				.qB("<output name=totalhits  desc='The total number of matches found for the search terms.'/>")
				.qB("<output name=url        desc='The result&apos;s URL. For files and web pages, this is the usual path to the result. For chats and email messages, Google Desktop " +
					"generates a URL for the location where it has stored its cached copy.'  />")
				.qB("</rsb:info>")
				.jq();

			return info;
		}
		/// <summary>
		/// Opens HKEY_CURRENT_USER\Software\Google\Google Desktop\API read-only and returns its
		/// search_url value as text. Any exception, including the one raised when the subkey is
		/// absent and OpenSubKey returns null, yields an empty string. The finally block closes the
		/// root key in every case.
		/// </summary>
		private string appSearchURL()
		{
			RegistryKey key = null;
			try {
				key = Registry.CurrentUser;
				using (RegistryKey sk1 = key.OpenSubKey (@"Software\Google\Google Desktop\API", false)) {
					return sk1.GetValue ("search_url").ToString ();
				}
			} catch (Exception) {
				return "";
			} finally {
				key.Close ();
			}
		}

	}
}
