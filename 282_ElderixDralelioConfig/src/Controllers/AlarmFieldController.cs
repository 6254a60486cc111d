/*
 * Serves an authorized GET endpoint that lists the alarm fields for one device type, optionally
 * limited to fields flagged for interaction per alarm. The deviceTypeId route segment is parsed to
 * an int. Each loaded AlarmField is then tested by filterClause, and the matches are mapped to
 * AlarmFieldModel and wrapped in a ResourceCollection. A bad id or an ODataException gives 400,
 * and other exceptions give 500.
 */
namespace Elderix.DralelioConfig.Controllers
{
    using System;
    using System.Linq;
    using System.Web.Http;
    using System.Web.Http.Description;
    using NSwag.Annotations;
    using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
    using jaltaRen.Framework.Common.Logging;
    using Microsoft.OData;
    using Elderix.DralelioConfig.Models;
    using Elderix.DralelioConfig.Services;
    using jaltaRen.Configuration.BusinessObjects.UserAlarm;

    [Authorize]
    [RoutePrefix("api/v1/alarmFields")]
    [OpenApiTag("AlarmField", Description = "List of all fields that can be used in alarm expressions based on the device type")]
    public class AlarmFieldController : BaseConfigApiController
    {
        public AlarmFieldController(IConfiguration configuration, ISecurity security) : base(configuration, security) { }

        [Route("{deviceTypeId}/{onlyShowInteractionStats}", Name = "GetAlarmFields")]
        [ResponseType(typeof(ResourceCollection<AlarmFieldModel>))]
        public IHttpActionResult GetAlarmFields(string deviceTypeId, bool onlyShowInteractionStats = false)
        {
            try
            {
                var deviceType = 0;
                // A non-integer id such as "abc" is thrown as an ODataException, so the catch
                // below returns 400 with "Invalid deviceTypeId".
                if (!int.TryParse(deviceTypeId, out deviceType))
                {
                    throw new ODataException("Invalid deviceTypeId");
                }

                // Only AlarmField instances that pass filterClause reach ToModel.
                ResourceCollection result = ODataMyCollection<AlarmFieldModel>((query) =>
                    (new AlarmFieldCollection().Load()).OfType<AlarmField>().Where(item => filterClause(item, deviceType, onlyShowInteractionStats)).ToList().Select(item =>
                    {
                        return item.ToModel();
                    })
                    .ToList()
                );

                return Ok(result);
            }
            catch (ODataException ex)
            {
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

        /// <summary>
        /// A field always has to match the requested device type, and the interaction flag can only
        /// narrow the result further.
        /// </summary>
        private bool filterClause(AlarmField item, int deviceType, bool onlyShowInteractionStats)
        {
            bool matchesDeviceType = item.FKDeviceType == deviceType;
            if (onlyShowInteractionStats)
            {
                // This is reached only when the flag is true, so AppliesToInteractionPerAlarm must
                // also be true. For example, with deviceType 3 and the flag set, a field with
                // FKDeviceType 3 and false is dropped.
                return matchesDeviceType && item.AppliesToInteractionPerAlarm == onlyShowInteractionStats;
            }
            // With the flag false, interaction status is ignored.
            return matchesDeviceType;
        }
    }
}
