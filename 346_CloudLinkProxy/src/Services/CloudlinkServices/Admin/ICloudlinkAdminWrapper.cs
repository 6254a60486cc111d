/*
 * Declares the lower-level admin calls, most of which return the JalreNo HttpResponse<T> so both
 * the response and its body reach the caller. Account calls take the account id explicitly and
 * CreateUser needs one too, while user, tag and client calls key on user or client ids. GetUsers
 * and GetUsersWithTags are the exceptions that return a UserCollection without the envelope.
 */
using JalreNo;
using JalreNo.Admin.Generated.Model;
using JalreNo.Authentication.Generated.Model;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;
using Account = JalreNo.Admin.Generated.Model.Account;
using User = JalreNo.Admin.Generated.Model.User;
using AdminTag = JalreNo.Admin.AdminService.AdminTag;
using AdminTagCollection = JalreNo.Admin.AdminService.AdminTagCollection;

namespace CloudLinkProxy.Services.CloudlinkServices.Admin
{
    public interface ICloudlinkAdminWrapper
    {
        Task<HttpResponse<Account>> GetAccount(string accountId);
        Task<HttpResponse<Account>> GetAccount(Token token, string accountId);

        Task<HttpResponse<AdminTag>> GetAccountTag(string accountId, string tagId);
        Task<HttpResponse<AdminTagCollection>> CreateAccountTag(string accountId, string tagId, string value);
        Task<HttpResponse<AdminTag>> UpdateAccountTag(string accountId, string tagId, string value);
        Task<HttpResponse<object>> DeleteAccountTag(string accountId, string tagId);

        Task<HttpResponse<User>> CreateUser(string accountId, User user);
        Task<HttpResponse<User>> UpdateUser(string userId, User user);
        Task<HttpResponse<User>> GetUser(string userId);
        Task<HttpResponse<object>> DeleteUser(string userId);

        /// <summary>
        /// Contacts go out as ContactPostRequestContacts and come back as a ContactCollection,
        /// while the service-level CreateContacts takes Contact models and returns object.
        /// </summary>
        Task<HttpResponse<ContactCollection>> CreateContacts(List<ContactPostRequestContacts> contacts);
        Task<HttpResponse<object>> DeleteContact(string contactId);

        /// <summary>
        /// CreateClient and DeleteClient take an explicit Token from the authentication model
        /// namespace rather than a ProxyToken.
        /// </summary>
        Task<HttpResponse<ModelClient>> CreateClient(Token token, ModelClient client);
        Task<HttpResponse<object>> DeleteClient(Token token, string clientId);
        Task<HttpResponse<ModelClient>> GetClient(string userId);

        Task<HttpResponse<ModelClient>> DeactivateClient(ModelClient client);

        /// <summary>
        /// User tag values are passed as object here, so they are not limited to strings, whereas
        /// account tag values are typed as string.
        /// </summary>
        Task<HttpResponse<AdminTagCollection>> CreateUserTag(string userId, string tagId, object tagValue);
        Task<HttpResponse<AdminTag>> GetUserTag(string userId, string tagId);
        Task<HttpResponse<AdminTag>> UpdateUserTag(string userId, string tagId, object tagValue);
        Task<HttpResponse<object>> DeleteUserTag(string userId, string tagId);

        Task<UserCollection> GetUsers();
        Task<UserCollection> GetUsersWithTags(string tagId);

        /// <summary>
        /// SendWelcomeEmail needs both an account id and a user id and has no counterpart on
        /// ICloudlinkAdminService.
        /// </summary>
        Task<HttpResponse<object>> SendWelcomeEmail(string accountId, string userId);
    }
}
