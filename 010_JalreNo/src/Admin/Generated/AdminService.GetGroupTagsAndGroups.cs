using System;
using System.IO;
using System.Linq;
using RestSharp;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalreNo.Admin.Generated.Model;

namespace JalreNo.Admin.Generated {
  public partial class AdminService  {

    /// <summary>
    /// Get tag matching specified ID based on a account specific group ID.
    /// </summary>
    /// <param name="request">GetGroupTagByAccountId request object</param>/// <param name="options">Optional parameters including http headers, query parameters and timeout</param>/// <exception cref="JalreNo.Admin.Generated.ApiException">
    /// Thrown when an exception occurred when calling the method. It will contain the error code and message from the API call
    /// </exception>
    /// <returns>Task of HttpResponse of Tag</returns>
    public async Task<HttpResponse<Tag>> GetGroupTagByAccountId(GetGroupTagByAccountIdRequest request, HttpRequest options = null) {
      // verify the required parameter 'accountId' is set
      if (request.accountId == null) {
                // The required identifiers are checked before any request is built, so a missing
                // one fails locally with 400 and nothing is sent. A null request object fails
                // earlier, on this first member access, with a NullReferenceException rather than
                // an ApiException.
                throw new ApiException(400, "Missing required parameter 'accountId' when calling GetGroupTagByAccountId");
                
      }
      // verify the required parameter 'groupId' is set
      if (request.groupId == null) {
                throw new ApiException(400, "Missing required parameter 'groupId' when calling GetGroupTagByAccountId");
                
      }
      // verify the required parameter 'tagId' is set
      if (request.tagId == null) {
                throw new ApiException(400, "Missing required parameter 'tagId' when calling GetGroupTagByAccountId");
                
      }
      // Each placeholder is replaced by plain string substitution, so the names in braces must
      // match the Replace calls below exactly. A misspelt name would leave the literal "{name}" in
      // the sent path.
      var path = "/accounts/{accountId}/groups/{groupId}/tags/{tagId}";
      path = path.Replace("{format}", "json");
      path = path.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
      path = path.Replace("{" + "groupId" + "}", Utils.ParameterToString(request.groupId));
      path = path.Replace("{" + "tagId" + "}", Utils.ParameterToString(request.tagId));
      

      // query params
      var queryParams = new Dictionary<string, string>();
      // header params
      var headerParams = new Dictionary<string, string>();
      // form params
      var formParams = new Dictionary<string, string>();
      // file params
      var fileParams = new Dictionary<String, FileParameter>();

      // add additional header and query parameters
      if (options != null) {
        // The built-in dictionary comes first in the Concat and First() keeps the earliest value
        // per key. Built-in entries therefore win over caller entries with the same key. Headers
        // start empty here, so every caller header is sent.
        if (options.HeaderParams != null) {
          headerParams = headerParams.Concat(options.HeaderParams)
                                    .GroupBy(d => d.Key)
                                    .ToDictionary(d => d.Key, d => d.First().Value);
        }
        // The query dictionary is still empty for this call, so all caller query values pass
        // through unchanged.
        if (options.QueryParams != null) {
          queryParams = queryParams.Concat(options.QueryParams)
                                     .GroupBy(d => d.Key)
                                     .ToDictionary(d => d.Key, d => d.First().Value);
        }
      }

      // make the HTTP request
      var httpRequest = new HttpRequest {
        Path = path,
        Method = Method.GET,
        HeaderParams = headerParams,
        QueryParams = queryParams,
        FormParams = formParams,
        FileParams = fileParams,
        TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
      };

      HttpResponse<Tag> response = await serviceRequester.Request<Tag>(httpRequest);
      // Only 400 and above is treated as a server error, with the response body as the message.
      // Statuses 1xx to 3xx are returned to the caller as they are.
      if ((int)response.StatusCode >= 400) {
        throw new ApiException((int)response.StatusCode, "Error calling GetGroupTagByAccountId: " + response.Content, response.Content);
      } else if ((int)response.StatusCode == 0) {
        // A status of 0 carries no server reply, so the library's ErrorMessage is reported instead
        // of Content.
        throw new ApiException((int)response.StatusCode, "Error calling GetGroupTagByAccountId: " + response.ErrorMessage, response.ErrorMessage);
      }

      return response;
    }      
    /// <summary>
    /// Get all tags for the specified group ID.
    /// </summary>
    /// <param name="request">GetGroupTags request object</param>/// <param name="options">Optional parameters including http headers, query parameters and timeout</param>/// <exception cref="JalreNo.Admin.Generated.ApiException">
    /// Thrown when an exception occurred when calling the method. It will contain the error code and message from the API call
    /// </exception>
    /// <returns>Task of HttpResponse of TagCollection</returns>
    public async Task<HttpResponse<TagCollection>> GetGroupTags(GetGroupTagsRequest request, HttpRequest options = null) {
      // verify the required parameter 'groupId' is set
      if (request.groupId == null) {
                // Only groupId is required, and it is checked before any request is built.
                throw new ApiException(400, "Missing required parameter 'groupId' when calling GetGroupTags");
                
      }
      // The path has a single placeholder, which is filled from the validated groupId.
      var path = "/groups/{groupId}/tags";
      path = path.Replace("{format}", "json");
      path = path.Replace("{" + "groupId" + "}", Utils.ParameterToString(request.groupId));
      

      // query params
      var queryParams = new Dictionary<string, string>();
      // header params
      var headerParams = new Dictionary<string, string>();
      // form params
      var formParams = new Dictionary<string, string>();
      // file params
      var fileParams = new Dictionary<String, FileParameter>();

      // add additional header and query parameters
      if (options != null) {
        if (options.HeaderParams != null) {
          // No built-in headers exist, so caller headers are sent as given.
          headerParams = headerParams.Concat(options.HeaderParams)
                                    .GroupBy(d => d.Key)
                                    .ToDictionary(d => d.Key, d => d.First().Value);
        }
        if (options.QueryParams != null) {
          queryParams = queryParams.Concat(options.QueryParams)
                                     .GroupBy(d => d.Key)
                                     .ToDictionary(d => d.Key, d => d.First().Value);
        }
      }

      // make the HTTP request
      var httpRequest = new HttpRequest {
        Path = path,
        Method = Method.GET,
        HeaderParams = headerParams,
        QueryParams = queryParams,
        FormParams = formParams,
        FileParams = fileParams,
        TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
      };

      HttpResponse<TagCollection> response = await serviceRequester.Request<TagCollection>(httpRequest);
      // The same error rule as the other calls applies: 400 and above, or 0, raises ApiException.
      // Anything else is returned.
      if ((int)response.StatusCode >= 400) {
        throw new ApiException((int)response.StatusCode, "Error calling GetGroupTags: " + response.Content, response.Content);
      } else if ((int)response.StatusCode == 0) {
        throw new ApiException((int)response.StatusCode, "Error calling GetGroupTags: " + response.ErrorMessage, response.ErrorMessage);
      }

      return response;
    }      
    /// <summary>
    /// Get all tags for the specified group ID.
    /// </summary>
    /// <param name="request">GetGroupTagsByAccountId request object</param>/// <param name="options">Optional parameters including http headers, query parameters and timeout</param>/// <exception cref="JalreNo.Admin.Generated.ApiException">
    /// Thrown when an exception occurred when calling the method. It will contain the error code and message from the API call
    /// </exception>
    /// <returns>Task of HttpResponse of TagCollection</returns>
    public async Task<HttpResponse<TagCollection>> GetGroupTagsByAccountId(GetGroupTagsByAccountIdRequest request, HttpRequest options = null) {
      // verify the required parameter 'accountId' is set
      if (request.accountId == null) {
                // Both accountId and groupId are required. accountId is checked first, so when
                // both are missing the error names accountId.
                throw new ApiException(400, "Missing required parameter 'accountId' when calling GetGroupTagsByAccountId");
                
      }
      // verify the required parameter 'groupId' is set
      if (request.groupId == null) {
                throw new ApiException(400, "Missing required parameter 'groupId' when calling GetGroupTagsByAccountId");
                
      }
      // The account-scoped form of the tags path. Both placeholders must be filled, or the literal
      // braces are sent.
      var path = "/accounts/{accountId}/groups/{groupId}/tags";
      path = path.Replace("{format}", "json");
      path = path.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
      path = path.Replace("{" + "groupId" + "}", Utils.ParameterToString(request.groupId));
      

      // query params
      var queryParams = new Dictionary<string, string>();
      // header params
      var headerParams = new Dictionary<string, string>();
      // form params
      var formParams = new Dictionary<string, string>();
      // file params
      var fileParams = new Dictionary<String, FileParameter>();

      // add additional header and query parameters
      if (options != null) {
        if (options.HeaderParams != null) {
          headerParams = headerParams.Concat(options.HeaderParams)
                                    .GroupBy(d => d.Key)
                                    .ToDictionary(d => d.Key, d => d.First().Value);
        }
        if (options.QueryParams != null) {
          queryParams = queryParams.Concat(options.QueryParams)
                                     .GroupBy(d => d.Key)
                                     .ToDictionary(d => d.Key, d => d.First().Value);
        }
      }

      // make the HTTP request
      var httpRequest = new HttpRequest {
        Path = path,
        Method = Method.GET,
        HeaderParams = headerParams,
        QueryParams = queryParams,
        FormParams = formParams,
        FileParams = fileParams,
        TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
      };

      HttpResponse<TagCollection> response = await serviceRequester.Request<TagCollection>(httpRequest);
      // A status of 400 and above raises ApiException with Content, and a status of 0 raises it
      // with ErrorMessage.
      if ((int)response.StatusCode >= 400) {
        throw new ApiException((int)response.StatusCode, "Error calling GetGroupTagsByAccountId: " + response.Content, response.Content);
      } else if ((int)response.StatusCode == 0) {
        throw new ApiException((int)response.StatusCode, "Error calling GetGroupTagsByAccountId: " + response.ErrorMessage, response.ErrorMessage);
      }

      return response;
    }      
    /// <summary>
    /// Get list of groups.
    /// </summary>
    /// <param name="request">GetGroups request object</param>/// <param name="options">Optional parameters including http headers, query parameters and timeout</param>/// <exception cref="JalreNo.Admin.Generated.ApiException">
    /// Thrown when an exception occurred when calling the method. It will contain the error code and message from the API call
    /// </exception>
    /// <returns>Task of HttpResponse of GroupCollection</returns>
    public async Task<HttpResponse<GroupCollection>> GetGroups(GetGroupsRequest request, HttpRequest options = null) {
      // This path has no placeholders and no required identifiers, so any request object is
      // accepted.
      var path = "/groups";
      path = path.Replace("{format}", "json");
      

      // query params
      var queryParams = new Dictionary<string, string>();
      // header params
      var headerParams = new Dictionary<string, string>();
      // form params
      var formParams = new Dictionary<string, string>();
      // file params
      var fileParams = new Dictionary<String, FileParameter>();

       // Each optional value is added only when it is non-null. An omitted value sends no key at
       // all, rather than an empty one.
       if (request.skip != null) {
         // Add would throw on a duplicate key, but every key in this block is distinct and the
         // dictionary starts empty.
         queryParams.Add("$skip", Utils.ParameterToString(request.skip));
      }
       if (request.top != null) {
         queryParams.Add("$top", Utils.ParameterToString(request.top));
      }
       if (request.skipToken != null) {
         queryParams.Add("$skipToken", Utils.ParameterToString(request.skipToken));
      }
       if (request.filter != null) {
         queryParams.Add("$filter", Utils.ParameterToString(request.filter));
      }
       if (request.search != null) {
         queryParams.Add("$search", Utils.ParameterToString(request.search));
      }
       if (request.searchKeys != null) {
         queryParams.Add("$searchKeys", Utils.ParameterToString(request.searchKeys));
      }
       if (request.expand != null) {
         queryParams.Add("$expand", Utils.ParameterToString(request.expand));
      }
      // No validation because it's not required
       if (request.items != null) {
         // The "items" and "itemKeys" keys have no "$" prefix, unlike the others. The key strings
         // are sent exactly as written.
         queryParams.Add("items", Utils.ParameterToString(request.items));
      }
       if (request.itemKeys != null) {
         queryParams.Add("itemKeys", Utils.ParameterToString(request.itemKeys));
      }
       if (request.orderby != null) {
         queryParams.Add("$orderby", Utils.ParameterToString(request.orderby));
      }

      // add additional header and query parameters
      if (options != null) {
        if (options.HeaderParams != null) {
          headerParams = headerParams.Concat(options.HeaderParams)
                                    .GroupBy(d => d.Key)
                                    .ToDictionary(d => d.Key, d => d.First().Value);
        }
        if (options.QueryParams != null) {
          // These values are added after the request's own query values, and First() keeps the
          // earliest per key. A caller entry cannot override one set from the request. For
          // example, request.top = 10 with an options "$top" of 50 sends $top=10.
          queryParams = queryParams.Concat(options.QueryParams)
                                     .GroupBy(d => d.Key)
                                     .ToDictionary(d => d.Key, d => d.First().Value);
        }
      }

      // make the HTTP request
      var httpRequest = new HttpRequest {
        Path = path,
        Method = Method.GET,
        HeaderParams = headerParams,
        QueryParams = queryParams,
        FormParams = formParams,
        FileParams = fileParams,
        TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
      };

      HttpResponse<GroupCollection> response = await serviceRequester.Request<GroupCollection>(httpRequest);
      // Errors are judged only by status code. 400 and above raises ApiException with the body,
      // and 0 raises it with ErrorMessage.
      if ((int)response.StatusCode >= 400) {
        throw new ApiException((int)response.StatusCode, "Error calling GetGroups: " + response.Content, response.Content);
      } else if ((int)response.StatusCode == 0) {
        throw new ApiException((int)response.StatusCode, "Error calling GetGroups: " + response.ErrorMessage, response.ErrorMessage);
      }

      return response;
    }      
    /// <summary>
    /// Get group info for the storage account ID
    /// </summary>
    /// <param name="request">GetGroupsByAccountId request object</param>/// <param name="options">Optional parameters including http headers, query parameters and timeout</param>/// <exception cref="JalreNo.Admin.Generated.ApiException">
    /// Thrown when an exception occurred when calling the method. It will contain the error code and message from the API call
    /// </exception>
    /// <returns>Task of HttpResponse of GroupCollection</returns>
    public async Task<HttpResponse<GroupCollection>> GetGroupsByAccountId(GetGroupsByAccountIdRequest request, HttpRequest options = null) {
      // verify the required parameter 'accountId' is set
      if (request.accountId == null) {
                // accountId is the only required value. The paging, filtering and sorting values
                // below are optional.
                throw new ApiException(400, "Missing required parameter 'accountId' when calling GetGroupsByAccountId");
                
      }
      // The account-scoped form of the groups path. Its query options match GetGroups key for key.
      var path = "/accounts/{accountId}/groups";
      path = path.Replace("{format}", "json");
      path = path.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
      

      // query params
      var queryParams = new Dictionary<string, string>();
      // header params
      var headerParams = new Dictionary<string, string>();
      // form params
      var formParams = new Dictionary<string, string>();
      // file params
      var fileParams = new Dictionary<String, FileParameter>();

       // As in GetGroups, only non-null values become query keys, so the service applies its own
       // defaults for the rest.
       if (request.skip != null) {
         queryParams.Add("$skip", Utils.ParameterToString(request.skip));
      }
       if (request.top != null) {
         queryParams.Add("$top", Utils.ParameterToString(request.top));
      }
       if (request.skipToken != null) {
         queryParams.Add("$skipToken", Utils.ParameterToString(request.skipToken));
      }
       if (request.filter != null) {
         queryParams.Add("$filter", Utils.ParameterToString(request.filter));
      }
       if (request.search != null) {
         queryParams.Add("$search", Utils.ParameterToString(request.search));
      }
       if (request.searchKeys != null) {
         queryParams.Add("$searchKeys", Utils.ParameterToString(request.searchKeys));
      }
       if (request.expand != null) {
         queryParams.Add("$expand", Utils.ParameterToString(request.expand));
      }
      // No validation because it's not required
       if (request.items != null) {
         queryParams.Add("items", Utils.ParameterToString(request.items));
      }
       if (request.itemKeys != null) {
         queryParams.Add("itemKeys", Utils.ParameterToString(request.itemKeys));
      }
       if (request.orderby != null) {
         queryParams.Add("$orderby", Utils.ParameterToString(request.orderby));
      }

      // add additional header and query parameters
      if (options != null) {
        if (options.HeaderParams != null) {
          headerParams = headerParams.Concat(options.HeaderParams)
                                    .GroupBy(d => d.Key)
                                    .ToDictionary(d => d.Key, d => d.First().Value);
        }
        if (options.QueryParams != null) {
          // The request's own values were added first, so they take precedence over caller entries
          // with the same key. For example, a request skip of 20 beats an options "$skip" of 0.
          queryParams = queryParams.Concat(options.QueryParams)
                                     .GroupBy(d => d.Key)
                                     .ToDictionary(d => d.Key, d => d.First().Value);
        }
      }

      // make the HTTP request
      var httpRequest = new HttpRequest {
        Path = path,
        Method = Method.GET,
        HeaderParams = headerParams,
        QueryParams = queryParams,
        FormParams = formParams,
        FileParams = fileParams,
        TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
      };

      HttpResponse<GroupCollection> response = await serviceRequester.Request<GroupCollection>(httpRequest);
      // The same status rule as the other calls applies: 400 and above, or 0, raises ApiException.
      // Other statuses return the response.
      if ((int)response.StatusCode >= 400) {
        throw new ApiException((int)response.StatusCode, "Error calling GetGroupsByAccountId: " + response.Content, response.Content);
      } else if ((int)response.StatusCode == 0) {
        throw new ApiException((int)response.StatusCode, "Error calling GetGroupsByAccountId: " + response.ErrorMessage, response.ErrorMessage);
      }

      return response;
    }      
  }
}
