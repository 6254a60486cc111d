/*
 * Registers the site's script and style bundles: jQuery alone, Bootstrap together with Respond,
 * and a single stylesheet bundle. Each bundle is requested by its virtual path, and its files are
 * combined in the order they are included.
 */
using System.Web;
using System.Web.Optimization;

namespace Elderix.DralelioConfig
{
    public class BundleConfig
    {
        // For more information on bundling, visit http://go.microsoft.com/fwlink/?LinkId=301862
        public static void RegisterBundles(BundleCollection bundles)
        {
            // The {version} placeholder matches whichever jQuery file version is present, so
            // upgrading jQuery needs no change here.
            bundles.Add(new ScriptBundle("~/bundles/jquerybundle").Include(
                        "~/Scripts/jquery-{version}.js"));

            bundles.Add(new ScriptBundle("~/bundles/bootstrapbundle").Include(
                        "~/Scripts/bootstrap.js",
                        "~/Scripts/respond.js"));

            // Only font-awesome.css gets CssRewriteUrlTransform, which rewrites its relative URLs
            // so they still resolve from the bundle path.
            bundles.Add(new StyleBundle("~/Content/cssbundle").Include("~/Content/css/font-awesome.css", new CssRewriteUrlTransform())
                .Include("~/Content/fonts/museo-sans/css/museo.css")
                .Include("~/Content/css/bootstrap.dralelio.css")
                .Include("~/Content/css/all.dralelio.css")
                .Include("~/Content/css/site.css"));
        }
    }
}
