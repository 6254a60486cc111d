/*
 * Downloads one file from a document library to a local path, using a DocumentClient that takes
 * this object as its IDocumentHost. The remotefile input may be a path relative to the library or
 * a full http or https URL. A URL is split into a site URL and a library-relative path before the
 * transfer. The operation refuses to run on restricted platforms, and any failure during the
 * download is logged with the exchange and rethrown as ActionException.
 */
using nsoftware.InSP;
using System;

namespace SharePointOperations
{
	internal class DownloadDocument : OperationBase, IDocumentHost
	{
		public void Execute(ActionContext context)
		{
			this.context = context;
			DocumentClient client = new DocumentClient(this);
			SharePointConnectorConfig.PopulateLegacyOptions(context, client);
			bool flag = CommonHelper.IsRestrictedPlatform();
			if (flag)
			{
				// Restricted platforms are rejected here outright rather than switched to the
				// platform HTTP client.
				throw ErrorFactory.Create("SharePoint Exception", "This operation is not supported in the GAE platform.", new object[0]);
			}
			string localFile = context.GetInput("localfile");
			string remoteFile = context.GetInput("remotefile");
			client.SetLibrary(context.GetInput("library"));
			bool flag2 = CommonHelper.IsEmpty(remoteFile) || (!remoteFile.ToLower().StartsWith("http://") && !remoteFile.ToLower().StartsWith("https://"));
			if (!flag2)
			{
				string url = CommonHelper.NormalizeUrl(remoteFile);
				string library = context.GetInput("library");
				string siteUrl = StringSlicer.Slice(url, 0, url.IndexOf(library));
				client.SetSiteUrl(siteUrl);
				remoteFile = StringSlicer.SliceFrom(url, url.IndexOf(library) + library.Length + 1);
			}
			else
			{
				bool flag3 = CommonHelper.IsEmpty(remoteFile);
				if (flag3)
				{
					throw ErrorFactory.Create("SharePoint Exception", "The remote file must be specified.", new object[0]);
				}
			}
			try
			{
				client.SetLocalFile(localFile);
				client.DownloadFile(remoteFile);
				SharePointConnectorConfig.LogExchangeLegacy(context, client);
				context.SetOutput("result", "true");
				context.PushItem("Successfully download the document from document library " + context.GetInput("library"), null);
			}
			catch (Exception ex)
			{
				SharePointConnectorConfig.LogExchangeAndErrorLegacy(context, client, ex);
				throw new ActionException(ex);
			}
		}

		public string BuildDescription()
		{
			string result = string.Concat(new string[]
			{
				"<rsb:info description='Downloads a document from the specified document library.' >",
				ResourceStrings.FormatHeader(SharePointConnectorConfig.ConnectorPrefix),
				SharePointConnectorConfig.AllInputsDescription,
				SharePointConnectorConfig.LibraryInputDescription,
				ResourceStrings.CommonInputs,
				ResourceStrings.CommonOutputs,
				"<input name=localfile      desc='The path of the file to be saved.' req='true'/><input name=remotefile     desc='The path of the file in the server.' req='true' /><output name=result        desc='Boolean value indicating whether the operation was successful.' /></rsb:info>"
			});
			return result;
		}

		public void OnConnected(int code, string message)
		{
		}

		public void OnDisconnected(int code, string message)
		{
		}

		public void OnDocument(string first, string second, string third, string fourth, string fifth, string sixth, string seventh, bool eighth)
		{
		}

		public void OnFile(string first, string second, string third, long size, string fifth, string sixth)
		{
		}

		public void OnStartTransfer(int direction)
		{
		}

		public void OnError(int code, string message)
		{
		}

		public void HandleData(byte[] data, string first, string second, string third, bool[] flags)
		{
			try
			{
				flags[0] = FileContentHandler.Write(this.context, data, flags[0]);
			}
			catch (Exception)
			{
			}
		}

		public void OnStatusMessage(string message)
		{
		}

		public void OnEndTransfer(int direction)
		{
		}

		public void OnTransfer(int direction, long bytesTransferred, int percentDone, byte[] text)
		{
		}

		private ActionContext context;
	}
}
