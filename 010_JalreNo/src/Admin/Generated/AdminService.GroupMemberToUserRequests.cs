/*
 * Declares, inside the partial AdminService class, one plain property bag per admin operation,
 * each holding the identifiers, query options and body that a single call needs. A caller creates
 * an instance, sets its properties and passes it to the matching service method; the classes hold
 * no logic, validation or defaults beyond those of C#. Many operations come in a pair: a plain
 * form and a ByAccountId form that has the same properties with an accountId added first. Body
 * types come from the Model namespace, except the photo updates, which carry raw byte arrays.
 */
using RestSharp;
using JalreNo.Admin.Generated.Model;

namespace JalreNo.Admin.Generated {
    public partial class AdminService {

        public partial class UpdateGroupTagRequest {
            /// <summary>
            /// Because this class is partial, other declarations of it can add members; this part
            /// only gives it a public parameterless constructor, so `new UpdateGroupTagRequest()`
            /// compiles whatever else is declared.
            /// </summary>
            public UpdateGroupTagRequest() {
            }
        }
        /// <summary>
        /// Addresses one tag on one group within the account named by accountId; body holds the new
        /// tag data as a TagPutRequest. No constructor sets anything, so every property starts as
        /// null until the caller assigns it.
        /// </summary>
        public class UpdateGroupTagByAccountIdRequest {
            public string accountId { get; set; }
            public string groupId { get; set; }
            public string tagId { get; set; }
            public TagPutRequest body { get; set; }
        }
        /// <summary>
        /// Holds the group and the new member's data, but no memberId, unlike the delete and update
        /// forms below.
        /// </summary>
        public class CreateGroupMemberRequest {
            public string groupId { get; set; }
            public GroupMemberPostRequest body { get; set; }
        }
        /// <summary>
        /// Same as CreateGroupMemberRequest with accountId added, the pattern every ByAccountId
        /// class in this file follows.
        /// </summary>
        public class CreateGroupMemberByAccountIdRequest {
            public string accountId { get; set; }
            public string groupId { get; set; }
            public GroupMemberPostRequest body { get; set; }
        }
        /// <summary>
        /// Delete requests carry only identifiers and no body: groupId and memberId together pick
        /// one member.
        /// </summary>
        public class DeleteGroupMemberRequest {
            public string groupId { get; set; }
            public string memberId { get; set; }
        }
        public class DeleteGroupMemberByAccountIdRequest {
            public string accountId { get; set; }
            public string groupId { get; set; }
            public string memberId { get; set; }
        }
        /// <summary>
        /// Lists the members of one group; there are no paging properties here, unlike the partner,
        /// site and user list requests.
        /// </summary>
        public class GetGroupMembersRequest {
            public string groupId { get; set; }
        }
        public class GetGroupMembersByAccountIdRequest {
            public string accountId { get; set; }
            public string groupId { get; set; }
        }
        /// <summary>
        /// Update requests combine the identifiers of an existing member with a
        /// GroupMemberPutRequest body.
        /// </summary>
        public class UpdateGroupMemberRequest {
            public string groupId { get; set; }
            public string memberId { get; set; }
            public GroupMemberPutRequest body { get; set; }
        }
        public class UpdateGroupMemberByAccountIdRequest {
            public string accountId { get; set; }
            public string groupId { get; set; }
            public string memberId { get; set; }
            public GroupMemberPutRequest body { get; set; }
        }
        /// <summary>
        /// Partner requests are not scoped by account: none of them has an accountId property, and
        /// there are no ByAccountId forms for them.
        /// </summary>
        public class CreatePartnerRequest {
            public PartnerPostRequest body { get; set; }
        }
        /// <summary>
        /// hard is declared as a string rather than a bool, so whatever text the caller sets is
        /// kept exactly as written.
        /// </summary>
        public class DeletePartnerRequest {
            public string partnerId { get; set; }
            public string hard { get; set; }
        }
        public class GetPartnerRequest {
            public string partnerId { get; set; }
        }
        /// <summary>
        /// top and skip are nullable ints, so an unset value (null) can be told apart from an
        /// explicit 0; skipToken is a separate string for token-based paging.
        /// </summary>
        public class GetPartnersRequest {
            public int? top { get; set; }
            public int? skip { get; set; }
            public string skipToken { get; set; }
        }
        public class UpdatePartnerRequest {
            public string partnerId { get; set; }
            public PartnerPutRequest body { get; set; }
        }
        /// <summary>
        /// Photo deletes take only the owner's identifier (contact or user), with a ByAccountId
        /// variant for each.
        /// </summary>
        public class DeleteContactPhotoRequest {
            public string contactId { get; set; }
        }
        public class DeleteContactPhotoByAccountIdRequest {
            public string accountId { get; set; }
            public string contactId { get; set; }
        }
        public class DeleteUserPhotoRequest {
            public string userId { get; set; }
        }
        public class DeleteUserPhotoByAccountIdRequest {
            public string accountId { get; set; }
            public string userId { get; set; }
        }
        /// <summary>
        /// Photo updates carry the image as a raw byte[] rather than a model object; an unset body
        /// is null, while an empty array is a distinct value of length 0.
        /// </summary>
        public class UpdateContactPhotoRequest {
            public string contactId { get; set; }
            public byte[] body { get; set; }
        }
        public class UpdateContactPhotoByAccountIdRequest {
            public string accountId { get; set; }
            public string contactId { get; set; }
            public byte[] body { get; set; }
        }
        /// <summary>
        /// Group photos can be updated here, but no DeleteGroupPhoto request class appears
        /// alongside the contact and user deletes.
        /// </summary>
        public class UpdateGroupPhotoRequest {
            public string groupId { get; set; }
            public byte[] body { get; set; }
        }
        public class UpdateGroupPhotoByAccountIdRequest {
            public string accountId { get; set; }
            public string groupId { get; set; }
            public byte[] body { get; set; }
        }
        public class UpdateUserPhotoRequest {
            public string userId { get; set; }
            public byte[] body { get; set; }
        }
        public class UpdateUserPhotoByAccountIdRequest {
            public string accountId { get; set; }
            public string userId { get; set; }
            public byte[] body { get; set; }
        }
        /// <summary>
        /// Access policy requests all name the account directly as an ordinary accountId property;
        /// there is no plain form without it.
        /// </summary>
        public class CreateAccountAccessPolicyRequest {
            public string accountId { get; set; }
            public PolicyPostRequest body { get; set; }
        }
        public class DeleteAccountAccessPolicyRequest {
            public string accountId { get; set; }
            public string policyId { get; set; }
        }
        /// <summary>
        /// A statement is addressed through three identifiers: the account, the policy inside it,
        /// and the statement inside that policy.
        /// </summary>
        public class DeleteAccountAccessPolicyStatementRequest {
            public string accountId { get; set; }
            public string policyId { get; set; }
            public string statementId { get; set; }
        }
        /// <summary>
        /// Offers top and skipToken but no skip, so this list can only be paged by token and page
        /// size.
        /// </summary>
        public class GetAccountAccessPoliciesRequest {
            public string accountId { get; set; }
            public int? top { get; set; }
            public string skipToken { get; set; }
        }
        public class GetAccountAccessPolicyRequest {
            public string accountId { get; set; }
            public string policyId { get; set; }
        }
        public class UpdateAccountAccessPolicyRequest {
            public string accountId { get; set; }
            public string policyId { get; set; }
            public PolicyPutRequest body { get; set; }
        }
        /// <summary>
        /// Unlike the statement delete, this class has no statementId property; the Statement body
        /// is the only per-statement data it holds.
        /// </summary>
        public class UpdateAccountAccessPolicyStatementRequest {
            public string accountId { get; set; }
            public string policyId { get; set; }
            public Statement body { get; set; }
        }
        /// <summary>
        /// Policy control requests have no accountId and no ByAccountId forms; a control is
        /// addressed only by policyControlId.
        /// </summary>
        public class CreatePolicyControlRequest {
            public PolicyControlPostRequest body { get; set; }
        }
        public class DeletePolicyControlRequest {
            public string policyControlId { get; set; }
        }
        public class GetPolicyControlRequest {
            public string policyControlId { get; set; }
        }
        /// <summary>
        /// Carries no data at all; an instance is still created with `new` and passed like any
        /// other request.
        /// </summary>
        public class GetPolicyControlsRequest {
        }
        public class UpdatePolicyControlRequest {
            public string policyControlId { get; set; }
            public PolicyControlPutRequest body { get; set; }
        }
        /// <summary>
        /// SCIM key requests are keyed by account only; the delete and exists forms need nothing
        /// but accountId, and only the create form adds a body.
        /// </summary>
        public class CreateScimKeyRequest {
            public string accountId { get; set; }
            public ScimKeyPostRequest body { get; set; }
        }
        public class DeleteScimKeyRequest {
            public string accountId { get; set; }
        }
        public class ScimKeyExistsRequest {
            public string accountId { get; set; }
        }
        /// <summary>
        /// Holds just two strings, userId and sessionId, and no body.
        /// </summary>
        public class SsoLoginRequest {
            public string userId { get; set; }
            public string sessionId { get; set; }
        }
        /// <summary>
        /// Lists services for one account; accountId is the only property.
        /// </summary>
        public class GetServicesRequest {
            public string accountId { get; set; }
        }
        public class CreateSiteRequest {
            public string accountId { get; set; }
            public SitePostRequest body { get; set; }
        }
        public class DeleteSiteRequest {
            public string accountId { get; set; }
            public string siteId { get; set; }
        }
        /// <summary>
        /// expand is a free-form string; the class does not check its content.
        /// </summary>
        public class GetSiteRequest {
            public string accountId { get; set; }
            public string siteId { get; set; }
            public string expand { get; set; }
        }
        /// <summary>
        /// Site listing combines both paging styles: top and skip as nullable ints, plus skipToken,
        /// along with expand.
        /// </summary>
        public class GetSitesRequest {
            public string accountId { get; set; }
            public int? top { get; set; }
            public int? skip { get; set; }
            public string expand { get; set; }
            public string skipToken { get; set; }
        }
        /// <summary>
        /// The plain form holds only the ResyncRequest body; the ByAccountId form adds the account.
        /// </summary>
        public class StartResyncRequest {
            public ResyncRequest body { get; set; }
        }
        public class StartResyncByAccountIdRequest {
            public string accountId { get; set; }
            public ResyncRequest body { get; set; }
        }
        public class UpdateSiteRequest {
            public string accountId { get; set; }
            public string siteId { get; set; }
            public SitePutRequest body { get; set; }
        }
        /// <summary>
        /// GetSpecRequest and GetStatusRequest, like GetPolicyControlsRequest, have no properties.
        /// </summary>
        public class GetSpecRequest {
        }
        public class GetStatusRequest {
        }
        /// <summary>
        /// The plain create takes a UserPostRequest body, while the ByAccountId form below takes a
        /// different type, BaseUserPostRequest, so the two bodies are not interchangeable.
        /// </summary>
        public class CreateUserRequest {
            public UserPostRequest body { get; set; }
        }
        public class CreateUserByAccountIdRequest {
            public string accountId { get; set; }
            public BaseUserPostRequest body { get; set; }
        }
        /// <summary>
        /// User tag requests mirror the group tag ones: userId selects the user, tagId the tag, and
        /// a TagPostRequest or TagPutRequest supplies the data.
        /// </summary>
        public class CreateUserTagRequest {
            public string userId { get; set; }
            public TagPostRequest body { get; set; }
        }
        public class CreateUserTagByAccountIdRequest {
            public string accountId { get; set; }
            public string userId { get; set; }
            public TagPostRequest body { get; set; }
        }
        public class DeleteUserRequest {
            public string userId { get; set; }
        }
        public class DeleteUserByAccountIdRequest {
            public string accountId { get; set; }
            public string userId { get; set; }
        }
        public class DeleteUserTagRequest {
            public string userId { get; set; }
            public string tagId { get; set; }
        }
        public class DeleteUserTagByAccountIdRequest {
            public string accountId { get; set; }
            public string userId { get; set; }
            public string tagId { get; set; }
        }
        /// <summary>
        /// Fetches one user; expand is passed along as an unparsed string.
        /// </summary>
        public class GetUserRequest {
            public string userId { get; set; }
            public string expand { get; set; }
        }
        public class GetUserByAccountIdRequest {
            public string accountId { get; set; }
            public string userId { get; set; }
            public string expand { get; set; }
        }
        public class GetUserTagRequest {
            public string userId { get; set; }
            public string tagId { get; set; }
        }
        public class GetUserTagByAccountIdRequest {
            public string accountId { get; set; }
            public string userId { get; set; }
            public string tagId { get; set; }
        }
        public class GetUserTagsRequest {
            public string userId { get; set; }
        }
        public class GetUserTagsByAccountIdRequest {
            public string accountId { get; set; }
            public string userId { get; set; }
        }
        /// <summary>
        /// Carries the full set of list options: offset paging (skip, top), token paging (skipToken
        /// with skipTokenTimeout), filter, search with searchKeys, expand, items with itemKeys, and
        /// orderby. All of them are optional and null by default.
        /// </summary>
        public class GetUsersRequest {
            public int? skip { get; set; }
            public int? top { get; set; }
            public string skipToken { get; set; }
            public string skipTokenTimeout { get; set; }
            public string filter { get; set; }
            public string search { get; set; }
            public string searchKeys { get; set; }
            public string expand { get; set; }
            public string items { get; set; }
            public string itemKeys { get; set; }
            public string orderby { get; set; }
        }
        /// <summary>
        /// Matches GetUsersRequest plus accountId, but has no skipTokenTimeout property.
        /// </summary>
        public class GetUsersByAccountIdRequest {
            public string accountId { get; set; }
            public int? skip { get; set; }
            public int? top { get; set; }
            public string skipToken { get; set; }
            public string filter { get; set; }
            public string search { get; set; }
            public string searchKeys { get; set; }
            public string expand { get; set; }
            public string items { get; set; }
            public string itemKeys { get; set; }
            public string orderby { get; set; }
        }
        /// <summary>
        /// Lists users carrying one tag; like the other list requests, its ByAccountId form below
        /// drops skipTokenTimeout.
        /// </summary>
        public class GetUsersWithTagRequest {
            public string tagId { get; set; }
            public int? skip { get; set; }
            public int? top { get; set; }
            public string skipToken { get; set; }
            public string skipTokenTimeout { get; set; }
            public string filter { get; set; }
            public string search { get; set; }
            public string searchKeys { get; set; }
        }
        public class GetUsersWithTagByAccountIdRequest {
            public string accountId { get; set; }
            public string tagId { get; set; }
            public int? skip { get; set; }
            public int? top { get; set; }
            public string skipToken { get; set; }
            public string filter { get; set; }
            public string search { get; set; }
            public string searchKeys { get; set; }
        }
        /// <summary>
        /// Same options as GetUsersWithTagRequest without a tagId, so no single tag is selected.
        /// </summary>
        public class GetUsersWithTagsRequest {
            public int? skip { get; set; }
            public int? top { get; set; }
            public string skipToken { get; set; }
            public string skipTokenTimeout { get; set; }
            public string filter { get; set; }
            public string search { get; set; }
            public string searchKeys { get; set; }
        }
        public class GetUsersWithTagsByAccountIdRequest {
            public string accountId { get; set; }
            public int? skip { get; set; }
            public int? top { get; set; }
            public string skipToken { get; set; }
            public string filter { get; set; }
            public string search { get; set; }
            public string searchKeys { get; set; }
        }
        /// <summary>
        /// Bulk patch: there is no userId, only a UserPatchRequest body, with an account-scoped
        /// variant below.
        /// </summary>
        public class PatchUsersRequest {
            public UserPatchRequest body { get; set; }
        }
        public class PatchUsersByAccountIdRequest {
            public string accountId { get; set; }
            public UserPatchRequest body { get; set; }
        }
        public class ResetUserPasswordRequest {
            public string userId { get; set; }
            public ResetUserPasswordRequest body { get; set; }
        }
        /// <summary>
        /// Access codes use two body types: sending takes a UserAccessCodePostRequest, and
        /// verifying (VerifyUserAccessCodeRequest) takes a UserAccessCodePutRequest.
        /// </summary>
        public class SendUserAccessCodeRequest {
            public string userId { get; set; }
            public UserAccessCodePostRequest body { get; set; }
        }
        /// <summary>
        /// Identifies the recipient by an email string instead of a userId;
        /// SendWelcomeToUserByAccountIdRequest below is the userId form with the same body type.
        /// </summary>
        public class SendWelcomeByAccountIdRequest {
            public string accountId { get; set; }
            public string email { get; set; }
            public UserWelcomeEmailRequest body { get; set; }
        }
        public class SendWelcomeToUserByAccountIdRequest {
            public string accountId { get; set; }
            public string userId { get; set; }
            public UserWelcomeEmailRequest body { get; set; }
        }
        /// <summary>
        /// Replaces a user's data with a UserPutRequest body; the ByAccountId form adds the
        /// account.
        /// </summary>
        public class UpdateUserRequest {
            public string userId { get; set; }
            public UserPutRequest body { get; set; }
        }
        public class UpdateUserByAccountIdRequest {
            public string accountId { get; set; }
            public string userId { get; set; }
            public UserPutRequest body { get; set; }
        }
        public class UpdateUserTagRequest {
            public string userId { get; set; }
            public string tagId { get; set; }
            public TagPutRequest body { get; set; }
        }
        public class UpdateUserTagByAccountIdRequest {
            public string accountId { get; set; }
            public string userId { get; set; }
            public string tagId { get; set; }
            public TagPutRequest body { get; set; }
        }
        /// <summary>
        /// Unlike the other classes, userId comes before accountId here, and a third identifier,
        /// clientId, is added; all three are optional strings.
        /// </summary>
        public class UserExistsRequest {
            public string userId { get; set; }
            public string accountId { get; set; }
            public string clientId { get; set; }
        }
        public class VerifyUserAccessCodeRequest {
            public string userId { get; set; }
            public UserAccessCodePutRequest body { get; set; }
        }
        /// <summary>
        /// Holds only a Notification body, with no identifiers or account.
        /// </summary>
        public class HandePbxWebhookRequest {
            public Notification body { get; set; }
        }
    }
}
