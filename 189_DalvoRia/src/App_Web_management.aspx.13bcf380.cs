/*
 * Runs a management page's backup, restore-status and license actions by calling a configuration
 * web service over HTTP. Each handler first checks management access. It then builds the service
 * address from LoginHelper.DetermineEnterpriseIp and the scheme of the current page request,
 * attaches a bearer token read from a cookie, and sends one request. Results are shown through
 * page labels, and failures are logged. The handlers share page controls: once
 * CheckBackupStatus_Tick sees a completed backup, it fills txtBackupFileName and shows
 * btnDownloadBackupFile, and btnDownloadBackupFile_Click later reads that same text box. All
 * handlers are async void event handlers, so exceptions are caught inside each one.
 */
#pragma warning disable 1591

namespace DalvoRia {
    
    
    /// <summary>
    ///management class.
    ///</summary>
    public partial class management : BaseSecurityAccessWebSite, System.Web.SessionState.IRequiresSessionState {

        /// <summary>
        ///Downloads the backup file named in the text box and streams it to the browser.
        ///</summary>
        protected async void btnDownloadBackupFile_Click(object sender, System.EventArgs e)
        {
            // Each handler begins with the same management access check and sends users who fail
            // it to the login page.
            if (!this.CanAccessManagement())
                LoginHelper.GotoLoginPage();
            // Declared at method level so the finally block further down can close it, whether
            // reading succeeded or threw.
            System.IO.Stream responseStream = null;
            try
            {
                System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
                // Starts empty rather than null because Uri.EscapeDataString throws on a null
                // argument.
                string fileName = string.Empty;
                if (this.txtBackupFileName.Text != null)
                    fileName = this.txtBackupFileName.Text;
                string ipAddress = LoginHelper.DetermineEnterpriseIp();
                bool isSecure = System.Web.HttpContext.Current.Request.IsSecureConnection;
                string s = "";
                if (isSecure)
                    s = "s";
                // The file name is escaped so characters such as spaces or ampersands stay inside
                // the query value. For example, "my backup.zip" becomes "my%20backup.zip".
                System.UriBuilder backupUri = new System.UriBuilder(string.Format("http{0}://{1}/miccconfig/api/v1/enterprise/backupfile?filename={2}", s, ipAddress, System.Uri.EscapeDataString(fileName)));
                // A new HttpClient is created per call, so this default header applies only to
                // this request. The token is sent exactly as the cookie holds it.
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Sending backup file download request to DraleLioConfig");
                System.Net.Http.HttpResponseMessage response = await client.GetAsync(backupUri.Uri);
                // Only an exact 200 streams the file. Any other code, including other 2xx codes,
                // goes to the else branch.
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    try
                    {
                        try
                        {
                            // The service's response body is copied to the browser in fixed-size
                            // chunks by the loop below, rather than written in one call.
                            responseStream = await response.Content.ReadAsStreamAsync();
                            this.Response.Charset = "UTF-8";
                            this.Response.ContentEncoding = System.Text.Encoding.GetEncoding("UTF-8");
                            // The octet-stream type together with an attachment disposition makes
                            // the browser save the bytes as a file named after the text box value.
                            this.Response.ContentType = "application/octet-stream";
                            this.Response.AddHeader("Content-Disposition", "attachment; filename=" + this.txtBackupFileName.Text);
                            // The cast needs the service to send a Content-Length. Without one it
                            // throws, the inner catch logs it, and nothing is streamed.
                            long fileLength = (long)response.Content.Headers.ContentLength;
                            // length tracks the bytes still expected. The original total is also
                            // sent to the browser as its Content-Length.
                            long length = fileLength;
                            this.Response.AddHeader("Content-Length", fileLength.ToString());
                            // The loop ends in three ways: all expected bytes are copied, the
                            // source stream ends early because Read returns 0, or the browser
                            // disconnects. The last two force length to -1 to exit.
                            while (length > 0L)
                            {
                                if (this.Response.IsClientConnected)
                                {
                                    // For example, with a 20000-byte file the reads return 8192,
                                    // 8192 and 3616 bytes, leaving length at 0 and ending the
                                    // loop.
                                    int count = 8192;
                                    byte[] buffer = new byte[count];
                                    int bytes = responseStream.Read(buffer, 0, count);
                                    if (bytes <= 0)
                                    {
                                        length = -1L;
                                        continue;
                                    }
                                    this.Response.OutputStream.Write(buffer, 0, bytes);
                                    // Flushing after each chunk pushes it to the client right away
                                    // instead of holding the whole file in the response buffer.
                                    this.Response.Flush();
                                    // checked makes an arithmetic overflow throw into the catch
                                    // below instead of wrapping silently.
                                    length = checked(length - bytes);
                                }
                                else
                                    length = -1L;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // Errors while streaming are only logged. lblErrorMessage is left
                            // unchanged here because the response is closed in the finally block.
                            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Error saving backup file: {0}", ex.Message);
                        }
                    }
                    finally
                    {
                        // Runs after success or failure: the service stream is released and the
                        // page response is closed, so no page markup follows the file bytes.
                        if (responseStream != null)
                        {
                            responseStream.Close();
                            responseStream.Dispose();
                            responseStream = null;
                        }
                        this.Response.Close();
                    }
                }
                else
                {
                    // A non-200 reply is logged with its status code and shown to the user as a
                    // generic message.
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Error downloading DraleLio Configuration Backup: {0}", response.StatusCode);
                    this.lblErrorMessage.InnerText = "The backup file could not be downloaded.";
                }
            }
            catch (System.Exception ex)
            {
                // HttpClient commonly wraps the underlying network error in an inner exception, so
                // the inner one is preferred when present for a more specific message.
                System.Exception cause = ex.InnerException ?? ex;
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Error downloading DraleLio Configuration Backup: {0}", cause.Message);
                this.lblErrorMessage.InnerText = "Error downloading backup: " + cause.ToString();
            }
        }

        /// <summary>
        ///Asks the configuration service to start a backup.
        ///</summary>
        protected async void btnCreateBackup_Click(object sender, System.EventArgs e)
        {
            if (!this.CanAccessManagement())
                LoginHelper.GotoLoginPage();
            string ipAddress = LoginHelper.DetermineEnterpriseIp();
            bool isSecure = System.Web.HttpContext.Current.Request.IsSecureConnection;
            string s = "";
            if (isSecure)
                s = "s";
            try
            {
                System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
                // POSTs to the backup endpoint to start a backup. This handler only reports that
                // the request was accepted; progress is followed by CheckBackupStatus_Tick.
                System.UriBuilder backupUri = new System.UriBuilder(string.Format("http{0}://{1}/miccconfig/api/v1/enterprise/backup", s, ipAddress));
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Sending backup request to DraleLioConfig");
                // Passing null content sends the POST with an empty body.
                System.Net.Http.HttpResponseMessage response = await client.PostAsync(backupUri.Uri, (System.Net.Http.HttpContent)null);
                // IsSuccessStatusCode accepts any 2xx code, unlike the exact-200 checks used by
                // the GET handlers.
                if (response.IsSuccessStatusCode)
                {
                    this.lblBackupStatus.Visible = true;
                    this.lblBackupStatus.InnerText = "Backup Started";
                }
                else
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Error creating DraleLio Configuration Backup: {0}", response.StatusCode);
                    this.lblErrorMessage.InnerText = "The backup ";
                }
            }
            catch (System.Exception ex)
            {
                // Unlike the other handlers, this one reports ex.Message directly rather than the
                // inner exception.
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Error creating DraleLio Configuration Backup: {0}", ex.Message);
                this.lblErrorMessage.InnerText = "Error creating backup: " + ex.Message;
            }
        }

        /// <summary>
        ///Polls the configuration service for the state of the running backup.
        ///</summary>
        protected async void CheckBackupStatus_Tick(object sender, System.EventArgs e)
        {
            if (!this.CanAccessManagement())
                LoginHelper.GotoLoginPage();
            string ipAddress = LoginHelper.DetermineEnterpriseIp();
            bool isSecure = System.Web.HttpContext.Current.Request.IsSecureConnection;
            string s = "";
            if (isSecure)
                s = "s";
            // The token is read once here because it is used twice: in the status request and
            // again when refreshing the backup file list.
            string cookie = Cookies.GetCookie("ZENVAFENWebEmployeePortalToken");
            try
            {
                // The status label is shown before the request, so it stays visible with its
                // previous text even if the call fails.
                this.lblBackupStatus.Visible = true;
                System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
                System.UriBuilder backupUri = new System.UriBuilder(string.Format("http{0}://{1}/miccconfig/api/v1/enterprise/backupstatus", s, ipAddress));
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + cookie);
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Sending backup request to DraleLioConfig");
                System.Net.Http.HttpResponseMessage response = await client.GetAsync(backupUri.Uri);
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    string responseString = await response.Content.ReadAsStringAsync();
                    // The JSON reply is mapped onto BackupStatusModel. Status is then compared as
                    // an exact, case-sensitive string.
                    BackupStatusModel backupOutcome = Newtonsoft.Json.JsonConvert.DeserializeObject<BackupStatusModel>(responseString);
                    // On completion the download controls are revealed, and the text box is filled
                    // with the service's file name, which btnDownloadBackupFile_Click reads.
                    if (backupOutcome.Status == "Complete")
                    {
                        this.lblBackupStatus.InnerText = Resources.ZENVAFENWebstrings.ManagementBackupComplete;
                        this.lblBackupStatus.Visible = true;
                        this.btnDownloadBackupFile.Enabled = true;
                        this.btnDownloadBackupFile.Visible = true;
                        this.txtBackupFileName.Text = backupOutcome.FileName;
                        this.txtBackupFileName.Visible = true;
                        jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Attempting to refresh list of backup files");
                        try
                        {
                            // The list is refreshed with the same IP, scheme suffix and token. A
                            // failure is logged at Info level only, so the completed state set
                            // above still stands.
                            this.LoadBackupFileList(ipAddress, s, cookie);
                        }
                        catch (System.Exception ex)
                        {
                            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Unable to automatically refresh backup file list in the restore panel: {0}", ex.Message);
                        }
                    }
                    else
                    {
                        // Any status other than the three matched here leaves the label text
                        // unchanged.
                        string st = backupOutcome.Status;
                        if (st == "Failed")
                            this.lblBackupStatus.InnerText = Resources.ZENVAFENWebstrings.ManagementBackupFailed;
                        else if (st == "Started")
                            this.lblBackupStatus.InnerText = Resources.ZENVAFENWebstrings.ManagementBackupStarted;
                        else if (st == "Not Started")
                            this.lblBackupStatus.InnerText = Resources.ZENVAFENWebstrings.ManagementBackupNotStarted;
                    }
                }
                else
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Error creating DraleLio Configuration Backup: {0}", response.StatusCode);
                    this.lblErrorMessage.InnerText = "The backup ";
                }
            }
            catch (System.Exception ex)
            {
                // As in the download handler, the inner exception is preferred when present, and
                // its full text is placed in the error label.
                System.Exception cause = ex.InnerException ?? ex;
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Error creating DraleLio Configuration Backup: {0}", cause.Message);
                this.lblErrorMessage.InnerText = "Error creating backup: " + cause.ToString();
            }
        }

        /// <summary>
        ///Polls the configuration service for the state of the running restore.
        ///</summary>
        protected async void CheckRestoreStatus_Tick(object sender, System.EventArgs e)
        {
            if (!this.CanAccessManagement())
                LoginHelper.GotoLoginPage();
            string ipAddress = LoginHelper.DetermineEnterpriseIp();
            bool isSecure = System.Web.HttpContext.Current.Request.IsSecureConnection;
            string s = "";
            if (isSecure)
                s = "s";
            try
            {
                // The restore label is shown before the request, so earlier text remains visible
                // if this poll fails.
                this.lblRestoreSuccessful.Visible = true;
                System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
                System.UriBuilder backupUri = new System.UriBuilder(string.Format("http{0}://{1}/miccconfig/api/v1/enterprise/restorestatus", s, ipAddress));
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Sending request to check restore status");
                System.Net.Http.HttpResponseMessage response = await client.GetAsync(backupUri.Uri);
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    string responseString = await response.Content.ReadAsStringAsync();
                    // The reply is parsed into RestoreStatusModel, and its Status is compared with
                    // the same exact strings used for backups.
                    RestoreStatusModel restoreOutcome = Newtonsoft.Json.JsonConvert.DeserializeObject<RestoreStatusModel>(responseString);
                    if (restoreOutcome.Status == "Complete")
                    {
                        this.lblRestoreSuccessful.InnerText = Resources.ZENVAFENWebstrings.ManagementRestoreComplete;
                        this.lblRestoreSuccessful.Visible = true;
                        // LastRestoreDate is displayed exactly as the service returned it, with no
                        // parsing or formatting.
                        this.lblLastRestoreDate.InnerText = restoreOutcome.LastRestoreDate;
                        this.lblLastRestoreDate.Visible = true;
                    }
                    else
                    {
                        // A status matching none of the three strings leaves lblRestoreSuccessful
                        // unchanged.
                        string st = restoreOutcome.Status;
                        if (st == "Failed")
                            this.lblRestoreSuccessful.InnerText = Resources.ZENVAFENWebstrings.ManagementRestoreFailed;
                        else if (st == "Started")
                            this.lblRestoreSuccessful.InnerText = Resources.ZENVAFENWebstrings.ManagementRestoreStarted;
                        else if (st == "Not Started")
                            this.lblRestoreSuccessful.InnerText = Resources.ZENVAFENWebstrings.ManagementRestoreNotStarted;
                    }
                }
                else
                {
                    // A non-200 reply here is only logged; no label changes, so the next poll
                    // simply tries again.
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Error restoring DraleLio Configuration Backup: {0}", response.StatusCode);
                }
            }
            catch (System.Exception ex)
            {
                System.Exception cause = ex.InnerException ?? ex;
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Error creating DraleLio Configuration Backup: {0}", cause.Message);
                this.lblErrorMessage.InnerText = "Error restoring backup: " + cause.ToString();
            }
        }

        /// <summary>
        ///Asks the configuration service to refresh the license.
        ///</summary>
        protected async void btnUpdateLicense_Click(object sender, System.EventArgs e)
        {
            if (!this.CanAccessManagement())
                LoginHelper.GotoLoginPage();
            try
            {
                System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
                // Unlike the other handlers, the address comes from BuildUpdateLicenseUri rather
                // than an inline format string.
                var licenseUri = this.BuildUpdateLicenseUri(false);
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Cookies.GetCookie("ZENVAFENWebEmployeePortalToken"));
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, "Sending Update License request to DraleLioConfig");
                System.Net.Http.HttpResponseMessage response = await client.PostAsync(licenseUri, (System.Net.Http.HttpContent)null);
                // Any 2xx reply counts as success and shows the localized confirmation.
                if (response.IsSuccessStatusCode)
                {
                    this.spnUpdateLicenseMessage.InnerText = Resources.ZENVAFENWebstrings.ManagementLicenseUpdated;
                    this.spnUpdateLicenseMessage.Visible = true;
                }
                else
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Error updating DraleLio license: {0}", response.StatusCode);
                    this.lblErrorMessage.InnerText = Resources.ZENVAFENWebstrings.ManagementUpdateLicenseFailed;
                    this.lblErrorMessage.Visible = true;
                    // The success span is hidden on failure, so an earlier confirmation does not
                    // stay next to the new error.
                    this.spnUpdateLicenseMessage.Visible = false;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions here use the same inner-exception-first reporting as the backup
                // handlers, including their log and label text.
                System.Exception cause = ex.InnerException ?? ex;
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Error creating DraleLio Configuration Backup: {0}", cause.Message);
                this.lblErrorMessage.InnerText = "Error creating backup: " + cause.ToString();
            }
        }
    }
}

#pragma warning restore 1591
