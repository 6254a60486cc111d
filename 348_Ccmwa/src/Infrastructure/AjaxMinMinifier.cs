/*
 * Plugs into SignalR's hub-script minifier hook but returns the script text unchanged.
 */
using Microsoft.AspNet.SignalR.Hubs;

namespace Ccmwa.Infrastructure
{
    public class AjaxMinMinifier : IJavaScriptMinifier
    {
        public string Minify(string source)
        {
            return source;
        }
    }
}
