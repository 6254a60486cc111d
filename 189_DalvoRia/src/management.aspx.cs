/*
 * Drives a remote configuration service over HTTP from an administration page: configuration
 * backup and restore, licence refresh, release upgrade with disk snapshots and rollback, and a
 * change of the authentication model. Each call builds its URL from
 * LoginHelper.DetermineEnterpriseIp and an "s" or empty suffix taken from whether the current
 * request is HTTPS, and sends the bearer token from the ZENVAFENWebEmployeePortalToken cookie. On
 * the first GET the page sets its captions, then fills the release list, the authentication panel
 * and the backup file list; postback handlers call the service synchronously and report through
 * labels or by switching CSS display on panels. Static WebMethods serve the script-driven upgrade
 * steps (delete snapshots, create them, poll readiness, start the upgrade) and hand out status,
 * rollback, log and version URLs for the browser to call itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Security;

namespace DalvoRia
{
    public partial class management : BaseSecurityAccessWebSite, System.Web.SessionState.IRequiresSessionState
    {
        #region Constants
        /// <summary>
        /// capture the bucket name where the miccdownloads are saved
        /// </summary>
        private const string MICCDOWNLOADS_PROJECT = "miccdownloads";
        /// <summary>
        /// Disk and snapshot names come in pairs: CreateSnapshots snapshots each *_DISK_NAME under
        /// the matching *_SNAPSHOT_NAME, and isSnapshotReady and deleteExistingSnapshots address
        /// the same snapshot names. The SQL pair is created and checked only when
        /// isSqlInstanceProvisioned reports true, while deleteExistingSnapshots tries all three.
        /// </summary>
        private const string DRALELIO_ENTERPRISE_DISK_NAME = "dralelio-enterprise";
        private const string DRALELIO_ENTERPRISE_SNAPSHOT_NAME = "dralelio-enterprise-snapshot";
        private const string DRALELIO_ENTERPRISE_BASE_DISK_NAME = "dralelio-enterprise-base";
        private const string DRALELIO_ENTERPRISE_BASE_SNAPSHOT_NAME = "dralelio-enterprise-base-snapshot";
        private const string DRALELIO_SQL_DISK_NAME = "dralelio-sql";
        private const string DRALELIO_SQL_SNAPSHOT_NAME = "dralelio-sql-snapshot";
        private const string releaseURL = "http{0}://{1}/DralelioConfig/api/v1/googlecloud/project/{2}/release";
        private const string createSnapshotURL = "http{0}://{1}/DralelioConfig/api/v1/googlecloud/disk/{2}/snapshot/{3}";
        private const string deleteSnapshotURL = "http{0}://{1}/DralelioConfig/api/v1/googlecloud/snapshot/{2}";
        private const string getSnapshotStatusURL = "http{0}://{1}/DralelioConfig/api/v1/googlecloud/snapshot/{2}";
        private const string isSqlInstanceURL = "http{0}://{1}/DralelioConfig/api/v1/googlecloud/sqlinstance";
        private const string upgradeServerURL = "http{0}://{1}/DralelioConfig/api/v1/enterprise/upgrade";
        /// <summary>
        /// These URLs, along with the status and previous-version ones below, are never requested
        /// by this class. The Get*Url WebMethods format them and return them as strings, so client
        /// script can call the DralelioGcp and RenvoVik paths directly.
        /// </summary>
        private const string upgradeStatusURL = "http{0}://{1}/DralelioGcp/api/v1/gcpupgrade/status";
        private const string rollbackURL = "http{0}://{1}/DralelioGcp/api/v1/gcpupgrade/rollback";
        private const string logsURL = "http{0}://{1}/DralelioGcp/api/v1/gcpupgrade/logs";
        private const string getSnapshotsURL = "http{0}://{1}/DralelioConfig/api/v1/googlecloud/snapshots";
        private const string dralelioStatusURL = "http{0}://{1}/RenvoVik/api/v1/status";
        private const string previousVersionURL = "http{0}://{1}/DralelioGcp/api/v1/gcpupgrade/previousVersion";

        #endregion

        /// <summary>
        /// Page_Init and Page_Load are attached in the constructor, so they run for each request to
        /// this page, postbacks included.
        /// </summary>
        public management()
        {
            this.Init += new EventHandler(Page_Init);
            this.Load += new EventHandler(Page_Load);
        }

        #region Page

        /// <summary>
        /// DebuggerStepThrough makes the debugger step over this empty method, not into it.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// A fresh page object is built for every request, so the licence button's Click handler
        /// must be attached again each time, postbacks included. Otherwise the click that posts
        /// back would find no handler and do nothing.
        /// </summary>
        private void Page_Init(object sender, EventArgs e)
        {
            InitializeComponent();
            btnUpdateLicense.Click += new EventHandler(btnUpdateLicense_OnClick);
        }

        /// <summary>
        /// Service lookups run only on the first GET. On postbacks the controls keep the state
        /// restored by ASP.NET, so the release list, auth options and backup list are not fetched
        /// again. SetUpFormLanguage runs first because it clears and hides the error label that
        /// later steps may write to.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                SetUpFormLanguage();
                LoadUpgradePanel();
                LoadUpdateAuthPanel();
                // LoadBackupFileList catches and logs its own errors, so a failing file listing
                // still lets the rest of the page render.
                LoadBackupFileList(LoginHelper.DetermineEnterpriseIp(), getProtocol(), Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));
            }
        }

        /// <summary>
        /// Sets each caption from the resource strings, so the page follows the UI culture. It also
        /// resets lblErrorMessage to empty and hidden, which is the starting state the handlers
        /// write into.
        /// </summary>
        public void SetUpFormLanguage()
        {
            this.Page.Title = Resources.ZENVAFENWebstrings.Management;
            lblErrorMessage.InnerText = string.Empty;
            lblErrorMessage.Visible = false;
            lblRestoreSuccessful.InnerText = Resources.ZENVAFENWebstrings.Restore_RestoreSuccessful;
            btnStartRestore.Text = Resources.ZENVAFENWebstrings.Restore_StartRestore;
            btnCheckRestoreStatus.Text = Resources.ZENVAFENWebstrings.ManagementCheckRestoreStatus;
            btnBackupConfig.Text = Resources.ZENVAFENWebstrings.Restore_BackupBtn;
            btnCheckBackupStatus.Text = Resources.ZENVAFENWebstrings.ManagementCheckBackupStatus;
            btnDownloadBackupFile.Text = Resources.ZENVAFENWebstrings.ManagementDownloadBackupFile;
            btnUpdateLicense.Text = Resources.ZENVAFENWebstrings.ManagementUpdateLicense;
            spnBackupTitle.InnerText = Resources.ZENVAFENWebstrings.ManagementBackUpDralelio;
            spnRestoreTitle.InnerText = Resources.ZENVAFENWebstrings.ManagementRestoreDralelio;
            spnUpdateLicenseTitle.InnerText = Resources.ZENVAFENWebstrings.ManagementUpdateDralelioLicense;
            spnUpgradeTitle.InnerText = Resources.ZENVAFENWebstrings.ManagementUpgrade;
            spnRelease.InnerText = Resources.ZENVAFENWebstrings.Release;
            spnUpgradeStatus.InnerText = Resources.ZENVAFENWebstrings.UpgradeStatus;
            spnUpgradeProgress.InnerText = Resources.ZENVAFENWebstrings.UpgradeProgress;
            btnUpgrade.Text = Resources.ZENVAFENWebstrings.ManagementUpgrade;
            btnStartUpgrade.Text = Resources.ZENVAFENWebstrings.Start;
            btnCancelUpgrade.Text = Resources.ZENVAFENWebstrings._110;
            chkConfirm.Text = Resources.ZENVAFENWebstrings.Confirm;
            chkUpdateConfirm.Text = Resources.ZENVAFENWebstrings.Confirm;
            btnRollback.Text = Resources.ZENVAFENWebstrings.Rollback;
            btnStartRollback.Text = Resources.ZENVAFENWebstrings.Start;
            btnCancelRollback.Text = Resources.ZENVAFENWebstrings._110;
            btnUpdateCancel.Text = Resources.ZENVAFENWebstrings._110;
            btnUpdateStart.Text = Resources.ZENVAFENWebstrings.StartUpdate;
            spnUpdateAuthTitle.InnerText = Resources.ZENVAFENWebstrings.ManagementUpdateEnterprise;
            chkUseServiceAsAdmin.Text = Resources.ZENVAFENWebstrings.UseServiceCredsAsAdmin;
            spnServiceCreds.InnerText = Resources.ZENVAFENWebstrings.ServiceCredentials;
            lblServiceUser.Text = Resources.ZENVAFENWebstrings.Username;
            lblServicePassword.Text = Resources.ZENVAFENWebstrings.Password;
            lblServicePasswordConfirm.Text = Resources.ZENVAFENWebstrings.ConfirmPassword;
            spnAdminCreds.InnerText = Resources.ZENVAFENWebstrings.AdminCredentials;
            lblAdminUser.Text = Resources.ZENVAFENWebstrings.Username;
            lblAdminPassword.Text = Resources.ZENVAFENWebstrings.Password;
            lblAdminPasswordConfirm.Text = Resources.ZENVAFENWebstrings.ConfirmPassword;
            btnUpdateAuth.Text = Resources.ZENVAFENWebstrings.ManagementUpdate;
            pUpdateWarning.InnerText = Resources.ZENVAFENWebstrings.UpdateServerConfirmMessage;
            btnUpdateBack.Text = Resources.PageCommon.Back;
        }

        /// <summary>
        /// Grants access only when the portal token cookie exists and the session's security role
        /// has AccessManagementConsole set. The single &amp; evaluates both sides, so the session
        /// role is read even when the token is missing.
        /// </summary>
        private bool CanAccessManagement()
        {
            bool canAccess = false;
            string token = Cookies.GetCookie("ZENVAFENWebEmployeePortalToken");
            bool accessManagementConsole = SecurityHelperCS.GetSecurityRolePropertiesFromSession().AccessManagementConsole;
            if (token != null & accessManagementConsole)
            {
                canAccess = true;
            }
            return canAccess;
        }

        #endregion

        #region DownloadBackupFile

        /// <summary>
        /// Downloads the file named in the text box (trimmed), not the entry selected in the
        /// restore dropdown. The box is filled by btnBackupConfig_OnClick or CheckBackupStatus, or
        /// by typing.
        /// </summary>
        protected void btnDownloadBackupFile_OnClick(object sender, EventArgs e)
        {
            string bearerToken = Cookies.GetCookie("ZENVAFENWebEmployeePortalToken");
            string filename = txtBackupFileName.Text.Trim();

            DownloadBackup(LoginHelper.DetermineEnterpriseIp(), getProtocol(), bearerToken, filename);
        }

        #endregion
        #region Backup

        /// <summary>
        /// Starts a backup. When the service already reports a file name, the backup list is
        /// reloaded and that name is selected and copied to the download box. If the name is not in
        /// the reloaded list, FindByText gives null, IndexOf gives -1, and no item stays selected.
        /// </summary>
        protected void btnBackupConfig_OnClick(object sender, EventArgs e)
        {
            string bearerToken = Cookies.GetCookie("ZENVAFENWebEmployeePortalToken");
            string filename;

            filename = BackupConfig(LoginHelper.DetermineEnterpriseIp(), getProtocol(), bearerToken);

            if (!string.IsNullOrEmpty(filename))
            {
                LoadBackupFileList(LoginHelper.DetermineEnterpriseIp(), getProtocol(), Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));

                ddlExistinggBackups.SelectedIndex = ddlExistinggBackups.Items.IndexOf(ddlExistinggBackups.Items.FindByText(filename));
                txtBackupFileName.Text = filename;
            }
        }

        /// <summary>
        /// Only the token is passed; CheckBackupStatus works out the host and protocol itself.
        /// </summary>
        protected void btnCheckBackupStatus_OnClick(object sender, EventArgs e)
        {
            string bearerToken = Cookies.GetCookie("ZENVAFENWebEmployeePortalToken");

            CheckBackupStatus(bearerToken);
        }

        #region Utility Routines

        /// <summary>
        /// Returns "s" for an HTTPS request and "" otherwise, which completes the "http{0}" prefix
        /// of every template so service calls use the same scheme as the browser. It is static but
        /// reads HttpContext.Current, so it only works while a request is being served, including
        /// from the static WebMethods.
        /// </summary>
        private static string getProtocol()
        {
            string protocol = System.Web.HttpContext.Current.Request.IsSecureConnection ? "s" : "";

            return protocol;
        }

        /// <summary>
        /// Asks the configuration service to start a backup. The service names the file when the
        /// backup is complete (CheckBackupStatus), so the name is returned only when its reply
        /// carries one; otherwise an empty string.
        /// </summary>
        public string BackupConfig(string enterpriseIp, string protocol, string token)
        {
            // An empty string is the "no name yet" result that btnBackupConfig_OnClick tests with
            // IsNullOrEmpty.
            string filename = string.Empty;
            try
            {
                using HttpClient client = new HttpClient();
                // The backup is started by a POST with no body. Blocking on .Result makes the page
                // request wait for the service's reply.
                UriBuilder backupUri = new UriBuilder(string.Format("http{0}://{1}/miccconfig/api/v1/enterprise/backup", protocol, enterpriseIp));
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                Logger.Log(Level.Info, "Sending backup request to DraleLioConfig");
                HttpResponseMessage response = client.PostAsync(backupUri.Uri, null).Result;
                if (response.IsSuccessStatusCode)
                {
                    // "Backup started" is shown on any success status, whether or not the reply
                    // carries a file name.
                    lblBackupStatus.Visible = true;
                    lblBackupStatus.InnerText = Resources.ZENVAFENWebstrings.ManagementBackupStarted;
                    // DeserializeObject yields null for an empty or "null" body, which is why the
                    // result is null-checked before FileName is read.
                    BackupStatusModel backup = JsonConvert.DeserializeObject<BackupStatusModel>(response.Content.ReadAsStringAsync().Result);
                    if (backup != null && !string.IsNullOrEmpty(backup.FileName))
                    {
                        filename = backup.FileName;
                    }
                }
                else
                {
                    Logger.Log(Level.Error, "Error creating DraleLio Configuration Backup: {0}", response.StatusCode);
                    lblErrorMessage.InnerText = Resources.ZENVAFENWebstrings.ManagementBackupFailed;
                }
            }
            catch (Exception ex)
            {
                // Failures raised through .Result arrive wrapped in an AggregateException whose
                // own message is generic, so the inner exception is preferred when there is one.
                Exception cause = ex.InnerException ?? ex;
                Logger.Log(Level.Error, "Error creating DraleLio Configuration Backup: {0}", cause.Message);
                lblErrorMessage.InnerText = "Error creating backup: " + cause.Message;
            }
            return filename;
        }

        /// <summary>
        /// Shows the state of the running backup; once it is complete, its file name fills the
        /// download box and the list of backup files is read again.
        /// </summary>
        public void CheckBackupStatus(string token)
        {
            // Host and protocol are read once here and reused for the status call and for the list
            // reload on completion.
            string enterpriseIp = LoginHelper.DetermineEnterpriseIp();
            string protocol = getProtocol();
            try
            {
                lblBackupStatus.Visible = true;
                using HttpClient client = new HttpClient();
                UriBuilder statusUri = new UriBuilder(string.Format("http{0}://{1}/miccconfig/api/v1/enterprise/backupstatus", protocol, enterpriseIp));
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                HttpResponseMessage response = client.GetAsync(statusUri.Uri).Result;
                // Only an exact 200 is parsed. Any other status, including other 2xx codes, goes
                // to the error branch with the status appended to the unknown-status text.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    BackupStatusModel backup = JsonConvert.DeserializeObject<BackupStatusModel>(response.Content.ReadAsStringAsync().Result);
                    // Status is compared case-sensitively with four literal values. Any other
                    // value leaves the status label with whatever text it already had.
                    if (backup.Status == "Complete")
                    {
                        lblBackupStatus.InnerText = Resources.ZENVAFENWebstrings.ManagementBackupComplete;
                        btnDownloadBackupFile.Enabled = true;
                        btnDownloadBackupFile.Visible = true;
                        txtBackupFileName.Text = backup.FileName;
                        txtBackupFileName.Visible = true;
                        // Reloading the list makes the finished backup appear in the restore
                        // dropdown within the same postback.
                        LoadBackupFileList(enterpriseIp, protocol, token);
                    }
                    else if (backup.Status == "Failed")
                        lblBackupStatus.InnerText = Resources.ZENVAFENWebstrings.ManagementBackupFailed;
                    else if (backup.Status == "Started")
                        lblBackupStatus.InnerText = Resources.ZENVAFENWebstrings.ManagementBackupStarted;
                    else if (backup.Status == "Not Started")
                        lblBackupStatus.InnerText = Resources.ZENVAFENWebstrings.ManagementBackupNotStarted;
                }
                else
                {
                    Logger.Log(Level.Error, "Error reading DraleLio Configuration Backup status: {0}", response.StatusCode);
                    lblErrorMessage.InnerText = Resources.ZENVAFENWebstrings.ManagementUnknownStatus + response.StatusCode;
                }
            }
            catch (Exception ex)
            {
                Exception cause = ex.InnerException ?? ex;
                Logger.Log(Level.Error, "Error reading DraleLio Configuration Backup status: {0}", cause.Message);
                lblErrorMessage.InnerText = "Error reading backup status: " + cause.Message;
            }
        }

        /// <summary>
        /// Sends the backup file of that name from the configuration service to the browser as an
        /// attachment; the page's own output does not follow it.
        /// </summary>
        public void DownloadBackup(string enterpriseIp, string protocol, string token, string filename)
        {
            try
            {
                using HttpClient client = new HttpClient();
                // EscapeDataString keeps a name containing spaces, '&' or '?' as a single filename
                // query value. For example, "a b&c" is sent as a%20b%26c.
                UriBuilder fileUri = new UriBuilder(string.Format("http{0}://{1}/miccconfig/api/v1/enterprise/backupfile?filename={2}", protocol, enterpriseIp, Uri.EscapeDataString(filename)));
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                HttpResponseMessage response = client.GetAsync(fileUri.Uri).Result;
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The whole file is read into memory before anything is written to the
                    // browser, and Content-Length is set from its size.
                    byte[] content = response.Content.ReadAsByteArrayAsync().Result;
                    // Clear discards any page output already buffered, so the browser receives
                    // only the file bytes.
                    Response.Clear();
                    Response.ContentType = "application/octet-stream";
                    Response.AddHeader("Content-Disposition", "attachment; filename=" + filename);
                    Response.AddHeader("Content-Length", content.Length.ToString());
                    Response.OutputStream.Write(content, 0, content.Length);
                    Response.Flush();
                    // After the bytes are flushed, SuppressContent and CompleteRequest stop the
                    // page's HTML from being appended to the download. This ends the request
                    // without the ThreadAbortException that Response.End raises.
                    Response.SuppressContent = true;
                    Context.ApplicationInstance.CompleteRequest();
                }
                else
                {
                    Logger.Log(Level.Error, "Error downloading DraleLio Configuration Backup: {0}", response.StatusCode);
                    lblErrorMessage.InnerText = "The backup file could not be downloaded.";
                }
            }
            catch (Exception ex)
            {
                Exception cause = ex.InnerException ?? ex;
                Logger.Log(Level.Error, "Error downloading DraleLio Configuration Backup: {0}", cause.Message);
                lblErrorMessage.InnerText = "Error downloading backup: " + cause.Message;
            }
        }

        /// <summary>
        /// Expects a JSON array of file-name strings and binds it to the restore dropdown. It then
        /// inserts a prompt item with an empty value at index 0, and btnStartRestore_OnClick relies
        /// on that position. On any error it only logs, and the dropdown keeps its earlier items.
        /// </summary>
        public void LoadBackupFileList(string enterpriseIp, string protocol, string token)
        {
            WebClient wc1 = new WebClient();

            try
            {
                UriBuilder backupFilesUriBld = new UriBuilder(string.Format("http{0}://{1}/miccconfig/api/v1/googlecloud/backupfiles", protocol, enterpriseIp));
                // Each call builds a new WebClient and adds the Authorization header to that
                // client alone.
                wc1.Headers.Add("Authorization", "Bearer " + token);

                string backupFilesJson = wc1.DownloadString(backupFilesUriBld.Uri);

                List<string> backupFiles;
                backupFiles = JsonConvert.DeserializeObject<List<string>>(backupFilesJson);

                ddlExistinggBackups.DataSource = backupFiles;
                ddlExistinggBackups.DataBind();
                ddlExistinggBackups.Items.Insert(0, new ListItem(Resources.ZENVAFENWebstrings.ManagementSelectBackupFile, ""));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error retrieving DraleLio backup files: {0}", ex.Message);
            }
        }

        #endregion

        #endregion

        #region RestoreGCP

        /// <summary>
        /// Starts a restore from the backup selected in the dropdown. Only the request is sent
        /// here; progress is read later by btnCheckRestoreStatus_OnClick.
        /// </summary>
        protected void btnStartRestore_OnClick(object sender, EventArgs e)
        {
            Logger.Log(Level.Debug, "Start Restore requested.");
            if (!CanAccessManagement())
            {
                LoginHelper.GotoLoginPage();
            }
            string enterpriseIp = LoginHelper.DetermineEnterpriseIp();
            string protocol = getProtocol();

            // Index 0 is the prompt inserted by LoadBackupFileList, and -1 means nothing is
            // selected, so any index below 1 means no file has been chosen.
            if (ddlExistinggBackups.SelectedIndex < 1)
            {
                spnRestoreStatus.InnerText = Resources.ZENVAFENWebstrings.ManagementForceSelectFile;
            }
            else
            {
                try
                {
                    using (HttpClient client = new HttpClient())
                    {
                        // The selected value (the file name bound by LoadBackupFileList) becomes
                        // the filename query value of the restoregcp POST.
                        UriBuilder restoreConfigUri = new UriBuilder(string.Format("http{0}://{1}/miccconfig/api/v1/enterprise/restoregcp?filename={2}", protocol, enterpriseIp, ddlExistinggBackups.SelectedValue));
                        client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));
                        Logger.Log(Level.Debug, "Sending GCPRestore request to DralelioConfig for: {0}", ddlExistinggBackups.SelectedValue);

                        Task<HttpResponseMessage> result = client.PostAsync(restoreConfigUri.Uri, null);

                        // Reading Result blocks until the POST completes. Any 2xx status counts as
                        // sent and reveals the restore-status button.
                        if (result.Result.IsSuccessStatusCode)
                        {
                            btnCheckRestoreStatus.Visible = true;
                            lblRestoreSuccessful.Visible = true;
                            lblRestoreSuccessful.InnerText = Resources.ZENVAFENWebstrings.ManagementRestoreRequestSent;
                        }
                        else
                        {
                            lblErrorMessage.InnerText = Resources.ZENVAFENWebstrings.ManagementRestoreFailed;
                            Logger.Log(Level.Error, "Error in restore: ", result.Result.StatusCode.ToString() + result.Result.RequestMessage.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "Error in RestoreGCP:  ", ex.InnerException?.Message ?? ex.Message);

                    lblErrorMessage.InnerText = Resources.ZENVAFENWebstrings.ManagementRestoreError;
                }
            }
        }
        #endregion

        #region CheckRestoreStatus

        /// <summary>
        /// Polls restore progress once per click. Each click sends one GET and updates the restore
        /// labels from the progress value.
        /// </summary>
        protected void btnCheckRestoreStatus_OnClick(object sender, EventArgs e)
        {
            if (!CanAccessManagement())
            {
                LoginHelper.GotoLoginPage();
            }
            string enterpriseIp = LoginHelper.DetermineEnterpriseIp();
            string protocol = getProtocol();
            string responseText;
            try
            {
                UriBuilder requestUri = new UriBuilder(string.Format("http{0}://{1}/miccconfig/api/v1/enterprise/restoreStatus", protocol, enterpriseIp));

                HttpResponseMessage result;
                // GetAsync buffers the response body by default, so the content can still be read
                // after this client is disposed.
                using (HttpClient wc = new HttpClient())
                {
                    wc.DefaultRequestHeaders.Add("Authorization", "Bearer " + Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));
                    result = wc.GetAsync(requestUri.Uri).Result;
                }
                if (result.IsSuccessStatusCode)
                {
                    var resultResponse = result.Content.ReadAsStringAsync().Result;

                    // Other 2xx codes, such as 204, pass IsSuccessStatusCode but skip parsing and
                    // report an unknown status together with the request description.
                    if (result.StatusCode == HttpStatusCode.OK)
                    {
                        JObject retVal = JsonConvert.DeserializeObject<JObject>(resultResponse);
                        // Progress is read as an integer, and only exactly 100 counts as finished.
                        // For example, {"progress":40} shows the in-progress text followed by "40
                        // percent complete". A missing or non-numeric progress value throws and
                        // ends in the generic catch.
                        if ((int)retVal["progress"] == 100)
                        {
                            lblLastRestoreDate.Visible = true;
                            lblRestoreSuccessful.Visible = true;
                            spnRestoreStatus.Visible = false;
                            // The date shown is this server's clock at the moment a check sees
                            // 100, not a time reported by the service.
                            lblLastRestoreDate.InnerText = DateTime.Now.ToLongDateString() + " at " + DateTime.Now.ToLongTimeString();
                            lblRestoreSuccessful.InnerText = Resources.ZENVAFENWebstrings.Restore_RestoreSuccessful;
                        }
                        else
                        {
                            spnRestoreStatus.InnerText = Resources.ZENVAFENWebstrings.Restore_RestoreInProgress + " " + retVal["progress"] + " percent complete";
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Error, "Error in restore: ", result.StatusCode.ToString() + result.RequestMessage.ToString());
                        spnRestoreStatus.InnerText = Resources.ZENVAFENWebstrings.ManagementUnknownStatus + result.RequestMessage.ToString();
                    }
                }
                else
                {
                    // For example, a 404 reply shows "restoreStatus GET returned 404, Not Found".
                    spnRestoreStatus.InnerText = "restoreStatus GET returned " + (int)result.StatusCode + ", " + result.ReasonPhrase;
                }
            }
            catch (jaltaRen.Framework.Common.Exceptions.Exception pfEx)
            {
                // Only the first error code is checked. NotFound is turned into the
                // no-previous-backup message; every other framework error is shown, logged and
                // rethrown.
                if (pfEx.ErrorCodes[0] == CommonErrorCodes.NotFound)
                {
                    Logger.Log(Level.Info, @"No previous backup found in C:\DraleLio\BackupAndRestore. Proceeding as clean install or upgrade");
                    spnRestoreStatus.InnerText = Resources.ZENVAFENWebstrings.ManagementNoPreviousBackup;
                }
                else
                {
                    responseText = string.Format(Resources.ZENVAFENWebstrings.Error_check_log, pfEx.ToString());
                    lblErrorMessage.InnerText = responseText;
                    Logger.Log(Level.Error, pfEx.ToString());
                    throw;
                }
            }
            catch (Exception ex)
            {
                responseText = string.Format(Resources.ZENVAFENWebstrings.Error_check_log, ex.ToString());
                lblErrorMessage.InnerText = responseText;
                Logger.Log(Level.Error, "Unable to update configuration for {0} to {1} due to error: {2}", "::", "::", responseText);
                // A bare throw keeps the original stack trace and passes the error on to ASP.NET's
                // own error handling.
                throw;
            }
        }

        #endregion

        #region UpdateLicense

        /// <summary>
        /// Fetches the current licence from the googlecloud updatelicense endpoint and writes its
        /// "License" value to license.lic in the application root through
        /// License.UpdateLicenseFile. The request waits at most
        /// DalvoRia.Config.DefaultResponseTimeoutMilliseconds.
        /// </summary>
        protected void btnUpdateLicense_OnClick(object sender, EventArgs e)
        {
            string responseText = string.Empty;
            string token = Cookies.GetCookie("ZENVAFENWebEmployeePortalToken");

            if (string.IsNullOrEmpty(token))
            {
                LoginHelper.GotoLoginPage();
            }

            bool isResponseError = false;
            string enterpriseIp = LoginHelper.DetermineEnterpriseIp();
            WebClient webClient;
            UriBuilder downloadLicenseUriBuilder = new UriBuilder(string.Format("http{0}://{1}/dralelioConfig/api/v1/googlecloud/updatelicense", getProtocol(), enterpriseIp));
            try
            {
                webClient = new WebClient();
                webClient.Headers.Add("Authorization", "Bearer " + token);

                // The task-based download is used so the wait can be bounded. If the wait times
                // out, the download is not cancelled; it is simply no longer waited for.
                Task<string> downloadLicenseTask = webClient.DownloadStringTaskAsync(downloadLicenseUriBuilder.Uri);

                // Wait returns false on timeout. If the download fails before the timeout, Wait
                // throws an AggregateException, which the catch below reports.
                if (downloadLicenseTask.Wait(DalvoRia.Config.DefaultResponseTimeoutMilliseconds))
                {
                    Logger.Log(Level.Debug, "driverLicense: {0}", downloadLicenseTask.Result);

                    object licenseObj = new object();

                    // An untyped DeserializeObject returns a JObject for a JSON object body. If
                    // "License" is missing, the indexer yields null and ToString throws, which
                    // ends in the catch.
                    licenseObj = JsonConvert.DeserializeObject(downloadLicenseTask.Result);

                    License.UpdateLicenseFile(Server.MapPath("~/license.lic"), ((JToken)licenseObj)["License"].ToString());
                    spnUpdateLicenseMessage.Visible = true;
                    spnUpdateLicenseMessage.InnerText = Resources.ZENVAFENWebstrings.ManagementUpdateLicenseSuccess;
                    // Adding the display style again replaces any display:none set earlier, so the
                    // success message takes effect and the failure span is hidden.
                    spnUpdateLicenseMessage.Style.Add("display", "display");
                    spnUpdateLicenseFail.Visible = false;
                    spnUpdateLicenseFail.Style.Add("display", "none");
                }
                else
                {
                    isResponseError = true;
                    responseText = "Failed to update miccconfig for switching to @JWT. Check log.";
                    Logger.Log(Level.Error, "Unable to update license file from GCP because Async web request expired after 30 seconds.");
                }

                // Only the timeout branch sets isResponseError, so this block runs only when the
                // wait expired.
                if (isResponseError)
                {
                    lblErrorMessage.Style.Add("display", "block");
                    lblErrorMessage.InnerText = responseText;
                }
            }
            catch (Exception ex)
            {
                // Request failures, JSON problems and file-write errors all land here. The message
                // span shows the exception text plus any inner exception, and the fail span shows
                // the resource text as HTML.
                Logger.Log(Level.Error, "btnUpdateLicense_OnClick error processing {0}.  InnerException={1}  StackTrace={2}", downloadLicenseUriBuilder.Uri.ToString(), ex.InnerException?.ToString(), ex.StackTrace);
                spnUpdateLicenseMessage.Visible = true;
                spnUpdateLicenseMessage.InnerText = ex.Message + "  " + ex.InnerException?.ToString();
                spnUpdateLicenseFail.Visible = true;
                spnUpdateLicenseFail.InnerHtml = Resources.ZENVAFENWebstrings.ManagementUpdateLicenseFail;
            }
        }

        /// <summary>
        /// Builds the miccconfig enterprise updateLicense URL, working out the scheme suffix inline
        /// the same way getProtocol does.
        /// </summary>
        private Uri BuildUpdateLicenseUri(bool shouldRepair)
        {
            string enterpriseIp = LoginHelper.DetermineEnterpriseIp();
            string protocol = System.Web.HttpContext.Current.Request.IsSecureConnection ? "s" : "";

            UriBuilder downloadLicenseConfigUriBuilder = new UriBuilder(string.Format("http{0}://{1}/miccconfig/api/v1/enterprise/updateLicense", protocol, enterpriseIp));
            return downloadLicenseConfigUriBuilder.Uri;
        }
        #endregion

        #region Upgrade

        #region Util
        /// <summary>
        /// Puts the upgrade panel into its idle state: the spinner, messages, status, progress,
        /// confirmation, warning, and rollback start and cancel controls are all hidden.
        /// </summary>
        public void HideUpgradeFormElements()
        {
            svgSpinner.Style.Add("display", "none");
            divMessage.Style.Add("display", "none");
            divUpgradeStatus.Style.Add("display", "none");
            divUpgradeProgress.Style.Add("display", "none");
            divConfirm.Style.Add("display", "none");

            Logger.Log(Level.Debug, "PreviousVersion in registry is " + Common.PreviousVersion);
            if (getSnapshots(Cookies.GetCookie("ZENVAFENWebEmployeePortalToken")) & !Common.PreviousVersion.Equals("0.0.0.0"))
            {
                Logger.Log(Level.Debug, "Inside invoking getSnapshots() - TRUE");
                btnRollback.Style.Add("display", "display");
            }
            else
            {
                Logger.Log(Level.Debug, "Inside invoking getSnapshots() - FALSE");
                btnRollback.Style.Add("display", "none");
            }

            btnStartRollback.Style.Add("display", "none");
            btnCancelRollback.Style.Add("display", "none");

            divUpgradeWarning.Style.Add("display", "none");
            divMessage.Style.Add("display", "none");
        }
        #endregion
        #region Load
        /// <summary>
        /// Resets the upgrade panel, then fills the release dropdown with the releases of the
        /// MICCDOWNLOADS_PROJECT project that are newer than the running product. Any failure is
        /// only logged.
        /// </summary>
        private void LoadUpgradePanel()
        {
            HideUpgradeFormElements();

            string enterpriseIp = LoginHelper.DetermineEnterpriseIp();
            string protocol = getProtocol();

            try
            {
                // The project slot of releaseURL takes MICCDOWNLOADS_PROJECT, the bucket that
                // holds the downloadable releases.
                var request = (HttpWebRequest)WebRequest.Create(string.Format(releaseURL, protocol, enterpriseIp, MICCDOWNLOADS_PROJECT));
                request.Method = "GET";
                request.Headers.Add("Authorization", "Bearer " + Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));
                using (var dlResponse = (HttpWebResponse)request.GetResponse())
                {
                    Stream dataStream = dlResponse.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream);
                    string responseFromServer = reader.ReadToEnd();
                    reader.Close();
                    dataStream.Close();

                    JArray jsonData = JArray.Parse(responseFromServer);
                    JArray filtered = new JArray();
                    foreach (JToken item in jsonData)
                    {
                        if (Version.Parse(item.ToString()) > Version.Parse(Common.ProductVersion))
                        {
                            filtered.Add(item);
                        }
                    }

                    string releasesString = filtered.ToString();
                    Logger.Log(Level.Debug, string.Concat("releases are: ", releasesString));
                    // The filtered JArray is turned back into JSON text and read as a string list,
                    // giving the dropdown a plain string array to bind.
                    DropDownListRelease.DataSource = new JavaScriptSerializer().Deserialize<List<string>>(releasesString).ToArray();
                    DropDownListRelease.DataBind();

                    // The release chooser is made visible only after binding succeeds. When no
                    // release is newer, it is shown with an empty list.
                    divUpgrade.Style.Add("display", "display");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Unable to load the Upgrade Panel.  Error communicating with GCP: {0}", ex.Message);
            }
        }
        #endregion
        #region Click
        /// <summary>
        /// Moves the panel to the confirmation step: shows the warning and confirm box, hides the
        /// release chooser and all rollback controls, and unchecks the confirm box. Start stays
        /// disabled until chkConfirm_OnCheckedChanged sees the box checked.
        /// </summary>
        protected void btnUpgrade_Click(object sender, EventArgs e)
        {
            pUpgradeWarning.InnerText = Resources.ZENVAFENWebstrings.UpgradeServerConfirmMessage;
            divUpgradeWarning.Style.Add("display", "display");
            divUpgrade.Style.Add("display", "none");
            divConfirm.Style.Add("display", "display");
            btnStartUpgrade.Enabled = false;

            chkConfirm.Checked = false;
            btnRollback.Style.Add("display", "none");

            btnStartRollback.Style.Add("display", "none");
            btnCancelRollback.Style.Add("display", "none");
        }

        /// <summary>
        /// Returns from the rollback prompt to the release chooser. The rollback button is offered
        /// again under the same snapshot and previous-version test as HideUpgradeFormElements.
        /// </summary>
        protected void btnCancelRollback_Click(object sender, EventArgs e)
        {
            divUpgradeWarning.Style.Add("display", "none");
            divUpgrade.Style.Add("display", "display");
            if (getSnapshots(Cookies.GetCookie("ZENVAFENWebEmployeePortalToken")) & !Common.PreviousVersion.Equals("0.0.0.0"))
            {
                btnRollback.Style.Add("display", "display");
            }
            else
            {
                btnRollback.Style.Add("display", "none");
            }
            btnStartRollback.Style.Add("display", "none");
            btnCancelRollback.Style.Add("display", "none");
        }

        /// <summary>
        /// The warning names the version rolled back to by formatting Common.PreviousVersion into
        /// the RollbackConfirmMessage resource. Start and cancel for the rollback are shown and
        /// enabled, and the release chooser is hidden.
        /// </summary>
        protected void btnRollback_Click(object sender, EventArgs e)
        {
            pUpgradeWarning.InnerText = string.Format(Resources.ZENVAFENWebstrings.RollbackConfirmMessage, Common.PreviousVersion);
            divUpgradeWarning.Style.Add("display", "display");
            btnRollback.Style.Add("display", "none");
            btnCancelRollback.Style.Add("display", "display");
            btnCancelRollback.Enabled = true;
            btnStartRollback.Style.Add("display", "display");
            btnStartRollback.Enabled = true;
            divUpgrade.Style.Add("display", "none");
        }

        /// <summary>
        /// Leaves the upgrade confirmation and shows the release chooser again. The rollback button
        /// is shown or hidden by the same test used when the panel loads.
        /// </summary>
        protected void btnCancelUpgrade_Click(object sender, EventArgs e)
        {
            divUpgrade.Style.Add("display", "display");
            divConfirm.Style.Add("display", "none");
            divMessage.Style.Add("display", "none");
            divUpgradeWarning.Style.Add("display", "none");
            if (getSnapshots(Cookies.GetCookie("ZENVAFENWebEmployeePortalToken")) & !Common.PreviousVersion.Equals("0.0.0.0"))
            {
                btnRollback.Style.Add("display", "display");
            }
            else
            {
                btnRollback.Style.Add("display", "none");
            }
        }

        /// <summary>
        /// Start is enabled exactly while the confirm box is checked, so the upgrade cannot start
        /// before confirmation.
        /// </summary>
        protected void chkConfirm_OnCheckedChanged(object sender, EventArgs e)
        {
            // show or enable the start upgrade button
            if (chkConfirm.Checked)
            {
                btnStartUpgrade.Enabled = true;
            }
            else
            {
                btnStartUpgrade.Enabled = false;
            }
        }
        #endregion
        #region APIs

        /// <summary>
        /// Asks the service to snapshot a disk under the given name with a PUT that has no body;
        /// setting ContentLength to 0 lets the request go out without opening a body stream. Only
        /// 202 Accepted returns true. An error status makes GetResponse throw a WebException, so
        /// callers see an exception rather than false.
        /// </summary>
        private static bool createSnapshot(string disk, string snapshot, string bearerToken)
        {
            Logger.Log(Level.Debug, "Create snapshot for " + snapshot);
            string enterpriseIp = LoginHelper.DetermineEnterpriseIp();
            string protocol = getProtocol();

            var request = (HttpWebRequest)WebRequest.Create(string.Format(createSnapshotURL, protocol, enterpriseIp, disk, snapshot));
            request.Method = "PUT";
            request.Headers.Add("Authorization", "Bearer " + bearerToken);
            request.ContentLength = 0;

            using (var response = (HttpWebResponse)request.GetResponse())
            {
                if (!response.StatusCode.Equals(HttpStatusCode.Accepted))
                {
                    Logger.Log(Level.Error, "Unable to create snapshot " + snapshot + " due to " + response.StatusDescription);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Deletes a snapshot by name with a bodyless DELETE. Only 202 Accepted returns true; an
        /// error status throws from GetResponse.
        /// </summary>
        private static bool deleteSnapshot(string snapshot, string bearerToekn)
        {
            Logger.Log(Level.Debug, "Delete snapshot for " + snapshot);
            string enterpriseIp = LoginHelper.DetermineEnterpriseIp();
            string protocol = getProtocol();

            var request = (HttpWebRequest)WebRequest.Create(string.Format("http{0}://{1}/DralelioConfig/api/v1/googlecloud/snapshot/{2}", protocol, enterpriseIp, snapshot));
            request.Method = "DELETE";
            request.Headers.Add("Authorization", "Bearer " + bearerToekn);
            request.ContentLength = 0;

            using (var response = (HttpWebResponse)request.GetResponse())
            {
                if (response.StatusCode.Equals(HttpStatusCode.Accepted))
                {
                    return true;
                }
                Logger.Log(Level.Error, "Unable to delete snapshot " + snapshot + " due to " + response.StatusDescription);
                return false;
            }
        }

        /// <summary>
        /// Returns the raw response body on 200 and "FAILED" on any other status that does not
        /// throw. isSnapshotReady only searches the text for "READY" or "FAILED", so the exact body
        /// format is not relied on.
        /// </summary>
        private static string getSnapshotStatus(string snapshot, string bearerToekn)
        {
            Logger.Log(Level.Debug, "Get snapshot status for " + snapshot);
            string enterpriseIp = LoginHelper.DetermineEnterpriseIp();
            string protocol = getProtocol();

            var request = (HttpWebRequest)WebRequest.Create(string.Format("http{0}://{1}/DralelioConfig/api/v1/googlecloud/snapshot/{2}", protocol, enterpriseIp, snapshot));
            request.Method = "GET";
            request.Headers.Add("Authorization", "Bearer " + bearerToekn);
            request.ContentLength = 0;

            using (var response = (HttpWebResponse)request.GetResponse())
            {
                if (response.StatusCode.Equals(HttpStatusCode.OK))
                {
                    Stream dataStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream);
                    string responseFromServer = reader.ReadToEnd();
                    reader.Close();
                    dataStream.Close();
                    return responseFromServer;
                }
                Logger.Log(Level.Error, "Unable to delete snapshot " + snapshot + " due to " + response.StatusDescription);
                return "FAILED";
            }
        }

        /// <summary>
        /// Returns true when every relevant snapshot reports READY and false while any is still
        /// pending, so the caller polls again. It throws as soon as a relevant status contains
        /// FAILED. For example, enterprise READY and base CREATING gives false.
        /// </summary>
        private static bool isSnapshotReady(string bearerToken)
        {
            bool isSqlInstance = isSqlInstanceProvisioned(bearerToken);
            bool returnVal = false;

            // The "CREATING" starting values matter only for the SQL status. When no SQL instance
            // is provisioned it is never fetched, keeps this value, and the SQL checks below skip
            // it.
            string dralelioEnterpriseStatus = "CREATING";
            string dralelioBaseStatus = "CREATING";
            string dralelioSqlStatus = "CREATING";

            dralelioEnterpriseStatus = getSnapshotStatus(DRALELIO_ENTERPRISE_SNAPSHOT_NAME, bearerToken);
            dralelioBaseStatus = getSnapshotStatus(DRALELIO_ENTERPRISE_BASE_SNAPSHOT_NAME, bearerToken);
            if (isSqlInstance)
            {
                dralelioSqlStatus = getSnapshotStatus(DRALELIO_SQL_SNAPSHOT_NAME, bearerToken);
                Logger.Log(Level.Debug, "dralelio-sql-snapshot status is " + dralelioSqlStatus);
            }
            Logger.Log(Level.Debug, "dralelio-enterprise-snapshot status is " + dralelioEnterpriseStatus);
            Logger.Log(Level.Debug, "dralelio-enterprise-base-snapshot status is " + dralelioBaseStatus);

            if (dralelioEnterpriseStatus.Contains("FAILED"))
            {
                Logger.Log(Level.Debug, string.Format("Failed to create snapshot: {0}", DRALELIO_ENTERPRISE_SNAPSHOT_NAME));
                throw new Exception(string.Format("Failed to create snapshot: {0}", DRALELIO_ENTERPRISE_SNAPSHOT_NAME));
            }
            if (dralelioBaseStatus.Contains("FAILED"))
            {
                Logger.Log(Level.Debug, string.Format("Failed to create snapshot: {0}", DRALELIO_ENTERPRISE_BASE_SNAPSHOT_NAME));
                throw new Exception(string.Format("Failed to create snapshot: {0}", DRALELIO_ENTERPRISE_BASE_SNAPSHOT_NAME));
            }
            if (isSqlInstance & dralelioSqlStatus.Contains("FAILED"))
            {
                Logger.Log(Level.Debug, string.Format("Failed to create snapshot: {0}", DRALELIO_SQL_SNAPSHOT_NAME));
                throw new Exception(string.Format("Failed to create snapshot: {0}", DRALELIO_SQL_SNAPSHOT_NAME));
            }

            if (isSqlInstance)
            {
                // With SQL provisioned, all three snapshots must report READY; otherwise only the
                // enterprise and base snapshots are required.
                if (dralelioEnterpriseStatus.Contains("READY") && dralelioBaseStatus.Contains("READY") && dralelioSqlStatus.Contains("READY"))
                {
                    Logger.Log(Level.Debug, "Snapshots created.");
                    returnVal = true;
                }
            }
            else
            {
                if (dralelioEnterpriseStatus.Contains("READY") && dralelioBaseStatus.Contains("READY"))
                {
                    Logger.Log(Level.Debug, "Snapshots created.");
                    returnVal = true;
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Starts the upgrade to the chosen release with a JSON POST. Only 202 Accepted counts as
        /// started; other success codes return false, and error statuses throw from GetResponse.
        /// </summary>
        private static bool upgradeServer(string releaseSelected, string bearerToekn)
        {
            Logger.Log(Level.Debug, "Upgrade DraleLio instance " + Common.ComputerName);
            string enterpriseIp = LoginHelper.DetermineEnterpriseIp();
            string protocol = getProtocol();

            var request = (HttpWebRequest)WebRequest.Create(string.Format(upgradeServerURL, protocol, enterpriseIp));
            request.Method = "POST";
            request.Headers.Add("Authorization", "Bearer " + bearerToekn);
            request.ContentType = "application/json";

            using (StreamWriter streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                string input = serializer.Serialize(new
                {
                    Release = releaseSelected,
                    BackupBeforeUpgrade = StringUtil.EqualsIgnoreCase(releaseSelected, Common.ProductVersion)
                });
                streamWriter.Write(input);
                streamWriter.Flush();
            }

            using (var response = (HttpWebResponse)request.GetResponse())
            {
                if (response.StatusCode.Equals(HttpStatusCode.Accepted))
                {
                    return true;
                }
                Logger.Log(Level.Error, "Unable to upgrade instance " + Common.ComputerName + " due to " + response.StatusDescription);
                return false;
            }
        }

        #region Support Functions
        /// <summary>
        /// Each delete has its own empty catch, so an error status for one snapshot (for example,
        /// one that does not exist) does not stop the other deletes. Results are not reported.
        /// </summary>
        private static void deleteExistingSnapshots()
        {
            try
            {
                deleteSnapshot(DRALELIO_ENTERPRISE_SNAPSHOT_NAME, Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));
            }
            catch (Exception)
            {
            }

            try
            {
                deleteSnapshot(DRALELIO_ENTERPRISE_BASE_SNAPSHOT_NAME, Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));
            }
            catch (Exception)
            {
            }

            try
            {
                deleteSnapshot(DRALELIO_SQL_SNAPSHOT_NAME, Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Asks whether a SQL instance is provisioned. A 200 body is read with Convert.ToBoolean,
        /// which accepts "true" or "false" in any case, with surrounding whitespace allowed. Other
        /// text, including a JSON-quoted "\"true\"", throws FormatException, and nothing here
        /// catches it.
        /// </summary>
        private static bool isSqlInstanceProvisioned(string bearerToken)
        {
            Logger.Log(Level.Debug, "Determine whether SQL instance is provisioned.");

            string enterpriseIp = LoginHelper.DetermineEnterpriseIp();
            string protocol = getProtocol();

            var request = (HttpWebRequest)WebRequest.Create(string.Format(isSqlInstanceURL, protocol, enterpriseIp));
            request.Method = "GET";
            request.Headers.Add("Authorization", "Bearer " + bearerToken);
            request.ContentLength = 0;

            using (var response = (HttpWebResponse)request.GetResponse())
            {
                if (response.StatusCode.Equals(HttpStatusCode.OK))
                {
                    Stream dataStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream);
                    string responseFromServer = reader.ReadToEnd();
                    bool isSqlInstance = Convert.ToBoolean(responseFromServer);
                    reader.Close();
                    dataStream.Close();
                    if (isSqlInstance)
                    {
                        Logger.Log(Level.Debug, "SQL Instance is provisioned");
                        return true;
                    }
                    Logger.Log(Level.Debug, "SQL express is NOT provisioned");
                    return false;
                }
            }
            // Reached when the status is a non-200 code that did not make GetResponse throw; it is
            // treated as not provisioned.
            return false;
        }

        /// <summary>
        /// Parses the body the same way as isSqlInstanceProvisioned, but inside a try, so any
        /// failure is logged and counts as "no snapshots". As a result, the rollback button stays
        /// hidden whenever this check fails.
        /// </summary>
        private bool getSnapshots(string bearerToken)
        {
            Logger.Log(Level.Debug, "Determine whether snapshots exist in GCP bucket.");

            string enterpriseIp = LoginHelper.DetermineEnterpriseIp();
            string protocol = getProtocol();

            try
            {
                var request = (HttpWebRequest)WebRequest.Create(string.Format(getSnapshotsURL, protocol, enterpriseIp));
                request.Method = "GET";
                request.Headers.Add("Authorization", "Bearer " + bearerToken);
                request.ContentLength = 0;

                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    if (response.StatusCode.Equals(HttpStatusCode.OK))
                    {
                        Stream dataStream = response.GetResponseStream();
                        StreamReader reader = new StreamReader(dataStream);
                        string responseFromServer = reader.ReadToEnd();
                        bool getSnapshotsResult = Convert.ToBoolean(responseFromServer);
                        reader.Close();
                        dataStream.Close();
                        if (getSnapshotsResult)
                        {
                            Logger.Log(Level.Debug, "Snapshots exist in GCP bucket.");
                            return true;
                        }
                        Logger.Log(Level.Debug, "Snapshots does not exist in GCP bucket.");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Unable to determine whether snapshots exist: {0}", ex.Message);
            }
            return false;
        }

        #endregion
        #endregion
        #region WebMethods

        #region DeleteSnapshots
        /// <summary>
        /// Static page method that client script can call. It deletes all three snapshot names,
        /// then holds the reply for 10000 ms (ten seconds). It always returns true, because
        /// deleteExistingSnapshots swallows every error.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static bool DeleteSnapshots()
        {
            Logger.Log(Level.Debug, "DeleteSnapshots WebMethod called.");

            deleteExistingSnapshots();

            System.Threading.Thread.Sleep(10000);

            return true;
        }
        #endregion
        #region CreateASPSnapshots
        /// <summary>
        /// Requests snapshots in a fixed order: enterprise, then base, then SQL when provisioned.
        /// When a later createSnapshot returns false, the snapshots already requested are deleted
        /// before the exception is thrown. A true return means every requested snapshot was
        /// accepted, not that it is ready; isSnapshotReady checks readiness.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static bool CreateSnapshots()
        {
            Logger.Log(Level.Debug, "CreateSnapshots WebMethod called.");

            bool returnValue = false;

            bool isSqlInstance = isSqlInstanceProvisioned(Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));

            if (!createSnapshot(DRALELIO_ENTERPRISE_DISK_NAME, DRALELIO_ENTERPRISE_SNAPSHOT_NAME, Cookies.GetCookie("ZENVAFENWebEmployeePortalToken")))
            {
                Logger.Log(Level.Debug, "dralelio-enterprise-snapshot snapshot creation has failed.");
                throw new Exception(string.Format("Failed to create snapshot: {0}", DRALELIO_ENTERPRISE_SNAPSHOT_NAME));
            }
            if (!createSnapshot(DRALELIO_ENTERPRISE_BASE_DISK_NAME, DRALELIO_ENTERPRISE_BASE_SNAPSHOT_NAME, Cookies.GetCookie("ZENVAFENWebEmployeePortalToken")))
            {
                deleteSnapshot(DRALELIO_ENTERPRISE_SNAPSHOT_NAME, Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));
                Logger.Log(Level.Debug, "dralelio-enterprise-base-snapshot snapshot creation has failed.");
                throw new Exception(string.Format("Failed to create snapshot: {0}", DRALELIO_ENTERPRISE_BASE_SNAPSHOT_NAME));
            }
            if (isSqlInstance)
            {
                if (!createSnapshot(DRALELIO_SQL_DISK_NAME, DRALELIO_SQL_SNAPSHOT_NAME, Cookies.GetCookie("ZENVAFENWebEmployeePortalToken")))
                {
                    deleteSnapshot(DRALELIO_ENTERPRISE_SNAPSHOT_NAME, Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));
                    deleteSnapshot(DRALELIO_ENTERPRISE_BASE_SNAPSHOT_NAME, Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));
                    Logger.Log(Level.Debug, "dralelio-sql snapshot creation has failed.");
                    throw new Exception(string.Format("Failed to create snapshot: {0}", DRALELIO_SQL_SNAPSHOT_NAME));
                }
            }

            returnValue = true;
            return returnValue;
        }
        #endregion
        #region checkSnapshotStatus

        /// <summary>
        /// Script-facing overload without parameters. Overload resolution by argument count sends
        /// the inner call to the private isSnapshotReady(string), which uses the cookie token.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static bool isSnapshotReady()
        {
            Logger.Log(Level.Debug, "IsSnapshotReady WebMethod is being call.");

            bool returnValue = isSnapshotReady(Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));

            return returnValue;
        }
        #endregion
        #region upgradeServer
        /// <summary>
        /// Script-facing overload with one parameter; the inner call with two arguments goes to the
        /// private upgradeServer. A false result becomes a thrown exception, so the caller gets an
        /// error reply and true is the only value ever returned.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static bool upgradeServer(string release)
        {
            Logger.Log(Level.Debug, "UpgradeServer WebMethod called.");

            bool upgradeServerResult = upgradeServer(release, Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));
            if (!upgradeServerResult)
            {
                Logger.Log(Level.Debug, "UpgradeServer WebMethod call failed.");
                throw new Exception("UpgradeServer WebMethod call failed.");
            }

            return upgradeServerResult;
        }
        #endregion
        #region getUris
        /// <summary>
        /// The status URL is built on the server, so the browser reaches the service with the same
        /// host and scheme choice used by the page's own calls.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static string GetUpgradeStatusUrl()
        {
            Logger.Log(Level.Debug, "GetUpgradeStatusUrl WebMethod called.");

            string enterpriseIp = LoginHelper.DetermineEnterpriseIp();
            string protocol = getProtocol();
            UriBuilder upgradeStatusUri = new UriBuilder(string.Format(upgradeStatusURL, protocol, enterpriseIp));
            Logger.Log(Level.Debug, "upgrade status rul is " + upgradeStatusUri.ToString());
            return upgradeStatusUri.ToString();
        }

        /// <summary>
        /// Same pattern as GetUpgradeStatusUrl, using the rollbackURL template.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static string GetRollbackUrl()
        {
            Logger.Log(Level.Debug, "GetRollbackUrl WebMethod called.");

            string enterpriseIp = LoginHelper.DetermineEnterpriseIp();
            string protocol = getProtocol();
            UriBuilder rollbackUri = new UriBuilder(string.Format(rollbackURL, protocol, enterpriseIp));
            Logger.Log(Level.Debug, "rollback rul is " + rollbackUri.ToString());
            return rollbackUri.ToString();
        }

        /// <summary>
        /// Same pattern, using the logsURL template.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static string GetLogsUrl()
        {
            Logger.Log(Level.Debug, "GetLogsUrl WebMethod called.");

            string enterpriseIp = LoginHelper.DetermineEnterpriseIp();
            string protocol = getProtocol();
            UriBuilder logsUri = new UriBuilder(string.Format(logsURL, protocol, enterpriseIp));
            Logger.Log(Level.Debug, "logs rul is " + logsUri.ToString());
            return logsUri.ToString();
        }

        /// <summary>
        /// Same pattern, using the dralelioStatusURL template, whose path is under RenvoVik rather
        /// than DralelioGcp.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static string GetDralelioStatusUrl()
        {
            Logger.Log(Level.Debug, "GetDralelioStatusUrl WebMethod called.");

            string enterpriseIp = LoginHelper.DetermineEnterpriseIp();
            string protocol = getProtocol();
            UriBuilder dralelioStatusUri = new UriBuilder(string.Format(dralelioStatusURL, protocol, enterpriseIp));
            Logger.Log(Level.Debug, "dralelioStatusUri is " + dralelioStatusUri.ToString());
            return dralelioStatusUri.ToString();
        }

        /// <summary>
        /// Same pattern, using the previousVersionURL template.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static string GetPreviousVersionUrl()
        {
            Logger.Log(Level.Debug, "GetPreviousVersionUrl WebMethod called.");

            string enterpriseIp = LoginHelper.DetermineEnterpriseIp();
            string protocol = getProtocol();
            UriBuilder previousVersionUri = new UriBuilder(string.Format(previousVersionURL, protocol, enterpriseIp));
            Logger.Log(Level.Debug, "previousVersionUri rul is " + previousVersionUri.ToString());
            return previousVersionUri.ToString();
        }
        #endregion

        #endregion
        #endregion

        #region Update Authentication
        /// <summary>
        /// Hides every part of the authentication panel. LoadUpdateAuthPanel calls it before
        /// filling the panel and again after a failure, so a half-filled panel is never shown.
        /// </summary>
        public void HideUpdateAuthFormElements()
        {
            spnUpdateAuthTitle.Style.Add("display", "none");
            svgUpdateSpinner.Style.Add("display", "none");
            divUpdateForm.Style.Add("display", "none");
            divAuthDropdown.Style.Add("display", "none");
            divServiceCreds.Style.Add("display", "none");
            divAdminCreds.Style.Add("display", "none");
            divUpdateMessage.Style.Add("display", "none");
            divUpdateStatus.Style.Add("display", "none");
            divUpdateWarning.Style.Add("display", "none");
            divUpdateCountdown.Style.Add("display", "none");
            divUpdateConfirm.Style.Add("display", "none");
            divUpdateBackButton.Style.Add("display", "none");
            divUpdateButton.Style.Add("display", "none");
        }

        /// <summary>
        /// Builds the auth-model dropdown with the prompt at index 0 (value ""). Its other contents
        /// depend on getMpls. Service credential fields are shown in every successful case. Any
        /// exception, including a failed getMpls request, hides the whole panel again.
        /// </summary>
        private void LoadUpdateAuthPanel()
        {
            HideUpdateAuthFormElements();

            try
            {
                ddlAuthModel.DataSource = new List<string>();
                ddlAuthModel.DataBind();
                ddlAuthModel.Items.Insert(0, new ListItem(Resources.ZENVAFENWebstrings.ManagementSelectAuthentication, ""));

                bool multiTenant = getMpls(Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));
                if (multiTenant)
                {
                    Logger.Log(Level.Debug, "GetMPLS - TRUE.");
                    Logger.Log(Level.Debug, "Configuring Auth Model options");

                    // Only the opposite of the current enterprise authentication type is offered.
                    // For example, a Windows enterprise gets a single "basic" option at index 1,
                    // and any other type gets "windows".
                    bool enterpriseBasic = LookUpManager.Enterprise.AuthenticationType.Equals(jaltaRen.Common.AuthenticationType.Windows);

                    if (enterpriseBasic)
                    {
                        Logger.Log(Level.Debug, "Enterprise is Windows Auth. Adding Basic Auth option");
                        ddlAuthModel.Items.Insert(1, new ListItem(Resources.ZENVAFENWebstrings.BasicAuthentication, "basic"));
                    }
                    else
                    {
                        Logger.Log(Level.Debug, "Enterprise is Basic Auth. Adding Windows Auth option");
                        ddlAuthModel.Items.Insert(1, new ListItem(Resources.ZENVAFENWebstrings.WindowsAuthentication, "windows"));
                    }
                    ddlAuthModel.Style.Add("display", "display");
                    divAuthDropdown.Style.Add("display", "display");
                }
                else
                {
                    Logger.Log(Level.Debug, "GetMPLS - FALSE.");
                    Logger.Log(Level.Debug, "Hiding Auth Model options.");
                    // Without the mpls flag, the dropdown stays on its empty prompt and the admin
                    // credential fields stay hidden.
                    ddlAuthModel.SelectedIndex = 0;
                    Logger.Log(Level.Debug, "Hiding Admin Creds Fields");
                    divAdminCreds.Style.Add("display", "none");
                }

                Logger.Log(Level.Debug, "Showing Service Creds Fields");
                divServiceCreds.Style.Add("display", "display");
                divUpdateForm.Style.Add("display", "display");
                divUpdateButton.Style.Add("display", "display");
                spnUpdateAuthTitle.Style.Add("display", "display");
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Unable to load the Update Panel.  Error communicating with GCP: {0}", ex.Message);
                HideUpdateAuthFormElements();
            }
        }

        #region APIs

        /// <summary>
        /// Reads the mpls flag from the service. Parsing follows isSqlInstanceProvisioned:
        /// Convert.ToBoolean on a 200 body, false for other statuses that do not throw. Exceptions
        /// are left to LoadUpdateAuthPanel's catch.
        /// </summary>
        private static bool getMpls(string bearerToken)
        {
            Logger.Log(Level.Debug, "Determine whether MPLS is used.");

            Uri getMplsUri = BuildGetMplsUri();

            var request = (HttpWebRequest)WebRequest.Create(getMplsUri);
            request.Method = "GET";
            request.Headers.Add("Authorization", "Bearer " + bearerToken);
            request.ContentLength = 0;

            using (var response = (HttpWebResponse)request.GetResponse())
            {
                if (response.StatusCode.Equals(HttpStatusCode.OK))
                {
                    Stream dataStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream);
                    string responseFromServer = reader.ReadToEnd();
                    bool isMpls = Convert.ToBoolean(responseFromServer);
                    reader.Close();
                    dataStream.Close();
                    if (isMpls)
                    {
                        Logger.Log(Level.Debug, "MPLS is used");
                        return true;
                    }
                    Logger.Log(Level.Debug, "MPLS is NOT used");
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the miccconfig googlecloud mpls URL, working out the scheme suffix inline the
        /// same way getProtocol does.
        /// </summary>
        private static Uri BuildGetMplsUri()
        {
            string enterpriseIp = LoginHelper.DetermineEnterpriseIp();
            string protocol = System.Web.HttpContext.Current.Request.IsSecureConnection ? "s" : "";

            UriBuilder dralelioUriBuilder = new UriBuilder(string.Format("http{0}://{1}/miccconfig/api/v1/googlecloud/mpls", protocol, enterpriseIp));
            return dralelioUriBuilder.Uri;
        }

        /// <summary>
        /// Builds the miccconfig enterprise updateAuthenticationModel URL that updateEnterpriseAuth
        /// posts to.
        /// </summary>
        private static Uri BuildUpdateAuthUri()
        {
            string enterpriseIp = LoginHelper.DetermineEnterpriseIp();
            string protocol = System.Web.HttpContext.Current.Request.IsSecureConnection ? "s" : "";

            UriBuilder downloadLicenseConfigUriBuilder = new UriBuilder(string.Format("http{0}://{1}/miccconfig/api/v1/enterprise/updateAuthenticationModel", protocol, enterpriseIp));
            return downloadLicenseConfigUriBuilder.Uri;
        }
        #endregion

        #region WebMethods
        /// <summary>
        /// Validates the supplied credentials, then sends the new authentication model. Every
        /// validation failure throws with a readable message, so the caller gets an error reply
        /// instead of false.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static bool UpdateEnterprise(string authModel, string adminUser, string adminPass, string svcUser, string svcPass)
        {
            Logger.Log(Level.Debug, "UpdateEnterprise WebMethod called.");

            // Service credentials are checked only when both user and password are given. The user
            // must pass NTAccountManager.IsUserAdmin and then AreCredentialsValid. If either value
            // is empty, both are sent as empty strings.
            if (!string.IsNullOrEmpty(svcUser) & !string.IsNullOrEmpty(svcPass))
            {
                Logger.Log(Level.Debug, "Validating Service credentials for user {0}.", svcUser);
                bool svcUserValidationResult = NTAccountManager.IsUserAdmin(svcUser);

                if (svcUserValidationResult)
                {
                    Logger.Log(Level.Debug, "The Service Identity user is a member of the administrators group");

                    bool svcCredentialValidationResult = NTAccountManager.AreCredentialsValid(svcUser, svcPass);
                    if (svcCredentialValidationResult)
                    {
                        Logger.Log(Level.Debug, "Service credentials are valid.");
                    }
                    else
                    {
                        Logger.Log(Level.Error, "The Service Identity Credentials are invalid");
                        throw new Exception("The Service Identity Credentials are invalid.");
                    }
                }
                else
                {
                    Logger.Log(Level.Error, "The Service Identity user is not a member of the administrators group");
                    throw new Exception("The Service Identity user is not a member of the administrators group");
                }
            }
            else
            {
                svcUser = "";
                svcPass = "";
            }

            // Admin credentials are checked only when authModel contains "windows" in any case.
            // For any other model they are passed on as given, without validation.
            if (!string.IsNullOrEmpty(authModel) && authModel.ToLower().Contains("windows"))
            {
                Logger.Log(Level.Debug, "Windows auth selected. Validating Admin credentials.");

                if (!string.IsNullOrEmpty(adminUser) & !string.IsNullOrEmpty(adminPass))
                {
                    Logger.Log(Level.Debug, "Validating Admin credentials for user {0}.", adminUser);
                    // If the admin user equals the service user (case-sensitive), the already
                    // validated service password replaces the admin password. For example, svcUser
                    // "svc" and adminUser "svc" send svcPass for both accounts.
                    if (!string.IsNullOrEmpty(svcUser) & adminUser.Equals(svcUser))
                    {
                        Logger.Log(Level.Debug, "Admin and Service credentials match, skipping validation.");
                        adminPass = svcPass;
                    }
                    else
                    {
                        bool adminIsAdminResult = NTAccountManager.IsUserAdmin(adminUser);
                        if (adminIsAdminResult)
                        {
                            Logger.Log(Level.Debug, "The Admin User Identity user is a member of the administrators group");

                            bool adminCredentialValidationResult = NTAccountManager.AreCredentialsValid(adminUser, adminPass);
                            if (adminCredentialValidationResult)
                            {
                                Logger.Log(Level.Debug, "Admin User credentials are valid.");
                            }
                            else
                            {
                                Logger.Log(Level.Error, "The Admin User Identity Credentials are invalid");
                                throw new Exception("The Admin User Identity Credentials are invalid.");
                            }
                        }
                        else
                        {
                            Logger.Log(Level.Error, "The Admin User Identity user is not a member of the administrators group");
                            throw new Exception("The Admin User Identity user is not a member of the administrators group");
                        }
                    }
                }
                else
                {
                    // Missing admin fields clear both values, just as missing service fields do
                    // above.
                    adminUser = "";
                    adminPass = "";
                }
            }

            // Values cleared above reach the service as empty strings, not nulls.
            bool returnValue = updateEnterpriseAuth(authModel, adminUser, adminPass, svcUser, svcPass);
            if (!returnValue)
            {
                Logger.Log(Level.Error, "UpdateEnterprise WebMethod call failed.");
                throw new Exception("UpdateEnterprise WebMethod call failed.");
            }

            return returnValue;
        }

        /// <summary>
        /// POSTs the five values as JSON, with property names taken from the anonymous object
        /// (authModel, adminUser, adminPass, svcUser, svcPass). Unlike upgradeServer, only 200 OK
        /// counts as success here, and error statuses throw from GetResponse.
        /// </summary>
        private static bool updateEnterpriseAuth(string authModel, string adminUser, string adminPass, string svcUser, string svcPass)
        {
            Logger.Log(Level.Debug, "Upgrade DraleLio Auth " + Common.ComputerName);

            Uri queryString = BuildUpdateAuthUri();

            var request = (HttpWebRequest)WebRequest.Create(queryString);
            request.Method = "POST";
            request.Headers.Add("Authorization", "Bearer " + Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));
            request.ContentType = "application/json";

            // The request stream is written and closed before GetResponse, because the body has to
            // be complete before the reply can be read.
            using (StreamWriter streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                string input = serializer.Serialize(new
                {
                    authModel = authModel,
                    adminUser = adminUser,
                    adminPass = adminPass,
                    svcUser = svcUser,
                    svcPass = svcPass
                });
                streamWriter.Write(input);
                streamWriter.Flush();
            }

            using (var response = (HttpWebResponse)request.GetResponse())
            {
                if (response.StatusCode.Equals(HttpStatusCode.OK))
                {
                    return true;
                }
                Logger.Log(Level.Error, "Unable to upgrade instance " + Common.ComputerName + " due to " + response.StatusDescription);
                return false;
            }
        }

        #endregion
        #endregion
    }
}
