using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;
using Elderix.DralelioConfig.Areas.HelpPage;

namespace Elderix.RenvoVik.Areas.HelpPage
{
    /// <summary>
    /// Use this class to customize the Help Page.
    /// For example, you can set a custom <see cref="System.Web.Http.Description.IDocumentationProvider"/> to supply the documentation
    /// or you can provide the samples for the requests/responses.
    /// </summary>
    public static class HelpPageConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // This needs a live HTTP context, so Register must run during a request or application
            // start inside ASP.NET. The XML file must be deployed to the bin folder.
            config.SetDocumentationProvider(new XmlDocumentationProvider(HttpContext.Current.Server.MapPath("~/bin/Elderix.RenvoVik.XML")));

            // Gives BSON responses a text sample on the help pages in place of generated sample
            // content.
            config.SetSampleForMediaType(new TextSample("Binary JSON content. See http://bsonspec.org for details."), new MediaTypeHeaderValue("application/bson"));
        }
    }
}
