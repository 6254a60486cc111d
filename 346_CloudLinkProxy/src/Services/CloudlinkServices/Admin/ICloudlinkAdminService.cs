/*
 * Declares the asynchronous admin operations the proxy exposes: account lookup and account tags,
 * user create, update, get and delete with user tags, contacts, and creation and removal of API
 * clients. Return types are the generated admin models and the tag types aliased above rather than
 * HTTP envelopes, so callers get bodies directly. None of these signatures carries an account id,
 * while the matching wrapper calls take one explicitly. GetAccount also has an overload taking a
 * ProxyToken.
 */
using System.Threading.Tasks;
using CloudLinkProxy.Models;
using System.Collections.Generic;
using Account = JalreNo.Admin.Generated.Model.Account;
using User = JalreNo.Admin.Generated.Model.User;
using UserCollection = JalreNo.Admin.Generated.Model.UserCollection;
using Contact = JalreNo.Admin.Generated.Model.Contact;
using ModelClient = JalreNo.Admin.Generated.Model.ModelClient;
using AdminTag = JalreNo.Admin.AdminService.AdminTag;
using AdminTagCollection = JalreNo.Admin.AdminService.AdminTagCollection;
namespace CloudLinkProxy.Services.CloudlinkServices.Admin
{
    public interface ICloudlinkAdminService
    {
        Task<Account> GetAccount();
        Task<Account> GetAccount(ProxyToken token);

        Task<AdminTagCollection> CreateAccountTag(string tagId, string value);
        Task<AdminTag> GetAccountTag(string tagId);
        Task<AdminTag> UpdateAccountTag(string tagId, string value);
        Task<object> DeleteAccountTag(string tagId);

        Task<User> CreateUser(User user);
        Task<User> UpdateUser(string userId, User user);
        Task<User> GetUser(string userId);
        Task<object> DeleteUser(string userId);

        Task<object> CreateContacts(List<Contact> contacts);
        Task<object> DeleteContact(string contactId);

        /// <summary>
        /// The proxy and daemon client create and delete pairs take a ProxyToken, unlike GetClient
        /// and DeactivateClient; DeactivateClient takes the whole client model rather than an id.
        /// </summary>
        Task<ModelClient> CreateCloudlinkProxyClient(ProxyToken token);
        Task DeleteCloudlinkProxyClient(ProxyToken token, string clientId);
        Task<ModelClient> CreateCloudlinkDaemonProxyClient(ProxyToken token);
        Task DeleteCloudlinkDaemonProxyClient(ProxyToken token, string clientId);
        Task<ModelClient> GetClient(string clientId);
        Task<ModelClient> DeactivateClient(ModelClient client);

        Task<AdminTagCollection> CreateUserTag(string userId, AdminTag tag);
        Task<AdminTag> GetUserTag(string userId, string tagId);
        /// <summary>
        /// UpdateUserTag takes the AdminTag itself, so the tag id and value travel inside the
        /// model, whereas the wrapper's UpdateUserTag takes them as separate arguments.
        /// </summary>
        Task<AdminTag> UpdateUserTag(string userId, AdminTag tag);
        Task<object> DeleteUserTag(string userId, string tagId);

        Task<UserCollection> GetUsers();
        Task<UserCollection> GetUsersWithTags(string tagId);
    }
}
