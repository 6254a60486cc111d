/*
 * Register points the help page's documentation provider at the XML documentation file under the
 * bin folder, resolved through the current HTTP context, and adds a fixed text sample for
 * application/bson.
 */
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;

namespace Elderix.DralelioConfig.Areas.HelpPage
{
    public static class HelpPageConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.SetDocumentationProvider(new XmlDocumentationProvider(HttpContext.Current.Server.MapPath("~/bin/Elderix.DralelioConfig.XML")));
            config.SetSampleForMediaType(new TextSample("Binary JSON content. See http://bsonspec.org for details."), new MediaTypeHeaderValue("application/bson"));
        }
    } 

    
}
