/*
 * Implements six asynchronous admin calls on the partial AdminService: updating an account and an
 * account tag, and creating and deleting clients either at the top level or under an account.
 * Every method runs the same sequence. It rejects a missing required request field with an
 * ApiException of 400 before any network work, fills the path placeholders and serializes the body
 * where the call has one. It then copies the caller's header and query parameters from the
 * optional HttpRequest into new dictionaries and passes a freshly built HttpRequest to
 * serviceRequester. Any status of 400 or more, or of 0, becomes an ApiException, and any other
 * response is returned. The methods share no state besides serviceRequester, so they can be called
 * in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;

using JalreNo.Admin.Generated.Model;

namespace JalreNo.Admin.Generated {

    public partial class AdminService {

        /// <summary>
        /// Sends the serialized body as a PUT to the account's path and returns the response typed
        /// as Account. request itself must be non-null: a null request fails at the first field
        /// access with a NullReferenceException, not an ApiException.
        /// </summary>
        public async Task<HttpResponse<Account>> UpdateAccount(UpdateAccountRequest request, HttpRequest options = null) {
            
            // verify the required parameter 'accountId' is set
            if (request.accountId == null) {
                // Thrown locally with status 400 before anything is sent, so one catch of
                // ApiException handles both this check and a rejection from the server.
                throw new ApiException(400, "Missing required parameter 'accountId' when calling UpdateAccount");
            }
            
            // verify the required parameter 'body' is set
            if (request.body == null) {
                throw new ApiException(400, "Missing required parameter 'body' when calling UpdateAccount");
            }
            
            // Placeholders are filled by plain string substitution: if ParameterToString renders
            // accountId as "42", the path becomes "/accounts/42".
            var path_ = "/accounts/{accountId}";
            path_ = path_.Replace("{format}", "json");
            path_ = path_.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
                
            // New dictionaries on each call, so the caller's option dictionaries are read but
            // never modified by the merges below.
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // The body is taken only from request, so a PostBody set on options is never sent.
            String postBody = Utils.Serialize(request.body);

            if (options != null) {
                
                if (options.HeaderParams != null) {
                    // The method's own dictionary comes first in Concat and GroupBy keeps the
                    // first value per key, so on a clash the generated entry would win. Here it is
                    // empty, so every caller entry passes through: {"X-Trace": "a"} yields
                    // {"X-Trace": "a"}. Keys compare with the default case-sensitive string
                    // equality.
                    headerParams = headerParams
                        .Concat(options.HeaderParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
                
                // Query parameters merge the same way; form and file parameters are never read
                // from options and stay empty.
                if (options.QueryParams != null) {
                    queryParams = queryParams
                        .Concat(options.QueryParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
                
      }

      // Only headers, query parameters and the timeout come from options; Path, Method and body
      // are always the ones built here. Without options the timeout is 0, and its meaning is left
      // to serviceRequester.
      var response = await serviceRequester.Request<Account>(
        new HttpRequest {
          Path = path_,
          Method = Method.PUT,
          HeaderParams = headerParams,
          QueryParams = queryParams,
          PostBody = postBody,
          FormParams = formParams,
          FileParams = fileParams,
          TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
        }
      );

      // Any status of 400 or more throws with the response body in the message, so a 404 or 500
      // never reaches the caller as a returned response.
      if ((int)response.StatusCode >= 400) {
        throw new ApiException((int)response.StatusCode, "Error calling UpdateAccount: " + response.Content, response.Content);
      }
      // Zero falls below the 400 threshold, so it needs its own test; its message uses
      // ErrorMessage rather than Content.
      if ((int)response.StatusCode == 0) {
        throw new ApiException((int)response.StatusCode, "Error calling UpdateAccount: " + response.ErrorMessage, response.ErrorMessage);
      }
            
      // Reached only for statuses from 1 to 399, which are returned unchanged.
      return response;
    }

        /// <summary>
        /// Same flow as UpdateAccount with a nested path. The fields are checked in the order
        /// accountId, tagId, body, so when several are missing the error names the first one.
        /// </summary>
        public async Task<HttpResponse<Tag>> UpdateAccountTag(UpdateAccountTagRequest request, HttpRequest options = null) {
            
            // verify the required parameter 'accountId' is set
            if (request.accountId == null) {
                throw new ApiException(400, "Missing required parameter 'accountId' when calling UpdateAccountTag");
            }
            
            // verify the required parameter 'tagId' is set
            if (request.tagId == null) {
                throw new ApiException(400, "Missing required parameter 'tagId' when calling UpdateAccountTag");
            }
            
            // verify the required parameter 'body' is set
            if (request.body == null) {
                throw new ApiException(400, "Missing required parameter 'body' when calling UpdateAccountTag");
            }
            
            // Each placeholder is replaced by its own name, so the two replacements are
            // independent of order: ids rendered as "7" and "3" give "/accounts/7/tags/3".
            var path_ = "/accounts/{accountId}/tags/{tagId}";
            path_ = path_.Replace("{format}", "json");
            path_ = path_.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
            path_ = path_.Replace("{" + "tagId" + "}", Utils.ParameterToString(request.tagId));
                
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // The tag body is serialized here and sent as the PUT payload; no other source of body
            // exists.
            String postBody = Utils.Serialize(request.body);

            if (options != null) {
                
                // Caller headers are merged exactly as in UpdateAccount, with the empty generated
                // dictionary listed first.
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

      // The response is typed as Tag; only the type argument and the path differ from
      // UpdateAccount's request.
      var response = await serviceRequester.Request<Tag>(
        new HttpRequest {
          Path = path_,
          Method = Method.PUT,
          HeaderParams = headerParams,
          QueryParams = queryParams,
          PostBody = postBody,
          FormParams = formParams,
          FileParams = fileParams,
          TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
        }
      );

      // Error handling matches UpdateAccount: 400 and above report Content, and 0 reports
      // ErrorMessage.
      if ((int)response.StatusCode >= 400) {
        throw new ApiException((int)response.StatusCode, "Error calling UpdateAccountTag: " + response.Content, response.Content);
      }
      if ((int)response.StatusCode == 0) {
        throw new ApiException((int)response.StatusCode, "Error calling UpdateAccountTag: " + response.ErrorMessage, response.ErrorMessage);
      }
            
      return response;
    }

        /// <summary>
        /// Creates a client with a POST to the fixed /clients path; body is the only required field
        /// because the path has no placeholders.
        /// </summary>
        public async Task<HttpResponse<ModelClient>> CreateClient(CreateClientRequest request, HttpRequest options = null) {
            
            // verify the required parameter 'body' is set
            if (request.body == null) {
                throw new ApiException(400, "Missing required parameter 'body' when calling CreateClient");
            }
            
            // The path is used as written, since no parameter substitution follows.
            var path_ = "/clients";
            path_ = path_.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // A body that serializes to an empty or minimal text still passes, because only a null
            // body is rejected above.
            String postBody = Utils.Serialize(request.body);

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

      // POST instead of PUT; the response is typed as ModelClient, the same as
      // CreateClientByAccountId.
      var response = await serviceRequester.Request<ModelClient>(
        new HttpRequest {
          Path = path_,
          Method = Method.POST,
          HeaderParams = headerParams,
          QueryParams = queryParams,
          PostBody = postBody,
          FormParams = formParams,
          FileParams = fileParams,
          TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
        }
      );

      // A rejected create throws here, so a caller that receives a response knows the status was
      // below 400 and not 0.
      if ((int)response.StatusCode >= 400) {
        throw new ApiException((int)response.StatusCode, "Error calling CreateClient: " + response.Content, response.Content);
      }
      if ((int)response.StatusCode == 0) {
        throw new ApiException((int)response.StatusCode, "Error calling CreateClient: " + response.ErrorMessage, response.ErrorMessage);
      }
            
      return response;
    }

        /// <summary>
        /// Like CreateClient but places the new client under an account, so accountId is checked
        /// before body.
        /// </summary>
        public async Task<HttpResponse<ModelClient>> CreateClientByAccountId(CreateClientByAccountIdRequest request, HttpRequest options = null) {
            
            // verify the required parameter 'accountId' is set
            if (request.accountId == null) {
                throw new ApiException(400, "Missing required parameter 'accountId' when calling CreateClientByAccountId");
            }
            
            // verify the required parameter 'body' is set
            if (request.body == null) {
                throw new ApiException(400, "Missing required parameter 'body' when calling CreateClientByAccountId");
            }
            
            var path_ = "/accounts/{accountId}/clients";
            path_ = path_.Replace("{format}", "json");
            // Example: accountId rendered as "42" gives "/accounts/42/clients".
            path_ = path_.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
                
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = Utils.Serialize(request.body);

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

      // Sent as a POST with the serialized body; headers, query and timeout from options are
      // handled as in the other calls.
      var response = await serviceRequester.Request<ModelClient>(
        new HttpRequest {
          Path = path_,
          Method = Method.POST,
          HeaderParams = headerParams,
          QueryParams = queryParams,
          PostBody = postBody,
          FormParams = formParams,
          FileParams = fileParams,
          TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
        }
      );

      // Statuses of 400 and above throw with the response body attached for the caller to inspect.
      if ((int)response.StatusCode >= 400) {
        throw new ApiException((int)response.StatusCode, "Error calling CreateClientByAccountId: " + response.Content, response.Content);
      }
      if ((int)response.StatusCode == 0) {
        throw new ApiException((int)response.StatusCode, "Error calling CreateClientByAccountId: " + response.ErrorMessage, response.ErrorMessage);
      }
            
      return response;
    }

        /// <summary>
        /// Deletes a client by id with a DELETE and no body; the response is typed as object.
        /// </summary>
        public async Task<HttpResponse<object>> DeleteClient(DeleteClientRequest request, HttpRequest options = null) {
            
            // verify the required parameter 'clientId' is set
            if (request.clientId == null) {
                throw new ApiException(400, "Missing required parameter 'clientId' when calling DeleteClient");
            }
            
            var path_ = "/clients/{clientId}";
            path_ = path_.Replace("{format}", "json");
            // Example: clientId rendered as "9" gives "/clients/9".
            path_ = path_.Replace("{" + "clientId" + "}", Utils.ParameterToString(request.clientId));
                
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            // No postBody is built in the delete calls, so PostBody is left out of the HttpRequest
            // below and keeps its default.
            var fileParams = new Dictionary<String, FileParameter>();
            
            if (options != null) {
                
                // Headers from options are merged the same way as in the update and create calls.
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

      // Method is DELETE; the options' own Method and Path are ignored here as elsewhere.
      var response = await serviceRequester.Request<object>(
        new HttpRequest {
          Path = path_,
          Method = Method.DELETE,
          HeaderParams = headerParams,
          QueryParams = queryParams,
          FormParams = formParams,
          FileParams = fileParams,
          TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
        }
      );

      // A failed delete, for example a 404 for an unknown id, throws instead of returning a
      // response.
      if ((int)response.StatusCode >= 400) {
        throw new ApiException((int)response.StatusCode, "Error calling DeleteClient: " + response.Content, response.Content);
      }
      // A status of 0 is reported through ErrorMessage, since the check above lets it through.
      if ((int)response.StatusCode == 0) {
        throw new ApiException((int)response.StatusCode, "Error calling DeleteClient: " + response.ErrorMessage, response.ErrorMessage);
      }
            
      return response;
    }

        /// <summary>
        /// Deletes a client addressed through its account; both ids are required and checked before
        /// the path is built.
        /// </summary>
        public async Task<HttpResponse<object>> DeleteClientByAccountId(DeleteClientByAccountIdRequest request, HttpRequest options = null) {
            
            // verify the required parameter 'accountId' is set
            if (request.accountId == null) {
                throw new ApiException(400, "Missing required parameter 'accountId' when calling DeleteClientByAccountId");
            }
            
            // verify the required parameter 'clientId' is set
            if (request.clientId == null) {
                throw new ApiException(400, "Missing required parameter 'clientId' when calling DeleteClientByAccountId");
            }
            
            // Example: accountId "42" and clientId "9" give "/accounts/42/clients/9".
            var path_ = "/accounts/{accountId}/clients/{clientId}";
            path_ = path_.Replace("{format}", "json");
            path_ = path_.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
            path_ = path_.Replace("{" + "clientId" + "}", Utils.ParameterToString(request.clientId));
                
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            
            if (options != null) {
                
                if (options.HeaderParams != null) {
                    headerParams = headerParams
                        .Concat(options.HeaderParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
                
                // Query parameters come only from options, as no method here adds its own.
                if (options.QueryParams != null) {
                    queryParams = queryParams
                        .Concat(options.QueryParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
                
      }

      // Typed as object like DeleteClient; only the path differs between the two delete calls.
      var response = await serviceRequester.Request<object>(
        new HttpRequest {
          Path = path_,
          Method = Method.DELETE,
          HeaderParams = headerParams,
          QueryParams = queryParams,
          FormParams = formParams,
          FileParams = fileParams,
          TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
        }
      );

      // Error reporting follows the same two checks as every other method in this class.
      if ((int)response.StatusCode >= 400) {
        throw new ApiException((int)response.StatusCode, "Error calling DeleteClientByAccountId: " + response.Content, response.Content);
      }
      if ((int)response.StatusCode == 0) {
        throw new ApiException((int)response.StatusCode, "Error calling DeleteClientByAccountId: " + response.ErrorMessage, response.ErrorMessage);
      }
            
      // Returned only when the status is between 1 and 399.
      return response;
    }
  }
}
