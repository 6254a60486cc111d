using System;

namespace brarenia.ECAPIService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.brareniaAnalytics.com/Encore/ECAPI", ConfigurationName="ECAPIService.ECAPI")]
    public interface ECAPI
    {
        
        // CODEGEN: Generating message contract since message ECAPIInitUserRequest has headers of type System.ServiceModel.AddressingHeader
        [System.ServiceModel.OperationContractAttribute(Action="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/InitUser", ReplyAction="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/InitUserResponse")]
        brarenia.ECAPIService.InitUserResponse InitUser(brarenia.ECAPIService.InitUserRequest request);
        
        // CODEGEN: Generating message contract since message ECAPIInitStationRequest has headers of type System.ServiceModel.AddressingHeader
        [System.ServiceModel.OperationContractAttribute(Action="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/InitStation", ReplyAction="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/InitStationResponse")]
        brarenia.ECAPIService.InitStationResponse InitStation(brarenia.ECAPIService.InitStationRequest request);
        
        // CODEGEN: Generating message contract since message ECAPIStartRequest has headers of type System.ServiceModel.AddressingHeader
        [System.ServiceModel.OperationContractAttribute(Action="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/StartRecording", ReplyAction="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/StartRecordingResponse")]
        brarenia.ECAPIService.Response StartRecording(brarenia.ECAPIService.StartRequest request);

        // CODEGEN: Generating message contract since message ECAPIStopRequest has headers of type System.ServiceModel.AddressingHeader
        [System.ServiceModel.OperationContractAttribute(Action="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/StopRecording", ReplyAction="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/StopRecordingResponse")]
        brarenia.ECAPIService.Response StopRecording(brarenia.ECAPIService.StopRequest request);        

        // CODEGEN: Generating message contract since message ECAPICancelRequest has headers of type System.ServiceModel.AddressingHeader
        [System.ServiceModel.OperationContractAttribute(Action="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/CancelRecording", ReplyAction="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/CancelRecordingResponse")]
        brarenia.ECAPIService.Response CancelRecording(brarenia.ECAPIService.CancelRequest request);

        // CODEGEN: Generating message contract since message ECAPIPauseRequest has headers of type System.ServiceModel.AddressingHeader
        [System.ServiceModel.OperationContractAttribute(Action="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/PauseRecording", ReplyAction="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/PauseRecordingResponse")]
        brarenia.ECAPIService.Response PauseRecording(brarenia.ECAPIService.PauseRequest request);

        // CODEGEN: Generating message contract since message ECAPIAssignRequest has headers of type System.ServiceModel.AddressingHeader
        [System.ServiceModel.OperationContractAttribute(Action="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/AssignField", ReplyAction="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/AssignFieldResponse")]
        brarenia.ECAPIService.Response AssignField(brarenia.ECAPIService.AssignRequest request);

        // CODEGEN: Generating message contract since message ECAPILogEventRequest has headers of type System.ServiceModel.AddressingHeader
        [System.ServiceModel.OperationContractAttribute(Action="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/LogEvent", ReplyAction="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/LogEventResponse")]
        brarenia.ECAPIService.Response LogEvent(brarenia.ECAPIService.LogEventRequest request);

        // CODEGEN: Generating message contract since message ECAPIGetURLRequest has headers of type System.ServiceModel.AddressingHeader
        [System.ServiceModel.OperationContractAttribute(Action="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/GetURL", ReplyAction="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/GetURLResponse")]
        brarenia.ECAPIService.GetURLResponse GetURL(brarenia.ECAPIService.GetURLRequest request);
        
        // CODEGEN: Generating message contract since message ECAPIStartEncryptionRequest has headers of type System.ServiceModel.AddressingHeader
        [System.ServiceModel.OperationContractAttribute(Action="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/StartEncryption", ReplyAction="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/StartEncryptionResponse")]
        brarenia.ECAPIService.Response StartEncryption(brarenia.ECAPIService.StartEncryptionRequest request);

        // CODEGEN: Generating message contract since message ECAPIStopEncryptionRequest has headers of type System.ServiceModel.AddressingHeader
        [System.ServiceModel.OperationContractAttribute(Action="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/StopEncryption", ReplyAction="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/StopEncryptionResponse")]
        brarenia.ECAPIService.Response StopEncryption(brarenia.ECAPIService.StopEncryptionRequest request);        

        // CODEGEN: Generating message contract since message ECAPIStartScrubbingRequest has headers of type System.ServiceModel.AddressingHeader
        [System.ServiceModel.OperationContractAttribute(Action="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/StartScrubbing", ReplyAction="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/StartScrubbingResponse")]
        brarenia.ECAPIService.Response StartScrubbing(brarenia.ECAPIService.StartScrubbingRequest request);
        
        // CODEGEN: Generating message contract since message ECAPIStopScrubbingRequest has headers of type System.ServiceModel.AddressingHeader
        [System.ServiceModel.OperationContractAttribute(Action="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/StopScrubbing", ReplyAction="http://www.brareniaAnalytics.com/Encore/ECAPI/ECAPI/StopScrubbingResponse")]
        brarenia.ECAPIService.Response StopScrubbing(brarenia.ECAPIService.StopScrubbingRequest request);
    }
}
