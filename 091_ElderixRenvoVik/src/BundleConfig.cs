/*
 * Registers the site's script and style bundles: jQuery, Bootstrap with respond.js, and one
 * combined stylesheet bundle.
 */
using System.Web;
using System.Web.Optimization;

namespace Elderix.RenvoVik
{
	public class BundleConfig
	{
		// For more information on Bundling, visit http://go.microsoft.com/fwlink/?LinkId=301862
		public static void RegisterBundles(BundleCollection bundles)
		{
			// The {version} token matches a versioned jQuery file name in Scripts.
			bundles.Add(new ScriptBundle("~/bundles/jquerybundle").Include(
				"~/Scripts/jquery-{version}.js"));

			bundles.Add(new ScriptBundle("~/bundles/bootstrapbundle").Include(
				"~/Scripts/bootstrap.js",
				"~/Scripts/respond.js"));

			// Only font-awesome.css gets CssRewriteUrlTransform, which rewrites its relative URLs
			// so they resolve from the bundle path.
			bundles.Add(
				new StyleBundle("~/Content/cssbundle")
					.Include("~/Content/css/font-awesome.css", new CssRewriteUrlTransform())
					.Include(
						"~/Content/fonts/museo-sans/css/museo.css",
						"~/Content/css/bootstrap.dralelio.css",
						"~/Content/css/all.dralelio.css",
						"~/Content/css/site.css")
			);
		}
	}
}
