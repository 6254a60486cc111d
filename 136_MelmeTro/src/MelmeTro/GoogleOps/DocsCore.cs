/*
 * Shared base for the Google Docs operations. It resolves a resource id, either from an id input
 * or by title search, and builds the Atom XML bodies the operations post. It also holds the feed
 * URL, service name and namespace constants. Subclasses set Client, call Authorize with SERVICE,
 * and pass these bodies to HttpRequest against SERVICE_URL or a URL derived from it.
 */
using System;
using MelmeTro.GoogleOps;
using App.Pairs;

namespace MelmeTro.GoogleOps
{
    /// <summary>
    /// Performs operations on Google Documents.
    /// </summary>
    public class DocsCore : Core
    {
        /// <summary>
        /// This method sets the outputs for the ID name of the document.
        /// Returns the resource ID of the document you wish to download.
        /// </summary>
        protected internal string GetResourceId(RSBContext ctx, string name, bool folders)
        {
            // When an id input is present it wins, name and folders are ignored, and no request is
            // made.
            string resourceid = null;
            if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("id")))
            {
                string id = ctx.GetInput("id");
                // Keeps the lower-cased text after the last slash, e.g. .../full/Folder%3AAbc
                // gives folder%3Aabc.
                resourceid = ApiHelper.ToLower(id.Substring(id.LastIndexOf("/") + 1));
            }
            else
            {
                // The title search creates its own Client and authorizes again, replacing the
                // Client the caller set.
                Client = new GoogleClient(ctx);
                string SID = Authorize(ctx, SERVICE);
                // Both URL forms already contain a query, so title-exact is appended with an
                // ampersand. The folders flag switches to the folder category feed with folders
                // shown.
                string url = SERVICE_URL + "?title=" + ApiHelper.UrlEncode(name);
                if (folders)
                {
                    url = SERVICE_URL + "/-/folder?showfolders=true&title=" + ApiHelper.UrlEncode(name);
                }
                url += "&title-exact=true";
                try
                {
                    HttpRequest(REQUEST_GET, "", SID, url, "3.0");
                }
                catch (RSBException e)
                {
                    // On failure, the response body becomes the exception message when the server
                    // sent one.
                    string xml = Client.getResponse();
                    if (!ApiHelper.IsNullOrEmpty(xml))
                    {
                        throw new OperationException(Client.getResponse());
                    }
                    throw new OperationException(e);
                }

                RssXmlNavigator xp = new RssXmlNavigator(ctx, Client.getResponse());
                string PATH1 = "/feed/entry";
                int length1 = xp.CountPaths(PATH1);
                for (int index1 = 1; index1 <= length1; index1++)
                {
                    // Titles are compared again ignoring case, and the gd:resourceId of the first
                    // matching entry is returned as stored, without lower-casing.
                    if (xp.GetValue(PATH1 + "[" + index1 + "]/title", null).ToLower().Equals(name.ToLower()))
                    {
                        resourceid = xp.GetValue(PATH1 + "[" + index1 + "]/gd:resourceId", null);
                        return resourceid;
                    }
                }
                // Finding no matching entry, including on an empty feed, is an error rather than a
                // null result.
                throw new OperationException(name + " not found.");
            }

            return resourceid;
        }

        /// <summary>
        /// Description: This method is used to build a xml format string with specified terms.
        /// </summary>
        protected internal string BuildEntry(string term, string what)
        {
            // The term goes into the category attribute as given, while the title is XML-encoded,
            // so only the title may safely hold characters such as < or an apostrophe.
            InfoBuilder u = new InfoBuilder();
            u.AddLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            u.AddLine("<entry xmlns='" + XMLNS + "' xmlns:docs='" + XMLNSDOCS + "' >");
            u.AddLine("<category scheme='" + SCHEME + "' term='" + term + "'></category>");
            u.AddLine("<title>" + ApiHelper.XmlEncode(what) + "</title>");
            u.AddLine("</entry>");
            string ret = u.toString();
            return ret;
        }

        /// <summary>
        /// Description: This method is used to build a xml format string with specified terms. 
        /// Can only be used to rename the title of a document.
        /// </summary>
        protected internal string BuildRenameEntry(string etag, string title)
        {
            InfoBuilder u = new InfoBuilder();
            u.AddLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            // The etag is written into the gd:etag attribute as given. The body carries no
            // category, only the new title.
            u.AddLine("<entry xmlns='" + XMLNS + "' xmlns:docs='" + XMLNSDOCS + "' xmlns:gd='" + XMLNSGD + "' gd:etag='" + etag + "'>");
            u.AddLine("<title>" + ApiHelper.XmlEncode(title) + "</title>");
            u.AddLine("</entry>");
            string ret = u.toString();
            return ret;
        }

        /// <summary>
        /// Description: This method is used to build a xml format string with specified terms.
        /// </summary>
        protected internal string BuildACLEntry(string role, string scope, string type)
        {
            InfoBuilder u = new InfoBuilder();
            u.AddLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            u.AddLine("<entry xmlns='" + XMLNS + "' xmlns:gAcl='" + XMLNSACL + "' >");
            u.AddLine("<category scheme='" + SCHEME + "' term='" + ACLTERM + "'></category>");
            // The role is inserted as given; the callers lower-case it first.
            u.AddLine("<gAcl:role value='" + role + "'/>");
            // For type default the scope element has no value attribute, so the scope argument is
            // ignored; any other type writes the XML-encoded scope. The comparison is
            // case-sensitive, which is why the callers lower-case type.
            if (!type.Equals("default"))
                u.AddLine("<gAcl:scope type='" + type + "' value='" + ApiHelper.XmlEncode(scope) + "'/>");
            else
                u.AddLine("<gAcl:scope type='default'/>");
            u.AddLine("</entry>");
            string ret = u.toString();
            return ret;
        }

        #region "Output Common"
        /// <summary>
        /// Output descriptor fragments shared by the Info methods of the Docs operations.
        /// </summary>
        public static string OUT_ID = "<output name=id desc='The identifier of the entry.'/>";
        public static string OUT_TITLE = "<output name=title desc='The title of the entry.'/>";
        #endregion

        #region "Google Docs XML namespace"
        /// <summary>
        /// Service name passed to Authorize by the Docs operations. SERVICE_URL is the feed root
        /// that paths such as /id/acl or /id/contents are appended to.
        /// </summary>
        public static string SERVICE = "writely";
        public static string SERVICE_URL = "https://docs.google.com/feeds/default/private/full";
        /// <summary>
        /// Namespace URIs and category terms written into the XML bodies built above.
        /// </summary>
        public static string XMLNS = "http://www.w3.org/2005/Atom";
        public static string XMLNSDOCS = "http://schemas.google.com/docs/2007";
        public static string XMLNSGD = "http://schemas.google.com/g/2005";
        public static string SCHEME = "http://schemas.google.com/g/2005#kind";
        public static string XMLNSACL = "http://schemas.google.com/acl/2007";
        public static string ACLTERM = "http://schemas.google.com/acl/2007#accessRule";
        #endregion
    }
}
