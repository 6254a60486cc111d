/*
 * Exposes application security roles from the observable entity cache as a collection and as
 * single items, and hides the controller from the API explorer. Each role is converted with
 * ToModel and given a self link to the GetSecurityRoleById route. The single-item action matches
 * the id through IsFuzzyIdentifierMatch. Depending on the request's OData $expand option, it can
 * embed the role's authorization data.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;

using Microsoft.OData;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;

using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;

using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;

namespace Elderix.RenvoVik.Controllers
{
    [Authorize]
    [RoutePrefix("api/v1/securityroles")]
    [ApiExplorerSettings(IgnoreApi = true)]
    [OpenApiTag("SecurityRole", Description = "Experimental<br />Provides access to application level security roles in the system")]
    public class SecurityRoleController : BaseApiController
    {
        private readonly IObservableEntityCache mEntityCache;

        public SecurityRoleController(IObservableEntityCache entityCache)
        {
		   mEntityCache = entityCache;
        }

		[Route("", Name="GetSecurityRoles")]
        [ResponseType(typeof(ResourceCollection<SecurityRoleModel>))]
        public IHttpActionResult GetSecurityRoles()
        {
			try
			{
				var result = ODataMyCollection<SecurityRoleModel>(odata =>
                {
                    return mEntityCache.GetDevices<SecurityRole>().Select(item =>
                    {
												        var model = item.ToModel();
												        AddLinks(base.Request, model);
												        return model;
											        });
                });

                // Builds the href from the collection's self href plus "/{id}", e.g.
                // ".../api/v1/securityroles/{id}", and passes true as the flag. This depends on
                // ODataMyCollection having already set Links.self.
                result.AddLink("securityroletemplate", result.Links.self.href + "/{id}", true);

                return Ok(result);


			}
			catch (ODataException ex)
			{
				Logger.Log(this, ex);
				return BadRequest(ex.Message);
			}
			catch(Exception ex)
			{
				Logger.Log(this, ex);
				return InternalServerError(ex);
			}
		} // GetSecurityRoles()


		[Route("{id}", Name="GetSecurityRoleById")]
        [ResponseType(typeof(SecurityRoleModel))]
        public IHttpActionResult GetSecurityRoleById(string id)
        {
			try
			{
				// A null result means no role matched and is answered with 404. There is no
				// ODataException catch in this action, so every failure below becomes 500.
				var role = mEntityCache.GetDevice<SecurityRole>(item => item.IsFuzzyIdentifierMatch(id));
				if (role == null)
				{
					return NotFound();
				}

		        var model = role.ToModel();
		        AddLinks(Request, model);

		        // The query options are read from the request so Expand can inspect any $expand
		        // clause. A request without one leaves the model unchanged.
		        var options = GetODataQueryOptions<SecurityRoleModel>(Request);

		        Expand(options, model, role);

		        return Ok(model);
			}
			catch(Exception ex)
			{
				Logger.Log(this, ex);
				return InternalServerError(ex);
			}
		} // GetSecurityRoleById(string id)

		private static void Expand(Microsoft.AspNet.OData.Query.ODataQueryOptions options, Resource model, SecurityRole role)
        {
            if (options == null || options.SelectExpand == null)
            {
                return;
            }

	        // This is a substring test on the raw expand text, so "$expand=authdata" triggers
	        // embedding, as would any longer name containing "authdata". The test is ordinal, so
	        // case matters.
	        if (options.SelectExpand.RawExpand != null && options.SelectExpand.RawExpand.Contains("authdata"))
	        {
		        var authData = role.GetAuthorizationData();
		        model.AddEmbeddedResource("authdata", authData);
	        }

        } // Expand(ODataQueryOptions options, Resource model, SecurityRole role)

        private static void AddLinks(HttpRequestMessage request, SecurityRoleModel model)
        {
           var self = UrlRouteManager.GetUrl(request, "GetSecurityRoleById", new { id = model.Id.ToString() });
           model.AddLink("self", self);
        }


    }
}
