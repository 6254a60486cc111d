/*
 * Returns the names of two enums, supervisor license types and telephony endpoint types, as
 * collections from authorized endpoints under api/v1/general. Both actions build a
 * ResourceCollection from Enum.GetNames and return it with 200, or log any exception and return it
 * as a 500.
 */
using System;
using System.Web.Http;
using System.Web.Http.Description;
using Elderix.DralelioConfig.Models;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.DralelioConfig.Controllers
{
    [Authorize]
    [RoutePrefix("api/v1/general")]
    [OpenApiTag("General", Description = "Provides access a list of different enums.")]
    public class GeneralController : ApiController {
        public GeneralController() { }

        /// <summary>
        /// Gets a list of available supervisor license types.
        /// </summary>
        /// <returns>Collection</returns>
        [Route("supervisorLicenseTypes", Name="GetSupervisorLicenseTypes")]
        [ResponseType(typeof(ResourceCollection<String>))]
        public IHttpActionResult GetSupervisorLicenseTypes() {
            try
            {
                var collection = new ResourceCollection();
                // Enum.GetNames yields the member names, not their numeric values, ordered by the
                // underlying value.
                collection.AddItems(Enum.GetNames(typeof(EmployeeSupervisorLicenseType)));
                return Ok(collection);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                // The caught exception is logged and then passed into the 500 response itself.
                return InternalServerError(e);
            }
        }


        /// <summary>
        /// Gets a list of available phone types.
        /// </summary>
        /// <returns>Collection</returns>
        [Route("phoneTypes", Name = "GetPhoneTypes")]
        [ResponseType(typeof(ResourceCollection<String>))]
        public IHttpActionResult GetPhoneTypes()
        {
            try
            {
                var collection = new ResourceCollection();
                // Same steps as GetSupervisorLicenseTypes, applied to TelephonyEndPointType.
                collection.AddItems(Enum.GetNames(typeof(TelephonyEndPointType)));
                return Ok(collection);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }
    }
}
