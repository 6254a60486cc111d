/*
 * Sends three admin HTTP calls through serviceRequester and declares the request containers for
 * many other admin operations as classes nested in AdminService. Each of the three methods follows
 * the same steps. It checks that the request's required fields are not null and throws
 * ApiException with code 400 before any traffic if one is. It then fills the route template and
 * builds header and query dictionaries, merging in caller options so that the method's own entries
 * win on key clashes. It sends the request and turns a status of 400 or above, or a status of
 * zero, into an ApiException. The nested classes are plain property bags with no logic, so every
 * check on them happens in whichever method reads them.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using RestSharp;
using JalreNo.Admin.Generated.Model;

namespace JalreNo.Admin.Generated {
    public partial class AdminService {
        #region Synchronous Operations

        /// <summary>
        /// Sends HEAD to /users/{userId}. By HTTP rules a HEAD answer carries no body, so the
        /// result lies in the status. A status from 1 to 399 returns the response, and a 404 or any
        /// other status of 400 or above arrives as an ApiException carrying that code. A caller
        /// wanting a yes/no answer must therefore catch the exception and read its code. The
        /// options argument may be null, which skips all merging and sends a timeout of 0.
        /// </summary>
        public async System.Threading.Tasks.Task<HttpResponse<object>> UserExists(
            UserExistsRequest request, HttpRequest options = null) {
            // Checked before the path is built, so a null userId fails on the client side with
            // code 400 and no request is sent.
            if (request.userId == null) {
                throw new ApiException(400, "Missing required parameter 'userId' when calling UserExists");
            }
            var path = "/users/{userId}";

            path = path.Replace("{format}", "json");
            // The placeholder is replaced by whatever text Utils.ParameterToString returns. For
            // example, if it returns "u1" for userId "u1", the path becomes /users/u1.
            path = path.Replace("{userId}", Utils.ParameterToString(request.userId));

            // All four dictionaries start empty. For this HEAD call the form and file dictionaries
            // stay empty and are passed as they are.
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();

            // Each optional id is added only when it is non-null, so an unset accountId or
            // clientId leaves its key out of the query entirely. Both may be set at once, and then
            // both keys are sent.
            if (request.accountId != null) queryParams.Add("accountId", Utils.ParameterToString(request.accountId));
            if (request.clientId != null) queryParams.Add("clientId", Utils.ParameterToString(request.clientId));

            // When options is null, both merges below are skipped and the request carries only
            // what this method built.
            if (options != null) {
                if (options.HeaderParams != null) {
                    // Concat puts this method's pairs first, and GroupBy keeps groups in
                    // first-seen order, so First() picks this method's value on a key clash. Here
                    // headerParams starts empty, so every option header is taken as given. Key
                    // matching uses the default case-sensitive string comparison, so keys that
                    // differ only in letter case are both kept.
                    headerParams = headerParams
                        .Concat(options.HeaderParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
                if (options.QueryParams != null) {
                    // Worked example: if this method set accountId=A and options.QueryParams holds
                    // accountId=B and trace=1, the result is accountId=A and trace=1. The caller's
                    // B is dropped because this method's entry comes first in the concatenation.
                    queryParams = queryParams
                        .Concat(options.QueryParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
            }

            // make the HTTP request
            HttpResponse<object> response = (HttpResponse<object>)await serviceRequester.Request<object>(new HttpRequest {
                Path = path,
                    Method = Method.HEAD,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds,
            });
            // Any status of 400 or above throws, with the body text both in the message and as the
            // exception's third argument. Example: a 404 becomes ApiException(404, "Error calling
            // UserExists: " + content, content). The casts to int compare the enum's numeric
            // value.
            if ((int)response.StatusCode >= 400) {
                throw new ApiException((int)response.StatusCode, "Error calling UserExists: " + response.Content, response.Content);
            } else if ((int)response.StatusCode == 0) {
                // A status of zero is checked separately because it means no HTTP status code was
                // set. In that case ErrorMessage, not Content, is used as the detail. Statuses
                // from 1 to 399 fall through both branches.
                throw new ApiException((int)response.StatusCode, "Error calling UserExists: " + response.ErrorMessage, response.ErrorMessage);
            }

            // Only successful responses reach here, still with the object type argument. For HEAD
            // there is no body to decode.
            return (HttpResponse<object>)response;
        }

        // VerifyUserAccessCode: Provide Access code for user
        public async System.Threading.Tasks.Task<HttpResponse<Model.User>> VerifyUserAccessCode(
            VerifyUserAccessCodeRequest request, HttpRequest options = null) {
            // The checks run in order, so when both userId and body are null the exception names
            // userId. Neither check sends anything.
            if (request.userId == null) {
                throw new ApiException(400, "Missing required parameter 'userId' when calling VerifyUserAccessCode");
            }
            if (request.body == null) {
                throw new ApiException(400, "Missing required parameter 'body' when calling VerifyUserAccessCode");
            }
            var path = "/users/{userId}/accessCode";

            path = path.Replace("{format}", "json");
            // As in UserExists, the id text from Utils.ParameterToString goes into the
            // /users/{userId}/accessCode template. For example, "u1" gives /users/u1/accessCode.
            path = path.Replace("{userId}", Utils.ParameterToString(request.userId));

            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // The body is serialized once, up front, and sent as PostBody. The form and file
            // dictionaries stay empty, so the serialized model is the only payload.
            String postBody = Utils.Serialize(request.body); // http body (model) parameter

            // This method adds no query or header entries of its own, so the merges below take the
            // caller's option entries whole.
            if (options != null) {
                if (options.HeaderParams != null) {
                    headerParams = headerParams
                        .Concat(options.HeaderParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
                if (options.QueryParams != null) {
                    queryParams = queryParams
                        .Concat(options.QueryParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
            }

            // make the HTTP request
            HttpResponse<Model.User> response = (HttpResponse<Model.User>)await serviceRequester.Request<Model.User>(new HttpRequest {
                Path = path,
                    Method = Method.PUT,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    PostBody = postBody,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds,
            });
            // On any status of 400 or above the server's body text is carried in the exception.
            // Only statuses from 1 to 399 reach the typed return below.
            if ((int)response.StatusCode >= 400) {
                throw new ApiException((int)response.StatusCode, "Error calling VerifyUserAccessCode: " + response.Content, response.Content);
            } else if ((int)response.StatusCode == 0) {
                // A status of zero means no HTTP status was set, so ErrorMessage is reported
                // instead of Content.
                throw new ApiException((int)response.StatusCode, "Error calling VerifyUserAccessCode: " + response.ErrorMessage, response.ErrorMessage);
            }

            // The response is typed HttpResponse<Model.User>. Filling in the User is left to
            // serviceRequester.Request<Model.User>, and this method does not inspect it.
            return (HttpResponse<Model.User>)response;
        }

        // HandePbxWebhook : Handle PBX webhook notifications
        public async System.Threading.Tasks.Task<HttpResponse<object>> HandePbxWebhook(
            HandePbxWebhookRequest request, HttpRequest options = null) {
            // Only body is required here, since the route /webhooks/notifications/pbx has no
            // placeholders and no id has to be checked.
            if (request.body == null) {
                throw new ApiException(400, "Missing required parameter 'body' when calling HandePbxWebhook");
            }
            var path = "/webhooks/notifications/pbx";

            path = path.Replace("{format}", "json");

            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // The model is serialized with Utils.Serialize and sent as the POST body. No query
            // entries of its own are added for this call.
            String postBody = Utils.Serialize(request.body); // http body (model) parameter

            // Both dictionaries start empty, so when options carries headers or query entries they
            // pass through as given. When options is null, nothing extra is sent and the timeout
            // is 0.
            if (options != null) {
                if (options.HeaderParams != null) {
                    headerParams = headerParams
                        .Concat(options.HeaderParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
                if (options.QueryParams != null) {
                    queryParams = queryParams
                        .Concat(options.QueryParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
            }
            // make the HTTP request
            HttpResponse<object> response = (HttpResponse<object>)await serviceRequester.Request<object>(new HttpRequest {
                Path = path,
                    Method = Method.POST,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    PostBody = postBody,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds,
            });
            // Same error rule as the other two methods: 400 and above throws with Content, and
            // zero throws with ErrorMessage.
            if ((int)response.StatusCode >= 400) {
                throw new ApiException((int)response.StatusCode, "Error calling HandePbxWebhook: " + response.Content, response.Content);
            } else if ((int)response.StatusCode == 0) {
                throw new ApiException((int)response.StatusCode, "Error calling HandePbxWebhook: " + response.ErrorMessage, response.ErrorMessage);
            }

            // The object type argument means no typed model is expected back from the webhook
            // call.
            return (HttpResponse<object>)response;
        }
        #endregion Synchronous Operations

        #region Synchronous wrapper with CreateAccount

        /// <summary>
        /// Nested request classes like this one hold one operation's inputs as public settable
        /// properties and do no checks of their own. Their full names are
        /// AdminService.&lt;Name&gt;, and a null property simply stays null until some method
        /// decides what to do with it.
        /// </summary>
        public class CreateAccountRequest {
            /// <summary>
            /// The body model for account creation. It is a whole Model.AccountPostRequest, not
            /// separate fields.
            /// </summary>
            public Model.AccountPostRequest body { get; set; }
        }

        #endregion CreateAccount

        #region Synchronous wrapper with CreateAccountTag

        public class CreateAccountTagRequest {
            /// <summary>
            /// An account id paired with a tag body. The id and the body are independent
            /// properties, so either may be left null.
            /// </summary>
            public String accountId { get; set; }
            public Model.TagPostRequest body { get; set; }
        }

        #endregion CreateAccountTag

        #region Synchronous wrapper with CreateWorkspace

        public class CreateWorkspaceRequest {
            public Model.WorkspacePostRequest body { get; set; }
        }

        #endregion CreateWorkspace

        #region Synchronous wrapper with DeleteAccount

        /// <summary>
        /// Two string inputs for deleting an account.
        /// </summary>
        public class DeleteAccountRequest {
            public String accountId { get; set; }
            /// <summary>
            /// Declared as String, not bool, so this class accepts any text in hard.
            /// </summary>
            public String hard { get; set; }
        }

        #endregion DeleteAccount

        #region Synchronous wrapper with DeleteAccountTag

        public class DeleteAccountTagRequest {
            public String accountId { get; set; }
            public String tagId { get; set; }
        }

        #endregion DeleteAccountTag

        #region Synchronous wrapper with DomainExists

        /// <summary>
        /// A single domain string. Nothing here checks its format.
        /// </summary>
        public class DomainExistsRequest {
            public String domain { get; set; }
        }

        #endregion DomainExists

        #region Synchronous wrapper with GetAccount

        public class GetAccountRequest {
            public String accountId { get; set; }
            /// <summary>
            /// expand is free text alongside accountId, and this class puts no limit on its values.
            /// </summary>
            public String expand { get; set; }
        }

        #endregion GetAccount

        #region Synchronous wrapper with GetAccountTag

        public class GetAccountTagRequest {
            public String accountId { get; set; }
            public String tagId { get; set; }
        }

        #endregion GetAccountTag

        #region Synchronous wrapper with GetAccountTags

        public class GetAccountTagsRequest {
            public String accountId { get; set; }
        }

        #endregion GetAccountTags

        #region Synchronous wrapper with GetAccounts

        /// <summary>
        /// skip and top are nullable ints, so "not set" (null) can be told apart from an explicit
        /// 0. skipToken, filter and expand are plain strings.
        /// </summary>
        public class GetAccountsRequest {
            public String expand { get; set; }
            public int? skip { get; set; }
            public int? top { get; set; }
            public String skipToken { get; set; }
            public String filter { get; set; }
        }

        #endregion GetAccounts

        #region Synchronous wrapper with GetAccountsWithTag

        /// <summary>
        /// Paging fields as in GetAccountsRequest, plus the tagId string.
        /// </summary>
        public class GetAccountsWithTagRequest {
            public String tagId { get; set; }
            public int? skip { get; set; }
            public int? top { get; set; }
            public String skipToken { get; set; }
        }

        #endregion GetAccountsWithTag

        #region Synchronous wrapper with GetAccountsWithTags

        /// <summary>
        /// Only paging fields, with no tag id or filter.
        /// </summary>
        public class GetAccountsWithTagsRequest {
            public int? skip { get; set; }
            public int? top { get; set; }
            public String skipToken { get; set; }
        }

        #endregion GetAccountsWithTags

        #region Synchronous wrapper with UpdateAccount

        public class UpdateAccountRequest {
            public String accountId { get; set; }
            /// <summary>
            /// An account id with a full AccountPutRequest body for the update.
            /// </summary>
            public Model.AccountPutRequest body { get; set; }
        }

        #endregion UpdateAccount

        #region Synchronous wrapper with UpdateAccountTag

        // Update existing Tag
        public class UpdateAccountTagRequest {
            /// <summary>
            /// Tag updates under an account need three inputs: two ids and a TagPutRequest body.
            /// </summary>
            public String accountId { get; set; }
            public String tagId { get; set; }
            public Model.TagPutRequest body { get; set; }
        }

        #endregion UpdateAccountTag

        #region Synchronous wrapper with CreateClient

        public class CreateClientRequest {
            public Model.ClientPostRequest body { get; set; }
        }

        #endregion CreateClient

        #region Synchronous wrapper with CreateClientByAccountId

        /// <summary>
        /// Uses the same ClientPostRequest body type as CreateClientRequest, adding only accountId.
        /// </summary>
        public class CreateClientByAccountIdRequest {
            public String accountId { get; set; }
            public Model.ClientPostRequest body { get; set; }
        }

        #endregion CreateClientByAccountId

        #region Synchronous wrapper with DeleteClient

        public class DeleteClientRequest {
            public String clientId { get; set; }
        }

        #endregion DeleteClient

        #region Synchronous wrapper with DeleteClientByAccountId

        /// <summary>
        /// Two ids name a client within an account. Either may be null here because nothing checks
        /// them.
        /// </summary>
        public class DeleteClientByAccountIdRequest {
            public String accountId { get; set; }
            public String clientId { get; set; }
        }

        #endregion DeleteClientByAccountId

        #region Synchronous wrapper with GetClient

        public class GetClientRequest {
            public String clientId { get; set; }
        }

        #endregion GetClient

        #region Synchronous wrapper with GetClientByAccountId

        public class GetClientByAccountIdRequest {
            public String accountId { get; set; }
            public String clientId { get; set; }
        }

        #endregion GetClientByAccountId

        #region Synchronous wrapper with GetClients

        /// <summary>
        /// Besides the nullable top and skip, skipTokenTimeout is a separate string field. Its
        /// format is not checked by this class.
        /// </summary>
        public class GetClientsRequest {
            public int? top { get; set; }
            public int? skip { get; set; }
            public String filter { get; set; }
            public String skipToken { get; set; }
            public String skipTokenTimeout { get; set; }
            public String orderby { get; set; }
        }

        #endregion GetClients

        #region Synchronous wrapper with GetClientsByAccountId

        /// <summary>
        /// The paging and filter fields come without skipTokenTimeout, next to accountId.
        /// </summary>
        public class GetClientsByAccountIdRequest {
            public String accountId { get; set; }
            public int? top { get; set; }
            public int? skip { get; set; }
            public String skipToken { get; set; }
            public String filter { get; set; }
            public String orderby { get; set; }
        }

        #endregion GetClientsByAccountId

        #region Synchronous wrapper with UpdateClient

        public class UpdateClientRequest {
            public String clientId { get; set; }
            public Model.ClientPutRequest body { get; set; }
        }

        #endregion UpdateClient

        #region Synchronous wrapper with UpdateClientByAccountId

        /// <summary>
        /// Shares the ClientPutRequest body type with UpdateClientRequest and adds accountId.
        /// </summary>
        public class UpdateClientByAccountIdRequest {
            public String accountId { get; set; }
            public String clientId { get; set; }
            public Model.ClientPutRequest body { get; set; }
        }

        #endregion UpdateClientByAccountId

        #region Synchronous wrapper with CreateAccountContacts

        /// <summary>
        /// A single ContactPostRequest body per request, together with the account id.
        /// </summary>
        public class CreateAccountContactsRequest {
            public String accountId { get; set; }
            public Model.ContactPostRequest body { get; set; }
        }

        #endregion CreateAccountContacts

        #region Synchronous wrapper with CreateContacts

        public class CreateContactsRequest {
            public Model.ContactPostRequest body { get; set; }
        }

        #endregion CreateContacts

        #region Synchronous wrapper with DeleteAccountContact

        /// <summary>
        /// Both ids identify one contact under one account.
        /// </summary>
        public class DeleteAccountContactRequest {
            public String accountId { get; set; }
            public String contactId { get; set; }
        }

        #endregion DeleteAccountContact

        #region Synchronous wrapper with DeleteContact

        public class DeleteContactRequest {
            public String contactId { get; set; }
        }

        #endregion DeleteContact

        #region Synchronous wrapper with GetAccountContact

        public class GetAccountContactRequest {
            public String accountId { get; set; }
            public String contactId { get; set; }
        }

        #endregion GetAccountContact

        #region Synchronous wrapper with GetAccountContacts

        /// <summary>
        /// The most fields of the contact requests: paging, filter, search with searchKeys, and
        /// items with itemKeys, all as plain strings except the nullable skip and top.
        /// </summary>
        public class GetAccountContactsRequest {
            public String accountId { get; set; }
            public int? skip { get; set; }
            public int? top { get; set; }
            public String skipToken { get; set; }
            public String filter { get; set; }
            public String search { get; set; }
            public String searchKeys { get; set; }
            public String items { get; set; }
            public String itemKeys { get; set; }
        }

        #endregion GetAccountContacts

        #region Synchronous wrapper with GetContact

        public class GetContactRequest {
            public String contactId { get; set; }
        }

        #endregion GetContact

        #region Synchronous wrapper with GetContacts

        /// <summary>
        /// The same query fields as GetAccountContactsRequest, without accountId.
        /// </summary>
        public class GetContactsRequest {
            public int? skip { get; set; }
            public int? top { get; set; }
            public String skipToken { get; set; }
            public String filter { get; set; }
            public String search { get; set; }
            public String searchKeys { get; set; }
            public String items { get; set; }
            public String itemKeys { get; set; }
        }

        #endregion GetContacts

        #region Synchronous wrapper with PatchContacts

        /// <summary>
        /// Carries a generic Model.PatchRequest rather than a contact-specific body type.
        /// </summary>
        public class PatchContactsRequest {
            public Model.PatchRequest body { get; set; }
        }

        #endregion PatchContacts

        #region Synchronous wrapper with PatchContactsByAccount

        /// <summary>
        /// Holds only the PatchRequest body, with the same single property as PatchContactsRequest.
        /// </summary>
        public class PatchContactsByAccountRequest {
            public Model.PatchRequest body { get; set; }
        }

        #endregion PatchContactsByAccount

        #region Synchronous wrapper with UpdateAccountContact

        /// <summary>
        /// Two ids plus a ContactPutRequest body. All three are nullable references.
        /// </summary>
        public class UpdateAccountContactRequest {
            public String accountId { get; set; }
            public String contactId { get; set; }
            public Model.ContactPutRequest body { get; set; }
        }

        #endregion UpdateAccountContact

        #region Synchronous wrapper with UpdateContact

        public class UpdateContactRequest {
            public String contactId { get; set; }
            public Model.ContactPutRequest body { get; set; }
        }

        #endregion UpdateContact

        #region Synchronous wrapper with SendTemplatedEmail

        // SendTemplatedEmail: Send outbound templated email
        public class SendTemplatedEmailRequest {
            /// <summary>
            /// templateId and the EmailTemplateRequest body are independent properties, and either
            /// may be null here.
            /// </summary>
            public String templateId { get; set; }
            public Model.EmailTemplateRequest body { get; set; }
        }

        #endregion SendTemplatedEmail

        #region Synchronous wrapper with GetEntities
        // GetEntities: Get all entities across entity types
        public class GetEntitiesRequest {
            /// <summary>
            /// The space in "int ?" is only formatting, and the type is still a nullable int. top
            /// and skip can therefore be left unset rather than zero.
            /// </summary>
            public int ? top { get; set; }
            public int ? skip { get; set; }
            public String skipToken { get; set; }
            public String filter { get; set; }
            public String search { get; set; }
            public String searchKeys { get; set; }
            public String items { get; set; }
            public String itemKeys { get; set; }
            /// <summary>
            /// orderby is one free-text string, and this class does not parse or check it.
            /// </summary>
            public String orderby { get; set; }
        }
        #endregion GetEntities




        #region Synchronous wrapper with GetEntitiesByAccountId
        // GetEntitiesByAccountId: Get all entities across entity types
        public class GetEntitiesByAccountIdRequest {
            /// <summary>
            /// The same query fields as GetEntitiesRequest, with accountId added first.
            /// </summary>
            public String accountId { get; set; }
            public int ? top { get; set; }
            public int ? skip { get; set; }
            public String skipToken { get; set; }
            public String filter { get; set; }
            public String search { get; set; }
            public String searchKeys { get; set; }
            public String items { get; set; }
            public String itemKeys { get; set; }
            public String orderby { get; set; }
        }
        #endregion GetEntitiesByAccountId



        #region Synchronous wrapper with GetEntitiesById
        // GetEntitiesById: Get Entity by entityid
        public class GetEntitiesByIdRequest {
            /// <summary>
            /// A single entity id string.
            /// </summary>
            public String entityId { get; set; }
        }
        #endregion GetEntitiesById



        #region Synchronous wrapper with GetEntitiesByIdByAccountId
        // GetEntitiesByIdByAccountId: Get Entity by entityid
        public class GetEntitiesByIdByAccountIdRequest {
            /// <summary>
            /// An account id and an entity id. Neither is checked here.
            /// </summary>
            public String accountId { get; set; }
            public String entityId { get; set; }
        }
        #endregion GetEntitiesByIdByAccountId

        #region Synchronous wrapper with CreateGroup

        public class CreateGroupRequest {
            /// <summary>
            /// The group body model for creation, a Model.GroupPostRequest.
            /// </summary>
            public Model.GroupPostRequest body { get; set; }
        }

        #endregion CreateGroup

        #region Synchronous wrapper with CreateGroupByAccountId

        /// <summary>
        /// The same GroupPostRequest body as CreateGroupRequest, plus accountId.
        /// </summary>
        public class CreateGroupByAccountIdRequest {
            public String accountId { get; set; }
            public Model.GroupPostRequest body { get; set; }
        }

        #endregion CreateGroupByAccountId

        #region Synchronous wrapper with CreateGroupTag

        /// <summary>
        /// groupId with a TagPostRequest body, the same body type used for account tags.
        /// </summary>
        public class CreateGroupTagRequest {
            public String groupId { get; set; }
            public Model.TagPostRequest body { get; set; }
        }

        #endregion CreateGroupTag

        #region Synchronous wrapper with CreateGroupTagByAccountId

        // Create new Tag
        public class CreateGroupTagByAccountIdRequest {
            /// <summary>
            /// Three inputs: account, group and the tag body.
            /// </summary>
            public String accountId { get; set; }
            public String groupId { get; set; }
            public Model.TagPostRequest body { get; set; }
        }

        #endregion CreateGroupTagByAccountId

        #region Synchronous wrapper with DeleteGroup

        /// <summary>
        /// One group id string.
        /// </summary>
        public class DeleteGroupRequest {
            public String groupId { get; set; }
        }

        #endregion DeleteGroup

        #region Synchronous wrapper with DeleteGroupByAccountId

        public class DeleteGroupByAccountIdRequest {
            public String accountId { get; set; }
            public String groupId { get; set; }
        }

        #endregion DeleteGroupByAccountId

        #region Synchronous wrapper with DeleteGroupTag

        /// <summary>
        /// Group and tag ids together identify the tag to remove.
        /// </summary>
        public class DeleteGroupTagRequest {
            public String groupId { get; set; }
            public String tagId { get; set; }
        }

        #endregion DeleteGroupTag

        #region Synchronous wrapper with DeleteGroupTagByAccountId

        /// <summary>
        /// Adds accountId to the two ids of DeleteGroupTagRequest.
        /// </summary>
        public class DeleteGroupTagByAccountIdRequest {
            public String accountId { get; set; }
            public String groupId { get; set; }
            public String tagId { get; set; }
        }

        #endregion DeleteGroupTagByAccountId

        #region Synchronous wrapper with GetGroup

        /// <summary>
        /// One group id string.
        /// </summary>
        public class GetGroupRequest {
            public String groupId { get; set; }
        }

        #endregion GetGroup

        #region Synchronous wrapper with GetGroupByAccountId

        public class GetGroupByAccountIdRequest {
            public String accountId { get; set; }
            public String groupId { get; set; }
        }

        #endregion GetGroupByAccountId

        #region Synchronous wrapper with GetGroupMember

        /// <summary>
        /// groupId with memberId. Both are plain strings.
        /// </summary>
        public class GetGroupMemberRequest {
            public String groupId { get; set; }
            public String memberId { get; set; }
        }

        #endregion GetGroupMember

        #region Synchronous wrapper with GetGroupMemberByAccountId

        // Get Group Member resource
        public class GetGroupMemberByAccountIdRequest {
            /// <summary>
            /// An account id plus the same two ids as GetGroupMemberRequest.
            /// </summary>
            public String accountId { get; set; }
            public String groupId { get; set; }
            public String memberId { get; set; }
        }

        #endregion GetGroupMemberByAccountId

        #region Synchronous wrapper with GetGroupTag

        /// <summary>
        /// A group id and a tag id.
        /// </summary>
        public class GetGroupTagRequest {
            public String groupId { get; set; }
            public String tagId { get; set; }
        }

        #endregion GetGroupTag

        #region Synchronous wrapper with GetGroupTagByAccountId

        // Get a Specified Tag
        public class GetGroupTagByAccountIdRequest {
            /// <summary>
            /// Account, group and tag ids, all nullable strings.
            /// </summary>
            public String accountId { get; set; }
            public String groupId { get; set; }
            public String tagId { get; set; }
        }

        #endregion GetGroupTagByAccountId

        #region Synchronous wrapper with GetGroupTags

        /// <summary>
        /// A group id only, with no paging fields.
        /// </summary>
        public class GetGroupTagsRequest {
            public String groupId { get; set; }
        }

        #endregion GetGroupTags

        #region Synchronous wrapper with GetGroupTagsByAccountId

        public class GetGroupTagsByAccountIdRequest {
            public String accountId { get; set; }
            public String groupId { get; set; }
        }

        #endregion GetGroupTagsByAccountId

        #region Synchronous wrapper with GetGroups

        /// <summary>
        /// Like the contact list requests, but with an extra expand string. skip and top stay
        /// nullable.
        /// </summary>
        public class GetGroupsRequest {
            public int? skip { get; set; }
            public int? top { get; set; }
            public String skipToken { get; set; }
            public String filter { get; set; }
            public String search { get; set; }
            public String searchKeys { get; set; }
            public String expand { get; set; }
            public String items { get; set; }
            public String itemKeys { get; set; }
            public String orderby { get; set; }
        }

        #endregion GetGroups

        #region Synchronous wrapper with GetGroupsByAccountId

        /// <summary>
        /// The same fields as GetGroupsRequest, preceded by accountId.
        /// </summary>
        public class GetGroupsByAccountIdRequest {
            public String accountId { get; set; }
            public int? skip { get; set; }
            public int? top { get; set; }
            public String skipToken { get; set; }
            public String filter { get; set; }
            public String search { get; set; }
            public String searchKeys { get; set; }
            public String expand { get; set; }
            public String items { get; set; }
            public String itemKeys { get; set; }
            public String orderby { get; set; }
        }

        #endregion GetGroupsByAccountId

        #region Synchronous wrapper with GetGroupsWithTag

        /// <summary>
        /// Includes skipTokenTimeout, which GetGroupsWithTagsRequest below does not have.
        /// </summary>
        public class GetGroupsWithTagRequest {
            public String tagId { get; set; }
            public int? skip { get; set; }
            public int? top { get; set; }
            public String skipToken { get; set; }
            public String skipTokenTimeout { get; set; }
            public String filter { get; set; }
            public String search { get; set; }
            public String searchKeys { get; set; }
        }

        #endregion GetGroupsWithTag

        #region Synchronous wrapper with GetGroupsWithTagByAccountId

        /// <summary>
        /// Only two ids, with no paging or search fields, unlike GetGroupsWithTagRequest.
        /// </summary>
        public class GetGroupsWithTagByAccountIdRequest {
            public String accountId { get; set; }
            public String tagId { get; set; }
        }

        #endregion GetGroupsWithTagByAccountId

        #region Synchronous wrapper with GetGroupsWithTags

        /// <summary>
        /// Paging, filter and search fields, with no tag id.
        /// </summary>
        public class GetGroupsWithTagsRequest {
            public int? skip { get; set; }
            public int? top { get; set; }
            public String skipToken { get; set; }
            public String filter { get; set; }
            public String search { get; set; }
            public String searchKeys { get; set; }
        }

        #endregion GetGroupsWithTags

        #region Synchronous wrapper with GetGroupsWithTagsByAccountId

        /// <summary>
        /// The same fields as GetGroupsWithTagsRequest, plus accountId.
        /// </summary>
        public class GetGroupsWithTagsByAccountIdRequest {
            public String accountId { get; set; }
            public int? skip { get; set; }
            public int? top { get; set; }
            public String skipToken { get; set; }
            public String filter { get; set; }
            public String search { get; set; }
            public String searchKeys { get; set; }
        }

        #endregion GetGroupsWithTagsByAccountId

        #region Synchronous wrapper with PatchGroups

        /// <summary>
        /// A generic PatchRequest body for groups.
        /// </summary>
        public class PatchGroupsRequest {
            public Model.PatchRequest body { get; set; }
        }

        #endregion PatchGroups

        #region Synchronous wrapper with PatchGroupsByAccountId

        public class PatchGroupsByAccountIdRequest {
            /// <summary>
            /// The account id and a PatchRequest body.
            /// </summary>
            public String accountId { get; set; }
            public Model.PatchRequest body { get; set; }
        }

        #endregion PatchGroupsByAccountId

        #region Synchronous wrapper with UpdateGroup

        public class UpdateGroupRequest {
            /// <summary>
            /// The group id and a full GroupPutRequest body.
            /// </summary>
            public String groupId { get; set; }
            public Model.GroupPutRequest body { get; set; }
        }

        #endregion UpdateGroup

        #region Synchronous wrapper with UpdateGroupByAccountId

        public class UpdateGroupByAccountIdRequest {
            /// <summary>
            /// Adds accountId to UpdateGroupRequest's fields.
            /// </summary>
            public String accountId { get; set; }
            public String groupId { get; set; }
            public Model.GroupPutRequest body { get; set; }
        }

        #endregion UpdateGroupByAccountId

        #region Synchronous wrapper with UpdateGroupTag

        public partial class UpdateGroupTagRequest {
            /// <summary>
            /// This class is declared partial, so another declaration of UpdateGroupTagRequest can
            /// add members to the same type.
            /// </summary>
            public String groupId { get; set; }
            public String tagId { get; set; }
            /// <summary>
            /// The TagPutRequest body is the same type used by UpdateAccountTagRequest.
            /// </summary>
            public Model.TagPutRequest body { get; set; }
        }

        #endregion UpdateGroupTag
    }
}
