/*
 * Serves reason codes from the observable entity cache through two endpoints: one returns a list
 * and one returns a single item. Both actions look up the calling employee and drop or refuse
 * items that fail CheckDeviceAccess. Both attach a self link through AddLinks, which resolves the
 * GetReasonCodeById route, so each list entry points at the single-item endpoint. The single-item
 * lookup accepts either a GUID or a name and reports a miss as DeviceNotFoundException, which the
 * action turns into 404.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using System;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.OData;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;

namespace Elderix.RenvoVik.Controllers
{
   

    [Authorize]
    [RoutePrefix("api/v1/reasoncodes")]
    [OpenApiTag("ReasonCode", Description = "Provides access to reason codes")]

    public class ReasonCodeController : BaseConfigApiController
    {
	    public ReasonCodeController(IConfiguration configuration, ISecurity security, IObservableEntityCache entityCache) : base(configuration, security, entityCache)
	    {
	    }

	    [Route("", Name="GetReasonCode")]
	    [ResponseType(typeof(ResourceCollection<ReasonCodeModel>))]
	    public IHttpActionResult GetReasonCode()
	    {
		    try
		    {
			    var caller = GetCallingEmployee();
			    var json = ODataMyCollection<ReasonCodeModel>(odata =>
			    {
				    var search = odata.SearchQuery();

				    // The search text is Name and Reporting joined by a space and matched ignoring
				    // case; e.g. Name "Lunch" and Reporting "Break" give "Lunch Break", so a
				    // search clause "h b" matches across the join. With no search query, every
				    // accessible item passes.
				    var result = EntityCache.GetBusyReasonCodes()
					    .Where(item => CheckDeviceAccess(caller, item) && (search == null || $"{item.Name} {item.Reporting}".Contains(search.SearchClause, StringComparison.InvariantCultureIgnoreCase)))
					    .Select(item =>
					    {
						    var model = item;
						    AddLinks(Request, model);
						    return model;
					    });

				    return result;
			    });

			    return Ok(json);

		    }
		    catch (ODataException ex)
		    {
			    // Malformed OData query options surface here and are answered with 400 and the
			    // exception message; any other exception falls through to 500 below.
			    Logger.Log(this, ex);
			    return BadRequest(ex.Message);
		    }
		    catch (Exception ex)
		    {
			    Logger.Log(this, ex);
			    return InternalServerError(ex);
		    }
	    } // GetReasonCode()

	    [Route("{id}", Name="GetReasonCodeById")]
	    [ResponseType(typeof(ReasonCodeModel))]
	    public IHttpActionResult GetReasonCodeById(string id)
	    {
		    var caller = GetCallingEmployee();
		    try
		    {
			    var model = GetReasonCodeForRequest(id);
			    if (!CheckDeviceAccess(caller, model))
			    {
				    // A reason code that exists but fails the caller's access check yields 403
				    // rather than 404.
				    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
			    }

			    AddLinks(Request, model);

			    return Ok(model);
		    }
		    catch (UnauthorizedAccessException ex)
		    {
			    Logger.Log(this, ex);
			    return Unauthorized();
		    }
		    catch (DeviceNotFoundException ex)
		    {
			    Logger.Log(this, ex);
			    return NotFound();
		    }
		    catch (Exception ex)
		    {
			    Logger.Log(this, ex);
			    return InternalServerError(ex);
		    }
	    }

	    public static void AddLinks(HttpRequestMessage request, ReasonCodeModel model)
	    {
		    var self = UrlRouteManager.GetUrl(request, "GetReasonCodeById", new { id = model.Id.ToString() });
		    model.AddLink("self", self);
	    } // AddLinks(HttpRequestMessage request, ReasonCodeModel model)


	    private ReasonCodeModel GetReasonCodeForRequest(string id)
	    {
		    ReasonCodeModel model;
		    // An id that parses as a GUID is looked up by id only; any other string, e.g. "lunch",
		    // is compared against Name ignoring case.
		    if (System.Guid.TryParse(id, out var guid))
		    {
			    model = EntityCache.GetBusyReasonCodeById(guid);
		    }
		    else
		    {
			    model = EntityCache.GetBusyReasonCode(reason => String.Equals(reason.Name, id, StringComparison.InvariantCultureIgnoreCase));
		    }

		    if (model == null)
		    {
			    // Thrown for a miss on either lookup path, so GetReasonCodeById can map it to 404.
			    throw new DeviceNotFoundException(id);
		    }

		    return model;
	    }


    }
}
