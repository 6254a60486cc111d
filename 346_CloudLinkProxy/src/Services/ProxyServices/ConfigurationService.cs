/*
 * Keeps a local cache of media servers, queues, employees and one contact center in step with the
 * cloud's users and presence records, and writes single changes back when asked. Start asks the
 * enterprise authorization server which authentication type is in use and starts account-tag
 * updates in the background. It then loads devices first from the configured provider and then
 * from the cloud, creating any missing users and presentities. Writeback methods such as
 * UpsertEmployee, UpsertQueue and the Delete methods push one change outward and refresh the cache
 * entry through LoadDevice, which also obtains tokens. CheckAndUpdate settles differences between
 * a cloud user and an employee by direction: a sync job updates the local side, and UpsertEmployee
 * updates the cloud side. The mIsCloudLinkAuthentication flag set in Start decides which employees
 * are created or deleted during loading, so it has to be set before LoadDevices runs.
 */
using JalreNo.Admin;
using JalreNo.Admin.Generated.Model;
using JalreNo.Presence;
using JalreNo.Presence.Generated.Model;
using CloudLinkProxy.Models;
using CloudLinkProxy.Properties;
using CloudLinkProxy.Services.CloudlinkServices.Admin;
using CloudLinkProxy.Services.CloudlinkServices.Auth;
using CloudLinkProxy.Services.CloudlinkServices.Presence;
using CloudLinkProxy.Services.Common;
using CloudLinkProxy.Services.ContactCenterServices.DralelioConfig;
using CloudLinkProxy.Services.ContactCenterServices.RenvoVik;
using Ninject;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using jaltaRen.Common;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.CloudLink;
using AuthenticationType = jaltaRen.Common.AuthenticationType;

namespace CloudLinkProxy.Services.ProxyServices {

  /// <summary>
  /// Every collaborator except the sync service is resolved from the kernel once, in the
  /// constructor. The sync service is resolved again each time SyncService is read.
  /// </summary>
  public class ConfigurationService : IConfigurationService, IService {

    private readonly ICloudlinkAuthService mCloudlinkAuthService;
    private readonly ICloudlinkAdminService mCloudlinkAdminService;
    private readonly ICloudlinkPresenceService mCloudlinkPresenceService;
    private readonly IDralelioConfigurationService mDralelioConfigService;
    private readonly IRenvoVikService mRenvoVikService;
    private readonly IApplicationSettingsService mApplicationSettingsService;
    private readonly IDeviceManagerService mDeviceManagerService;
    private readonly IPresenceAuditorService mPresenceAuditorService;
    private readonly ITokenService mTokenService;
    /// <summary>
    /// Kept only so that SyncService can resolve ISyncService when it is used rather than at
    /// construction.
    /// </summary>
    private readonly IKernel mKernel;
    /// <summary>
    /// Messages about writeback and user sync are logged under this token.
    /// </summary>
    private readonly Token mSyncToken;
    /// <summary>
    /// Presence messages are logged under this token. Queue presentity upserts log under both this
    /// token and mSyncToken.
    /// </summary>
    private readonly Token mPresenceToken;
    /// <summary>
    /// Decides which provider LoadDevicesFromDralelio reads devices from.
    /// </summary>
    private readonly ConfigProvider mConfigProvider;
    /// <summary>
    /// Principal id of the contact center presentity. LoadPresentity compares cloud presentities
    /// against it.
    /// </summary>
    private readonly String mSkillgroupId;
    /// <summary>
    /// Reset to false at every Start. It becomes true only when the authorization server answers
    /// with a success status and the CloudLink type, so a failed request leaves it false.
    /// </summary>
    private bool mIsCloudLinkAuthentication;

    public ConfigurationService(IKernel kernel) {
      mKernel = kernel;
      mCloudlinkAuthService = kernel.Get<ICloudlinkAuthService>();
      mCloudlinkAdminService = kernel.Get<ICloudlinkAdminService>();
      mCloudlinkPresenceService = kernel.Get<ICloudlinkPresenceService>();
      mDralelioConfigService = kernel.Get<IDralelioConfigurationService>();
      mRenvoVikService = kernel.Get<IRenvoVikService>();
      mApplicationSettingsService = kernel.Get<IApplicationSettingsService>();
      mDeviceManagerService = kernel.Get<IDeviceManagerService>();
      mPresenceAuditorService = kernel.Get<IPresenceAuditorService>();
      mTokenService = kernel.Get<ITokenService>();
      mSyncToken = LoggingTokens.SyncWrite;
      mPresenceToken = LoggingTokens.PresenceServices;
      // These two settings are read once here. A later change to application settings does not
      // reach mConfigProvider or mSkillgroupId until a new instance is built.
      IApplicationSettingsService applicationSettingsService = kernel.Get<IApplicationSettingsService>();
      ApplicationSettings appSettings = applicationSettingsService.GetSettings();
      mConfigProvider = appSettings.ConfigProvider;
      mSkillgroupId = appSettings.CloudlinkRouterSkillgroupId;
    }

    public string Name {
      get { return "ConfigurationService"; }
    }

    public int StopPriority => Int32.MaxValue;

    public Boolean IsRunning { get; private set; }

    /// <summary>
    /// IsRunning is set before the first await, so it reads true even if the authentication request
    /// below throws.
    /// </summary>
    public async Task Start() {
      this.IsRunning = true;
      Logger.Log(this, Level.Info, "Starting Configuration Service");

      using (var client = new HttpClient()) {
        mIsCloudLinkAuthentication = false;
        var applicationSettings = mApplicationSettingsService.GetSettings();
        // The base address ends with "/v1/" so the relative path "authentication/type" is appended
        // after that segment. Without the trailing slash, normal Uri resolution would replace the
        // "v1" segment.
        client.BaseAddress = new Uri(string.Format("{0}/authorizationserver/api/v1/", applicationSettings.EnterpriseUrl));
        // Nothing here catches errors. If the server cannot be reached, the exception leaves Start
        // and no devices are loaded.
        var authenticationTypeGetResponce = await client.GetAsync("authentication/type");
        if (authenticationTypeGetResponce.IsSuccessStatusCode)
        {
          var authenticationTypeTask = authenticationTypeGetResponce.Content.ReadAsAsync<AuthenticationType>();
          // The body is read by blocking on the task rather than awaiting it. The result is then
          // compared with the CloudLink member of the authentication type enum.
          authenticationTypeTask.Wait();
          if (authenticationTypeTask.Result.Equals(AuthenticationType.CloudLink))
          {
            mIsCloudLinkAuthentication = true;
          }
        }
      }

      // Account tags are updated on the thread pool and not awaited. Device loading starts at
      // once, and an exception from the tag update does not reach Start.
      Task.Run(async () => await UpdateAccountTags());
      // LoadDevices reads mIsCloudLinkAuthentication, so it has to come after the authentication
      // check above.
      await this.LoadDevices();
    }

    /// <summary>
    /// Only local state is cleared, through the device manager and the token service. No user, tag
    /// or presentity is removed from the cloud.
    /// </summary>
    public async Task Stop() {
      this.IsRunning = false;
      Logger.Log(this, Level.Info, "Stopping Configuration Service");

      mDeviceManagerService.DeleteDevices();
      mTokenService.DeleteTokens();
    }

    /// <summary>
    /// Stop and Start run in sequence, so the authentication type is checked again and all devices
    /// are reloaded from scratch.
    /// </summary>
    public async Task Restart() {
      await this.Stop();
      await this.Start();
    }

    /// <summary>
    /// Maps the employee to a cloud user and tag, upserts the user by cloud id or by email, and on
    /// success stores the returned id on the model and refreshes its cache entry. Returns the id,
    /// which UpsertUser may leave empty.
    /// </summary>
    public async Task<String> UpsertEmployee(EmployeeModel employeeModel) {
      var cloudlinkUser = employeeModel.ToUser();
      var userTag = employeeModel.CreateUserTag();

      var nickname = employeeModel.UseAgentNickname;
      Logger.Log(Level.Info, mSyncToken, "Writeback request recieved - 'UseAgentNickname' {0} on MediaServer. Employee {1} - {2} (Nickname:{3}, IsChatEnabled: {4})", nickname ? "Enabled" : "Disabled", employeeModel.DeviceId, employeeModel.GetDeviceName(), cloudlinkUser.NickName, employeeModel.IsChatEnabled);
      // A null, empty or all-zero GUID id means the employee has no cloud user yet, so the email
      // is passed as the lookup key. UpsertUser then searches by that email.
      var cloudlinkUserId = string.IsNullOrEmpty(employeeModel.CloudlinkId) || employeeModel.CloudlinkId == Guid.Empty.ToString() ?
        await this.UpsertUser(employeeModel.Email, cloudlinkUser, userTag) :
        await this.UpsertUser(employeeModel.CloudlinkId, cloudlinkUser, userTag);

      // An empty id leaves the model's CloudlinkId and the cache unchanged. A
      // CloudlinkConfigurationException from UpsertUser is not caught here and reaches the caller.
      if (!string.IsNullOrEmpty(cloudlinkUserId)) {
        employeeModel.CloudlinkId = cloudlinkUserId;
        await LoadDevice(employeeModel);
      }

      return cloudlinkUserId;
    }

    /// <summary>
    /// In every path the cached device is unloaded. The "DraleLioBusiness" tag is removed only when
    /// the cloud user could be fetched.
    /// </summary>
    public async Task DeleteEmployee(Guid deviceId) {
      Logger.Log(Level.Info, mSyncToken, "Writeback Delete request recieved - Employee Id {0}", deviceId);
      var employeeModel = this.mDeviceManagerService.GetEmployee(deviceId);
      // No cloud call is made when the employee is not cached or has no cloud id. Either case
      // counts as "user not found".
      var user = employeeModel == null || string.IsNullOrEmpty(employeeModel.CloudlinkId) ? null : await this.mCloudlinkAdminService.GetUser(employeeModel.CloudlinkId);
      if (user == null) {
        if (employeeModel != null) {
          Logger.Log(Level.Error, mSyncToken, string.Format("Error getting user for employee Id {0} ({1}, Cloudlink UserId {2})", employeeModel.DeviceId, employeeModel.GetDeviceName(), employeeModel.CloudlinkId));
        }
        else {
          Logger.Log(Level.Error, mSyncToken, string.Format("Error getting user for employee Id {0}", deviceId));
        }
        await UnloadDevice(deviceId, true);
      }
      else {
        // employeeModel cannot be null here, because user is only fetched when a cached employee
        // exists.
        Logger.Log(Level.Info, mSyncToken, "Removing DraleLio Employee {0} - {1} from cache.", deviceId, employeeModel.GetDeviceName());
        await UnloadDevice(deviceId, true);
        Logger.Log(Level.Info, mSyncToken, "Removing DraleLio Tag for Employee {0} - {1}", deviceId, employeeModel.GetDeviceName());
        // Only the "DraleLioBusiness" tag is removed. The cloud user itself is left in place.
        await mCloudlinkAdminService.DeleteUserTag(user.UserId, "DraleLioBusiness");
      }
    }

    /// <summary>
    /// LoadDevice also fetches a guest token for the server and re-upserts the contact center
    /// presentity.
    /// </summary>
    public async Task UpsertMediaServer(MediaServerModel deviceModel) {
      await LoadDevice(deviceModel);
    }

    public async Task DeleteMediaServer(Guid deviceId) {
      await UnloadDevice(deviceId, true);
    }

    /// <summary>
    /// Caches the queue and fetches its guest token first, then creates or updates its presentity
    /// and business-hours source from the model passed in.
    /// </summary>
    public async Task UpsertQueue(QueueModel deviceModel) {
      await LoadDevice(deviceModel);
      await UpsertDevicePresentity(deviceModel);
    }

    /// <summary>
    /// The presentity is removed before the cache entry, keyed by the device id as a string.
    /// </summary>
    public async Task DeleteQueue(Guid deviceId) {
      await DeleteDevicePresentity(deviceId.ToString());
      await this.UnloadDevice(deviceId, true);
    }

    public bool DeviceExists(Guid deviceId) {
      return this.mDeviceManagerService.DeviceExists(deviceId);
    }

    /// <summary>
    /// Checks the cache first, then asks the Dralelio configuration service for an employee, a
    /// queue and then a media server with this id, stopping at the first hit. This always uses that
    /// service, whatever mConfigProvider says.
    /// </summary>
    public async Task<bool> LoadDeviceById(Guid deviceId) {
      if (this.DeviceExists(deviceId)) return true;

      var employee = await this.TryLoadEmployeeById(deviceId);
      if (employee != null) return true;

      var queue = await this.TryLoadQueueById(deviceId);
      if (queue != null) return true;

      var mediaServer = await this.TryLoadMediaServerById(deviceId);
      if (mediaServer != null) return true;

      return false;
    }

    /// <summary>
    /// The model goes into the cache before any token work, so the entry stays even if a later step
    /// fails. Every exception is caught and logged here, so callers never see a failure.
    /// </summary>
    public async Task LoadDevice(DeviceModel deviceModel) {
      try {
        var deviceExists = mDeviceManagerService.DeviceExists(deviceModel.DeviceId);
        Logger.Log(this, Level.Debug, "{0} Device {1} - {2}", deviceExists ? "Reloading" : "Loading", deviceModel.DeviceId, deviceModel.GetDeviceName());
        mDeviceManagerService.InsertUpdate(deviceModel);

        var mediaServer = deviceModel as MediaServerModel;
        var queue = deviceModel as QueueModel;
        var employee = deviceModel as EmployeeModel;
        // Media servers and queues get guest tokens. Employees get user tokens only when the
        // CacheUserTokens setting is on, and other device types get no token.
        if (mediaServer != null || queue != null) {
          Logger.Log(this, Level.Debug, "Getting Token for Device {0} - {1}", deviceModel.DeviceId, deviceModel.GetDeviceName());
          await mCloudlinkAuthService.GetGuestToken(deviceModel.DeviceId, deviceModel.GetDisplayName());
          if (queue != null) {
            // A queue with no schedule is fetched again from the configuration service and reread
            // from the cache. If that fetch returns null, the queue keeps a null schedule and only
            // the log below is skipped.
            if (queue.BusinessSchedule == null) {
              var updatedQueue = await mDralelioConfigService.GetQueue(queue.DeviceId);
              if (updatedQueue != null) {
                mDeviceManagerService.InsertUpdate(updatedQueue);
                queue = mDeviceManagerService.GetQueue(queue.DeviceId);
              }
            }

            if (queue.BusinessSchedule != null) {
              Logger.Log(this, Level.Debug, "Loaded Schedule for Device {0} - {1}", queue.DeviceId, queue.BusinessSchedule.Description());
            }
          }
          else if (mediaServer != null) {
            // Loading any media server refreshes the contact center presentity and its queue-limit
            // source as well.
            var contactCenter = mDeviceManagerService.GetContactCenter();
            await UpsertDevicePresentity(contactCenter);
          }
        }
        else if (employee != null && Settings.Default.CacheUserTokens) {
          Logger.Log(this, Level.Debug, "Getting Token for Employee {0} - {1}", deviceModel.DeviceId, deviceModel.GetDeviceName());
          await mCloudlinkAuthService.GetUserToken(employee.Email, employee.CloudlinkId);
        }
      }
      catch (Exception x) {
        Logger.Log(this, Level.Error, "An error occurred loading device {0} - {1}", deviceModel.DeviceId, deviceModel.GetDeviceName());
        Logger.Log(this, x);
      }
    }

    /// <summary>
    /// An id that is not cached does nothing. Tokens are deleted only for queues and media servers,
    /// and errors are logged rather than thrown.
    /// </summary>
    public async Task UnloadDevice(Guid deviceId, Boolean delete) {
      try {
        var device = this.mDeviceManagerService.GetDevice(deviceId);
        if (device != null) {
          var queue = device as QueueModel;
          var mediaServer = device as MediaServerModel;
          if (queue != null || mediaServer != null) {
            Logger.Log(this, Level.Debug, "Deleting Token for Device {0} - {1}", device.DeviceId, device.GetDeviceName());
            this.mTokenService.DeleteToken(deviceId);
          }

          Logger.Log(this, Level.Debug, "Unloading Device {0} - {1}", device.DeviceId, device.GetDeviceName());
          mDeviceManagerService.Delete(device);
        }
      }
      catch (Exception x) {
        Logger.Log(this, Level.Error, "An error ocurred Unloading device with Id {0}", deviceId.ToString());
        Logger.Log(this, x);
      }
    }

    public async Task UnloadDevices(Boolean delete) {
      IEnumerable<MediaServerModel> mediaServers = mDeviceManagerService.GetMediaServers();
      IEnumerable<QueueModel> queues = mDeviceManagerService.GetQueues();
      IEnumerable<EmployeeModel> employees = mDeviceManagerService.GetEmployees();
      // Union removes duplicates, so an id cached under more than one type is unloaded once. All
      // unloads then run concurrently.
      var devices = mediaServers.Select(m => m.DeviceId).Union(queues.Select(q => q.DeviceId)).Union(employees.Select(e => e.DeviceId)).ToList();
      var unloadTask = devices.Select(async id => await this.UnloadDevice(id, delete));
      await Task.WhenAll(unloadTask);
    }

    /// <summary>
    /// Sends a PUT to the application endpoint with a JSON body of the form {"redirectUris":
    /// [...]}, using the client bearer token. With Newtonsoft's default settings a null array is
    /// written as null. The response is returned as is, so the caller has to check the status.
    /// </summary>
    public async Task<HttpResponseMessage> UpdateAuthenticationCodeRedirectUris(string[] redirectUris = null)
    {
      // The client is disposed when the method returns. PutAsync buffers the response content by
      // default, so the caller can still read it.
      using var client = new HttpClient();

      var redirectUrisData = new
      {
        redirectUris
      };

      client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", mTokenService.CloudlinkClientToken.Token.AccessToken);
      var stringContent = new StringContent(JsonConvert.SerializeObject(redirectUrisData), Encoding.UTF8, "application/json");
      var url = GetCloudLinkApplicationsUrl();
      var response = await client.PutAsync(url, stringContent);

      return response;
    }

    /// <summary>
    /// Uses the same endpoint and token as the update above and returns the raw response without
    /// checking its status.
    /// </summary>
    public async Task<HttpResponseMessage> GetAuthenticationCodeRedirectUris()
    {
      using var client = new HttpClient();
      client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", mTokenService.CloudlinkClientToken.Token.AccessToken);
      var url = GetCloudLinkApplicationsUrl();
      var response = await client.GetAsync(url);

      return response;
    }

    /// <summary>
    /// Resolved on each access instead of in the constructor.
    /// </summary>
    private ISyncService SyncService => mKernel.Get<ISyncService>();   

    /// <summary>
    /// cloudlinkId may hold an email when the employee has no cloud id yet. The method finds the
    /// user by id or by email, refuses an email already owned by a different user, then creates or
    /// updates the user and its "DraleLioBusiness" tag. It returns the id reported by the create or
    /// update call.
    /// </summary>
    private async Task<string> UpsertUser(string cloudlinkId, User cloudlinkUser, AdminService.AdminTag userTag) {
      var cloudlinkUserId = string.Empty;
      var name = cloudlinkUser.Name;
      Logger.Log(Level.Debug, mSyncToken, "Looking for Cloudlink User {0} - {1}", cloudlinkId, name);
      var existingUser = await mCloudlinkAdminService.GetUser(cloudlinkId);
      // The email fallback is skipped when the key already is the email, so the same lookup is not
      // made twice.
      if (existingUser == null && cloudlinkId != cloudlinkUser.Email) {
      // Getting Cloudlink User may fail if email address is different than cloudlink id so we search from email address
       Logger.Log(Level.Debug, mSyncToken, "Cloudlink User {0} - {1} not found. Searching for using with email {2}", cloudlinkId, name, cloudlinkUser.Email);
        existingUser = await mCloudlinkAdminService.GetUser(cloudlinkUser.Email);
      }
      // This guards an email change. If the found user has email A, the model has email B, and B
      // already belongs to another user, the method throws and nothing is written.
      if (existingUser != null && existingUser.Email != cloudlinkUser.Email) {
        Logger.Log(Level.Debug, mSyncToken, "Cloudlink User {0} - {1} found. Email addresses do not match. Validating change.", cloudlinkId, name);
        var userEmail = await mCloudlinkAdminService.GetUser(cloudlinkUser.Email);
        if (userEmail != null && existingUser.UserId != userEmail.UserId) {
          Logger.Log(Level.Error, mSyncToken, "Unable to update Cloudlink User {0} - {1}. A different user exists with this email address : {2} - {3}", existingUser.UserId, existingUser.Email, userEmail.UserId, userEmail.Email);
          throw new CloudlinkConfigurationException(string.Format("Email Address {0} is already in use by another Cloudlink User", cloudlinkUser.Email));
        }
      }
      // A new user is created, then updated with the same model under the new id, and then tagged.
      if (existingUser == null) {
        Logger.Log(Level.Debug, mSyncToken, "Cloudlink User {0} - {1} not found. Creating User...", cloudlinkUser.Email, name);
        var newUser = await mCloudlinkAdminService.CreateUser(cloudlinkUser);
        Logger.Log(Level.Debug, mSyncToken, "Cloudlink User {0} - {1} Created.", newUser.UserId, name);
        cloudlinkUserId = newUser.UserId;

        Logger.Log(Level.Debug, mSyncToken, "Updating Cloudlink User {0} - {1} (NickName:{2})...", cloudlinkId, name, cloudlinkUser.NickName);
        await mCloudlinkAdminService.UpdateUser(cloudlinkUserId, cloudlinkUser);
        Logger.Log(Level.Debug, mSyncToken, "Updating Cloudlink User {0} - {1} complete.", cloudlinkUserId, name);

        Logger.Log(Level.Debug, mSyncToken, "Updating tags for User {0} - {1}", cloudlinkUserId, name);
        await mCloudlinkAdminService.CreateUserTag(cloudlinkUserId, userTag);
        Logger.Log(Level.Debug, mSyncToken, "Created tag for User {0} - {1}", cloudlinkUserId, name);
      }
      else {
        Logger.Log(Level.Debug, mSyncToken, "User found. Updating Cloudlink User {0} - {1} (NickName:{2})...", cloudlinkId, name, cloudlinkUser.NickName);
        // The update is keyed by the found user's own id, which may differ from cloudlinkId when
        // the user was found by email. The id returned is the one from the update result.
        var updatedUser = await mCloudlinkAdminService.UpdateUser(existingUser.UserId, cloudlinkUser);
        cloudlinkUserId = updatedUser.UserId;
        Logger.Log(Level.Debug, mSyncToken, "Updated User {0} - {1}", cloudlinkId, name);

        // The existing tag is looked up under the fixed key "DraleLioBusiness". The update or
        // create call sends the whole userTag built from the employee.
        var existingTag = await mCloudlinkAdminService.GetUserTag(cloudlinkUserId, "DraleLioBusiness");
        if (existingTag != null) {
          Logger.Log(Level.Debug, mSyncToken, "Updating tag for User {0} - {1}", cloudlinkId, name);
          existingTag = await mCloudlinkAdminService.UpdateUserTag(cloudlinkUserId, userTag);
          Logger.Log(Level.Debug, mSyncToken, "Updated tag for User {0} - {1}", cloudlinkId, name);
        }
        else {
          Logger.Log(Level.Debug, mSyncToken, "Dralelio Tag not found. Creating tag for User {0} - {1}", cloudlinkId, name);
          await mCloudlinkAdminService.CreateUserTag(cloudlinkUserId, userTag);
          Logger.Log(Level.Debug, mSyncToken, "Created tag for User {0} - {1}", cloudlinkId, name);
        }
      }

      return cloudlinkUserId;
    }

    /// <summary>
    /// Gets or creates the queue's presentity by principal id and updates its extended data only
    /// when RequiresUpdate says so. It then makes sure a business-hours source exists, writes the
    /// schedule status to it and audits the queue's presence.
    /// </summary>
    private async Task UpsertDevicePresentity(QueueModel queue) {
      Token[] tokens = { mSyncToken, mPresenceToken };
      this.MultiLog(Level.Info, tokens, "Writeback request received - Queue {0} - {1}", queue.DeviceId, queue.Name);
      bool create = false;
      var presentity = await this.mCloudlinkPresenceService.GetPresentity(queue.GetPrincipalId());
      if (presentity == null) {
        this.MultiLog(Level.Info, tokens, "Presentity not found for Queue {0} - {1}. Creating new", queue.DeviceId, queue.Name);
        create = true;
        presentity = await this.mCloudlinkPresenceService.CreatePresentity(queue.GetPrincipalId());
      }
      else {
        this.MultiLog(Level.Info, tokens, "Presentity Found for Queue {0} - {1}", queue.DeviceId, queue.Name);
      }

      if (presentity.RequiresUpdate(queue)) {
        this.MultiLog(Level.Info, tokens, "Updating Presentity for Queue {0} - {1}.", queue.DeviceId, queue.Name);
        await this.mCloudlinkPresenceService.UpdatePresentity(queue.GetPrincipalId(), queue.GetPresenceExtendedData());
      }
      else {
        this.MultiLog(Level.Info, tokens, "Presentity Up to Date for Queue {0} - {1}", queue.DeviceId, queue.Name);
      }

      var businessHours = await this.mCloudlinkPresenceService.GetSource(presentity.PrincipalId, "businessHours");
      if (businessHours == null) {
        // The "not found" message is logged only for an existing presentity. A presentity created
        // just above is expected to lack the source.
        if (!create) {
          this.MultiLog(Level.Info, tokens, "Business Hours Presence Source not found for Queue {0} - {1}. Creating new", queue.DeviceId, queue.Name);
        }
        businessHours = await this.mCloudlinkPresenceService.CreateSource(presentity.PrincipalId, "businessHours");
      }

      // Status and reason are recomputed from the schedule on every call, so the source is
      // rewritten even when the presentity itself was already up to date.
      var status = queue.GetScheduleStatus();
      var statusReason = queue.GetScheduleStatusReason();

      this.MultiLog(Level.Info, tokens, "Updating Business Hours Presence Source Queue {0} - {1}. {2} {3}", queue.DeviceId, queue.Name, status.ToEnumMember(), statusReason);
      await this.mCloudlinkPresenceService.UpdateSource(businessHours, status, statusReason);
      await this.mPresenceAuditorService.AuditPresence(queue);
    }

    /// <summary>
    /// Unlike the queue overload, this always updates the presentity data. It keeps a "queueLimit"
    /// source whose status comes from the contact center's limit.
    /// </summary>
    private async Task UpsertDevicePresentity(ContactCenterModel contactCenter) {
      Logger.Log(Level.Info, mPresenceToken, "Writeback request recieved - Contact Center {0}", contactCenter.Name);
      bool create = false;
      var presentity = await this.mCloudlinkPresenceService.GetPresentity(contactCenter.GetPrincipalId());
      if (presentity == null) {
        Logger.Log(Level.Info, mPresenceToken, "Presentity not found for Contact Center {0}. Creating new", contactCenter.Name);
        create = true;
        presentity = await this.mCloudlinkPresenceService.CreatePresentity(contactCenter.GetPrincipalId());
      }
      else {
        Logger.Log(Level.Info, mPresenceToken, "Presentity Found for Contact Center {0}", contactCenter.Name);
      }

      Logger.Log(Level.Info, mPresenceToken, "Updating Presentity for Contact Center {0}", contactCenter.Name);
      await this.mCloudlinkPresenceService.UpdatePresentity(contactCenter.GetPrincipalId(), contactCenter.GetPresenceExtendedData());

      var limit = await this.mCloudlinkPresenceService.GetSource(presentity.PrincipalId, "queueLimit");
      if (limit == null) {
        if (!create) {
          Logger.Log(Level.Info, mPresenceToken, "Queue Limit Presence Source not found for Contact Center {0}. Creating new", contactCenter.Name);
        }
        limit = await this.mCloudlinkPresenceService.CreateSource(presentity.PrincipalId, "queueLimit");
      }

      var status = contactCenter.GetLimitStatus();
      var statusReason = contactCenter.GetLimitStatusReason();

      Logger.Log(Level.Info, mPresenceToken, "Updating Queue Limit Presence Source Contact Center {0}. {1} {2}", contactCenter.Name, status.ToEnumMember(), statusReason);
      await this.mCloudlinkPresenceService.UpdateSource(limit, status, statusReason);
      await this.mPresenceAuditorService.AuditPresence(contactCenter);
    }

    /// <summary>
    /// The delete call is made only when the presentity exists. For an unknown id only the request
    /// is logged.
    /// </summary>
    private async Task DeleteDevicePresentity(String deviceId) {
      Logger.Log(Level.Info, mSyncToken, "Writeback Delete request recieved - Device Id {0}", deviceId);
      var presentity = await this.mCloudlinkPresenceService.GetPresentity(deviceId);
      if (presentity != null) {
        Logger.Log(Level.Info, mSyncToken, "Deleting Presentity for Device Id {0}", deviceId);
        await this.mCloudlinkPresenceService.DeletePresentity(deviceId);
      }
    }

    /// <summary>
    /// The provider load comes first so that the cloud step can count cached media servers and
    /// compare cloud records with the cache.
    /// </summary>
    private async Task LoadDevices() {
      await LoadDevicesFromDralelio();
      await LoadDevicesFromCloudlink();
    }

    private async Task LoadDevicesFromDralelio() {

      Logger.Log(this, Level.Info, "Loading Devices from Dralelio");
      var configProviderName = mConfigProvider.ToEnumMember();
      Logger.Log(this, Level.Info, "Using Config Provider : {0}", configProviderName);
      IEnumerable<EmployeeModel> employees;
      // Any provider value other than DraleLioConfig selects the SDK service.
      var configProvider = mConfigProvider == ConfigProvider.DraleLioConfig ? (IConfigProvider)mDralelioConfigService : (IConfigProvider)mRenvoVikService;

      Logger.Log(this, Level.Info, "Loading Contact Center");
      // A new contact center model replaces the cached one on every load, before any media server
      // is loaded, because loading a media server reads it.
      mDeviceManagerService.SetContactCenter(new ContactCenterModel(this.mSkillgroupId));

      var loadMediaTasks = new List<Task>();

      Logger.Log(this, Level.Info, "Loading media servers");
      var mediaServers = await configProvider.GetMediaServers();
      Logger.Log(this, Level.Debug, "Fetched {0} media server(s)", mediaServers.Count());
      // Queues are fetched only when at least one media server exists. All media servers finish
      // loading before the queue tasks are created.
      if (mediaServers.Any()) {
        Logger.Log(this, Level.Info, "Loading queues");
        var queues = await configProvider.GetQueues();
        Logger.Log(this, Level.Debug, "Fetched {0} queue(s)", queues.Count());

        Logger.Log(this, Level.Info, "Starting to load media servers");
        await Task.WhenAll(mediaServers.Select(async m => await LoadDevice(m)));
        Logger.Log(this, Level.Info, "Finished loading media servers");

        // AddRange enumerates the query, so the queue loads start here and run alongside the
        // employee work that follows. They are awaited together at the end.
        loadMediaTasks.AddRange(queues.Select(async q => await LoadDevice(q)));

        Logger.Log(this, Level.Info, "Loading {0} devices", loadMediaTasks.Count);
      }
      else {
        Logger.Log(this, Level.Info, "Skipping Loading Media Servers and Queue from DraleLio. No Local Media Servers exist.");
      }

      Logger.Log(this, Level.Info, "Loading employees");
      // Employees are fetched and loaded whether or not any media server exists.
      employees = await configProvider.GetEmployees();
      Logger.Log(this, Level.Debug, "Fetched {0} employee(s)", employees.Count());

      loadMediaTasks.AddRange(employees.Select(async e => await LoadDevice(e)));

      if (mIsCloudLinkAuthentication)
      {
        Logger.Log(this, Level.Info, "Loading missing employees for CloudLink authentication.");
        var missingEmployees = await configProvider.GetMissingCloudLinkAuthenticationEmployees();
        Logger.Log(this, Level.Info, "Fetched {0} missing employee(s)", missingEmployees.Count());

        // Both tasks for a missing employee run concurrently. CreateUser also reloads the device
        // through UpsertEmployee when an id comes back, so that employee may be loaded more than
        // once.
        loadMediaTasks.AddRange(missingEmployees.Select(async e => await CreateUser(e))); 
        loadMediaTasks.AddRange(missingEmployees.Select(async e => await LoadDevice(e)));
      }
      else
      {    
        Logger.Log(this, Level.Info, "Skipping Loading missing employees for CloudLink authentication. Authentication type is NOT CloudLink.");
        var employeeList = employees.ToList(); 
        foreach (var employee in employeeList)
        {
          // Only employees with a cloud id that are neither chat-enabled nor supervisors are
          // passed to DeleteEmployee, one after another. For example, an employee with an id and
          // chat disabled loses its tag and cache entry, while one with chat enabled is kept.
          if (!employee.CloudlinkId.IsNullOrEmpty() && employee.IsChatEnabled == false && employee.IsSupervisor == false )
          {
            Logger.Log(this, Level.Info, "Delete CloudLink user [{0}], CloudLinkId [{1}].", employee.Name, employee.CloudlinkId);
            await this.DeleteEmployee(employee.DeviceId);
          }
        }            
      }

      // Waits for queue loads, employee loads and any user creations started above.
      await Task.WhenAll(loadMediaTasks);
    }

    private async Task LoadDevicesFromCloudlink() {
      // The cloud step runs when the cache holds media servers or when CloudLink authentication is
      // in use, and is skipped otherwise.
      if(this.mDeviceManagerService.MediaServers > 0 || mIsCloudLinkAuthentication) {
        Logger.Log(this, Level.Info, "Loading Devices from Cloudlink");
        // Presentities and users load concurrently.
        await Task.WhenAll(LoadPresentities(), LoadUsers());
      }
      else {
        Logger.Log(this, Level.Info, "Skipping Loading Devices from Cloudlink. No Local Media Servers exist nor it is CloudLink authentication.");
      }
    }

    /// <summary>
    /// Refreshes every cloud presentity, then creates presentities for the contact center and any
    /// cached queue that had none. For example, with cached queues A and B and cloud presentities
    /// for A and the contact center, only B gets a new one.
    /// </summary>
    private async Task LoadPresentities() {
      Logger.Log(this, Level.Info, "Loading presentities from Cloudlink");

      var presentities = await this.mCloudlinkPresenceService.GetPresentities();

      var loadPresentitiesTasks = presentities.Embedded.Items.Select(async p => await LoadPresentity(p));
      await Task.WhenAll(loadPresentitiesTasks);

      // The contact center is always a candidate, so it gets a presentity here if the cloud has
      // none under its principal id.
      var devices = new List<DeviceModel> { mDeviceManagerService.GetContactCenter() };
      devices.AddRange(mDeviceManagerService.GetQueues().ToList());

      var presentityIds = presentities.Embedded.Items.Select(presentity => presentity.PrincipalId).ToList();
      var missingDevices = devices.Where(d => !presentityIds.Contains(d.GetPrincipalId()));

      var createPresentityTasks = missingDevices.Select(async d => await CreateDevicePresentity(d));
      await Task.WhenAll(createPresentityTasks);
    }

    private async Task CreateDevicePresentity(DeviceModel device) {
      if (device is QueueModel) {
        Logger.Log(this, Level.Debug, "Presentity not found for DraleLio device {0} - {1}. Creating Presentity.", device.GetPrincipalId(), device.Name);
        await UpsertDevicePresentity(device as QueueModel);
      }
      else if (device is ContactCenterModel) {
        Logger.Log(this, Level.Debug, "Presentity not found for {0}. Creating Presentity.", device.GetPrincipalId());
        await UpsertDevicePresentity(device as ContactCenterModel);
      }
    }

    /// <summary>
    /// A principal id that parses as a GUID is matched against cached queues, and one equal to
    /// mSkillgroupId is treated as the contact center. Any other id, or a GUID with no cached
    /// queue, is ignored, and errors are logged rather than thrown.
    /// </summary>
    private async Task LoadPresentity(Presentity presentity) {
      try {
        String deviceName;
        if (Guid.TryParse(presentity.PrincipalId, out Guid deviceId)) {
          QueueModel queue = mDeviceManagerService.GetQueue(deviceId);
          if (queue != null) {
            deviceName = string.Format("{0} - {1}", queue.DeviceId, queue.Name);
            if (presentity.RequiresUpdate(queue)) {
              Logger.Log(this, Level.Debug, "Presentity found for Queue {0}. Updating", deviceName);
              var updatedPresentity = await this.mCloudlinkPresenceService.UpdatePresentity(presentity.PrincipalId, queue.GetPresenceExtendedData());
              Logger.Log(this, Level.Debug, "Presentity updated for Queue {0}.", deviceName);
            }
            else {
              Logger.Log(this, Level.Debug, "Presentity up to date for Queue {0}.", deviceName);
            }

            Logger.Log(this, Level.Debug, "Checking Presentity Sources for Queue {0}.", deviceName);
            var sources = await this.mCloudlinkPresenceService.GetSources(presentity.PrincipalId);
            // A queue presentity must have a business-hours source. A "queueLimit" source, which
            // belongs on the contact center, is deleted from it.
            if (sources.Embedded.Items.All(source => source.SourceId != "businessHours")) {
              Logger.Log(this, Level.Debug, "Creating Business Hours Source for Queue {0}.", deviceName);
              var businessHoursSource = await this.mCloudlinkPresenceService.CreateSource(presentity.PrincipalId, "businessHours");
              Logger.Log(this, Level.Debug, "Created Business Hours Source for Queue {0}.", deviceName);
            }

            if (sources.Embedded.Items.Any(source => source.SourceId == "queueLimit")) {
              Logger.Log(this, Level.Debug, "Deleting Queue Limit Source for Queue {0}.", deviceName);
              var rel = await this.mCloudlinkPresenceService.DeleteSource(presentity.PrincipalId, "queueLimit");
              if (rel != null) {
                Logger.Log(this, Level.Debug, "Deleted Queue Limit Source for Queue {0}.", deviceName);
              }
            }

            Logger.Log(this, Level.Debug, "Presentity Sources up to date for Queue {0}.", deviceName);
          }
        }
        else if (presentity.PrincipalId == mSkillgroupId) {
          var contactCenter = mDeviceManagerService.GetContactCenter();
          // The contact center is recreated if the cache has none, so the upsert below always has
          // a model to use.
          if (contactCenter == null) {
            mDeviceManagerService.SetContactCenter(new ContactCenterModel(this.mSkillgroupId));
            contactCenter = mDeviceManagerService.GetContactCenter();
          }

          deviceName = presentity.PrincipalId;
          Logger.Log(this, Level.Debug, "Presentity found for ContactCenter {0}.", deviceName);

          Logger.Log(this, Level.Debug, "Checking Presentity Sources for ContactCenter {0}.", deviceName);
          var sources = await this.mCloudlinkPresenceService.GetSources(presentity.PrincipalId);
          if (sources.Embedded.Items.All(source => source.SourceId != "queueLimit")) {
            Logger.Log(this, Level.Debug, "Creating Queue Limit Source for ContactCenter {0}.", deviceName);
            var limitSource = await this.mCloudlinkPresenceService.CreateSource(presentity.PrincipalId, "queueLimit");
            Logger.Log(this, Level.Debug, "Created Queue Limit Source for ContactCenter {0}.", deviceName);
          }

          // The full upsert follows, which also updates the presentity data, writes the limit
          // status and audits presence.
          await this.UpsertDevicePresentity(contactCenter);
        }
      }
      catch (Exception x) {
        Logger.Log(this, Level.Error, "An Error occurred loading presentity {0}", presentity.PrincipalId);
        Logger.Log(this, x);
      }
    }

    /// <summary>
    /// Only users tagged "DraleLioBusiness" with a non-null tag set are loaded. Every cached employee
    /// whose cloud id is not among them gets a new user.
    /// </summary>
    private async Task LoadUsers() {
      Logger.Log(this, Level.Info, "Loading users from Cloudlink");
      var users = await this.mCloudlinkAdminService.GetUsersWithTags("DraleLioBusiness");

      // Users whose tags are null are dropped here. Because they are also left out of
      // cloudlinkIds, a cached employee pointing at such a user counts as missing.
      var cloudlinkUsers = users.Embedded.Items.Where(user => user.Tags != null).ToList();
      var loadUsersTasks = cloudlinkUsers.Select(async u => await this.LoadUser(u));
      await Task.WhenAll(loadUsersTasks);

      var loadedEmployees = mDeviceManagerService.GetEmployees().ToList();
      Logger.Log(this, Level.Info, "loadedEmployees contains:");
      foreach (var e in loadedEmployees )
      {
        Logger.Log(this, Level.Info, "loadedEmployee email: {0}, cloudlinkId: {1}, isChatEnabled: {2}", e.Email, e.CloudlinkId, e.IsChatEnabled);
      }

      var cloudlinkIds = cloudlinkUsers.Select(user => user.UserId).ToList();
      Logger.Log(this, Level.Info, "cloudlinkIds contains:");
      foreach (string id in cloudlinkIds)
      {
        Logger.Log(this, Level.Info, "cloudlinkId is {0}", id);
      }

      // Any cached employee whose CloudlinkId is not in the list is treated as missing, including
      // one with an empty id. Each of them goes to CreateUser.
      var missingEmployees = loadedEmployees.Where(emp => !cloudlinkIds.Contains(emp.CloudlinkId));
      Logger.Log(this, Level.Info, "missingEmployees contains:");
      foreach (var e in missingEmployees )
      {
        Logger.Log(this, Level.Info, "missing employee email: {0}, cloudlinkId: {1}, isChatEnabled: {2}", e.Email, e.CloudlinkId, e.IsChatEnabled);
      }

      var createTasks = missingEmployees.Select(async e => await CreateUser(e));
      await Task.WhenAll(createTasks);
    }

    /// <summary>
    /// Clears the nickname unless UseAgentNickname is set, upserts the cloud user, and queues a
    /// sync job carrying the returned id back to the local side. Errors are logged, so one failing
    /// employee does not stop the others.
    /// </summary>
    private async Task CreateUser(EmployeeModel employee) {
      try {

        var nickname = employee.UseAgentNickname;
        // This changes the model passed in, so the cleared nickname is also what UpsertEmployee
        // sends.
        employee.Nickname = nickname ? employee.Nickname : "";
        Logger.Log(this, Level.Info, "CreateUser - 'UseAgentNickname' {0} on MediaServer. Employee {1} - {2} (Nickname:{3})", nickname ? "Enabled" : "Disabled", employee.DeviceId, employee.GetDeviceName(), employee.Nickname);

        Logger.Log(this, Level.Debug, "Cloudlink User not found for DraleLio Employee {0} - {1}. Writing back Employee", employee.DeviceId, employee.GetDeviceName());
        var cloudlinkUserId = await this.UpsertEmployee(employee);
        employee.CloudlinkId = cloudlinkUserId;
        Logger.Log(this, Level.Debug, "Cloudlink User created for DraleLio Employee {0} - {1}. Cloudlink Id: {2} ", employee.DeviceId, employee.GetDeviceName(), cloudlinkUserId);

        // The job's device is built after CloudlinkId is set, so it carries the returned cloud id.
        this.SyncService.AddSyncJob(new SyncJob {
          JobType = SyncJobType.Update,
          DeviceId = employee.DeviceId,
          Device = employee.ToUser()
        });
      }
      catch (Exception x) {
        Logger.Log(this, Level.Error, "An Error occurred updated DraleLio Employee {0} - {1}", employee.DeviceId, employee.GetDeviceName());
        Logger.Log(this, x);
      }
    }

    /// <summary>
    /// Tries three routes in order: an employee already cached under this cloud id, the EmployeeId
    /// stored in the user's "DraleLioBusiness" tag, and finally a provider search by cloud id.
    /// </summary>
    private async Task LoadUser(User cloudlinkUser) {
      try {
        Logger.Log(this, Level.Debug, "Loading Cloudlink User {0} - {1}", cloudlinkUser.UserId, cloudlinkUser.Name);
        var employee = mDeviceManagerService.GetEmployee(cloudlinkUser.UserId);
        if (employee != null) {
          await CheckAndUpdate(cloudlinkUser, employee);
          return;
        }

        Logger.Log(this, Level.Debug, "Cloudlink User {0} - {1} not found in local devices. Checking Tag for Dralelio Id", cloudlinkUser.UserId, cloudlinkUser.Name);
        Dictionary<String, Object> tags = (Dictionary<String, Object>)cloudlinkUser.Tags;
        // Throws when the tags have no "DraleLioBusiness" key or are not dictionaries. The catch below
        // logs the error.
        Dictionary<string, object> dralelioTag = (Dictionary<string, object>)tags["DraleLioBusiness"];
        if (dralelioTag != null && dralelioTag.ContainsKey("EmployeeId")) {
          String dralelioDeviceId = dralelioTag["EmployeeId"].ToString();
          // new Guid throws on a value that is not a GUID, and the catch below logs it.
          employee = await mDralelioConfigService.GetEmployee(new Guid(dralelioDeviceId));
          if (employee == null) {
            Logger.Log(this, Level.Debug, "DraleLio Employee not found for Cloudlink User {0} - {1} using Dralelio Id {2}.", cloudlinkUser.UserId, cloudlinkUser.Name, dralelioDeviceId);
            return;
          }

          // A null, empty or all-zero GUID id counts as missing and takes the else branch.
          if (!string.IsNullOrEmpty(employee.CloudlinkId) && employee.CloudlinkId != Guid.Empty.ToString()) {
            await LoadDevice(employee);
            await CheckAndUpdate(cloudlinkUser, employee);
          }
          else {
            //Update Cloudlink with missing CloudlinkId.
            Logger.Log(this, Level.Debug, "Cloudlink User {0} - {1} found in DraleLio with Id {2} without CloudlinkId. Updating", cloudlinkUser.UserId, cloudlinkUser.Name, dralelioDeviceId);
            // The combined record is queued so the cloud id is written back locally. The cache is
            // then loaded with the id already set on the model.
            this.SyncService.AddSyncJob(new SyncJob {
              JobType = SyncJobType.Update,
              DeviceId = employee.DeviceId,
              Device = cloudlinkUser.Combine(employee)
            });
            employee.CloudlinkId = cloudlinkUser.UserId;
            await LoadDevice(employee);
          }
        }
        else {
          Logger.Log(this, Level.Debug, "Cloudlink User {0} - {1} Dralelio Id not found in Tag. Attempting to load from DraleLio using cloudlinkId", cloudlinkUser.UserId, cloudlinkUser.Name);
          // When found by cloud id, the employee is first written to the cloud without condition
          // and then compared with the cloud user it was found by.
          employee = await mDralelioConfigService.GetEmployeeByCloudlinkId(cloudlinkUser.UserId);
          if (employee != null) {
            Logger.Log(this, Level.Debug, "Cloudlink User {0} - {1} found in DraleLio by Cloudlink Id. Updating Cloudlink User.", cloudlinkUser.UserId, cloudlinkUser.Name);
            await UpsertEmployee(employee);
            await CheckAndUpdate(cloudlinkUser, employee);
          }
          else {
            Logger.Log(this, Level.Debug, "DraleLio Employee not found for Cloudlink User {0} - {1}", cloudlinkUser.UserId, cloudlinkUser.Name);
          }
        }
      }
      catch (Exception x) {
        Logger.Log(this, Level.Error, "An Error occurred loading Cloudlink User {0} - {1}", cloudlinkUser.UserId, cloudlinkUser.Name);
        Logger.Log(this, x);
      }
    }

    /// <summary>
    /// The newer side wins. If the cloud user is newer and the employee differs, a sync job carries
    /// the cloud user to the local side. If the employee is newer and the cloud user differs, the
    /// employee is upserted to the cloud. Otherwise nothing happens.
    /// </summary>
    private async Task CheckAndUpdate(User cloudlinkUser, EmployeeModel employee) {
      if (cloudlinkUser.IsNewer(employee) 
          && employee.RequiresUpdate(cloudlinkUser)) {
        Logger.Log(this, Level.Debug, "Cloudlink User {0} - {1} does not match loaded device. Adding Sync job.", cloudlinkUser.UserId, cloudlinkUser.Name);
        this.SyncService.AddSyncJob(new SyncJob {
          JobType = SyncJobType.Update,
          DeviceId = employee.DeviceId,
          Device = cloudlinkUser
        });
      }
      else if (employee.IsNewer(cloudlinkUser) 
              && cloudlinkUser.RequiresUpdate(employee)) {
        Logger.Log(this, Level.Debug, "Cloudlink User {0} - {1} does not match loaded device. Updating Cloudlink User.", cloudlinkUser.UserId, cloudlinkUser.Name);
        await UpsertEmployee(employee);
      }
    }

    private async Task UpdateAccountTags() {
      Logger.Log(this, Level.Info, "Updating DraleLio Version Tags on Cloudlink Account");
      // Both version tags are written in parallel, and each is created if missing.
      await Task.WhenAll(UpsertAccountTag("MiCCBProductVersion", Models.Version.ProductVersion), UpsertAccountTag("MiCCBServerVersion", Models.Version.ServerVersion));
    }

    /// <summary>
    /// Updates the account tag when GetAccountTag finds it and creates it otherwise.
    /// </summary>
    private async Task UpsertAccountTag(string tagId, string value) {
      var existingTag = await this.mCloudlinkAdminService.GetAccountTag(tagId);
      if (existingTag != null) {
        Logger.Log(this, Level.Debug, "Updating Account tag {0} - {1}", tagId, value);
        existingTag = await this.mCloudlinkAdminService.UpdateAccountTag(tagId, value);
        Logger.Log(this, Level.Verbose, "Updated Account tag {0} - {1}", tagId, value);
      }
      else {
        Logger.Log(this, Level.Debug, "Account Tag not found. Creating Account tag {0} - {1}", tagId, value);
        await this.mCloudlinkAdminService.CreateAccountTag(tagId, value);
        Logger.Log(this, Level.Verbose, "Created Account tag {0} - {1}", tagId, value);
      }
    }

    /// <summary>
    /// Returns the fetched employee after caching it, or null when the provider has none.
    /// LoadDevice swallows its own errors, so a non-null result does not prove the cache load
    /// succeeded.
    /// </summary>
    private async Task<EmployeeModel> TryLoadEmployeeById(Guid deviceId) {
      var emp = await this.mDralelioConfigService.GetEmployee(deviceId);
      if (emp != null) {
        await this.LoadDevice(emp);
        return emp;
      }
      return null;
    }

    /// <summary>
    /// Same pattern as the employee lookup, for queues. Loading a queue also fetches its guest
    /// token.
    /// </summary>
    private async Task<QueueModel> TryLoadQueueById(Guid deviceId) {
      var q = await this.mDralelioConfigService.GetQueue(deviceId);
      if (q != null) {
        await this.LoadDevice(q);
        return q;
      }
      return null;
    }

    /// <summary>
    /// Same pattern for media servers. Loading one also refreshes the contact center presentity.
    /// </summary>
    private async Task<MediaServerModel> TryLoadMediaServerById(Guid deviceId) {
      var ms = await this.mDralelioConfigService.GetMediaServer(deviceId);
      if (ms != null) {
        await this.LoadDevice(ms);
        return ms;
      }
      return null;
    }

    private string GetCloudLinkApplicationsUrl() {
      // The cloud name followed by a dot is added to the host only when IsDevCloud is set. The
      // path ends with the authentication client id.
      string url = string.Format("https://authentication.{0}api.vendor.example/2017-09-01/applications/{1}", CloudLinkGlobalSettings.IsDevCloud ? CloudLinkGlobalSettings.CloudLinkCloud + "." : string.Empty, CloudLinkGlobalSettings.CloudLinkAuthenticationClientId);
      return url;
    }
  }
}
