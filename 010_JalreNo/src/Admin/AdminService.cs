using System.Collections.Generic;
using System.Threading.Tasks;
using JalreNo.Admin.Generated.Model;
using RestSharp;

namespace JalreNo.Admin {
    /// <summary>
    /// The admin service that the proxy uses: the generated service with the parameters passed
    /// through unchanged, and the admin tag shapes that Utils reads (a tag whose body is not JSON is
    /// taken as its plain Value).
    /// </summary>
    public class AdminService : JalreNo.Admin.Generated.AdminService
    {

        public AdminService(CloudLinkParams param) : base(param)
        {
        }

        public class AdminTag
        {
            public string TagId { get; set; }

            public object Value { get; set; }
        }

        public class AdminTagCollection
        {
        }

        // The proxy's tag requests: a tag is named by its id and carries any value as its body.
        public new class CreateAccountTagRequest { public string accountId { get; set; } public string tagId { get; set; } public object body { get; set; } }
        public new class UpdateAccountTagRequest { public string accountId { get; set; } public string tagId { get; set; } public object body { get; set; } }
        public new class GetAccountTagRequest { public string accountId { get; set; } public string tagId { get; set; } }
        public new class CreateUserTagRequest { public string userId { get; set; } public string tagId { get; set; } public object body { get; set; } }
        public new class UpdateUserTagRequest { public string userId { get; set; } public string tagId { get; set; } public object body { get; set; } }

        public async Task<HttpResponse<AdminTagCollection>> CreateAccountTag(CreateAccountTagRequest request, HttpRequest options = null)
        {
            return await Send<AdminTagCollection>("CreateAccountTag", Method.POST, "/accounts/" + Id(request.accountId, "accountId") + "/tags/" + Id(request.tagId, "tagId"), request.body, options);
        }

        public async Task<HttpResponse<AdminTag>> UpdateAccountTag(UpdateAccountTagRequest request, HttpRequest options = null)
        {
            return await Send<AdminTag>("UpdateAccountTag", Method.PUT, "/accounts/" + Id(request.accountId, "accountId") + "/tags/" + Id(request.tagId, "tagId"), request.body, options);
        }

        public async Task<HttpResponse<AdminTag>> GetAccountTag(GetAccountTagRequest request, HttpRequest options = null)
        {
            return await Send<AdminTag>("GetAccountTag", Method.GET, "/accounts/" + Id(request.accountId, "accountId") + "/tags/" + Id(request.tagId, "tagId"), null, options);
        }

        public async Task<HttpResponse<AdminTagCollection>> CreateUserTag(CreateUserTagRequest request, HttpRequest options = null)
        {
            return await Send<AdminTagCollection>("CreateUserTag", Method.POST, "/users/" + Id(request.userId, "userId") + "/tags/" + Id(request.tagId, "tagId"), request.body, options);
        }

        public async Task<HttpResponse<AdminTag>> UpdateUserTag(UpdateUserTagRequest request, HttpRequest options = null)
        {
            return await Send<AdminTag>("UpdateUserTag", Method.PUT, "/users/" + Id(request.userId, "userId") + "/tags/" + Id(request.tagId, "tagId"), request.body, options);
        }

        public async Task<HttpResponse<AdminTag>> GetUserTag(GetUserTagRequest request, HttpRequest options = null)
        {
            return await Send<AdminTag>("GetUserTag", Method.GET, "/users/" + Id(request.userId, "userId") + "/tags/" + Id(request.tagId, "tagId"), null, options);
        }

        public async Task<HttpResponse<User>> CreateUser(CreateUserRequest request, HttpRequest options = null)
        {
            return await Send<User>("CreateUser", Method.POST, "/users", request.body, options);
        }

        public async Task<HttpResponse<User>> GetUser(GetUserRequest request, HttpRequest options = null)
        {
            return await Send<User>("GetUser", Method.GET, "/users/" + Id(request.userId, "userId"), null, Query(options, "$expand", request.expand));
        }

        public async Task<HttpResponse<UserCollection>> GetUsers(GetUsersRequest request, HttpRequest options = null)
        {
            return await Send<UserCollection>("GetUsers", Method.GET, "/users", null, Page(options, request.skip, request.top, request.skipToken, request.filter));
        }

        public async Task<HttpResponse<UserCollection>> GetUsersWithTag(GetUsersWithTagRequest request, HttpRequest options = null)
        {
            return await Send<UserCollection>("GetUsersWithTag", Method.GET, "/users/tags/" + Id(request.tagId, "tagId"), null, Page(options, request.skip, request.top, request.skipToken, request.filter));
        }

        public async Task<HttpResponse<ContactCollection>> CreateContacts(CreateContactsRequest request, HttpRequest options = null)
        {
            return await Send<ContactCollection>("CreateContacts", Method.POST, "/contacts", request.body, options);
        }

        public async Task<HttpResponse<object>> DeleteContact(DeleteContactRequest request, HttpRequest options = null)
        {
            return await Send<object>("DeleteContact", Method.DELETE, "/contacts/" + Id(request.contactId, "contactId"), null, options);
        }

        public async Task<HttpResponse<ModelClient>> GetClient(GetClientRequest request, HttpRequest options = null)
        {
            return await Send<ModelClient>("GetClient", Method.GET, "/clients/" + Id(request.clientId, "clientId"), null, options);
        }

        public async Task<HttpResponse<ModelClient>> UpdateClient(UpdateClientRequest request, HttpRequest options = null)
        {
            return await Send<ModelClient>("UpdateClient", Method.PUT, "/clients/" + Id(request.clientId, "clientId"), request.body, options);
        }

        private static string Id(string value, string name)
        {
            if (value == null) throw new ApiException(400, "Missing required parameter '" + name + "'");
            return Utils.ParameterToString(value);
        }

        private static HttpRequest Query(HttpRequest options, string key, object value)
        {
            options = options ?? new HttpRequest();
            options.QueryParams = options.QueryParams ?? new Dictionary<string, string>();
            if (value != null) options.QueryParams[key] = Utils.ParameterToString(value);
            return options;
        }

        private static HttpRequest Page(HttpRequest options, int? skip, int? top, string skipToken, string filter)
        {
            return Query(Query(Query(Query(options, "$skip", skip), "$top", top), "$skipToken", skipToken), "$filter", filter);
        }

        private async Task<HttpResponse<T>> Send<T>(string operation, Method method, string path, object body, HttpRequest options)
        {
            var response = await serviceRequester.Request<T>(new HttpRequest
            {
                Path = path,
                Method = method,
                HeaderParams = options?.HeaderParams ?? new Dictionary<string, string>(),
                QueryParams = options?.QueryParams ?? new Dictionary<string, string>(),
                PostBody = body == null ? null : body as string ?? Utils.Serialize(body),
                TimeoutMilliseconds = options?.TimeoutMilliseconds ?? 0
            });
            if ((int)response.StatusCode >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling " + operation + ": " + response.Content, response.Content);
            if ((int)response.StatusCode == 0)
                throw new ApiException((int)response.StatusCode, "Error calling " + operation + ": " + response.ErrorMessage, response.ErrorMessage);
            return response;
        }
    }
}
