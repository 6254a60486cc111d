/*
 * Serves HTTP endpoints over the callback request table. Clients can list requests, fetch one,
 * take the next request to offer, update or create a request, reset in-progress requests and audit
 * them, and check a caller's preferred time. All reads and writes go through the injected data
 * context, and one static lock guards each read-then-save sequence. After a change is saved,
 * ExtendCallbackRequestModel fills in destination details, and the request is pushed to a SignalR
 * group chosen by GetSignalrGroupName. When the enterprise uses site-based security, queries and
 * groups are scoped to a site, and a destination given as a number needs a site ID. Post also
 * rewrites the caller number, fills location and time zone, rate-limits web callbacks by IP, and
 * can render a text message to a wave file in the background.
 */
using IZenvafenDataContext = Elderix.DralelioConfig.Models.EntityFramework.IZenvafenDataContext;
using EntityState = System.Data.Entity.EntityState;
using Helper = jaltaRen.Framework.Common.Utils.Helper;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Net;
using System.Speech.AudioFormat;
using System.Speech.Synthesis;
using System.Threading.Tasks;
using System.Web;
using System.Web.Caching;
using System.Web.Http;
using System.Web.Http.Description;
using Elderix.RenvoVik.Hubs;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Models.EntityFramework;
using Elderix.RenvoVik.Properties;
using Elderix.RenvoVik.Services;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Prompt;
using jaltaRen.BAL.Settings;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Timezone;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Framework.IO;
using jaltaRen.Lookup;
using jaltaRen.Monitoring.Client.Alarms;

namespace Elderix.RenvoVik.Controllers
{
    /// <summary>
    /// Outbound Callback Management
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/callbacks")]
    // Exclude this controller from swagger docs
    [ApiExplorerSettings(IgnoreApi = true)]
    public class CallbackController : HubController<CallbackHub>
    {
        /// <summary>
        /// Written to CreatedBy and ModifiedBy on every request that Post creates and Put updates.
        /// </summary>
        private const string mWhoAmI = "DraleLio Web SDK";
        /// <summary>
        /// Permission key passed to CheckAccess. GetViewable and GetPermission both need it before
        /// they return anything.
        /// </summary>
        private const string mMonitorCallbacks = "monitor/callbacks";
        /// <summary>
        /// Cast to DbContext when entity state must be set, and to ZENVAFENDataEntities in Put.
        /// Disposed in Dispose.
        /// </summary>
        private readonly IZenvafenDataContext mDb;
        private readonly IConfiguration mConfiguration;
        private readonly IObservableEntityCache mEntityCache;
        private readonly ICallbackRequestService mCallBackRequestService;
        /// <summary>
        /// Read once per controller from the Enterprise device's UseSiteBasedSecurity flag. When
        /// true, queries filter on FKSite, a numeric destination needs a site, and SignalR groups
        /// are per site.
        /// </summary>
        private readonly bool mIsTenantMode;
        /// <summary>
        /// Thrown by Post and GetCallbackDestination in site-based mode when no site can be found
        /// for the request.
        /// </summary>
        const string mMultiTenantErrorMessage = "Please provide the 'Destination' property in the form of a Guid. Or, if a dialable/reporting number is provided for the 'Destination' property, a site Guid must be provided in the 'FKSite' field";

        /// <summary>
        /// Static, so every controller instance in this process shares it. GetNext, Put, Post, the
        /// reset and the counts run their database work under it, so two calls cannot both pick and
        /// save the same row.
        /// </summary>
        private static readonly object mLock = new object();

        /// <summary>
        /// When set through SetMockCountry, GetCountryByName and GetCountryByCountryCodeFoundInAni
        /// both return this country instead of asking the entity cache.
        /// </summary>
        private Country mMockCountry;
        /// <summary>
        /// When not null, this replaces the configured list of leading ANI digits that
        /// PrependCallerPhoneNumberWithCountryCodeIfNecessary strips.
        /// </summary>
        private string mMockCommaSeparatedListOfLeadingANIDigitsToAbsorbDuringCallbacks;

        /// <summary>
        /// Constructor
        /// </summary>
        public CallbackController(IZenvafenDataContext db, IConfiguration configuration, ISecurity security, IObservableEntityCache entityCache,
            ICallbackRequestService callBackRequestService) : base(configuration, security, entityCache)
        {
            mDb = db;
            mConfiguration = configuration;
            mEntityCache = entityCache;
            mCallBackRequestService = callBackRequestService;

            try
            {			
                // Any failure reading the Enterprise device is logged and rethrown, so the
                // controller is never built with the mode flag unknown.
                mIsTenantMode = mEntityCache.GetDevice<Enterprise>().UseSiteBasedSecurity;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        #region Get Callback Requests

        /// <summary>
		/// Gets all callback requests for a site
		/// </summary>
		/// <param name="siteId">The site ID</param>
		/// <returns>A list of callback requests</returns>
		[Route("site/{siteId}")]
        [HttpGet]
        public IEnumerable<tblAction_VWM_CallbackRequest> GetAll(Guid siteId)
        {
            // In site-based mode only the given site's requests are returned. Otherwise siteId is
            // ignored and every row comes back, whatever its status.
            return GetAllCallbacks(siteId);
        }

        /// <summary>
        /// Gets all hosted Predictive IQ callback requests for a site (hosted only)
        /// </summary>
        /// <param name="siteId">The site ID</param>
        /// <returns>A list of callback requests</returns>
		[Route("hpiq/site/{siteId}")]
        [HttpGet]
        public IEnumerable<tblAction_VWM_CallbackRequest> GetAllHPiQ(Guid siteId)
        {
            // Returns only requests of the Early type. These are the ones GetNext and the total
            // count leave out.
            return GetAllHPiQCallbacks(siteId);
        }

        /// <summary>
		/// Gets the number of callback requests for a site
		/// </summary>
		/// <param name="siteId">The site ID</param>
		/// <returns>The number of callback requests</returns>
		[Route("GetTotalCallBackRequests/{siteId}")]
        [HttpGet]
        public int GetTotalCallBackRequests(Guid siteId)
        {
            // The count uses the same availability and status filter as GetNext, so it matches the
            // number of requests GetNext could still hand out.
            return TotalCallBackRequestCount(siteId);
        }        
        #endregion

        #region Get Callback Request

        // extends callback request model to include extra properties based on destination number
        private tblAction_VWM_CallbackRequest ExtendCallbackRequestModel(tblAction_VWM_CallbackRequest c)
        {
            // A null FKSite becomes Guid.Empty. So in site-based mode a destination that is not a
            // Guid makes GetCallbackDestination throw. The branches test QueueBase, Agent,
            // QueueGroup and Extension in that order. If the destination is null or of any other
            // type, the four fields keep their previous values. The same instance is changed and
            // returned.
            var dest = GetCallbackDestination(c.DestinationNumber, c.FKSite ?? Guid.Empty);

            if (dest is QueueBase)
            {
                c.DestinationType = eCallbackDestinationType.Queue;
                c.DestinationName = (dest as QueueBase).Name;
                c.DestinationReporting = (dest as QueueBase).Reporting;
                c.MediaServerRefId = (dest as QueueBase).MediaServerRefId;
            }
            else if (dest is Agent)
            {
                c.DestinationType = eCallbackDestinationType.Agent;
                c.DestinationName = (dest as Agent).Name;
                c.DestinationReporting = (dest as Agent).Reporting;
                c.MediaServerRefId = (dest as Agent).MediaServerRefId;
            }
            else if (dest is QueueGroup)
            {
                c.DestinationType = eCallbackDestinationType.QueueGroup;
                c.DestinationName = dest.Name;
                c.DestinationReporting = dest.Reporting;
                // A queue group has no single media server, so its media server reference is
                // cleared.
                c.MediaServerRefId = Guid.Empty;
            }
            else if (dest is Extension)
            {
                c.DestinationType = eCallbackDestinationType.Extension;
                c.DestinationName = dest.Name;
                c.DestinationReporting = dest.Reporting;
                c.MediaServerRefId = (dest as Extension).MediaServerRefId;
            }

            return c;
        }

        /// <summary>
        /// Gets the callback request specified by primary key
        /// </summary>
        /// <param name="id">The callback request Pkey</param>
        /// <returns>A callback request</returns>
		[Route("{id}")]
        [HttpGet]
        [ResponseType(typeof(tblAction_VWM_CallbackRequest))]
        public IHttpActionResult Get(Guid id)
        {
            // GetCallbackRequest returns null when no row has this key, and the endpoint turns
            // that into 404.
            var cbr = GetCallbackRequest(id);

            if (cbr == null)
            {
                return NotFound();
            }

            return Ok(cbr);
        }


        /// <summary>
        /// Gets the next scheduled callback for a site
        /// </summary>
        /// <param name="siteId">The site ID</param>
        /// <returns>The next callback request</returns>
        [Route("next/{siteId}")]
        [ResponseType(typeof(tblAction_VWM_CallbackRequest))]
        public IHttpActionResult GetNext(Guid siteId)
        {
            // Set to false when the chosen request is invalidated for having no phone number. The
            // row is still saved, but the caller gets 204 instead of the request.
            var status = true;

            tblAction_VWM_CallbackRequest cbr;

            // Picking the row, marking it and saving all happen under the shared lock. A second
            // caller therefore sees the new status and cannot take the same request.
            lock (mLock)
            {
                // In C# && binds tighter than ||, so the first filter reads as: (no RequestExpiry,
                // or RequestExpiry already past, and ClientAvailableFrom null), or the time window
                // holds now. Example: a row with ClientAvailableFrom 10 minutes ago and
                // ClientAvailableTo 20 minutes ahead qualifies whatever its RequestExpiry is. Rows
                // are ordered by ClientAvailableFrom, Priority, RequestExpiry and TimeReceived,
                // and the first row left after the second filter is taken. The second filter drops
                // ConditionsEngineReject, Completed, Invalid and Early rows, and in site-based
                // mode other sites.
                cbr = mIsTenantMode ? mDb.tblAction_VWM_CallbackRequest.Where(c => (c.RequestExpiry == null || c.RequestExpiry < DateTime.UtcNow) && c.ClientAvailableFrom == null || c.ClientAvailableFrom <= DateTime.UtcNow && c.ClientAvailableTo >= DateTime.UtcNow)
                                                                                         .OrderBy(c => c.ClientAvailableFrom)
                                                                                         .ThenBy(c => c.Priority)
                                                                                         .ThenBy(c => c.RequestExpiry)
                                                                                         .ThenBy(c => c.TimeReceived)
                                                                                         .Where(c => c.FKSite == siteId &&
                                                                                                     c.Reason != CallbackRequestReason.ConditionsEngineReject &&
                                                                                                     c.Status != CallbackRequestStatus.Completed &&
                                                                                                     c.Status != CallbackRequestStatus.Invalid &&
                                                                                                     c.Type != (byte)CallbackRequestType.Early)
                                                                                         .FirstOrDefault()
                                                                                    : mDb.tblAction_VWM_CallbackRequest.Where(c => (c.RequestExpiry == null || c.RequestExpiry < DateTime.UtcNow) && c.ClientAvailableFrom == null || c.ClientAvailableFrom <= DateTime.UtcNow && c.ClientAvailableTo >= DateTime.UtcNow)
                                                                                       .OrderBy(c => c.ClientAvailableFrom)
                                                                                       .ThenBy(c => c.Priority)
                                                                                       .ThenBy(c => c.RequestExpiry)
                                                                                       .ThenBy(c => c.TimeReceived)
                                                                                       .Where(c => c.Reason != CallbackRequestReason.ConditionsEngineReject &&
                                                                                                   c.Status != CallbackRequestStatus.Completed &&
                                                                                                   c.Status != CallbackRequestStatus.Invalid &&
                                                                                                   c.Type != (byte)CallbackRequestType.Early)
                                                                                       .FirstOrDefault();

                if (cbr != null)
                {
                    if (string.IsNullOrEmpty(cbr.CallerPhoneNumber))
                    {
                        status = false;

                        // Setting Invalid takes the row out of later GetNext results, so an empty
                        // number is rejected only once.
                        cbr.Status = CallbackRequestStatus.Invalid;
                        cbr.Reason = CallbackRequestReason.CallerPhoneNumberEmpty;

                        Logger.Log(this, Level.Warning, $"Rejecting Next callback request because the CallerPhoneNumber is empty - {cbr}");
                    }
                    else
                    {
                        cbr.Status = CallbackRequestStatus.InProgress;
                        // The taken row gets ConditionsEngineReject as its reason. GetNext, the
                        // total count and the HPiQ list all exclude that reason, so the row stays
                        // out of them until Put writes a new reason.
                        cbr.Reason = CallbackRequestReason.ConditionsEngineReject;
                    }
                    
                    // The state is forced to Modified only when the context is a real DbContext.
                    // Other context types are just asked to save.
                    var dbContext = mDb as DbContext;
                    if (dbContext != null)
                    {
                        dbContext.Entry(cbr).State = EntityState.Modified;
                    }
                    mDb.SaveChangesSafe();

                    // Destination fields are filled after the save and before the SignalR push, so
                    // subscribers get type, name and reporting number.
                    cbr = ExtendCallbackRequestModel(cbr);

                    // onCallbackRequestChanged will only be hooked up by WPF and JS client will
                    // rely on polling, since it doesn't know how to subscribe in this fashion
                    Hub.Clients.Group(GetSignalrGroupName(cbr)).onCallbackRequestChanged(cbr);
                }
            }

            // A 204 covers both cases: nothing qualified, or the chosen row was just invalidated.
            // In the second case the next call moves on to another row.
            if (cbr == null || !status)
            {
	            return StatusCode(HttpStatusCode.NoContent);
            }

            Logger.Log(this, Level.Verbose, "Next callback request to be offered is [{0}]", cbr);
            // The destination fields are worked out again from DestinationNumber on the same
            // instance before it is returned.
            return Ok(ExtendCallbackRequestModel(cbr));
        }

        /// <summary>
        /// Gets all callbacks on a site that the employee is allowed to view
        /// </summary>
        /// <param name="siteId">The site ID</param>
        /// <returns>A list of callback requests the employee is allowed to view</returns>
		[HttpGet]
        [Route("viewable/{siteId}")]
        public IEnumerable<tblAction_VWM_CallbackRequest> GetViewable(Guid siteId)
        {
            // Null when no employee matches the caller, for example for a system caller.
            var employee = GetCallingEmployee();

            // Validate the site against the calling employee or allow system users
            if (mIsTenantMode && siteId == Guid.Empty)
            {
                // In site-based mode with no siteId, the site comes from the calling employee. A
                // missing employee, or the service account (matched on reporting ID and both
                // names), is accepted only for system callers, and then siteId stays empty.
                if (employee == null || employee.Reporting == mServiceReportingId && employee.LastName == mServiceName && employee.FirstName == mServiceName)
                {
                    if (!Caller.IsSystem)
                    {
                        throw new Exception("No calling employee detected");
                    }
                }
                else
                {
                    siteId = employee.SiteRefId;

                    if (siteId == Guid.Empty)
                    {
                        throw new ArgumentException("No site Id detected");
                    }
                }
            }

            // Without the monitor permission the caller gets an empty list, not an error status.
            if (!CheckAccess(employee, mMonitorCallbacks))
            {
                return new List<tblAction_VWM_CallbackRequest>(0);
            }

            // Site filtering and Invalid exclusion happen here. Membership filtering below narrows
            // this set further.
            var allViewable = GetAllViewableCallbacks(siteId);

            // Internal calls with no HTTP request, system callers and calls with no known employee
            // skip membership filtering and see everything for the site.
            if (Request != null
                && !Caller.IsSystem
                && employee != null)
            {
                // If the employee can see all queues and has a supervisor license, see all callbacks
                if (employee.IsMaySeeAllQueuesEnabled
                    && employee.SupervisorLicense != EmployeeSupervisorLicenseType.None)
                {
                    // otherwise see all and filter only based on site
                }
                else
                {
                    // Otherwise, only see callbacks for queues and virtual queues
                    // that the employee has membership in
                    var reportingNumbers = new List<string>();
                    
                    // Queue Groups
                    var queueGroupReportingNumbers = mConfiguration
                        .GetVirtualAndUnifiedQueueGroupsForEmployee(employee.ID)
                        .Select(q => q.Reporting)
                        .ToList();

                    reportingNumbers.AddRange(queueGroupReportingNumbers);

                    // Queues
                    var queuesReportingNumbers = mConfiguration
                        .GetQueuesForEmployee(employee.ID)
                        .Where(q => q.MediaServerType.ToMediaType() == MediaType.Email
                                    || q.MediaServerType.ToMediaType() == MediaType.Chat
                                    || q.MediaServerType.ToMediaType() == MediaType.Sms
                                    || q.MediaServerType.ToMediaType() == MediaType.OpenMedia
                                    || q.MediaServerType.ToMediaType() == MediaType.Voice)
                        .Select(queue => queue.Reporting)
                        .ToList();

                    reportingNumbers.AddRange(queuesReportingNumbers);

                    // Agents
                    var agentReportingNumbers = mConfiguration
                        .GetAgentsForEmployee(employee.ID)
                        .Select(agent => agent.Reporting)
                        .ToList();

                    reportingNumbers.AddRange(agentReportingNumbers);

                    // Extensions
                    var extensionReportingNumbers = mConfiguration
                        .GetExtensionsForEmployee(employee.ID)
                        .Select(ext => ext.Reporting)
                        .ToList();

                    reportingNumbers.AddRange(extensionReportingNumbers);

                    // If the employee doesn't have any DNs then there can be no callbacks
                    if (!reportingNumbers.Any())
                    {
                        IEnumerable<tblAction_VWM_CallbackRequest> emptyCallbackRequests = new List<tblAction_VWM_CallbackRequest>();
                        return emptyCallbackRequests;
                    }

                    // return callbacks for the destination DNs that the employee may view
                    return allViewable.Where(c => reportingNumbers.Contains(c.DestinationReporting));
                }
            }

            return allViewable;
        }
        #endregion        

        #region Get Callback Permission

        /// <summary>
        /// Checks permission to modify a callback request
        /// </summary>
        /// <param name="id">The callback request primary key</param>
        /// <returns>true if the employee may modify the callback, otherwise false</returns>
		[Route("permission/{id}")]
        [HttpGet]
        [ResponseType(typeof(object))]
        public IHttpActionResult GetPermission(Guid id)
        {
            // An unknown ID gives 200 with haspermission false, not 404.
            var cbr = GetCallbackRequest(id);

            if (cbr == null)
            {
                return Ok(new {haspermission = false});
            }

            var employee = GetCallingEmployee();

            if (!CheckAccess(employee, mMonitorCallbacks))
            {
                return Ok(new { haspermission = false });
            }

            // Internal, system and employee-less callers that passed CheckAccess are allowed to
            // modify the request.
            if (Request != null // Support internal requests
                && !Caller.IsSystem
                && employee != null)
            {
                if (employee.IsMaySeeAllQueuesEnabled
                   && employee.SupervisorLicense != EmployeeSupervisorLicenseType.None)
                {
                    // see and modify all
                }
                else
                {
                    var reportingNumbers = new List<string>();

                    // Queue Groups
                    var queueGroupReportingNumbers = mConfiguration
                          .GetVirtualAndUnifiedQueueGroupsForEmployee(employee.ID)
                          .Select(q => q.Reporting)
                          .ToList();

                    reportingNumbers.AddRange(queueGroupReportingNumbers);

                    // Queues
                    var queuesReportingNumbers = mConfiguration
                        .GetQueuesForEmployee(employee.ID)
                        .Where(q => q.MediaServerType.ToMediaType() == MediaType.Email
                                   || q.MediaServerType.ToMediaType() == MediaType.Chat
                                   || q.MediaServerType.ToMediaType() == MediaType.Sms
                                   || q.MediaServerType.ToMediaType() == MediaType.OpenMedia
                                   || q.MediaServerType.ToMediaType() == MediaType.Voice)
                        .Select(queue => queue.Reporting)
                        .ToList();

                    reportingNumbers.AddRange(queuesReportingNumbers);

                    // Agents
                    var agentReportingNumbers = mConfiguration
                        .GetAgentsForEmployee(employee.ID)
                        .Select(agent => agent.Reporting)
                        .ToList();

                    reportingNumbers.AddRange(agentReportingNumbers);

                    // Extensions
                    var extensionReportingNumbers = mConfiguration
                        .GetExtensionsForEmployee(employee.ID)
                        .Select(ext => ext.Reporting)
                        .ToList();

                    reportingNumbers.AddRange(extensionReportingNumbers);

                    // see and modify based on membership
                    if (reportingNumbers.Any())
                    {
                        // Allowed when any of the employee's reporting numbers equals the
                        // request's DestinationReporting, ignoring case. An employee with no
                        // memberships is refused.
                        return Ok(new {haspermission = !reportingNumbers.Where(q => q.EqualsIgnoreCase(cbr.DestinationReporting)).IsNullOrEmpty()});
                    }

                    return Ok(new { haspermission = false });
                }
            }

            return Ok(new { haspermission = true });
        }

        #endregion

        #region Put Callback

        /// <summary>
        /// Updates a callback request
        /// </summary>
        /// <param name="id">The callback request primary key</param>
        /// <param name="cbrModel">The callback request model</param>
        /// <returns>none</returns>
		[Route("{id}")]
        [HttpPut]
        [ResponseType(typeof(void))]
        public IHttpActionResult Put(Guid id, [FromBody]tblAction_VWM_CallbackRequest cbrModel)
        {
            if (!ModelState.IsValid)
            {
                Logger.Log(this, Level.Error, "Callback request model state is invalid [{0}]", cbrModel);
                return BadRequest(ModelState);
            }

            // The route key and the body's key must agree, so a body cannot update a different row
            // than the one addressed.
            if (id != cbrModel.Pkey)
            {
                Logger.Log(this, Level.Error, "Supplied pkey does not match model pkey [{0} != {1}]", id, cbrModel.Pkey);
                return BadRequest();
            }     
        
            // Only the concrete entity context supports this update. With any other context the
            // call returns 204 without changing anything.
            var dbContext = mDb as ZENVAFENDataEntities;

            if (dbContext == null) return StatusCode(HttpStatusCode.NoContent);
            lock (mLock)
            {
                // check we get a valid object
                var cbrDb = dbContext.tblAction_VWM_CallbackRequest.Find(id);
                if (cbrDb == null)
                {
                    return NotFound();
                }

                // Reason is always copied, even when null. Status is then worked out from the
                // reason only when it is not null, so a null reason leaves the stored Status
                // unchanged.
                cbrDb.Reason = cbrModel.Reason;

                // if it is UI requeue then we override the reason
                if (cbrDb.Type == (byte)CallbackRequestType.Early)
                    cbrDb.Type = (byte) CallbackRequestType.Requeue;

                if (cbrDb.Reason != null)
                {
                    cbrDb.Status = tblAction_VWM_CallbackRequest.GetStatusFromReason(cbrDb.Reason.Value);
                }

                // An empty destination in the model keeps the stored destination.
                if (!string.IsNullOrEmpty(cbrModel.DestinationNumber))
                {
                    cbrDb.DestinationNumber = cbrModel.DestinationNumber;
                }

                // Only requests that end up InProgress after the reason-to-status step get a new
                // expiry. Example: RequestTimeExpirationDuration 30 with unchanged priority gives
                // expiry now plus 30 minutes. A recording-not-synced requeue gets now plus 30
                // seconds. A priority change leaves the expiry alone.
                if (cbrDb.Status == CallbackRequestStatus.InProgress)
                {
                    if (cbrModel.Reason == CallbackRequestReason.Requeued_RecordingNotSyncd)
                    {
                        cbrDb.RequestExpiry = DateTime.UtcNow.Add(TimeSpan.FromSeconds(30));
                        Logger.Log(this, Level.Warning,
                            "Requeing request because recording hasn't been synced yet [{0}]", cbrDb);
                    }
                    else if (cbrModel.Priority == cbrDb.Priority)
                    {
                        cbrDb.RequestExpiry =
                            DateTime.UtcNow.Add(TimeSpan.FromMinutes(cbrModel.RequestTimeExpirationDuration));
                    }
                }

                cbrDb.RequestTimeExpirationDuration = cbrModel.RequestTimeExpirationDuration;
                cbrDb.MediaRecord = cbrModel.MediaRecord;
                cbrDb.ModifiedOn = DateTime.UtcNow;
                cbrDb.ModifiedBy = mWhoAmI;

                Logger.Log(this, Level.Verbose, "Changing priority from [{0}] to [{1}]", cbrDb.Priority, cbrModel.Priority);
                cbrDb.Priority = cbrModel.Priority;

                // The agent and client attempt counters each go up by one only for their own
                // initiated reason. A model carrying neither reason leaves both counters as they
                // are.
                if (cbrModel.Reason == CallbackRequestReason.CallbackInitiated)
                {
                    Logger.Log(this, Level.Verbose, "Increasing attempted calls by agent from [{0}] to [{1}] for callback request [{2}]",
                        cbrDb.AttemptedCallsAgent, cbrDb.AttemptedCallsAgent + 1, cbrDb);
                    cbrDb.LastAttemptedAgent = DateTime.UtcNow;
                    ++cbrDb.AttemptedCallsAgent;
                }

                if (cbrModel.Reason == CallbackRequestReason.CallbackCallInitiated)
                {
                    Logger.Log(this, Level.Verbose, "Increasing attempted calls to client from [{0}] to [{1}] for callback request [{2}]",
                        cbrDb.AttemptedCallsClient, cbrDb.AttemptedCallsClient + 1, cbrDb);
                    cbrDb.LastAttemptedClient = DateTime.UtcNow;
                    ++cbrDb.AttemptedCallsClient;
                }

                // A limit of 0 turns the check off. The limit comes from the incoming model, not
                // the stored row. Example: limit 3, stored client attempts 2, and a
                // CallbackCallInitiated update raises it to 3. 3 >= 3 while InProgress, so the row
                // becomes Invalid with ClientMaxAttemptsReached.
                if (cbrModel.MaxAttempsToContactClient != 0 &&
                    cbrDb.AttemptedCallsClient >= cbrModel.MaxAttempsToContactClient &&
                    cbrDb.Status == CallbackRequestStatus.InProgress)
                {
                    cbrDb.Status = CallbackRequestStatus.Invalid;
                    cbrDb.Reason = CallbackRequestReason.ClientMaxAttemptsReached;

                    Logger.Log(this, Level.Warning,
                        "Callback request exceeds number of times to contact client [{0}]",
                        cbrDb);
                }

                cbrDb.LastAgentHandled = cbrModel.LastAgentHandled != Guid.Empty.ToString() ? cbrModel.LastAgentHandled : string.Empty;

                try
                {
                    mDb.tblAction_VWM_CallbackRequest.Attach(cbrDb);                    
                    var context = mDb as DbContext;
                    if (context != null)
                    {
                        // Marking the entity Modified makes the save write every column, not just
                        // the ones that changed.
                        context.Entry(cbrDb).State = EntityState.Modified;
                    }
                    mDb.SaveChangesSafe();

                    cbrDb = ExtendCallbackRequestModel(cbrDb);

                    // Subscribers are told only after a successful save. Any failure in save,
                    // extension or broadcast returns 500 and the lock is released.
                    Hub.Clients.Group(GetSignalrGroupName(cbrDb)).onCallbackRequestChanged(cbrDb);

                    Logger.Log(this, Level.Verbose, "Updated callback request [{0}]", cbrDb);
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "Error updating callback request. [{0}] - {1}", cbrModel, ex);
                    return InternalServerError(ex);
                }
            }

            return StatusCode(HttpStatusCode.NoContent);
        }

        #endregion       

        #region Post New Callback

        /// <summary>
        /// Adds a callback
        /// </summary>
        /// <param name="cbrModel">The callback request model</param>
        /// <returns>The updated callback request</returns>
        [AllowAnonymous]
		[Route("")]
        [HttpPost]
        [ResponseType(typeof(tblAction_VWM_CallbackRequest))]
        public IHttpActionResult Post([FromBody]tblAction_VWM_CallbackRequest cbrModel)
        {
            // If the post is not valid, send back to client how it is not valid
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            
            try
            {
                // If primary key is null, generate new one
                if (cbrModel.Pkey == Guid.Empty)
                {
                    // A client may leave the key empty. A key it supplies is kept, which lets the
                    // conflict check in the catch block find a repeated post.
                    cbrModel.Pkey = Guid.NewGuid();
                }

                // Set these values since ElderixCC sometimes doesn't pass them through
                cbrModel.TimeReceived = DateTime.UtcNow;
                cbrModel.CreatedOn = DateTime.UtcNow;
                cbrModel.ModifiedOn = DateTime.UtcNow;
                cbrModel.CreatedBy = mWhoAmI;
                cbrModel.ModifiedBy = mWhoAmI;
                // The priority from the client is always replaced with NORMAL when the request is
                // created.
                cbrModel.Priority = CallbackRequestPriority.NORMAL;           // Set to 5, may be overridden later
                cbrModel.MediaRecord = cbrModel.MediaRecord;

                Logger.Log(this, Level.Verbose,
                    "Processing new callback request [Pkey: {0}, ANI: {1}, CallerPhoneNumber: {2}, ClientAvailableFrom: {3}, TimeReceived: {4}, FKSite: {5}, MediaRecord: {6}]",
                    cbrModel.Pkey, cbrModel.ANI, cbrModel.CallerPhoneNumber, cbrModel.ClientAvailableFrom, cbrModel.TimeReceived, cbrModel.FKSite, cbrModel.MediaRecord);

                // Destination/Queue
                var dest = GetCallbackDestination(cbrModel.DestinationNumber, cbrModel.FKSite ?? Guid.Empty);
                // When the destination resolves, DestinationNumber is rewritten to the entity's
                // Guid, so later lookups take the Guid path. FKSite is filled from the entity only
                // when the client gave none. Example: DestinationNumber set to a queue's reporting
                // number with FKSite set becomes that queue's ID.
                IReportingEntity destinationEntityInfo = dest;

                if (destinationEntityInfo != null)
                {
                    cbrModel.DestinationNumber = destinationEntityInfo.ID.ToString();

                    if (!cbrModel.FKSite.HasValue)
                    {
                        cbrModel.FKSite = destinationEntityInfo.SiteRefId;
                    }
                }

                // This runs after the site may have been taken from the destination. Site-based
                // mode still rejects a request whose site is missing or Guid.Empty.
                if (mIsTenantMode && (!cbrModel.FKSite.HasValue || cbrModel.FKSite == Guid.Empty))
                {
                    throw new ArgumentException(mMultiTenantErrorMessage);
                }

                // If there was not timeout passed then set to a deafult of 30 minutes
                if (cbrModel.RequestTimeExpirationDuration == 0)
                {
                    cbrModel.RequestTimeExpirationDuration = 30;
                }

                if (cbrModel.Reason != null)
                {
                    cbrModel.Status = tblAction_VWM_CallbackRequest.GetStatusFromReason(cbrModel.Reason.Value);
                }
                else
                {
                    cbrModel.Status = CallbackRequestStatus.Queued;
                }

                // Set the reason to "Web Callback"
                if (cbrModel.Type == (byte)CallbackRequestType.Client)
                {
                    cbrModel.Reason = CallbackRequestReason.NewRequest_Web;
                }

                // Check if the extension exists so we can get its location
                // Search for endpoints by the c.port as well
                var extension = mEntityCache.GetDevicesByReporting<Extension>(cbrModel.Port).FirstOrDefault();
                IReportingEntity deviceResource = (IReportingEntity)extension ?? mEntityCache.GetDevice<Endpoint>(ep => ep.LineUri == cbrModel.Port);

                var device = deviceResource;
                if (device == null)
                {
                    Logger.Log(this, Level.Warning, "Could not find a device for port/endpoint [{0}] - Using the queue/agent/extension destination  [{1}] to look up the location and timezone info", cbrModel.Port ?? string.Empty, cbrModel.DestinationNumber ?? string.Empty);
                    device = destinationEntityInfo;
                }

                if (device is IMediaEntity)
                {
                    // The caller number is normalized before SetLocationFields, because the
                    // location lookup matches on the changed number.
                    PrependCallerPhoneNumberWithCountryCodeIfNecessary(cbrModel, device as IMediaEntity);

                    // Set location
                    SetLocationFields(cbrModel, device as IMediaEntity);
                }

                // We need to save the expire date to UTC time...
                if (cbrModel.ClientAvailableFrom != null)
                {
                    // DateTime.MinValue means the request is not scheduled, so it is stored as
                    // null and GetNext treats it as available now.
                    if (cbrModel.ClientAvailableFrom == DateTime.MinValue)
                    {
                        cbrModel.ClientAvailableFrom = null;
                    }
                    else
                    {
                        // The client's time is read as wall-clock time in the TimeZoneId region.
                        // SetLocationFields may have just set that region from the caller number.
                        // Example: converted to 19:00 UTC with no duration given, the window
                        // becomes 19:00 to 19:30 UTC.
                        cbrModel.ClientAvailableFrom = LocalDateTime.ConvertTimeToUtc(cbrModel.ClientAvailableFrom.Value, (TimeZoneRegion)cbrModel.TimeZoneId);

                        if (cbrModel.CallbackTimeExpiryDuration == TimeSpan.Zero)
                        {
                            cbrModel.CallbackTimeExpiryDuration = TimeSpan.FromMinutes(30);
                        }

                        cbrModel.ClientAvailableTo = cbrModel.ClientAvailableFrom.Value.Add(cbrModel.CallbackTimeExpiryDuration);
                    }
                }

                // Web callbacks must pass the license check and the per-IP hourly limit. Either
                // failure returns 500 before anything is saved.
                if (cbrModel.Type == (byte)CallbackRequestType.Client)
                {
                    // Save client callback
                    if (!LicensedForWebCallbacks())
                    {
                        return InternalServerError(new Exception("License level must be premium to submit web callbacks"));
                    }

                    if (!IncrementAspNetCache(cbrModel, destinationEntityInfo))
                    {
                        return InternalServerError(new Exception("Too many requests from this IP in the last hour"));
                    }

                    cbrModel.LanguageType = 1; // english = 1

                    // If the recording is based in text, generate an audio file
                    if (!string.IsNullOrEmpty(cbrModel.Message))
                    {
                        // Create recording on a separate thread
                        cbrModel.RecordedFileName = string.Format("WebCallbackMessage_{0}.wav", cbrModel.Pkey);
                        Task.Factory.StartNew(() =>
                        {

                            // Generate the text to speech prompt
                            CreateTextToSpeech(cbrModel.Message, cbrModel.RecordedFileName, cbrModel.FKSite ?? Guid.Empty);

                            try
                            {
                                Logger.Log(this, Level.Verbose, "Generating prompt recording for web callback request [{0}]", cbrModel.RecordedFileName);

                                // Get the mediaFilename and create a PromptRecording
                                var newRecording = Entity<PromptRecording>.New();
                                var mediaFilename = Common.MediaDir;
                                newRecording.Filename = Path.Combine(Path.Combine(mediaFilename, "Recording", "en-US"), cbrModel.RecordedFileName);
                                newRecording.Name = cbrModel.RecordedFileName;
                                newRecording.Language = Languages.English_UnitedStates;
                                newRecording.PromptType = PromptTypes.Recording;
                                
                                // Only update database with recording file if Elderix CC
                                if (LicensedForElderix())
                                {
                                    // The bytes are read from the path built here, their header is
                                    // patched, and the result is compressed into FileData. Without
                                    // that license only the recording's metadata is saved.
                                    var fileData = File.ReadAllBytes(newRecording.Filename);

                                    // A bug existed with the .wav header where a few fields weren't filled in, and it was causing calls to end abruptly when played
                                    //     Update the wav header with information from Elderix Recordings (the file created by Elderix ZENVAFEN is always correct)
                                    newRecording.FileData = Compressor.Compress(GetCorrectedElderixRecordingFile(fileData));
                                }

                                newRecording.Save();
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(this, Level.Error, "Failed to save prompt recording [{0}]", cbrModel.RecordedFileName);
                                Logger.Log(this, ex);
                            }
                        });
                    }                    
                }

                lock (mLock)
                {
                    // Added and saved under the shared lock, like every other write in this
                    // controller.
                    mDb.tblAction_VWM_CallbackRequest.Add(cbrModel);
                    mDb.SaveChangesSafe();
                }

                cbrModel = ExtendCallbackRequestModel(cbrModel);

                Hub.Clients.Group(GetSignalrGroupName(cbrModel)).onCallbackRequestChanged(cbrModel);

                Logger.Log(this, Level.Verbose, "Saved callback request [{0}]", cbrModel);
            }
            catch (Exception e)
            {
	            // The failed entity is removed from the context's local set, so a later save on
	            // the same context does not try to insert it again.
	            if (cbrModel != null && mDb.tblAction_VWM_CallbackRequest.Local.Contains(cbrModel))
	            {
                    mDb.tblAction_VWM_CallbackRequest.Remove(cbrModel);
	            }

                Logger.Log(this, Level.Error, "Error saving callback request. {0} - [{1}]", e.Message, cbrModel);
                Logger.Log(this, e);

                // A fresh context checks whether a row with this key exists. If so, the failure is
                // reported as 409, for example when a client posts the same Pkey twice.
                if (CallbackRequestExists(cbrModel.Pkey))
                {
                    return Conflict();
                }

                return InternalServerError(e);
            }
            
            return CreatedAtRoute("DefaultApi", new { id = cbrModel.Pkey }, cbrModel);
        }
        #endregion       
        
        #region Messy Get Pkey Public API - Needed for legacy API v1      

        /// <summary>
        /// Resets all in progress requests to queued
        /// </summary>
        /// <returns></returns>
        [Route("reset")]
        [HttpGet]
        public IHttpActionResult ResetInProgressRequests()
        {
            Logger.Log(this, Level.Warning, "Resetting all requests with 'in progress' states to 'requeued'");

            lock (mLock)
            {
                // The whole table is loaded into memory before filtering, and every InProgress
                // row, including those GetNext just handed out, goes back to Queued with
                // ManualRequeued. One save commits them all, and no SignalR message is sent.
                mDb.tblAction_VWM_CallbackRequest.ToList()
                    .Where(cbr => cbr.Status == CallbackRequestStatus.InProgress).ForEach(c =>
                    {
                        mDb.tblAction_VWM_CallbackRequest.Attach(c);
                        c.Reason = CallbackRequestReason.ManualRequeued;
                        c.Status = CallbackRequestStatus.Queued;
                    });

                mDb.SaveChangesSafe();
            }

            return StatusCode(HttpStatusCode.NoContent);
        }

        /// <summary>
        /// Audits the in progress callback requests
        /// </summary>
        /// <returns></returns>
        [Route("audit")]
        [HttpGet]
        [ResponseType(typeof(int))]
        public IHttpActionResult AuditInProgressCallbackRequests()
        {
            try
            {
                // The audit itself runs in the service. A TimeoutException becomes a
                // request-timeout result and any other exception becomes 500.
                return Ok(mCallBackRequestService.AuditInProgressCallbackRequests());
            }
            catch (TimeoutException ex)
            {
                return this.RequestTimeout(ex.Message);
            }
            catch (Exception e)
            {		        
                return InternalServerError(e);
            }
        }
        #endregion 

        #region Validate Date String

        /// <summary>
        /// Validates callback date string
        /// </summary>
        /// <param name="callerDate">The caller date</param>
        /// <param name="callerPhoneNumber">The caller's phone number</param>
        /// <param name="ani">The caller's ANI</param>
        /// <param name="dn">The destination number</param>
        /// <param name="pastDatesAreValid">1 if dates in the past are allowed, 0 if not</param>
        /// <returns></returns>
        [AllowAnonymous]
        [HttpGet]
        [Route("validatepreferredtime")]
        public CallbackDateValidationModel ValidatePreferredTime(string callerDate, string callerPhoneNumber,
		    string ani, string dn, string pastDatesAreValid)
        {
            var preferredTime = DateTime.MinValue;
            try
            {
                // callerDate is read as a tick count. If parsing fails, the time stays
                // DateTime.MinValue, which is earlier than any local time, so it is reported
                // invalid unless past dates are allowed.
                preferredTime = new DateTime(Convert.ToInt64(callerDate));
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to create DateTime from ticks [{0}]. {1}", callerDate, e.Message);
            }

            Logger.Log(this, Level.Verbose, "Valdating callers preferred time [{0}]", preferredTime);
            Logger.Log(this, Level.Verbose, "Getting the time region of the callers phone number [{0}], ANI [{1}]", callerPhoneNumber, ani);
            // Used whenever any step below fails to find a media server, a matcher or a number.
            var timezoneRegion = TimeZoneRegion.Pacific_Standard_Time;

            try
            {
                // Determine the lineId for the timezone
                var mmServer = PhoneNumber.GetMediaServerOfPortOrEndpoint(dn);
                if (mmServer != null)
                {
                    var matcher = PhoneNumberMatcherFactory.CreateFrom(mmServer, GetAreaCityCodeById);
                    if (matcher != null && !PhoneNumberMatcherFactory.IsNullMatcher(matcher))
                    {                        
                        var portOrEndpointDialablePhoneNumber = PhoneNumberMatcherFactory.GetPhoneNumberIncludingCountryCode(ani, callerPhoneNumber, new Token("CallbackController"));

                        var outboundNumberDigits = matcher.GetOutboundFromPhoneNumber(portOrEndpointDialablePhoneNumber, mmServer.AreaCodeID, GetAreaCityCodesByName);
                        if (outboundNumberDigits == new OutboundPhoneNumber())
                        {
                            Logger.Log(this, Level.Error, "OutboundPhoneNumber for phone number {0} could not be found.", portOrEndpointDialablePhoneNumber);
                        }

                        timezoneRegion = outboundNumberDigits.TimeZone;
                    }
                    else
                    {
                        Logger.Log(this, Level.Error, "PhoneNumberMatcher for media server [{0}] could not be found.", mmServer.Name);
                    }
                }
                else
                {
                    Logger.Log(this, Level.Error, "Mediaserver for dn {0} could not be found.", dn);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error executing PhoneNumberDataCommand");
                Logger.Log(this, ex);
            }                        

            Logger.Log(this, Level.Verbose, "Preferred time entered is [{0}], timezone region is [{1}]", preferredTime, timezoneRegion);

            // Determine the local time of the callback based on the timezone
            var localtime = LocalDateTime.ConvertTime(DateTime.Now, timezoneRegion);
            // Validate the current date/time
            // Validate the request is not in the past
            int dateValid;
            // A past time is accepted when pastDatesAreValid is "1" or anything bool.TryParse
            // reads as true, such as "true" or "True". Null or any other value rejects it.
            if (preferredTime.CompareTo(localtime) < 0 && !(pastDatesAreValid == "1" || (bool.TryParse(pastDatesAreValid, out var pastValid) && pastValid)))
            {                
                Logger.Log(this, Level.Warning, "The preferred time [{0}] is invalid because it's in the past", preferredTime);
                dateValid = 0;
            }
            else
            {
                dateValid = 1;
            }           

            // Callback passed testing, return success with timezone
            var cbDateValidationModel = new CallbackDateValidationModel
            {
                IsValidDate = dateValid,
                TimeZone = (int)timezoneRegion
            };
            return cbDateValidationModel;
        }

        /// <summary>
        /// A Guid destination is matched by ID in this order: queue, agent, extension (each limited
        /// to voice media server types), then a virtual or unified queue group. That path needs no
        /// site in any mode. Any other string is matched as a dialable or reporting number in the
        /// same order. The first match wins, and null is returned when nothing matches.
        /// </summary>
        public IReportingEntity GetCallbackDestination(string destination, Guid siteRefId)
        {
            Logger.Log(this, Level.Debug, "GetCallbackDestination - Provided destination: [{0}] - Site ID: [{1}] - mIsTenantMode: [{2}]", destination, siteRefId, mIsTenantMode);

            // Check for queue Guid identity
            if (Guid.TryParse(destination, out var deviceId))
            {
                // Queue
                IReportingEntity destinationEntityInfo = mEntityCache.GetDevice<QueueBase>(q => q.ID == deviceId && MediaServerCollection.VoiceNodeTypes.Contains(q.MediaServerType));
                
                // Agent
                if (destinationEntityInfo == null)
                {
                    destinationEntityInfo = mEntityCache.GetDevice<Agent>(a => a.ID == deviceId && MediaServerCollection.VoiceNodeTypes.Contains(a.MediaServerType));
                    
                    //Extension
                    if (destinationEntityInfo == null)
                    {
                        destinationEntityInfo = mEntityCache.GetDevice<Extension>(a => a.ID == deviceId && MediaServerCollection.VoiceNodeTypes.Contains(a.MediaServerType));
                        
                        // Virtual Group
                        if (destinationEntityInfo == null)
                        {
                            destinationEntityInfo = mEntityCache.GetDevice<QueueGroup>(
                                a => a.ID == deviceId && (a.IsVirtual || a.IsUnified));
                        }
                    }
                }

                return destinationEntityInfo;
            }

            // Check for entity reporting destination                                
            if (mIsTenantMode && siteRefId == Guid.Empty)
            {
                // A number can exist on more than one site, so site-based mode refuses to match
                // one without a site.
                throw new ArgumentException(mMultiTenantErrorMessage);
            }

            // Queue
            IReportingEntity entityInfo = mEntityCache.GetDevice<QueueBase>(q => MatchVoiceDialable(q, siteRefId, destination));
            
            // Agent
            if (entityInfo == null)
            {
                entityInfo = mEntityCache.GetDevice<Agent>(a => MatchVoiceDialable(a, siteRefId, destination));
                
                // Extension
                if (entityInfo == null)
                {
                    entityInfo = mEntityCache.GetDevice<Extension>(a => MatchVoiceDialable(a, siteRefId, destination));
                    
                    // Virtual Group
                    if (entityInfo == null)
                    {
                        entityInfo = mEntityCache.GetDevice<QueueGroup>(a => MatchReportingDialable(a, siteRefId, destination));
                    }
                }
            }

            if (entityInfo == null)
            {
                Logger.Log(this, Level.Warning, "The callback destination [{0}] was not found as voice agent, queue, or extension on site [{1}]", destination, siteRefId);
            }
            
            return entityInfo;
        }

        public bool DoesCallbackRequestExist(Guid id)
        {
            // This uses the shared context under the lock, so Find can also return an entity added
            // to the context but not yet saved. CallbackRequestExists uses a new context and sees
            // only stored rows.
            lock (mLock)
            {
                return mDb.tblAction_VWM_CallbackRequest.Find(id) != null;
            }
        }

        public void PrependCallerPhoneNumberWithCountryCodeIfNecessary(tblAction_VWM_CallbackRequest cbRequest, IMediaEntity device)
        {
            // Remove the leading digits from ANI
            var ani = string.IsNullOrWhiteSpace(cbRequest.ANI) ? string.Empty : cbRequest.ANI.TrimStart('+');

            if (!string.IsNullOrWhiteSpace(ani))
            {
                // Only the first configured prefix that matches is removed. Example: list "9,0"
                // and ANI "+9155512" gives "9155512", and then "155512".
                var digitsToRemove = GetCommaSeparatedListOfLeadingANIDigitsToAbsorbDuringCallbacks().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var digits in digitsToRemove)
                {
                    if (ani.StartsWith(digits))
                    {
                        ani = ani.Substring(digits.Length);
                        break;
                    }
                }
            }            
            
            // If it is a web callback, the country code will be specified
            if (cbRequest.Type == (byte)CallbackRequestType.Client)
            {
                var countryCode = string.Empty;
                var countryId = Guid.Empty;
                Country country = null;
                // A web callback's CountryName may hold either a country Guid or a country name,
                // and both lead to the country's ID and code.
                if (!Guid.TryParse(cbRequest.CountryName, out countryId))
                {
                    country = GetCountryByName(cbRequest.CountryName);
                    if (country != null)
                    {
                        countryId = country.ID;
                        countryCode = country.CountryCode;
                    }
                }
                else
                {
                    country = mEntityCache.GetDevice<Country>(countryId);
                    if (country != null)
                    {
                        countryCode = country.CountryCode;
                    }
                }

                if (countryId != Guid.Empty)
                {
                    // Do not prepend to the CallerPhoneNumber if it's an extension!
                    if (IsPhoneNumberAnExtension(cbRequest.CallerPhoneNumber))
                    {
                        Logger.Log(this, Level.Verbose, "Not prepending country code[{0}] to caller phone number [{1}] because that's an extension", countryCode, cbRequest.CallerPhoneNumber);
                        return;
                    }
                    
                    // The country code is added only when it is known, the number does not already
                    // start with it, and the country differs from the device's media server
                    // country. Each national dialing prefix the number starts with is removed
                    // first. Example: code "44" and prefix "0" turn "0123456" into "44123456".
                    if (!string.IsNullOrEmpty(countryCode) && !cbRequest.CallerPhoneNumber.StartsWith(countryCode) && countryId != GetCountryIdFromDevice(device))
                    {
                        foreach (var ndd in country.NationalDialingPrefixes.Where(ndd => cbRequest.CallerPhoneNumber.StartsWith(ndd)))
                        {
                            cbRequest.CallerPhoneNumber = cbRequest.CallerPhoneNumber.Substring(ndd.Length);
                            Logger.Log(this, Level.Verbose, "Removing NDD [{0}] prefixing the caller phone number [{1}] because we're about to prepend a country code", ndd, cbRequest.CallerPhoneNumber);
                        }

                        cbRequest.CallerPhoneNumber = $"{countryCode}{cbRequest.CallerPhoneNumber}";
                        Logger.Log(this, Level.Verbose, "Prepending country code [{0}] to caller phone number [{1}]", countryCode, cbRequest.CallerPhoneNumber);
                    }
                    else if (!string.IsNullOrEmpty(countryCode) && cbRequest.CallerPhoneNumber.StartsWith(countryCode))
                    {
                        Logger.Log(this, Level.Verbose, "Not prepending country code[{0}] to caller phone number [{1}] because the phone number already starts with it", countryCode, cbRequest.CallerPhoneNumber);
                    }
                    else
                    {
                        Logger.Log(this, Level.Verbose, "Not prepending country code[{0}] to caller phone number [{1}] because it is in the same country", countryCode, cbRequest.CallerPhoneNumber);   
                    }
                }
            }
            // Otherwise, always prepend the caller phone number with the area code the ANI was dialled on (but make sure it's not an extension!)
            else if (!string.IsNullOrWhiteSpace(ani) && string.Compare(ani, cbRequest.CallerPhoneNumber, StringComparison.OrdinalIgnoreCase) != 0 && !cbRequest.CallerPhoneNumber.IsE164())
            {
                if (device == null)
                {
                    Logger.Log(this, Level.Error, "There is no device to lookup the media server and country ID for.");
                    return;
                }
                
                var mediaServer = mEntityCache.GetDevice<MediaServerBase>(device.MediaServerRefId);
                if (mediaServer == null)
                {
                    Logger.Log(this, Level.Error, "A media server wasn't found when attempting to format the phone number to call back and get the country ID");
                    return;
                }
                
                // Only ANIs longer than the media server's MaxDigitsDialed are looked at. If the
                // ANI starts with one of that country's national dialing prefixes, it is left
                // alone.
                if (ani.Length > mediaServer.MaxDigitsDialed)
                {
                    var country = mEntityCache.GetDevice<Country>(mediaServer.CountryRefID);
                    
                    var foundNDD = false;
                    foreach (var ndd in country.NationalDialingPrefixes.Where(ndd => ani.StartsWith(ndd)))
                    {
                        foundNDD = true;
                        break;
                    }

                    // If NO NDD was found then we known we aren't dealing with an extension so we can check for a country code from the ANI
                    if (!foundNDD)
                    {
                        // A country is found by its code matching the first one, two or three ANI
                        // digits. That country's code is then added to the caller number after its
                        // own prefixes are removed. Example: ANI "4412345678", country code "44",
                        // prefix "0": "012345678" becomes "4412345678".
                        var countryFoundInAni = GetCountryByCountryCodeFoundInAni(ani);
                        if (countryFoundInAni != null)
                        {
                            Logger.Log(this, Level.Verbose, "Found country code {0} within the ANI {1}", countryFoundInAni.CountryCode, ani);

                            // Do not prepend to the CallerPhoneNumber if it's an extension!
                            if (IsPhoneNumberAnExtension(ani))
                            {
                                Logger.Log(this, Level.Verbose, "Not prepending country code[{0}] to caller phone number [{1}] because the ani is actually an extension!Please fix your 'Maximum digits to dial locally' media server property (it should be bigger than your biggest extension)...", countryFoundInAni.CountryCode, cbRequest.CallerPhoneNumber);
                                return;
                            }

                            foreach (var ndd in countryFoundInAni.NationalDialingPrefixes.Where(ndd => cbRequest.CallerPhoneNumber.StartsWith(ndd)))
                            {
                                cbRequest.CallerPhoneNumber = cbRequest.CallerPhoneNumber.Substring(ndd.Length);
                                Logger.Log(this, Level.Verbose, "Removing NDD [{0}] prefixing the caller phone number [{1}] because we're about to prepend a country code", ndd, cbRequest.CallerPhoneNumber);
                            }

                            cbRequest.CallerPhoneNumber = $"{countryFoundInAni.CountryCode}{cbRequest.CallerPhoneNumber}";
                            Logger.Log(this, Level.Verbose, "Prepending country code [{0}] to caller phone number [{1}]", countryFoundInAni.CountryCode, cbRequest.CallerPhoneNumber);
                        }
                    }
                }
            }
        }

        public IEnumerable<tblAction_VWM_CallbackRequest> GetAllViewableCallbacks(Guid siteId)
        {
            // Invalid requests are left out, and in site-based mode so are other sites. The query
            // runs once to fill destination fields, and the query itself is returned, so callers
            // enumerate it again.
            var availableCallbackRequests = mIsTenantMode ?
                mDb.tblAction_VWM_CallbackRequest.Where(c => c.FKSite == siteId && c.Status != CallbackRequestStatus.Invalid) :
                mDb.tblAction_VWM_CallbackRequest.Where(c => c.Status != CallbackRequestStatus.Invalid);
            availableCallbackRequests.ToList().ForEach(c => ExtendCallbackRequestModel(c));
            return availableCallbackRequests;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                (mDb as IDisposable)?.Dispose();
            }
            base.Dispose(disposing);
        }

        internal void SetMockCountry(Country mockCountry)
        {
            // While set, every country lookup by name or by ANI digits returns this same country.
            mMockCountry = mockCountry;
        }

        internal void SetMockCommaSeparatedListOfLeadingANIDigitsToAbsorbDuringCallbacks(string mockCommaSeparatedListOfLeadingANIDigitsToAbsorbDuringCallbacks)
        {
            this.mMockCommaSeparatedListOfLeadingANIDigitsToAbsorbDuringCallbacks = mockCommaSeparatedListOfLeadingANIDigitsToAbsorbDuringCallbacks;
        }
        #endregion

        private string GetCommaSeparatedListOfLeadingANIDigitsToAbsorbDuringCallbacks()
        {
            // Any non-null override, even an empty one, replaces the application setting.
            if(mMockCommaSeparatedListOfLeadingANIDigitsToAbsorbDuringCallbacks != null)
            {
                return mMockCommaSeparatedListOfLeadingANIDigitsToAbsorbDuringCallbacks;
            }

            return Settings.Default.CommaSeparatedListOfLeadingANIDigitsToAbsorbDuringCallbacks;
        }

        private Country GetCountryByName(string name)
        {
            if (mMockCountry != null)
            {
                return mMockCountry;
            }
            else
            {
                return mEntityCache.GetDevice<Country>(c => c.Name == name);
            }
        }

        private Country GetCountryByCountryCodeFoundInAni(string ani)
        {
            if (mMockCountry != null)
            {
                return mMockCountry;
            }
            else
            {
                // The country code may be one, two or three digits long, so each length of the
                // ANI's leading digits is tried in one predicate.
                return mEntityCache.GetDevice<Country>(c => 
                                                            c.CountryCode == ani.Substring(0, 1) ||
                                                            c.CountryCode == ani.Substring(0, 2) ||
                                                            c.CountryCode == ani.Substring(0,3));
            }
        }

        private Guid GetCountryIdFromDevice(IMediaEntity device)
        {
            // Guid.Empty is returned when there is no device or no media server, so the caller's
            // country-difference check compares against that.
            if (device == null)
            {
                Logger.Log(this, Level.Error, "There is no device to lookup the media server and country ID for.");
                return Guid.Empty;
            }
            
            var mediaServer = mEntityCache.GetDevice<MediaServerBase>(device.MediaServerRefId);
            if (mediaServer == null)
            {
                Logger.Log(this, Level.Error, "A media server wasn't found when attempting to get the country ID");
                return Guid.Empty;
            }

            return mediaServer.CountryRefID;
        }

        private bool IsPhoneNumberAnExtension(string phoneNumber)
        {            
            // Exact match on reporting or dialable number, with no handling of tel: prefixes.
            var extension = mEntityCache.GetDevice<Extension>(e => e.Reporting == phoneNumber || e.Dialable == phoneNumber);
            return extension != null;            
        }

        private static bool CallbackRequestExists(Guid id)
        {
            // A new context is used because the shared one may hold the failed insert from Post.
            using (var db = new ZENVAFENDataEntities())
            {
                return db.tblAction_VWM_CallbackRequest.Count(e => e.Pkey == id) > 0;
            }
        }

        private bool LicensedForWebCallbacks()
        {
            // A missing LicenseInfo counts as licensed here, while LicensedForElderix treats it as
            // not licensed.
            var found = mConfiguration.LicenseInfo == null || mConfiguration.LicenseInfo.HasPremiumIvrLicense;
            AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.VwmNotLicensedForWebCallbacks, string.Empty, !found); // The !found makes sense since PostGeneralAlarm has the alarm inverted on it

            if (found)
            {
                return true;
            }

            Logger.Log(this, Level.Error, "License level must be premium to submit web callbacks");
            return false;
        }        

        private bool LicensedForElderix()
        {
            return mConfiguration.LicenseInfo != null && mConfiguration.LicenseInfo.IsLicensedForElderixCC;
        }

        private bool IncrementAspNetCache(tblAction_VWM_CallbackRequest cbrModel, IEntity device)
        {
            try
            {
                // Default hourly limit per IP. A site found through the destination replaces it
                // with its own callback setting.
                var maxCallbacksFromIp = 3;
                if (device != null)
                {
                    var site = mEntityCache.GetDevice<Sites>(device.SiteRefId);
                    if (site != null)
                    {
                        site.LoadCallbackSettings();
                        maxCallbacksFromIp = site.GetCallbackSettings().CallbacksAllowedPerHourIPAddress;
                    }
                }

                // Get the client IP address and convert it to IPv4 for caching/logging
                cbrModel.IPAddressWeb = Helper.ConvertIPv6ToIPv4Address(HttpContext.Current.Request.UserHostAddress);

                // We will cache this information for an hour, store the count of callbacks for each IP
                IncrementingCacheCounter counter;
                // Counts live in this process's ASP.NET cache. An existing counter is changed and
                // put back with its original absolute expiry, so the hour runs from the first
                // request, not the latest. Example: limit 3, the fourth request within that hour
                // makes Count 4, which is over the limit.
                if (HttpRuntime.Cache.Get(cbrModel.IPAddressWeb) != null)
                {
                    // Already exists, increment count
                    counter = (IncrementingCacheCounter)HttpRuntime.Cache.Get(cbrModel.IPAddressWeb);
                    counter.Count += 1;
                }
                else
                {
                    // Doesn't already exist, start count at 1
                    counter = new IncrementingCacheCounter { Count = 1, ExpireDate = DateTime.UtcNow.AddHours(1) };
                }
                    
                HttpRuntime.Cache.Insert(cbrModel.IPAddressWeb, counter, null, counter.ExpireDate, Cache.NoSlidingExpiration, CacheItemPriority.Normal, null);

                Logger.Log(this, Level.Verbose, "[{0}] has submitted [{1}] callbacks and is allowed [{2}]", cbrModel.IPAddressWeb, ((IncrementingCacheCounter)HttpRuntime.Cache.Get(cbrModel.IPAddressWeb)).Count, maxCallbacksFromIp);
                if (((IncrementingCacheCounter)HttpRuntime.Cache.Get(cbrModel.IPAddressWeb)).Count <= maxCallbacksFromIp)
                {
	                return true;
                }

                // Set back to max allowed number to keep users from incrementing it to a high number
                counter.Count = maxCallbacksFromIp;
                HttpRuntime.Cache.Insert(cbrModel.IPAddressWeb, counter, null, counter.ExpireDate, Cache.NoSlidingExpiration, CacheItemPriority.Normal, null);
                Logger.Log(this, Level.Error, "There are too many callbacks request from the same IP [{0}]", cbrModel.IPAddressWeb);
                return false;
            }
            catch (Exception e)
            {
                // Any failure here, such as no current HTTP context, is logged and the request is
                // allowed.
                Logger.Log(this, e);
            }
            
            return true;
        }

        private AreaCityCode GetAreaCityCodeById(Guid id)
        {
            // Turns a stored area/city row into an AreaCityCode entity, or null when the ID is
            // unknown. It is passed to the phone number matcher as its lookup by ID.
            var areaCityCode = mDb.tblConfig_AreaCityCode.FirstOrDefault(x => x.Pkey == id);
            AreaCityCode areaCityCodeModel = null;
            if (areaCityCode != null)
            {
                areaCityCodeModel = Entity<AreaCityCode>.New(areaCityCode.Pkey);
                areaCityCodeModel.Name = areaCityCode.Name;
                areaCityCodeModel.Code = areaCityCode.AreaCityCode;
                areaCityCodeModel.TimeZoneId = (TimeZoneRegion)areaCityCode.TimeZoneId;
            }
            return areaCityCodeModel;
        }

        private IEnumerable<AreaCityCode> GetAreaCityCodesByName(string name)
        {
            // The query runs at once, but Select is lazy, so each enumeration builds new
            // AreaCityCode objects.
            var matcherAreaCityCodes = mDb.tblConfig_AreaCityCode.Where(item => item.Name == name).ToList().Select(item =>
            {
                var newAreaCityCode = Entity<AreaCityCode>.New(item.Pkey);
                newAreaCityCode.Name = item.Name;
                newAreaCityCode.Code = item.AreaCityCode;
                newAreaCityCode.TimeZoneId = (TimeZoneRegion)item.TimeZoneId;
                return newAreaCityCode;
            });
            return matcherAreaCityCodes;
        }

        private void SetLocationFields(tblAction_VWM_CallbackRequest cbr, IMediaEntity device)
        {            
            // Each missing input (device, number, media server, area city code, matcher) logs a
            // message and returns, leaving the location and time zone fields untouched.
            if (device == null)
            {
                Logger.Log(this, Level.Error, "There is no device to lookup the media server and timezone for. Defaulting to GMT 0:00.");
                return;
            }
            
            try
            {
                var callerPhoneNumber = cbr.CallerPhoneNumber;
                if (string.IsNullOrEmpty(callerPhoneNumber))
                {
                    Logger.Log(this, Level.Warning, "Phone number to call back is empty (perhaps it was masked).");
                    return;
                }

                Logger.Log(this, Level.Verbose, "Caller Phone Number [{0}]", callerPhoneNumber);

                var mediaServer = mEntityCache.GetDevice<MediaServerBase>(device.MediaServerRefId);
                if (mediaServer == null)
                {
                    Logger.Log(this, Level.Error, "A media server wasn't found when attempting to set location fields");
                    return;
                }
                
                var areaCityCode = GetAreaCityCodeById(mediaServer.AreaCodeID);
                if (areaCityCode == null) 
                {
                    Logger.Log(this, Level.Error, "Could not find area city code with ID [{0}]", mediaServer.AreaCodeID);                
                    return;
                }
                                
                var matcher = PhoneNumberMatcherFactory.CreateFrom(mediaServer, GetAreaCityCodeById);
                if (matcher == null)
                {
                    Logger.Log(this, Level.Error, "Phone number matcher is null for media server [{0}]", mediaServer.Name);
                    return;
                }
                
                // Only the lookup number is padded. The area/city code is padded right with '5' to
                // MinDigitsDialed, for example "212" with minimum 7 becomes "2125555".
                // cbr.CallerPhoneNumber is not changed.
                if (callerPhoneNumber.Length < mediaServer.MinDigitsDialed)
                {
                    Logger.Log(this, Level.Verbose, "Phone Length [{0}] is less than MinDigitsDialed [{1}] AreaCity Code is [{2}]", callerPhoneNumber, mediaServer.MinDigitsDialed, areaCityCode.Code);
                    callerPhoneNumber = areaCityCode.Code.PadRight(mediaServer.MinDigitsDialed, '5');
                }
                
                try
                {
                    var outboundNumberDigits = matcher.GetOutboundFromPhoneNumber(callerPhoneNumber, mediaServer.AreaCodeID ,GetAreaCityCodesByName);

                    // IDs and time zone come from the matched outbound number. Names are then read
                    // from the country, area/city and region tables for those IDs.
                    cbr.FKAreaCityCode = outboundNumberDigits.AreaCityId;
                    cbr.FKRegionCode = outboundNumberDigits.RegionId;
                    cbr.FKCountryCode = outboundNumberDigits.CountryId;
                    cbr.TimeZoneId = (int)outboundNumberDigits.TimeZone;

                    var countryCode = mDb.tblConfig_Country.FirstOrDefault(c => c.Pkey == cbr.FKCountryCode);
                    if (countryCode != null)
                    {
                        cbr.CountryName = countryCode.Name;
                    }

                    var areaCity = mDb.tblConfig_AreaCityCode.FirstOrDefault(c => c.Pkey == cbr.FKAreaCityCode);
                    if (areaCity != null)
                    {
                        cbr.AreaCityName = areaCity.Name;
                    }

                    var region = mDb.tblConfig_Region.FirstOrDefault(c => c.Pkey == cbr.FKRegionCode);
                    if (region != null)
                    {
                        cbr.RegionName = region.Name;
                    }

                    // Guid.Empty IDs are stored as null so the request does not point at a
                    // country, area/city or region that does not exist.
                    if (cbr.FKCountryCode == null || cbr.FKCountryCode == Guid.Empty)
                    {
                        cbr.FKCountryCode = null;
                        Logger.Log(this, Level.Warning, "Could not determine country code for phone number [{0}]", callerPhoneNumber);
                    }

                    if (cbr.FKAreaCityCode == null || cbr.FKAreaCityCode == Guid.Empty)
                    {
                        cbr.FKAreaCityCode = null;
                    }

                    if (cbr.FKRegionCode == null || cbr.FKRegionCode == Guid.Empty)
                    {
                        cbr.FKRegionCode = null;
                    }
                    
                    Logger.Log(this, Level.Verbose, "Phone number [{0}] matched to time zone [{1}: {2}]", callerPhoneNumber, cbr.TimeZoneId, outboundNumberDigits.TimeZone);
                    Logger.Log(this, Level.Verbose, "FKAreaCityCode: [{0}], FKRegionCode: [{1}], FKCountryCode; [{2}]", cbr.FKAreaCityCode, cbr.FKRegionCode, cbr.FKCountryCode);
                    Logger.Log(this, Level.Verbose, "AreaCityName: [{0}], RegionName: [{1}], CountryName; [{2}]", cbr.AreaCityName, cbr.RegionName, cbr.CountryName);
                }
                catch (Exception e)
                {
                    Logger.Log(this, e);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Something exploded while setting the location fields for callback request [{0}]", cbr);
                Logger.Log(this, e);
            }
        }

        private void CreateTextToSpeech(string message, string fileName, Guid siteId)
        {
            try
            {
                // Set up the prompt to say
                var builder = new PromptBuilder();
                // The message is read with reduced emphasis.
                builder.AppendText(message, PromptEmphasis.Reduced);

                // Set the output to ULAW format
                var speechAudioFormatInfo = new SpeechAudioFormatInfo(EncodingFormat.ULaw, 8000, 8, 1, 64000, 2, null);
                // In site-based mode the recording path is specific to the request's site,
                // otherwise it is shared.
                var path = new PromptRecording(fileName, Languages.English_UnitedStates, PromptTypes.Recording, mIsTenantMode ? siteId : Guid.Empty).GetFullPath();

                // Ensure the the WebCallback directory exists
                var file = new FileInfo(path);
                // The target folder is created first, because writing the wave file needs its
                // directory to exist.
                Directory.CreateDirectory(file.Directory.ToString());

                // Create the wav file on the filesystem
                var synth = new SpeechSynthesizer();
                synth.SetOutputToWaveFile(path, speechAudioFormatInfo);

                synth.Speak(builder);
                // Output is redirected to null before disposing, so the wave file is finished and
                // released.
                synth.SetOutputToNull();
                synth.Dispose();
            }
            catch (Exception e)
            {
                // Failures are only logged, so the background task still goes on to try saving the
                // recording.
                Logger.Log(this, Level.Error, "Creating web callback recording failed");
                Logger.Log(this, e);
            }
        }

        private bool MatchVoiceDialable(IMediaEntity me, Guid? siteRefId, string destination)
        {
            // Matches with dialable or reporting - reporting starts with tel:+ in 11.5, so we need to modify the comparison
            var ret = (me.Reporting == destination ||
                        me.Dialable == destination ||
                        me.Reporting == $"tel:+{destination}")
                        && MediaServerCollection.VoiceNodeTypes.Contains(me.MediaServerType);

            // GetCallbackDestination always passes a value, so in site-based mode the entity's
            // media server must be on that site, even when the site is Guid.Empty.
            if (siteRefId.HasValue && mIsTenantMode)
            {
                ret = ret && me.GetMediaServer().SiteRefId == siteRefId.Value;
            }
            return ret;
        }

        private bool MatchReportingDialable(IReportingEntity me, Guid? siteRefId, string destination)
        {
            // Matches with dialable or reporting - reporting starts with tel:+ in 11.5, so we need to modify the comparison
            var ret = me.Reporting == destination ||
                        me.Reporting == $"tel:+{destination}";

            if (siteRefId.HasValue && mIsTenantMode)
            {
                ret = ret && me.SiteRefId == siteRefId.Value;
            }
            return ret;            
        }

        private static byte[] GetCorrectedElderixRecordingFile(byte[] fileData)
        {
            // Files of 56 bytes or fewer are returned unchanged, which keeps index 56 in range.
            // Each listed header byte is replaced by a fixed value only when it is zero, in place,
            // and byte 56 only when bytes 55 and 56 are both zero.
            if (fileData.Length > 56)
            {
                if (fileData[4] == 0)
                {
                    fileData[4] = 82;
                    Logger.Log(Level.Verbose, "Modifying bit rate of Callback Recording file which was corrupt");
                }
                if (fileData[5] == 0)
                {
                    fileData[5] = 158;
                }
                if (fileData[6] == 0)
                {
                    fileData[6] = 1;
                }
                if (fileData[54] == 0)
                {
                    fileData[54] = 96;
                }
                if (fileData[55] == 0 && fileData[56] == 0)
                {
                    fileData[56] = 37;
                    Logger.Log(Level.Verbose, "Modifying length of Callback Recording file which was corrupt (setting to 5 minutes)");
                }
            }

            return fileData;
        }

        private string GetSignalrGroupName(tblAction_VWM_CallbackRequest model)
        {
            // Outside site-based mode every request goes to one shared group. In site-based mode a
            // null FKSite prints as empty, so the group name ends right after the underscore.
            var groupId = mIsTenantMode ? model.FKSite : Guid.Empty;
            var signalrGroup = $"{CallbackHub.CallbackHubGroupPrefix}_{groupId}";
            return signalrGroup;
        }

        private tblAction_VWM_CallbackRequest GetCallbackRequest(Guid id)
        {
            // Find returns a tracked entity, so the destination fields are filled on the context's
            // own instance.
            var cbrRequest = mDb.tblAction_VWM_CallbackRequest.Find(id);
            if (cbrRequest == null)
            {
                return null;
            }
            return ExtendCallbackRequestModel(cbrRequest);
        }

        private IEnumerable<tblAction_VWM_CallbackRequest> GetAllCallbacks(Guid siteId)
        {
            // Outside site-based mode siteId is ignored. Rows of every status are included, and
            // the query itself is returned after the destination fields are filled.
            var requests = mIsTenantMode ? mDb.tblAction_VWM_CallbackRequest.Where(c => c.FKSite == siteId) : mDb.tblAction_VWM_CallbackRequest;
            requests.ToList().ForEach(c => ExtendCallbackRequestModel(c));
            return requests;
        }

        private IEnumerable<tblAction_VWM_CallbackRequest> GetAllHPiQCallbacks(Guid siteId)
        {
            lock (mLock)
            {
                // return early request that needs to be saved in hosted for pick up by agent
                var requests = mIsTenantMode ? mDb.tblAction_VWM_CallbackRequest
                    .Where(c => c.Type == (byte)CallbackRequestType.Early)
                    .OrderBy(c => c.Priority)
                    .ThenBy(c => c.TimeReceived)
                    .Where(c => c.FKSite == siteId &&
                                c.Reason != CallbackRequestReason.ConditionsEngineReject &&
                                c.Status != CallbackRequestStatus.Completed &&
                                c.Status != CallbackRequestStatus.Invalid).ToList() :
                    mDb.tblAction_VWM_CallbackRequest
                        .Where(c => c.Type == (byte)CallbackRequestType.Early)
                        .OrderBy(c => c.Priority)
                        .ThenBy(c => c.TimeReceived)
                        .Where(c => c.Reason != CallbackRequestReason.ConditionsEngineReject &&
                                    c.Status != CallbackRequestStatus.Completed &&
                                    c.Status != CallbackRequestStatus.Invalid).ToList();
                if (requests.Any())
                {
                    requests.ForEach(c => ExtendCallbackRequestModel(c));
                    return requests;
                }

                return new List<tblAction_VWM_CallbackRequest>();
            }
        }

        private int TotalCallBackRequestCount(Guid siteId)
        {
            var requestCount = 0;
            lock (mLock)
            {                
                // We don't want to include late callbacks not "released" to the queue (they have yet to be scheduled for retry)
                // IE RetryCount > 0, but TimeReceived has not passed yet, so they have nothing on ClientAvailableFrom/To
                var requests = mIsTenantMode ? mDb.tblAction_VWM_CallbackRequest.Where(c => (c.RequestExpiry == null || c.RequestExpiry < DateTime.UtcNow)
                                                                                            && c.ClientAvailableFrom == null || c.ClientAvailableFrom <= DateTime.UtcNow
                                                                                            && c.ClientAvailableTo >= DateTime.UtcNow).Where(c => c.FKSite == siteId &&
                                                                                                                                                    c.Reason != CallbackRequestReason.ConditionsEngineReject &&
                                                                                                                                                    c.Status != CallbackRequestStatus.Completed &&
                                                                                                                                                    c.Status != CallbackRequestStatus.Invalid &&
                                                                                                                                                    c.Type != (byte)CallbackRequestType.Early).Count() :
                    mDb.tblAction_VWM_CallbackRequest.Where(c => (c.RequestExpiry == null || c.RequestExpiry < DateTime.UtcNow)
                                                                 && c.ClientAvailableFrom == null || c.ClientAvailableFrom <= DateTime.UtcNow
                                                                 && c.ClientAvailableTo >= DateTime.UtcNow).Where(c =>
                                                                                                                      c.Reason != CallbackRequestReason.ConditionsEngineReject &&
                                                                                                                      c.Status != CallbackRequestStatus.Completed &&
                                                                                                                      c.Status != CallbackRequestStatus.Invalid &&
                                                                                                                      c.Type != (byte)CallbackRequestType.Early).Count();

                requestCount = requests;
            }

            return requestCount;
        }
    }
}
