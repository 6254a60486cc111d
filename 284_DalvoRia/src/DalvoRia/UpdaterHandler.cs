/*
 * Serves update archive files over HTTP from the install's web folder, and caps how many distinct
 * client addresses may download at once. The cap comes from the stored record for this computer.
 * It is read in the constructor and again at the start of every request, and the last known value
 * is kept when the lookup throws. ProcessRequest resolves the requested path and answers 404 for
 * anything outside the base folder or missing. It then reserves a slot in the static address list
 * under a lock, streams the file from any Range start offset, and frees the slot in finally.
 * Requests over the cap get 429, and other failures get 400.
 */
using System.Collections.Generic;
using System.IO;
using System.Web;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.BAL.Settings;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace DalvoRia
{
	public class UpdaterHandler : IHttpHandler
	{
		/// <summary>
		/// Returning true lets ASP.NET reuse one instance across requests, so the cap field is
		/// shared by those requests; the download list is static and so is shared by every
		/// instance.
		/// </summary>
		public bool IsReusable
		{
			get { return true; }
		}

		/// <summary>
		/// Used when the lookup fails.
		/// </summary>
		int mMaxConcurrentDownloads = 50;
		readonly string sampleUrl = "http://localhost/ZENVAFENWeb/applications/UpdaterService/UpdaterService.zip";

		public UpdaterHandler ()
		{
			try {
				ClientContext.Configure (Common.EnterpriseIPAddress, null as UserIdentity);

				// Finds the computer whose Name matches this host's DNS name and takes the first
				// match; if none match, First throws and the catch keeps the value 50.
				this.mMaxConcurrentDownloads = new ComputerCollection ().Where (Computer.Properties.Name, System.Net.Dns.GetHostName()).Load ().First ().MaxAllowedConcurrentUpdateDownloaders;
			} catch (System.Exception ex) {
				Logger.Log (this, Level.Error, "Exception caught while attempting to fetch the number of concurrent downloads.  The default will be used instead: {0}", ex);
			}

			Logger.Log (this, Level.Verbose, "Setting Maximum concurrent downloads to {0}", this.mMaxConcurrentDownloads);
		}

		public void ProcessRequest (HttpContext context)
		{
			var maxAllowedConcurrency = this.mMaxConcurrentDownloads;
			try {
				ClientContext.Configure (Common.EnterpriseIPAddress, null as UserIdentity);
				// Re-read on every request so a changed setting applies without recreating the
				// handler.
				maxAllowedConcurrency = new ComputerCollection ().Where (Computer.Properties.Name, System.Net.Dns.GetHostName()).Load ().First ().MaxAllowedConcurrentUpdateDownloaders;
			} catch (System.Exception ex) {
				Logger.Log (this, Level.Error, "Exception caught while attempting to fetch the number of concurrent downloads.  The current value will be used instead: {0}", ex);
			}
			if (maxAllowedConcurrency != this.mMaxConcurrentDownloads) {
				Logger.Log (this, Level.Verbose, "Setting max concurrent connections to {0}", maxAllowedConcurrency);

				this.mMaxConcurrentDownloads = maxAllowedConcurrency;
			}

			var request = context.Request;
			var response = context.Response;
			var clientIpAddress = request.ServerVariables ["REMOTE_ADDR"];
			var isAllowedToDownload = false; // Tell the server to deny access.
			var addedDownloadSlot = false;
			var rangeRequested = request.ServerVariables ["HTTP_RANGE"];

			try {
				var installRootDir = (RemoteServer.Installed) ? $@"websites\remoteZENVAFENWeb" : $@"websites\ccmweb";

				var baseDirectory = Path.GetFullPath (Path.Combine (Common.InstallDir, installRootDir));
				// AppRelativeCurrentExecutionFilePath has the form "~/path", so Substring(2) drops
				// "~/" and the slashes become backslashes; GetFullPath then collapses any ".."
				// segments so the containment check below sees the real target.
				var filesystemLocation = Path.GetFullPath (Path.Combine (baseDirectory, request.AppRelativeCurrentExecutionFilePath.Substring (2).Replace ("/", "\\")));

				Logger.Log (this, Level.Verbose, "Received a download request by {0} for {1}", clientIpAddress, filesystemLocation);

				if (! IsInsideDirectory (baseDirectory, filesystemLocation) || ! File.Exists (filesystemLocation)) {
					Logger.Log (this, Level.Error, "A request came from {0} for non-existent file {1}", clientIpAddress, filesystemLocation);
					response.StatusCode = 404;
					response.StatusDescription = string.Format ("unable to find {0}", request.AppRelativeCurrentExecutionFilePath);
					return;
				}

				lock (mCurrentlyDownloadingClients) {
					Logger.Log (this, Level.Verbose, "Currently {0} clients downloading.", mCurrentlyDownloadingClients.Count);

					// An address already in the list is let through even when the cap is reached,
					// but it does not take a second slot. Example: with a cap of 50 and 50
					// addresses listed, a new address is denied and a listed one is admitted.
					isAllowedToDownload = mCurrentlyDownloadingClients.Count < mMaxConcurrentDownloads || mCurrentlyDownloadingClients.Contains (clientIpAddress);
					if (isAllowedToDownload && ! mCurrentlyDownloadingClients.Contains (clientIpAddress)) {
						Logger.Log (this, Level.Verbose, "Adding {0} to downloading client list.", clientIpAddress);
						mCurrentlyDownloadingClients.Add (clientIpAddress);
						addedDownloadSlot = true;
					} else {
						Logger.Log (this, Level.Verbose, "Download denied for {0}", clientIpAddress);
					}
				}

				if (isAllowedToDownload) {
					var transferStarted = false;
					try {
						long offsetStart = 0;
						if (! string.IsNullOrEmpty (rangeRequested)) {
							// Skips the six-character "bytes=" prefix and takes the number before
							// the dash, so "bytes=100-" gives 100; a value that is not a number
							// throws and ends in the 400 response.
							offsetStart = System.Convert.ToInt64 ( rangeRequested.Substring (6).Split ('-').First ());
						} 

						Logger.Log (this, Level.Verbose, "update allowed by {0} for {1}", clientIpAddress, filesystemLocation);
						response.Clear ();
						response.ClearHeaders ();
						response.ContentType = filesystemLocation.EndsWith (".zip") ? "application/x-zip-compressed" : "application/x-7z-compressed";
						// Unbuffered output sends the file as it is read instead of holding it in
						// memory.
						response.BufferOutput = false;
						
						var downloadFile = new FileInfo (filesystemLocation);

						if (offsetStart > downloadFile.Length) {    
							offsetStart = downloadFile.Length;//if user has requested past the file size, start from the end of the file           
						}   

						// Example: a 1000-byte file with offset 100 gives a Content-Length of 900
						// and a Content-Range of "bytes 100-999/1000".
						var remainingBytesInFile = downloadFile.Length - offsetStart;

						response.AppendHeader ("Content-Length", remainingBytesInFile.ToString ());
						if (! string.IsNullOrEmpty (rangeRequested)) {
							response.StatusCode = 206;
							response.AppendHeader ("Content-Range", string.Format ("bytes {0}-{1}/{2}", offsetStart, downloadFile.Length - 1, downloadFile.Length));
						}

						// Set just before sending so the filter below treats only an HttpException
						// from the transfer itself as a client disconnect; earlier HttpExceptions
						// reach the outer catch and give 400.
						transferStarted = true;
						response.TransmitFile (filesystemLocation, offsetStart, downloadFile.Length - offsetStart);          
						response.Flush ();

					} catch (HttpException ex) when (transferStarted) {
						Logger.Log (this, Level.Info, "{0} has closed the connection to the server: {1}", clientIpAddress, ex);
					}
				} else {
					response.StatusCode = 429;
					response.StatusDescription = "Too many updater requests received.  Either raise the number of concurrent downloads on the Enterprise Server or try again later.";
				}
			} catch (System.Exception ex) {
				Logger.Log (this, Level.Error, "Exception caught while attempting to process UpdaterHandler: {0}", ex);
				context.Response.StatusCode = 400;
				context.Response.StatusDescription = "An error was encountered while processing this request.  See log for more details.";
			}
			finally {
				// Runs on every exit, including the 404 return; only the request that added the
				// address frees it, so a second request from that address leaves the slot held.
				lock (mCurrentlyDownloadingClients) {
					if (addedDownloadSlot && mCurrentlyDownloadingClients.Contains (clientIpAddress)) {
						Logger.Log (this, Level.Verbose, "Removing {0} from the downloading client list.", clientIpAddress);
						mCurrentlyDownloadingClients.Remove (clientIpAddress);
					}
				}
			}
		}

		/// <summary>
		/// Appends a separator before the prefix test so a sibling folder such as "ccmweb2" is not
		/// taken as inside "ccmweb"; the comparison ignores case.
		/// </summary>
		static bool IsInsideDirectory (string baseDirectory, string fullPath)
		{
			var root = baseDirectory.EndsWith (Path.DirectorySeparatorChar.ToString ()) ? baseDirectory : baseDirectory + Path.DirectorySeparatorChar;
			return fullPath.StartsWith (root, System.StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Holds the client addresses that are currently downloading; every read and change happens
		/// under a lock on the list itself.
		/// </summary>
		static readonly List<string> mCurrentlyDownloadingClients = new List<string> ();
	}
}
