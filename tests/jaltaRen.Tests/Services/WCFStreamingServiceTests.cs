using System;
using WCFStreamingCommon.Messages;
using WCFStreamingCommon.Server;
using Xunit;

namespace jaltaRen.Tests.Services
{
    /// <summary>
    /// 378's WCFStreamingService, the updater's streaming service: GetManifest answers with an
    /// empty response when no application matches.
    /// </summary>
    public class WCFStreamingServiceTests
    {
        [Fact]
        public void A_manifest_request_of_the_server_type_gets_an_empty_response()
        {
            GetManifestResponse response = new WCFStreamingService().GetManifest(new GetManifestRequest { ApplicationId = Guid.NewGuid(), Type = CheckForUpdateType.Server });

            Assert.Null(response.Manifest);
            Assert.Null(response.ManifestFilename);
        }
    }
}
