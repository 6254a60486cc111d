using System.Globalization;
using System.Threading;
using System.Web.Mvc;
using System.Web.UI;
using SquishIt.Framework;
using SquishIt.Framework.JavaScript;
using SquishIt.Framework.Minifiers;
using SquishIt.Framework.Minifiers.JavaScript;

namespace jaltaRen.MCCWA.Controllers
{
    /// <summary>
    /// Serves culture-specific JavaScript rendered from views.
    /// </summary>
    public class CultureController : Controller
    {
        /// <summary>
        /// Uses SquishIt Pipeline to Minify and Bundle JavaScript files for use within the application.
        /// </summary>
        /// <returns>Minified JS rendered for the requested culture.</returns>
        public JavaScriptResult JScriptUpdate(string js, string ver, string culture)
        {
            // An invalid culture name throws here, before any rendering; the thread keeps this
            // culture for the rest of the request.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture); // Prevents en-US in tr-TR Numbers
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);

            Response.ContentType = "text/javascript";
            // The view renders under the culture just set, so numbers and dates in the script
            // follow it.
            string html = RenderRazorViewToString(js, null);
            var res = new JavaScriptResult();

            // Getting rid of those specific script tags that the code generated and/or would break when rendering as controller
            html = html.Replace("<script type=\"text/javascript\">", string.Empty).Replace("<script>", string.Empty).Replace("</script>", string.Empty);

            // Using JavaScript minifier we minify the JS file on the server
            string minJs = MinifierFactory.Get<JavaScriptBundle, JsMinMinifier>().Minify(html);
            // The result carries only the minified script, and the ver argument does not affect
            // it.
            res.Script = minJs;

            return res;
        }

        /// <summary>
        /// Helper method to make a call to ther Razor Engine to actually render the actual file.
        /// </summary>
        /// <param name="viewName"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        private string RenderRazorViewToString(string viewName, object model)
        {
            ViewData.Model = model;
            using (var sw = new System.IO.StringWriter())
            {
                // If no partial view matches, View is null and Render throws.
                ViewEngineResult viewResult = System.Web.Mvc.ViewEngines.Engines.FindPartialView(ControllerContext, viewName);
                var viewContext = new ViewContext(ControllerContext, viewResult.View, ViewData, TempData, sw);
                viewResult.View.Render(viewContext, sw);
                // Releases the view after rendering, so the writer already holds the complete
                // output.
                viewResult.ViewEngine.ReleaseView(ControllerContext, viewResult.View);
                return sw.GetStringBuilder().ToString();
            }
        }
    }
}
