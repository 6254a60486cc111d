/*
 * Reads and updates employees, queues and media servers in the contact center's configuration API.
 * JSON records are mapped to EmployeeModel, QueueModel and MediaServerModel through TryCreate
 * extension methods. List methods pass an OData $filter to PageGetRequest and collect the mapped
 * items in the callback, while single-item methods use GetRequest. Employee writes are PATCH
 * requests carrying a one-element JSON array. Each public method catches exceptions instead of
 * throwing, so callers must check for false, partial or empty lists, null, or default models.
 */
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.Common;

using Newtonsoft.Json.Linq;

using Ninject;

using jaltaRen.Framework.Common.Logging;

using RestSharp;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using JalreNo;
using System.Net;
using Newtonsoft.Json;

namespace CloudLinkProxy.Services.ContactCenterServices.DralelioConfig
{
  /// <summary>
  /// Talks to the contact center's configuration REST API under
  /// "{EnterpriseUrl}/DralelioConfig/api/v1/", and uses the paging and GET helpers from ServiceBase
  /// against that base.
  /// </summary>
  public class DralelioConfigurationService : ServiceBase, IDralelioConfigurationService, IConfigProvider
  {
    /// <summary>
    /// The base constructor resolves Http first. The trailing "/" on the base URI lets route names
    /// be appended directly.
    /// </summary>
    public DralelioConfigurationService(IKernel kernel)
      : base(kernel)
    {
      var settings = kernel.Get<IApplicationSettingsService>().GetSettings();
      mBaseUri = $"{settings.EnterpriseUrl}/DralelioConfig/api/v1/";
      mServiceName = "Dralelio Config SDK";
    }

    public async Task<bool> IsConnected()
    {
      try
      {
        // The service counts as ready only on status 200, a non-empty body, and "isReady" being
        // true.
        var uri = $"{mBaseUri}{"status"}";

        var response = await Http.Request<dynamic>(new HttpRequest
        {
          Path = uri,
          Method = Method.GET
        });

        if (response.StatusCode != HttpStatusCode.OK)
          return false;

        if (string.IsNullOrEmpty(response.Content))
        {
          Logger.Log(Level.Warning,
              "Response is empty. HTTP status code [{0}] was returned from [{1}]",
              response.StatusCode, uri);
          return false;
        }

        var contentObj = JObject.Parse(response.Content);
        // A missing or non-boolean "isReady" throws inside the try block, which makes the result
        // false.
        var ready = (bool)contentObj["isReady"];

        return ready;
      }
      catch (Exception ex)
      {
        var cloudlinkException = ex as JalreNo.ApiException;

        // Codes 503 and 0 are treated as not ready and are not logged; other exceptions are
        // logged. Every path here returns false.
        if (cloudlinkException == null || (cloudlinkException.ErrorCode != 503 && cloudlinkException.ErrorCode != 0))
        {
          Logger.Log(Level.Error, @"Exception occured while trying to see if {0} is ready: {1}", mServiceName, ex.Message);
        }

        return false;
      }
    }

    /// <summary>
    /// Updates or creates a new employee that will be based on the Cloudlink data
    /// </summary>
    /// <param name="employee"></param>
    /// <returns></returns>
    public async Task UpdateEmployee(EmployeeModel employee)
    {
      var singlePayload = new JObject
      {
        { "firstName", employee.FirstName},
        { "lastName", employee.LastName },
        { "email", employee.Email },
        { "nickName", employee.Nickname },
        { "cloudlinkId", employee.CloudlinkId },
        { "lastModifiedBy", "CloudlinkProxy" }
      };

      // The single patch object is wrapped in a one-element array.
      var payload = new JArray(singlePayload);

      try
      {
        // The record is addressed by DeviceId, while the Cloudlink id travels in the body.
        var uri = $"{mBaseUri}{"employees/"}{employee.DeviceId}";

        var response = await Http.Request<dynamic>(new HttpRequest
        {
          Path = uri,
          Method = Method.PATCH,
          PostBody = payload.ToString()
        });

        if (!string.IsNullOrEmpty(response.ErrorMessage))
        {
          Logger.Log(Level.Error, "An error occurred updating the Employee in the {0}: {1}", mServiceName, response.ErrorMessage);
          return;
        }

        Logger.Log(Level.Info, "Employee {0} - {1} {2} updated with Cloudlink user Id {3}", employee.DeviceId, employee.FirstName, employee.LastName, employee.CloudlinkId);

      }
      catch (Exception e)
      {
        Logger.Log(Level.Error, "An error occurred updating the Employee in the {0}: {1}", mServiceName, e);
      }
    }

    /// <summary>
    /// Does not remove the record; it patches cloudlinkId to an empty string, which unlinks the
    /// employee from CloudLink.
    /// </summary>
    public async Task DeleteEmployee(Guid employeeId)
    {
      var singlePayload = new Dictionary<string, string>
      {
        { "cloudlinkId", String.Empty },
        { "lastModifiedBy", "CloudlinkProxy" }
      };

      var payload = JsonConvert.SerializeObject(new[] { singlePayload });

      try
      {
        var uri = $"{mBaseUri}{"employees/"}{employeeId}";

        var response = await Http.Request<dynamic>(new HttpRequest
        {
          Path = uri,
          Method = Method.PATCH,
          PostBody = payload
        });

        if (!string.IsNullOrEmpty(response.ErrorMessage))
        {
          Logger.Log(Level.Error, "An error occurred updating the Employee in the {0}: {1}", mServiceName, response.ErrorMessage);
          return;
        }

        Logger.Log(Level.Info, "Employee {0} updated", employeeId);

      }
      catch (Exception e)
      {
        Logger.Log(Level.Error, "An error occurred updating the Employee in the {0}: {1}", mServiceName, e);
      }
    }

    /// <summary>
    /// Gets all employees in the system, this can be a large data set
    /// </summary>
    /// <returns></returns>
    public async Task<IEnumerable<EmployeeModel>> GetEmployees()
    {
      var employees = new List<EmployeeModel>();
      // The server keeps only employees with a non-empty CloudlinkId. The callback also drops ids
      // equal to the text of Guid.Empty, as well as records that fail to map.
      var filter = "$filter=length(CloudlinkId) gt 0";

      try
      {
        await PageGetRequest("employees",  filter, employeeObj =>
        {
          if (employeeObj.ContainsKey("cloudlinkId"))
          {
            var employeeCloudlinkIdStr = (string)employeeObj["cloudlinkId"];
            var emptyCloudlinkIdGuid = Guid.Empty;
            // This is an exact string comparison against the lowercase form produced by
            // Guid.ToString, so the same GUID written in uppercase is not dropped.
            if (employeeCloudlinkIdStr != emptyCloudlinkIdGuid.ToString() && employeeObj.TryCreateEmployee(out var employee))
              employees.Add(employee);
          }
        });
      }
      catch (Exception e)
      {
        Logger.Log(Level.Error, "An error occurred fetching Employees from {0}: {1}", mServiceName, e);
      }
      return employees;
    }

    /// <summary>
    /// Gets all employees that need to be created in CloudLink by this proxy. They will have no CloudlinkID defined.
    /// </summary>
    /// <returns></returns>
    public async Task<IEnumerable<EmployeeModel>> GetMissingCloudLinkAuthenticationEmployees()
    {
      var employees = new List<EmployeeModel>();
      // Selects employees that have no Cloudlink id yet but do have an email address.
      var filter = "$filter=length(CloudlinkId) eq 0 and length(Email) gt 0";

      try
      {
        await PageGetRequest("employees", filter, employeeObj =>
        {
          if (employeeObj.TryCreateEmployee(out var employee))
            employees.Add(employee);
        });
      }
      catch (Exception e)
      {
        Logger.Log(Level.Error, "An error occurred fetching Employees from {0}: {1}", mServiceName, e);
      }
      return employees;
    }

    public async Task<EmployeeModel> GetEmployee(Guid employeeId)
    {
      EmployeeModel employee = null;

      try
      {
      var uri = $"{mBaseUri}{"employees/"}{employeeId.ToString()}";

        // GetRequest swallows a 404, so employee stays null. The outer catch below only sees other
        // errors.
        await GetRequest(uri, empObj =>
        {
          empObj.TryCreateEmployee(out employee);
        });
      }
      catch (Exception e)
      {
        var cloudlinkException = e as JalreNo.ApiException;

        if (cloudlinkException == null || cloudlinkException.ErrorCode != 404)
        {
          Logger.Log(Level.Error, "An error occurred fetching Employee from {0}: {1}", mServiceName, e);
        }
      }
      return employee;
    }

    public async Task<EmployeeModel> GetEmployeeByCloudlinkId(string cloudlinkId)
    {
      EmployeeModel employee = null;

      try
      {
        var filter = $"?$filter=cloudlinkId eq {cloudlinkId}";
        var uri = $"{mBaseUri}{"employees"}{filter}";
      
        // Only the first item in the "_embedded" list is mapped, even if several employees match.
        await GetRequest(uri, responseObj =>
        {
          ((JObject)responseObj["_embedded"]["items"].First).TryCreateEmployee(out employee);
        });
      }
      catch (Exception e)
      {
        var cloudlinkException = e as JalreNo.ApiException;

        if (cloudlinkException == null || cloudlinkException.ErrorCode != 404)
        {
          Logger.Log(Level.Error, "An error occurred fetching Employee from {0}: {1}", mServiceName, e);
        }
      }
      return employee;
    }

    /// <summary>
    /// This route will get queues but does not return the inbox or annc queues as this is an inbound Call Center proxy.
    /// </summary>
    public async Task<IEnumerable<QueueModel>> GetQueues()
    {
      var queues = new List<QueueModel>();

      try
      {
        // GetMediaServers logs its own failures and returns what it gathered, so this loop may run
        // over a partial list.
        var mediaServers = await GetMediaServers();

        //Loop through all the media servers and get their queues.
        foreach (var ms in mediaServers)
        {
          // Runs one paged query per media server; for example, two enabled servers produce two
          // separate paging sequences.
          var mediaServerRefFilter = $"$filter=mediaServerRefId eq {ms.DeviceId}";

          await PageGetRequest("queues", mediaServerRefFilter, queueObj =>
          {
            //Verify this queue actually belongs to the media server we expected it to be.
            if (Guid.TryParse(queueObj["mediaServerRefId"].ToString(), out var guidParsed)
              && guidParsed == ms.DeviceId
              && queueObj.ContainsKey("mediaServerRefId")
              && queueObj.TryCreateQueue(out var queue))
            {
                queues.Add(queue);
            }
          });
        }
      }
      catch (Exception e)
      {
        Logger.Log(Level.Error, "An error occurred fetching Queues from {0}: {1}", mServiceName, e);
      }
      return queues;
    }

    public async Task<QueueModel> GetQueue(Guid queueId)
    {
      // Starts from a new QueueModel, so a queue that is not found comes back as an empty model
      // rather than null, unlike GetEmployee.
      QueueModel queue = new QueueModel();

      try
      {
        var uri = $"{mBaseUri}{"queues/"}{queueId.ToString()}";

        await GetRequest(uri, queueObj => { queueObj.TryCreateQueue(out queue); });
      }
      catch (Exception e)
      {
        var cloudlinkException = e as JalreNo.ApiException;

        if (cloudlinkException == null || cloudlinkException.ErrorCode != 404)
        {
          Logger.Log(Level.Error, "An error occurred fetching Queue from {0}: {1}", mServiceName, e);
        }
      }
      return queue;
    }

    public async Task<IEnumerable<MediaServerModel>> GetMediaServers()
    {
      var mediaServers = new List<MediaServerModel>();
      // Only CloudLink-enabled media servers are returned; GetQueues relies on this to limit which
      // queues it reads.
      var filter = "$filter=cloudlinkEnabled eq true";

      try
      {
        await PageGetRequest("mediaservers", filter, msObj =>
        {
          if (msObj.TryCreateMediaServer(out var mediaServer))
            mediaServers.Add(mediaServer);
        });
      }
      catch (Exception e)
      {
        Logger.Log(Level.Error, "An error occurred fetching MediaServers from {0}: {1}", mServiceName, e);
      }
      return mediaServers;
    }

    public async Task<MediaServerModel> GetMediaServer(Guid nodeId)
    {
      // As in GetQueue, a media server that is not found comes back as an empty model, not null.
      MediaServerModel mediaServer = new MediaServerModel();

      try
      {
        var uri = $"{mBaseUri}{"mediaservers/"}{nodeId}";

        await GetRequest(uri, msObj =>
        {
          msObj.TryCreateMediaServer(out mediaServer);
        });
      }
      catch (Exception e)
      {
        // GetRequest has already swallowed 404s, so any exception reaching this point is logged.
        Logger.Log(Level.Error, "An error occurred fetching MediaServer from {0}: {1}", mServiceName, e);
      }
      return mediaServer;
    }
  }
}
