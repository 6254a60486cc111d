/*
 * Declares a WCF service contract with three request-response operations: asking whether manual
 * control is supported, starting a recording and stopping it. Each operation takes one request
 * object and returns one response object, all fully qualified to this namespace.
 */
using System.ServiceModel;

namespace jaltaRen.Configuration.EnterpriseServices.CallRecording{
	[ServiceContract]
	public interface IRemoteRecorderController{
		[OperationContract]
		jaltaRen.Configuration.EnterpriseServices.CallRecording.SupportsManualControlResponse SupportsManualControl(
			jaltaRen.Configuration.EnterpriseServices.CallRecording.SupportsManualControlRequest aRequest);

		[OperationContract]
		jaltaRen.Configuration.EnterpriseServices.CallRecording.StartRecordingResponse StartRecording(
			jaltaRen.Configuration.EnterpriseServices.CallRecording.StartRecordingRequest aRequest);

		[OperationContract]
		jaltaRen.Configuration.EnterpriseServices.CallRecording.StopRecordingResponse StopRecording(
			jaltaRen.Configuration.EnterpriseServices.CallRecording.StopRecordingRequest aRequest);
	}
}
