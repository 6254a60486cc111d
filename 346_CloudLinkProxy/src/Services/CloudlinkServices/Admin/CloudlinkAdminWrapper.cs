using System;
using System.Threading.Tasks;
using JalreNo;
using JalreNo.Admin;
using JalreNo.Admin.Generated.Model;
using JalreNo.Authentication.Generated.Model;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.CloudlinkServices.Config;
using CloudLinkProxy.Services.Common;
using System.Collections.Generic;

namespace CloudLinkProxy.Services.CloudlinkServices.Admin
{
    /// <summary>
    /// Each method sends one request through a single AdminService built from the configured
    /// CloudLink parameters. Only the GetUsers and GetUsersWithTags methods walk pages. The methods
    /// that take a Token send it as a bearer header, and the other methods send no extra headers.
    /// </summary>
    public class CloudlinkAdminWrapper: ICloudlinkAdminWrapper
    {
        private readonly int mDefaultPageSize;
        private readonly AdminService mAdminService;

        public CloudlinkAdminWrapper(ICloudlinkConfigurationService aCloudlinkConfiguration, IApplicationSettingsService settingsService)
        {
            // The service is built once here and reused by every call on this instance.
            mAdminService = new AdminService(aCloudlinkConfiguration.GetCloudLinkParams());
            ApplicationSettings applicationSettings = settingsService.GetSettings();
            // The page size is read once at construction and used as the first-page size when
            // listing users. A settings change made later has no effect on an existing instance.
            mDefaultPageSize = applicationSettings.DefaultApiPageSize;
        }

        /// <summary>
        ///   Get an account by ID.
        /// </summary>
        /// <param name="accountId">account ID string</param>
        /// <returns>The account as an account entity.</returns>
        public async Task<HttpResponse<Account>> GetAccount(string accountId)
        {
            var response = await mAdminService.GetAccount(new AdminService.GetAccountRequest { accountId = accountId });
            return response;
        }

        /// <summary>
        ///   Get an account by ID.
        /// </summary>
        /// <param name="token">The authentication token to use.</param>
        /// <param name="accountId">Account Id of the account to get.</param>
        /// <returns>The account as an account entity.</returns>
        public async Task<HttpResponse<Account>> GetAccount(Token token, string accountId)
        {
            var response = await mAdminService.GetAccount(new AdminService.GetAccountRequest { accountId = accountId }, GetHeaders(token));
            return response;
        }

        /// <summary>
        ///   Get a tag by name (Key) from account
        /// </summary>
        /// <param name="accountId">Account is of the account</param>
        /// <param name="tagId">Name of the tag</param>
        /// <returns>A tag by name (key)</returns>
        public async Task<HttpResponse<AdminService.AdminTag>> GetAccountTag(string accountId, string tagId)
        {
            var response = await mAdminService.GetAccountTag(new AdminService.GetAccountTagRequest { accountId = accountId, tagId = tagId });
            return response;
        }

        /// <summary>
        ///   Create tag for an account
        /// </summary>
        /// <param name="accountId">Account id of the account</param>
        /// <param name="tagId">Name of the tag(Key)</param>
        /// <param name="value">Value of the key</param>
        /// <returns>List of tags</returns>
        public async Task<HttpResponse<AdminService.AdminTagCollection>> CreateAccountTag(string accountId, string tagId, string value)
        {
            var response = await mAdminService.CreateAccountTag(new AdminService.CreateAccountTagRequest { accountId = accountId, tagId = tagId, body = value });
            return response;
        }

        /// <summary>
        ///   Update a tag for account
        /// </summary>
        /// <param name="accountId">Account id of the account</param>
        /// <param name="tagId">Name of the tag(Key)</param>
        /// <param name="value">Value for the tag</param>
        /// <returns>updated tag</returns>
        public async Task<HttpResponse<AdminService.AdminTag>> UpdateAccountTag(string accountId, string tagId, string value)
        {
            var response = await mAdminService.UpdateAccountTag(new AdminService.UpdateAccountTagRequest { accountId = accountId, tagId = tagId, body = value });
            return response;
        }

        /// <summary>
        ///   Delete a tag by name (Key) from account
        /// </summary>
        /// <param name="accountId">Id of the account</param>
        /// <param name="tagId">Name of the tag</param>
        /// <returns>Response status</returns>
        public async Task<HttpResponse<object>> DeleteAccountTag(string accountId, string tagId)
        {
            var response =
                await mAdminService.DeleteAccountTag(new AdminService.DeleteAccountTagRequest { accountId = accountId, tagId = tagId });
            return response;
        }

        /// <summary>
        ///   Create a user.
        /// </summary>
        /// <param name="accountId">Account ID the user will belong to</param>
        /// <param name="user">User types are USER or SPP-USER</param>
        /// <returns>created user</returns>
        public async Task<HttpResponse<User>> CreateUser(string accountId, User user)
        {
            // Only the account id and the name and email fields are copied into the request. Other
            // properties on the passed user are not sent.
            var response = await mAdminService.CreateUser(new AdminService.CreateUserRequest
            {
                body = new UserPostRequest
                {
                    AccountId = accountId,
                    FirstName = user.FirstName,
                    LastName = user.LastName,
                    Name = user.Name,
                    Email = user.Email
                }
            });
            return response;
        }

        /// <summary>
        ///   Update a user
        /// </summary>
        /// <param name="userId">user id of the user</param>
        /// <param name="user">user entity has user-id that has to be updated</param>
        /// <returns>updated user</returns>
        public async Task<HttpResponse<User>> UpdateUser(string userId, User user)
        {
            // The user id comes from the parameter, not from the user entity. Only the names,
            // nickname and email are sent.
            var response = await mAdminService.UpdateUser(new AdminService.UpdateUserRequest
            {
                userId = userId,
                body = new UserPutRequest
                {
                    FirstName = user.FirstName,
                    LastName = user.LastName,
                    NickName = user.NickName,
                    Email = user.Email
                }
            });
            return response;
        }

        /// <summary>
        ///   Get a user profile  by ID.
        /// </summary>
        /// <param name="userId">User ID to fetch</param>
        /// <returns>User profile details.</returns>
        public async Task<HttpResponse<User>> GetUser(string userId)
        {
            var response = await mAdminService.GetUser(new AdminService.GetUserRequest { userId = userId });
            return response;
        }

        /// <summary>
        ///   Delete user by user id.
        /// </summary>
        /// <param name="userId">id of the user</param>
        /// <returns>Response status.</returns>
        public async Task<HttpResponse<object>> DeleteUser(string userId)
        {
            var response = await mAdminService.DeleteUser(new AdminService.DeleteUserRequest { userId = userId });
            return response;
        }

        /// <summary>
        ///   Create a list of contacts by account ID and user ID for contacts.
        /// </summary>
        /// <param name="contacts">the list of contacts to be created</param>
        /// <returns>The created list of contacts.</returns>
        public async Task<HttpResponse<ContactCollection>> CreateContacts(List<ContactPostRequestContacts> contacts)
        {
            var response = await mAdminService.CreateContacts(new AdminService.CreateContactsRequest
            {
                body = new ContactPostRequest
                {
                    Contacts = contacts
                }
            });
            return response;
        }

        /// <summary>
        ///   Delete contact by contact ID.
        /// </summary>
        /// <param name="contactId">Contact ID</param>
        /// <returns>Response state.</returns>
        public async Task<HttpResponse<object>> DeleteContact(string contactId)
        {
            var response = await mAdminService.DeleteContact(new AdminService.DeleteContactRequest { contactId = contactId });
            return response;
        }

        /// <summary>
        ///   Get all users.
        /// </summary>
        /// <returns>The list of users in an account.</returns>
        public async Task<UserCollection> GetUsers()
        {
            UserCollection users = new UserCollection
            {
                Embedded = new UserCollectionEmbedded
                {
                    Items = new List<User>()
                }
            };

            try
            {
                Odata odata = null;
                do
                {
                    var response = await mAdminService.GetUsers(new AdminService.GetUsersRequest
                    {
                        skip = odata == null || odata.SkipToken != null ? (int?)null : odata.Skip,
                        top = odata != null ? odata.Top : mDefaultPageSize,
                        skipToken = odata?.SkipToken
                    });
                    // The next link is parsed before this page's items are copied, and the loop
                    // stops once it yields null. Any paging state the link does not carry is lost
                    // between requests, so the link must carry Top and the Skip or SkipToken
                    // values.
                    odata = Utils.GetOdataNext(response.Body.Links.Next);
                    if (response.Body.Count > 0)
                    {
                        // The loop runs to Body.Count rather than to the length of Items, so it
                        // expects Count to match the number of items on this page. A Count of 3
                        // with only 2 items would index past the end and throw.
                        for (int count = 0; count < response.Body.Count; count++)
                        {
                            User user = response.Body.Embedded.Items[count];
                            // Null entries in a page are dropped, so the result can hold fewer
                            // users than the sum of the page counts.
                            if (user != null)
                            {
                                users.Embedded.Items.Add(user);
                            }
                        }
                    }
                } while (odata != null);
            }
            catch (ApiException ex)
            {
                // A 404 from any page ends paging without an error and returns the users gathered
                // so far, which is an empty collection when the first page returns 404. Every
                // other API error is rethrown.
                if (ex.ErrorCode != 404) throw;
            }

            // The result always has a non-null Embedded.Items list, even when nothing was found,
            // so callers can iterate it without a null check.
            return users;
        }

        /// <summary>
        ///   Create tag for user
        /// </summary>
        /// <param name="userId">Id of the user</param>
        /// <param name="tagId">Name of the tag(Key)</param>
        /// <param name="tagValue">Tag value</param>
        /// <returns>List of tags</returns>
        public async Task<HttpResponse<AdminService.AdminTagCollection>> CreateUserTag(string userId, string tagId, object tagValue)
        {
            var response = await mAdminService.CreateUserTag(new AdminService.CreateUserTagRequest { userId = userId, tagId = tagId, body = tagValue});
            return response;
        }

        /// <summary>
        ///   Get a tag by name (Key)
        /// </summary>
        /// <param name="userId">Id of the user</param>
        /// <param name="tagId">Name of the tag</param>
        /// <returns>A tag by name (key)</returns>
        public async Task<HttpResponse<AdminService.AdminTag>> GetUserTag(string userId, string tagId)
        {
            var response = await mAdminService.GetUserTag(new AdminService.GetUserTagRequest { tagId = tagId, userId = userId });
            return response;
        }

        /// <summary>
        ///   Update a tag for user
        /// </summary>
        /// <param name="userId">Id of the user</param>
        /// <param name="tagId">Name of the tag(Key)</param>
        /// <param name="tagValue">Tag value</param>
        /// <returns>updated tag</returns>
        public async Task<HttpResponse<AdminService.AdminTag>> UpdateUserTag(string userId, string tagId, object tagValue)
        {
            var response =
                await mAdminService.UpdateUserTag(new AdminService.UpdateUserTagRequest { userId = userId, tagId = tagId, body = tagValue });
            return response;
        }

        /// <summary>
        ///   Delete a tag by name (Key)
        /// </summary>
        /// <param name="userId">Id of the user</param>
        /// <param name="tagId">Name of the tag</param>
        /// <returns>Response status</returns>
        public async Task<HttpResponse<object>> DeleteUserTag(string userId, string tagId)
        {
            var response =
                await mAdminService.DeleteUserTag(new AdminService.DeleteUserTagRequest { userId = userId, tagId = tagId });
            return response;
        }

        /// <summary>
        ///   Get all users which have tags matching the tag
        /// </summary>
        /// <param name="tagId">tag name to get all users</param>
        /// <returns>The list of users who has the tag</returns>
        public async Task<UserCollection> GetUsersWithTags(string tagId)
        {
            // This builds the same empty result shape as GetUsers, so a 404 or an empty tag still
            // returns an empty, non-null Items list.
            UserCollection users = new UserCollection
            {
                Embedded = new UserCollectionEmbedded
                {
                    Items = new List<User>()
                }
            };

            try
            {
                Odata odata = null;
                do
                {
                    // This uses the same paging rules as GetUsers, with the tag id added to every
                    // page request.
                    var response = await mAdminService.GetUsersWithTag(new AdminService.GetUsersWithTagRequest
                    {
                        tagId = tagId,
                        skip = odata == null || odata.SkipToken != null ? (int?)null : odata.Skip,
                        top = odata != null ? odata.Top : mDefaultPageSize,
                        skipToken = odata?.SkipToken
                    });
                    odata = Utils.GetOdataNext(response.Body.Links.Next);
                    if (response.Body.Count > 0)
                    {
                        for (int count = 0; count < response.Body.Count; count++)
                        {
                            User user = response.Body.Embedded.Items[count];
                            if (user != null)
                            {
                                users.Embedded.Items.Add(user);
                            }
                        }
                    }
                } while (odata != null);
            }
            catch (ApiException ex)
            {
                if (ex.ErrorCode != 404) throw;
            }
            return users;
        }

        /// <summary>
        ///   Create a client.
        /// </summary>
        /// <param name="token">The authentication token to use.</param>
        /// <param name="client">Client model</param>
        /// <returns>API response status code and response body.</returns>
        public async Task<HttpResponse<ModelClient>> CreateClient(Token token, ModelClient client)
        {
            // A role outside these four cases leaves the role null, and the request is sent
            // without a role.
            ClientPostRequest.RoleEnum? role = null;
            switch (client.Role)
            {
                case ModelClient.RoleEnum.READER:
                    role = ClientPostRequest.RoleEnum.READER;
                    break;
                case ModelClient.RoleEnum.PUBLISHER:
                    role = ClientPostRequest.RoleEnum.PUBLISHER;
                    break;
                case ModelClient.RoleEnum.ADMIN:
                    role = ClientPostRequest.RoleEnum.ADMIN;
                    break;
                case ModelClient.RoleEnum.SYSTEM:
                    role = ClientPostRequest.RoleEnum.SYSTEM;
                    break;
            }

            // A type outside these five cases leaves the type null in the same way.
            ClientPostRequest.TypeEnum? type = null;
            switch (client.Type)
            {
                case ModelClient.TypeEnum.DESKTOP:
                    type = ClientPostRequest.TypeEnum.DESKTOP;
                    break;
                case ModelClient.TypeEnum.MOBILE:
                    type = ClientPostRequest.TypeEnum.MOBILE;
                    break;
                case ModelClient.TypeEnum.NATIVE:
                    type = ClientPostRequest.TypeEnum.NATIVE;
                    break;
                case ModelClient.TypeEnum.WEB:
                    type = ClientPostRequest.TypeEnum.WEB;
                    break;
                case ModelClient.TypeEnum.SERVER:
                    type = ClientPostRequest.TypeEnum.SERVER;
                    break;
            }

            var response = await mAdminService.CreateClient(new AdminService.CreateClientRequest
            {
                body = new ClientPostRequest
                {
                    Active = client.Active,
                    AllowProxyAuthentication = client.AllowProxyAuthentication,
                    Name = client.Name,
                    Role = role,
                    Type = type
                }
            }, GetHeaders(token));
            return response;
        }

        /// <summary>
        ///   Delete a client.
        /// </summary>
        /// <param name="token">The authentication token to use.</param>
        /// <param name="clientId">The ID of the client to delete.</param>
        /// <returns>API response status code.</returns>
        public async Task<HttpResponse<object>> DeleteClient(Token token, string clientId)
        {
            var response = await mAdminService.DeleteClient(new AdminService.DeleteClientRequest { clientId = clientId }, GetHeaders(token));
            return response;
        }

        /// <summary>
        /// Get client by id
        /// </summary>
        /// <param name="aClientId">Clients unique ID</param>
        public async Task<HttpResponse<ModelClient>> GetClient(string aClientId)
        {
            var response = await mAdminService.GetClient(new AdminService.GetClientRequest { clientId = aClientId });
            return response;
        }

        /// <summary>
        ///   De-activate a client.
        /// </summary>
        /// <param name="client">The client to be deactiveted</param>
        /// <returns>Response body contains the updated client.</returns>
        public async Task<HttpResponse<ModelClient>> DeactivateClient(ModelClient client)
        {
            // Only Active=false is sent, so the other client fields are left as they are. The
            // client must carry its ClientId, and no token header is sent.
            var response = await mAdminService.UpdateClient(new AdminService.UpdateClientRequest
            {
                clientId = client.ClientId,
                body = new ClientPutRequest {Active = false}
            });
            return response;
        }

        /// <summary>
        /// Send welcome email to user
        /// </summary>
        /// <param name="accountId">ID of account</param>
        /// <param name="userId">The users ID within the account</param>
        /// <returns>response status</returns>
        public async Task<HttpResponse<object>> SendWelcomeEmail(string accountId, string userId)
        {
            // The welcome email request names this fixed application value.
            const string applicationName = "accounts";
            var userWelcomeEmailRequest = new UserWelcomeEmailRequest {Application = applicationName};
            var sendWelcomeToUserByAccountId = new AdminService.SendWelcomeToUserByAccountIdRequest
                {userId = userId, accountId = accountId, body = userWelcomeEmailRequest};
            var response = await mAdminService.SendWelcomeToUserByAccountId(sendWelcomeToUserByAccountId);
            return response;
        }

        private static HttpRequest GetHeaders(Token aToken)
        {
            var request = new HttpRequest
            {
                HeaderParams = new Dictionary<string, string>()
            };
            // The access token is sent as a bearer authorization header. The token must be
            // non-null, or reading AccessToken throws.
            request.HeaderParams.Add("authorization", $"Bearer {aToken.AccessToken}");
            return request;
        }
    }
}
