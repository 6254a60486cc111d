namespace CloudLinkProxy.Services.CloudlinkServices.Admin
{
    using JalreNo;
    using static JalreNo.Admin.AdminService;
    using JalreNo.Admin.Generated.Model;
    using CloudLinkProxy.Models;
    using CloudLinkProxy.Services.Common;
    using Newtonsoft.Json.Linq;
    using Ninject;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.Common.CloudLink;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Admin Service for interacting with cloudlink Admin Endpoints.
    /// </summary>
    public class CloudlinkAdminService : ICloudlinkAdminService
    {
        private readonly ICloudlinkAdminWrapper mAdminWrapper;
        private readonly ITokenService mTokenService;
        private readonly IApplicationSettingsService mSettingsService;

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudlinkAdminService"/> class.
        /// </summary>
        /// <param name="kernel">IKernel kernel provided by Ninject for resolving interfaces.</param>
        public CloudlinkAdminService(IKernel kernel)
        {
            this.mAdminWrapper = kernel.Get<ICloudlinkAdminWrapper>();
            this.mTokenService = kernel.Get<ITokenService>();
            this.mSettingsService = kernel.Get<IApplicationSettingsService>();
        }

        /// <summary>
        /// Return the Account for this cloudlink client.
        /// </summary>
        /// <returns>Returns a cloudlink Account object.</returns>
        public async Task<Account> GetAccount()
        {
            // The account id is read from the service-wide client token when the call is made. It
            // is read before the try block, so a missing token or claims throws to the caller
            // instead of returning null.
            var accountId = this.mTokenService.CloudlinkClientToken.Claims.AccountId;

            try
            {
                var request = await this.mAdminWrapper.GetAccount(accountId);
                // A response with no body is treated the same as a failure and yields null.
                if (request != null && request.Body != null)
                {
                    return request.Body;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred getting Account {0}", accountId);
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Return the Account for this cloudlink client.
        /// </summary>
        /// <param name="token">Proxy Token.</param>
        /// <returns>Returns a cloudlink Account object.</returns>
        public async Task<Account> GetAccount(ProxyToken token)
        {
            // This overload uses the supplied proxy token for both the account id and the request,
            // not the service-wide client token. A null token throws here, outside the try block.
            string accountId = token.Claims.AccountId;

            try
            {
                var request = await this.mAdminWrapper.GetAccount(token.Token, accountId);
                if (request != null && request.Body != null)
                {
                    return request.Body;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred getting Account {0}", accountId);
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Get Account Tag from CloudLink.
        /// Returns an Account Tag from CloudLink given a tagId.
        /// If Tag is not found in CloudLink, returns null.
        /// </summary>
        /// <param name="tagId">Tag id.</param>
        /// <returns>AdminTag.</returns>
        public async Task<AdminTag> GetAccountTag(string tagId)
        {
            try
            {
                // GetAccountId is evaluated on each call, so a replaced client token is picked up.
                // If the token is missing, the exception is caught below and logged.
                var result = await this.mAdminWrapper.GetAccountTag(this.GetAccountId(), tagId);
                if (result != null && result.Body != null)
                {
                    return result.Body;
                }
            }
            catch (Exception ex)
            {
                // A 404 means the tag does not exist. It returns null without logging, so a lookup
                // for a missing tag is not an error. Any other failure is logged and also returns
                // null, so the caller cannot tell "missing" from "failed".
                var apiException = ex as ApiException;
                if (apiException == null || apiException.ErrorCode != 404)
                {
                    Logger.Log(this, Level.Error, "An error occurred getting AccountTag {0} from cloudlink", tagId);
                    Logger.Log(this, ex);
                }
            }

            return null;
        }

        /// <summary>
        /// Create an Account Tag from CloudLink.
        /// Returns an Account Tag from CloudLink given a tagId and a value.
        /// </summary>
        /// <param name="tagId">Tag id to create.</param>
        /// <param name="value">Tag Value.</param>
        /// <returns>Returns AdminTagCollection.</returns>
        public async Task<AdminTagCollection> CreateAccountTag(string tagId, string value)
        {
            try
            {
                var result = await this.mAdminWrapper.CreateAccountTag(this.GetAccountId(), tagId, value);
                if (result != null && result.Body != null)
                {
                    return result.Body;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred creating account tag {0} in cloudlink", tagId);
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Upgrade an Account Tag from CloudLink.
        /// Returns an Account Tag from CloudLink given a tagId and a value.
        /// </summary>
        /// <param name="tagId">Tag id to update.</param>
        /// <param name="value">Tag Value.</param>
        /// <returns>Returns AdminTag.</returns>
        public async Task<AdminTag> UpdateAccountTag(string tagId, string value)
        {
            try
            {
                var result = await this.mAdminWrapper.UpdateAccountTag(this.GetAccountId(), tagId, value);
                if (result != null && result.Body != null)
                {
                    return result.Body;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred updating account tag {0} in cloudlink", tagId);
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Delete an Account Tag from CloudLink.
        /// </summary>
        /// <param name="tagId">tag id to delete.</param>
        /// <returns>Returns an object.</returns>
        public async Task<object> DeleteAccountTag(string tagId)
        {
            try
            {
                // The wrapper's raw delete result is returned unchanged. Null means the call
                // threw.
                return await this.mAdminWrapper.DeleteAccountTag(this.GetAccountId(), tagId);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred deleting account Tag {0} from cloudlink", tagId);
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Create or Update a user in Cloudlink.
        /// </summary>
        /// <param name="user">A cloudlink User object.</param>
        /// <returns>Response from cloudlink create object call.</returns>
        public async Task<User> CreateUser(User user)
        {
            try
            {
                // The account comes from the client token. The user object is passed to the
                // wrapper as given.
                var created = await this.mAdminWrapper.CreateUser(this.GetAccountId(), user);

                if (created != null && created.Body != null)
                {
                    // The log entry is built only after a non-null body comes back, so it names
                    // the created user. It uses FirstName and LastName when Name is null or empty.
                    Logger.Log(this, Level.Verbose, "User [{0}] with ID [{1}] has been successfully created, send welcome email to email address [{2}].", string.IsNullOrEmpty(created.Body.Name) ? $"{created.Body.FirstName} {created.Body.LastName}" : created.Body.Name, created.Body.UserId, user.Email);

                    // The welcome e-mail is sent only for a user whose creation returned a body.
                    // If this call throws, the failure is logged and the created user is still
                    // returned, since the user already exists in CloudLink.
                    try
                    {
                        await this.mAdminWrapper.SendWelcomeEmail(this.GetAccountId(), created.Body.UserId);
                    }
                    catch (Exception emailEx)
                    {
                        Logger.Log(this, Level.Error, "An error occurred sending welcome email to user {0}", created.Body.UserId);
                        Logger.Log(this, emailEx);
                    }

                    return created.Body;
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged with the user's e-mail first. Only a 400 whose error
                // content holds a non-empty "message" turns into an exception for the caller.
                // Every other failure ends in a null return.
                Logger.Log(this, Level.Error, "An error occurred creating user {0} in cloudlink", user.Email);
                if (ex is ApiException)
                {
                    var apiException = ex as ApiException;
                    Logger.Log(this, Level.Error, "ErrorCode: {0} - Message: {1}", apiException.ErrorCode, apiException.Message);
                    // The ErrorCode and Message of a non-400 ApiException are logged, but the
                    // exception itself is not.
                    if (apiException.ErrorCode == 400)
                    {
                        // JObject.Parse throws if ErrorContent is not a JSON object, and ToString
                        // throws if ErrorContent is null. Either exception is logged and the
                        // method returns null.
                        JObject obj = null;
                        try
                        {
                            obj = JObject.Parse(apiException.ErrorContent.ToString());
                        }
                        catch (Exception parseEx)
                        {
                            Logger.Log(this, parseEx);
                        }

                        JToken msg = obj?["message"];

                        if (msg != null && !string.IsNullOrEmpty(msg.ToString()))
                        {
                            // This is the only place in the class that deliberately surfaces an
                            // error. The platform's own validation text goes to the caller so it
                            // can be shown as a configuration problem.
                            throw new CloudlinkConfigurationException(msg.ToString());
                        }
                    }
                }
                else
                {
                    Logger.Log(this, ex);
                }
            }

            return null;
        }

        /// <summary>
        /// Update a user in Cloudlink.
        /// </summary>
        /// <param name="userId">UserId in cloudlink.</param>
        /// <param name="user">A cloudlink User object.</param>
        /// <returns>Response from cloudlink update object call.</returns>
        public async Task<User> UpdateUser(string userId, User user)
        {
            try
            {
                // Unlike CreateUser, no account id is passed here. The target is identified by
                // userId alone.
                var updated = await this.mAdminWrapper.UpdateUser(userId, user);

                if (updated != null && updated.Body != null)
                {
                    return updated.Body;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred updating user {0} in cloudlink", userId);
                // The rules match CreateUser: a 400 with a non-empty "message" is rethrown as
                // CloudlinkConfigurationException. Other ApiExceptions log only their code and
                // message, and non-API exceptions are logged in full.
                if (ex is ApiException)
                {
                    var apiException = ex as ApiException;
                    Logger.Log(this, Level.Error, "ErrorCode: {0} - Message: {1}", apiException.ErrorCode, apiException.Message);
                    if (apiException.ErrorCode == 400)
                    {
                        // A 400 with unparseable or null ErrorContent throws here from inside the
                        // catch block and is not logged.
                        JObject obj = JObject.Parse(apiException.ErrorContent.ToString());
                        JToken msg = obj["message"];

                        if (msg != null && !string.IsNullOrEmpty(msg.ToString()))
                        {
                            throw new CloudlinkConfigurationException(msg.ToString());
                        }
                    }
                }
                else
                {
                    Logger.Log(this, ex);
                }
            }

            return null;
        }

        /// <summary>
        /// Return a User from cloudlink Object.
        /// </summary>
        /// <param name="userId">A cloudlink User ID.</param>
        /// <returns>Returns a cloudlink User object or Null if one could not be created.</returns>
        public async Task<User> GetUser(string userId)
        {
            try
            {
                var user = await this.mAdminWrapper.GetUser(userId);
                if (user != null && user.Body != null)
                {
                    return user.Body;
                }
            }
            catch (Exception ex)
            {
                // A 404 for a missing user is silent. Other failures are logged, and both cases
                // return null.
                var apiException = ex as ApiException;
                if (apiException == null || apiException.ErrorCode != 404)
                {
                    Logger.Log(this, Level.Error, "An error occurred getting user {0} from cloudlink", userId);
                    Logger.Log(this, ex);
                }
            }

            return null;
        }

        /// <summary>
        /// Delete a User from cloudlink Object.
        /// </summary>
        /// <param name="userId">A cloudlink User ID.</param>
        /// <returns>Returns a cloudlink Delete Object result.</returns>
        public async Task<object> DeleteUser(string userId)
        {
            try
            {
                // Any failure, including a 404 for a missing user, is logged as an error and
                // returns null.
                return await this.mAdminWrapper.DeleteUser(userId);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred deleting user {0} from cloudlink", userId);
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Create contacts in cloudlink.
        /// </summary>
        /// <param name="contacts">A List of cloudlink contact objects.</param>
        /// <returns>Returns a cloudlink Created results Object.</returns>
        public async Task<object> CreateContacts(List<Contact> contacts)
        {
            // The request list is built outside the try block. A null list, or an exception while
            // reading ContactType.Value, propagates to the caller instead of being logged.
            var listContactPostRequestContacts = new List<ContactPostRequestContacts>();
            contacts.ForEach(contact => listContactPostRequestContacts.Add(new ContactPostRequestContacts
            {
                AccountId = contact.AccountId,
                ContactId = contact.ContactId,
                ContactType = contact.ContactType.Value,
                Email = contact.Email,
                Name = contact.Name
            }));

            try
            {
                // All contacts go in one call. If it fails, null is returned for the whole batch,
                // with no per-contact result.
                return await this.mAdminWrapper.CreateContacts(listContactPostRequestContacts);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred creating contacts in cloudlink");
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Delete a contact from cloudlink.
        /// </summary>
        /// <param name="contactId">A contact id of the contact to delete.</param>
        /// <returns>Returns a cloudlink Delete Object result.</returns>
        public async Task<object> DeleteContact(string contactId)
        {
            try
            {
                return await this.mAdminWrapper.DeleteContact(contactId);
            }
            catch (Exception ex)
            {
                var apiException = ex as ApiException;
                // Deleting a contact that is not there is logged at Info, not Error, and returns
                // null just like a real failure.
                if (apiException != null && apiException.ErrorCode == 404)
                {
                    Logger.Log(this, Level.Info, "Attempted to Delete Contact {0} but it was not found in cloudlink so nothing to delete", contactId);
                }
                else
                {
                    Logger.Log(this, Level.Error, "An error occurred deleting contact {0} from cloudlink", contactId);
                    Logger.Log(this, ex);
                }
            }

            return null;
        }

        /// <summary>
        /// Create a cloudlink ModelClient object representing this proxy client.
        /// </summary>
        /// <param name="token">An auth token for this contact center client.</param>
        /// <returns>Returns the newly created CloudLinkProxy client. NULL if there was an error.</returns>
        public async Task<ModelClient> CreateCloudlinkProxyClient(ProxyToken token)
        {
            try
            {
                // The client is described entirely by fixed values. The ClientId comes from global
                // settings, so every call asks for the same client id.
                var settings = this.mSettingsService.GetSettings();

                // Active with AllowProxyAuthentication, inbound-only, and using the AccessKey
                // role.
                var client = new ModelClient
                {
                    Active = true,
                    AllowProxyAuthentication = true,
                    ClientId = CloudLinkGlobalSettings.DralelioAppId,
                    Name = CloudlinkProxy.ClientName,
                    Role = ModelClient.RoleEnum.AccessKey,
                    Type = ModelClient.TypeEnum.InboundOnly
                };

                // The request is made with the supplied proxy token, not the service-wide client
                // token.
                var created = await this.mAdminWrapper.CreateClient(token.Token, client);
                if (created != null && created.Body != null)
                {
                    return created.Body;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred creating client in Cloudlink");
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Delete a Cloudlink Proxy client.
        /// </summary>
        /// <param name="token">Proxy Token.</param>
        /// <param name="clientId">clientId of Proxy Client.</param>
        /// <returns>Returns nothing.</returns>
        public async Task DeleteCloudlinkProxyClient(ProxyToken token, string clientId)
        {
            try
            {
                await this.mAdminWrapper.DeleteClient(token.Token, clientId);
            }
            catch (Exception ex)
            {
                var apiException = ex as ApiException;
                // An ErrorCode of 0 is treated as a request that never completed. Only a short
                // line is logged, without the exception.
                if (apiException != null && apiException.ErrorCode == 0)
                {
                    Logger.Log(this, Level.Error, "An error occurred deleting client {0} from cloudlink. The Request could not be completed.", clientId);
                }
                else if (apiException == null || apiException.ErrorCode != 404)
                {
                    Logger.Log(this, Level.Error, "An error occurred deleting client {0} from cloudlink", clientId);
                    Logger.Log(this, ex);
                }
            }
        }

        /// <summary>
        /// Create a cloudlink ModelClient object representing this daemon proxy client.
        /// </summary>
        /// <param name="token">An auth token for this contact center client.</param>
        /// <returns>Returns the newly created CloudLinkProxy daemon client. NULL if there was an error.</returns>
        public async Task<ModelClient> CreateCloudlinkDaemonProxyClient(ProxyToken token)
        {
            try
            {
                var settings = this.mSettingsService.GetSettings();

                // This is the same shape as the proxy client, but it uses the daemon application
                // id as ClientId.
                var client = new ModelClient
                {
                    Active = true,
                    AllowProxyAuthentication = true,
                    ClientId = CloudLinkGlobalSettings.DaemonAppId,
                    Name = CloudlinkProxy.ClientName,
                    Role = ModelClient.RoleEnum.AccessKey,
                    Type = ModelClient.TypeEnum.InboundOnly
                };

                var created = await this.mAdminWrapper.CreateClient(token.Token, client);
                if (created != null && created.Body != null)
                {
                    return created.Body;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred creating client in Cloudlink");
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Delete a Cloudlink Daemon Proxy client.
        /// </summary>
        /// <param name="token">Daemon Proxy Token.</param>
        /// <param name="clientId">clientId of Daemon Proxy Client.</param>
        /// <returns>Returns nothing.</returns>
        public async Task DeleteCloudlinkDaemonProxyClient(ProxyToken token, string clientId)
        {
            try
            {
                await this.mAdminWrapper.DeleteClient(token.Token, clientId);
            }
            catch (Exception ex)
            {
                var apiException = ex as ApiException;
                // The rules match DeleteCloudlinkProxyClient: code 0 gets a short error line, 404
                // is silent, and everything else is logged in full.
                if (apiException != null && apiException.ErrorCode == 0)
                {
                    Logger.Log(this, Level.Error, "An error occurred deleting client {0} from cloudlink. The Request could not be completed.", clientId);
                }
                else if (apiException == null || apiException.ErrorCode != 404)
                {
                    Logger.Log(this, Level.Error, "An error occurred deleting client {0} from cloudlink", clientId);
                    Logger.Log(this, ex);
                }
            }
        }

        /// <summary>
        /// Returns an Cloudlink client Object.
        /// </summary>
        /// <param name="clientId">A Cloudlink client ID.</param>
        /// <returns>Returns a cloudlink Client object.</returns>
        public async Task<ModelClient> GetClient(string clientId)
        {
            try
            {
                var client = await this.mAdminWrapper.GetClient(clientId);
                if (client != null && client.Body != null)
                {
                    return client.Body;
                }
            }
            catch (Exception ex)
            {
                // A missing client (404) returns null without an error log.
                var apiException = ex as ApiException;
                if (apiException == null || apiException.ErrorCode != 404)
                {
                    Logger.Log(this, Level.Error, "An error occurred getting client {0} from cloudlink", clientId);
                    Logger.Log(this, ex);
                }
            }

            return null;
        }

        /// <summary>
        /// Update a client in cloudlink.
        /// </summary>
        /// <param name="client">The cloudlink client object to update.</param>
        /// <returns>Returns the Updated Cloudlink client Object.</returns>
        public async Task<ModelClient> DeactivateClient(ModelClient client)
        {
            try
            {
                // The wrapper receives the client object as passed. A null client makes the log
                // line in the catch block throw NullReferenceException.
                var results = await this.mAdminWrapper.DeactivateClient(client);
                if (results != null && results.Body != null)
                {
                    return results.Body;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred updating client {0} in cloudlink", client.ClientId);
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Create User Tags in Cloudlink.
        /// </summary>
        /// <param name="userId">The Cloudlink User Id.</param>
        /// <param name="tag">The cloudlink tag to set.</param>
        /// <returns>Returns the tag part of the User Response.</returns>
        public async Task<AdminTagCollection> CreateUserTag(string userId, AdminTag tag)
        {
            try
            {
                // Only TagId and Value are taken from the tag, and a null tag throws inside the
                // try block, where it is logged and null is returned.
                var result = await this.mAdminWrapper.CreateUserTag(userId, tag.TagId, tag.Value);
                if (result != null && result.Body != null)
                {
                    return result.Body;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred creating tag for user {0} in cloudlink", userId);
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Get Cloudlink User Tag.
        /// </summary>
        /// <param name="userId">YThe Cloudlink User Id.</param>
        /// <param name="tagId">The cloudlink tag id to get.</param>
        /// <returns>Returns a TAG for a User or Null if tag is not present.</returns>
        public async Task<AdminTag> GetUserTag(string userId, string tagId)
        {
            try
            {
                var user = await this.mAdminWrapper.GetUserTag(userId, tagId);
                if (user != null && user.Body != null)
                {
                    return user.Body;
                }
            }
            catch (Exception ex)
            {
                // A missing user tag (404) is the normal "not present" case and is not logged as
                // an error.
                var apiException = ex as ApiException;
                if (apiException == null || apiException.ErrorCode != 404)
                {
                    Logger.Log(this, Level.Error, "An error occurred getting tag for user {0} in cloudlink", userId);
                    Logger.Log(this, ex);
                }
            }

            return null;
        }

        /// <summary>
        /// Update User Tags in Cloudlink.
        /// </summary>
        /// <param name="userId">The Cloudlink User Id.</param>
        /// <param name="tag">The tag to update.</param>
        /// <returns>Returns the updated tag.</returns>
        public async Task<AdminTag> UpdateUserTag(string userId, AdminTag tag)
        {
            try
            {
                // Only TagId and Value are sent, and the same null handling applies as in
                // CreateUserTag.
                var result = await this.mAdminWrapper.UpdateUserTag(userId, tag.TagId, tag.Value);
                if (result != null && result.Body != null)
                {
                    return result.Body;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred updating tag for user {0} in cloudlink", userId);
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Delete User Tags in Cloudlink.
        /// </summary>
        /// <param name="userId">The Cloudlink User Id.</param>
        /// <param name="tagId">The cloudlink tag id to delete.</param>
        /// <returns>Returns the delete API result.</returns>
        public async Task<object> DeleteUserTag(string userId, string tagId)
        {
            try
            {
                // Any failure, including a missing tag, is logged as an error and returns null.
                return await this.mAdminWrapper.DeleteUserTag(userId, tagId);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred deleting tag for user {0} in cloudlink", userId);
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Return all available users for account.
        /// </summary>
        /// <returns>Returns an array of all cloudlink users. Returns null if there was a problem.</returns>
        public async Task<UserCollection> GetUsers()
        {
            try
            {
                // The wrapper's collection is returned unchanged. Null means the call threw.
                return await this.mAdminWrapper.GetUsers();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred getting users in cloudlink");
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Return all available users for account.
        /// </summary>
        /// <param name="tagId">The cloudlink user tag id to get.</param>
        /// <returns>Returns an array of all cloudlink users with that tag. Returns null if there was a problem.</returns>
        public async Task<UserCollection> GetUsersWithTags(string tagId)
        {
            try
            {
                // Users are filtered by tag id on the platform side. Null means the call threw,
                // not that no user matched.
                return await this.mAdminWrapper.GetUsersWithTags(tagId);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred getting users with tag {0} in cloudlink", tagId);
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Get the accountId from the cloudlink token.
        /// </summary>
        /// <returns>Returns the account Id claim in the cloudlink token provider by the handshake.</returns>
        private string GetAccountId()
        {
            // This reads the token on every call instead of caching it, so every method sees the
            // current client token. A null token or null claims throw here.
            return this.mTokenService.CloudlinkClientToken.Claims.AccountId;
        }
    }
}
