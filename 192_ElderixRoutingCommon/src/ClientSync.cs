/*
 * Keeps this machine's workflow and prompt files in step with a configuration service over HTTP,
 * through one HttpClient that carries a bearer token. Each public download first records a status
 * entry in SyncFileStatuses, issues a GET, and finishes the work in a task continuation. The
 * continuation retries failed requests, writes the files under the configured workflow or media
 * directory after a path-containment check, updates the shared status entry and raises
 * DownloadCompleted. The handler attached in the constructor logs each completion, posts an alarm
 * and can forward the result as a remote event. Folder syncs list the changed files, fetch their
 * contents three at a time, write the decompressed bytes and then post a timestamp back to the
 * service.
 */
#region using

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using Newtonsoft.Json;

using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.HttpExtension;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.IO;

using Elderix.Routing.Common.Properties;
using jaltaRen.BAL.Settings;
using jaltaRen.Common;
using jaltaRen.Monitoring.Client.Alarms;
using System.Web;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;

#endregion

namespace Elderix.Routing.Common
{
  public class ClientSync
  {
    /// <summary>
    /// Built once, when the type is initialised, from the SSL flag and the enterprise address
    /// setting. Changing those settings later has no effect on the default constructor. The
    /// trailing slash is needed so that relative paths such as "workflow/..." resolve beneath
    /// filesync/ and do not replace its last segment.
    /// </summary>
    private static readonly String mClientSyncUri = String.Format("http{0}://{1}/DralelioConfig/api/v1/filesync/", jaltaRen.BAL.Settings.Common.SSL ? "s" : string.Empty, jaltaRen.BAL.Settings.Common.EnterpriseIPAddress);
    /// <summary>
    /// Fixed key under which the prompt-folder sync keeps its status entry in SyncFileStatuses,
    /// kept apart from the per-file ids.
    /// </summary>
    public static Guid PromptFolderID = new Guid("{EE89921B-1809-4427-ABB2-7CBDD299D290}");
    /// <summary>
    /// Fixed key for the workflow-folder sync's entry in SyncFileStatuses. It is also the ID
    /// carried by that sync's completion event args.
    /// </summary>
    public static Guid WorkflowFolderID = new Guid("{C24FC072-8430-495a-A08D-6759E08465ED}");
    #region Fields

    /// <summary>
    /// Read only by CheckRequestAndRetry. When it is false, a failed first response is passed on
    /// unchanged and the caller's own status check turns it into a failure.
    /// </summary>
    private readonly Boolean mRetryOnFailure;        
    /// <summary>
    /// Shared by every request of this instance, including continuations that run in parallel. Its
    /// default Authorization header is the token that UpdateAuthHeaders writes.
    /// </summary>
    private readonly HttpClient mClient;

    #endregion
    #region Constructors
    /// <summary>
    /// Raised once at the end of each download, whether it succeeded or failed, from a pool thread.
    /// The constructor always adds a handler that logs, posts an alarm and can forward a remote
    /// event; other subscribers run alongside it.
    /// </summary>
    public event EventHandler<FileSyncStatusEventArgs> DownloadCompleted;
    /// <summary>
    /// Constructor
    /// </summary>
    public ClientSync()
      : this(mClientSyncUri, true, true, null)
    {
      
    }

    /// <summary>
    /// Set handler to a custom message handler to stub the transport. The two flags control remote
    /// forwarding of completion events and the retry loop in CheckRequestAndRetry.
    /// </summary>
    public ClientSync(String baseUrl, Boolean fireRemoteEventOnDownloadCompletion, Boolean retryOnFailure, HttpMessageHandler handler)
    {
      // A null handler gives the default HttpClient pipeline.
      mClient = handler != null ? new HttpClient(handler) : new HttpClient();
      mClient.BaseAddress = new Uri(baseUrl);
      // A value of -1 ms equals Timeout.InfiniteTimeSpan, the only negative timeout HttpClient
      // accepts.
      mClient.Timeout = TimeSpan.FromMilliseconds(-1);  // Wait indefinitely for a response.
      Logger.Log(this, Level.Debug, "Using Base Uri [{0}]", baseUrl);

      // Runs before any request is sent. If login has not finished yet, the client starts with no
      // token, and CheckRequestAndRetry can fill it in later.
      UpdateAuthHeaders();
      
      // just to make sure cert is acceptable
      ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, sslPolicyErrors) =>
      {
        // This callback and SecurityProtocol below are process-wide ServicePointManager settings,
        // so they apply to other HTTP connections in the process as well, and every new ClientSync
        // sets them again. A certificate is accepted only when the platform reported no policy
        // errors.
        Logger.Log(this, Level.Trace, "ServerCertificateValidationCallback Sender: {0}",sender);
        Logger.Log(this, Level.Trace, "ServerCertificateValidationCallback cert: {0}",cert==null?"null":cert.GetType().FullName);
        Logger.Log(this, Level.Trace, "ServerCertificateValidationCallback chain: {0}", chain);
        Logger.Log(this, Level.Trace, "ServerCertificateValidationCallback sslPolicyErrors: {0}", sslPolicyErrors);
        return sslPolicyErrors == SslPolicyErrors.None;
      };
      ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
      
      // Captured once here. It is the name that StartConfigServiceDisconnectionSync passes to the
      // folder syncs.
      ComputerName = SettingsCommonWrapper.ComputerName;
      this.SyncFileStatuses = new ConcurrentDictionary<Guid, FileSyncStatusEventArgs>();
      mRetryOnFailure = retryOnFailure;

      // This is the only handler the class attaches itself, so every completed or failed download
      // reaches logging and alarming here.
      DownloadCompleted += (e, args) =>
      {
          // The alarm posted next is keyed by machine name plus args.ID. Its raise flag is true
          // only when the download failed, so a later successful download for the same ID posts it
          // with false.
          Logger.Log(this, Level.Debug, args.DownloadSuccessful ? "Download complete. [{0}]" : "Download failed. [{0}]", args.ToString());

          // Alarm all the DownloadCompleted Fail 
          AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.FileSynchonrizationFailure, AlarmUtil.JoinClassifiers(Environment.MachineName, args.ID.ToString()), !args.DownloadSuccessful, args.Description);
         
         
          // This is separate from the per-call fire flags of the download methods. Those control
          // only the "started" notification; this constructor flag controls the completion
          // notification.
          if (fireRemoteEventOnDownloadCompletion)
          {
            // Stamped just before forwarding, so the remote side sees when completion was reported
            // rather than when the download began.
            args.CreatedDateTime = DateTime.Now;
            RemoteEvent.Fire("http://www.jaltaren.com/events/filesyncevent.evt", args);
          }
        };
    }

    #endregion

    /// <summary>
    /// Called from the constructor and again from CheckRequestAndRetry when a retry finds the
    /// header empty. When there is no identity, it only logs, and any earlier header stays in
    /// place.
    /// </summary>
    public void UpdateAuthHeaders()
    {
      Logger.Log(this, Level.Debug, "[ClientSync] Updating client authentication header values with access token..");
      if ((Authentication.Instance != null) && (Authentication.Instance.CurrentIdentity != null))
      {
        UpdateHttpClientAuthHeader(Authentication.Instance.CurrentIdentity.AccessToken);
      }
      else
      {
        Logger.Log(this, Level.Warn, "[ClientSync] Unable to update client authentication header values with access token because CurrentIdentity is null. This is most likely because the process login failed or hasn't completed yet.");
      }
    }

    /// <summary>
    /// Replaces the default header, so the new token applies to every later request made through
    /// mClient, including ones from continuations already running.
    /// </summary>
    private void UpdateHttpClientAuthHeader(String token)
    {
      mClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
    }

    /// <summary>
    /// Blocks on requestTask.Result, so it must be called from a continuation, not a UI or request
    /// thread. A faulted request throws an AggregateException here, which the outer catch logs and
    /// rethrows to the caller.
    /// </summary>
    private void ReadAndSaveFile(Task<HttpResponseMessage> requestTask, String folderPath, Stopwatch sw)
    {
      try
      {
        HttpResponseMessage result = requestTask.Result;
        // A 404 returns without an exception, so the calling download takes its success path and
        // reports the file as completed with nothing saved. The stopwatch is not stopped on this
        // path.
        if (result.StatusCode == HttpStatusCode.NotFound)
        {
          Logger.Log(this, Level.Warn, "Request returned 404 with reason [{0}]", result.ReasonPhrase);
          return;
        }

        // Any other non-success status throws HttpRequestException, so the check below can only
        // fail when Content is null.
        result = result.EnsureSuccessStatusCode();

        if (result.IsSuccessStatusCode && result.Content != null)
        {
          // The saved name comes from the response's Content-Disposition header with quotes
          // removed, not from the name the caller requested. A response without that header throws
          // a NullReferenceException, which is caught and rethrown below.
          string filename = Path.Combine(folderPath, result.Content.Headers.ContentDisposition.FileName.Replace("\"", ""));
          // Rejects names such as "..\x.dll" that Path.Combine would place outside folderPath. The
          // exception counts the download as failed.
          if (!IsInsideFolder(folderPath, filename))
          {
            throw new InvalidDataException(String.Format("The file name [{0}] resolves outside of the folder [{1}]", filename, folderPath));
          }

          // On a server, the response is read for its file name and timing only, and nothing is
          // written to disk.
          if (!SettingsCommonWrapper.IsServer)  // Should NEVER be fired on the server. We are only trying to save files on distributed IVR components     
          {
            try
            {
              // The existing file is overwritten. An IOException is logged and rethrown, so the
              // download counts as failed.
              result.Content.ReadAsFileAsync(filename, true).Wait();
            }
            catch (IOException ex)
            {
              Logger.Log(this, Level.Error, ex.Message);
              throw;
            }
          }
          // Stopped here so the caller's TimeToCompleteDownload, read right after this method
          // returns, covers the request and the write.
          sw.Stop();
          Logger.Log(this, Level.Debug, "Time to download file [{0}] was [{1}] ms", filename, sw.ElapsedMilliseconds);
        }
      }
      catch (Exception ex)
      {
        // Every failure path, including the path check and IOException, ends here. The rethrow
        // lets the caller fill in FailureReason.
        sw.Stop();
        Logger.Log(this, Level.Error, "Failed to read file. [{0}].", ex.Message);
        throw;
      }
    }

    /// <summary>
    /// Both paths are made absolute with the current directory as base, and the root gets exactly
    /// one trailing separator. For example, root "C:\media\" rejects "C:\media2\a.wav" and
    /// "C:\media\..\x.wav" (which becomes "C:\x.wav"). It also rejects "C:\media" itself, because a
    /// path equal to the folder does not start with "C:\media\".
    /// </summary>
    private static Boolean IsInsideFolder(String baseFolder, String path)
    {
      string root = Path.GetFullPath(String.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
        .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
      string full = Path.GetFullPath(String.IsNullOrEmpty(path) ? "." : path);
      // The comparison ignores case, to match Windows file-system semantics.
      return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="key"></param>
    /// <param name="dcArgs"></param>
    private void UpdateSyncProgress(Guid key, FileSyncStatusEventArgs dcArgs)
    {
      // Does nothing unless the download method registered the key first. The whole status
      // lifecycle depends on AddOrUpdate running before the request.
      if (SyncFileStatuses.ContainsKey(key))
      {
        if (dcArgs.DownloadSuccessful) // Remove successful downloaded ones. This keeps failures there for use in later queries if another sync is requested.
        {
          // Removed on success, so only in-progress and failed entries remain for callers to
          // query. The out argument only overwrites the local parameter.
          SyncFileStatuses.TryRemove(key, out dcArgs);          
        }
        else
        {
          FileSyncStatusEventArgs current;
          if (SyncFileStatuses.TryGetValue(key, out current))
          {
            // TryUpdate succeeds only if the entry is still the same instance read just above. If
            // another thread replaced it in between, this update is dropped. In the download
            // methods, dcArgs is normally the instance already stored.
            SyncFileStatuses.TryUpdate(key, dcArgs, current);
          }
        }
      }
    }

    /// <summary>
    /// Removes the last 24 characters, the length of the pattern string, without checking that they
    /// hold a timestamp. For example, "Flow" followed by a 24-character suffix gives "Flow". A name
    /// shorter than 24 characters, or a null name, throws inside the try and is returned unchanged.
    /// </summary>
    private String StripDateTime(String workflowNameWithTimeStamp)
    {
      string result = workflowNameWithTimeStamp;

      try
      {
        result = workflowNameWithTimeStamp.Substring(0, workflowNameWithTimeStamp.Length - "_dd-mm-yyyy_hh-mm-ss.fff".Length);
      }
      catch (Exception)
      {
        Logger.Log(this, Level.Debug, "StripDateTime: Could not reomve datetime from filename {0}", workflowNameWithTimeStamp);
      }

      return result;
    }

    /// <summary>
    /// To Download Files in chunks as there is memory limitation in the server 
    /// </summary>
    /// <param name="resultsFileContent">Source file content list</param>
    /// <returns>File Content list with Content in it</returns>
    private List<FileContent> DownloadFilesInChunks(List<FileContent> resultsFileContent)
    {
      // The batch count is Count / 3 + 1. Seven files give 3 batches (3, 3, 1). Six files also
      // give 3 batches, and the third is empty. Zero files give 1 empty batch. Empty batches are
      // skipped by the length check below.
      int divident = (resultsFileContent.Count / 3) + 1;
      for (int i = 0; i < divident; i++)
      {
        var queryString = new StringBuilder();
        foreach (FileContent content in resultsFileContent.Skip(i * 3).Take(3))  // 3 Files at a time
        {
          queryString.Append("fileNames=");
          // Each name is folder and file joined with the local separator, then URL-encoded.
          // Entries are separated by "&" and the last one is trimmed off below.
          queryString.Append(HttpUtility.UrlEncode(Path.Combine(content.FolderPath, content.FilePath)));
          queryString.Append("&");
        }

        if (queryString.Length > 0)
        {
          queryString = queryString.Remove(queryString.Length - 1, 1);
          string url = string.Format("workflow?{0}", queryString);

          // The request and the read are outside the try below, so a transport failure propagates
          // to the calling folder sync and fails the whole sync. Only parsing and matching errors
          // are absorbed per batch.
          string content = this.mClient.AuthGetAsync(url).Result.Content.ReadAsStringAsync().Result;
          try
          {
            var resultFiles = JsonConvert.DeserializeObject<List<FileContent>>(content);
            foreach (FileContent fContent in resultFiles)
            {
              // Matches on FullName, so every listing entry with that name receives the same
              // bytes. Entries in a batch that failed keep whatever Content the listing gave them,
              // and the caller logs them as null.
              resultsFileContent.FindAll(c => c.FullName == fContent.FullName).ForEach(f =>
              { 
                f.Content = fContent.Content;
              });
            }
          }
          catch (Exception ex)
          {
            Logger.Log(this, Level.Error, "DownloadFileInChunks - Failed to download files at URL [{0}]. {1}", url, ex.Message);
            // Any one error in the file download, we should let the CURA process continue even though the file download fail.  
          }
        }
      }

      // Returns the same list instance it received, with the Content fields filled in where the
      // batches succeeded.
      return resultsFileContent;
    }

    /// <summary>
    /// Tries the request up to 3 times with incremental delay 
    /// </summary>
    /// <remarks>
    /// Client.AuthGetAsync reauthenticates if it receives a 401 error on the initial request.
    /// This retries a request if the token isn't set on the request. 
    /// During launch we have seen the initial login to config service fail, subsequent calls do login correctly. 
    /// </remarks>
    /// <param name="requestTask">The sent request that failed.</param>
    /// <returns>The response message.</returns>
    private Task<HttpResponseMessage> CheckRequestAndRetry(Task<HttpResponseMessage> requestTask)
    {
      // Blocks on the first response. A faulted request throws an AggregateException to the caller
      // before any retry happens.
      if (mRetryOnFailure == false || requestTask.Result.IsSuccessStatusCode == true)
      {
        return requestTask;
      }
      Logger.Log(this, Level.Debug, "Request failed. Retrying. {0} ", requestTask.Result);

      // These checks only log the likely cause. Only the third branch acts, by reloading the
      // header from the current identity before the retries.
      if (Authentication.Instance.CurrentIdentity == null)
      {
        Logger.Log(this, Level.Warn, "Request failed because Authentication CurrentIdentity is null!");
      }
      else if (String.IsNullOrEmpty(Authentication.Instance.CurrentIdentity.AccessToken))
      {
        Logger.Log(this, Level.Warn, "Request failed because Authentication CurrentIdentity AccessToken is not set!");
      }
      else if (mClient.DefaultRequestHeaders == null || mClient.DefaultRequestHeaders.Authorization == null || String.IsNullOrEmpty(mClient.DefaultRequestHeaders.Authorization.Parameter))
      {
        Logger.Log(this, Level.Warn, "Request failed because the Authorization Header is not set! Will try to update header before retrying.");
        UpdateAuthHeaders();
      }

      // Only LocalPath is reused, so the retried request carries no query string. The per-file
      // URLs built here contain none.
      Uri currentUri = requestTask.Result.RequestMessage.RequestUri;
      Task<HttpResponseMessage> newRequestTask = null;
      int count = 0;
      int delay = 0;
      // The delays grow 10, 20, 30 seconds, so three retries block this pool thread for up to 60
      // seconds before the last answer. The loop stops at the first success.
      while ((newRequestTask == null || !newRequestTask.Result.IsSuccessStatusCode) && count < 3)
      {
        count++;
        delay = delay + 10;
        Logger.Log(this, Level.Debug, "Retrying Request {0} in {1} seconds ", currentUri.LocalPath, delay);
        Thread.Sleep(TimeSpan.FromSeconds(delay));
        // Each retry is a new GET through the same client, so it picks up any header set by
        // UpdateAuthHeaders above.
        newRequestTask = mClient.AuthGetAsync(currentUri.LocalPath);
      }
      if (newRequestTask == null || !newRequestTask.Result.IsSuccessStatusCode)
      {
        Logger.Log(this, Level.Error, "The requested dowload could not be completed [{0}] - [{1}]", currentUri, (newRequestTask == null) ? string.Empty : newRequestTask.Result.ToString());
      }
      // If all retries fail, the last failed response is returned. The caller's
      // EnsureSuccessStatusCode then throws and marks the download as failed.
      return newRequestTask;
    }
    #region Public Methods

    /// <summary>
    /// Each call adds one more handler, so calling it twice makes every reconnect run both syncs
    /// twice. Both folder syncs only start their requests in the handler and then run in parallel,
    /// with prompts first.
    /// </summary>
    public void StartConfigServiceDisconnectionSync()
    {
      ServiceProxyWatchDog.Instance.ReconnectedToEndPoint += (e, args) =>
        {
          Logger.Log(this, Level.Debug, "Reconnected to the config service - resyncing workflows and prompts...");
          this.DownloadPromptFolderContents(ComputerName);
          this.DownloadWorkflowFolderContents(ComputerName);
        };
    }

    public void DownloadWorkflowFileContent(Guid id, string folderPath, string filename, bool fireRemoteSyncStaus = true)
    {
      // This is the only download method that checks its arguments. It returns before any status
      // entry or event exists, so callers get no completion event for rejected input.
      if (string.IsNullOrEmpty(folderPath) || string.IsNullOrEmpty(filename))
      {
        Logger.Log(this, Level.Error, "Could not download because either the folder path [{0}] or filename [{1}] is empty", folderPath, filename);
        return;
      }

      var sw = new Stopwatch();
      sw.Start();

      // The timestamp suffix is removed from the display name used in the status, but the request
      // below still uses the full file name.
      var filenameWithoutExtension = StripDateTime(Path.GetFileNameWithoutExtension(filename));

      var fssArgs = new FileSyncStatusEventArgs(id)
        {
          EntityName = filenameWithoutExtension, RemoteIvrComputerName = SettingsCommonWrapper.ComputerName, Description = string.Format(Resources.SyncingFile, filenameWithoutExtension), State = ProgressState.Started,DownloadContentType = DownloadContentType.WorflowFile
        };

      if (fireRemoteSyncStaus)
      {
        RemoteEvent.Fire("http://www.jaltaren.com/events/filesyncevent.evt", fssArgs);
      }

      // Registers the entry before the request so UpdateSyncProgress can find it later. The update
      // delegate replaces any earlier status for the same id, including a failure.
      this.SyncFileStatuses.AddOrUpdate(id, fssArgs, (e, args) => fssArgs);
      // The arguments are inserted without URL-encoding, unlike the prompt version. The file is
      // saved under WorkflowCompiledDir, whatever folderPath says. folderPath appears only in the
      // URL and the status.
      var url = string.Format("workflow/{0}/{1}", filename, folderPath);
      this.mClient.AuthGetAsync(url).ContinueWith((requestTask) =>
        {
          // The status is changed on the instance already stored in SyncFileStatuses, so readers
          // of the dictionary see the change at once.
          fssArgs.State = ProgressState.Downloading;
          try
          {
            requestTask = CheckRequestAndRetry(requestTask);
            ReadAndSaveFile(requestTask, SettingsCommonWrapper.WorkflowCompiledDir, sw);
            fssArgs.TimeToCompleteDownload = sw.ElapsedMilliseconds;
            fssArgs.DownloadedFileNames = new List<string> { filenameWithoutExtension };
            fssArgs.FolderPath = folderPath;
            fssArgs.Description = string.Format(Resources.CompletedDownloadFile, filenameWithoutExtension);
          }
          catch (Exception ex)
          {
            fssArgs.Description = string.Format(Resources.FailedDownloadingFile, filenameWithoutExtension);
            fssArgs.FailureReason = ex.ToString();
          }
          finally
          {
            Thread.Sleep(150);  // Let the event finish, before updating progress. Not the best, but works....for now.
            //fire sync completed event   
            this.UpdateSyncProgress(id, fssArgs);
            this.DownloadCompleted.Fire(this, fssArgs);
          }
        });
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="remoteServer"></param>
    public void DownloadWorkflowFolderContents(string remoteServer, bool fireRemoteSyncStaus = true)
    {
      var sw = new Stopwatch();
      sw.Start();

      // This clean-up removes only WorflowFile entries. Per-file prompt failures and the folder
      // entries are left for their own paths. ConcurrentDictionary allows removals while it is
      // being enumerated.
      Logger.Log(this, Level.Debug, "Clear old failure messages for individual files [{0}]...", remoteServer);
      // Workaround for issues going from packaged (1.0.2) to 1.1 where files were migrated over previously... but
      // no sync time was updated on the server.
      // Alternative fix: This should only work if a server wasn't reinstalled after a bad migration.
      //   - In this case, on an install or upgrade we could clear the *.data files so that the system's
      //     current state is always to do a full sync with the server on startup.
      // Clean out any failure status messages from prior file syncs (AKA: TimeToCompleteDownload == 0)
      //   NOTE: This means that each time one goes through the sync state machine, it clears any previously failed file 'downloads'.
      foreach (KeyValuePair<Guid, FileSyncStatusEventArgs> kvpair in SyncFileStatuses)
      {
          FileSyncStatusEventArgs statusOld;
        if ((kvpair.Value.DownloadContentType == DownloadContentType.WorflowFile) &&
             (kvpair.Value.DownloadSuccessful == false) &&
              SyncFileStatuses.TryRemove(kvpair.Key, out statusOld))
        {
              if (statusOld != null)
              {
                  Logger.Log(this, Level.Debug, "Successfully removed failure messages for workflow file [{0}]", statusOld.EntityName);
              }
        }
      }

      Logger.Log(this, Level.Debug, "Downloading workflow folder contents for [{0}]...", remoteServer);
      //create a file content args for all folder
      var fssArgs = new FileSyncStatusEventArgs(ClientSync.WorkflowFolderID) { RemoteIvrComputerName = SettingsCommonWrapper.ComputerName, Description = Resources.SyncingWorkflowFolder, State = ProgressState.Started, DownloadContentType = DownloadContentType.WorkflowFolder};

      if (fireRemoteSyncStaus)
      {
        // This start notice is sent with FireAsync and does not wait, while the per-file methods
        // use the blocking Fire.
        RemoteEvent.FireAsync("http://www.jaltaren.com/events/filesyncevent.evt", fssArgs);
      }

      // There is one folder entry, so a sync started while another is running replaces the first
      // one's entry. The first continuation then updates the newer instance.
      this.SyncFileStatuses.AddOrUpdate(ClientSync.WorkflowFolderID, fssArgs, (e, args) => fssArgs); // Adds a new one or refreshes the old

      // The delta listing is keyed by the remote server name passed in. The service decides which
      // files have changed since the last timestamp posted for that name.
      var url = string.Format("workflow/delta/{0}", remoteServer);
      this.mClient.AuthGetAsync(url)
        .ContinueWith((requestTask) =>
        {
          Logger.Log(this, Level.Debug, "Downloading workflow folder contents for [{0}]...", remoteServer);
          fssArgs.State = ProgressState.Downloading;
          try
          {

            requestTask = CheckRequestAndRetry(requestTask);
            // Throws on a failed final response, before the body is parsed, so the catch below
            // records the folder sync as failed.
            requestTask.Result.EnsureSuccessStatusCode();          

            var content = requestTask.Result.Content.ReadAsStringAsync().Result;
            var resultFiles = JsonConvert.DeserializeObject<List<FileContent>>(content);
            // The listing is parsed first and contents are filled in afterwards, batch by batch. A
            // null listing (JSON "null") fails inside DownloadFilesInChunks and is caught below.
            resultFiles = DownloadFilesInChunks(resultFiles);
            fssArgs.DownloadedFileNames = new List<string>();
            Logger.Log(this, Level.Debug, "Downloading [{0}] workflow files", resultFiles.Count);
            foreach (var file in resultFiles)
            {
              // Joins the directory, the entry's folder and its file name. The containment check
              // that follows stops entries whose folder or name would climb out of
              // WorkflowCompiledDir.
              string fileName = Path.Combine(Path.Combine(SettingsCommonWrapper.WorkflowCompiledDir, file.FolderPath), file.FilePath);
              if (!IsInsideFolder(SettingsCommonWrapper.WorkflowCompiledDir, fileName))
              {
                Logger.Log(this, Level.Error, "Could not download [{0}] because it resolves outside of the workflow folder", fileName);
                continue;
              }
              // Directories are created even on a server, where no file is written.
              Directory.CreateDirectory(Path.GetDirectoryName(fileName));

              if (!SettingsCommonWrapper.IsServer)  // Should NEVER be fired on the server. We are only trying to save files on distributed IVR components  
              {
                if (file.Content != null)
                {
                  // Overwrites any existing file with the decompressed bytes. A write or
                  // decompression error ends the loop, and the catch marks the whole folder sync
                  // as failed.
                  File.WriteAllBytes(fileName, Compressor.Decompress(file.Content));
                }
                else
                {
                  Logger.Log(this, Level.Error, "Could not download [{0}] due to its contents being null", fileName);
                }
              }

              // Names are recorded even when nothing was written, on a server or for null content.
              // DownloadedFileNames therefore lists what the listing offered, not what reached
              // disk.
              fssArgs.DownloadedFileNames.Add(StripDateTime(Path.GetFileNameWithoutExtension(file.FilePath)));
              // Overwritten on every pass, so it ends up holding the last file's folder.
              fssArgs.FolderPath = file.FolderPath;
            }
            sw.Stop();

            Logger.Log(this, Level.Debug, "Time to sync workflow [{0}] changes from the server was [{1} ms]", resultFiles.Count, sw.ElapsedMilliseconds);
            // FileInfo is used only for Name, the last segment of the directory path, which
            // becomes the folder key in the timestamp URL.
            var nextDownloadTime = new FileInfo(SettingsCommonWrapper.WorkflowCompiledDir);
            // Runs only after the loop has finished without an exception. If this call fails, the
            // files are already written, but the catch reports the folder sync as failed.
            UpdateSyncTimeOnServer(ComputerName, nextDownloadTime.Name);
            fssArgs.TimeToCompleteDownload = sw.ElapsedMilliseconds;
            fssArgs.Description = Resources.CompletedDownloadWorkflowFolder;
          }
          catch (Exception ex)
          {
            // The description and reason are set on the stored instance, which stays in
            // SyncFileStatuses because UpdateSyncProgress keeps failures.
            fssArgs.Description = Resources.FailedDownloadingWorkflowFolder;
            fssArgs.FailureReason = ex.ToString();
            Logger.Log(this, Level.Error, "Error downloading workflows files: {0}.", ex.Message);
          }
          finally
          {
            //fire sync completed event
            this.UpdateSyncProgress(ClientSync.WorkflowFolderID, fssArgs);
            this.DownloadCompleted.Fire(this, fssArgs);
          }
        });
    }

    /// <summary>
    /// This method has no empty-argument check. A filename with a directory part moves that part
    /// into folderPath. For example, folderPath "en" with filename "greet\hello.wav" becomes folder
    /// "en\greet" and file "hello.wav".
    /// </summary>
    public void DownloadPromptFileContent(Guid id, string folderPath, string filename, bool fireSyncStatus = true)
    {
      var sw = new Stopwatch();
      sw.Start();

      var folderName = Path.GetDirectoryName(filename);
      // When filename has no directory part, GetDirectoryName returns an empty string and Combine
      // leaves folderPath unchanged.
      folderPath = Path.Combine(folderPath, folderName); // because sometimes the source comes from in sub folders
      filename = Path.GetFileName(filename);
      var filenameWithoutExtension =  Path.GetFileNameWithoutExtension(filename);
      var fssArgs = new FileSyncStatusEventArgs(id)
        {
          EntityName = filenameWithoutExtension,
          RemoteIvrComputerName = SettingsCommonWrapper.ComputerName,
          Description = string.Format(Resources.SyncingFile, filename),
          State = ProgressState.Started,
          DownloadContentType = DownloadContentType.PromptFile
        };

      if (fireSyncStatus)
      {
        RemoteEvent.Fire("http://www.jaltaren.com/events/filesyncevent.evt", fssArgs);
      }

      this.SyncFileStatuses.AddOrUpdate(id, fssArgs, (e, args) => fssArgs);

      // Unlike the workflow version, the URL is path-encoded after formatting. The file is saved
      // directly under MediaDir, whatever folder was requested.
      var url = String.Format("prompt/{0}/{1}", filename, folderPath);
      url = HttpUtility.UrlPathEncode(url); // Remove any illegal characters
      this.mClient.AuthGetAsync(url).ContinueWith((requestTask) =>
      {
        try
        {
          fssArgs.State = ProgressState.Downloading;
          requestTask = CheckRequestAndRetry(requestTask);
          ReadAndSaveFile(requestTask, SettingsCommonWrapper.MediaDir, sw);
          fssArgs.TimeToCompleteDownload = sw.ElapsedMilliseconds;
          fssArgs.DownloadedFileNames = new List<string> { filenameWithoutExtension };
          fssArgs.FolderPath = folderPath;
          fssArgs.Description = string.Format(Resources.CompletedDownloadFile, filename);
        }
        catch (Exception ex)
        {
          fssArgs.Description = string.Format(Resources.FailedDownloadingFile, filename);
          fssArgs.FailureReason = ex.ToString();
        }
        finally
        {
          Thread.Sleep(150);  // Let the event finish, before updating progress. Not the best, but works....for now.
          //fire sync completed event   
          this.UpdateSyncProgress(id, fssArgs);
          this.DownloadCompleted.Fire(this, fssArgs);
        }
      });
    }

    public void DownloadPromptFolderContents(string remoteServer, bool fireRemoteSyncStaus = true)
    {
      var sw = new Stopwatch();
      sw.Start();

      // The clean-up removes only failed PromptFile entries, which mirrors the workflow-folder
      // sync.
      Logger.Log(this, Level.Debug, "Clear old failure messages for individual files [{0}]...", remoteServer);
      // Workaround for issues going from packaged (1.0.2) to 1.1 where files were migrated over previously... but
      // no sync time was updated on the server.
      // Alternative fix: This should only work if a server wasn't reinstalled after a bad migration.
      //   - In this case, on an install or upgrade we could clear the *.data files so that the system's
      //     current state is always to do a full sync with the server on startup.
      // Clean out any failure status messages from prior file syncs (AKA: TimeToCompleteDownload == 0)
      //   NOTE: This means that each time one goes through the sync state machine, it clears any previously failed file 'downloads'.   
      foreach (KeyValuePair<Guid, FileSyncStatusEventArgs> kvpair in SyncFileStatuses)
      {
          FileSyncStatusEventArgs statusOld;
        if ((kvpair.Value.DownloadContentType == DownloadContentType.PromptFile) &&
             (kvpair.Value.DownloadSuccessful == false) &&
              SyncFileStatuses.TryRemove(kvpair.Key, out statusOld))
        {
            if (statusOld != null)
            {
                Logger.Log(this, Level.Debug, "Successfully removed failure messages for prompt file [{0}]", statusOld.EntityName);
            }
        }
      }

      Logger.Log(this, Level.Debug, "Downloading prompt folder contents for [{0}]...", remoteServer);
      //create a file content args for all folder
      var fssArgs = new FileSyncStatusEventArgs(ClientSync.PromptFolderID) { RemoteIvrComputerName = SettingsCommonWrapper.ComputerName, Description = string.Format(Resources.SyncingPromptFolder), State = ProgressState.Started, DownloadContentType = DownloadContentType.PromptFolder };

      if (fireRemoteSyncStaus)
      {
        RemoteEvent.FireAsync<FileSyncStatusEventArgs>("http://www.jaltaren.com/events/filesyncevent.evt", fssArgs);
      }

      // Shares the single PromptFolderID entry, so an overlapping prompt sync replaces the entry
      // of the earlier one.
      this.SyncFileStatuses.AddOrUpdate(ClientSync.PromptFolderID, fssArgs, (e, args) => fssArgs);  // Adds a new one or refreshes the old

      var url = String.Format("prompt/delta/{0}", remoteServer);
      this.mClient.AuthGetAsync(url).ContinueWith((requestTask) =>
      {
        Logger.Log(this, Level.Debug, "Downloading prompt folder contents for [{0}]...", remoteServer);
        try
        {
          fssArgs.State = ProgressState.Downloading;

          requestTask = CheckRequestAndRetry(requestTask);
          requestTask.Result.EnsureSuccessStatusCode();

          var content = requestTask.Result.Content.ReadAsStringAsync().Result;
          var resultFiles = JsonConvert.DeserializeObject<List<FileContent>>(content);
          // Contents arrive in batches of three, as in the workflow sync. Prompt names below are
          // recorded without StripDateTime.
          resultFiles = DownloadFilesInChunks(resultFiles);
          fssArgs.DownloadedFileNames = new List<string>();
          Logger.Log(this, Level.Debug, "Downloading [{0}] prompt files", resultFiles.Count);
          foreach (var file in resultFiles)
          {
            // The containment check uses MediaDir, the same root used to build the path.
            string fileName = Path.Combine(Path.Combine(SettingsCommonWrapper.MediaDir, file.FolderPath), file.FilePath);
            if (!IsInsideFolder(SettingsCommonWrapper.MediaDir, fileName))
            {
              Logger.Log(this, Level.Error, "Could not write the file [{0}] because it resolves outside of the media folder", file.FilePath);
              continue;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            
            if (!SettingsCommonWrapper.IsServer)  // Should NEVER be fired on the server. We are only trying to save files on distributed IVR components
            {
              if (file.Content == null)
              {
                Logger.Log(this, Level.Error, "Could not write the file [{0}] due to the contents being null", file.FilePath);
              }
              else
              {
                // The decompressed bytes replace any existing file. Entries with null content are
                // only logged and are still listed as downloaded.
                File.WriteAllBytes(fileName, Compressor.Decompress(file.Content));
              }
            }

            fssArgs.DownloadedFileNames.Add(Path.GetFileNameWithoutExtension(file.FilePath));
            fssArgs.FolderPath = file.FolderPath;
          }
          sw.Stop();

          Logger.Log(this, Level.Debug, "Time to sync [{0}] prompt changes from the server is [{1} ms]", resultFiles.Count, sw.ElapsedMilliseconds);
          // As in the workflow sync, only the directory's last segment is sent as the folder key.
          var nextDownloadTime = new FileInfo(SettingsCommonWrapper.MediaDir);
          UpdateSyncTimeOnServer(ComputerName, nextDownloadTime.Name);
          fssArgs.TimeToCompleteDownload = sw.ElapsedMilliseconds;
          fssArgs.Description = Resources.CompletedDownloadPromptFolder;
        }
        catch (Exception ex)
        {
          fssArgs.Description = Resources.FailedDownloadingPromptFolder;
          fssArgs.FailureReason = ex.ToString();
          Logger.Log(this, Level.Error, "Error downloading prompt files: {0}.", ex.Message);
        }
        finally
        {
          //fire sync completed event
          this.UpdateSyncProgress(ClientSync.PromptFolderID, fssArgs);
          this.DownloadCompleted.Fire(this, fssArgs);
        }
      });
    }

    /// <summary>
    /// Blocks on the POST, so it waits for the service when called from a continuation. It is also
    /// public, so callers can post a timestamp without downloading.
    /// </summary>
    public void UpdateSyncTimeOnServer(String remoteServer, String folder)
    {
      var url = String.Format("updatetimestamp/{0}/{1}", remoteServer, folder);
      // The POST sends an empty string body. EnsureSuccessStatusCode throws on any non-success
      // status, so the log line below runs only after a success.
      var response = this.mClient.AuthPostAsync(url, () => new StringContent("")).Result.EnsureSuccessStatusCode();
      if (response.IsSuccessStatusCode)
      {
        Logger.Log(this, Level.Debug, "Updated sync time for [{0}]", folder);
      }
    }

    /// <summary>
    /// Set once in the constructor from the settings wrapper. It is used as the remote server name
    /// when reconnects trigger a resync.
    /// </summary>
    public String ComputerName { get; private set; }

    /// <summary>
    /// Keyed by file id or by one of the two folder ids. It holds entries that are in progress or
    /// have failed. Successful entries are removed, and failed per-file entries stay until the next
    /// folder sync of the same kind clears them.
    /// </summary>
    public ConcurrentDictionary<Guid, FileSyncStatusEventArgs> SyncFileStatuses { get; private set; }
    #endregion
  }
}
