/*
 * Serves enterprise-level settings over HTTP: configuration backup and restore, reading and
 * updating the single enterprise record, client resync, and, on GCP-hosted machines, upgrade
 * control through instance metadata. Backup and restore requests only start work on
 * EnterpriseConfigService as long-running tasks and answer 202 at once. Callers then poll the
 * status endpoints, which read the responses and status strings held on the injected configuration
 * service. A completed backup's status carries a link to the backup file download endpoint.
 * License and authentication changes hand off to an external installer process started with built
 * command-line arguments, and the upgrade endpoint rewrites instance metadata and then restarts
 * the machine.
 */
namespace Elderix.DralelioConfig.Controllers
{
    using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;
    using Csla;
    using Google.Apis.Auth.OAuth2;
    using Google.Apis.Compute.v1;
    using Google.Apis.Compute.v1.Data;
    using Google.Apis.Services;
    using Google.Cloud.Storage.V1;
    using ikvm.extensions;
    using Elderix.DralelioConfig.Infrastructure;
    using Elderix.DralelioConfig.Models;
    using Elderix.DralelioConfig.Provider;
    using Elderix.DralelioConfig.Services;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using NSwag.Annotations;
    using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.EnterpriseServices.Client;
    using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
    using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
    using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using System.Web.Http;
    using System.Web.Http.Description;
    using System.Web.Http.Results;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Query;
    using File = System.IO.File;
    using Settings = jaltaRen.BAL.Settings;

    /// <summary>
    /// Web API controller for the enterprise routes. The backup and restore actions gate on
    /// CheckAccess with the management console access id. The enterprise write actions compare the
    /// calling employee with the service identity and a security role. The upgrade, license and
    /// authentication actions require an Enterprise supervisor license.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/enterprise")]
    [OpenApiTag("Enterprise", Description = "Experimental<br />Provides access to enterprise level settings.")]
    public class EnterpriseController : BaseConfigApiController
    {
        private readonly IMessageIndexController mMessageIndexController;
        private readonly IVoiceIndexController mVoiceIndexController;
        private readonly ICaseIndexController mCaseIndexController;
        private readonly IContactIndexController mContactIndexController;
        private readonly ISearch mSearch;
        /// <summary>
        /// Backing field for the EnterpriseConfigService property. It stays null until the property
        /// is first read.
        /// </summary>
        private EnterpriseConfigService m_svc;

        /// <summary>
        /// Lazily created enterprise configuration service, shared by all actions of this
        /// controller instance and by the background backup and restore tasks they start.
        /// </summary>
        protected EnterpriseConfigService EnterpriseConfigService
        {
            get
            {
                // The first read creates the service through ServiceFactory and caches it. Later
                // reads return the cached instance, and the setter replaces it for all later
                // calls.
                return m_svc ?? (m_svc = ServiceFactory.Configuration.CreateEnterpriseConfigService());
            }
            set { m_svc = value; }
        }
        /// <summary>
        /// The same configuration object handed to the base class. The status endpoints read backup
        /// and restore state from it.
        /// </summary>
        private readonly Services.IConfiguration mConfigurationService;

        /// <summary>
        /// Project and zone are read from settings once, when the controller is constructed.
        /// GetUpgradeStatus uses these fields, while PostUpgrade reads the same settings again
        /// itself.
        /// </summary>
        private readonly string mGCPProject = jaltaRen.BAL.Settings.Common.GCPProject;
        private readonly string mGCPZone = jaltaRen.BAL.Settings.Common.GCPZone;

        /// <summary>
        /// Passes configuration and security to the base controller and keeps the injected index
        /// controllers, search and configuration service in fields.
        /// </summary>
        public EnterpriseController(Services.IConfiguration configuration, Services.ISecurity security,
                IMessageIndexController messageIndexController,
                IVoiceIndexController voiceIndexController,
                ICaseIndexController caseIndexController,
                IContactIndexController contactIndexController, ISearch search) : base(configuration, security)
        {
            mMessageIndexController = messageIndexController;
            mVoiceIndexController = voiceIndexController;
            mCaseIndexController = caseIndexController;
            mContactIndexController = contactIndexController;
            mSearch = search;
            mConfigurationService = configuration;
        }

        /// <summary>
        /// Restores from a backup file named in the query string. If the file is not already in
        /// App_Data, it is first fetched by a PowerShell download script. The work runs in the
        /// background and the call answers 202.
        /// </summary>
        [Route("restoregcp", Name = "restoreGCP")]
        public IHttpActionResult PostRestore([FromUri] string filename)
        {
            // mMmtConsoleAccess is set by its field initializer, which runs before any action, so
            // the check always sees the management console access id.
            if (!CheckAccess(mMmtConsoleAccess))
            {
                return Unauthorized();
            }

            Logger.Log(this, Level.Info, "RestoreGCP called");

            try
            {
                // Accepts only letters, digits, underscore, hyphen and dot, and rejects any "..".
                // For example, "cfg-1.zip" passes, "sub\cfg.zip" fails the pattern, and "cfg..zip"
                // fails the dot-dot test even though the pattern alone would allow it.
                if (string.IsNullOrEmpty(filename) || filename.Contains("..") || !Regex.IsMatch(filename, @"^[\w\-.]+$"))
                {
                    return BadRequest("Invalid file name");
                }

                // Restore files live in the App_Data folder of the DralelioConfig web site under
                // the install directory.
                string appDataDir = Path.Combine(jaltaRen.BAL.Settings.Common.InstallDir, @"WebSites\DralelioConfig\App_Data");
                Logger.Log(this, Level.Info, "Looking for backup file: {0}", appDataDir + "\\" + filename);
                if (!File.Exists(System.IO.Path.Combine(appDataDir, filename)))
                {
                    Logger.Log(this, Level.Info, "Backup file {0} needs to be retrieved from GCP", filename);
                    string scriptFilePath = Path.Combine(Settings.Common.InstallDir, "DownloadFile.ps1");
                    Logger.Log(Level.Info, "Path to ps script {0}", scriptFilePath);
                    // Script arguments are the literal "backups", the file name, and the App_Data
                    // path in single quotes, so that a path with spaces stays one argument.
                    string argumentsList = string.Format(@"{0} {1} '{2}'", "backups", filename, Path.Combine(jaltaRen.BAL.Settings.Common.InstallDir, @"WebSites\DralelioConfig\App_Data"));
                    Logger.Log(this, Level.Info, "powershell arguments are: {0}", argumentsList.ToString());
                    // After the script returns, existence is checked again below. A download that
                    // produced no file therefore ends in the "not received or unavailable" 400
                    // rather than an exception.
                    PowershellHelper.RunPowershellScript(scriptFilePath, argumentsList);
                    Logger.Log(this, Level.Info, "Backup file saved to AppData folder {0}", filename);
                }

                if (File.Exists(System.IO.Path.Combine(appDataDir, filename)))
                {
                    Logger.Log(this, Level.Info, "Restoring {0}", filename);

                    FileInfo finfo = new FileInfo(appDataDir + "\\" + filename);
                    // The extension is compared by ordinal string equality, so "backup.ZIP" is
                    // rejected as an invalid format.
                    if (finfo.Extension == ".zip")
                    {
                        RestoreRequest rr = new RestoreRequest()
                        {
                            FileName = jaltaRen.IO.PathConvert.ToNormalizedPath(finfo.FullName),
                            IsLocal = true
                        };
                        // The restore task is not awaited. The 202 returns immediately, exceptions
                        // thrown inside the task do not reach the catch below, and progress is
                        // read through GetRestoreStatus.
                        Task restoreTask = Task.Factory.StartNew(() => { return EnterpriseConfigService.Restore(rr); }, TaskCreationOptions.LongRunning);
                        return StatusCode(HttpStatusCode.Accepted);
                    }
                    else
                    {
                        Logger.Log(this, Level.Error, "Restore only support zip file {0}", finfo.Name);
                        return BadRequest("Invalid file format");
                    }
                }
                else
                {
                    return BadRequest("Backup file not received or unavailable");
                }
            }
            catch (Exception fault)
            {
                Logger.Log(this, fault);
                return InternalServerError(fault);
            }
        }

        /// <summary>
        /// Restore from an uploaded backup. The request must be multipart with exactly one file,
        /// which MyStreamProvider writes into App_Data before it is checked.
        /// </summary>
        [OpenApiOperationProcessor(typeof(Elderix.DralelioConfig.App_Start.FileUploadOperation))]
        [Route("restore", Name = "upload")]
        public async Task<IHttpActionResult> PostRestore()
        {
            if (!CheckAccess(mMmtConsoleAccess))
            {
                return Unauthorized();
            }

            Logger.Log(this, Level.Info, "Post Restore called");

            // This check sits outside the try, so a non-multipart body becomes a 415 response
            // through HttpResponseException rather than a 500.
            if (!Request.Content.IsMimeMultipartContent())
            {
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }

            MyStreamProvider provider = new MyStreamProvider(System.Web.Hosting.HostingEnvironment.MapPath("~/App_Data"));
            // The whole multipart body is read and the file part is written to disk before any
            // validation. The local file name comes from MyStreamProvider.
            await Request.Content.ReadAsMultipartAsync(provider);

            Logger.Log(this, Level.Info, "Backup file received");

            try
            {
                // Show all the file streams (ie Request.Files)
                if (provider.FileData.Any() && provider.FileData.Count == 1)
                {
                    MultipartFileData finfo = provider.FileData.FirstOrDefault();

                    Logger.Log(this, Level.Info, "Restoring {0}", finfo.LocalFileName);

                    FileInfo reqFile = new FileInfo(finfo.LocalFileName);
                    // As in the other restore path, only a lowercase ".zip" extension on the saved
                    // local file is accepted.
                    if (reqFile.Extension == ".zip")
                    {
                        RestoreRequest rr = new RestoreRequest()
                        {
                            FileName = jaltaRen.IO.PathConvert.ToNormalizedPath(reqFile.FullName),
                            IsLocal = true
                        };
                        // Fire-and-forget restore, answered with 202. The outcome is reported only
                        // through the configuration service's restore state.
                        Task restoreTask = Task.Factory.StartNew(() => { return EnterpriseConfigService.Restore(rr); }, TaskCreationOptions.LongRunning);
                        return StatusCode(HttpStatusCode.Accepted);
                    }
                    else
                    {
                        Logger.Log(this, Level.Error, "Restore only support zip file {0}", finfo.LocalFileName);
                        return BadRequest("Invalid file format");
                    }
                }
                else
                {
                    return BadRequest("Backup file not received or unavailable");
                }
            }
            catch (Exception fault)
            {
                Logger.Log(this, fault);
                return InternalServerError(fault);
            }
        }

        private BackupStatusModel mBackupStatusModel = new BackupStatusModel();

        /// <summary>
        /// Reports restore progress. It answers 204 while no restore response has been recorded.
        /// Otherwise it builds the model from the response, the status and the last restore date.
        /// </summary>
        [Route("restorestatus", Name = "GetRestoreStatus")]
        [ResponseType(typeof(RestoreStatusModel))]
        public IHttpActionResult GetRestoreStatus()
        {
            if (!CheckAccess(mMmtConsoleAccess))
            {
                return Unauthorized();
            }

            try
            {
                // RestoreResponse being null means no restore has produced a response yet in this
                // configuration service.
                if (mConfigurationService.RestoreResponse != null)
                {
                    RestoreStatusModel restoreStatusModel = RestoreStatusModel.ToModel(mConfigurationService.RestoreResponse, mConfigurationService.RestoreStatus, mConfigurationService.LastRestoreDate);
                    return Ok(restoreStatusModel);
                }
                else
                {
                    return StatusCode(HttpStatusCode.NoContent);
                }
            }
            catch (Exception fault)
            {
                Logger.Log(this, fault);

                return InternalServerError(fault);
            }
        }

        /// <summary>
        /// Backup directory from settings. GetBackupFile and SanitizeFilename resolve download
        /// names against it.
        /// </summary>
        private string mBackupFilesDir = jaltaRen.BAL.Settings.Common.BackupDir;
        /// <summary>
        /// Access id passed to CheckAccess by every backup and restore endpoint.
        /// </summary>
        private string mMmtConsoleAccess = "uuid://MANAGEMENTCONSOLE/";
        /// <summary>
        /// Starts a configuration backup in the background with a default BackupRequest and answers
        /// 202. Completion is observed through GetBackupStatus.
        /// </summary>
        [Route("backup", Name = "PostBackup")]
        public IHttpActionResult PostBackup()
        {
            if (!CheckAccess(mMmtConsoleAccess))
            {
                return Unauthorized();
            }

            Logger.Log(this, Level.Info, "Starting Configuration Backup");
            try
            {
                BackupRequest backupRequest = new BackupRequest();
                // The backup task is not awaited, so a failure inside Backup does not reach this
                // catch and does not change the 202.
                Task createTask = Task.Factory.StartNew(() => { return EnterpriseConfigService.Backup(backupRequest); }, TaskCreationOptions.LongRunning);

                return StatusCode(HttpStatusCode.Accepted);
            }
            catch (Exception fault)
            {
                Logger.Log(this, fault);

                return InternalServerError(fault);
            }
        }

        /// <summary>
        /// Reports backup progress, or 204 when no backup response exists. When the status is
        /// exactly "Complete", it adds a "backupfile" link that points at GetBackupFile with the
        /// model's file name.
        /// </summary>
        [Route("backupstatus", Name = "GetBackupStatus")]
        [ResponseType(typeof(BackupStatusModel))]
        public IHttpActionResult GetBackupStatus()
        {
            if (!CheckAccess(mMmtConsoleAccess))
            {
                return Unauthorized();
            }

            try
            {
                if (mConfigurationService.BackupResponse != null)
                {
                    BackupStatusModel backupStatusModel = BackupStatusModel.ToModel(mConfigurationService.BackupResponse, mConfigurationService.BackupStatus);

                    // String.Equals here is ordinal and case-sensitive, so a status of "complete"
                    // gets no download link.
                    if (String.Equals(mConfigurationService.BackupStatus, "Complete"))
                    {
                        string filelink = UrlRouteManager.GetUrl(Request, "GetBackupFile", new { filename = backupStatusModel.FileName });
                        backupStatusModel.AddLink("backupfile", filelink);
                    }

                    return Ok(backupStatusModel);
                }
                else
                {
                    return StatusCode(HttpStatusCode.NoContent);
                }
            }
            catch (Exception fault)
            {
                Logger.Log(this, fault);

                return InternalServerError(fault);
            }
        }

        /// <summary>
        /// Streams a backup zip from the backup directory as an attachment. The name first passes
        /// through SanitizeFilename, and an empty result gives 400.
        /// </summary>
        [HttpGet]
        [Route("backupfile", Name = "GetBackupFile")]
        public IHttpActionResult GetBackupFile([FromUri] string filename)
        {
            if (!CheckAccess(mMmtConsoleAccess))
            {
                return Unauthorized();
            }

            try
            {
                // A null filename makes the Split in SanitizeFilename throw, and that exception
                // ends in the 500 below.
                string fileToBackup = SanitizeFilename(filename);

                if (string.IsNullOrWhiteSpace(fileToBackup))
                {
                    return BadRequest();
                }

                string filePath = Path.Combine(mBackupFilesDir, fileToBackup);

                HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
                // The FileStream is opened read-only and owned by StreamContent, which releases it
                // with the response. If the file disappears after the existence check, the open
                // throws and the result is a 500.
                result.Content = new StreamContent(new FileStream(filePath, FileMode.Open, FileAccess.Read));
                result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                result.Content.Headers.ContentDisposition.FileName = fileToBackup;
                result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/zip");
                return ResponseMessage(result);
            }
            catch (Exception fault)
            {
                Logger.Log(this, fault);
                
                return InternalServerError(fault);
            }
        }

        /// <summary>
        /// Turns a requested name into a backup file name that exists in the backup directory, or
        /// returns an empty string.
        /// </summary>
        private string SanitizeFilename(string suspectFileName)
        {
            var result = string.Empty;

            // Splitting on the invalid file name characters and concatenating the pieces deletes
            // those characters, which include the path separators. For example, "a\b" becomes
            // "ab".
            suspectFileName = string.Concat(suspectFileName.Split(Path.GetInvalidFileNameChars()));

            // The ".zip" suffix is appended when missing, so "nightly" is looked up as
            // "nightly.zip".
            if (!suspectFileName.EndsWith(".zip"))
            {
                suspectFileName += ".zip";
            }

            // Only a name that exists directly in the backup directory is returned. Anything else
            // yields the empty string that GetBackupFile treats as a bad request.
            if (File.Exists(Path.Combine(this.mBackupFilesDir, suspectFileName)))
            {
                result = suspectFileName;
            }

            return result;
        }

        /// <summary>
        /// Returns the first loaded enterprise record as a model with navigation links, or 404 when
        /// none exists. OData $expand can embed sites and mail servers through ExpandLinks.
        /// </summary>
        [Route("", Name = "GetEnterprise")]
        [ResponseType(typeof(EnterpriseModel))]
        public IHttpActionResult GetEnterprise()
        {
            try
            {
                var enterprise = new EnterpriseCollection().Load().FirstOrDefault();

                if (enterprise == null)
                {
                    return NotFound();
                }

                var model = enterprise.ToModel();

                AddLinks(Request, model);

                var options = GetODataQueryOptions<EnterpriseModel>(Request);

                ExpandLinks(options, model);

                return Ok(model);
            }
            catch (Exception fault)
            {
                Logger.Log(this, fault);

                return InternalServerError(fault);
            }
        }

        /// <summary>
        /// Partial update of the enterprise record that can also create embedded mail servers and
        /// sites. It returns the updated model with the request's embedded resources attached.
        /// </summary>
        [Route("", Name = "PostEnterprise")]
        [ResponseType(typeof(EnterpriseModel))]
        public async Task<IHttpActionResult> PostEnterprise([FromBody] EnterpriseModel value)
        {
            try
            {
                var curEmployee = GetCallingEmployee();

                // Passes when there is no calling employee, when the caller matches the service
                // identity (Reporting id plus first and last name), or when the caller holds the
                // enterprise admin role. Any other caller gets 401.
                if (!(curEmployee is null) && ((curEmployee.Reporting == mServiceReportingId && curEmployee.LastName == mServiceName && curEmployee.FirstName == mServiceName) == false && curEmployee.SecurityRoleRefId != Services.SecurityService.EnterpriseAdminRole))
                {
                    return Unauthorized();
                }

                if (value is null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }
                var enterpriseFromDb = new EnterpriseCollection().Load().FirstOrDefault();
                if (enterpriseFromDb is null)
                {
                    return NotFound();
                }
                // Mail servers are created before the update so that, when no administration mail
                // server id was sent, the first created server's id is set on value and saved by
                // UpdateEnterprise.
                await AddEmbeddedMailServers(value);
                var updatedEnterprise = await UpdateEnterprise(value, enterpriseFromDb);
                EnterpriseModel model = updatedEnterprise.ToModel();
                // The request's embedded resources are copied onto the fresh model, so
                // AddEmbeddedSites posts the sites from the request and the response echoes them.
                model.Embedded = value.Embedded;
                // Sites are posted after the enterprise is saved. A failing site post surfaces
                // through this method's catch blocks after the enterprise update is already
                // stored.
                await AddEmbeddedSites(model);
                AddLinks(Request, model);

                return Ok(model);
            }
            catch (UnauthorizedAccessException fault)
            {
                Logger.Log(this, fault);
                return Unauthorized();
            }
            catch (DralelioConfig.Models.ValidationException fault)
            {
                Logger.Log(this, fault);
                return BadRequest(fault);
            }
            catch (Exception fault)
            {
                Logger.Log(this, fault);
                return InternalServerError(fault);
            }
        }

        /// <summary>
        /// Triggers a client reset by writing a new sync stamp through EnterpriseConfigService,
        /// under the same caller rule as PostEnterprise. The service response is not inspected, so
        /// 200 follows any call that does not throw.
        /// </summary>
        [Route("resetclients", Name = "PostResetClients")]
        public IHttpActionResult PostResetClients()
        {
            try
            {
                var curEmployee = GetCallingEmployee();

                if (!(curEmployee is null) && ((curEmployee.Reporting == mServiceReportingId && curEmployee.LastName == mServiceName && curEmployee.FirstName == mServiceName) == false && curEmployee.SecurityRoleRefId != Services.SecurityService.EnterpriseAdminRole))
                {
                    return Unauthorized();
                }

                var response = EnterpriseConfigService.SetSyncStamp(new SetSyncStampRequest());
                return Ok();
            }
            catch (UnauthorizedAccessException fault)
            {
                Logger.Log(this, fault);
                return Unauthorized();
            }
            catch (DralelioConfig.Models.ValidationException fault)
            {
                Logger.Log(this, fault);
                return BadRequest(fault);
            }
            catch (Exception fault)
            {
                Logger.Log(this, fault);
                return InternalServerError(fault);
            }
        }

        /// <summary>
        /// Raises the enterprise entity-changed notification so that clients resync, under the same
        /// caller rule as PostEnterprise.
        /// </summary>
        [Route("syncclients", Name = "PostSyncClients")]
        public IHttpActionResult PostSyncClients()
        {
            try
            {
                var curEmployee = GetCallingEmployee();

                if (!(curEmployee is null) && ((curEmployee.Reporting == mServiceReportingId && curEmployee.LastName == mServiceName && curEmployee.FirstName == mServiceName) == false && curEmployee.SecurityRoleRefId != Services.SecurityService.EnterpriseAdminRole))
                {
                    return Unauthorized();
                }

                Enterprise.NotifyEntityChanged();
                return Ok();
            }
            catch (UnauthorizedAccessException fault)
            {
                Logger.Log(this, fault);
                return Unauthorized();
            }
            catch (DralelioConfig.Models.ValidationException fault)
            {
                Logger.Log(this, fault);
                return BadRequest(fault);
            }
            catch (Exception fault)
            {
                Logger.Log(this, fault);
                return InternalServerError(fault);
            }
        }

        /// <summary>
        /// Updates only the enterprise's own fields and ignores embedded resources. Its caller rule
        /// differs from POST: a non-service caller must hold a security role whose IsSystem flag is
        /// set.
        /// </summary>
        [Route("", Name = "PutEnterprise")]
        [ResponseType(typeof(EnterpriseModel))]
        public async Task<IHttpActionResult> PutEnterprise([FromBody] EnterpriseModel value)
        {
            try
            {
                var curEmployee = GetCallingEmployee();

                // SecurityRole.GetByID runs only when the caller exists and is not the service
                // identity, because && stops evaluating at the first false operand.
                if (!(curEmployee is null) && ((curEmployee.Reporting == mServiceReportingId && curEmployee.LastName == mServiceName && curEmployee.FirstName == mServiceName) == false && SecurityRole.GetByID(curEmployee.SecurityRoleRefId).IsSystem is false))
                {
                    return Unauthorized();
                }

                if (value is null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }
                var enterpriseFromDb = new EnterpriseCollection().Load().FirstOrDefault();
                if (enterpriseFromDb is null)
                {
                    return NotFound();
                }

                var updatedEnterprise = await UpdateEnterprise(value, enterpriseFromDb);

                EnterpriseModel model = updatedEnterprise.ToModel();

                AddLinks(Request, model);

                return Ok(model);
            }
            catch (UnauthorizedAccessException fault)
            {
                Logger.Log(this, fault);
                return Unauthorized();
            }
            catch (DralelioConfig.Models.ValidationException fault)
            {
                Logger.Log(this, fault);
                return BadRequest(fault);
            }
            catch (Exception fault)
            {
                Logger.Log(this, fault);
                return InternalServerError(fault);
            }

        }

        /// <summary>
        /// Returns the "upgradeStatus" instance metadata value on GCP machines, or 400 elsewhere.
        /// The caller needs an Enterprise supervisor license.
        /// </summary>
        [Route("upgradestatus", Name = "GetUpgradeStatus")]
        public IHttpActionResult GetUpgradeStatus()
        {
            try
            {
                var callingEmployee = GetCallingEmployee();
                
                // This test runs inside the try, so a null calling employee throws here and ends
                // as a 500.
                if (callingEmployee.SupervisorLicense != EmployeeSupervisorLicenseType.Enterprise)
                {
                    return Unauthorized();
                }
                
                if (Settings.Common.GCPInstance)
                {
                    var computeService = new ComputeService(new BaseClientService.Initializer()
                    {
                        HttpClientInitializer = GetCredential()
                    });
                    var request = computeService.Instances.Get(mGCPProject, mGCPZone, Settings.Common.ComputerName);

                    // The Compute instance is serialized and re-parsed as JSON so that metadata
                    // can be walked with token paths. If "metadata.items" is absent, mdataObj is
                    // null and the loop throws.
                    string json = JsonConvert.SerializeObject(request.Execute());
                    var minstance = JObject.Parse(json);

                    JArray mdataObj = (JArray)minstance.SelectToken("metadata.items");
                    string upgradeStatus = string.Empty, upgradeProgress = string.Empty;

                    foreach (JToken item in mdataObj)
                    {
                        // Keys are matched case-insensitively. When no item matches, the empty
                        // string is returned with 200.
                        if(string.Equals((string)item.SelectToken("key"), "upgradeStatus", StringComparison.OrdinalIgnoreCase))
                        {
                            upgradeStatus = (string)item.SelectToken("value");
                            break;
                        }
                    }
                    
                    return Ok(upgradeStatus);
                }

                return BadRequest();
            }
            catch (Exception fault)
            {
                Logger.Log(this, fault);

                return InternalServerError(fault);
            }
        }

        /// <summary>
        /// Schedules an upgrade on a GCP machine. It rewrites the instance metadata with the target
        /// version, release, status, progress and repair flag, then restarts Windows so that the
        /// new metadata is in place when the machine comes back.
        /// </summary>
        [Route("upgrade", Name = "PostUpgrade")]
        public IHttpActionResult PostUpgrade([FromBody] EnterpriseGcpUpgradeModel value)
        {
            Logger.Log(Level.Info, $"Invoke PostUpgrade with release {value.Release}, version {value.Version}, staging type {value.StagingType}, repair {value.Repair}.");
            
            try
            {
                var callingEmployee = GetCallingEmployee();

                if (callingEmployee.SupervisorLicense != EmployeeSupervisorLicenseType.Enterprise)
                {
                    return Unauthorized();
                }
                
                // Non-GCP machines get 400 without any metadata call.
                if (Settings.Common.GCPInstance)
                {
                    var computeService = new ComputeService(new BaseClientService.Initializer()
                    {
                        HttpClientInitializer = GetCredential()
                    });

                    string gcpProject = Settings.Common.GCPProject;
                    string zone = Settings.Common.GCPZone;
                    string instanceName = Settings.Common.ComputerName;
                    // The staging type must come from a "staging" metadata item. It selects which
                    // download bucket GetUpgradeVersion searches.
                    string stagingType = "";
                    string release = value.Release;
                    bool repair = value.Repair;
                    var request = computeService.Instances.Get(gcpProject, zone, instanceName);
                    string json = JsonConvert.SerializeObject(request.Execute());
                    var minstance = JObject.Parse(json);

                    JArray mdataObj = (JArray)minstance.SelectToken("metadata.items");
                    // The fingerprint read with the metadata is sent back with SetMetadata.
                    // Compute Engine rejects the write if the metadata changed in between.
                    string mfingerprint = (string)minstance.SelectToken("metadata.fingerprint");
                    // SetMetadata replaces the whole item set, so the loop below copies every
                    // existing item and changes only the keys it knows.
                    var mdata = new Metadata
                    {
                        Fingerprint = mfingerprint,
                        Items = new List<Metadata.ItemsData>()
                    };

                    foreach (JToken item in mdataObj)
                    {
                        string key = (string)item.SelectToken("key");
                        string val = (string)item.SelectToken("value");

                        if (string.Equals(key, "staging", StringComparison.OrdinalIgnoreCase))
                        {
                            stagingType = val;
                            Logger.Log(Level.Info, "Staging type is : " + stagingType);
                            break;
                        }
                    }

                    // A missing staging item leaves the empty string, and the exception ends in
                    // the 500 below.
                    if (stagingType.isEmpty())
                    {
                        Logger.Log(Level.Error, "Staging type can't be empty.");
                        throw new Exception("Staging type is not set.");
                    }

                    string version = value.Version;
                    // An explicit version in the body wins. Otherwise the newest parseable version
                    // in the release folder of the staging bucket is used.
                    if (version.IsNullOrEmpty())
                    {
                        version = GetUpgradeVersion(release, stagingType);
                    }

                    // GetUpgradeVersion returns the empty string when the folder holds no usable
                    // .7z file, and that case aborts the upgrade with a 500.
                    if (version.isEmpty())
                    {
                        Logger.Log(Level.Error, "Unable to find a 7z file in GCP bucket for release: " + release);
                        throw new Exception("Unable to find a 7z file in GCP bucket for release: " + release);
                    }
                    
                    bool containsUpgradeStatus = false;
                    bool containsUpgradeProgress = false;
                    bool containsRepair = false;

                    foreach (JToken item in mdataObj)
                    {
                        string key = (string)item.SelectToken("key");
                        string val = (string)item.SelectToken("value");

                        // The switch compares keys case-sensitively, unlike the case-insensitive
                        // lookups above, so an "UpgradeStatus" item is copied unchanged and a new
                        // "upgradeStatus" is also added.
                        switch (key)
                        {
                            case "dralelio_version":
                                val = version;
                                break;
                            case "miccrelease":
                                val = release;
                                break;
                            case "upgradeStatus":
                                containsUpgradeStatus = true;
                                val = "upgrading";
                                break;
                            case "upgradeProgress":
                                containsUpgradeProgress = true;
                                val = "0%";
                                break;
                            case "repair":
                                containsRepair = true;
                                val = repair ? "true" : "false";
                                break;
                            case "windows-startup-script-url":
                                // The current product version inside the startup script URL is
                                // replaced with the release. For example, with ProductVersion
                                // "9.1" and release "9.2", ".../9.1/setup.ps1" becomes
                                // ".../9.2/setup.ps1".
                                val = val.Replace(jaltaRen.BAL.Settings.Common.ProductVersion, release);
                                break;
                            default:
                                break;
                        }

                        mdata.Items.Add(new Metadata.ItemsData
                        {
                            Key = key,
                            Value = val
                        });
                    }

                    // Status and progress items are always present after this point, set to
                    // "upgrading" and "0%".
                    if (!containsUpgradeStatus)
                    {
                        Logger.Log(Level.Info, "Add upgradeStatus metadata.");
                        mdata.Items.Add(new Metadata.ItemsData
                        {
                            Key = "upgradeStatus",
                            Value = "upgrading"
                        });
                    }

                    if (!containsUpgradeProgress)
                    {
                        Logger.Log(Level.Info, "Add upgradeProgress metadata.");
                        mdata.Items.Add(new Metadata.ItemsData
                        {
                            Key = "upgradeProgress",
                            Value = "0%"
                        });
                    }

                    // A repair item is added only when repair is requested and the item is
                    // missing. An existing item was already rewritten in the loop to "true" or
                    // "false".
                    if (repair && !containsRepair)
                    {
                        mdata.Items.Add(new Metadata.ItemsData
                        {
                            Key = "repair",
                            Value = "true"
                        });
                    }

                    Logger.Log(Level.Info, "GCP metadata request body contains: " + mdata.toString());

                    var setrequest = computeService.Instances.SetMetadata(mdata, gcpProject, zone, instanceName);
                    // The metadata write runs synchronously before the restart command, so a
                    // failed write throws into the catch and no restart happens.
                    setrequest.Execute();
                    // Windows shutdown with /r /t 2 restarts the machine after two seconds. That
                    // delay leaves time for the 202 to be sent.
                    Process.Start("ShutDown", @"/r /t 2");

                    return new AcceptedResult(Request);
                }

                return BadRequest();
            }
            catch (Exception fault)
            {
                Logger.Log(this, fault);

                return InternalServerError(fault);
            }
        }

        /// <summary>
        /// Refreshes the license through the licensing service and then launches the installer's
        /// "Update License" workflow with the install path and the AD service credentials. The
        /// installer is started and not waited on.
        /// </summary>
        [Route("updateLicense", Name = "PostUpdateLicense")]
        public IHttpActionResult PostUpdateLicense()
        {
            var callingEmployee = GetCallingEmployee();

            if (callingEmployee.SupervisorLicense != EmployeeSupervisorLicenseType.Enterprise)
            {
                return Unauthorized();
            }

            try
            {
                var licensingService = ServiceFactory.Management.CreateLicensingService();
                var response = licensingService.UpdateLicense(new UpdateLicenseRequest());


                // License service errors are rethrown as an exception carrying the install error
                // description, which the catch turns into a 500.
                if (response.HasErrors)
                {
                    Logger.Log(Level.Error, "Unable to update license due to: " + response.InstallErrorDescription);
                    throw new Exception(response.InstallErrorDescription);
                }

                Logger.Log(Level.Info, "Successfully updated license.");

                var adUsername = Settings.Server.ADUsername;
                var adPassword = Settings.Server.ADPassword;
                var installDir = Settings.Common.InstallDir;

                // Exactly one trailing backslash is dropped so that the quoted /path value does
                // not end in a backslash. For example, "D:\App\" becomes "D:\App".
                if (installDir.endsWith(@"\"))
                {
                    installDir = installDir.substring(0, installDir.Length - 1);
                }

                var cmd = String.Format(@"/silent /workflow=""Update License.deploy"" /path=""{0}"" /username='{1}' /password='{2}'",
                                            installDir, adUsername, adPassword);
                // Process.Start returns once the installer is launched. The 200 says nothing about
                // whether the workflow succeeds.
                Process.Start(String.Format(@"{0}\PFInstaller\DraleLio.Installer.Core.exe", installDir),
                                cmd);

                return Ok();
            }
            catch (Exception fault)
            {
                Logger.Log(this, fault);
                return InternalServerError(fault);
            }
        }

        /// <summary>
        /// Validates a request to change the SQL and/or DraleLio authentication model or the
        /// service credentials, then starts the installer's "Update Authentication" workflow with
        /// matching arguments.
        /// </summary>
        [Route("updateAuthenticationModel", Name = "PostUpdateAuthenticationModel")]
        public IHttpActionResult PostUpdateAuthenticationModel([FromBody] AuthModelUpdateRequest request)
        {
            var callingEmployee = GetCallingEmployee();

            if (callingEmployee.SupervisorLicense != EmployeeSupervisorLicenseType.Enterprise)
            {
                return Unauthorized();
            }

            // A SQL model must parse as Sql or Windows, and Sql additionally needs a username and
            // password.
            if (request.HasSqlAuthModel())
            {
                if (!request.SqlAuthModelIsValid())
                    return BadRequest("The SQL Auth model must be Sql or Windows.");

                if ((request.ToSqlAuthModel() == SqlAuthModel.Sql) && (!request.HasSqlCredentials()))
                {
                    return BadRequest("A SQL Server Username and Password must be supplied to use SQL Authentication.");
                }
            }

            if (request.HasDralelioAuthModel())
            {
                if (!request.DralelioAuthModelIsValid())
                    return BadRequest("The DraleLio Auth model must be Basic or Windows.");

                if (request.ToDralelioAuthModel() == DralelioAuthModel.Windows)
                {
                    if (!request.HasAdminCredentials())
                    {
                        return BadRequest("A DraleLio Admin Username and Password must be supplied to use Windows Authentication.");
                    }

                    if (!request.DralelioAdminUserName.Contains("\\"))
                    {
                        return BadRequest("A DraleLio Admin Username must be supplied in the format 'domainName\\username.");
                    }
                }

            }

            // At least one of the three kinds of change must be present. A request with none gets
            // 400.
            if (!request.HasDralelioAuthModel() && !request.HasSqlAuthModel() && !request.HasServiceCredentials())
            {
                return BadRequest("A new DraleLio authentication model, new Sql authentication model, or new DraleLio service credentials must be supplied.");
            }

            // Any supplied credential containing a double quote is rejected, because each value is
            // later wrapped in double quotes on the installer command line.
            if (new[] { request.DralelioServiceUserName, request.DralelioServicePassword, request.DralelioAdminUserName, request.DralelioAdminPassword, request.SqlServerUserName, request.SqlServerPassword }.Any(s => s != null && s.Contains("\"")))
            {
                return BadRequest("Credentials must not contain double quotes.");
            }

            // When no service credentials are supplied, the AD service account from settings is
            // passed instead, so /username and /password are always present.
            if (!(request.HasServiceCredentials()))
            {
                request.DralelioServiceUserName = Settings.Server.ADUsername;
                request.DralelioServicePassword = Settings.Server.ADPassword;
            }

            try
            {
                // TrimEnd removes every trailing backslash, so "D:\App\\" becomes "D:\App".
                var installDir = Settings.Common.InstallDir.TrimEnd('\\');

                var cmd = new StringBuilder(@"/silent /workflow=""Update Authentication.deploy""");

                cmd.AppendFormat(@" /path=""{0}""", installDir);

                // Trailing backslashes are doubled so that they do not escape the closing quote.
                Func<string, string> arg = s => s == null ? null : s + new string('\\', s.Length - s.TrimEnd('\\').Length);

                // arg("pa\") returns "pa\\", so the argument reads /password="pa\\" and the
                // closing quote stays a quote.
                cmd.AppendFormat(@" /username=""{0}"" /password=""{1}""", arg(request.DralelioServiceUserName), arg(request.DralelioServicePassword));

                if (request.HasDralelioAuthModel())
                {
                    cmd.AppendFormat(@" /authentication=""{0}""", request.ToDralelioAuthModel().ToLowerCaseString());
                    // Admin credentials are added only for the Windows model. Basic sends only the
                    // /authentication switch.
                    if (request.ToDralelioAuthModel() == DralelioAuthModel.Windows)
                    {
                        cmd.AppendFormat(@" /adminusername=""{0}"" /adminpassword=""{1}""", arg(request.DralelioAdminUserName), arg(request.DralelioAdminPassword));
                    }
                }

                if (request.HasSqlAuthModel())
                {
                    cmd.AppendFormat(@" /sqlauthentication=""{0}""", request.ToSqlAuthModel().ToLowerCaseString());
                    // SQL credentials are added only for the Sql model. Windows SQL authentication
                    // sends only the /sqlauthentication switch.
                    if (request.ToSqlAuthModel() == SqlAuthModel.Sql)
                    {
                        cmd.AppendFormat(@" /sqlusername=""{0}"" /sqlpassword=""{1}""", arg(request.SqlServerUserName), arg(request.SqlServerPassword));
                    }
                }
                string path = Path.Combine(installDir, @"PFInstaller\DraleLio.Installer.Core.exe");
                Process.Start(path, cmd.ToString());

                return Ok();
            }
            catch (Exception fault)
            {
                Logger.Log(this, fault);
                return InternalServerError(fault);
            }
        }

        /// <summary>
        /// Adds navigation links by route name: self, sites, mail servers, the fixed active-alarms
        /// feed path, and the administration mail server only when its id is set.
        /// </summary>
        private static void AddLinks(HttpRequestMessage request, EnterpriseModel model)
        {
            string link = UrlRouteManager.GetUrl(request, "GetEnterprise");

            model.AddLink("self", link);

            string sitelink = UrlRouteManager.GetUrl(request, "GetSite");

            model.AddLink("sites", sitelink);

            if (model.AdministrationMailServerRefId.HasValue)
            {
                string administrationMailServerLink = UrlRouteManager.GetUrl(request, "GetMailServerById", new { Id = model.AdministrationMailServerRefId.Value.ToString() });

                model.AddLink("administrationmailserver", administrationMailServerLink);
            }

            string mailserverlink = UrlRouteManager.GetUrl(request, "GetMailServer");

            model.AddLink("mailservers", mailserverlink);

            model.AddLink("alarmsfeed", "/EnterpriseServicesWeb/ActiveAlarms.ashx");
        }
        /// <summary>
        /// Copies the model's fields onto the loaded entity through SetIfNotNull, passing the
        /// incoming value first and the stored value second. It then validates and saves through
        /// ConfigurationService and returns the saved entity.
        /// </summary>
        private async Task<Enterprise> UpdateEnterprise(EnterpriseModel value, Enterprise item)
        {
            item.ServerIPAddress = this.SetIfNotNull(value.IpOrDnsName, item.ServerIPAddress);
            // Non-nullable entity properties take the .Value of SetIfNotNull's nullable result.
            item.ServerIsUsingSSL = this.SetIfNotNull(value.SSLEnabled, item.ServerIsUsingSSL).Value;
            item.Language = SetIfNotNull(value.Language, item.Language);
            item.AdminEmailAddress = SetIfNotNull(value.AdministrationEmailAlertAddresses, item.AdminEmailAddress);
            item.SMTPServerAssociated = this.SetIfNotNull(value.AdministrationMailServerRefId, item.SMTPServerAssociated).Value;
            item.CorporateLogoURL = SetIfNotNull(value.CorporateLogoUrl, item.CorporateLogoURL);
            item.UseSiteBasedSecurity = SetIfNotNull(value.UsingSiteBasedSecurity, item.UseSiteBasedSecurity).Value;
            item.PurgeIVRDataOlderThanXDays = SetIfNotNull(value.PurgeIVRDataOlderThanXDays, item.PurgeIVRDataOlderThanXDays).Value;
            item.PurgeCDRDataOlderThanXDays = SetIfNotNull(value.PurgeCDRDataOlderThanXDays, item.PurgeCDRDataOlderThanXDays).Value;
            item.ZipFilesOlderThanXDays = SetIfNotNull(value.ZipFilesOlderThanXDays, item.ZipFilesOlderThanXDays).Value;
            item.PurgeReportsOlderThanXDays = SetIfNotNull(value.PurgeReportsOlderThanXDays, item.PurgeReportsOlderThanXDays).Value;
            item.DeleteConfigBackupFilesOlderThanXDays = SetIfNotNull(value.DeleteConfigBackupFilesOlderThanXDays, item.DeleteConfigBackupFilesOlderThanXDays).Value;
            item.MaintMinutes = SetIfNotNull(value.MaintMinutes, item.MaintMinutes).Value;
            item.PurgeLifeCycleReportsOlderThanXDays = SetIfNotNull(value.PurgeLifeCycleReportsOlderThanXDays, item.PurgeLifeCycleReportsOlderThanXDays).Value;
            item.EmailNotificationInterval = SetIfNotNull(value.EmailNotificationInterval, item.EmailNotificationInterval).Value;
            item.ShowWarrantyExpiredSystemMessage = SetIfNotNull(value.ShowWarrantyExpiredSystemMessage, item.ShowWarrantyExpiredSystemMessage).Value;
            item.IsLifeCycleReportsOn = SetIfNotNull(value.IsLifeCycleReportsOn, item.IsLifeCycleReportsOn).Value;
            item.MiTAIProxyServerPort = SetIfNotNull(value.MiTAIProxyServerPort, item.MiTAIProxyServerPort).Value;
            item.SuperAuditorPort = SetIfNotNull(value.SuperAuditorPort, item.SuperAuditorPort).Value;
            item.IsScreenPopOn = SetIfNotNull(value.IsScreenPopOn, item.IsScreenPopOn).Value;
            item.ScreenPopType = SetIfNotNull(value.ScreenPopType, item.ScreenPopType).Value;
            item.ScreenpopOnNonACDCalls = SetIfNotNull(value.ScreenpopOnNonACDCalls, item.ScreenpopOnNonACDCalls).Value;
            item.CommandLineValue = SetIfNotNull(value.CommandLineValue, item.CommandLineValue);
            item.IsEmployeeIDAssociatedWithExtensions = SetIfNotNull(value.IsEmployeeIDAssociatedWithExtensions, item.IsEmployeeIDAssociatedWithExtensions).Value;
            item.IsEmployeeIDAssociatedWithNewAgents = SetIfNotNull(value.IsEmployeeIDAssociatedWithNewAgents, item.IsEmployeeIDAssociatedWithNewAgents).Value;
            item.AuthenticationType = SetIfNotNull(value.AuthenticationType, item.AuthenticationType).Value;
            item.MisyncWriteDeviceNames = SetIfNotNull(value.MisyncWriteDeviceNames, item.MisyncWriteDeviceNames).Value;
            item.MisyncUpdateDeviceNames = SetIfNotNull(value.MisyncUpdateDeviceNames, item.MisyncUpdateDeviceNames).Value;
            item.MisyncIsWriteBackEnabled = SetIfNotNull(value.MisyncIsWriteBackEnabled, item.MisyncIsWriteBackEnabled).Value;
            item.DeleteTrackingCleanupInDays = SetIfNotNull(value.DeleteTrackingCleanupInDays, item.DeleteTrackingCleanupInDays).Value;
            item.ScheduleSyncFrequency = SetIfNotNull(value.ScheduleSyncFrequency, item.ScheduleSyncFrequency).Value;
            item.MisyncDefaultScheduleId = SetIfNotNull(value.MisyncDefaultScheduleId, item.MisyncDefaultScheduleId).Value;
            item.MisyncDefaultSiteId = SetIfNotNull(value.MisyncDefaultSiteId, item.MisyncDefaultSiteId).Value;
            item.MisyncDefaultSecurityRoleId = SetIfNotNull(value.MisyncDefaultSecurityRoleId, item.MisyncDefaultSecurityRoleId).Value;
            item.DisplayAccountCodesInCategories = SetIfNotNull(value.DisplayAccountCodesInCategories, item.DisplayAccountCodesInCategories).Value;
            item.MaxAlarmsPerSupervisor = SetIfNotNull(value.MaxAlarmsPerSupervisor, item.MaxAlarmsPerSupervisor).Value;
            item.MaxAlarmsPerSystem = SetIfNotNull(value.MaxAlarmsPerSystem, item.MaxAlarmsPerSystem).Value;
            // A null path list leaves the stored paths as they are, while an empty list replaces
            // them with an empty list.
            if (value.ActiveDirectorySyncPaths != null)
            {
                item.ActiveDirectorySyncPaths = value.ActiveDirectorySyncPaths.ToList();
            }
            // The check runs after assignment but before ValidateAndThrow and SaveEntity, so a
            // value such as 3 throws ValidationException and nothing is saved.
            if (value.ScreenPopType.HasValue && value.ScreenPopType != 1 && value.ScreenPopType != 2)
            {
                throw new Models.ValidationException("ScreenPopType must be either 1 or 2!");
            }

            item.ValidateAndThrow();

            // The entity returned by SaveEntity is the one the callers turn into the response
            // model.
            return await this.ConfigurationService.SaveEntity(item);
        }

        /// <summary>
        /// Posts each embedded "sites" resource in order through a SiteController that shares this
        /// request and context. Each result is passed to CheckResult.
        /// </summary>
        private async Task AddEmbeddedSites(Resource model)
        {
            if (model.Embedded != null)
            {
                var sites = model.GetEmbeddedResources<SiteModel>("sites");

                if (sites != null)
                {
                    var controller = new SiteController(ConfigurationService, SecurityService) { RequestContext = RequestContext, Request = Request };

                    foreach (var site in sites)
                    {
                        CheckResult(await controller.PostSite(site));
                    }
                }
            }
        }

        /// <summary>
        /// Posts each embedded "mailservers" resource through a MailServerController that shares
        /// this request. It also fills in the administration mail server id from a created server.
        /// </summary>
        private async Task AddEmbeddedMailServers(EnterpriseModel model)
        {
            if (model.Embedded != null)
            {
                var mailServers = model.GetEmbeddedResources<MailServerModel>("mailservers");

                if (mailServers != null)
                {
                    var controller = new MailServerController(ConfigurationService) { RequestContext = RequestContext, Request = Request };

                    foreach (var mailServer in mailServers)
                    {
                        var response = await controller.PostMailServer(mailServer);
                        CheckResult(response);

                        // Only the first created server sets the id, because HasValue is true
                        // afterwards. For example, two new servers with no id sent leave the first
                        // server's id on the model.
                        if (!model.AdministrationMailServerRefId.HasValue && response is CreatedNegotiatedContentResult<MailServerModel>)
                        {
                            var content = response as CreatedNegotiatedContentResult<MailServerModel>;

                            model.AdministrationMailServerRefId = content.Content.Id;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles $expand for sites, mail servers and the administration mail server by loading
        /// the children and embedding them as models with links. It does nothing when no raw expand
        /// text is present.
        /// </summary>
        private void ExpandLinks(ODataQueryOptions options, EnterpriseModel model)
        {
            if (options == null || options.SelectExpand == null || options.SelectExpand.RawExpand == null)
            {
                return;
            }

            // ValidateExpandOptions receives a limit of two expansions.
            options.ValidateExpandOptions(maxExpansions: 2);

            // Matching is a substring test on the raw text. For example,
            // "$expand=sites,mailservers" embeds both collections.
            if (options.SelectExpand.RawExpand.Contains("sites"))
            {
                var child = new SiteCollection().Load()
                                     .OfType<Sites>()
                                     .ToList();

                // Select is lazy, so ToModel and the link building run when the embedded queryable
                // is enumerated, not here.
                var childencountermodel = child.Select(item =>
                {
                    var childmodel = item.ToModel();

                    SiteController.AddLinks(Request, childmodel);

                    return childmodel;
                });

                model.AddEmbeddedResource("sites", childencountermodel.AsQueryable());
            }

            if (options.SelectExpand.RawExpand.Contains("mailservers"))
            {
                var child = new SMTPServerCollection().Load().OfType<SMTPServer>().ToList();

                var childencountermodel = child.Select(item =>
                {
                    var childmodel = item.ToModel();

                    MailServerController.AddLinks(Request, childmodel);

                    return childmodel;
                });

                model.AddEmbeddedResource("mailservers", childencountermodel.AsQueryable());
            }

            // The administration mail server is loaded by id. If no server has that id,
            // FirstOrDefault gives null and null is embedded.
            if (options.SelectExpand.RawExpand.Contains("administrationmailserver") && model.AdministrationMailServerRefId.HasValue)
            {
                var mailServer = new SMTPServerCollection().Where(SMTPServer.Properties.ID, model.AdministrationMailServerRefId.Value)
                                .Load()
                                .OfType<SMTPServer>()
                                .ToList()
                                .Select(item =>
                                {
                                    var childmodel = item.ToModel();
                                    MailServerController.AddLinks(Request, childmodel);
                                    return childmodel;
                                }).FirstOrDefault();

                model.AddEmbeddedResource("administrationmailserver", mailServer);
            }
        }

        /// <summary>
        /// Obtains Google application default credentials, scoped to cloud-platform when the
        /// credential type needs explicit scopes.
        /// </summary>
        private static GoogleCredential GetCredential()
        {
            // Task.Run moves the async call to a pool thread, so blocking on .Result does not wait
            // on the request's synchronization context.
            GoogleCredential credential = Task.Run(() => GoogleCredential.GetApplicationDefaultAsync()).Result;

            if (credential.IsCreateScopedRequired)
            {
                credential = credential.CreateScoped(new[] { "https://www.googleapis.com/auth/cloud-platform" });
            }

            return credential;
        }

        /// <summary>
        /// Finds the highest version among .7z files directly inside the release folder of the
        /// staging bucket, or returns the empty string when there are none.
        /// </summary>
        private string GetUpgradeVersion(string release, string staging)
        {
            var storageClient = StorageClient.Create();
            // The "/" delimiter limits the listing to objects directly under the prefix and leaves
            // out deeper subfolders.
            var listOptions = new ListObjectsOptions { Delimiter = "/" };
            string prefix = release + "/";
            string bucket = "miccdownloads-" + staging;
            var versions = new List<string>();

            Logger.Log(Level.Info, "storage bucket is : " + bucket);

            foreach (var storageObject in storageClient.ListObjects(bucket, prefix, listOptions))
            {
                Logger.Log(Level.Info, "storageObject name is : " + storageObject.Name);

                if (storageObject.Name.endsWith(".7z"))
                {
                    string fileName = storageObject.Name.Substring(storageObject.Name.IndexOf("/") + 1);
                    string candidate = fileName.Substring(0, fileName.Length - 3);

                    try
                    {
                        // Names that Version.Parse rejects, such as "notes", are logged and
                        // skipped.
                        Version.Parse(candidate);
                        versions.Add(candidate);
                    }
                    catch (Exception)
                    {
                        Logger.Log(Level.Info, "{0} is NOT a valid version", candidate);
                    }
                }
            }

            if (versions.IsNullOrEmpty())
            {
                Logger.Log(Level.Error, "There are no available 7z file in {0} storage bucket's {1} folder.", bucket, release);
                return string.Empty;
            }

            string latestVersion = versions.OrderByDescending(x => new Version(x)).ToList().First();
            Logger.Log(Level.Info, "Latest version is {0}", latestVersion);

            return latestVersion;
        }
    }
}
