/*
 * An action filter attribute, allowed once per class or method and inherited by subclasses, that
 * holds an AllowedODataQueryOptions setting defaulting to Supported; it adds no filter logic of
 * its own.
 */
namespace Elderix.DralelioConfig.Infrastructure
{
    using System;
    using System.Web.Http;
    using System.Web.Http.Filters;

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class EnableQueryExAttribute : ActionFilterAttribute
    {
        public EnableQueryExAttribute()
        {
            AllowedODataQueryOptions = AllowedODataQueryOptions.Supported;
        }
        public AllowedODataQueryOptions AllowedODataQueryOptions { get; set; }
    }
}
