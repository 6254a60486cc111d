/*
 * Attribute for controllers or actions that records which OData query options are allowed,
 * defaulting to Supported. It overrides no filter hooks itself, so the setting takes effect only
 * where other code reads it.
 */
using AllowedODataQueryOptions = Elderix.DralelioConfig.Infrastructure.AllowedODataQueryOptions;
using System;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace Elderix.RenvoVik.Infrastructure
{
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
  public class EnableQueryExAttribute : ActionFilterAttribute
  {
    public EnableQueryExAttribute()
    {
      AllowedODataQueryOptions = AllowedODataQueryOptions.Supported;
    }

    public AllowedODataQueryOptions AllowedODataQueryOptions { get; set; }
  }
}
