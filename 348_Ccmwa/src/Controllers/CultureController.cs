/*
 * Turns a Razor partial view into minified JavaScript. JScriptUpdate adds .js to the requested
 * name, renders that view to a string with no model, strips the script tags, and minifies the text
 * with SquishIt's JsMin minifier.
 */
using SquishIt.Framework.JavaScript;
using SquishIt.Framework.Minifiers.JavaScript;
using System;
using System.IO;
using System.Web;
using System.Web.Mvc;

namespace Ccmwa.Controllers
{
    public class CultureController : Controller
    {
        public JavaScriptResult JScriptUpdate(string js, string ver )
        {
            Response.ContentType = "text/javascript";

            // For js = "strings", the partial view looked up is "strings.js".
            js += ".js";
            var result = RenderRazorViewToString( js, null );
            var jsResult = new JavaScriptResult();

            // Only these exact tag forms are removed; a script tag with other attributes or
            // spacing stays in the text.
            result = result.Replace( "<script type=\"text/javascript\">", string.Empty )
                           .Replace( "<script>", string.Empty )
                           .Replace( "</script>", string.Empty );

            var minArg = SquishIt.Framework.Minifiers.MinifierFactory.Get<JavaScriptBundle, JsMinMinifier>().Minify( result );

            jsResult.Script = minArg;

            return jsResult;
        }

        /// <summary>
        /// If the view is not found, a not-found HttpException is thrown.
        /// </summary>
        private string RenderRazorViewToString( string viewName, object model )
        {
            ViewData.Model = model;
            using( var sw = new StringWriter() )
            {
                // FindPartialView searches the registered engines as a partial, so no layout wraps
                // the output.
                var viewResult = ViewEngines.Engines.FindPartialView( ControllerContext, viewName );
                if( viewResult.View == null )
                    throw new HttpException( 404, "Not found" );
                var viewContext = new ViewContext( ControllerContext, viewResult.View,
                                             ViewData, TempData, sw );
                viewResult.View.Render( viewContext, sw );
                // The view is handed back to its engine after rendering, and the text is then
                // taken from the writer's buffer.
                viewResult.ViewEngine.ReleaseView( ControllerContext, viewResult.View );
                return sw.GetStringBuilder().ToString();
            }
        }
    }
}
