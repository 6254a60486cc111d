/*
 * Each async method issues one GET call to an accounts or tags route and returns the typed
 * response. A method first checks its required route values, then fills the route template and
 * collects the optional paging, filter and expand values as query entries. It then merges in any
 * headers and query entries from the caller's options object. The built HttpRequest goes to the
 * shared serviceRequester. A status of 400 or above, or a status of 0, raises ApiException, and
 * any other status is handed back unchanged.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using JalreNo.Admin.Generated.Model;

namespace JalreNo.Admin.Generated {
    public partial class AdminService {
        /// <exception cref="JalreNo.Admin.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">Parameters for the request</param>
        /// <returns>Account</returns>
        public async Task<HttpResponse<Account>> GetAccount(GetAccountRequest request, HttpRequest options = null) {
            // verify the required parameter 'accountId' is set
            if (request.accountId == null) throw new ApiException(400, "Missing required parameter 'accountId' when calling GetAccount");
            
            // The required-parameter check above runs before this line, so a null accountId raises
            // ApiException with code 400 and no request is sent. A null request object fails even
            // earlier, with a NullReferenceException on the field access.
            var path_ = "/accounts/{accountId}";
            path_ = path_.Replace("{format}", "json");
            // The placeholder is matched together with its braces and swapped by plain string
            // replacement. For example, if the converted id is a1, the path becomes /accounts/a1.
            path_ = path_.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
        
            // Every call builds fresh collections, so entries from one call never carry into
            // another. These GET methods fill only the query and header sets, and the form and
            // file sets go out empty.
            Dictionary<String, String> queryParams_ = new Dictionary<String, String>();
            Dictionary<String, String> headerParams_ = new Dictionary<String, String>();
            Dictionary<String, String> formParams_ = new Dictionary<String, String>();
            Dictionary<String, FileParameter> fileParams_ = new Dictionary<String, FileParameter>();
    
            // The key keeps its leading dollar sign as written. It is added only when expand is
            // non-null, so an absent value leaves the key out of the query rather than sending an
            // empty one.
            if (request.expand != null) queryParams_.Add("$expand", Utils.ParameterToString(request.expand)); // query parameter
            if (options != null)
            {
                // The method builds no headers of its own, so this merge copies every caller
                // header into a new dictionary. The options.HeaderParams object itself is left as
                // it was.
                if (options.HeaderParams != null) headerParams_ = headerParams_.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                // Concat puts the method's own entries ahead of the caller's, and GroupBy with
                // First keeps the earliest value for each key, so the method-built value wins a
                // clash. Example: the method has $expand=tags and options hold $expand=all and
                // trace=1; the result is $expand=tags and trace=1. Keys are compared with the
                // default case-sensitive string comparer.
                if (options.QueryParams != null) queryParams_ = queryParams_.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
    
            // Only the merged dictionaries and the timeout are taken from options, so any path,
            // method, form or file settings on options are not forwarded. When options is null the
            // timeout is 0, and what 0 means is left to the requester.
            HttpResponse<Account> response = await serviceRequester.Request<Account>(new HttpRequest() {
                Path = path_, 
                Method = Method.GET,
                HeaderParams = headerParams_,
                QueryParams = queryParams_,
                FormParams = formParams_,
                FileParams = fileParams_,
                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            });
            
            // Any status of 400 or above raises ApiException. The exception carries the numeric
            // status and the raw body, both in the message and as separate data, and no response
            // is returned.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling GetAccount: " + response.Content, response.Content);
            
            // A status of 0 carries no HTTP result, so the exception reports ErrorMessage instead
            // of the body. Because 0 is below 400, the order of these two checks does not matter.
            if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling GetAccount: " + response.ErrorMessage, response.ErrorMessage);
                
            // Statuses from 1 to 399 are returned as they are, so callers see redirects or other
            // non-error replies without an exception.
            return response;
        }
        /// <exception cref="JalreNo.Admin.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">Parameters for the request</param>
        /// <returns>Tag</returns>
        public async Task<HttpResponse<Tag>> GetAccountTag(GetAccountTagRequest request, HttpRequest options = null) {
            // verify the required parameter 'accountId' is set
            if (request.accountId == null) throw new ApiException(400, "Missing required parameter 'accountId' when calling GetAccountTag");
            
            // verify the required parameter 'tagId' is set
            if (request.tagId == null) throw new ApiException(400, "Missing required parameter 'tagId' when calling GetAccountTag");
            
            // accountId is checked before tagId, so when both are null the ApiException message
            // names accountId.
            var path_ = "/accounts/{accountId}/tags/{tagId}";
            path_ = path_.Replace("{format}", "json");
            path_ = path_.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
            // Each placeholder name is distinct, so the two replacements do not interfere. If the
            // converted ids are a1 and t9, the path becomes /accounts/a1/tags/t9.
            path_ = path_.Replace("{" + "tagId" + "}", Utils.ParameterToString(request.tagId));
        
            Dictionary<String, String> queryParams_ = new Dictionary<String, String>();
            Dictionary<String, String> headerParams_ = new Dictionary<String, String>();
            Dictionary<String, String> formParams_ = new Dictionary<String, String>();
            Dictionary<String, FileParameter> fileParams_ = new Dictionary<String, FileParameter>();
    
            // This route adds no query values of its own. The query and header sets are exactly
            // what the caller passed in options, or empty when options is null.
            if (options != null)
            {
                if (options.HeaderParams != null) headerParams_ = headerParams_.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                if (options.QueryParams != null) queryParams_ = queryParams_.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
    
            // The request has the same shape as in GetAccount, but it is typed to Tag, so the
            // requester returns a Tag payload.
            HttpResponse<Tag> response = await serviceRequester.Request<Tag>(new HttpRequest() {
                Path = path_, 
                Method = Method.GET,
                HeaderParams = headerParams_,
                QueryParams = queryParams_,
                FormParams = formParams_,
                FileParams = fileParams_,
                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            });
            
            // Error handling matches GetAccount: 400 and above throws with the body, and 0 throws
            // with ErrorMessage. The message names GetAccountTag so the failing call can be told
            // apart.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling GetAccountTag: " + response.Content, response.Content);
            
            if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling GetAccountTag: " + response.ErrorMessage, response.ErrorMessage);
                
            return response;
        }
        /// <exception cref="JalreNo.Admin.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">Parameters for the request</param>
        /// <returns>TagCollection</returns>
        public async Task<HttpResponse<TagCollection>> GetAccountTags(GetAccountTagsRequest request, HttpRequest options = null) {
            // verify the required parameter 'accountId' is set
            if (request.accountId == null) throw new ApiException(400, "Missing required parameter 'accountId' when calling GetAccountTags");
            
            // The tag listing for one account needs only accountId, and a null accountId has
            // already raised ApiException 400 at this point.
            var path_ = "/accounts/{accountId}/tags";
            path_ = path_.Replace("{format}", "json");
            path_ = path_.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
        
            Dictionary<String, String> queryParams_ = new Dictionary<String, String>();
            Dictionary<String, String> headerParams_ = new Dictionary<String, String>();
            Dictionary<String, String> formParams_ = new Dictionary<String, String>();
            Dictionary<String, FileParameter> fileParams_ = new Dictionary<String, FileParameter>();
    
            // No query values are built here, so paging for this collection can only come through
            // options.QueryParams.
            if (options != null)
            {
                if (options.HeaderParams != null) headerParams_ = headerParams_.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                if (options.QueryParams != null) queryParams_ = queryParams_.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
    
            // The call is typed to TagCollection. Otherwise the request matches the single-tag
            // call apart from the shorter path.
            HttpResponse<TagCollection> response = await serviceRequester.Request<TagCollection>(new HttpRequest() {
                Path = path_, 
                Method = Method.GET,
                HeaderParams = headerParams_,
                QueryParams = queryParams_,
                FormParams = formParams_,
                FileParams = fileParams_,
                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            });
            
            // The exception message names GetAccountTags, and the status rules are the same as
            // above.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling GetAccountTags: " + response.Content, response.Content);
            
            if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling GetAccountTags: " + response.ErrorMessage, response.ErrorMessage);
                
            return response;
        }
        /// <exception cref="JalreNo.Admin.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">Parameters for the request</param>
        /// <returns>AccountCollection</returns>
        public async Task<HttpResponse<AccountCollection>> GetAccounts(GetAccountsRequest request, HttpRequest options = null) {
            
            // The path has no placeholders and no required values are checked. A null request
            // throws NullReferenceException when expand is read below.
            var path_ = "/accounts";
            path_ = path_.Replace("{format}", "json");
        
            Dictionary<String, String> queryParams_ = new Dictionary<String, String>();
            Dictionary<String, String> headerParams_ = new Dictionary<String, String>();
            Dictionary<String, String> formParams_ = new Dictionary<String, String>();
            Dictionary<String, FileParameter> fileParams_ = new Dictionary<String, FileParameter>();
    
            if (request.expand != null) queryParams_.Add("$expand", Utils.ParameterToString(request.expand)); // query parameter
            // Each paging or filtering entry is added only when non-null, and the entries are
            // independent. A caller can therefore send both $skip and $skipToken, and the service
            // decides how they combine.
            if (request.skip != null) queryParams_.Add("$skip", Utils.ParameterToString(request.skip)); // query parameter
            if (request.top != null) queryParams_.Add("$top", Utils.ParameterToString(request.top)); // query parameter
            if (request.skipToken != null) queryParams_.Add("$skipToken", Utils.ParameterToString(request.skipToken)); // query parameter
            if (request.filter != null) queryParams_.Add("$filter", Utils.ParameterToString(request.filter)); // query parameter
            // Caller query entries whose keys match the request's own are dropped, because request
            // values come first in the merge. Example: if request.top gives 10 and options hold
            // $top=50, the call sends $top=10. The $top from options is used only when request.top
            // is null.
            if (options != null)
            {
                if (options.HeaderParams != null) headerParams_ = headerParams_.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                if (options.QueryParams != null) queryParams_ = queryParams_.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
    
            // The call goes to /accounts and is typed as AccountCollection.
            HttpResponse<AccountCollection> response = await serviceRequester.Request<AccountCollection>(new HttpRequest() {
                Path = path_, 
                Method = Method.GET,
                HeaderParams = headerParams_,
                QueryParams = queryParams_,
                FormParams = formParams_,
                FileParams = fileParams_,
                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            });
            
            // The exception message names GetAccounts. A status of 0 is handled separately just
            // below.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling GetAccounts: " + response.Content, response.Content);
            
            if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling GetAccounts: " + response.ErrorMessage, response.ErrorMessage);
                
            return response;
        }
        /// <exception cref="JalreNo.Admin.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">Parameters for the request</param>
        /// <returns>AccountCollection</returns>
        public async Task<HttpResponse<AccountCollection>> GetAccountsWithTag(GetAccountsWithTagRequest request, HttpRequest options = null) {
            // verify the required parameter 'tagId' is set
            if (request.tagId == null) throw new ApiException(400, "Missing required parameter 'tagId' when calling GetAccountsWithTag");
            
            // This listing needs tagId in the path, and the request supplies no $expand or $filter
            // entries.
            var path_ = "/accounts/tags/{tagId}";
            path_ = path_.Replace("{format}", "json");
            path_ = path_.Replace("{" + "tagId" + "}", Utils.ParameterToString(request.tagId));
        
            Dictionary<String, String> queryParams_ = new Dictionary<String, String>();
            Dictionary<String, String> headerParams_ = new Dictionary<String, String>();
            Dictionary<String, String> formParams_ = new Dictionary<String, String>();
            Dictionary<String, FileParameter> fileParams_ = new Dictionary<String, FileParameter>();
    
            // Only the three paging values are read from the request here. Any other query option
            // must come through options.QueryParams, subject to the same rule that request values
            // win on a key clash.
            if (request.skip != null) queryParams_.Add("$skip", Utils.ParameterToString(request.skip)); // query parameter
            if (request.top != null) queryParams_.Add("$top", Utils.ParameterToString(request.top)); // query parameter
            if (request.skipToken != null) queryParams_.Add("$skipToken", Utils.ParameterToString(request.skipToken)); // query parameter
            // The merge works as in GetAccounts, so request paging values override the same keys
            // in options.
            if (options != null)
            {
                if (options.HeaderParams != null) headerParams_ = headerParams_.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                if (options.QueryParams != null) queryParams_ = queryParams_.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
    
            // The result has the same AccountCollection type as the unfiltered listing, reached
            // through the tag route.
            HttpResponse<AccountCollection> response = await serviceRequester.Request<AccountCollection>(new HttpRequest() {
                Path = path_, 
                Method = Method.GET,
                HeaderParams = headerParams_,
                QueryParams = queryParams_,
                FormParams = formParams_,
                FileParams = fileParams_,
                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            });
            
            // The exception message names GetAccountsWithTag, and the status thresholds match the
            // other methods.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling GetAccountsWithTag: " + response.Content, response.Content);
            
            if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling GetAccountsWithTag: " + response.ErrorMessage, response.ErrorMessage);
                
            return response;
        }
        /// <exception cref="JalreNo.Admin.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">Parameters for the request</param>
        /// <returns>AccountCollection</returns>
        public async Task<HttpResponse<AccountCollection>> GetAccountsWithTags(GetAccountsWithTagsRequest request, HttpRequest options = null) {
            
            // The path is fixed and no required values are checked, so only a null request stops
            // the call before it is sent.
            var path_ = "/accounts/tags";
            path_ = path_.Replace("{format}", "json");
        
            Dictionary<String, String> queryParams_ = new Dictionary<String, String>();
            Dictionary<String, String> headerParams_ = new Dictionary<String, String>();
            Dictionary<String, String> formParams_ = new Dictionary<String, String>();
            Dictionary<String, FileParameter> fileParams_ = new Dictionary<String, FileParameter>();
    
            // The request contributes only these three paging entries to the call. Any other query
            // value has to arrive through options.
            if (request.skip != null) queryParams_.Add("$skip", Utils.ParameterToString(request.skip)); // query parameter
            if (request.top != null) queryParams_.Add("$top", Utils.ParameterToString(request.top)); // query parameter
            if (request.skipToken != null) queryParams_.Add("$skipToken", Utils.ParameterToString(request.skipToken)); // query parameter
            // The merge is the same as above: the method's paging entries take precedence over
            // options with the same keys.
            if (options != null)
            {
                if (options.HeaderParams != null) headerParams_ = headerParams_.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                if (options.QueryParams != null) queryParams_ = queryParams_.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
    
            // The call is a GET to /accounts/tags typed as AccountCollection. Its form and file
            // sets stay empty.
            HttpResponse<AccountCollection> response = await serviceRequester.Request<AccountCollection>(new HttpRequest() {
                Path = path_, 
                Method = Method.GET,
                HeaderParams = headerParams_,
                QueryParams = queryParams_,
                FormParams = formParams_,
                FileParams = fileParams_,
                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            });
            
            // The exception message names GetAccountsWithTags. The body text is passed both in the
            // message and as separate data.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling GetAccountsWithTags: " + response.Content, response.Content);
            
            if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling GetAccountsWithTags: " + response.ErrorMessage, response.ErrorMessage);
                
            // A status of 0 has already been turned into an exception at this point, so the
            // response returned here always holds an HTTP status between 1 and 399.
            return response;
        }
    }
}
