/*
 * Updates an existing Atom entry at its edit link. When a full entry input is given, it is sent
 * unchanged. Otherwise the current entry is fetched from editlink, its content, title and subtitle
 * texts are swapped for any non-empty inputs by string replacement, and the edited XML is sent
 * back. Failures become OperationException, with the client's fault text preferred for the update
 * call. On success the success output is set and GetAtomResponse parses the reply.
 */
using System;
using System.Text;
using nsoftware.IPWorks;
using App.Pairs;

namespace MelmeTro.GoogleOps
{
	/// <summary>
	///  Update an existing entry.
	/// </summary>
	public class DataUpdate : DataCore, RSBOperation
	{
		public void Exec(RSBContext ctx)
		{
			if (ApiHelper.CheckInputs())
			{
				ApiHelper.DisplayHelp(ctx, null);
			}

			//Assure that global's are reset -----------------------

			Context = ctx;
			// A new client is made per call; the catch block around the update reads its fault
			// text.
			Client = new GoogleClient(ctx);

			//set a local auth token
			string authToken = Authorize(ctx, ctx.GetInput("service"));

			string answer = null;
			String xmlres;

			if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("entry")))
			{
				answer = ctx.GetInput("entry");
			}
			else
			{
				//we have to capture the original so we can update it.
				xmlres = null;

				try
				{
					// editlink is used both to read the current entry here and to write it back
					// later, so both requests target the same address.
					xmlres = HttpRequest(Core.REQUEST_GET, null, authToken, ctx.GetInput("editlink"));
				}
				catch (RSBException e)
				{
					if (!ApiHelper.IsNullOrEmpty(xmlres))
					{
						throw new OperationException(xmlres);
					}
					else
					{
						throw new OperationException(e);
					}
				}

				// The fetched XML is loaded into the parser at the document root so its elements
				// can be walked by index; the parser only locates the old values, and the edits
				// are made on the xmlres string itself.
				EXMLp xp = new EXMLp();
				xp.CacheContent = true;
				xp.Config("CacheContent=true");
				xp.XmlData = xmlres;
				xp.XPath = "/";

				int cnt = xp.Elements.Count;

				for (int i = 0; i < cnt; i++)
				{
					// ElementData[i] is compared, lowercased, with content, title and subtitle,
					// and ElementDataOfIndex[i] is the text that gets replaced. Example:
					// <title>Old</title> with title input New becomes <title>New</title>, while an
					// empty title input leaves Old in place.
					if (xp.ElementData[i].ToLower().Equals("content"))
					{
						if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("content")))
						{
							// Replacement is by plain text match on the old value followed by the
							// closing tag, so every identical occurrence in the document changes,
							// and the new value is XML-encoded before insertion.
							xmlres = xmlres.Replace(xp.ElementDataOfIndex[i] + "</content>", System.Security.SecurityElement.Escape(ctx.GetInput("content")) + "</content>");
						}
					}
					else if (xp.ElementData[i].ToLower().Equals("title"))
					{
						if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("title")))
						{
							xmlres = xmlres.Replace(xp.ElementDataOfIndex[i] + "</title>", System.Security.SecurityElement.Escape(ctx.GetInput("title")) + "</title>");
						}
					}
					else if (xp.ElementData[i].ToLower().Equals("subtitle"))
					{
						if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("subtitle")))
						{
							xmlres = xmlres.Replace(xp.ElementDataOfIndex[i] + "</subtitle>", System.Security.SecurityElement.Escape(ctx.GetInput("subtitle")) + "</subtitle>");
						}
					}
				}
				// This one populated above, we need the returned XML for an update request.
				answer = xmlres;
			}

			try
			{
				// The body is either the caller's own entry or the edited copy of the fetched one.
				HttpRequest(Core.REQUEST_UPDATE, answer, authToken, ctx.GetInput("editlink"));
			}
			catch (RSBException e)
			{
				// As in insert, the client's recorded fault is preferred over the caught exception
				// as the error message.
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
			GetAtomResponse(ctx, "Entry updated", null);
		}

		public string Info()
		{
			StringBuilder strret = new StringBuilder();
			// Unlike insert, this help leaves out the url fragment, adds the etag fragment, marks
			// editlink required and leaves title and content optional.
			strret.Append("<rsb:info desc='Update an existing entry.'>");
			strret.Append(Core.NS);
			//Input
			strret.Append(IN_SERVICE);
			strret.Append(Core.IN_AUTHTOKEN);
			strret.Append(Core.IN_EMAIL);
			strret.Append(Core.IN_PASS);
			strret.Append(Core.IN_ETAG);
			//output
			strret.Append(OUT_ID);
			strret.Append(OUT_TITLE);
			strret.Append(OUT_UPDATED);
			strret.Append(OUT_EDITURI);
			strret.Append(Core.IN_CORE_COMMON);

			strret.Append("<input  name=authorname     desc='The name of the author of the entry. Note that not all Google services support this.' />");
			strret.Append("<input  name=authoremail    desc='The author&apos;s email address. Note that not all Google services support this.' />");
			strret.Append("<input  name=editlink       desc='The edit link of the entry to update. This can be obtained from the googleDataSearch operation.' required='true' />");
			strret.Append("<input  name=title          desc='The title of the entry.' />");
			strret.Append("<input  name=content        desc='The content of the entry.' />");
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
