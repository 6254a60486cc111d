/*
 * Serves an authorized GET endpoint that loads every alarm device, converts each to
 * AlarmDeviceModel, and returns the list wrapped in a ResourceCollection built by the inherited
 * ODataMyCollection helper. Failures are logged and mapped to 400 or 500 responses.
 */
namespace Elderix.DralelioConfig.Controllers
{
    using System;
    using System.Linq;
    using System.Web.Http;
    using System.Web.Http.Description;
    using jaltaRen.Framework.Common.Logging;
    using NSwag.Annotations;
    using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
    using Elderix.DralelioConfig.Services;
    using Elderix.DralelioConfig.Models;
    using jaltaRen.Configuration.BusinessObjects.UserAlarm;
    using Microsoft.OData;

    [Authorize]
    [RoutePrefix("api/v1/alarmDevices")]
    [OpenApiTag("AlarmDevice", Description = "List of all devices that can be monitored in user alarms")]
    public class AlarmDeviceController : BaseConfigApiController
    {
        public AlarmDeviceController(IConfiguration configuration, ISecurity security)
            : base(configuration, security)
        {
        }

        [Route("", Name = "GetAlarmDevices")]
        [ResponseType(typeof(ResourceCollection<AlarmDeviceModel>))]
        public IHttpActionResult GetAlarmDevices()
        {
            try
            {
                // OfType<AlarmDevice> passes only entries of that type to ToModel, and the list is
                // materialized before mapping.
                ResourceCollection result = ODataMyCollection<AlarmDeviceModel>((query) =>
                    (new AlarmDeviceCollection().Load()).OfType<AlarmDevice>().ToList().Select(item =>
                    {
                        return item.ToModel();
                    })
                    .ToList()
                );

                return Ok(result);
            }
            catch (ODataException ex)
            {
                // An ODataException counts as a client error, so it is logged and its message is
                // returned as a 400 response.
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                // Any other exception is logged and returned as a 500 response.
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }
    }
}
