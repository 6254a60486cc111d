/*
 * Creates a new document, folder or other item in Google Docs, optionally inside a folder. Exec
 * authorizes and picks the target feed: the root feed, a folder given by id, or a folder looked up
 * by name. It posts an entry built by BuildEntry, with a kind term derived from the type input,
 * and copies fields of the created entry to the outputs. Info describes the accepted inputs and
 * the produced outputs.
 */
using System;
using MelmeTro.GoogleOps;
using App.Pairs;

namespace MelmeTro.GoogleOps
{
    /// <summary>
    /// Performs creates a new document in Google Docs.
    /// </summary>
    public class DocsCreate : DocsCore, RSBOperation
    {
        public void Exec(RSBContext ctx)
        {
            if (ApiHelper.IsRssNetCompactFramework())
            {
                ApiHelper.InitRSBContext(ctx, null);
            }
            ctu = ctx;
            Client = new GoogleClient(ctx);
            string SID = Authorize(ctx, SERVICE);
            string url = SERVICE_URL;
            string folderId = ctx.GetInput("folderid");
            string foldername = ctx.GetInput("foldername");
            // folderid takes precedence over foldername; with neither, the item is created in the
            // root feed.
            if (!ApiHelper.IsNullOrEmpty(folderId))
            {
                //delete the path if the path is a complete url.
                if (folderId.Contains("/"))
                {
                    // Only the last path segment is kept, so a full folder URL and a bare folder
                    // id give the same contents URL.
                    folderId = folderId.Substring(folderId.LastIndexOf("/") + 1);
                }
                url += "/" + folderId + "/contents";
            }
            else if (!ApiHelper.IsNullOrEmpty(foldername))
            {
                // The name is resolved to a resource id by an exact-title folder search in
                // GetResourceId, which throws when no folder matches. The id is URL-encoded
                // because it may hold a colon, as in folder:abc.
                string resourceid = GetResourceId(ctx, foldername, true);
                url += "/" + ApiHelper.UrlEncode(resourceid) + "/contents";
            }
            string name = ctx.GetInput("name");
            string type = ctx.GetInput("type");

            if (ApiHelper.IsNullOrEmpty(name) || ApiHelper.IsNullOrEmpty(type))
                throw new OperationException("The name and the type of document must be specified.");

            string term = "http://schemas.google.com/docs/2007#" + type.ToLower();
            string entry = BuildEntry(term, name);
            string result = "";
            try
            {

                // Posted with protocol version 3.0. Errors become OperationException, carrying the
                // reply text when there is any.
                result = HttpRequest(REQUEST_INSERT, entry, SID, url, "3.0");
            }
            catch (RSBException e)
            {
                if (!ApiHelper.IsNullOrEmpty(result))
                    throw new OperationException(result);
                throw new OperationException(e);
            }

            string PATH = "/entry";
  
            // The created entry is parsed from the value HttpRequest returned, with /entry as the
            // root of every path.
            RssXmlNavigator xp = new RssXmlNavigator(ctx, result);

            ctx.SetOutput("title", xp.GetValue(PATH + "/title", null));
            ctx.SetOutput("id", xp.GetValue(PATH + "/id", null));

            // The id and the alternate link are also written to rss:guid and rss:link.
            ctx.SetOutput("rss:guid", xp.GetValue(PATH + "/id", null));
            ctx.SetOutput("pdflink", xp.GetValue(PATH + "/content", "src"));
            // Labels come from category elements in the labels scheme and are read through
            // SetOutputValue.
            xp.SetOutputValue("label", PATH + "/category[@scheme='http://schemas.google.com/g/2005/labels']", "@label");
            ctx.SetOutput("kind", xp.GetValue(PATH + "/category[@scheme='http://schemas.google.com/g/2005#kind']", "label"));
            ctx.SetOutput("acllink", xp.GetValue(PATH + "/gd:feedLink[@rel='http://schemas.google.com/acl/2007#accessControlList']", "href"));
            ctx.SetOutput("weblink", xp.GetValue(PATH + "/link[@rel='alternate']", "href"));
            ctx.SetOutput("rss:link", xp.GetValue(PATH + "/link[@rel='alternate']", "href"));
            ctx.SetOutput("success", "true");
            ctx.PushItem("Document created", null);
        }

        /// <summary>
        /// Descriptor with name required, type, folderid and foldername optional, and the outputs
        /// that Exec writes.
        /// </summary>
        public string Info()
        {
            InfoBuilder u = new InfoBuilder();
            u.AddLine("<rsb:info desc='Create a document to Google Docs.'>");
            u.AddLine(NS);
            u.AddLine(IN_AUTHTOKEN);
            u.AddLine(IN_EMAIL);
            u.AddLine(IN_PASS);
            u.AddLine(IN_CORE_COMMON);
            u.AddLine("<input name='name'          desc='Name assigned to the new document on Google.' required='true' />");
            u.AddLine("<input name='type'          desc='The type of document (document, spreadsheet, presentation...). Possible values are: Document,Presentation,Spreadsheet,Drawing,Folder' default='Document' />");
            u.AddLine("<input name='folderid'      desc='The ID of the folder where the document is to be located. This can be obtained by a call to googleDocsListDocs with showfolders true. This should appear as folder:XXXXXXX and not the entire http:// url. You may also have to replace %3A with a : ' />");
            u.AddLine("<input name='foldername'    desc='Name of the folder where the document is to be located.' />");
            u.AddLine(IN_SHARE_AUTH_TOKEN);

            u.AddLine("<output name=acllink        desc='Link to the document&apos;s ACL feed.' />");
            u.AddLine("<output name=id             desc='The ID assigned to the document.' />");
            u.AddLine("<output name=kind           desc='The type of document (document, spreadsheet, presentation, pdf).' />");
            u.AddLine("<output name=label#         desc='Label associated with the document (i.e. starred, etc.).' />");
            u.AddLine("<output name=pdflink        desc='Link to the PDF version of the file.' />");
            u.AddLine("<output name=success        desc='Indication that the operation was successfully completed.'  />");
            u.AddLine("<output name=title          desc='The title for the document.' />");
            u.AddLine("<output name=weblink        desc='The URL that represents a web link to this document.' />");
            u.AddLine("</rsb:info>");

            string ret = u.toString();
            return ret;
        }
    }
}
