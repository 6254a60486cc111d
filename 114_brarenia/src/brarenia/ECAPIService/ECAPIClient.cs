using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

/*
 * The ECAPI client proxy over the ECAPI service contract, for ECAPIServiceClient.
*/

namespace brarenia.ECAPIService
{
    public class ECAPIClient : ClientBase<ECAPI>, ECAPI
    {
        public ECAPIClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public InitUserResponse InitUser(InitUserRequest request) { return base.Channel.InitUser(request); }
        public InitStationResponse InitStation(InitStationRequest request) { return base.Channel.InitStation(request); }
        public Response StartRecording(StartRequest request) { return base.Channel.StartRecording(request); }
        public Response StopRecording(StopRequest request) { return base.Channel.StopRecording(request); }
        public Response CancelRecording(CancelRequest request) { return base.Channel.CancelRecording(request); }
        public Response PauseRecording(PauseRequest request) { return base.Channel.PauseRecording(request); }
        public Response AssignField(AssignRequest request) { return base.Channel.AssignField(request); }
        public Response LogEvent(LogEventRequest request) { return base.Channel.LogEvent(request); }
        public GetURLResponse GetURL(GetURLRequest request) { return base.Channel.GetURL(request); }
        public Response StartEncryption(StartEncryptionRequest request) { return base.Channel.StartEncryption(request); }
        public Response StopEncryption(StopEncryptionRequest request) { return base.Channel.StopEncryption(request); }
        public Response StartScrubbing(StartScrubbingRequest request) { return base.Channel.StartScrubbing(request); }
        public Response StopScrubbing(StopScrubbingRequest request) { return base.Channel.StopScrubbing(request); }
    }
}
