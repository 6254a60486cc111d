using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;
using System.Net.Http;
using System.Security.Principal;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.OData;


namespace Elderix.RenvoVik.Controllers
{
    /// <summary>
    /// Provides the Employee or administrator with a Warning dialog that allows 'continue' or 'cancel' of an action.
    /// Each Warning is associated with a reason code that is reported in the Historical Statistics database
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/warningreasons")]
    [OpenApiTag("WarningReason", Description = "Provides access to warning reasons")]
    public class WarningReasonController : BaseConfigApiController
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref = "WarningReasonController" /> class.
        /// </summary>
        /// <param name = "configuration">The configuration service to use.</param>
        /// <param name = "entityCache">The entity cache service to use.</param>
        public WarningReasonController(IConfiguration configuration, ISecurity security, IObservableEntityCache entityCache)
            : base(configuration, security, entityCache)
        {
        }

        #endregion

        #region Action Methods

        /// <summary>
        /// Get Warning Reason in order to select a warning that happens on every invalid action
        /// </summary>
        /// <returns>HttpResult with a matching <see cref="WarningReasonModel"/>.</returns>
        [Route("", Name = "GetWarningReasons")]
        [ResponseType(typeof(ResourceCollection<WarningReasonModel>))]
        public IHttpActionResult GetWarningReasons()
        {
            try
            {
                // get the calling employee
                var employee = GetCallingEmployee();

                // The OData options are applied to the projected sequence, so a bad query option
                // raises ODataException and becomes a 400 below.
                var models = this.ODataMyCollection(
                    odata =>
                    {

                        var search = odata.SearchQuery();
                        // Items come straight from the cache and are not copied, so the links are
                        // added to the cached models; a search that is null lists every warning
                        // reason.
                        return EntityCache.GetWarningReasons()
                            .Where(item => search == null || item.Name.Contains(search.SearchClause, StringComparison.InvariantCultureIgnoreCase))
                            .Select(item =>
                            {
                                var model = item;
                                AddLinks(Request, model);
                                return model;
                            });
                    });

                return Ok(models);
            }
            catch (ODataException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Get a Warning Reason by Id in order to select a warning that happens on every invalid action
        /// </summary>
        /// <returns>HttpResult with a matching <see cref="WarningReasonModel"/>.</returns>
        [Route("{id}", Name = "GetWarningReasonById")]
        [ResponseType(typeof(WarningReasonModel))]
        public IHttpActionResult GetWarningReasonById(string id)
        {
            try
            {
                var model = GetWarningReasonForRequest(id);

                // Links are added after the lookup succeeds, so a 404 carries no self link.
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

        #endregion

        #region Others
        /// <summary>
        /// Add Links to a Warning Reason
        /// </summary>
        /// <param name="request">The request message</param>
        /// <param name="model">The Warning Reason model to add the links to</param>
        public static void AddLinks(HttpRequestMessage request, WarningReasonModel model)
        {
            // self
            var url = UrlRouteManager.GetUrl(request, "GetWarningReasonById", new { id = model.Id.ToString() });
            // The self link uses the id even when the request used a name, so clients always
            // follow the canonical GUID route.
            model.AddLink("self", url);
        }

        private WarningReasonModel GetWarningReasonForRequest(string id)
        {
            // An id that parses as a GUID is looked up by id only; anything else is treated as a
            // name, so a reason whose name is itself a GUID cannot be found by name.
            var doesParse = Guid.TryParse(id, out var guid);
            var result = doesParse ? EntityCache.GetWarningReasonById(guid) : EntityCache.GetWarningReasonByName(id);
            if (result == null)
            {
                // A missing reason is reported as DeviceNotFoundException so the action maps it to
                // 404 in the same way as devices.
                throw new DeviceNotFoundException(id);
            }

            return result;
        }
        #endregion
    }
}
