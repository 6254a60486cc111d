/*
 * Declares call-control commands for a telephony call: answer, hang up, send DTMF, play or stop a
 * prompt, place a call and transfer one. Answer and PlayPrompt report a bool asynchronously.
 * MakeCall and TransferCall return a CommandResponse. Hangup, stop and DTMF return nothing.
 */
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Configuration.BusinessObjects.Security;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.ContactCenterManagement.MCC;
using jaltaRen.Framework.Common;
using System.Threading.Tasks;
using System.Web;

namespace Elderix.Routing.Common.Interfaces
{
    public interface ICallControl
    {
        void HangupCall();
        void StopPrompt();
        Task<bool> AnswerCall();
        void PressDTMF(string dtmf);
        Task<bool> PlayPrompt(CallLeg callLeg, string audioPath, bool bargeInEnabled);
        Task<CommandResponse> MakeCall(string destination, bool isExternal, int timeout, string callerName);
        Task<CommandResponse> TransferCall(TransferTypes transferType, string destination, int timeout);
    }
}
