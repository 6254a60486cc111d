/*
 * Base Web API controller that adds hypermedia links to response models and builds OData query
 * options. Both AddLinks overloads build URLs with the request's URL helper and append them to
 * modelBase.Links. The longer overload filters toolbar links by the injected AppContext's
 * features, so injection must happen before it runs. GetODataQueryOptions picks an entity type
 * using a name taken from the request text, and the two properties reach the Ninject service
 * locator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Routing;
using Microsoft.AspNet.OData.Query;
using Elderix.DralelioConfig.Security.Extensions;
using Elderix.MccConfiguration.Common.Configuration;
using Ninject;
using jaltaRen.Configuration.BusinessObjects;

namespace Elderix.DralelioConfig.Controllers
{
	public class BaseApiController : ApiController
	{
		[Inject] private IAppContext AppContext { get; set; }

		protected void AddLinks(HttpRequestMessage httpRequestMessage, Models.ModelBase modelBase)
		{
			var urlHelper = httpRequestMessage.GetUrlHelper();
			modelBase.Links.Add(new Link("employees", urlHelper.Link("Default", new { controller = "employees" })));
		}

		protected void AddLinks(HttpRequestMessage httpRequestMessage, Models.ModelBase modelBase, IEnumerable<LinkData> toolbarLink, LinkData viewLink)
		{
			var urlHelper = httpRequestMessage.GetUrlHelper();

			if (toolbarLink != null)
			{
				foreach (var value in toolbarLink)
				{
					// A toolbar link is added only when the user's features grant access to it.
					if (value.HasUserAccessContext(AppContext.Features))
					{
						// Links with the empty route name keep their raw Href. Otherwise the named
						// route builds the URL, and the lowercased Href serves as the controller
						// when no route values are given.
						if (value.RouteName == LinkModel.EmptyRouteName)
						{
							modelBase.Links.Add(new Link(value.Name, new LinkModel(value.Href, value.HasUserAccessContext(AppContext.Features))));
						}
						else if (value.RouteValues == null)
						{
							modelBase.Links.Add(new Link(value.Name, urlHelper.Link(value.RouteName, new { controller = value.Href.ToLowerInvariant() })));
						}
						else
						{
							modelBase.Links.Add(new Link(value.Name, urlHelper.Link(value.RouteName, value.RouteValues)));
						}

					}
				}
			}

			if (viewLink != null)
			{
				modelBase.Links.Add(new Link(viewLink.Name, urlHelper.Link(viewLink.RouteName, viewLink.RouteValues)));
			}
		}

		public static ODataQueryOptions GetODataQueryOptions<T>(HttpRequestMessage request)
		{
			// Example: request text containing "Controllers.EmployeesController" yields
			// "EmployeesModel".
			var controllerName = request.ToString().Split(new[] { "Controllers." }, StringSplitOptions.None).Last().Split(new[] { "Controller" }, StringSplitOptions.None).First() + "Model";
			// First() throws when no entity type's full name contains that name.
			var queryOptions = new ODataQueryOptions(new ODataQueryContext(Ninject.WebApiRoutingManager.ODataModelBuilder.EntityTypes().Where(t => t.FullName.Contains(controllerName)).First(), typeof(T)), request);
			return queryOptions;
		}

		Microsoft.Practices.ServiceLocation.IServiceLocator serviceLocator;
		protected Microsoft.Practices.ServiceLocation.IServiceLocator ServiceLocator
		{
			get
			{
				// The locator is looked up once and reused for the life of this controller
				// instance.
				if (serviceLocator == null)
					serviceLocator = Elderix.DralelioConfig.Ninject.ServiceLocator.Current;
				return serviceLocator;
			}
		}

		protected IDataStore ConfigDataStore
        {
			get
            {
				// This value is not cached, so each read asks the locator again.
				return Elderix.DralelioConfig.Ninject.ServiceLocator.Current.GetInstance<IDataStore>();
            }
        }
	}

}
