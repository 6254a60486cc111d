using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using brarenia.ECAPIService;
using jaltaRen.CallRecording;
using jaltaRen.CallRecording.brarenia;
using jaltaRen.CallRecording.Requests;
using Xunit;

namespace jaltaRen.Tests.CallRecording
{
    // The recorder's ECAPI service, on this machine: each extension records on unit U1, port 7.
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class RecordingEcapiService : ECAPI
    {
        public readonly List<string> Assigned = new List<string>();
        public Queue<int> AssignCodes = new Queue<int>();

        public InitStationResponse InitStation(InitStationRequest request) =>
            new InitStationResponse { unit = "U1", port = "7", responseCode = request.extension == "2001" ? 100 : 404 };

        public Response AssignField(AssignRequest request)
        {
            Assigned.Add(request.unit + ":" + request.port + " " + request.fieldName + "=" + request.fieldValue);
            return new Response { responseCode = AssignCodes.Count > 0 ? AssignCodes.Dequeue() : 100 };
        }

        public GetURLResponse GetURL(GetURLRequest request) => new GetURLResponse { URL = "http://127.0.0.1/api/url.asp?fldCallIndex=" + request.unit + request.port + "&MediaType=179", responseCode = 100 };
        public InitUserResponse InitUser(InitUserRequest request) => new InitUserResponse();
        public Response StartRecording(StartRequest request) => new Response();
        public Response StopRecording(StopRequest request) => new Response();
        public Response CancelRecording(CancelRequest request) => new Response();
        public Response PauseRecording(PauseRequest request) => new Response();
        public Response LogEvent(LogEventRequest request) => new Response();
        public Response StartEncryption(StartEncryptionRequest request) => new Response();
        public Response StopEncryption(StopEncryptionRequest request) => new Response();
        public Response StartScrubbing(StartScrubbingRequest request) => new Response();
        public Response StopScrubbing(StopScrubbingRequest request) => new Response();
    }

    /// <summary>
    /// The Encore recorder as its host runs it: connect with its connection data, then tag a call
    /// through the ECAPI client proxy against the recorder's service on this machine.
    /// </summary>
    public class EncoreRecorderTests : IDisposable
    {
        private readonly RecordingEcapiService mService = new RecordingEcapiService();
        private readonly ServiceHost mHost;
        private readonly string mAddress;

        public EncoreRecorderTests()
        {
            var lProbe = new TcpListener(IPAddress.Loopback, 0);
            lProbe.Start();
            int lPort = ((IPEndPoint)lProbe.LocalEndpoint).Port;
            lProbe.Stop();
            mAddress = $"http://127.0.0.1:{lPort}/ECAPI";
            mHost = new ServiceHost(mService);
            mHost.AddServiceEndpoint(typeof(ECAPI), new BasicHttpBinding(), mAddress);
            mHost.Open();
        }

        public void Dispose() => mHost.Close();

        private Encore Connected()
        {
            var lEncore = new Encore();
            var lData = lEncore.DefaultConnectionData();
            ConnectionUtil.GetRowsForKeyFrom(lData, "WebAPIAddress")[0]["Value"] = mAddress;
            lEncore.Connect(new ConnectRequest(lData));
            return lEncore;
        }

        [Fact]
        public void TagRecordingWritesTheCallIdOnTheExtensionsRecording()
        {
            var lCallId = Guid.NewGuid();
            using (var lEncore = Connected())
            {
                Assert.True(lEncore.IsConnected);
                lEncore.TagRecording(new TagRecordingRequest("2001", lCallId));
            }
            Assert.Equal(new[] { "U1:7 fldPFCallId=" + lCallId }, mService.Assigned);
        }

        [Fact]
        public void TagRecordingRetriesOnceOnCode608Only()
        {
            mService.AssignCodes = new Queue<int>(new[] { 608, 100, 500 });
            using (var lEncore = Connected())
            {
                lEncore.TagRecording(new TagRecordingRequest("2001", Guid.NewGuid()));
                Assert.Equal(2, mService.Assigned.Count);
                lEncore.TagRecording(new TagRecordingRequest("2001", Guid.NewGuid()));
                Assert.Equal(3, mService.Assigned.Count);
                // An extension the recorder doesn't know is not tagged.
                lEncore.TagRecording(new TagRecordingRequest("3001", Guid.NewGuid()));
                Assert.Equal(3, mService.Assigned.Count);
            }
        }

        [Fact]
        public void GetRecordsAnswersATaggedCallWithItsPlaybackUrlKeyedByTheCallId()
        {
            var lCallId = Guid.NewGuid();
            using (var lEncore = Connected())
            {
                Assert.Null(lEncore.GetRecords(new GetRecordsRequest { CallId = lCallId }).CallRecords);
                lEncore.TagRecording(new TagRecordingRequest("2001", lCallId));

                var lRecord = Assert.Single(lEncore.GetRecords(new GetRecordsRequest { CallId = lCallId }).CallRecords);
                Assert.Equal(lCallId, lRecord.CallId);
                Assert.Equal("http://127.0.0.1/api/url.asp?MediaType=179&fldPFCallId=" + lCallId, lRecord.RecordingUrl);
            }
        }

        [Fact]
        public void BadAddressOrNoConnectionRefusesTheRequest()
        {
            using (var lEncore = new Encore())
            {
                Assert.Throws<NotConnectedException>(() => lEncore.TagRecording(new TagRecordingRequest("2001", Guid.NewGuid())));
                var lData = lEncore.DefaultConnectionData();
                Assert.Throws<NotConnectedException>(() => lEncore.Connect(new ConnectRequest(lData)));
                Assert.False(lEncore.IsConnected);
            }
        }
    }
}
