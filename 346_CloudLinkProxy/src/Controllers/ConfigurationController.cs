using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.Common;
using CloudLinkProxy.Services.ProxyServices;
using Ninject;
using jaltaRen.Framework.Common.Logging;
using NSwag.Annotations;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudLinkProxy.Controllers
{
    /// <summary>
    /// Every action here needs an authenticated caller. Reset repeats the attribute, but that
    /// changes nothing.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/configuration")]
    [OpenApiTag("Configuration", Description ="Provides methods to update the configuration in CloudLink when new agents, queues or media servers are added in YSE.")]
    public class ConfigurationController : ApiController
    {
        private readonly IServerConnection mServerConnection;
        private readonly IConfigurationService mConfigurationService;
        private readonly ICachedInteractionService mCachedInteractionService;
        private readonly IChatService mChatService;
        private readonly IInteractionAuditorService mInteractionAuditorService;

        public ConfigurationController(IKernel kernel)
        {
            // All services are resolved from the kernel each time a controller is built, which
            // happens once per request.
            mServerConnection = kernel.Get<IServerConnection>();
            mConfigurationService = kernel.Get<IConfigurationService>();
            mCachedInteractionService = kernel.Get<ICachedInteractionService>();
            mChatService = kernel.Get<IChatService>();
            mInteractionAuditorService = kernel.Get<IInteractionAuditorService>();
        }

        /// <summary>
        /// Updates an agent on the CloudLink
        /// </summary>
        /// <param name="employeeModel">A model of the agent containing the DeviceID</param>
        [Route("user", Name = "UpsertUser")]
        [HttpPost]
        public async Task<IHttpActionResult> UpsertUser([FromBody]EmployeeModel employeeModel)
        {
            // The DeviceId is the key for the agent record, so an empty Guid is rejected as if the
            // model were missing.
            if (employeeModel == null || employeeModel.DeviceId == Guid.Empty)
                return BadRequest("EmployeeModel object is null or its DeviceId is null.");

            try
            {
                var cloudlinkId = await mConfigurationService.UpsertEmployee(employeeModel);
                // A null or empty id from the service is treated as failure, even though no
                // exception was thrown.
                if (!String.IsNullOrEmpty(cloudlinkId))
                    return Ok(new Dictionary<string, string>() { { "CloudlinkId", cloudlinkId } });
                
                Logger.Log(this, Level.Error, "An unknown error occurred while posting user {0} - {1}", employeeModel.DeviceId, employeeModel.GetDeviceName());
                return InternalServerError();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred while posting user {0} - {1} : {2}", employeeModel.DeviceId, employeeModel.GetDeviceName(), ex);
                // A configuration exception is reported as 400 with its message. Any other
                // exception is reported as 500.
                if(ex is CloudlinkConfigurationException)
                    return BadRequest(ex.Message);
                else
                    return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Deletes an agent from the Cloudlink
        /// </summary>
        /// <param name="deviceId">The agent's device ID</param>
        [Route("user/{deviceId}")]
        public async Task<IHttpActionResult> DeleteUser(Guid deviceId)
        {
            try
            {
                await mConfigurationService.DeleteEmployee(deviceId);
                return Ok();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred while deleting user {0}: {1}", deviceId, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Updates a media server on the CloudLink, if it already exists it will update it otherwise it will add it.
        /// </summary>
        /// <param name="mediaServerModel">A model of the media server containing the DeviceID, Name &amp; Layout</param>

        [Route("mediaserver")]
        public async Task<IHttpActionResult> PostMediaServer([FromBody]MediaServerModel mediaServerModel)
        {
            if (mediaServerModel == null || mediaServerModel.DeviceId == Guid.Empty)
                return BadRequest("MediaServerModel object is null or its DeviceId is null.");

            try
            {
                await mConfigurationService.UpsertMediaServer(mediaServerModel);
                // The auditor restarts only after the upsert succeeds. If the upsert throws, the
                // restart is skipped and the caller gets 500.
                await mInteractionAuditorService.Restart();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred while posting media server {0} - {1} : {2}", mediaServerModel.DeviceId, mediaServerModel.Name, ex);
                return InternalServerError(ex);
            }

            return Ok();
        }

        /// <summary>
        /// Deletes a media server from the Cloudlink
        /// </summary>
        /// <param name="deviceId">The media server's device ID</param>
        [Route("mediaserver/{deviceId}")]
        public async Task<IHttpActionResult> DeleteMediaServer(Guid deviceId)
        {
            try
            {
                // The cached ids are read once. With no live interactions, the else branch removes
                // the media server straight away.
                var interactionIds = mCachedInteractionService.GetInteractionIds();
                if(interactionIds.Count > 0)
                {
                    // The last id is taken before the loop starts. Only the continuation for this
                    // id removes the server and restarts the auditor, so that happens once, after
                    // every other chat has been told and ended. If this id also appears earlier in
                    // the list, the removal runs once for each time it appears.
                    Guid lastInteractionIdToProcess = interactionIds[interactionIds.Count - 1];
                    for(var i=0; i < interactionIds.Count; i++)
                    {
                        // The id is copied into a local variable so each continuation's lambda
                        // keeps its own interaction's id.
                        var interactionId = interactionIds[i];
                        Logger.Log(this, Level.Debug, "InteractionId {0} is ended because media server is no longer used, terminating it now...", interactionId);
                        // ContinueWith with default options runs the lambda whether the purge
                        // succeeded or failed. Each chat is therefore still messaged and ended,
                        // even if its transcript could not be purged.
                        await mCachedInteractionService.PurgeChatTranscript(interactionIds[i])
                            .ContinueWith(async (task) => {
                                // The system-unavailable message is added before termination, so
                                // the chat shows why it ended.
                                await mChatService.AddSystemUnavailableSystemMessage(interactionId);
                                await mChatService.TerminateInteraction(interactionId, TerminationReason.InvalidDestination);
                                if (interactionId == lastInteractionIdToProcess)    // Unload the media server after processing the last interaction for clean termination
                                {
                                    Logger.Log(this, Level.Debug, "Unloading chat media server now...");
                                    await mConfigurationService.DeleteMediaServer(deviceId);
                                    Logger.Log(this, Level.Debug, "Restarting interaction auditor service now...");
                                    await mInteractionAuditorService.Restart();    //currently only healthcheck for chat is implemented, so this can only be restarted if chat media server is deleted
                                }
                            }).Unwrap();
                    }
                }
                else
                {
                    // This must match the removal and restart steps in the continuation above, so
                    // both paths leave the auditor in the same state.
                    Logger.Log(this, Level.Debug, "Unloading chat media server now...");
                    await mConfigurationService.DeleteMediaServer(deviceId);
                    Logger.Log(this, Level.Debug, "Restarting interaction auditor service now...");
                    await mInteractionAuditorService.Restart();    //currently only healthcheck for chat is implemented, so this can only be restarted if chat media server is deleted
                }
                return Ok();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred while deleting media server {0}: {1}", deviceId, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Updates a queue on the CloudLink, if it already exists it will update it otherwise it will add it.
        /// </summary>
        /// <param name="queueModel">A model of the queue containing the DeviceID and Name</param>

        [Route("queue")]
        public async Task<IHttpActionResult> PostQueue([FromBody]QueueModel queueModel)
        {
            // As with agents and media servers, an empty DeviceId cannot identify a queue, so it
            // is rejected.
            if (queueModel == null || queueModel.DeviceId == Guid.Empty)
                return BadRequest("QueueModel object is null or its DeviceId is null.");

            try
            {
                await mConfigurationService.UpsertQueue(queueModel);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred while posting queue {0} {1} : {2}", queueModel.DeviceId, queueModel.Name, ex);
                return InternalServerError(ex);
            }

            return Ok();
        }

        /// <summary>
        /// Unloads queue from Cloudlink engine, the queue no longer handles interactions.
        /// </summary>
        /// <param name="deviceId">The queue's device ID</param>
        [Route("queue/{deviceId}")]
        public async Task<IHttpActionResult> DeleteQueue(Guid deviceId)
        {
            try
            {
                await mConfigurationService.DeleteQueue(deviceId);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred while deleting queue {0}: {1}", deviceId, ex);
                return InternalServerError(ex);
            }

            return Ok();
        }

        /// <summary>
        /// Unloads Devices from Cloudlink engine.
        /// </summary>
        [HttpDelete]
        [Route("delete")]
        public async Task<IHttpActionResult> DeleteConfiguration()
        {
            try
            {
                Logger.Log(this, Level.Warning, $"Unloading Configuration");
                // The boolean is passed to the service unchanged. All devices are unloaded, not
                // just one kind.
                await mConfigurationService.UnloadDevices(false);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred while Deleting Configuration : {0}", ex);
                return InternalServerError(ex);
            }

            return Ok();
        }

        /// <summary>
        /// This is the request body for reset. Only the service name is read, and it is used for
        /// logging.
        /// </summary>
        public class CallingService
        {
            public string Servicename { get; set; }
        }

        /// <summary>
        /// Restarts the communication with the yuag engine.
        /// This operation will perform a restart the connection and unload and reload your configuration.
        /// This will also reconnect all cached interactions to their counterparty.
        /// </summary>
        [HttpPost]
        [Authorize]
        [Route("reset")]
        public async Task<IHttpActionResult> Reset([FromBody] CallingService service)
        {
            // Reset restarts the whole link and reloads the configuration, so the caller must name
            // itself for the warning log.
            if (service == null || string.IsNullOrEmpty(service.Servicename))
            {
                return BadRequest("Name of calling service required");
            }
            try
            {
                Logger.Log(this, Level.Warning, "Reset has been called by {0}", service.Servicename);
                // The restart is awaited in full, so a failure during the reconnect comes back as
                // 500.
                await mServerConnection.Restart();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, $"An error occurred while Resetting Cloudlink Proxy", ex);
                return InternalServerError(ex);
            }

            return Ok();
        }

        /// <summary>
        /// The property name is kept as it appears in the JSON body.
        /// </summary>
        public class RedirectUris
        {
            public string[] redirectUris { get; set; }
        }

        /// <summary>
        /// Set the redirect URI directly in the YUAG/Intime AAA
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="body"></param>
        [Route("redirecturis/applicationid/{applicationId}")]
        [HttpPut]
        public async Task<IHttpActionResult> PutRedirectUris(string applicationId, [FromBody] RedirectUris body)
        {
            try
            {
                // The array is passed on as received. If the body is missing, reading it throws,
                // and the caller gets 500.
                var result = await mConfigurationService.UpdateAuthenticationCodeRedirectUris(body.redirectUris);
                // A non-success status from the service is answered with 500, without passing on
                // the status or body.
                if (result.IsSuccessStatusCode)
                {
                    return Ok();
                }
                return InternalServerError();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred while setting redirect uris: {0}", ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Get the Redirect Urls directly from YUAG/Intime Authentication framework.
        /// </summary>
        /// <param name="applicationId"></param>
        [Route("redirecturis/applicationid/{applicationId}")]
        [HttpGet]
        public async Task<IHttpActionResult> GetRedirectUris(string applicationId)
        {
            try
            {
                // get client side redirect uris from cloudlink.
                var result = await mConfigurationService.GetAuthenticationCodeRedirectUris();
                if (result.IsSuccessStatusCode)
                {
                    var data = result.Content.ReadAsStringAsync().Result;
                    // The response body must be a JSON object. A JSON array or invalid text makes
                    // Parse throw, which is answered with 500.
                    JObject obj = JObject.Parse(data);
                    return Ok(obj);
                }
                return InternalServerError();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred while Getting redirect uris: {0}", ex);
                return InternalServerError(ex);
            }
        }
    }
}
