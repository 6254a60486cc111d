using Elderix.RenvoVik.Services;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using Authentication = jaltaRen.Configuration.EnterpriseServices.Client.Authentication;
using MediaType = jaltaRen.Storage.Common.Models.MediaType;

namespace jaltaRen.Application.Data.RealTime.Commands
{
    /// <summary>
    /// The contact-center client of the Web SDK's transfer, e-mail accept and forward, create-and-transfer and
    /// move-to-case routes (EmployeeController.TransferAndEmailActions). The configured queues come from the site's entity cache (the
    /// configuration server's); the rest is asked of the enterprise server (Authentication's ServerAddress, where
    /// ServerConnection and the command controller send theirs) over HTTP through the site's IHttpClientService.
    /// </summary>
    public class ContactCenterClient
    {
        private const string ApiPath = "contactcenter/api/v1/";
        private readonly IHttpClientService mHttp;
        private readonly IObservableEntityCache mEntityCache;
        private readonly Uri mServer;

        public ContactCenterClient(IHttpClientService http, IObservableEntityCache entityCache, Uri server)
        {
            mHttp = http;
            mEntityCache = entityCache;
            mServer = server;
        }

        /// <summary>
        /// The environment's (enterprise's) configured queues, the first page of the given size.
        /// </summary>
        public Task<CommandResponse<QueueBase[]>> GetQueueBasesAsync(Guid environmentId, int pageSize)
        {
            return GetQueueBasesAsync(environmentId, 1, pageSize);
        }

        /// <summary>
        /// The environment's (enterprise's) configured queues, one page (pages count from 1). An environment that is not
        /// the cache's enterprise has none.
        /// </summary>
        public Task<CommandResponse<QueueBase[]>> GetQueueBasesAsync(Guid environmentId, int page, int pageSize)
        {
            var enterprise = mEntityCache.GetDevice((jaltaRen.Configuration.BusinessObjects.Enterprise e) => true);
            var queues = enterprise == null || enterprise.ID != environmentId
                ? new QueueBase[0]
                : mEntityCache.GetDevices<QueueBase>().Skip((int)System.Math.Min((long)System.Math.Max(page - 1, 0) * pageSize, int.MaxValue)).Take(pageSize).ToArray();
            return Task.FromResult(new CommandResponse<QueueBase[]> { Result = CommandResult.Success, Value = queues });
        }

        /// <summary>
        /// The queues that the server's query names (e.g. the queues holding a conversation), each a copy of the
        /// configured queue with the conversation as that queue holds it.
        /// </summary>
        public async Task<PageResponse<QueueBase>> GetQueueBasesAsync(Func<QueueBaseQuery, QueueBaseQuery> query)
        {
            var held = await GetAsync<QueueConversation[]>("queuebases" + query(new QueueBaseQuery()).Query);
            var queues = new List<QueueBase>();
            foreach (var conversation in held ?? new QueueConversation[0])
            {
                var queue = mEntityCache.GetDevice<QueueBase>(conversation.QueueId);
                if (queue != null)
                {
                    var copy = queue.Clone();
                    copy.Conversation = conversation;
                    queues.Add(copy);
                }
            }
            return new PageResponse<QueueBase> { IsSuccess = held != null, Page = queues.ToArray() };
        }

        /// <summary>
        /// The contact details (e-mail accept and forward types) that the query names.
        /// </summary>
        public async Task<PageResponse<ContactDetail>> GetContactDetailsAsync(Func<ContactDetailQuery, ContactDetailQuery> query)
        {
            var details = await GetAsync<ContactDetail[]>("contactdetails" + query(new ContactDetailQuery()).Query);
            return new PageResponse<ContactDetail> { IsSuccess = details != null, Page = details ?? new ContactDetail[0] };
        }

        /// <summary>
        /// The conversation, or null where the server knows none.
        /// </summary>
        public Task<ContactCenterConversation> GetConversationAsync(string conversationId)
        {
            return GetAsync<ContactCenterConversation>("conversations/" + Uri.EscapeDataString(conversationId ?? string.Empty));
        }

        /// <summary>
        /// Sends a command on the employee's behalf and waits for the server's result.
        /// </summary>
        public Task<CommandResponse<CommandValue>> SendAndWaitAsync(Employee employee, object request)
        {
            return CommandAsync(HttpMethod.Post, employee, request, null);
        }

        /// <summary>
        /// Sends a command of the site itself and waits for the server's result.
        /// </summary>
        public Task<CommandResponse<CommandValue>> SendAndWaitAsync(object request)
        {
            return CommandAsync(HttpMethod.Post, null, request, null);
        }

        /// <summary>
        /// Sends an update (patch) on the employee's behalf and waits for the server's result.
        /// </summary>
        public Task<CommandResponse<CommandValue>> PatchAndWaitAsync(Employee employee, object request, CommandResolution resolution)
        {
            return CommandAsync(new HttpMethod("PATCH"), employee, request, resolution);
        }

        private async Task<CommandResponse<CommandValue>> CommandAsync(HttpMethod method, Employee employee, object request, CommandResolution? resolution)
        {
            var path = "commands/" + request.GetType().Name + (resolution.HasValue ? "?resolution=" + resolution.Value : string.Empty);
            var body = JsonConvert.SerializeObject(new { EmployeeId = employee?.ID, Request = request });
            using (var message = new HttpRequestMessage(method, ApiPath + path) { Content = new StringContent(body, Encoding.UTF8, "application/json") })
            using (var response = await mHttp.SendAsync(message, mServer))
            {
                var answer = JsonConvert.DeserializeObject<CommandResponse<CommandValue>>(await response.Content.ReadAsStringAsync())
                    ?? new CommandResponse<CommandValue>();
                answer.ValidationResult = answer.ValidationResult ?? new CommandValidationResult();
                if (!response.IsSuccessStatusCode && answer.Result == CommandResult.Success)
                {
                    answer.Result = CommandResult.ServerRejection;
                }
                if (answer.Result != CommandResult.Success && answer.ValidationResult.IsValid)
                {
                    answer.ValidationResult.ValidationErrors.Add(new CommandValidationError { Identifier = answer.Result.ToString(), Message = response.ReasonPhrase });
                }
                return answer;
            }
        }

        private async Task<T> GetAsync<T>(string path) where T : class
        {
            using (var message = new HttpRequestMessage(HttpMethod.Get, ApiPath + path))
            using (var response = await mHttp.SendAsync(message, mServer))
            {
                return response.IsSuccessStatusCode ? JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync()) : null;
            }
        }
    }

    /// <summary>
    /// The contact-center client of the current request, made from the site's kernel (Web API's dependency resolver).
    /// </summary>
    public static class ContactCenterExtensions
    {
        public static ContactCenterClient ContactCenter(this HttpContextBase context)
        {
            var client = context.Items[typeof(ContactCenterClient)] as ContactCenterClient;
            if (client == null)
            {
                var resolver = GlobalConfiguration.Configuration.DependencyResolver;
                client = new ContactCenterClient((IHttpClientService)resolver.GetService(typeof(IHttpClientService)),
                    (IObservableEntityCache)resolver.GetService(typeof(IObservableEntityCache)),
                    new Uri(Authentication.Instance.ServerAddress));
                context.Items[typeof(ContactCenterClient)] = client;
            }
            return client;
        }

        /// <summary>
        /// The transfer type as the contact-center server names it.
        /// </summary>
        public static string ToDtoValue(this ConversationTransferType type)
        {
            return type.ToString();
        }
    }

    /// <summary>
    /// Queries of queues: ByConversation, the queues that hold a conversation.
    /// </summary>
    public class QueueBaseQuery
    {
        public string Query { get; private set; } = string.Empty;

        public QueueBaseQuery ByConversation(string conversationId)
        {
            Query = "?conversationId=" + Uri.EscapeDataString(conversationId ?? string.Empty);
            return this;
        }
    }

    /// <summary>
    /// Queries of contact details: the e-mail accept or forward type of a name.
    /// </summary>
    public class ContactDetailQuery
    {
        public string Query { get; private set; } = string.Empty;

        public ContactDetailQuery ByEmailAcceptTypeName(string name)
        {
            Query = "?emailAcceptTypeName=" + Uri.EscapeDataString(name ?? string.Empty);
            return this;
        }

        public ContactDetailQuery ByEmailForwardTypeName(string name)
        {
            Query = "?emailForwardTypeName=" + Uri.EscapeDataString(name ?? string.Empty);
            return this;
        }
    }

    /// <summary>
    /// How a command that fails is resolved: FailFast answers the failure at once, with no retry by the server.
    /// </summary>
    public enum CommandResolution
    {
        FailFast
    }

    /// <summary>
    /// A conversation as a queue holds it.
    /// </summary>
    public class QueueConversation
    {
        public Guid QueueId { get; set; }
        public string ConversationId { get; set; }

        /// <summary>
        /// The transfer tries left for the conversation in this queue.
        /// </summary>
        public int TransferCount { get; set; }
    }

    /// <summary>
    /// A configured contact detail (an e-mail accept or forward type).
    /// </summary>
    public class ContactDetail
    {
        public Guid ContactDetailId { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// A conversation as the contact-center server reports it.
    /// </summary>
    public class ContactCenterConversation
    {
        public string ConversationId { get; set; }
        public string MediaType { get; set; }
        public DateTime ConversationCreatedOn { get; set; }

        public MediaType GetConversationMediaType()
        {
            return Enum.TryParse(MediaType, true, out MediaType type) ? type : Storage.Common.Models.MediaType.Unknown;
        }
    }

    /// <summary>
    /// A transfer of a conversation from the queue that holds it to another queue.
    /// </summary>
    public class ConversationTransfer
    {
        public Guid TransferToQueueBaseId { get; set; }
        public string TransferType { get; set; }
        public string ContinuityTag { get; set; }
        public bool ShareDispositionCodes { get; set; }
    }

    /// <summary>
    /// Updates a conversation in the queue that holds it (a transfer), on an employee's behalf.
    /// </summary>
    public class UpdateConversationInQueueBaseRequest
    {
        public UpdateConversationInQueueBaseRequest(string conversationId, Guid employeeId, Guid queueBaseId, ConversationTransfer transfer)
        {
            ConversationId = conversationId;
            EmployeeId = employeeId;
            QueueBaseId = queueBaseId;
            Transfer = transfer;
        }

        public string ConversationId { get; private set; }
        public Guid EmployeeId { get; private set; }
        public Guid QueueBaseId { get; private set; }
        public ConversationTransfer Transfer { get; private set; }
    }

    /// <summary>
    /// Places a contact detail (an e-mail accept or forward notice) on a conversation, sent to the receiver.
    /// </summary>
    public class CreateContactDetailForConversationRequest
    {
        public CreateContactDetailForConversationRequest(string requestId, string conversationId, Guid contactDetailId, string receiver)
        {
            RequestId = requestId;
            ConversationId = conversationId;
            ContactDetailId = contactDetailId;
            Receiver = receiver;
        }

        public string RequestId { get; private set; }
        public string ConversationId { get; private set; }
        public Guid ContactDetailId { get; private set; }
        public string Receiver { get; private set; }

        /// <summary>
        /// Only the conversation is updated: it stays in its queue.
        /// </summary>
        public bool ConversationUpdateOnly { get; set; }
    }

    /// <summary>
    /// Creates a new conversation (in a new case) for an employee.
    /// </summary>
    public class CreateConversationForEmployeeRequest
    {
        public CreateConversationForEmployeeRequest(Guid employeeId, MediaType mediaType, string subject)
        {
            EmployeeId = employeeId;
            MediaType = mediaType;
            Subject = subject;
        }

        public Guid EmployeeId { get; private set; }
        public MediaType MediaType { get; private set; }
        public string Subject { get; private set; }
    }

    /// <summary>
    /// Moves a conversation from its case to a new, empty case.
    /// </summary>
    public class MoveConversationToNewCaseRequest
    {
        public MoveConversationToNewCaseRequest(string conversationId, MediaType mediaType)
        {
            ConversationId = conversationId;
            MediaType = mediaType;
        }

        public string ConversationId { get; private set; }
        public MediaType MediaType { get; private set; }
        public string NewCaseId { get; set; }
        public DateTime SourceCaseCreatedOn { get; set; }
        public DateTime DestinationCaseCreatedOn { get; set; }
        public DateTime ConversationCreatedOn { get; set; }
        public bool WaitTillChangeIsCommitted { get; set; }
    }

    /// <summary>
    /// The identifiers of the server's validation errors for a transfer.
    /// </summary>
    public static class UpdateConversationAsTransferRequestValidator
    {
        public const string QueueBaseNotAssociatedWithConversation = "QueueBaseNotAssociatedWithConversation";
    }

    /// <summary>
    /// The identifiers of the server's validation errors for a move to a new case.
    /// </summary>
    public static class MoveConversationToNewCaseRequestValidator
    {
        public const string ConversationNotFoundInDataStoreError = "ConversationNotFoundInDataStore";
        public const string ConversationIsNotRelatedToCaseError = "ConversationIsNotRelatedToCase";
    }

    public class CommandValidationError
    {
        public string Identifier { get; set; }
        public string Message { get; set; }

        public override string ToString()
        {
            return Identifier + ": " + Message;
        }
    }

    public class CommandValidationResult
    {
        public List<CommandValidationError> ValidationErrors { get; set; } = new List<CommandValidationError>();

        [JsonIgnore]
        public bool IsValid => ValidationErrors.Count == 0;

        public bool HasError(string identifier)
        {
            return ValidationErrors.Any(e => e.Identifier == identifier);
        }

        public override string ToString()
        {
            return string.Join("; ", ValidationErrors);
        }
    }

    /// <summary>
    /// The value of a command's result: the conversation or case it made or changed.
    /// </summary>
    public class CommandValue
    {
        public string ConversationId { get; set; }
        public string CaseId { get; set; }
    }

    public class CommandResponse<T>
    {
        public CommandResult Result { get; set; }
        public T Value { get; set; }
        public CommandValidationResult ValidationResult { get; set; } = new CommandValidationResult();

        [JsonIgnore]
        public bool IsSuccess => Result == CommandResult.Success;
    }

    public class PageResponse<T>
    {
        public bool IsSuccess { get; set; }
        public T[] Page { get; set; }
    }
}
