/*
 * Exposes the remote recorder operations as ASMX web methods under the WSE policy pfSecurity. Each
 * web method hands its request unchanged to one service object and returns that object's response
 * as it is, adding no logic in between.
 */
using System.Web.Services;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Microsoft.Web.Services3;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Controllers.CallRecording;
using jaltaRen.Framework.Common.Controllers;
using jaltaRen.EnterpriseServices.Controllers;
using jaltaRen.EnterpriseServices.SOAP;
using jaltaRen.EnterpriseServices.Client;
using jaltaRen.EnterpriseServices.Management.Controllers;
using jaltaRen.EnterpriseServices.Security.SSL;

namespace jaltaRen.EnterpriseServices.CallRecording
{
    /// <summary>
    /// Changing this namespace changes the SOAP action and element names in the service
    /// description, so existing clients would no longer match.
    /// </summary>
    [WebService(Namespace = "http://www.jaltaren.com/es/2005/07/callrecording/")]
    [WebServiceBinding(Name = "RemoteRecorderController", Namespace = "http://www.jaltaren.com/es/2005/07/callrecording/")]
    [Policy("pfSecurity")]
    public class RemoteRecorderWebController : WebService, IRemoteRecorderController
    {
        private readonly IRemoteRecorderController mService;

        public RemoteRecorderWebController()
        {
            // Built once per controller instance with the WCF TCP transport, and all three web
            // methods share this one service object.
            mService = ServiceFactory.CallRecording.CreateCallRecordingService(ProxyTransport.WCFTcp);
        }

        [WebMethod]
        public SupportsManualControlResponse SupportsManualControl( SupportsManualControlRequest aRequest )
        {
            return mService.SupportsManualControl(aRequest);
        }

        [WebMethod]
        public StartRecordingResponse StartRecording( StartRecordingRequest aRequest )
        {
            return mService.StartRecording(aRequest);
        }

        [WebMethod]
        public StopRecordingResponse StopRecording( StopRecordingRequest aRequest )
        {
            return mService.StopRecording(aRequest);
        }
    }
}
