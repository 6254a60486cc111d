using System.Collections.Generic;
using System.Threading.Tasks;
using JalreNo.Chat.Generated.Model;
using RestSharp;

namespace JalreNo.Chat.Generated
{
    /// <summary>
    /// The chat client's constructor: every call of its partials goes through this requester,
    /// built for the chat service as the admin and presence clients are for theirs. With the
    /// message and participant calls that the proxy makes, in the same form as the partials.
    /// </summary>
    public partial class ChatService
    {
        protected readonly ServiceRequester serviceRequester;

        public ChatService(CloudLinkParams param)
        {
            serviceRequester = new ServiceRequester("chat", param);
        }

        public async Task<HttpResponse<Message>> CreateMessage(CreateMessageRequest request, HttpRequest options = null)
        {
            return await Send<Message>("CreateMessage", Method.POST, "/conversations/" + Id(request.conversationId, "conversationId") + "/messages", request.body, options);
        }

        public async Task<HttpResponse<Participant>> CreateParticipant(CreateParticipantRequest request, HttpRequest options = null)
        {
            return await Send<Participant>("CreateParticipant", Method.POST, "/conversations/" + Id(request.conversationId, "conversationId") + "/participants", request.body, options);
        }

        public async Task<HttpResponse<object>> DeleteParticipant(DeleteParticipantRequest request, HttpRequest options = null)
        {
            return await Send<object>("DeleteParticipant", Method.DELETE, "/conversations/" + Id(request.conversationId, "conversationId") + "/participants/" + Id(request.participantId, "participantId"), null, options);
        }

        public async Task<HttpResponse<Tag>> CreateTag(CreateTagRequest request, HttpRequest options = null)
        {
            return await Send<Tag>("CreateTag", Method.POST, "/conversations/" + Id(request.conversationId, "conversationId") + "/tags", request.body, options);
        }

        private static string Id(string value, string name)
        {
            if (value == null) throw new ApiException(400, "Missing required parameter '" + name + "'");
            return Utils.ParameterToString(value);
        }

        private async Task<HttpResponse<T>> Send<T>(string operation, Method method, string path, object body, HttpRequest options)
        {
            var result = await serviceRequester.Request<T>(new HttpRequest
            {
                Path = path,
                Method = method,
                HeaderParams = options?.HeaderParams ?? new Dictionary<string, string>(),
                QueryParams = options?.QueryParams ?? new Dictionary<string, string>(),
                PostBody = body == null ? null : Utils.Serialize(body),
                TimeoutMilliseconds = options?.TimeoutMilliseconds ?? 0
            });
            if ((int)result.StatusCode >= 400)
                throw new ApiException((int)result.StatusCode, "Error calling " + operation + ": " + result.Content, result.Content);
            if ((int)result.StatusCode == 0)
                throw new ApiException((int)result.StatusCode, "Error calling " + operation + ": " + result.ErrorMessage, result.ErrorMessage);
            return result;
        }
    }
}
