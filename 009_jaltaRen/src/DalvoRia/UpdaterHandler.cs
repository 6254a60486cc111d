using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web;

using jaltaRen.BAL;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;

using jaltaRen.Configuration.EnterpriseServices.Client;

namespace DalvoRia
{
    /// <summary>
    /// Handles http requests for Update Service.  This class will throttle the number of updater downloads at any given time
    /// so that webserver queues do not fill up and so that we don't consume all of the inbound connections from other
    /// incoming http traffic.
    /// </summary>
    public class UpdaterHandler : IHttpHandler
    {
        /// <summary>
        /// Static and shared by every handler instance, so the download cap applies across all
        /// requests in the application; guard every read and write with a lock on this list because
        /// List is not thread-safe.
        /// </summary>
        private static readonly List<string> mCurrentlyDownloadingClients = new List<string>();
        private int mMaxConcurrentDownloads = 50;

        private readonly string mSampleUrl = "http://localhost/ZENVAFENWeb/applications/UpdaterService/UpdaterService.zip";

        /// <summary>
        /// Keyed by the first space-separated token of each Updaters.blocked line (an address or
        /// name); the value is the whole original line, which is what computer-name matching
        /// searches.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> mUpdatersBlockedManually = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Keyed by client address, value "address computerName"; filled and emptied only by
        /// heartbeat requests for .blocked files, and never persisted, so it empties on application
        /// restart.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> mUpdatersBlockedAutomatically = new ConcurrentDictionary<string, string>();

        private readonly FileInfo mUpdatersBlockedInfo = new FileInfo(jaltaRen.BAL.Settings.Server.InstallDir + "Websites\\ZENVAFENWeb\\Applications\\Updaters.blocked");
        private jaltaRen.Framework.Common.Logging.Token mUpdaterBlockingToken = new Token("UpdaterBlocking");

        /// <summary>
        /// Static so that a newly constructed handler disposes the previous timer before starting
        /// its own, which keeps the file reload to one timer per application.
        /// </summary>
        private static Timer mUpdaterBlockedFileReadTimer = null;
        private int mLastSelfBlockingUpdaterCount = 0;

        public UpdaterHandler()
        {
            try
            {
                // Log in to the enterprise service before anything else, since
                // GetMaxConcurrentDownloads queries it; if this throws, the cap stays at the field
                // default of 50.
                if (!Authentication.Instance.IsLoggedIn)
                {
                    jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.LoginProcess(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress);
                    jaltaRen.Configuration.BusinessObjects.ClientContext.Configure(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress);
                }

                this.mMaxConcurrentDownloads = GetMaxConcurrentDownloads();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception caught while attempting to fetch the number of concurrent downloads.  The default will be used instead: {0}", new object[] { ex });
            }
            Logger.Log(this, Level.Info, "Setting Maximum concurrent downloads to {0}", new object[] { mMaxConcurrentDownloads });


            try
            {
                // Create an empty block file up front so the first timer tick reads zero entries
                // instead of going into the FileNotFoundException branch.
                if (!File.Exists(this.mUpdatersBlockedInfo.FullName))
                {
                    using (StreamWriter sw = File.CreateText(this.mUpdatersBlockedInfo.FullName))
                    {
                        sw.Close();
                    }
                }

                if (mUpdaterBlockedFileReadTimer != null)
                {
                    mUpdaterBlockedFileReadTimer.Dispose();
                }
                Logger.Log(this, Level.Info, "Initializing Updaters.blocked auditor...", new object[0]);
                //intentionally runs once immediately upon UpdaterHandler trigger to ensure the charge of copy down from EntService happens immediately
                mUpdaterBlockedFileReadTimer = new Timer((e) => { ReadUpdaterBlockedFile(); }, null, TimeSpan.Zero, TimeSpan.FromMinutes(1));

                Logger.Log(this, Level.Info, "Completed Initializing Updaters.blocked auditor. File will be read in 1 minute intervals.", new object[0]);

            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception caught while attempting to fetch the list of blocked updaters.", new object[] { ex });
            }
        }

        /// <summary>
        /// You will need to configure this handler in the Web.config file of your 
        /// web and register it with IIS before being able to use it. For more information
        /// see the following link: http://go.microsoft.com/?linkid=8101007
        /// </summary>
        #region IHttpHandler Members

        public bool IsReusable
        {
            // Returning true lets ASP.NET reuse this instance across concurrent requests, so
            // instance fields such as mMaxConcurrentDownloads are shared between threads.
            get { return true; }
        }

        /// <summary>
        /// FileShare.ReadWrite lets the file be read while someone else has it open for editing,
        /// where File.ReadAllLines would fail on the lock.
        /// </summary>
        static string[] safeReadAllLines(
   String path
)
        {
            using (FileStream fileStream = new FileStream(path,
                FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader sr = new StreamReader(fileStream))
            {
                List<String> Lines = new List<string>();
                while (!sr.EndOfStream)
                {
                    Lines.Add(sr.ReadLine());
                }
                return Lines.ToArray();
            }
        }
        /// <summary>
        /// Runs on the timer thread once a minute; rebuilds the manual list from disk and logs the
        /// full list only when keys or lines differ from the previous load.
        /// </summary>
        private void ReadUpdaterBlockedFile()
        {
            Logger.Log(Level.Debug, mUpdaterBlockingToken, "Reading the Updaters.blocked file list to get the list of blocked updaters...", new object[0]);
            List<string> oldBlockedList = null;
            List<string> oldBlockedKVPList = null;
            try
            {
                oldBlockedList = mUpdatersBlockedManually.Keys.ToList();
                oldBlockedKVPList = mUpdatersBlockedManually.Values.ToList();
                // The file is read before the dictionary is cleared, so a failed read keeps the
                // previous list; during the reload requests briefly see no manual blocks.
                var updaterBlockedLines = safeReadAllLines(this.mUpdatersBlockedInfo.FullName);
                mUpdatersBlockedManually.Clear();
                foreach (string updaterBlockedLine in updaterBlockedLines)
                {
                    if (!string.IsNullOrEmpty(updaterBlockedLine.Trim()))
                    {                   
                        var splitLine = updaterBlockedLine.Split(new char[] { ' ' },2);
                        if (splitLine.Length > 0 && !string.IsNullOrEmpty(splitLine[0]))
                        {
                            // TryAdd keeps the first line for a duplicate key and drops later
                            // ones.
                            mUpdatersBlockedManually.TryAdd(splitLine[0], updaterBlockedLine);
                        } 
                    }
                }
                Logger.Log(Level.Debug, mUpdaterBlockingToken, "Completed loading the Updaters.blocked file list: {0} loaded.", new object[] { mUpdatersBlockedManually.Count });
                // Compare both directions on keys and on values so that added, removed and edited
                // lines all count as a change.
                bool changedBlockedListDetected = oldBlockedList.Except(mUpdatersBlockedManually.Keys.ToList()).Any() || mUpdatersBlockedManually.Keys.ToList().Except(oldBlockedList).Any() ||
                                                  oldBlockedKVPList.Except(mUpdatersBlockedManually.Values.ToList()).Any() || mUpdatersBlockedManually.Values.ToList().Except(oldBlockedKVPList).Any();
                if (changedBlockedListDetected)
                {
                    Logger.Log(Level.Info, mUpdaterBlockingToken, "The list of blocked updaters has changed since the last load:", new object[0]);
                    Logger.Log(Level.Info, mUpdaterBlockingToken, "***Begin Updaters.blocked list***", new object[0]);
                    foreach (var val in mUpdatersBlockedManually.Values)
                    {
                        Logger.Log(Level.Info, mUpdaterBlockingToken, "{0}", new object[] { val });
                    }
                    Logger.Log(Level.Info, mUpdaterBlockingToken, "***End Updaters.blocked list***", new object[0]);
                }
                if (changedBlockedListDetected)
                    Logger.Log(Level.Info, mUpdaterBlockingToken, "Currently {0} clients are manually blocked and {1} clients have blocked themselves automatically.", new object[] { mUpdatersBlockedManually.Count, mUpdatersBlockedAutomatically.Count });
            }
            catch (FileNotFoundException ex)
            {
                Logger.Log(Level.Error, mUpdaterBlockingToken, "File not found error loading the Updaters.blocked file list: {0} ", new object[] { ex });
                if (!File.Exists(this.mUpdatersBlockedInfo.FullName))
                {
                    Logger.Log(Level.Info, mUpdaterBlockingToken, "Attempting to create a new file: {0}", new object[] { this.mUpdatersBlockedInfo.FullName });
                    try
                    {
                        using (StreamWriter sw = File.CreateText(this.mUpdatersBlockedInfo.FullName))
                        {
                            sw.Close();
                        }
                        Logger.Log(Level.Info, mUpdaterBlockingToken, "Successfully created new file: {0}", new object[] { this.mUpdatersBlockedInfo.FullName });
                    }
                    catch (Exception ex2)
                    {
                        Logger.Log(Level.Error, mUpdaterBlockingToken, "Error re-creating the Updaters.blocked file: {0} ", new object[] { ex2 });
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, mUpdaterBlockingToken, "Error loading the Updaters.blocked file list: {0} ", new object[] { ex });
            }
        }

        /// <summary>
        /// This method is responsible for servicing the request.  It will only respond to GET requests, and 
        /// will check the client IP in a blacklist to see if the client is allowed to download anything.  It 
        /// will also check to ensure the maximum number of downloads is not exceeded, and it will account for
        /// and honor http file transfers with progress/resume type tags in the header.
        /// </summary>
        /// <param name="context">The http context being serviced.</param>
        public void ProcessRequest(HttpContext context)
        {
            try
            {
                int currentMax = GetMaxConcurrentDownloads(); 
                if (currentMax != mMaxConcurrentDownloads)
                {
                    Logger.Log(this, Level.Info, "Setting max concurrent connections to {0}", new object[] { currentMax });
                    mMaxConcurrentDownloads = currentMax;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception caught while attempting to update max concurrent downloads: {0}", new object[] { ex });
            }

            //boiler plate web calls used to identify update request
            HttpRequest Request = context.Request;
            HttpResponse Response = context.Response;
            // The client address is the identity for the download slot and the blocks; clients
            // behind the same proxy or NAT share one slot.
            var clientIP = Request.ServerVariables["REMOTE_ADDR"];
            var range = Request.ServerVariables["HTTP_RANGE"];
            var updaterComputerName = Request.Headers["DraleLio-ComputerName"] ?? string.Empty;
            var selfBlockingUpdater = Request.Headers["DraleLio-UpdaterBlockingItself"] ?? string.Empty;
            bool updaterIsBlockingItself = false;
            bool addedDownloadSlot = false;
            // A missing or unparsable header leaves this false, so only the literal "true" (any
            // case) marks self-blocking.
            bool.TryParse(selfBlockingUpdater, out updaterIsBlockingItself);
            try
            {                
                //similar to ZENVAFEN Web existing code determines which path to base update url root off of (applications, websites/ccmweb, etc.)
                string webFolder = jaltaRen.BAL.Settings.RemoteServer.Installed ? "websites\\remoteZENVAFENWeb" : "websites\\ccmweb";
                // Substring(2) strips the leading "~/" from the app-relative path, e.g.
                // "~/Applications/x.zip" becomes "Applications\x.zip" under the web folder.
                var sourcePath = Path.Combine(webFolder, Request.AppRelativeCurrentExecutionFilePath.Substring(2).Replace("/", "\\"));
                sourcePath = Path.Combine(jaltaRen.BAL.Settings.Common.InstallDir, sourcePath);

                //any request for a blocked file are from self blocking updaters checking to see if their flag has been reset or not
                bool isSelfBlockedStatusUpdaterHeartbeat = !string.IsNullOrEmpty(Request.CurrentExecutionFilePathExtension) && Request.CurrentExecutionFilePathExtension.Equals(".blocked", StringComparison.InvariantCultureIgnoreCase);
                Logger.Log(this ,isSelfBlockedStatusUpdaterHeartbeat? Level.Debug:Level.Info, "Received a download request by {0} for {1}", new object[] { clientIP, sourcePath });

                //Deny request for a file that does not exist with a 404 and log the bad request
                if (!File.Exists(sourcePath))
                {
                    Logger.Log(this, Level.Error, "A request came from {0} for non-existent file {1}", new object[] { clientIP, sourcePath });
                    Response.StatusCode = 404;
                    Response.StatusDescription = string.Format("unable to find {0}", Request.AppRelativeCurrentExecutionFilePath);
                    return;
                }
                //Deny request as a 403 if client is manually blocked due to Updaters.blocked file by address or computer name.
                if (mUpdatersBlockedManually.ContainsKey(clientIP) || mUpdatersBlockedManually.Values.Any(v => (!string.IsNullOrEmpty(updaterComputerName) && v.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Contains(updaterComputerName))))
                {
                    BuildBlockedResponse(Response, true);
                    if (!isSelfBlockedStatusUpdaterHeartbeat)
                        Logger.Log(this, Level.Info, "Client {0} request was denied because it is on the blocked list.", new object[] { clientIP });
                    return;
                }

                // Heartbeats only update the self-blocked list and return with no body, and they
                // never take a download slot.
                if (isSelfBlockedStatusUpdaterHeartbeat) //check to see if an updater blocked file and blocked flag have changed.
                {
                    var updaterBlockedKeysCopy = mUpdatersBlockedAutomatically.Keys.ToList();
                    if (updaterIsBlockingItself)
                    {
                        // Re-adds when either the address or the name is not already recorded, so
                        // a machine that changed address gets recorded under its new address.
                        if (!mUpdatersBlockedAutomatically.ContainsKey(clientIP) || !mUpdatersBlockedAutomatically.Values.Any(v => (!string.IsNullOrEmpty(updaterComputerName) && v.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Contains(updaterComputerName))))
                        {
                            mUpdatersBlockedAutomatically.AddOrUpdate(clientIP, string.Format("{0} {1}", clientIP, updaterComputerName), (k, oldValue) => string.Format("{0} {1}", clientIP, updaterComputerName));
                            Logger.Log(Level.Info, mUpdaterBlockingToken, "Added {0} {1} to self blocked list.", new object[] { clientIP, updaterComputerName });
                        }
                    }
                    else
                    {
                        //Auto-remove the client from the blocked list b/c it cleared it's self block flag and user has not blocked the machine either
                        if (mUpdatersBlockedAutomatically.ContainsKey(clientIP) || mUpdatersBlockedAutomatically.Values.Any(v => (!string.IsNullOrEmpty(updaterComputerName) && v.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Contains(updaterComputerName))))
                        {
                            string oldBanEntry = string.Empty;
                            // Remove by address first, and fall back to the name match when the
                            // machine now reports from a different address.
                            if (!mUpdatersBlockedAutomatically.TryRemove(clientIP, out oldBanEntry))
                            {
                                var kvpWithUpdaterComputerName = mUpdatersBlockedAutomatically.FirstOrDefault(kvp => kvp.Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Contains(updaterComputerName));
                                var oldKey = kvpWithUpdaterComputerName.Key;
                                if (oldKey != null)
                                {
                                    mUpdatersBlockedAutomatically.TryRemove(oldKey, out oldBanEntry);
                                }
                            }
                            Logger.Log(Level.Info, mUpdaterBlockingToken, "Removed client {0} with value {1} from self blocked list.", new object[] { clientIP, oldBanEntry });
                        }
                    }
                    //if flags changed (blocked/un-blocked), log a message 
                    if (updaterBlockedKeysCopy.Except(mUpdatersBlockedAutomatically.Keys.ToList()).Any() || mUpdatersBlockedAutomatically.Keys.ToList().Except(updaterBlockedKeysCopy).Any())
                    {
                        Logger.Log(Level.Info, mUpdaterBlockingToken, "The list of self blocked updaters has changed since the last load:", new object[0]);
                        Logger.Log(Level.Info, mUpdaterBlockingToken, "***Begin self blocked updater list***", new object[0]);
                        foreach (var val in mUpdatersBlockedAutomatically.Values)
                        {
                            Logger.Log(Level.Info, mUpdaterBlockingToken, "{0}", new object[] { val });
                        }
                        Logger.Log(Level.Info, mUpdaterBlockingToken, "***End self blocked updater list***", new object[0]);
                        Logger.Log(Level.Info, mUpdaterBlockingToken, "Currently {0} clients are manually blocked and {1} clients have blocked themselves automatically.", new object[] { mUpdatersBlockedManually.Count, mUpdatersBlockedAutomatically.Count });
                    }
                    return;
                }
                //Deny request as a 403 if client is not manually banned but is self-banned
                if (updaterIsBlockingItself)
                {
                    BuildBlockedResponse(Response, false);
                    Logger.Log(this, Level.Info, "Client {0} request was denied because it has blocked itself due to too many failures.", new object[] { clientIP });
                    Logger.Log(Level.Info, mUpdaterBlockingToken, "Client {0} has blocked itself.", new object[] { clientIP });
                    return;
                }

                //Ensure the number of concurrent downloads doesn't exceed the max limit
                bool allowed;
                // The check and the add must happen under one lock, or two requests could both see
                // Count below the cap and go over it.
                lock (mCurrentlyDownloadingClients)
                {
                    Logger.Log(this, Level.Info, "Currently {0} clients downloading.", new object[] { mCurrentlyDownloadingClients.Count });
                    // A client already in the list is always let through, so a resuming download
                    // from the same address is not refused by its own slot.
                    allowed = mCurrentlyDownloadingClients.Count < mMaxConcurrentDownloads || mCurrentlyDownloadingClients.Contains(clientIP);
                    if (allowed && !mCurrentlyDownloadingClients.Contains(clientIP))
                    {
                        Logger.Log(this, Level.Info, "Adding {0} to downloading client list.", new object[] { clientIP });
                        mCurrentlyDownloadingClients.Add(clientIP);
                        addedDownloadSlot = true;
                    }
                    else
                        Logger.Log(this, Level.Info, "Download denied for {0}", new object[] { clientIP });
                }

                //With the rate of concurrency good, start transfering the file to the updater (or other file requesting http client)
                if (allowed)
                {
                    bool transferStarted = false;
                    try
                    {
                        //determine the http file transfer starting point, to enable updaters to partially download, be cut off, and continue downloaded where they left off
                        long startlocation = 0;
                        if (!string.IsNullOrEmpty(range))
                            startlocation = Convert.ToInt64(range.Substring(6).Split('-').First());
                        Logger.Log(this, Level.Info, "update allowed by {0} for {1}", new object[] { clientIP, sourcePath });

                        //prepare the file transfer by clearing out the outgoing buffers
                        Response.Clear();
                        Response.ClearHeaders();
                        //write the HTTP 1.1 compliant content-type (mime type)
                        Response.ContentType = sourcePath.EndsWith(".zip") ? "application/x-zip-compressed" : "application/x-7z-compressed"; ;
                        //send the output directly instead of buffering it
                        Response.BufferOutput = false;

                        long fileLength = new FileInfo(sourcePath).Length;

                        //never start past the end of the file
                        if (startlocation > fileLength)
                            startlocation = fileLength;
                        //instruct downloader how many remaining bytes it needs to "get" to finish the transfer.
                        Response.AppendHeader("Content-Length", (fileLength - startlocation).ToString());
                        if (!string.IsNullOrEmpty(range))
                        {
                            Response.StatusCode = 206;
                            Response.AppendHeader("Content-Range", string.Format("bytes {0}-{1}/{2}", startlocation, fileLength - 1, fileLength));
                        }

                        //fire off the download
                        transferStarted = true;
                        Response.TransmitFile(sourcePath, startlocation, fileLength - startlocation);
                        Response.Flush();
                    }
                    catch (HttpException ex) when (transferStarted)
                    {
                        Logger.Log(this, Level.Fatal, "{0} has closed the connection to the server: {1}", new object[] { clientIP, ex });
                    }
                }
                else
                {
                    //write http status code indicating a rate-limit on the # of incoming http requests (concurrent download to the max) has been exceeded
                    Response.StatusCode = 429;
                    Response.StatusDescription = "Too many updater requests received.  Either raise the number of concurrent downloads on the Enterprise Server or try again later.";
                }

            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception caught while attempting to process UpdaterHandler: {0}", new object[] { ex });
                context.Response.StatusCode = 400;
                context.Response.StatusDescription = "An error was encountered while processing this request.  See log for more details.";
            }
            finally
            {
                //re-lock the downloaders list in case download closed the transfer.
                lock (mCurrentlyDownloadingClients)
                {
                    if (addedDownloadSlot && mCurrentlyDownloadingClients.Contains(clientIP))
                    {
                        Logger.Log(this, Level.Info, "Removing {0} from the downloading client list.", new object[] { clientIP });
                        mCurrentlyDownloadingClients.Remove(clientIP);
                    }
                }
            }
        }

        /// <summary>
        /// Both manual and self blocks send 403 with sub-status header 6; only the description
        /// tells them apart.
        /// </summary>
        private static void BuildBlockedResponse(HttpResponse response, bool wasManullyBlocked)
        {
            response.StatusCode = 403;
            //substatus code of 6 is NON RFC compliant and identifies to updaters that they are blocked
            response.AddHeader("DraleLio-SubStatusCode", "6");
            response.StatusDescription = wasManullyBlocked ? "Your updater has been manually banned from getting updates!" : "Updater is blocking itself from updating due to too many failures!";
        }

        /// <summary>
        /// Query the database for the max number of download slots on the connected system.  This is a max cap that the AC Enterprise Server
        /// can spit updates out without perma-overloading the tcp/ip connection bandwidth on its windows-based OS.
        /// </summary>
        /// <returns>An integer, specifying the allowed number of downloads at a time.</returns>
        private static int GetMaxConcurrentDownloads()
        {
            return new ComputerCollection().Where(Computer.Properties.Name, System.Net.Dns.GetHostName()).Load().First<Computer>().MaxAllowedConcurrentUpdateDownloaders;
        }

        #endregion
    }
}
