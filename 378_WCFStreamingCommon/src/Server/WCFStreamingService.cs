namespace WCFStreamingCommon.Server
{
	using Messages;
	using Interfaces;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public class WCFStreamingService : IWCFStreamingService
	{
		#region Methods

		/// <summary>
		/// Returns an empty response, not a fault, when no application matches the requested id.
		/// </summary>
		public GetManifestResponse GetManifest(GetManifestRequest request)
		{
			GetManifestResponse response = new GetManifestResponse();

			jaltaRen.Framework.Common.Logging.Logger.Log(
				 jaltaRen.Framework.Common.Logging.Level.DEBUG,
				 $"Received request for manifest by applicationID: {request.ApplicationId}");

			// This folder holds both the updater control manifests and each application's own
			// manifest file.
			string applicationPath = System.IO.Path.Combine(jaltaRen.BAL.Settings.Common.InstallDir,
				"Websites\\ZENVAFENWeb\\applications");

			jaltaRen.Framework.Common.Logging.Logger.Log(
				 jaltaRen.Framework.Common.Logging.Level.INFO,
				 $"manifest path found: {applicationPath}");

			// For the Server type or an unknown type the manifest path is empty, so no
			// application matches and an empty response is returned.
			IEnumerable<Application> applications = LoadApplicationsFromManifest(GetUpdaterControlManifestPath(request.Type)) ?? Enumerable.Empty<Application>();

			jaltaRen.Framework.Common.Logging.Logger.Log(
				 jaltaRen.Framework.Common.Logging.Level.DEBUG,
				 "application list loaded");

			// loop through our application types
			foreach (Application app in applications)
			{
				// find the application based off of our applicationId
				if (Guid.Parse(app.Id) == request.ApplicationId)
				{
					// Every id that matches is loaded; with duplicate ids the last match wins.
					try
					{
						jaltaRen.Framework.Common.Logging.Logger.Log(
							 jaltaRen.Framework.Common.Logging.Level.DEBUG,
							 "application index found.");

						Microsoft.ApplicationBlocks.Updater.ManifestManager manifestManager =
							new Microsoft.ApplicationBlocks.Updater.ManifestManager();

						// For example "apps/Dialer/DialerManifest.xml" gives "DialerManifest.xml".
						string searchString = app.ManifestString.Split('/')[app.ManifestString.Split('/').Length - 1];

						jaltaRen.Framework.Common.Logging.Logger.Log(
							 jaltaRen.Framework.Common.Logging.Level.INFO,
							 $"Loading manifest from: {searchString}");

						response.ManifestFilename =
							app.ManifestString.Split('/')[app.ManifestString.Split('/').Length - 1];

						response.Manifest = manifestManager.GetManifest(System.IO.Path.Combine(applicationPath,
							response.ManifestFilename));

						jaltaRen.Framework.Common.Logging.Logger.Log(
							 jaltaRen.Framework.Common.Logging.Level.DEBUG,
							 $"Manifest loaded for: {response.Manifest.Description}");
					}
					catch (Exception ex)
					{
						jaltaRen.Framework.Common.Logging.Logger.Log(
							 jaltaRen.Framework.Common.Logging.Level.FATAL,
							 "Exception caught: {0}",
							 ex);
						// The exception is logged and rethrown so the caller still sees the
						// original failure.
						throw;
					}
				}
			}

			return response;
		}

		public GetApplicationListResponse GetApplicationList(GetApplicationListRequest request)
		{
			GetApplicationListResponse appListResponse = new GetApplicationListResponse();

			// Only the missing-manifest fault reaches the client; any other error is logged and an
			// empty list is returned.
			try
			{
				jaltaRen.Framework.Common.Logging.Logger.Log(
					 jaltaRen.Framework.Common.Logging.Level.DEBUG,
					 $"Received update list request for: {request.Type}");

				string manifestPath = GetUpdaterControlManifestPath(request.Type);

				// The check runs before deserializing so the client gets a typed fault naming the
				// path.
				if (!System.IO.File.Exists(manifestPath))
				{
					// return a manifest missing fault exception!
					Faults.ManifestMissingFaultException manifestMissingFault = new Faults.ManifestMissingFaultException
					{
						MissingManifestName = manifestPath
					};

					jaltaRen.Framework.Common.Logging.Logger.Log(
						 jaltaRen.Framework.Common.Logging.Level.FATAL, 
						 "Couldn't find manifest: {0}", 
						 manifestPath);

					throw new System.ServiceModel.FaultException<Faults.ManifestMissingFaultException>(
						manifestMissingFault, 
						$"Missing manifest: {manifestPath}");

				}

				// load list of applications installed
				IEnumerable<Application> applications = LoadApplicationsFromManifest(manifestPath);

				// set the application list
				appListResponse.ApplicationList = applications;
			}
			catch (System.ServiceModel.FaultException<Faults.ManifestMissingFaultException>)
			{
				// re-throw fault exceptions - we must propogate these to our client
				throw;
			}
			catch (Exception ex)
			{
				jaltaRen.Framework.Common.Logging.Logger.Log(
					 jaltaRen.Framework.Common.Logging.Level.FATAL,
					 "Exception caught while getting update list: {0}",
					 ex);
			}

			return appListResponse;
		}

		/// <summary>
		/// Checks the client's hash, opens the file at the requested offset, and returns it as a
		/// stream with metadata headers.
		/// </summary>
		public FileDownloadResponse DownloadFile(FileDownloadRequest request)
		{
			FileDownloadResponse downloadResponse = new FileDownloadResponse();
			string manifestFilename = string.Empty;

			try
			{
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, $"Received download request for file: {request.ApplicationId}");

				// Use Microsofts updater to get the manifest file.
				Microsoft.ApplicationBlocks.Updater.ManifestManager manifestmgr = new Microsoft.ApplicationBlocks.Updater.ManifestManager();
				Microsoft.ApplicationBlocks.Updater.Manifest manifest = null;

				// Loads the xml file listing all manifests
				IEnumerable<Application> applications = LoadApplicationsFromManifest(GetUpdaterControlManifestPath(request.Type));

				// loop through our application types
				foreach (Application app in applications)
				{
					// find the application based off of our applicationId
					if (Guid.Parse(app.Id) == request.ApplicationId)
					{
						// load our manifest - calling the method to determine the manifest path.
						manifestFilename = app.ManifestString.Substring(app.ManifestString.LastIndexOf("/", StringComparison.Ordinal) + 1);
						// The folder name differs from GetManifest only in case, which Windows
						// paths ignore.
						string applicationPath = System.IO.Path.Combine(jaltaRen.BAL.Settings.Common.InstallDir, "Websites\\ZENVAFENWeb\\Applications", manifestFilename);
						manifest = manifestmgr.GetManifest(applicationPath);

						// found our application, break out of the loop.
						break;
					}
				}

				// Get the manifests original base path
				string basePath = manifest.Files.Base.Split('/')[manifest.Files.Base.Split('/').Length - 2];

				// Get the actual file path
				string fileSearchPath = System.IO.Path.Combine(jaltaRen.BAL.Settings.Common.InstallDir, "Websites\\ZENVAFENWeb\\Applications", basePath, manifest.Files[0].Source);

				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, $"Attempting to transmit file from: {System.IO.Path.Combine(jaltaRen.BAL.Settings.Common.InstallDir, "Websites\\ZENVAFENWeb\\Applications")}-{basePath}-{manifest.Files[0].Source}");

				if (!System.IO.File.Exists(fileSearchPath))
				{
					jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.FATAL, "Can't find file: {0}", fileSearchPath);
					throw new System.IO.FileNotFoundException($"Can't find file: {fileSearchPath}");
				}
				else
				{
					jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, $"located file at: {fileSearchPath}");
				}

				// figure our store our "original" has value for the file generated at build time
				byte[] hashValue = null;
				// The hash is computed fresh on every request, so a file replaced on the server
				// shows up as a mismatch on resume.
				using (System.Security.Cryptography.SHA1Managed sha1 = new System.Security.Cryptography.SHA1Managed())
				{
					using (System.IO.FileStream stream = new System.IO.FileStream(fileSearchPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
					{
						hashValue = sha1.ComputeHash(stream);
					}
				}

				// We must check our hash value between server and client, both ways - first check always
				if (request.MetaData.HashValue != null)
				{
					// Skip redundant work and check our incoming hash value with what we know to be the original has for this instance
					if (!VerifyHash(hashValue, request.MetaData.HashValue))
					{
						// The file has likely changed - we should return a HashDoNotMatchFaultException
						var hashFault = new Faults.HashDoNotMatchFaultException
						{
							Title = $"Error function: DownloadFile()",
							ExceptionMessage = "Hash check mismatch.  Remote file has likely changed.",
							InnerException = string.Empty,
							StackTrace = string.Empty
						};

						jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.FATAL, "Hash mismatch.  return fault!");

						throw new System.ServiceModel.FaultException<Faults.HashDoNotMatchFaultException>(hashFault, "Hash check mismatch.  Remote file has likely changed.");
					}
				}

				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, "Hashes are valid.  carry on.");

				// The stream is left open for the transport to read; the response's Dispose is
				// what closes it.
				System.IO.Stream outStream = new System.IO.FileStream(fileSearchPath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);

				// Resume: the client sends how many bytes it already holds. For example, offset
				// 1048576 on a 3 MB file sends the last 2 MB.
				if (request.MetaData.FileOffset != 0)
				{
					jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, $"A resume has been requested at offset: {request.MetaData.FileOffset}");
					outStream.Position = request.MetaData.FileOffset;
				}

				System.IO.FileInfo fi = new System.IO.FileInfo(fileSearchPath);

				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, "file stream open, returning message");

				// setup our response
				request.MetaData.RemoteFileName = new System.IO.FileInfo(fileSearchPath).Name;
				// The metadata object received is reused as the outgoing header, so the client
				// gets its own offset back along with the hash and full length.
				request.MetaData.HashValue = hashValue;
				request.MetaData.FileLength = fi.Length;

				// Since we need extra meta data on the files we are streaming, we are using a custom response here:

				downloadResponse.FileByteStream = outStream;
				downloadResponse.FileMetaData = request.MetaData;
				downloadResponse.ManifestFileName = manifestFilename;

				return downloadResponse;
			}
			catch (Exception ex)
			{
				// Re-throw the fault exception so that our client can handle it accordingly
				if (ex is System.ServiceModel.FaultException<Faults.HashDoNotMatchFaultException>)
				{
					// The hash fault is passed to the client as is.
					throw ex;
				}

				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.FATAL, "Exception caught while downloading file: {0}", ex);
				throw;
			}
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Client and Remote each map to their own manifest file; Server and unknown types map to
		/// an empty path.
		/// </summary>
		private static string GetUpdaterControlManifestPath(Messages.CheckForUpdateType type)
		{
			string manifestPath = string.Empty;

			switch (type)
			{
				case CheckForUpdateType.Client:
					manifestPath = System.IO.Path.Combine(
						jaltaRen.BAL.Settings.Common.InstallDir,
						@"Websites\ZENVAFENWeb\applications",
						"ClientUpdaterManifest.xml");
					break;

				case CheckForUpdateType.Remote:
					manifestPath = System.IO.Path.Combine(
						jaltaRen.BAL.Settings.Common.InstallDir,
						@"Websites\ZENVAFENWeb\applications",
						"RemoteUpdaterManifest.xml");
					break;

				case CheckForUpdateType.Server:
					manifestPath = string.Empty;
					break;

				default:
					manifestPath = string.Empty;

					jaltaRen.Framework.Common.Logging.Logger.Log(
						 jaltaRen.Framework.Common.Logging.Level.DEBUG,
						 "Received a request for an unknown type of client");

					break;
			}

			jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, $"Found manifestPath: {manifestPath}");
			return manifestPath;
		}

		/// <summary>
		/// Returns null, not an empty sequence, when the path is empty, and callers must handle
		/// that.
		/// </summary>
		private static IEnumerable<Application> LoadApplicationsFromManifest(string manifestPath)
		{
			IEnumerable<Application> retVal = null;

			// set our payload
			if (!string.IsNullOrEmpty(manifestPath))
			{
				// deserialize our xml into an application collection
				System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Applications));

				//Create the reader that will be used to read the XML file
				using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(manifestPath))
				{
					// The deserialized collection is read fully here, so the sequence stays usable
					// after the reader is disposed.
					retVal = ((Applications)serializer.Deserialize(reader)).Cast<Application>();
				}
			}

			return retVal;
		}

		/// <summary>
		/// Loops over the server hash length and does not stop at the first mismatch; the other
		/// array must be at least as long.
		/// </summary>
		private static bool VerifyHash(byte[] hashValue, byte[] otherHashValue)
		{
			// compare our hash values
			jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, "Validating Hash Value...");

			bool retVal = true;

			for (int index = 0; index < hashValue.Length; index++)
			{
				if (hashValue[index] != otherHashValue[index])
				{
					retVal = false;
				}
			}

			return retVal;
		}

		#endregion
	}
}
