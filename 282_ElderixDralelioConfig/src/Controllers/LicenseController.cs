/*
 * Exposes read-only license endpoints under api/v1/license for authorized callers. Each action
 * first runs the base controller's caller check, then reads the license information through
 * LicenseTracker.Get() and converts it to an API model with ToModel. The allocation endpoint
 * refreshes allocation data on that same license object before reading it. Failures are logged and
 * mapped to HTTP results: an ODataException becomes 400 with its message, and any other exception
 * becomes 500.
 */
using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;
using Microsoft.OData;
using Microsoft.OData.Edm;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Framework.Common.Logging;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Properties;
using Elderix.DralelioConfig.Services;
using System;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;
using ValidationException = Elderix.DralelioConfig.Models.ValidationException;

namespace Elderix.DralelioConfig.Controllers
{
    [OpenApiTag("License", Description = "Provides access to information relating to Licensing in the system")]
    [Authorize]
    [RoutePrefix("api/v1/license")]
    public class LicenseController : BaseConfigApiController
    {
        /// <summary>
        /// Create a new controller with access to persistence management
        /// </summary>
        public LicenseController(IConfiguration configuration, ISecurity security)
            : base(configuration, security)
        {
        }

        [Route("", Name = "GetLicense")]
        [ResponseType(typeof(LicenseModel))]
        public IHttpActionResult GetLicense()
        {
            try
            {
                // Check caller license
                GetCallingEmployee();

                // The whole license information object is converted and returned as 200; nothing
                // in the request narrows or filters it.
                var licenseModel = LicenseTracker.Get().GetLicenseInformation().ToModel();

                return Ok(licenseModel);
            }
            catch (ODataException e)
            {
                // The exception is logged before the response is built, so it is recorded even
                // though the caller only sees its message.
                Logger.Log(this, e);
                return BadRequest(e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        [Route("allocation", Name = "GetLicenseAllocation")]
        [ResponseType(typeof(LicenseModel))]
        public IHttpActionResult GetLicenseAllocation()
        {
            try
            {
                // Check caller license
                GetCallingEmployee();

                // RefreshAllocationInfo runs on the same instance that GetAllocation then reads,
                // so the refresh must stay ahead of the read.
                LicenseInformation license = LicenseTracker.Get().GetLicenseInformation();
                license.RefreshAllocationInfo();
                LicenseAllocation allocationModel = license.GetAllocation();

                return Ok(allocationModel.ToModel());
            }
            catch (ODataException e)
            {
                Logger.Log(this, e);
                return BadRequest(e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>Adds the HATEOAS links to the model based on the callers permissions</summary>
        /// <param name="request">The http request message to use when generating links</param>
        /// <param name="model">The class to add the links to</param>
        public static void AddLinks(HttpRequestMessage request, TimeOffModel model)
        {
            // The self link is built from the route named GetTimeOffById, filled with the model's
            // Id as a string, and resolved against the incoming request.
            var url = UrlRouteManager.GetUrl(request, "GetTimeOffById", new { id = model.Id.ToString() });
            model.AddLink("self", url);
        }

        /// <summary>Expands the links requested in the OData query using $expand</summary>
        /// <param name="options">The OData query options</param>
        /// <param name="model">The model to check for expand options in</param>
        private void ExpandLinks(ODataQueryOptions options, TimeOffModel model)
        {
            // With no options, or with no $select/$expand clause, nothing is checked; otherwise
            // ValidateExpandOptions runs on the options and the model is left unchanged.
            if (options?.SelectExpand == null) return;
            options.ValidateExpandOptions();
        }
    }
}
