/*
 * Inserts one Atom entry into a feed. Exec resets the shared Context and Client, gets an auth
 * token for the requested service, and posts to the given url either the caller's raw entry or one
 * built by GenerateAtom. Request failures are rethrown as OperationException, preferring the fault
 * text the client recorded. On success it sets the success output to true and lets GetAtomResponse
 * turn the reply into outputs, while Info describes the same inputs and outputs as XML for help.
 */
using System;
using System.Text;
using App.Pairs;

namespace MelmeTro.GoogleOps
{
	/// <summary>
	///  Insert a new entry.
	/// </summary>
	public class DataInsert : DataCore, RSBOperation
	{
		public void Exec(RSBContext ctx)
		{
			if (ApiHelper.CheckInputs())
			{
				ApiHelper.DisplayHelp(ctx, null);
			}

			//Assure that global's are reset -----------------------

			Context = ctx;
			// Created anew on each call so the client is bound to this context; the catch block
			// below reads its fault text.
			Client = new GoogleClient(ctx);

			//set a local auth token
			string authToken = Authorize(ctx, ctx.GetInput("service"));

			//Calculate the url --------------------------------

			string url = ctx.GetInput("url");

			//Send the insert request and wrap it in an exception handler ------------------------
			string answer = "";

			// A non-empty entry input is sent exactly as given, and the separate title, content
			// and author inputs are then ignored.
			if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("entry")))
			{
				answer = ctx.GetInput("entry");
			}
			else
			{
				answer = GenerateAtom(ctx);
			}

			try
			{
				// The reply is not kept here; the outputs come from GetAtomResponse once the
				// request has succeeded.
				HttpRequest(Core.REQUEST_INSERT, answer, authToken, url);
			}
			catch (RSBException e)
			{
				// The client's recorded fault message, when there is one, is used as the error
				// text in place of the caught exception.
				if (!ApiHelper.IsNullOrEmpty(Client.GetFault()))
				{
					throw new OperationException(Client.GetFault());
				}
				else
				{
					throw new OperationException(e);
				}
			}

			ctx.SetOutput("success", "true");
			//Function parses the response for the output values.
			GetAtomResponse(ctx, "New entry inserted", null);
		}


		/// <summary>
		/// Builds an Atom entry from the separate inputs, adding each element only when its input
		/// is non-empty and passing every value through XmlEncode. For example, title Hi, content x
		/// and contenttype HTML give an entry holding &lt;title&gt;Hi&lt;/title&gt;&lt;content
		/// type='html'&gt;x&lt;/content&gt;, with no subtitle or author element.
		/// </summary>
		public string GenerateAtom(RSBContext ctx)
		{
			StringBuilder xml = new StringBuilder();

			string title = ctx.GetInput("title");
			string subtitle = ctx.GetInput("subtitle");
			string content = ctx.GetInput("content");
			string contenttype = ctx.GetInput("contenttype");
			string authorname = ctx.GetInput("authorname");
			string authoremail = ctx.GetInput("authoremail");
			xml.Append("<?xml version='1.0' encoding='utf-8'?>");
			xml.Append("<entry xmlns='http://www.w3.org/2005/Atom'>");
			if (!ApiHelper.IsNullOrEmpty(title))
			{
				xml.Append("<title>" + ApiHelper.XmlEncode(title) + "</title>");
			}
			if (!ApiHelper.IsNullOrEmpty(subtitle))
			{
				xml.Append("<subtitle>" + ApiHelper.XmlEncode(subtitle) + "</subtitle>");
			}
			// The author element appears when either name or email is set, and it holds only the
			// parts that are non-empty.
			if (!ApiHelper.IsNullOrEmpty(authorname) || !ApiHelper.IsNullOrEmpty(authoremail))
			{
				xml.Append("<author>");
				if (!ApiHelper.IsNullOrEmpty(authorname))
				{
					xml.Append("<name>" + ApiHelper.XmlEncode(authorname) + "</name>");
				}
				if (!ApiHelper.IsNullOrEmpty(authoremail))
				{
					xml.Append("<email>" + ApiHelper.XmlEncode(authoremail) + "</email>");
				}
				xml.Append("</author>");
			}
			if (!ApiHelper.IsNullOrEmpty(content))
			{
				// contenttype is lowercased for the type attribute, so TEXT is written as text.
				xml.Append("<content type='" + ApiHelper.XmlEncode(contenttype.ToLower()) + "'>" + ApiHelper.XmlEncode(content) + "</content>");
			}

			xml.Append("</entry>");
			string strret = xml.ToString();
			return strret;
		}

		public string Info()
		{
			StringBuilder strret = new StringBuilder();
			// The help text takes the shared input and output fragments first, then this
			// operation's own entries, where title and content are marked required.
			strret.Append("<rsb:info desc='Insert a new entry.'>");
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

			strret.Append("<input  name=authorname     desc='The name of the author of the entry. Note that not all Google services support this.' />");
			strret.Append("<input  name=authoremail    desc='The author&apos;s email address. Note that not all Google services support this.' />");
			strret.Append("<input  name=title          desc='The title of the entry.' required='true' />");
			strret.Append("<input  name=content        desc='The content of the entry.' required='true' />");
			strret.Append("<input  name=contenttype    desc='The type of the content (TEXT, HTML, or XHTML).' values='TEXT,HTML,XHTML' default='TEXT' />");
			strret.Append("<input  name=subtitle       desc='The subtitle of the entry.'  />");
			strret.Append("<input  name=entry          desc='The atom entry to insert. If this is provided the other entry elements are ignored.' />");

			strret.Append("<output name=author_name    desc='The entry author&apos;s name.' />");
			strret.Append("<output name=author_email   desc='The entry author&apos;s email.' />");
			strret.Append("<output name=content        desc='The content for this entry.' />");
			strret.Append("<output name=title          desc='The title for this entry.' />");
			strret.Append("<output name=success        desc='Boolean indication of successful insert.' />");
			strret.Append("<output name=updated        desc='The date and time this entry was last updated.' />");
			strret.Append("<output name=*              desc='Other output is determined by the service being accessed.' />");
			strret.Append("</rsb:info>");
			return strret.ToString();
		}
	}
}
