/*
 * Wraps six chat REST calls on the partial ChatService: reading and listing a conversation's
 * participants, posting a typing notification, updating a participant, and adding or deleting a
 * message reaction. Every method runs the same sequence. It checks required request fields and
 * throws ApiException with code 400 before any network call. It then fills placeholders in a path
 * template, builds header and query dictionaries, folds in the caller's options, and hands a
 * single HttpRequest to the shared serviceRequester field. The awaited response is returned
 * unchanged unless its status is zero or at least 400; in those cases an ApiException carries the
 * code and either the body or the error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using JalreNo.Chat.Generated.Model;
using RestSharp;

namespace JalreNo.Chat.Generated {
  public partial class ChatService {

    /// <summary>
    /// Gets the participant with the given id
    /// </summary>
    /// <returns>The participant</returns>
    /// <exception cref="JalreNo.Chat.Generated.Client.ApiException"></exception>
    public async System.Threading.Tasks.Task<HttpResponse<Model.Participant>> GetParticipant (GetParticipantRequest request, HttpRequest options = null) {
      // verify the required parameter 'conversationId' is set
      if (request.conversationId == null) throw new ApiException(400, "Missing required parameter 'conversationId' when calling GetParticipant");
      // verify the required parameter 'participantId' is set
      if (request.participantId == null) throw new ApiException(400, "Missing required parameter 'participantId' when calling GetParticipant");
      // Placeholders are filled by plain string replacement, so each id lands in the path exactly
      // as Utils.ParameterToString renders it. A null id never gets this far because of the checks
      // above, while a null request fails with NullReferenceException on the first check rather
      // than ApiException.
      var path = "/conversations/{conversationId}/participants/{participantId}";
      // The template holds no {format} token, so this replacement leaves the path unchanged.
      path = path.Replace("{format}", "json");
      path = path.Replace("{" + "conversationId" + "}", Utils.ParameterToString(request.conversationId));
      path = path.Replace("{" + "participantId" + "}", Utils.ParameterToString(request.participantId));

      
      // Form and file dictionaries stay empty for this GET but are passed to HttpRequest as empty
      // collections rather than null.
      var queryParams = new Dictionary<string, string>();
      var headerParams = new Dictionary<string, string>();
      var formParams = new Dictionary<string, string>();
      var fileParams = new Dictionary<string, RestSharp.FileParameter>();
      // When options are given, their entries are appended after the locally built ones and
      // grouped by key, keeping the first value for each key. Both local dictionaries are empty
      // here, so every option entry passes through, and a null HeaderParams or QueryParams counts
      // as empty. Keys are compared with the default string comparison, so keys differing only in
      // case are kept as separate entries.
      if (options != null) {
        
        // Override headers
        headerParams = headerParams
          .Concat(options.HeaderParams ?? new Dictionary<string, string>())
          .GroupBy(d => d.Key)
          .ToDictionary(d => d.Key, d => d.First().Value);
        
        // Override parameters
        queryParams = queryParams
          .Concat(options.QueryParams ?? new Dictionary<string, string>())
          .GroupBy(d => d.Key)
          .ToDictionary(d => d.Key, d => d.First().Value);
      }
      

      // Only the path, the method, the merged dictionaries and the timeout travel with the
      // request; no other member of options is read. Without options the timeout is sent as 0, and
      // what that value means is decided inside serviceRequester.
      HttpResponse<Model.Participant> response = await serviceRequester.Request<Model.Participant>(
        new HttpRequest {
          Path = path,
          Method = Method.GET,
          HeaderParams = headerParams,
          QueryParams = queryParams,
          FormParams = formParams,
          FileParams = fileParams,
          
          TimeoutMilliseconds = options != null ? options.TimeoutMilliseconds : 0
        }
      );
      // A status of 400 or above becomes an ApiException carrying the numeric code and the raw
      // response body, which appears both in the message and as a separate argument so callers can
      // inspect the server's error content.
      if (response.StatusCode >= (System.Net.HttpStatusCode)400) {
        throw new ApiException ((int)response.StatusCode, "Error calling GetParticipant: " + response.Content, response.Content);
      } else if (response.StatusCode == (System.Net.HttpStatusCode)0) {
        // Zero is not an HTTP status, so this branch reports response.ErrorMessage instead of the
        // body.
        throw new ApiException ((int)response.StatusCode, "Error calling GetParticipant: " + response.ErrorMessage, response.ErrorMessage);
      }
      // Statuses from 1 through 399, including redirects, reach this point and are returned
      // without further checks, leaving the caller to read the typed participant from the
      // response.
      return response;
    }

    /// <summary>
    /// Returns a collection of participants from the given conversation
    /// </summary>
    /// <returns>A collection of participants</returns>
    /// <exception cref="JalreNo.Chat.Generated.Client.ApiException"></exception>
    public async System.Threading.Tasks.Task<HttpResponse<Model.ParticipantCollection>> GetParticipants (GetParticipantsRequest request, HttpRequest options = null) {
      // verify the required parameter 'conversationId' is set
      if (request.conversationId == null) throw new ApiException(400, "Missing required parameter 'conversationId' when calling GetParticipants");
      // Listing needs only conversationId, so one placeholder is replaced; no participant id is
      // involved.
      var path = "/conversations/{conversationId}/participants";
      path = path.Replace("{format}", "json");
      path = path.Replace("{" + "conversationId" + "}", Utils.ParameterToString(request.conversationId));

      
      var queryParams = new Dictionary<string, string>();
      var headerParams = new Dictionary<string, string>();
      var formParams = new Dictionary<string, string>();
      var fileParams = new Dictionary<string, RestSharp.FileParameter>();
      // Each paging or shaping value is added to the query string only when it is set, under the
      // literal $-prefixed key shown, so an unset field leaves that parameter out of the request
      // entirely.
      if (request.skip != null) queryParams.Add("$skip", Utils.ParameterToString(request.skip)); // query parameter
      if (request.skipToken != null) queryParams.Add("$skipToken", Utils.ParameterToString(request.skipToken)); // query parameter
      if (request.top != null) queryParams.Add("$top", Utils.ParameterToString(request.top)); // query parameter
      if (request.filter != null) queryParams.Add("$filter", Utils.ParameterToString(request.filter)); // query parameter
      if (request.orderby != null) queryParams.Add("$orderby", Utils.ParameterToString(request.orderby)); // query parameter
      if (request.select != null) queryParams.Add("$select", Utils.ParameterToString(request.select)); // query parameter
      // The request's own query entries come before the options entries, so a key present in both
      // keeps the request's value. For example, with request.top = 10 and options.QueryParams
      // holding "$top" = "50", the grouped dictionary keeps the value produced by
      // ParameterToString(10) and drops the 50. Option keys not set on the request are simply
      // added.
      if (options != null) {
        
        // Override headers
        headerParams = headerParams
          .Concat(options.HeaderParams ?? new Dictionary<string, string>())
          .GroupBy(d => d.Key)
          .ToDictionary(d => d.Key, d => d.First().Value);
        
        // Override parameters
        queryParams = queryParams
          .Concat(options.QueryParams ?? new Dictionary<string, string>())
          .GroupBy(d => d.Key)
          .ToDictionary(d => d.Key, d => d.First().Value);
      }
      

      HttpResponse<Model.ParticipantCollection> response = await serviceRequester.Request<Model.ParticipantCollection>(
        new HttpRequest {
          Path = path,
          Method = Method.GET,
          HeaderParams = headerParams,
          QueryParams = queryParams,
          FormParams = formParams,
          FileParams = fileParams,
          
          TimeoutMilliseconds = options != null ? options.TimeoutMilliseconds : 0
        }
      );
      // Error mapping matches GetParticipant: codes of 400 and above report the body, and zero
      // reports ErrorMessage.
      if (response.StatusCode >= (System.Net.HttpStatusCode)400) {
        throw new ApiException ((int)response.StatusCode, "Error calling GetParticipants: " + response.Content, response.Content);
      } else if (response.StatusCode == (System.Net.HttpStatusCode)0) {
        throw new ApiException ((int)response.StatusCode, "Error calling GetParticipants: " + response.ErrorMessage, response.ErrorMessage);
      }
      // Each call makes exactly one request, so reaching results beyond this response with skip or
      // skipToken takes further calls by the caller.
      return response;
    }

    /// <summary>
    /// Sends a typing notification to notify other participants of an ongoing typing activity.
    /// </summary>
    /// <returns>The typing action</returns>
    /// <exception cref="JalreNo.Chat.Generated.Client.ApiException"></exception>
    public async System.Threading.Tasks.Task<HttpResponse<Model.ParticipantTypingAction>> SendParticipantTyping (SendParticipantTypingRequest request, HttpRequest options = null) {
      // verify the required parameter 'conversationId' is set
      if (request.conversationId == null) throw new ApiException(400, "Missing required parameter 'conversationId' when calling SendParticipantTyping");
      // verify the required parameter 'participantId' is set
      if (request.participantId == null) throw new ApiException(400, "Missing required parameter 'participantId' when calling SendParticipantTyping");
      // Unlike UpdateParticipant and CreateReaction, this method does not require body, so
      // request.body is serialized whether or not it is set.
      var path = "/conversations/{conversationId}/participants/{participantId}/typing";
      path = path.Replace("{format}", "json");
      path = path.Replace("{" + "conversationId" + "}", Utils.ParameterToString(request.conversationId));
      path = path.Replace("{" + "participantId" + "}", Utils.ParameterToString(request.participantId));

      
      var queryParams = new Dictionary<string, string>();
      var headerParams = new Dictionary<string, string>();
      var formParams = new Dictionary<string, string>();
      var fileParams = new Dictionary<string, RestSharp.FileParameter>();
      // The body is serialized once, before the options merge, and options have no way to replace
      // it.
      String postBody = Utils.Serialize(request.body); // http body (model) parameter
      if (options != null) {
        
        // Override headers
        headerParams = headerParams
          .Concat(options.HeaderParams ?? new Dictionary<string, string>())
          .GroupBy(d => d.Key)
          .ToDictionary(d => d.Key, d => d.First().Value);
        
        // Override parameters
        queryParams = queryParams
          .Concat(options.QueryParams ?? new Dictionary<string, string>())
          .GroupBy(d => d.Key)
          .ToDictionary(d => d.Key, d => d.First().Value);
      }
      

      // The serialized body goes out as PostBody with POST, while FormParams and FileParams are
      // sent empty alongside it.
      HttpResponse<Model.ParticipantTypingAction> response = await serviceRequester.Request<Model.ParticipantTypingAction>(
        new HttpRequest {
          Path = path,
          Method = Method.POST,
          HeaderParams = headerParams,
          QueryParams = queryParams,
          PostBody = postBody,
          FormParams = formParams,
          FileParams = fileParams,
          
          TimeoutMilliseconds = options != null ? options.TimeoutMilliseconds : 0
        }
      );
      if (response.StatusCode >= (System.Net.HttpStatusCode)400) {
        throw new ApiException ((int)response.StatusCode, "Error calling SendParticipantTyping: " + response.Content, response.Content);
      } else if (response.StatusCode == (System.Net.HttpStatusCode)0) {
        // As in the other methods, a zero status carries ErrorMessage, so the thrown exception's
        // detail comes from the transport layer rather than from the server's body.
        throw new ApiException ((int)response.StatusCode, "Error calling SendParticipantTyping: " + response.ErrorMessage, response.ErrorMessage);
      }
      // The returned response is typed as ParticipantTypingAction, which the caller reads after a
      // status between 1 and 399.
      return response;
    }

    /// <summary>
    /// Updates the participant with the given ID.
    /// </summary>
    /// <returns>The updated participant</returns>
    /// <exception cref="JalreNo.Chat.Generated.Client.ApiException"></exception>
    public async System.Threading.Tasks.Task<HttpResponse<Model.Participant>> UpdateParticipant (UpdateParticipantRequest request, HttpRequest options = null) {
      // verify the required parameter 'conversationId' is set
      if (request.conversationId == null) throw new ApiException(400, "Missing required parameter 'conversationId' when calling UpdateParticipant");
      // verify the required parameter 'participantId' is set
      if (request.participantId == null) throw new ApiException(400, "Missing required parameter 'participantId' when calling UpdateParticipant");
      // verify the required parameter 'body' is set
      if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling UpdateParticipant");
      // This is the same path GetParticipant reads from; the PUT method below is what turns the
      // call into an update.
      var path = "/conversations/{conversationId}/participants/{participantId}";
      path = path.Replace("{format}", "json");
      path = path.Replace("{" + "conversationId" + "}", Utils.ParameterToString(request.conversationId));
      path = path.Replace("{" + "participantId" + "}", Utils.ParameterToString(request.participantId));

      
      var queryParams = new Dictionary<string, string>();
      var headerParams = new Dictionary<string, string>();
      var formParams = new Dictionary<string, string>();
      var fileParams = new Dictionary<string, RestSharp.FileParameter>();
      // body was checked non-null above, so serialization here always receives a model.
      String postBody = Utils.Serialize(request.body); // http body (model) parameter
      if (options != null) {
        
        // Override headers
        headerParams = headerParams
          .Concat(options.HeaderParams ?? new Dictionary<string, string>())
          .GroupBy(d => d.Key)
          .ToDictionary(d => d.Key, d => d.First().Value);
        
        // Override parameters
        queryParams = queryParams
          .Concat(options.QueryParams ?? new Dictionary<string, string>())
          .GroupBy(d => d.Key)
          .ToDictionary(d => d.Key, d => d.First().Value);
      }
      

      // The full serialized body is sent with PUT, and the response is typed with the same
      // Participant model that GetParticipant returns.
      HttpResponse<Model.Participant> response = await serviceRequester.Request<Model.Participant>(
        new HttpRequest {
          Path = path,
          Method = Method.PUT,
          HeaderParams = headerParams,
          QueryParams = queryParams,
          PostBody = postBody,
          FormParams = formParams,
          FileParams = fileParams,
          
          TimeoutMilliseconds = options != null ? options.TimeoutMilliseconds : 0
        }
      );
      // A rejected update surfaces the status code and the server's body, so validation messages
      // from the server reach the caller through the ApiException.
      if (response.StatusCode >= (System.Net.HttpStatusCode)400) {
        throw new ApiException ((int)response.StatusCode, "Error calling UpdateParticipant: " + response.Content, response.Content);
      } else if (response.StatusCode == (System.Net.HttpStatusCode)0) {
        throw new ApiException ((int)response.StatusCode, "Error calling UpdateParticipant: " + response.ErrorMessage, response.ErrorMessage);
      }
      return response;
    }

    /// <summary>
    /// Reacts to a message.
    /// </summary>
    /// <returns>The created reaction</returns>
    /// <exception cref="JalreNo.Chat.Generated.Client.ApiException"></exception>
    public async System.Threading.Tasks.Task<HttpResponse<Model.Reaction>> CreateReaction (CreateReactionRequest request, HttpRequest options = null) {
      // verify the required parameter 'conversationId' is set
      if (request.conversationId == null) throw new ApiException(400, "Missing required parameter 'conversationId' when calling CreateReaction");
      // verify the required parameter 'messageId' is set
      if (request.messageId == null) throw new ApiException(400, "Missing required parameter 'messageId' when calling CreateReaction");
      // verify the required parameter 'body' is set
      if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling CreateReaction");
      // Reactions sit under a message, so both conversationId and messageId fill the template, and
      // body must be set before any request is built.
      var path = "/conversations/{conversationId}/messages/{messageId}/reactions";
      path = path.Replace("{format}", "json");
      path = path.Replace("{" + "conversationId" + "}", Utils.ParameterToString(request.conversationId));
      path = path.Replace("{" + "messageId" + "}", Utils.ParameterToString(request.messageId));

      
      var queryParams = new Dictionary<string, string>();
      var headerParams = new Dictionary<string, string>();
      var formParams = new Dictionary<string, string>();
      var fileParams = new Dictionary<string, RestSharp.FileParameter>();
      // Serialization happens only after all three required checks pass, so a missing field never
      // triggers a call to Utils.Serialize.
      String postBody = Utils.Serialize(request.body); // http body (model) parameter
      if (options != null) {
        
        // Override headers
        headerParams = headerParams
          .Concat(options.HeaderParams ?? new Dictionary<string, string>())
          .GroupBy(d => d.Key)
          .ToDictionary(d => d.Key, d => d.First().Value);
        
        // Override parameters
        queryParams = queryParams
          .Concat(options.QueryParams ?? new Dictionary<string, string>())
          .GroupBy(d => d.Key)
          .ToDictionary(d => d.Key, d => d.First().Value);
      }
      

      // POST goes to the message's reactions collection path, and the response is typed as
      // Reaction.
      HttpResponse<Model.Reaction> response = await serviceRequester.Request<Model.Reaction>(
        new HttpRequest {
          Path = path,
          Method = Method.POST,
          HeaderParams = headerParams,
          QueryParams = queryParams,
          PostBody = postBody,
          FormParams = formParams,
          FileParams = fileParams,
          
          TimeoutMilliseconds = options != null ? options.TimeoutMilliseconds : 0
        }
      );
      if (response.StatusCode >= (System.Net.HttpStatusCode)400) {
        throw new ApiException ((int)response.StatusCode, "Error calling CreateReaction: " + response.Content, response.Content);
      } else if (response.StatusCode == (System.Net.HttpStatusCode)0) {
        throw new ApiException ((int)response.StatusCode, "Error calling CreateReaction: " + response.ErrorMessage, response.ErrorMessage);
      }
      // A normal return means the status was between 1 and 399; no check is made that it was
      // specifically a creation status.
      return response;
    }

    /// <summary>
    /// This will delete a reaction.
    /// </summary>
    /// <exception cref="JalreNo.Chat.Generated.Client.ApiException"></exception>
    public async System.Threading.Tasks.Task<HttpResponse<object>> DeleteReaction (DeleteReactionRequest request, HttpRequest options = null) {
      // verify the required parameter 'conversationId' is set
      if (request.conversationId == null) throw new ApiException(400, "Missing required parameter 'conversationId' when calling DeleteReaction");
      // verify the required parameter 'messageId' is set
      if (request.messageId == null) throw new ApiException(400, "Missing required parameter 'messageId' when calling DeleteReaction");
      // verify the required parameter 'reactionId' is set
      if (request.reactionId == null) throw new ApiException(400, "Missing required parameter 'reactionId' when calling DeleteReaction");
      // All three ids are required, and each fills its own placeholder, so a reaction is addressed
      // only through its full conversation and message path.
      var path = "/conversations/{conversationId}/messages/{messageId}/reactions/{reactionId}";
      path = path.Replace("{format}", "json");
      path = path.Replace("{" + "conversationId" + "}", Utils.ParameterToString(request.conversationId));
      path = path.Replace("{" + "messageId" + "}", Utils.ParameterToString(request.messageId));
      path = path.Replace("{" + "reactionId" + "}", Utils.ParameterToString(request.reactionId));

      
      var queryParams = new Dictionary<string, string>();
      var headerParams = new Dictionary<string, string>();
      var formParams = new Dictionary<string, string>();
      var fileParams = new Dictionary<string, RestSharp.FileParameter>();
      // There is no body or query parameter of its own, so after the merge the query string
      // contains only entries supplied through options.
      if (options != null) {
        
        // Override headers
        headerParams = headerParams
          .Concat(options.HeaderParams ?? new Dictionary<string, string>())
          .GroupBy(d => d.Key)
          .ToDictionary(d => d.Key, d => d.First().Value);
        
        // Override parameters
        queryParams = queryParams
          .Concat(options.QueryParams ?? new Dictionary<string, string>())
          .GroupBy(d => d.Key)
          .ToDictionary(d => d.Key, d => d.First().Value);
      }
      

      // DELETE is sent without PostBody, and the response is typed as object, so no specific model
      // is read from it.
      HttpResponse<object> response = await serviceRequester.Request<object>(
        new HttpRequest {
          Path = path,
          Method = Method.DELETE,
          HeaderParams = headerParams,
          QueryParams = queryParams,
          FormParams = formParams,
          FileParams = fileParams,
          
          TimeoutMilliseconds = options != null ? options.TimeoutMilliseconds : 0
        }
      );
      // The same status mapping applies: at least 400 throws with the body, and zero throws with
      // ErrorMessage.
      if (response.StatusCode >= (System.Net.HttpStatusCode)400) {
        throw new ApiException ((int)response.StatusCode, "Error calling DeleteReaction: " + response.Content, response.Content);
      } else if (response.StatusCode == (System.Net.HttpStatusCode)0) {
        throw new ApiException ((int)response.StatusCode, "Error calling DeleteReaction: " + response.ErrorMessage, response.ErrorMessage);
      }
      // The caller mostly needs the absence of an exception; reaching this line means the deletion
      // request came back with a status between 1 and 399.
      return response;
    }
  }
}
