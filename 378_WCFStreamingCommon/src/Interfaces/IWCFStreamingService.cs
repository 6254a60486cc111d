/*
 * Declares the three operations the update client calls on the service: DownloadFile streams a
 * payload and may fault on a hash mismatch, GetApplicationList lists the applications, and
 * GetManifest returns one application's manifest.
 */
using System.ServiceModel;
using WCFStreamingCommon.Messages;
using WCFStreamingCommon.Faults;

namespace WCFStreamingCommon.Interfaces
{
	[ServiceContract]
	public interface IWCFStreamingService
	{
		[OperationContract]
		[FaultContract(typeof(HashDoNotMatchFaultException))]
		FileDownloadResponse DownloadFile(FileDownloadRequest request);

		[OperationContract]
		[FaultContract(typeof(ManifestMissingFaultException))]
		GetApplicationListResponse GetApplicationList(GetApplicationListRequest request);

		[OperationContract()]
		GetManifestResponse GetManifest(GetManifestRequest request);
	}
}
