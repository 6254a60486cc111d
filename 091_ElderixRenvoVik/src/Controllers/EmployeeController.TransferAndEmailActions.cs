using Elderix.RenvoVik.Models;
using Newtonsoft.Json;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Application.Data.RealTime.Commands.DataTransferObjects;
using jaltaRen.CallRecording.MIR;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Monitoring.Client;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using MediaType = jaltaRen.Storage.Common.Models.MediaType;

namespace Elderix.RenvoVik.Controllers
{
    public partial class EmployeeController : BaseConfigApiController
    {
        /// <summary>
        /// Transfers a conversation to a different destination.
        /// </summary>
        /// <param name="id">The ID of the Employee on whose behalf the action is being requested.</param>
        /// <param name="conversationId">The unique identifier of the conversation to transfer.</param>
        /// <param name="value">Includes the destination the conversation will be transferred to, the transfer type, and the flags the conversation will be transferred to.</param>
        /// <returns>
        /// <list type="table">
        /// <listheader>
        /// <description>HTTP Status Code</description>
        /// <description>Description</description>
        /// <description>Response Body</description>
        /// </listheader>
        /// <item>
        /// <description>201</description>
        /// <description>Transfer successfully initiated</description>
        /// <description>Conversation ID</description>
        /// </item>
        /// <item>
        /// <description>400</description>
        /// <description>Missing conversation ID, invalid transfer, or destination not found</description>
        /// <description>NA</description>
        /// </item>
        /// <item>
        /// <description>403</description>
        /// <description>Authorization has been denied for this request</description>
        /// <description>NA</description>
        /// </item>
        /// <item>
        /// <description>404</description>
        /// <description>Conversation not found</description>
        /// <description>NA</description>
        /// </item>
        /// <item>
        /// <description>412</description>
        /// <description>Transfer failed</description>
        /// <description>NA</description>
        /// </item>
        /// </list>
        /// </returns>
        [Route("{id}/conversations/{conversationId}/transfers")]
        [ResponseType(typeof(void))]
        [OpenApiOperation("TransferToConversation")]
        [SwaggerResponse((int)HttpStatusCode.Created, null)]
        [SwaggerResponse((int)HttpStatusCode.Forbidden, null)]
        [SwaggerResponse((int)HttpStatusCode.NotFound, null)]
        [SwaggerResponse((int)HttpStatusCode.PreconditionFailed, null)]
        public async Task<IHttpActionResult> Transfer(string id, string conversationId, ConversationUpdateModel value)
        {
            if (string.IsNullOrWhiteSpace(conversationId))
            {
                return BadRequest();
            }

            var transferToResponse = await _HttpContext.ContactCenter().GetQueueBasesAsync(EnvironmentId, 1, Int32.MaxValue);
            var transferToQueue = transferToResponse.Value.FirstOrDefault(q => q.IsFuzzyIdentifierMatch(value.TransferDestination));
            if (transferToQueue == null)
            {
                transferToQueue = transferToResponse.Value.FirstOrDefault(q => q.Dialable == value.TransferDestination);
                if (transferToQueue == null)
                {
                    return BadRequest();
                }
            }

            var heldQueues = await _HttpContext.ContactCenter().GetQueueBasesAsync(r => r.ByConversation(conversationId));
            if (!heldQueues.Page.Any())
            {
                return NotFound();
            }

            var me = GetCallingEmployee();
            var tag = string.Empty;
            var shareDispositionCodes = false;
            value.Tags?.ForEach(t =>
            {
                if (t.Key.ToLower() == "sharedispositioncodes")
                {
                    bool.TryParse(t.Value, out shareDispositionCodes);
                }
                else
                {
                    tag = t.Value;
                }
            });

            Logger.Log(this, Level.Debug, $"Performing a {value.TransferType} transfer of conversation {conversationId} to {transferToQueue.Name}.");
            while (true)
            {
                var response = await _HttpContext.ContactCenter().PatchAndWaitAsync(me,
                    new UpdateConversationInQueueBaseRequest(conversationId,
                        me.ID,
                        heldQueues.Page.First().ID,
                        new ConversationTransfer
                        {
                            TransferToQueueBaseId = transferToQueue.ID,
                            TransferType = value.TransferType.ToDtoValue(),
                            ContinuityTag = tag,
                            ShareDispositionCodes = shareDispositionCodes
                        }),
                    CommandResolution.FailFast
                    );

                switch (response.Result)
                {
                    case CommandResult.Success:
                        Logger.Log(this, Level.Info, $"Transferred conversation {conversationId} to {transferToQueue.Name}.");
                        return this.Created(String.Empty, response.Value.ConversationId);

                    case CommandResult.Fail:
                        if (response.ValidationResult.ValidationErrors.Any(e => e.Identifier == UpdateConversationAsTransferRequestValidator.QueueBaseNotAssociatedWithConversation))
                        {
                            return NotFound();
                        }
                        if (--heldQueues.Page.First().Conversation.TransferCount == 0)
                        {
                            Logger.Log(this, Level.Warning, $"Unable to transfer conversation: {response.ValidationResult.ToString()}");
                            return this.PreconditionFailed();
                        }
                        heldQueues = await _HttpContext.ContactCenter().GetQueueBasesAsync(r => r.ByConversation(conversationId));
                        if (!heldQueues.Page.Any())
                        {
                            return NotFound();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Accepts an email conversation in the employee's email queue, leaving the conversation in the queue.
        /// </summary>
        /// <param name="id">The ID of the Employee on whose behalf the action is being requested.</param>
        /// <param name="conversationId">The unique identifier of the email conversation to accept.</param>
        /// <param name="value">Includes the type of email contact placed on the conversation to notify the sender it has been accepted.</param>
        /// <returns>
        /// <list type="table">
        /// <listheader>
        /// <description>HTTP Status Code</description>
        /// <description>Description</description>
        /// <description>Response Body</description>
        /// </listheader>
        /// <item>
        /// <description>201</description>
        /// <description>The email accept was successfully initiated</description>
        /// <description>Conversation ID</description>
        /// </item>
        /// <item>
        /// <description>400</description>
        /// <description>Missing conversation ID or email accept type</description>
        /// <description>NA</description>
        /// </item>
        /// <item>
        /// <description>403</description>
        /// <description>Authorization has been denied for this request</description>
        /// <description>NA</description>
        /// </item>
        /// <item>
        /// <description>404</description>
        /// <description>Conversation not found</description>
        /// <description>NA</description>
        /// </item>
        /// <item>
        /// <description>412</description>
        /// <description>The specified email accept type is not configured</description>
        /// <description>NA</description>
        /// </item>
        /// <item>
        /// <description>500</description>
        /// <description>Accept request rejected or unable to create email contact</description>
        /// <description>NA</description>
        /// </item>
        /// </list>
        /// </returns>
        [Route("{id}/conversations/{conversationId}/accept")]
        [ResponseType(typeof(void))]
        [OpenApiOperation("AcceptEmailConversation")]
        [SwaggerResponse((int)HttpStatusCode.Created, null)]
        [SwaggerResponse((int)HttpStatusCode.Forbidden, null)]
        [SwaggerResponse((int)HttpStatusCode.NotFound, null)]
        [SwaggerResponse((int)HttpStatusCode.PreconditionFailed, null)]
        [SwaggerResponse((int)HttpStatusCode.InternalServerError, null)]
        public async Task<IHttpActionResult> AcceptEmail(string id, string conversationId, ConversationUpdateModel value)
        {
            if (string.IsNullOrWhiteSpace(conversationId) || string.IsNullOrWhiteSpace(value.EmailContactDetail))
            {
                return BadRequest();
            }

            var heldQueues = await _HttpContext.ContactCenter().GetQueueBasesAsync(r => r.ByConversation(conversationId));
            if (!heldQueues.Page.Any())
            {
                return NotFound();
            }
            var me = GetCallingEmployee();
            var associatedQueue = heldQueues.Page.FirstOrDefault(q => HasMembership(me, q));
            if (associatedQueue == null || (associatedQueue as EmailQueue) == null)
            {
                return NotFound();
            }

            var emailAcceptType = string.Empty;
            value.Tags?.ForEach(t =>
            {
                if (t.Key.ToLower() == "emailaccepttype")
                {
                    emailAcceptType = t.Value;
                }
            });
            var acceptTypeResponse = await _HttpContext.ContactCenter().GetContactDetailsAsync(r => r.ByEmailAcceptTypeName(emailAcceptType));
            if (!acceptTypeResponse.IsSuccess || acceptTypeResponse.Page.Length == 0)
            {
                return this.PreconditionFailed();
            }

            var request = new CreateContactDetailForConversationRequest(Guid.NewGuid().ToString(), conversationId, acceptTypeResponse.Page[0].ContactDetailId, (associatedQueue as EmailQueue).PrimaryEmailAddress);
            request.ConversationUpdateOnly = true;
            var response = await _HttpContext.ContactCenter().SendAndWaitAsync(me, request);
            if (!response.ValidationResult.IsValid)
            {
                return this.InternalServerErrort(response.ValidationResult);
            }
            return Created(String.Empty, conversationId);
        }

        /// <summary>
        /// Forwards an email conversation to an employee in the employee's email queue, leaving the conversation in the queue.
        /// </summary>
        /// <param name="id">The ID of the Employee on whose behalf the action is being requested.</param>
        /// <param name="conversationId">The unique identifier of the email conversation to forward.</param>
        /// <param name="value">Includes the destination the email will be forwarded to and the type of email contact placed on the conversation to notify the sender it has been forwarded.</param>
        /// <returns>
        /// <list type="table">
        /// <listheader>
        /// <description>HTTP Status Code</description>
        /// <description>Description</description>
        /// <description>Response Body</description>
        /// </listheader>
        /// <item>
        /// <description>201</description>
        /// <description>The email forward was successfully initiated</description>
        /// <description>Conversation ID</description>
        /// </item>
        /// <item>
        /// <description>400</description>
        /// <description>Missing conversation ID or destination was invalid</description>
        /// <description>NA</description>
        /// </item>
        /// <item>
        /// <description>403</description>
        /// <description>Authorization has been denied for this request</description>
        /// <description>NA</description>
        /// </item>
        /// <item>
        /// <description>404</description>
        /// <description>Conversation not found</description>
        /// <description>NA</description>
        /// </item>
        /// <item>
        /// <description>412</description>
        /// <description>The specified email forward type is not configured</description>
        /// <description>NA</description>
        /// </item>
        /// <item>
        /// <description>500</description>
        /// <description>Forward request rejected or unable to create email contact</description>
        /// <description>NA</description>
        /// </item>
        /// </list>
        /// </returns>
        [Route("{id}/conversations/{conversationId}/forward")]
        [ResponseType(typeof(void))]
        [OpenApiOperation("ForwardEmailConversation")]
        [SwaggerResponse((int)HttpStatusCode.Created, null)]
        [SwaggerResponse((int)HttpStatusCode.Forbidden, null)]
        [SwaggerResponse((int)HttpStatusCode.NotFound, null)]
        [SwaggerResponse((int)HttpStatusCode.PreconditionFailed, null)]
        [SwaggerResponse((int)HttpStatusCode.InternalServerError, null)]
        public async Task<IHttpActionResult> ForwardEmail(string id, string conversationId, ConversationUpdateModel value)
        {
            if (string.IsNullOrWhiteSpace(conversationId) || string.IsNullOrWhiteSpace(value.EmailContactDetail))
            {
                return BadRequest();
            }

            var to = value.TransferDestination;
            var response = await _HttpContext.ContactCenter().GetQueueBasesAsync(EnvironmentId, int.MaxValue);
            var transferToQueue = response.Value.FirstOrDefault(q => (q as EmailQueue) != null && (q as EmailQueue).PrimaryEmailAddress == value.TransferDestination);
            if (transferToQueue == null)
            {
                transferToQueue = response.Value.FirstOrDefault(q => q.Dialable == to);
                if (transferToQueue == null)
                {
                    return BadRequest();
                }
            }

            var heldQueues = await _HttpContext.ContactCenter().GetQueueBasesAsync(r => r.ByConversation(conversationId));
            if (!heldQueues.Page.Any())
            {
                return NotFound();
            }

            var emailForwardType = string.Empty;
            value.Tags?.ForEach(t =>
            {
                if (t.Key.ToLower() == "emailforwardtype")
                {
                    emailForwardType = t.Value;
                }
            });
            var forwardTypeResponse = await _HttpContext.ContactCenter().GetContactDetailsAsync(r => r.ByEmailForwardTypeName(emailForwardType));
            if (!forwardTypeResponse.IsSuccess || forwardTypeResponse.Page.Length == 0)
            {
                return this.PreconditionFailed();
            }
            var request = new CreateContactDetailForConversationRequest(Guid.NewGuid().ToString(), conversationId, forwardTypeResponse.Page[0].ContactDetailId, transferToQueue.Dialable);
            request.ConversationUpdateOnly = true;

            var me = GetCallingEmployee();
            var sendResponse = await _HttpContext.ContactCenter().SendAndWaitAsync(me, request);
            if (!sendResponse.ValidationResult.IsValid)
            {
                return this.InternalServerErrort(sendResponse.ValidationResult);
            }
            return Created(String.Empty, conversationId);
        }

        /// <summary>
        /// Creates a new conversation and immediately transfers it from the Employee to the requested queue.
        /// </summary>
        /// <param name="id">The ID of the Employee on whose behalf the action is being requested.</param>
        /// <param name="value">Specifies the destination queue and related metadata for the transferred conversation.</param>
        /// <returns>
        /// If successful, the conversation ID.
        /// </returns>
        [Route("{id}/conversations/create-and-transfer")]
        [ResponseType(typeof(string))]
        [SwaggerResponse((int)HttpStatusCode.Created, typeof(string))]
        [SwaggerResponse((int)HttpStatusCode.Forbidden, null)]
        [SwaggerResponse((int)HttpStatusCode.NotFound, null)]
        [SwaggerResponse((int)HttpStatusCode.PreconditionFailed, null)]
        public async Task<IHttpActionResult> CreateCaseAndTransfer(string id, [FromBody] CreateConversationModel value)
        {
            var createConversationResponse = await CreateCaseForEmployee(value);
            if (!createConversationResponse.IsSuccess)
            {
                return this.InternalServerErrort(createConversationResponse);
            }

            return await TransferInternal(id, createConversationResponse.Value.ConversationId, new ConversationUpdateModel()
            {
                //Currently only complete transfers are supported with this endpoint.
                TransferType = ConversationTransferType.Complete,
                TransferDestination = value.Destination,
                Tags = value.Tags
            });
        }

        /// <summary>
        /// Moves a conversation from one case to a new, empty case.
        /// </summary>
        /// <param name="id">The Employee identifier.</param>
        /// <returns>
        /// If successful, the new case ID.
        /// </returns>
        [Route("{id}/move")]
        [HttpPost]
        [ResponseType(typeof(string))]
        [SwaggerResponse((int)HttpStatusCode.OK, typeof(string))]
        [SwaggerResponse((int)HttpStatusCode.Forbidden, null)]
        [SwaggerResponse((int)HttpStatusCode.NotFound, null)]
        [SwaggerResponse((int)HttpStatusCode.PreconditionFailed, null)]
        public async Task<IHttpActionResult> MoveConversationToNewCase(string id, [FromBody] MoveConversationModel value)
        {
            var conversation = await _HttpContext.ContactCenter().GetConversationAsync(value.ConversationId);
            if (conversation == null)
            {
                return BadRequest();
            }
            var conversationMediaType = conversation.GetConversationMediaType();
            string mediaType = value.MediaType;

            var waitTillChangeIsCommitted = false;
            string newCaseId = string.Empty;
            DateTime interactionCreatedOn = conversation.ConversationCreatedOn;
            DateTime oldCaseCreatedOn = conversation.ConversationCreatedOn;
            DateTime newCaseCreatedOn = DateTime.Now.ToUniversalTime();
            value.Tags?.ForEach(t =>
            {
                var key = t.Key.ToLower();
                if (key == "mediatype")
                {
                    mediaType = t.Value;
                }
                else if (key == "newcaseid")
                {
                    newCaseId = t.Value;
                }
                else if (key == "waittillchangeiscommitted")
                {
                    waitTillChangeIsCommitted = t.Value.ToLower() == "true";
                }
                else if (key == "sourcecasecreatedon")
                {
                    oldCaseCreatedOn = DateTimeOffset.Parse(t.Value).UtcDateTime;
                }
                else if (key == "destinationcasecreatedon")
                {
                    newCaseCreatedOn = DateTimeOffset.Parse(t.Value).UtcDateTime;
                }
                else if (key == "conversationcreatedon")
                {
                    interactionCreatedOn = DateTimeOffset.Parse(t.Value).UtcDateTime;
                }
            });
            if (!string.IsNullOrWhiteSpace(mediaType))
            {
                conversationMediaType = (MediaType)Enum.Parse(typeof(MediaType), mediaType, true);
            }

            var response = await _HttpContext.ContactCenter().SendAndWaitAsync(new MoveConversationToNewCaseRequest(value.ConversationId, conversationMediaType)
            {
                NewCaseId = newCaseId,
                SourceCaseCreatedOn = oldCaseCreatedOn,
                DestinationCaseCreatedOn = newCaseCreatedOn,
                ConversationCreatedOn = interactionCreatedOn,
                WaitTillChangeIsCommitted = waitTillChangeIsCommitted,
            });

            if (response.IsSuccess)
            {
                var caseResponse = response.Value;
                return this.Ok(caseResponse.CaseId);
            }
            if (response.ValidationResult.HasError(MoveConversationToNewCaseRequestValidator.ConversationNotFoundInDataStoreError))
            {
                return this.NotFound();
            }
            if (response.ValidationResult.HasError(MoveConversationToNewCaseRequestValidator.ConversationIsNotRelatedToCaseError))
            {
                return new BadRequestActionResult("Conversation has no prior case");
            }
            return this.InternalServerErrort(response.ValidationResult);
        }
    }
}
