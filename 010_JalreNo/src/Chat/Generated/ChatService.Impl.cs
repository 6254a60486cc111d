/*
 * Sends GET requests to user-scoped chat endpoints and returns the typed response, with each
 * request described by a nested property-bag class. Each method first rejects a null required id
 * with an ApiException(400), so nothing goes on the network. It then puts the ids into a path
 * template and adds each optional request property that is not null as a query parameter. Next it
 * merges headers and query parameters from the caller's options and hands everything to the
 * class's serviceRequester. Finally it turns an error status or a zero status into an
 * ApiException. The request classes hold no logic; a null property means the value is not sent.
 */
using System;
using System.Collections.Generic;
using RestSharp;
using System.Linq;
using Newtonsoft.Json;
using JalreNo.Chat.Generated.Model;

namespace JalreNo.Chat.Generated
{
  public partial class ChatService
  {
    /// <summary>
    /// Fetches one conversation of one user, with both ids in the path. It accepts only $skip,
    /// $top, $filter and $expand as query options, with no $skipToken or $orderby. If the status
    /// checks pass, the response comes back as serviceRequester returned it, typed as
    /// UserConversation.
    /// </summary>
    public async System.Threading.Tasks.Task<HttpResponse<UserConversation>> GetUserConversationById (GetUserConversationByIdRequest request, HttpRequest options = null)
    {
      // verify the required parameter 'conversationId' is set
      if (request.conversationId == null) throw new ApiException (400, "Missing required parameter 'conversationId' when calling GetUserConversationById");
      // verify the required parameter 'userId' is set
      if (request.userId == null) throw new ApiException (400, "Missing required parameter 'userId' when calling GetUserConversationById");

      // Each {name} token in the template is replaced by the request property of the same name;
      // the ids are not otherwise checked or changed here.
      var path = "/users/{userId}/conversations/{conversationId}";


      path = path.Replace ("{format}", "json");
      // The two tokens are distinct, so these replacements can run in either order. Example:
      // conversationId "c9" and userId "u1" give "/users/u1/conversations/c9".
      path = path.Replace ("{" + "conversationId" + "}", Utils.ParameterToString (request.conversationId));
      path = path.Replace ("{" + "userId" + "}", Utils.ParameterToString (request.userId));

      // Form and file dictionaries stay empty for this GET but are still passed so the HttpRequest
      // is fully populated.
      var queryParams = new Dictionary<string, string> ();
      var headerParams = new Dictionary<string, string> ();
      var formParams = new Dictionary<string, string> ();
      var fileParams = new Dictionary<string, FileParameter> ();

      // Only a null value is left out, so skip = 0 still sends "$skip=0", and top = 0 would send
      // "$top=0".
      if (request.skip != null){
        queryParams.Add ("$skip", Utils.ParameterToString (request.skip)); // query parameter
      }
      if (request.top != null){
        queryParams.Add ("$top", Utils.ParameterToString (request.top)); // query parameter
      }
      if (request.filter != null){
        queryParams.Add ("$filter", Utils.ParameterToString (request.filter)); // query parameter
      }
      if (request.expand != null){
        queryParams.Add ("$expand", Utils.ParameterToString (request.expand)); // query parameter
      }
      // Only HeaderParams, QueryParams and TimeoutMilliseconds are taken from options. Any Path,
      // Method, FormParams or FileParams it carries are ignored.
      if (options != null) {
        if (options.HeaderParams != null) {
          // Concat followed by GroupBy and First keeps the first value seen for each key, so the
          // method's own entries win over the caller's. Since headerParams starts empty, this
          // simply copies the option headers. Keys are compared case-sensitively, so "Accept" and
          // "accept" would both be kept.
          headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
        }

        if (options.QueryParams != null) {
          // Duplicates resolve in favour of values built from the request. Example: if request.top
          // is 10 and options.QueryParams holds "$top" = "50", the result holds "$top" = "10".
          // Caller-only keys such as "debug" are added unchanged.
          queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
        }
      }

      // The timeout is 0 when no options are given; otherwise it is whatever the options carry,
      // and serviceRequester decides what that value means.
      var response = await serviceRequester.Request<UserConversation>(new HttpRequest
        {
          Path = path,
          Method = Method.GET,
          HeaderParams = headerParams,
          QueryParams = queryParams,
          FormParams = formParams,
          FileParams = fileParams,
          TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
        }
      );
      // Any status of 400 or higher, client or server error, becomes an ApiException that carries
      // the numeric status, a message with the response body, and the body again as its third
      // argument.
      if (response.StatusCode >= System.Net.HttpStatusCode.BadRequest) {
        throw new ApiException((int)response.StatusCode, "Error calling GetUserConversationById: " + response.Content, response.Content);
      } else if ((int)response.StatusCode == 0) {
        // A status of 0 means no HTTP status was recorded, so there is no body to report; the
        // requester's ErrorMessage is used in the message and as the third argument instead.
        throw new ApiException((int)response.StatusCode, "Error calling GetUserConversationById: " + response.ErrorMessage, response.ErrorMessage);
      }

      // Statuses from 1 to 399, including redirects, are returned without further checks, so
      // callers must inspect anything other than success themselves.
      return response;
    }
    /// <summary>
    /// Lists a user's conversations. It follows the same steps as GetUserConversationById with one
    /// path id, and adds $skipToken, $orderby and a participants filter to the optional query
    /// options.
    /// </summary>
    public async System.Threading.Tasks.Task<HttpResponse<UserConversationCollection>> GetUserConversations (GetUserConversationsRequest request, HttpRequest options = null)
    {
      // verify the required parameter 'userId' is set
      if (request.userId == null) throw new ApiException (400, "Missing required parameter 'userId' when calling GetUserConversations");

      var path = "/users/{userId}/conversations";


      path = path.Replace ("{format}", "json");
      // With a single token there is no ordering concern; userId "u1" gives
      // "/users/u1/conversations".
      path = path.Replace ("{" + "userId" + "}", Utils.ParameterToString (request.userId));

      var queryParams = new Dictionary<string, string> ();
      var headerParams = new Dictionary<string, string> ();
      var formParams = new Dictionary<string, string> ();
      var fileParams = new Dictionary<string, FileParameter> ();

      if (request.skip != null){
        queryParams.Add ("$skip", Utils.ParameterToString (request.skip)); // query parameter
      }
      // skipToken is a string, so an empty string is not null and is sent as "$skipToken=" with an
      // empty value.
      if (request.skipToken != null){
        queryParams.Add ("$skipToken", Utils.ParameterToString (request.skipToken)); // query parameter
      }
      if (request.top != null){
        queryParams.Add ("$top", Utils.ParameterToString (request.top)); // query parameter
      }
      if (request.filter != null){
        queryParams.Add ("$filter", Utils.ParameterToString (request.filter)); // query parameter
      }
      if (request.orderby != null){
        queryParams.Add ("$orderby", Utils.ParameterToString (request.orderby)); // query parameter
      }
      if (request.expand != null){
        queryParams.Add ("$expand", Utils.ParameterToString (request.expand)); // query parameter
      }
      // Unlike the other options, this key has no "$" prefix. The whole string goes as one value,
      // so any list format is whatever the caller put in it.
      if (request.participants != null){
        queryParams.Add ("participants", Utils.ParameterToString (request.participants)); // query parameter
      }
      if (options != null) {
        if (options.HeaderParams != null) {
          // Same merge as in GetUserConversationById: method-built entries win on duplicate keys,
          // and caller-only keys are added.
          headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
        }

        if (options.QueryParams != null) {
          // Example: request.orderby "createdAt desc" and options "$orderby" = "name" leave
          // "$orderby" = "createdAt desc".
          queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
        }
      }

      // The response is typed as UserConversationCollection; the timeout rule is the same as
      // above.
      var response = await serviceRequester.Request<UserConversationCollection>(new HttpRequest
        {
          Path = path,
          Method = Method.GET,
          HeaderParams = headerParams,
          QueryParams = queryParams,
          FormParams = formParams,
          FileParams = fileParams,
          TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
        }
      );
      // The error mapping matches the other methods; only the method name in the message differs.
      if (response.StatusCode >= System.Net.HttpStatusCode.BadRequest) {
        throw new ApiException((int)response.StatusCode, "Error calling GetUserConversations: " + response.Content, response.Content);
      } else if ((int)response.StatusCode == 0) {
        throw new ApiException((int)response.StatusCode, "Error calling GetUserConversations: " + response.ErrorMessage, response.ErrorMessage);
      }

      return response;
    }
    /// <summary>
    /// Lists mentions of a user. It follows the same steps with one path id and the same paging and
    /// filter options as GetUserConversations, plus an includeHere flag in place of participants.
    /// </summary>
    public async System.Threading.Tasks.Task<HttpResponse<UserMentionsCollection>> GetUserMentions (GetUserMentionsRequest request, HttpRequest options = null)
    {
      // verify the required parameter 'userId' is set
      if (request.userId == null) throw new ApiException (400, "Missing required parameter 'userId' when calling GetUserMentions");

      var path = "/users/{userId}/mentions";


      path = path.Replace ("{format}", "json");
      // Example: userId "u1" gives "/users/u1/mentions".
      path = path.Replace ("{" + "userId" + "}", Utils.ParameterToString (request.userId));

      var queryParams = new Dictionary<string, string> ();
      var headerParams = new Dictionary<string, string> ();
      var formParams = new Dictionary<string, string> ();
      var fileParams = new Dictionary<string, FileParameter> ();

      if (request.skip != null){
        queryParams.Add ("$skip", Utils.ParameterToString (request.skip)); // query parameter
      }
      if (request.skipToken != null){
        queryParams.Add ("$skipToken", Utils.ParameterToString (request.skipToken)); // query parameter
      }
      if (request.top != null){
        queryParams.Add ("$top", Utils.ParameterToString (request.top)); // query parameter
      }
      if (request.filter != null){
        queryParams.Add ("$filter", Utils.ParameterToString (request.filter)); // query parameter
      }
      if (request.orderby != null){
        queryParams.Add ("$orderby", Utils.ParameterToString (request.orderby)); // query parameter
      }
      if (request.expand != null){
        queryParams.Add ("$expand", Utils.ParameterToString (request.expand)); // query parameter
      }
      // includeHere is Nullable<bool>, so false is still sent; only null omits the parameter.
      if (request.includeHere != null){
        queryParams.Add ("includeHere", Utils.ParameterToString (request.includeHere)); // query parameter
      }
      if (options != null) {
        if (options.HeaderParams != null) {
          headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
        }

        if (options.QueryParams != null) {
          // Merge precedence is the same as in the other methods, so a caller cannot override
          // includeHere through options when the request sets it.
          queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
        }
      }

      // The response is typed as UserMentionsCollection.
      var response = await serviceRequester.Request<UserMentionsCollection>(new HttpRequest
        {
          Path = path,
          Method = Method.GET,
          HeaderParams = headerParams,
          QueryParams = queryParams,
          FormParams = formParams,
          FileParams = fileParams,
          TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
        }
      );
      // Statuses of 400 and above throw with the body; status 0 throws with ErrorMessage in the
      // next branch.
      if (response.StatusCode >= System.Net.HttpStatusCode.BadRequest) {
        throw new ApiException((int)response.StatusCode, "Error calling GetUserMentions: " + response.Content, response.Content);
      } else if ((int)response.StatusCode == 0) {
        throw new ApiException((int)response.StatusCode, "Error calling GetUserMentions: " + response.ErrorMessage, response.ErrorMessage);
      }

      // Statuses below 400 and other than zero reach the caller as the response object.
      return response;
    }

    /// <summary>
    /// Nested request classes follow, each a mutable set of auto-properties with no validation.
    /// Outside the class they are named as ChatService.DeleteAttachmentRequest and so on. Checks
    /// for required values happen only in the methods that read them.
    /// </summary>
    public class DeleteAttachmentRequest {
      public string conversationId {
        get;
        set;
      }
      public string attachmentId {
        get;
        set;
      }
    }
    public class GetAttachmentRequest {
      public string conversationId {
        get;
        set;
      }
      public string attachmentId {
        get;
        set;
      }
    }
    public class GetAttachmentMetaRequest {
      public string conversationId {
        get;
        set;
      }
      public string attachmentId {
        get;
        set;
      }
      /// <summary>
      /// Nullable&lt;DateTime&gt;, so leaving it null is how "no expiry given" is expressed in this
      /// class.
      /// </summary>
      public Nullable<DateTime>  signedUrlExpiry {
        get;
        set;
      }
    }
    public class GetAttachmentsRequest {
      public string conversationId {
        get;
        set;
      }
      public Nullable<int>  skip {
        get;
        set;
      }
      public string skipToken {
        get;
        set;
      }
      public Nullable<int>  top {
        get;
        set;
      }
      public string filter {
        get;
        set;
      }
      public string orderby {
        get;
        set;
      }
      public string search {
        get;
        set;
      }
      public string select {
        get;
        set;
      }
    }
    public class UpdateAttachmentRequest {
      public string conversationId {
        get;
        set;
      }
      public string attachmentId {
        get;
        set;
      }
      /// <summary>
      /// The body is raw bytes here, while the meta update below takes a typed
      /// AttachmentPutRequest.
      /// </summary>
      public byte[] body {
        get;
        set;
      }
    }
    public class UpdateAttachmentMetaRequest {
      public string conversationId {
        get;
        set;
      }
      public string attachmentId {
        get;
        set;
      }
      public AttachmentPutRequest body {
        get;
        set;
      }
    }
    /// <summary>
    /// Holds only a body; it has no id property, unlike most other request classes.
    /// </summary>
    public class CreateCommandRequest {
      public CommandCreateRequest body {
        get;
        set;
      }
    }
    public class DeleteCommandRequest {
      public string commandId {
        get;
        set;
      }
    }
    public class ExecuteCommandRequest {
      public string commandId {
        get;
        set;
      }
      public CommandExecuteRequest body {
        get;
        set;
      }
    }
    public class GetCommandRequest {
      public string commandId {
        get;
        set;
      }
    }
    /// <summary>
    /// conversationId is an ordinary optional property here, next to the paging and filter options.
    /// </summary>
    public class GetCommandsRequest {
      public Nullable<int>  skip {
        get;
        set;
      }
      public Nullable<int>  top {
        get;
        set;
      }
      public string filter {
        get;
        set;
      }
      public string orderby {
        get;
        set;
      }
      public string conversationId {
        get;
        set;
      }
      public string select {
        get;
        set;
      }
    }
    public class UpdateCommandRequest {
      public string commandId {
        get;
        set;
      }
      public CommandPutRequest body {
        get;
        set;
      }
    }
    public class CreateConversationRequest {
      public ConversationPostRequest body {
        get;
        set;
      }
    }
    public class DeleteConversationRequest {
      public string conversationId {
        get;
        set;
      }
    }
    public class GetConversationRequest {
      public string conversationId {
        get;
        set;
      }
    }
    /// <summary>
    /// The paging properties are Nullable&lt;int&gt; and the filter-style properties are strings,
    /// so each can be left null to mean "not set".
    /// </summary>
    public class GetConversationsRequest {
      public Nullable<int>  skip {
        get;
        set;
      }
      public string skipToken {
        get;
        set;
      }
      public Nullable<int>  top {
        get;
        set;
      }
      public string filter {
        get;
        set;
      }
      public string orderby {
        get;
        set;
      }
      public string search {
        get;
        set;
      }
      public string select {
        get;
        set;
      }
      public string expand {
        get;
        set;
      }
      public string participants {
        get;
        set;
      }
    }
    public class PostTranscriptsRequest {
      public string conversationId {
        get;
        set;
      }
      public TranscriptPostRequest body {
        get;
        set;
      }
    }
    /// <summary>
    /// Has no conversationId; it carries only search, paging, filter and expand values.
    /// </summary>
    public class SearchContentRequest {
      public Nullable<int>  skip {
        get;
        set;
      }
      public Nullable<int>  top {
        get;
        set;
      }
      public string search {
        get;
        set;
      }
      public string filter {
        get;
        set;
      }
      public string expand {
        get;
        set;
      }
    }
    public class UpdateConversationRequest {
      public string conversationId {
        get;
        set;
      }
      public ConversationPutRequest body {
        get;
        set;
      }
    }
    public class CreateMessageRequest {
      public string conversationId {
        get;
        set;
      }
      public MessagePostRequest body {
        get;
        set;
      }
    }
    public class DeleteMessageRequest {
      public string conversationId {
        get;
        set;
      }
      public string messageId {
        get;
        set;
      }
    }
    public class GetMessageRequest {
      public string conversationId {
        get;
        set;
      }
      public string messageId {
        get;
        set;
      }
      public string select {
        get;
        set;
      }
      public string expand {
        get;
        set;
      }
    }
    public class GetMessagesRequest {
      public string conversationId {
        get;
        set;
      }
      public string skipToken {
        get;
        set;
      }
      public Nullable<int>  skip {
        get;
        set;
      }
      public Nullable<int>  top {
        get;
        set;
      }
      public string filter {
        get;
        set;
      }
      public string orderby {
        get;
        set;
      }
      public string search {
        get;
        set;
      }
      public string select {
        get;
        set;
      }
      public string expand {
        get;
        set;
      }
    }
    public class GetRepliesRequest {
      public string conversationId {
        get;
        set;
      }
      public string messageId {
        get;
        set;
      }
      public Nullable<int>  skip {
        get;
        set;
      }
      public string skipToken {
        get;
        set;
      }
      public Nullable<int>  top {
        get;
        set;
      }
      public string filter {
        get;
        set;
      }
      public string orderby {
        get;
        set;
      }
      public string select {
        get;
        set;
      }
    }
    public class UpdateMessageRequest {
      public string conversationId {
        get;
        set;
      }
      public string messageId {
        get;
        set;
      }
      public MessagePutRequest body {
        get;
        set;
      }
    }
    /// <summary>
    /// Identifies one status entry by three ids: conversation, message and participant.
    /// </summary>
    public class GetMessageStatusRequest {
      public string conversationId {
        get;
        set;
      }
      public string messageId {
        get;
        set;
      }
      public string participantId {
        get;
        set;
      }
    }
    public class GetMessageStatusesRequest {
      public string conversationId {
        get;
        set;
      }
      public string messageId {
        get;
        set;
      }
      public Nullable<int>  skip {
        get;
        set;
      }
      public string skipToken {
        get;
        set;
      }
      public Nullable<int>  top {
        get;
        set;
      }
      public string filter {
        get;
        set;
      }
      public string orderby {
        get;
        set;
      }
      public string select {
        get;
        set;
      }
    }
    /// <summary>
    /// Same three ids as GetMessageStatusRequest plus a typed body.
    /// </summary>
    public class PutMessageStatusRequest {
      public string conversationId {
        get;
        set;
      }
      public string messageId {
        get;
        set;
      }
      public string participantId {
        get;
        set;
      }
      public MessageStatusPutRequest body {
        get;
        set;
      }
    }
    public class CreateParticipantRequest {
      public string conversationId {
        get;
        set;
      }
      public ParticipantPostRequest body {
        get;
        set;
      }
    }
    public class DeleteParticipantRequest {
      public string conversationId {
        get;
        set;
      }
      public string participantId {
        get;
        set;
      }
    }
    public class GetParticipantRequest {
      public string conversationId {
        get;
        set;
      }
      public string participantId {
        get;
        set;
      }
    }
    public class GetParticipantsRequest {
      public string conversationId {
        get;
        set;
      }
      public Nullable<int>  skip {
        get;
        set;
      }
      public string skipToken {
        get;
        set;
      }
      public Nullable<int>  top {
        get;
        set;
      }
      public string filter {
        get;
        set;
      }
      public string orderby {
        get;
        set;
      }
      public string select {
        get;
        set;
      }
    }
    /// <summary>
    /// The body is a ParticipantPostTypingAction rather than a put or post request model.
    /// </summary>
    public class SendParticipantTypingRequest {
      public string conversationId {
        get;
        set;
      }
      public string participantId {
        get;
        set;
      }
      public ParticipantPostTypingAction body {
        get;
        set;
      }
    }
    public class UpdateParticipantRequest {
      public string conversationId {
        get;
        set;
      }
      public string participantId {
        get;
        set;
      }
      public ParticipantPutRequest body {
        get;
        set;
      }
    }
    public class CreateReactionRequest {
      public string conversationId {
        get;
        set;
      }
      public string messageId {
        get;
        set;
      }
      public ReactionPostRequest body {
        get;
        set;
      }
    }
    public class DeleteReactionRequest {
      public string conversationId {
        get;
        set;
      }
      public string messageId {
        get;
        set;
      }
      public string reactionId {
        get;
        set;
      }
    }
    public class GetMessagesReactionsRequest {
      public string conversationId {
        get;
        set;
      }
      public string messageId {
        get;
        set;
      }
      public Nullable<int>  skip {
        get;
        set;
      }
      public string skipToken {
        get;
        set;
      }
      public Nullable<int>  top {
        get;
        set;
      }
      public string filter {
        get;
        set;
      }
      public string orderby {
        get;
        set;
      }
      public string select {
        get;
        set;
      }
    }
    public class GetReactionRequest {
      public string conversationId {
        get;
        set;
      }
      public string messageId {
        get;
        set;
      }
      public string reactionId {
        get;
        set;
      }
    }
    public class UpdateReactionRequest {
      public string conversationId {
        get;
        set;
      }
      public string messageId {
        get;
        set;
      }
      public string reactionId {
        get;
        set;
      }
      public ReactionPutRequest body {
        get;
        set;
      }
    }
    /// <summary>
    /// GetSpecRequest and GetStatusRequest have no members, so an instance only marks which
    /// operation is meant.
    /// </summary>
    public class GetSpecRequest {
    }
    public class GetStatusRequest {
    }
    public class CreateTagRequest {
      public string conversationId {
        get;
        set;
      }
      public TagPostRequest body {
        get;
        set;
      }
    }
    public class DeleteTagRequest {
      public string conversationId {
        get;
        set;
      }
      public string tagId {
        get;
        set;
      }
    }
    public class GetTagRequest {
      public string conversationId {
        get;
        set;
      }
      public string tagId {
        get;
        set;
      }
    }
    public class GetTagsRequest {
      public string conversationId {
        get;
        set;
      }
      public Nullable<int>  skip {
        get;
        set;
      }
      public string skipToken {
        get;
        set;
      }
      public Nullable<int>  top {
        get;
        set;
      }
      public string search {
        get;
        set;
      }
      public string orderby {
        get;
        set;
      }
      public string select {
        get;
        set;
      }
      public string filter {
        get;
        set;
      }
    }
    public class UpdateTagRequest {
      public string conversationId {
        get;
        set;
      }
      public string tagId {
        get;
        set;
      }
      public TagPutRequest body {
        get;
        set;
      }
    }
    /// <summary>
    /// languageCode is a plain string alongside the conversation and message ids.
    /// </summary>
    public class GetTranslationRequest {
      public string conversationId {
        get;
        set;
      }
      public string messageId {
        get;
        set;
      }
      public string languageCode {
        get;
        set;
      }
      public string select {
        get;
        set;
      }
    }
    public class GetTranslationsRequest {
      public string conversationId {
        get;
        set;
      }
      public string messageId {
        get;
        set;
      }
      public Nullable<int>  skip {
        get;
        set;
      }
      public string skipToken {
        get;
        set;
      }
      public Nullable<int>  top {
        get;
        set;
      }
      public string filter {
        get;
        set;
      }
      public string orderby {
        get;
        set;
      }
      public string select {
        get;
        set;
      }
    }
    /// <summary>
    /// Input to GetUserConversationById: conversationId and userId are required there, and the four
    /// remaining properties map to $skip, $top, $filter and $expand.
    /// </summary>
    public class GetUserConversationByIdRequest {
      public string conversationId {
        get;
        set;
      }
      public string userId {
        get;
        set;
      }
      /// <summary>
      /// A value of 0 counts as set and is sent; only null omits "$skip".
      /// </summary>
      public Nullable<int>  skip {
        get;
        set;
      }
      public Nullable<int>  top {
        get;
        set;
      }
      public string filter {
        get;
        set;
      }
      /// <summary>
      /// Sent as "$expand" when not null.
      /// </summary>
      public string expand {
        get;
        set;
      }
    }
    /// <summary>
    /// Input to GetUserConversations: userId is required; the rest map to "$"-prefixed query keys,
    /// except participants.
    /// </summary>
    public class GetUserConversationsRequest {
      public string userId {
        get;
        set;
      }
      public Nullable<int>  skip {
        get;
        set;
      }
      public string skipToken {
        get;
        set;
      }
      public Nullable<int>  top {
        get;
        set;
      }
      public string filter {
        get;
        set;
      }
      public string orderby {
        get;
        set;
      }
      public string expand {
        get;
        set;
      }
      /// <summary>
      /// Sent under the key "participants" with no "$" prefix.
      /// </summary>
      public string participants {
        get;
        set;
      }
    }
    /// <summary>
    /// Input to GetUserMentions: userId is required; the other properties are optional query
    /// values.
    /// </summary>
    public class GetUserMentionsRequest {
      public string userId {
        get;
        set;
      }
      public Nullable<int>  skip {
        get;
        set;
      }
      public string skipToken {
        get;
        set;
      }
      public Nullable<int>  top {
        get;
        set;
      }
      public string filter {
        get;
        set;
      }
      public string orderby {
        get;
        set;
      }
      public string expand {
        get;
        set;
      }
      /// <summary>
      /// Nullable&lt;bool&gt;: true and false are both sent as "includeHere", and null omits it.
      /// </summary>
      public Nullable<bool>  includeHere {
        get;
        set;
      }
    }
  }
}
