/*
 * WCF service contract for a remote recorder: ask whether manual control is supported, then start
 * and stop recording. Each operation is a request and response pair.
 */
using System.ServiceModel;

namespace jaltaRen.EnterpriseServices.CallRecording
{
    [ServiceContract()]
    public interface IRemoteRecorderController
    {
        [OperationContract]
        SupportsManualControlResponse SupportsManualControl(SupportsManualControlRequest aRequest);

        [OperationContract]
        StartRecordingResponse StartRecording(StartRecordingRequest aRequest);

        [OperationContract]
        StopRecordingResponse StopRecording(StopRecordingRequest aRequest);
    }
}
