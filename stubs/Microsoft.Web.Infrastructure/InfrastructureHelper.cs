// Stand-in for Microsoft.Web.Infrastructure: the helpers ASP.NET Web Pages (System.Web.WebPages, under
// System.Web.Mvc) calls while a site starts, handing on to System.Web and CodeDom.
using System;
using System.CodeDom.Compiler;
using System.Web;

namespace Microsoft.Web.Infrastructure
{
    public static class HttpContextHelper
    {
        public static void ExecuteInNullContext(Action action)
        {
            HttpContext saved = HttpContext.Current;
            HttpContext.Current = null;
            try
            {
                action();
            }
            finally
            {
                HttpContext.Current = saved;
            }
        }
    }

    public static class InfrastructureHelper
    {
        public static void UnloadAppDomain()
        {
            HttpRuntime.UnloadAppDomain();
        }

        public static bool IsCodeDomDefinedExtension(string extension)
        {
            return CodeDomProvider.IsDefinedExtension(extension);
        }
    }
}

namespace Microsoft.Web.Infrastructure.DynamicValidationHelper
{
    public static class ValidationUtility
    {
        /// <summary>
        /// System.Web here validates each request collection when it is first read: the deferred
        /// validation this turns on is already the one in force.
        /// </summary>
        public static void EnableDynamicValidation(HttpContext context)
        {
        }

        /// <summary>
        /// Null: this System.Web does not tell, and the callers then take their own default.
        /// </summary>
        public static bool? IsValidationEnabled(HttpContext context)
        {
            return null;
        }
    }
}
