/*
 * Reads and updates configuration data from the RenvoVik REST API under the enterprise URL:
 * service status, employees, queues and media servers. Collection queries pass an OData-style
 * $filter to the inherited PageGetRequest, and single-item lookups pass a full URI to GetRequest.
 * Both take a callback that receives a JSON object, converts it with a TryCreate extension and
 * stores the result. Errors are logged and swallowed, so callers get an empty list, null or a
 * default object instead of an exception. GetQueues depends on GetMediaServers and issues one
 * queue query per enabled media server.
 */
using JalreNo;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Ninject;
using jaltaRen.Framework.Common.Logging;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ContactCenterServices.RenvoVik
{
    public class RenvoVikService : ServiceBase, IRenvoVikService, IConfigProvider
    {
        public RenvoVikService(IKernel kernel) : base(kernel)
        {
            var settings = kernel.Get<IApplicationSettingsService>().GetSettings();
            // mServiceName feeds the log messages; mBaseUri prefixes the single-item paths built
            // below.
            mBaseUri = $"{settings.EnterpriseUrl}/RenvoVik/api/v1/";
            mServiceName = "RenvoVik";
        }

        /// <summary>
        /// Determines the status of the service and if it's available to take requests.
        /// </summary>
        public async Task<bool> IsConnected()
        {
            try
            {
                var uri = $"{mBaseUri}{"status"}";
                var response = await Http.Request<object>(new HttpRequest { Path = uri, Method = Method.GET });
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    return false;
                }
                if (String.IsNullOrEmpty(response.Content))
                {
                    Logger.Log(Level.Warn, "Response is empty. HTTP status code [{0}] was returned from [{1}]", response.StatusCode, uri);
                    return false;
                }
                var jResult = JObject.Parse(response.Content);

                // Same isReady contract as the router status probe; a missing or non-boolean value
                // throws into the catch.
                return (bool)jResult["isReady"];
            }
            catch (Exception ex)
            {
                // An ApiException whose error code is 503 is returned as not connected without
                // logging; any other exception is logged first.
                var apiEx = ex as ApiException;
                if (apiEx == null || apiEx.ErrorCode != (int)HttpStatusCode.ServiceUnavailable)
                { Logger.Log(Level.Error, $"Exception occured while trying to see if {mServiceName} is ready: {ex.Message}");}
                return false;
            }
        }

        /// <summary>
        /// Updates the user with specific cloudlink user id
        /// </summary>
        /// <param name="userId">The internal user id</param>
        /// <param name="cloudlinkUserId">The cloudlink user id</param>
        public async Task UpdateEmployee(Guid userId, Guid cloudlinkUserId)
        {
            // The body is a one-element JSON array holding an object with id and cloudlinkId,
            // [{"id":"…","cloudlinkId":"…"}], sent to employees/{userId}.
            var requestJson = new JObject();
            requestJson["id"] = userId.ToString();
            requestJson["cloudlinkId"] = cloudlinkUserId.ToString();
            var postJson = new JArray(requestJson);
            try
            {
                var uri = $"{mBaseUri}{"employees/"}{userId}";
                var response = await Http.Request<object>(new HttpRequest { Path = uri, Method = Method.PUT, PostBody = postJson.ToString() });
                // Success is judged only by an empty ErrorMessage, not by status code; in either
                // case nothing is returned or thrown to the caller.
                if (!string.IsNullOrEmpty(response.ErrorMessage))
                {
                    Logger.Log(Level.Error, $"An error occurred updating the Employee in the {mServiceName}: {response.ErrorMessage}");
                }
                else
                {
                    Logger.Log(Level.Info, $"Employee {userId} updated with Cloudlink user Id {cloudlinkUserId}");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, $"An error occurred updating the Employee in the {mServiceName} : {ex}");
            }
        }

        /// <summary>
        /// Gets all Employees
        /// </summary>
        public async Task<IEnumerable<EmployeeModel>> GetEmployees()
        {
            var employees = new List<EmployeeModel>();
            try
            {
                // The server-side filter keeps only employees whose CloudlinkId is non-empty.
                var filter = "$filter=length(CloudlinkId) gt 0";

                // The lambda runs per employee object and appends to the list captured above, so
                // results survive a later exception.
                await PageGetRequest("employees", filter, (employeeObj) =>
                {
                    if (employeeObj.ContainsKey("cloudlinkId"))
                    {
                        var cloudLinkId = (string)employeeObj["cloudlinkId"];
                        // Guid.Empty in string form passes the length filter, so it is excluded
                        // here, along with objects lacking cloudlinkId or failing conversion.
                        var emptyGuid = Guid.Empty.ToString();
                        if (cloudLinkId != emptyGuid && employeeObj.TryCreateEmployee(out EmployeeModel employeeModel))
                        {
                            employees.Add(employeeModel);
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, $"An error occurred fetching Employees from DralelioConfig: {ex}");
            }
            return employees;
        }

        /// <summary>
        /// Gets Employees that are missing Cloudlink IDs
        /// </summary>
        public async Task<IEnumerable<EmployeeModel>> GetMissingCloudLinkAuthenticationEmployees()
        {
            var employees = new List<EmployeeModel>();
            try
            {
                // Selects employees with no CloudlinkId but a non-empty Email; every object that
                // converts is kept.
                var filter = "$filter=length(CloudlinkId) eq 0 and length(Email) gt 0";
                await PageGetRequest("employees", filter, (employeeObj) =>
                {
                    if (employeeObj.TryCreateEmployee(out EmployeeModel employeeModel))
                    {
                        employees.Add(employeeModel);
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, $"An error occurred fetching Employees from {mServiceName}: {ex}");
            }
            return employees;
        }

        /// <summary>
        /// Gets a specific Employee
        /// </summary>
        public async Task<EmployeeModel> GetEmployee(Guid userId)
        {
            // Stays null when the lookup throws or the callback never runs; when it runs, the out
            // argument overwrites it with whatever TryCreateEmployee assigns, whether or not
            // conversion succeeds.
            EmployeeModel employee = null;
            try
            {
                var getPath = $"{mBaseUri}{"employees/"}{userId.ToString()}";
                await GetRequest(getPath, (empObj) =>
                {
                    empObj.TryCreateEmployee(out employee);
                });
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, $"An error occurred fetching Employee from DralelioConfig: {ex}");
            }
            return employee;
        }

        /// <summary>
        /// Gets a list of all queues that are connected to Media Servers
        /// </summary>
        public async Task<IEnumerable<QueueModel>> GetQueues()
        {
            var queues = new List<QueueModel>();
            try
            {
                // If GetMediaServers logged an error and returned an empty list, no queue request
                // is made and the result is empty.
                var mediaServers = await GetMediaServers();
                foreach (var ms in mediaServers)
                {
                    // Filters on this server's DeviceId, as in $filter=mediaServerRefId eq
                    // {DeviceId}.
                    var getPath = $"$filter=mediaServerRefId eq {ms.DeviceId}";
                    await PageGetRequest("queues", getPath, (queueObj) =>
                    {
                        // The reference id is checked again on the client, so only queues whose
                        // mediaServerRefId parses to this server's DeviceId are added.
                        if (Guid.TryParse(queueObj["mediaServerRefId"].ToString(), out var deviceId) && deviceId == ms.DeviceId)
                        {
                            if (queueObj.ContainsKey("mediaServerRefId"))
                            {
                                if (queueObj.TryCreateQueue(out QueueModel queue))
                                {
                                    queues.Add(queue);
                                }
                            }
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, $"An error occurred fetching Queues from DralelioConfig: {ex}");
            }
            return queues;
        }

        /// <summary>
        /// Gets a specific queue that are connected to Media Servers
        /// </summary>
        public async Task<QueueModel> GetQueue(Guid queueId)
        {
            // Starts as a fresh QueueModel, so a failed request returns a default object, not null
            // as in GetEmployee; the callback's out argument replaces it when it runs.
            QueueModel queue = new QueueModel();
            try
            {
                var getPath = $"{mBaseUri}{"queues/"}{queueId.ToString()}";
                await GetRequest(getPath, (queueObj) =>
                {
                    queueObj.TryCreateQueue(out queue);
                });
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, $"An error occurred fetching Queue from DralelioConfig: {ex}");
            }
            return queue;
        }

        /// <summary>
        /// Gets a list of all available Media Servers
        /// </summary>
        /// <returns>List of MediaServers</returns>
        public async Task<IEnumerable<MediaServerModel>> GetMediaServers()
        {
            var mediaServers = new List<MediaServerModel>();
            try
            {
                // Only media servers flagged cloudlinkEnabled are listed, which also limits which
                // queues GetQueues returns.
                var getPath = "$filter=cloudlinkEnabled eq true";
                await PageGetRequest("mediaservers", getPath, (msObj) =>
                {
                    if (msObj.TryCreateMediaServer(out MediaServerModel mediaServer))
                    {
                        mediaServers.Add(mediaServer);
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, $"An error occurred fetching MediaServers from DralelioConfig: {ex}");
            }
            return mediaServers;
        }

        /// <summary>
        /// Gets the Media Server based on its node id
        /// </summary>
        public async Task<MediaServerModel> GetMediaServer(Guid nodeId)
        {
            // Same default-object pattern as GetQueue: a failed lookup returns an empty
            // MediaServerModel, and the out argument replaces it when the callback runs.
            var mediaServer = new MediaServerModel();
            try
            {
                var getPath = $"{mBaseUri}{"mediaservers/"}{nodeId}";
                await GetRequest(getPath, (msObj) =>
                {
                    msObj.TryCreateMediaServer(out mediaServer);
                });
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, $"An error occurred fetching MediaServer from DralelioConfig: {ex}");
            }
            return mediaServer;
        }
    }
}
