/*
 * Runs a GET against a feed url with an optional query string and turns the Atom reply into
 * outputs through GetAtomResponse. Like the other data operations, it resets Context and Client,
 * authorizes for the service input and wraps request failures in OperationException. Info lists
 * its inputs and outputs as XML.
 */
using System;
using System.Text;
using App.Pairs;

namespace MelmeTro.GoogleOps
{
	/// <summary>
	/// Search all of the entries for a particular data service / feed.
	/// </summary>
	public class DataSearch : DataCore, RSBOperation
	{
		public void Exec(RSBContext ctx)
		{
			if (ApiHelper.CheckInputs())
			{
				ApiHelper.DisplayHelp(ctx, null);
			}

			//Assure that global's are reset -----------------------

			Context = ctx;
			Client = new GoogleClient(ctx);

			//set a local auth token
			string authToken = Authorize(ctx, ctx.GetInput("service"));

			//Calculate the url --------------------------------
			string url = ctx.GetInput("url");
			string query = null;

			//check for a query string
			query = (ApiHelper.IsNullOrEmpty(ctx.GetInput("query"))) ? "" : ctx.GetInput("query");

			//Send the search request and wrap it in an exception handler ------------------------
			string answer = null;

			try
			{
				// The body is empty because a search is a plain GET, and all filtering travels in
				// the url.
				answer = HttpRequest(Core.REQUEST_GET, "", authToken, url + "?" + query);
			}
			catch (RSBException e)
			{
				if (!ApiHelper.IsNullOrEmpty(answer))
				{
					throw new OperationException(answer);
				}
				else
				{
					throw new OperationException(e);
				}
			}
			// Produces the outputs from the reply; unlike insert and update, no success output is
			// set here.
			GetAtomResponse(ctx, "Google data search", null);
		}

		public string Info()
		{
			StringBuilder strret = new StringBuilder();
			strret.Append("<rsb:info desc='Search all the entries of a particular feed for a specific String.'>");
			strret.Append(Core.NS);

			//Input
			strret.Append(IN_SERVICE);
			strret.Append(IN_URL);
			strret.Append(Core.IN_AUTHTOKEN);
			strret.Append(Core.IN_EMAIL);
			strret.Append(Core.IN_PASS);

			//output
			strret.Append(OUT_ID);
			strret.Append(OUT_TITLE);
			strret.Append(OUT_UPDATED);
			strret.Append(OUT_EDITURI);
			strret.Append(Core.IN_CORE_COMMON);

			// Besides the shared fragments, query and logfile are the inputs specific to this
			// search.
			strret.Append("<input name='query'         desc='A GData query string to search with (e.g. &apos;updated-min=2006-10-26T08:47:39&apos;, &apos;author=Jane&apos;).' />");
			strret.Append("<input name='logfile'       desc='File used to log the request and response. May be useful for debugging.'/>");
			strret.Append("<output name=id             desc='The ID assigned to this entry.' />");
			strret.Append("<output name=author_name    desc='The entry author&apos;s name.' />");
			strret.Append("<output name=author_email   desc='The entry author&apos;s email.' />");
			strret.Append("<output name=content        desc='The content for this entry.' />");
			strret.Append("<output name=title          desc='The title for this entry.' />");
			strret.Append("<output name=updated        desc='The date and time this entry was last updated.' />");
			strret.Append("<output name=*              desc='Other output is determined by the service being accessed.' />");
			strret.Append("</rsb:info>");
			return strret.ToString();
		}
	}
}
