using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using Elderix.Routing.Workflow.Common.Variable;
using NSwag.Annotations;
using jaltaRen.Application.Data.RealTime.Commands.DataTransferObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using System;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;

namespace Elderix.RenvoVik.Controllers
{
    /// <summary>
    /// Inbound API allows callers to modify conversations that are processed in the workflow. The workflow only supports
    /// very specific actions that are ignored or unnecessary without this callback. It supports JUNK, NOREPLY and TRANSFER. When the caller
    /// determines a conversation is JUNK, that instruction is communicated back to the workflow through this endpoint via internal calls.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/inbound")]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class InboundController : BaseConfigApiController
    {
        private readonly IConversationControl mConversationControl;
        public InboundController(IConfiguration configuration, IConversationControl conversationControl, ISecurity security, IObservableEntityCache entityCache)
            : base(configuration, security, entityCache)
        {
            mConversationControl = conversationControl;
        }

        /// <summary>
        /// PUT: Updates a Conversation
        /// </summary>
        /// <param name="conversationId">The id of the conversation to be modified.</param>
        /// <param name="value">The <see cref="ConversationUpdateModel"/> instructing with modifications to the conversation.</param>
        /// <returns>A literal response to the caller.</returns>
        [Route("{conversationId}", Name = "PutInboundConversationById")]
        public async Task<IHttpActionResult> PutInboundConversationById(string conversationId, [FromBody] ConversationUpdateModel value)
        {
            try
            {
                var conversation = new jaltaRen.Application.Data.RealTime.Statistics.Conversation
                {
                    ConversationId = conversationId,
                    MediaServerType = value.MediaServerType
                };
                // The conversation object is built before this check, but nothing is done with it
                // unless the caller is the system account.
                if (!Caller.IsSystem)
                {
                    // Only the WorkFlow Engine can call this interface
                    throw new UnauthorizedAccessException("This API can only be called by the Router from the Inbound workflow.");
                }
                // Every action is recorded against the workflow's own employee id instead of a
                // real employee.
                var employeeId = SystemVariableConstants.WorkflowEmployeeId;

                Logger.Log(this, Level.Info, "Updating conversation [{0}] with action [{1}]", conversationId, value.ConversationAction);


                switch (value.ConversationAction)
                {
                    case ConversationActionType.Junk:
                        // Only junking needs an extra permission check; NOREPLY and TRANSFER are
                        // allowed to any system caller.
                        if (!CheckAccess("uuid://OPERATION/mayjunkcontacts", new RuleParameters(true, false, false, false)))
                        { 
                            return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                        }
                        await mConversationControl.Junk(conversation, employeeId);
                        break;
                    case ConversationActionType.NoReply:
                        await mConversationControl.NoReplyNeeded(conversation, employeeId);
                        break;
                    case ConversationActionType.Transfer:
                        // The conversation is built with only an id and media server type, so the
                        // media-specific info passed here is whatever its default is.
                        await mConversationControl.Transfer(conversation, employeeId, value.TransferDestination, value.TransferDestinationType, conversation.MediaSpecificInfo, ConversationActionType.Transfer, "", "", "localhost");
                        break;
                    default:
                        var message = $"Unsupported conversation action [{value.ConversationAction}]";
                        Logger.Log(this, Level.Error, "PutConversationById - {0}", message);
                        // An action outside JUNK, NOREPLY and TRANSFER is logged and rejected with
                        // 400 before anything changes.
                        return BadRequest();
                }
                return Ok();
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (TimeoutException ex)
            {
                Logger.Log(this, ex);
                // A timeout from the conversation service is returned to the workflow as a request
                // timeout rather than a 500.
                return this.RequestTimeout(ex.Message);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return new ValidationFailedResult(Request, ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                // This mapping to 403 does not log, unlike the other handlers.
                return new ForbiddenResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }
    }
}
