/*
 * Wraps a conversation REST API: each async method turns a typed request object into an
 * HttpRequest for the shared serviceRequester and turns HTTP failures into ApiException. The
 * methods follow one sequence: check required fields, fill the path template, collect query
 * parameters from the request, merge in the caller's headers and query parameters from options,
 * serialize a body for POST calls, send, then check the status code. Caller options contribute
 * only headers, query parameters and a timeout. Responses whose status lies between 1 and 399 are
 * handed back unchanged, so callers read the typed data from the returned HttpResponse.
 */
using RestSharp;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;
using Newtonsoft.Json;
using System.Linq;
using JalreNo.Chat.Generated.Model;

namespace JalreNo.Chat.Generated
{
  public partial class ChatService 
	{
		/// <summary>
		/// Creates a conversation by POSTing the serialized request.body to /conversations and
		/// returns the response typed as Conversation. A null body is rejected with
		/// ApiException(400) before any network call; a null request itself fails with a
		/// NullReferenceException at that same check.
		/// </summary>
		public async Task<HttpResponse<Conversation>> CreateConversation(CreateConversationRequest request, HttpRequest options = null)
		{
			// verify the required parameter 'body' is set
        	if (request.body == null)
            	throw new ApiException(400, "Missing required parameter 'body' when calling CreateConversation");
			var path = "/conversations";
			path = path.Replace("{format}", "json");
			
			// The form and file dictionaries are never filled in this method or its siblings; they
			// are passed on as empty, non-null collections.
			var queryParams = new Dictionary<String, String>();
			var headerParams = new Dictionary<String, String>();
			var formParams = new Dictionary<String, String>();
			var fileParams = new Dictionary<String, FileParameter>();
			// postBody starts null and is replaced by the serialized body below; the GET and
			// DELETE methods declare no body at all and leave PostBody unset.
			String postBody = null;

			// Only HeaderParams, QueryParams and TimeoutMilliseconds are read from options; any
			// Path, Method or PostBody set on it is ignored, since each method builds its own.
			if (options != null)
			{
				// Concat puts this method's own entries first and GroupBy keeps the first value
				// for each key, so on a duplicate key the method's value wins over the caller's.
				// Both dictionaries are still empty here, so the caller's headers and query
				// parameters are copied over unchanged.
				if (options.HeaderParams != null) { headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value); }
				if (options.QueryParams != null) { queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value); }
				
			}

			// body params
			postBody = Utils.Serialize(request.body);


			// TimeoutMilliseconds falls back to 0 when no options object is given; how 0 is
			// interpreted is up to serviceRequester.
			HttpResponse<Conversation> response = await serviceRequester.Request<Conversation>(new HttpRequest
				                                                                            	{
					                                                                            	Path = path, 
					                                                                            	Method = Method.POST,
					                                                                            	HeaderParams = headerParams,
					                                                                            	QueryParams = queryParams,
					                                                                            	PostBody = postBody,
					                                                                            	FormParams = formParams,
					                                                                            	FileParams = fileParams,
                                                                                                    TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
					                                                                            }
			                                                                            	);
			
			// Any status of 400 or more throws with the response body in the message and as the
			// exception's extra data. A status of 0 means no HTTP status was received, so the
			// requester's ErrorMessage is reported instead. Statuses 1 to 399, redirects included,
			// fall through to the return.
			if ((int) response.StatusCode >= 400)
        	    throw new ApiException((int) response.StatusCode, "Error calling CreateConversation: " + response.Content, response.Content);
        	else if ((int)response.StatusCode == 0)
                throw new ApiException((int) response.StatusCode, "Error calling CreateConversation: " + response.ErrorMessage, response.ErrorMessage);

			return response;
		}

		/// <summary>
		/// Deletes one conversation by id with DELETE; the response body is typed only as object. A
		/// null conversationId throws ApiException(400) before anything is sent.
		/// </summary>
		public async Task<HttpResponse<object>> DeleteConversation(DeleteConversationRequest request, HttpRequest options = null)
		{
			// verify the required parameter 'conversationId' is set
        	if (request.conversationId == null)
            	throw new ApiException(400, "Missing required parameter 'conversationId' when calling DeleteConversation");
			var path = "/conversations/{conversationId}";
			path = path.Replace("{format}", "json");
			// The id is turned into text with Utils.ParameterToString and that text replaces the
			// {conversationId} placeholder in the path.
			path = path.Replace("{" + "conversationId" + "}", Utils.ParameterToString(request.conversationId));
			
			var queryParams = new Dictionary<String, String>();
			var headerParams = new Dictionary<String, String>();
			var formParams = new Dictionary<String, String>();
			var fileParams = new Dictionary<String, FileParameter>();

			if (options != null)
			{
				if (options.HeaderParams != null) { headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value); }
				if (options.QueryParams != null) { queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value); }
				
			}


			// Unlike the two POST methods, no PostBody is set on this request.
			HttpResponse<object> response = await serviceRequester.Request<object>(new HttpRequest
				                                                                            	{
					                                                                            	Path = path, 
					                                                                            	Method = Method.DELETE,
					                                                                            	HeaderParams = headerParams,
					                                                                            	QueryParams = queryParams,
					                                                                            	FormParams = formParams,
					                                                                            	FileParams = fileParams,
                                                                                                    TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
					                                                                            }
			                                                                            	);
			
			// Same failure rules as CreateConversation: 400 and above reports the body, 0 reports
			// ErrorMessage.
			if ((int) response.StatusCode >= 400)
        	    throw new ApiException((int) response.StatusCode, "Error calling DeleteConversation: " + response.Content, response.Content);
        	else if ((int)response.StatusCode == 0)
                throw new ApiException((int) response.StatusCode, "Error calling DeleteConversation: " + response.ErrorMessage, response.ErrorMessage);

			return response;
		}

		/// <summary>
		/// Reads one conversation by id with GET; it shares the path template with
		/// DeleteConversation and differs only in HTTP method and the typed Conversation result.
		/// </summary>
		public async Task<HttpResponse<Conversation>> GetConversation(GetConversationRequest request, HttpRequest options = null)
		{
			// verify the required parameter 'conversationId' is set
        	if (request.conversationId == null)
            	throw new ApiException(400, "Missing required parameter 'conversationId' when calling GetConversation");
			var path = "/conversations/{conversationId}";
			path = path.Replace("{format}", "json");
			path = path.Replace("{" + "conversationId" + "}", Utils.ParameterToString(request.conversationId));
			
			var queryParams = new Dictionary<String, String>();
			var headerParams = new Dictionary<String, String>();
			var formParams = new Dictionary<String, String>();
			var fileParams = new Dictionary<String, FileParameter>();

			if (options != null)
			{
				if (options.HeaderParams != null) { headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value); }
				if (options.QueryParams != null) { queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value); }
				
			}


			// The response is deserialized as Conversation by serviceRequester; this method only
			// checks the status.
			HttpResponse<Conversation> response = await serviceRequester.Request<Conversation>(new HttpRequest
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
			
			// An unknown id comes back as a 400-range status here and surfaces as ApiException
			// carrying the response body.
			if ((int) response.StatusCode >= 400)
        	    throw new ApiException((int) response.StatusCode, "Error calling GetConversation: " + response.Content, response.Content);
        	else if ((int)response.StatusCode == 0)
                throw new ApiException((int) response.StatusCode, "Error calling GetConversation: " + response.ErrorMessage, response.ErrorMessage);

			return response;
		}

		/// <summary>
		/// Lists conversations with GET /conversations. Nothing is required: every request field is
		/// optional, and only non-null ones become query parameters, so an all-null request sends a
		/// bare /conversations. A null request throws NullReferenceException at the first field
		/// read.
		/// </summary>
		public async Task<HttpResponse<ConversationCollection>> GetConversations(GetConversationsRequest request, HttpRequest options = null)
		{
			
			var path = "/conversations";
			path = path.Replace("{format}", "json");
			
			var queryParams = new Dictionary<String, String>();
			var headerParams = new Dictionary<String, String>();
			var formParams = new Dictionary<String, String>();
			var fileParams = new Dictionary<String, FileParameter>();

			// Keys use the $-prefixed OData query option names, except participants. queryParams
			// is new and each key is added at most once, so Add cannot hit a duplicate key here.
			if (request.skip != null) queryParams.Add("$skip", Utils.ParameterToString(request.skip)); // query parameter
			if (request.skipToken != null) queryParams.Add("$skipToken", Utils.ParameterToString(request.skipToken)); // query parameter
			if (request.top != null) queryParams.Add("$top", Utils.ParameterToString(request.top)); // query parameter
			if (request.filter != null) queryParams.Add("$filter", Utils.ParameterToString(request.filter)); // query parameter
			if (request.orderby != null) queryParams.Add("$orderby", Utils.ParameterToString(request.orderby)); // query parameter
			if (request.search != null) queryParams.Add("$search", Utils.ParameterToString(request.search)); // query parameter
			if (request.select != null) queryParams.Add("$select", Utils.ParameterToString(request.select)); // query parameter
			if (request.expand != null) queryParams.Add("$expand", Utils.ParameterToString(request.expand)); // query parameter
			if (request.participants != null) queryParams.Add("participants", Utils.ParameterToString(request.participants)); // query parameter

			// The merge runs after the request fields are added, so a request value beats one in
			// options.QueryParams. Example: request.top = 10 adds "$top" -> "10"; if
			// options.QueryParams also holds "$top" -> "50", GroupBy keeps the first, "10", and
			// the caller's value is dropped. Keys found only in options are added. Matching is
			// case-sensitive, so "$Top" from options would be sent alongside "$top".
			if (options != null)
			{
				if (options.HeaderParams != null) { headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value); }
				if (options.QueryParams != null) { queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value); }
				
			}


			// The result is typed as ConversationCollection; no paging is followed here, so a
			// caller wanting more pages calls again with skip or skipToken set.
			HttpResponse<ConversationCollection> response = await serviceRequester.Request<ConversationCollection>(new HttpRequest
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
			
			// Failure handling matches the other methods; a bad $filter or $orderby value rejected
			// by the server arrives as a 400-range status.
			if ((int) response.StatusCode >= 400)
        	    throw new ApiException((int) response.StatusCode, "Error calling GetConversations: " + response.Content, response.Content);
        	else if ((int)response.StatusCode == 0)
                throw new ApiException((int) response.StatusCode, "Error calling GetConversations: " + response.ErrorMessage, response.ErrorMessage);

			return response;
		}

		/// <summary>
		/// Posts a transcript body to an existing conversation. Both conversationId and body are
		/// required and are checked in that order, so when both are missing the error names
		/// conversationId.
		/// </summary>
		public async Task<HttpResponse<object>> PostTranscripts(PostTranscriptsRequest request, HttpRequest options = null)
		{
			// verify the required parameter 'conversationId' is set
        	if (request.conversationId == null)
            	throw new ApiException(400, "Missing required parameter 'conversationId' when calling PostTranscripts");

			// verify the required parameter 'body' is set
        	if (request.body == null)
            	throw new ApiException(400, "Missing required parameter 'body' when calling PostTranscripts");
			var path = "/conversations/{conversationId}/transcripts";
			path = path.Replace("{format}", "json");
			// Only the {conversationId} placeholder is filled; the fixed /transcripts suffix stays
			// as written.
			path = path.Replace("{" + "conversationId" + "}", Utils.ParameterToString(request.conversationId));
			
			var queryParams = new Dictionary<String, String>();
			var headerParams = new Dictionary<String, String>();
			var formParams = new Dictionary<String, String>();
			var fileParams = new Dictionary<String, FileParameter>();
			String postBody = null;

			if (options != null)
			{
				// Same merge as elsewhere; both dictionaries start empty, so caller headers and
				// query parameters pass through unchanged.
				if (options.HeaderParams != null) { headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value); }
				if (options.QueryParams != null) { queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value); }
				
			}

			// body params
			postBody = Utils.Serialize(request.body);


			// The response body is typed only as object, as in DeleteConversation.
			HttpResponse<object> response = await serviceRequester.Request<object>(new HttpRequest
				                                                                            	{
					                                                                            	Path = path, 
					                                                                            	Method = Method.POST,
					                                                                            	HeaderParams = headerParams,
					                                                                            	QueryParams = queryParams,
					                                                                            	PostBody = postBody,
					                                                                            	FormParams = formParams,
					                                                                            	FileParams = fileParams,
                                                                                                    TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
					                                                                            }
			                                                                            	);
			
			// A missing conversation or rejected transcript arrives as a 400-range status and
			// throws with the server's response body.
			if ((int) response.StatusCode >= 400)
        	    throw new ApiException((int) response.StatusCode, "Error calling PostTranscripts: " + response.Content, response.Content);
        	else if ((int)response.StatusCode == 0)
                throw new ApiException((int) response.StatusCode, "Error calling PostTranscripts: " + response.ErrorMessage, response.ErrorMessage);

			return response;
		}

		/// <summary>
		/// Searches conversation content with GET /conversations/content. It accepts fewer query
		/// options than GetConversations: only $skip, $top, $search, $filter and $expand are sent,
		/// each only when non-null, and none is required.
		/// </summary>
		public async Task<HttpResponse<SearchResultCollection>> SearchContent(SearchContentRequest request, HttpRequest options = null)
		{
			
			var path = "/conversations/content";
			path = path.Replace("{format}", "json");
			
			var queryParams = new Dictionary<String, String>();
			var headerParams = new Dictionary<String, String>();
			var formParams = new Dictionary<String, String>();
			var fileParams = new Dictionary<String, FileParameter>();

			if (request.skip != null) queryParams.Add("$skip", Utils.ParameterToString(request.skip)); // query parameter
			if (request.top != null) queryParams.Add("$top", Utils.ParameterToString(request.top)); // query parameter
			if (request.search != null) queryParams.Add("$search", Utils.ParameterToString(request.search)); // query parameter
			if (request.filter != null) queryParams.Add("$filter", Utils.ParameterToString(request.filter)); // query parameter
			if (request.expand != null) queryParams.Add("$expand", Utils.ParameterToString(request.expand)); // query parameter

			// Request fields are added before this merge, so for a key such as "$search" the
			// request's value wins over one in options.QueryParams.
			if (options != null)
			{
				if (options.HeaderParams != null) { headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value); }
				if (options.QueryParams != null) { queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value); }
				
			}


			// The result is typed as SearchResultCollection rather than ConversationCollection.
			HttpResponse<SearchResultCollection> response = await serviceRequester.Request<SearchResultCollection>(new HttpRequest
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
			
			// As in the other methods, only statuses 1 to 399 reach the return; everything else
			// throws ApiException.
			if ((int) response.StatusCode >= 400)
        	    throw new ApiException((int) response.StatusCode, "Error calling SearchContent: " + response.Content, response.Content);
        	else if ((int)response.StatusCode == 0)
                throw new ApiException((int) response.StatusCode, "Error calling SearchContent: " + response.ErrorMessage, response.ErrorMessage);

			return response;
		}

	}
}
