/*
 * Exposes authorized HTTP endpoints that read and act on Google Cloud resources for the machine
 * this service runs on. They list release folders in a Cloud Storage bucket, create, delete and
 * read Compute Engine snapshots, stop instances and detach disks. Others probe for instance
 * metadata, a SQL instance and named snapshots. Each Compute call builds a fresh ComputeService
 * authenticated by GetCredential and runs synchronously with Execute. Most actions first require
 * an enterprise administrator license and a true Common.GCPInstance, and turn exceptions into a
 * 500 or, for the probe endpoints, into a false result.
 */
namespace Elderix.DralelioConfig.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.DirectoryServices;
    using System.IO;
    using System.Linq;
    using System.Management.Automation;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;
    using System.Web.Http;
    using System.Web.Http.Description;
    using Google.Apis.Auth.OAuth2;
    using Google.Apis.Compute.v1;
    using Google.Apis.Compute.v1.Data;
    using Google.Apis.Services;
    using Google.Cloud.Storage.V1;
    using ikvm.extensions;
    using Infrastructure;
    using Microsoft.Win32;
    using Models;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using NSwag.Annotations;
    using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
    using jaltaRen.BAL.Settings;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.EnterpriseServices.Client.Management;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.Common.Logging;
    using Services;
    using IConfiguration = Services.IConfiguration;
    using Object = Google.Apis.Storage.v1.Data.Object;
    using Snapshot = Google.Apis.Compute.v1.Data.Snapshot;

    /// <summary>
    /// Provides Google Cloud Platform Services access.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/googlecloud")]
    [OpenApiTag("GoogleCloud", Description = "")]
    public class GoogleCloudController : BaseConfigApiController
    {
        /// <summary>
        /// Passes the injected configuration and security services to the base controller; the only
        /// other state comes from the field initializers below.
        /// </summary>
        public GoogleCloudController(IConfiguration configuration, ISecurity security) : base(configuration, security)
        {
        }

        /// <summary>
        /// Get the release list in the google cloud storage.
        /// </summary>
        /// <param name="projectId">project id.</param>
        /// <returns>Returns the releases as a list of strings.</returns>
        [Route("project/{projectId}/release", Name = nameof(GetReleasesByProject))]
        [ResponseType(typeof(ResourceCollection<string>))]
        public IHttpActionResult GetReleasesByProject(string projectId)
        {
            Logger.Log(Level.Verbose, "Invoke GetReleasesByProject() with project: {0}", projectId);
            List<string> lReleases = new List<string>();
            // Reads this computer's own instance, identified by Common.GCPProject, Common.GCPZone
            // and Common.ComputerName, and round-trips it through JSON so its metadata items can
            // be read as a JArray of key/value objects. This runs before the try, so a failed call
            // propagates as an exception rather than becoming the InternalServerError result.
            JArray metadataItems = (JArray)JObject
                .Parse(JsonConvert.SerializeObject(new ComputeService(new BaseClientService.Initializer { HttpClientInitializer = GetCredential() })
                    .Instances.Get(Common.GCPProject, Common.GCPZone, Common.ComputerName).Execute())).SelectToken("metadata.items");
            string stagingType = "";
            // Takes the value of the first item whose key matches "staging" ignoring case; later
            // items are not read.
            foreach (var item in metadataItems)
            {
                string key = (string)item.SelectToken("key");
                string value = (string)item.SelectToken("value");
                if (key.equalsIgnoreCase("staging"))
                {
                    stagingType = value;
                    Logger.Log(Level.Verbose, "Staging type is : " + stagingType);
                    break;
                }
            }
            // When no staging item exists the default stays unset and the method throws; the throw
            // is outside the try below, so the catch does not turn it into a 500 result.
            if (stagingType.isEmpty())
            {
                Logger.Log(Level.Error, "Staging type can't be empty.");
                throw new Exception("Staging type is not set.");
            }
            try
            {
                using (var stClient = StorageClient.Create())
                {
                    // The bucket name joins the route's project id and the staging value, e.g.
                    // project "p1" with staging "test" gives bucket "p1-test".
                    string bucket = projectId + "-" + stagingType;
                    foreach (Object obj in stClient.ListObjects(bucket).ToList())
                    {
                        // Only names ending in "/" are treated as folder placeholders; nested ones
                        // such as "1.2/sub/" also pass here but then fail the version parse.
                        if (obj.Name.endsWith("/"))
                        {
                            try
                            {
                                // Version.Parse serves only as a check: "2.1.0/" strips to "2.1.0"
                                // and is kept, while "tools/" throws, is logged and skipped.
                                // Version needs two to four numeric parts, so a bare "7/" is
                                // skipped too.
                                System.Version.Parse(obj.Name.Remove(obj.Name.length() - 1));
                                lReleases.Add(obj.Name.Remove(obj.Name.length() - 1));
                            }
                            catch (Exception)
                            {
                                Logger.Log(Level.Error, $"bucket item {obj.Name} is not a version.");
                            }
                        }
                    }

                    List<string> lActualReleases = new List<string>();

                    foreach (string releaseVersion in lReleases)
                    {
                        // A release counts only when listing its prefix returns more than one
                        // object, meaning something besides the placeholder itself; "2.1.0/"
                        // holding nothing gives a count of 1 and is dropped.
                        if (stClient.ListObjects(bucket, releaseVersion + "/").ToList().Count > 1)
                        {
                            lActualReleases.Add(releaseVersion);
                        }
                    }

                    // Ordering by Version instead of by string puts "2.10" after "2.9".
                    lActualReleases = lActualReleases.OrderBy(x=> new Version(x)).ToList();
                    
                    return Ok(lActualReleases);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Send a request to create a snapshot from a disk for a given gateway.
        /// </summary>
        /// <param name="diskId">Disk Id of the given gateway.</param>
        /// <param name="snapshotName">Snapshot name to be created.</param>
        /// <returns>Returns an HTTP Status 202 Accepted.</returns>
        [Route("disk/{diskId}/snapshot/{snapshotName}", Name = nameof(PutSnapshot))]
        public IHttpActionResult PutSnapshot(string diskId, string snapshotName)
        {
            Logger.Log(Level.Verbose, "Invoke PutSnapshot() with disk: {0} and snapshot name: {1}", diskId, snapshotName);
            try
            {
                // The license check runs before the platform check, so a non-administrator gets
                // 401 even when Common.GCPInstance is false.
                if (GetCallingEmployee().SupervisorLicense != EmployeeSupervisorLicenseType.EnterpriseAdministrator)
                {
                    return Unauthorized();
                }
                if (!Common.GCPInstance)
                {
                    return BadRequest();
                }
                var computeService = new ComputeService(new BaseClientService.Initializer { HttpClientInitializer = GetCredential() });
                string gcpDiskId = diskId;
                Snapshot body = new Snapshot { Name = snapshotName };
                // The diskId route value is passed through unchanged as the disk name in the
                // controller's project and zone. The returned operation is not awaited, so the 202
                // only means the request was accepted and not that the snapshot exists yet.
                computeService.Disks.CreateSnapshot(body, mProject, mZone, gcpDiskId).Execute();
                return new AcceptedResult(this.Request);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Send a request to delete an existing snapshot.
        /// </summary>
        /// <param name="snapshotName">Snapshot name to be deleted.</param>
        /// <returns>Returns an HTTP Status 202 Accepted.</returns>
        [Route("snapshot/{snapshotName}", Name = nameof(DeleteSnapshot))]
        public IHttpActionResult DeleteSnapshot(string snapshotName)
        {
            Logger.Log(Level.Verbose, "Invoke DeleteSnapshot() with snapshot name:{0}", snapshotName);
            try
            {
                if (GetCallingEmployee().SupervisorLicense != EmployeeSupervisorLicenseType.EnterpriseAdministrator)
                {
                    return Unauthorized();
                }
                using (RegistryKey mAccessPoint = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\jaltaRen Software Inc\\ZENVAFEN\\Common"))
                {
                    var value = mAccessPoint?.GetValue("GCPInstance", 0);
                }
                if (!Common.GCPInstance)
                {
                    return BadRequest();
                }
                var computerService = new ComputeService(new BaseClientService.Initializer { HttpClientInitializer = GetCredential() });
                // Snapshots are global Compute Engine resources, so only the project is needed and
                // no zone.
                computerService.Snapshots.Delete(mProject, snapshotName).Execute();
                return new AcceptedResult(this.Request);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Gets a snapshot status.
        /// </summary>
        /// <param name="snapshotName">Snapshot name.</param>
        /// <returns>Returns snapshot status.</returns>
        [Route("snapshot/{snapshotName}", Name = nameof(GetSnapshotStatus))]
        [ResponseType(typeof(string))]
        public IHttpActionResult GetSnapshotStatus(string snapshotName)
        {
            Logger.Log(Level.Verbose, "Invoke GetSnapshotStatus() with snapshot name:{0}", snapshotName);
            try
            {
                if (GetCallingEmployee().SupervisorLicense != EmployeeSupervisorLicenseType.EnterpriseAdministrator)
                {
                    return Unauthorized();
                }
                if (!Common.GCPInstance)
                {
                    return BadRequest();
                }
                var computerService = new ComputeService(new BaseClientService.Initializer { HttpClientInitializer = GetCredential() });
                string name = snapshotName;
                // A snapshot that does not exist makes the client library throw, which becomes a
                // 500 response rather than a status string.
                Snapshot result = computerService.Snapshots.Get(mProject, name).Execute();
                return Ok(result.Status);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Send a request to stop an instance.
        /// </summary>
        /// <param name="instanceName">The instance name.</param>
        /// <returns>Returns the status of the stop operation.</returns>
        [HttpPut]
        [Route("instance/{instanceName}/stop", Name = nameof(Stop))]
        public IHttpActionResult Stop(string instanceName)
        {
            Logger.Log(Level.Verbose, "Invoke Stop() with instance name:{0}", instanceName);
            try
            {
                if (GetCallingEmployee().SupervisorLicense != EmployeeSupervisorLicenseType.EnterpriseAdministrator)
                {
                    return Unauthorized();
                }
                if (!Common.GCPInstance)
                {
                    return BadRequest();
                }
                var computerService = new ComputeService(new BaseClientService.Initializer { HttpClientInitializer = GetCredential() });
                // Returns the status of the stop operation as first reported, not the final
                // instance state, because the operation is not awaited.
                var result = computerService.Instances.Stop(mProject, mZone, instanceName).Execute();
                return Ok(result.Status);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Send a request to detach a disk.
        /// </summary>
        /// <param name="diskName">The disk to be detached.</param>
        /// <returns>Returns the status of the detach operation.</returns>
        [HttpPut]
        [Route("detachdisk", Name = nameof(DetachDisk))]
        public IHttpActionResult DetachDisk(string diskName)
        {
            Logger.Log(Level.Verbose, "Invoke DetachDisk() with disk name:{0}", diskName);
            try
            {
                if (GetCallingEmployee().SupervisorLicense != EmployeeSupervisorLicenseType.EnterpriseAdministrator)
                {
                    return Unauthorized();
                }
                if (!Common.GCPInstance)
                {
                    return BadRequest();
                }
                var computerService = new ComputeService(new BaseClientService.Initializer { HttpClientInitializer = GetCredential() });
                // Always detaches from this service's own instance, Common.ComputerName. The route
                // has no placeholder for diskName, so Web API binds it from the query string.
                var result = computerService.Instances.DetachDisk(mProject, mZone, Common.ComputerName, diskName).Execute();
                return Ok(result.Status);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Returns a list of backup files name that are present at backups folder in the bucket.
        /// </summary>
        /// <returns>Returns the backup file names.</returns>
        [Route("backupfiles", Name = nameof(GetBackupFiles))]
        [ResponseType(typeof(ResourceCollection<string>))]
        public IHttpActionResult GetBackupFiles()
        {
            Logger.Log(Level.Verbose, "Request to get backup files from google storage");
            List<string> lBackupFiles = new List<string>();
            // Access here is checked with CheckAccess against the management console resource
            // instead of the license type, and Common.GCPInstance is not checked.
            if (!CheckAccess(mMmtConsoleAccess))
            {
                return Unauthorized();
            }
            try
            {
                string psPath = Path.Combine(Common.InstallDir, "DownloadAndExecuteFromGCP.ps1");
                Logger.Log(Level.Verbose, "Path ps script {0}", psPath);
                // Runs the script from the install directory with a single space-separated
                // argument string made of fixed words plus Common.ProductVersion,
                // Common.ComputerName and the zone. Each object it outputs becomes one entry in
                // the result.
                Collection<PSObject> objs = PowershellHelper.RunPowershellScript(psPath,
                    $"{""} {"bucketName"} {"GetBackupFiles.ps1"} {"backups"} {"miccdownloads-"} {Common.ProductVersion} {Common.ComputerName} {mZone}");
                foreach (PSObject psObject in objs)
                {
                    // Each output object must carry a Name property. Every occurrence of
                    // "backups/" is removed, so "backups/db1.bak" becomes "db1.bak"; a missing
                    // Name throws and ends in a 500.
                    lBackupFiles.Add(psObject.Properties["Name"].Value.ToString().Replace("backups/", ""));  
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
            return Ok(lBackupFiles);
        }

        /// <summary>
        /// Verifies the availability of SQL instance.
        /// </summary>
        /// <returns>Returns false if the SQL instance can't be retrieved.</returns>
        [Route("sqlinstance", Name = nameof(GetSqlInstance))]
        [ResponseType(typeof(bool))]
        public IHttpActionResult GetSqlInstance()
        {
            Logger.Log(Level.Verbose, "Invoke GetSqlInstance()");
            // Only the existence of the instance with this fixed name matters to the result.
            string sqlName = "dralelio-sql";
            try
            {
                if (GetCallingEmployee().SupervisorLicense != EmployeeSupervisorLicenseType.EnterpriseAdministrator)
                {
                    return Unauthorized();
                }
                if (!Common.GCPInstance)
                {
                    return BadRequest();
                }
                var computerService = new ComputeService(new BaseClientService.Initializer { HttpClientInitializer = GetCredential() });
                // The result is not inspected: a successful Get yields true, and any exception,
                // including not found, is logged and yields false. The 401 and 400 paths return
                // before this point and are unaffected.
                var result = computerService.Instances.Get(mProject, mZone, sqlName).Execute();
                return Ok(true);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return Ok(false);
            }
        }
        

        /// <summary>
        /// Verifies the availability of MPLS settings.
        /// </summary>
        /// <returns>Returns false if DNS server list METADATA is empty.</returns>
        [Route("mpls", Name = nameof(GetMpls))]
        [ResponseType(typeof(bool))]
        public IHttpActionResult GetMpls()
        {
            Logger.Log(Level.Verbose, "Invoke GetMpls()");
            // Stays false when the Compute call throws, so a failure still answers 200 with false
            // instead of a 500.
            bool bResult = false;
            try
            {
                if (GetCallingEmployee().SupervisorLicense != EmployeeSupervisorLicenseType.EnterpriseAdministrator)
                {
                    return Unauthorized();
                }
                if (!Common.GCPInstance)
                {
                    return BadRequest();
                }
                JArray metadataItems = (JArray)JObject
                    .Parse(JsonConvert.SerializeObject(new ComputeService(new BaseClientService.Initializer { HttpClientInitializer = GetCredential() })
                        .Instances.Get(Common.GCPProject, Common.GCPZone, Common.ComputerName).Execute())).SelectToken("metadata.items");
                string dnsServerList = "";
                // Walks the same metadata as GetReleasesByProject but looks for "dnsServerList"; a
                // missing key and an empty value both give false.
                foreach (var item in metadataItems)
                {
                    string key = (string)item.SelectToken("key");
                    string value = (string)item.SelectToken("value");
                    if (key.equalsIgnoreCase("dnsServerList"))
                    {
                        dnsServerList = value;
                        Logger.Log(Level.Verbose, "dnsServerList is : {0} ", string.IsNullOrEmpty(dnsServerList) ? "Empty": "Populated");
                        break;
                    }
                }
                bResult = !string.IsNullOrEmpty(dnsServerList);
                Logger.Log(Level.Verbose, "MPLS is : {0} ", bResult);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }

            return Ok(bResult);
        }

        /// <summary>
        /// Verifies the availability of snapshots.
        /// </summary>
        /// <returns>Returns false if Snapshotlist list is empty.</returns>
        [Route("snapshots", Name = nameof(GetSnapshots))]
        [ResponseType(typeof(bool))]
        public IHttpActionResult GetSnapshots()
        {
            // Both snapshots must be present for the endpoint to report true.
            string enterpriseSnapshotname = "dralelio-enterprise-snapshot";
            string enterpriseBaseSnapshotname = "dralelio-enterprise-base-snapshot";
            bool bEnterpriseSnapshot = false;
            bool bEnterpriseBaseSnapshot = false;

            Logger.Log(Level.Verbose, "Invoke GetSnapshots()");
            try
            {
                if (GetCallingEmployee().SupervisorLicense != EmployeeSupervisorLicenseType.EnterpriseAdministrator)
                {
                    return Unauthorized();
                }
                if (!Common.GCPInstance)
                {
                    return BadRequest();
                }
                var computerService = new ComputeService(new BaseClientService.Initializer { HttpClientInitializer = GetCredential() });
                var request = computerService.Snapshots.List(mProject);
                SnapshotList response;

                // Pages through every snapshot in the project, copying NextPageToken into
                // request.PageToken so the next Execute fetches the following page. Paging ends on
                // the last page or as soon as both names have been found.
                do
                {
                    response = request.Execute();
                    // A page can come back with null Items, which the foreach would not accept.
                    if (response.Items != null)
                    {
                        foreach (Snapshot item in response.Items)
                        {
                            if (item.Name.equalsIgnoreCase(enterpriseSnapshotname))
                            {
                                bEnterpriseSnapshot = true;
                            }
                            if (item.Name.equalsIgnoreCase(enterpriseBaseSnapshotname))
                            {
                                bEnterpriseBaseSnapshot = true;
                            }

                            // The break only leaves the loop over the current page; the while
                            // condition then stops paging because both flags are set.
                            if (bEnterpriseSnapshot & bEnterpriseBaseSnapshot)
                            {
                                break;
                            }
                        }
                        request.PageToken = response.NextPageToken;
                    }
                } while (response.NextPageToken != null && !(bEnterpriseSnapshot && bEnterpriseBaseSnapshot));

                // True only when both names were found, compared ignoring case; any API failure is
                // logged and also gives false.
                return Ok(bEnterpriseSnapshot && bEnterpriseBaseSnapshot);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return Ok(false);
            }
        }

        /// <summary>
        /// Copied from Common when each controller instance is created and used by the Compute
        /// calls. The metadata lookups in GetReleasesByProject and GetMpls read Common directly
        /// instead.
        /// </summary>
        private readonly string mProject = Common.GCPProject;
        private readonly string mZone = Common.GCPZone;

        /// <summary>
        /// Resource id passed to CheckAccess in GetBackupFiles.
        /// </summary>
        private string mMmtConsoleAccess = "uuid://MANAGEMENTCONSOLE/";

        /// <summary>
        /// Runs on every request and fetches application default credentials on a thread-pool task,
        /// blocking on Result so the synchronous actions can use them. When the credential type
        /// requires scopes, it is scoped to the cloud-platform scope; otherwise it is returned as
        /// is.
        /// </summary>
        private static GoogleCredential GetCredential()
        {
            var rest = Task.Run(() => GoogleCredential.GetApplicationDefaultAsync()).Result;
            if (rest.IsCreateScopedRequired)
            {
                rest = rest.CreateScoped("https://www.googleapis.com/auth/cloud-platform");
            }
            return rest;
        }
    }
}
