/*
 * Wraps the group-member endpoints of an HTTP admin API as async methods on AdminService: remove,
 * list and update a member, each in a plain /groups form and a form nested under
 * /accounts/{accountId}. Every method runs the same pipeline: check the required request fields,
 * fill the path template, merge caller headers and query values from options, send through the
 * class's serviceRequester, then turn failure statuses into ApiException. The only state they
 * share is serviceRequester. Only the two update methods send a body, which they serialize from
 * request.body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using JalreNo.Admin.Generated.Model;

namespace JalreNo.Admin.Generated
{
    public partial class AdminService {
     
        /// 
        /// Remove a specific member from group
        /// 
        public async Task<HttpResponse<object>> DeleteGroupMember (DeleteGroupMemberRequest request, HttpRequest options = null) {
            // verify the required parameter 'groupId' is set
            if (request.groupId == null) throw new ApiException(400, "Missing required parameter 'groupId' when calling DeleteGroupMember");
            // verify the required parameter 'memberId' is set
            if (request.memberId == null) throw new ApiException(400, "Missing required parameter 'memberId' when calling DeleteGroupMember");
    
            // The path is built only after both required IDs pass their null checks, so a missing
            // ID throws ApiException(400) without any request being sent.
            var path = "/groups/{groupId}/members/{memberId}";
            path = path.Replace("{format}", "json");
    
            // If ParameterToString returns "42" for groupId and "7" for memberId, the finished
            // path is "/groups/42/members/7".
            path = path.Replace("{groupId}", Utils.ParameterToString(request.groupId));
    
            path = path.Replace("{memberId}", Utils.ParameterToString(request.memberId));
    
            // query params
            var queryParams = new Dictionary<String, String>();
            // header params
            var headerParams = new Dictionary<String, String>();
            // form params
            var formParams = new Dictionary<String, String>();
            // file params
            var fileParams = new Dictionary<String, FileParameter>();
    
            // Only caller headers and query values are merged. Form and file parameters from
            // options are ignored, so this DELETE always sends empty form and file collections.
            if (options != null) {
            // Concat followed by GroupBy and First keeps the first value for each key. Generated
            // entries come before the caller's, so they would win on a clash. The base dictionary
            // is still empty here, so the result is a new dictionary holding the caller's headers,
            // and the options dictionary itself is never passed on.
            if (options.HeaderParams != null) headerParams = headerParams.Concat(options.HeaderParams).GroupBy (d => d.Key).ToDictionary (d => d.Key, d => d.First().Value );
            // Query values are merged with the same first-wins rule as headers, and the result is
            // again a fresh dictionary.
            if (options.QueryParams != null) queryParams = queryParams.Concat(options.QueryParams).GroupBy (d => d.Key).ToDictionary (d => d.Key, d => d.First().Value );
            
            }
    
            // make the HTTP request
            HttpResponse<object> response = await serviceRequester.Request<object>
                                                (new HttpRequest() {
					                            Path = path,
                                                Method = Method.DELETE,
                                                HeaderParams = headerParams,
                                                QueryParams = queryParams,
                                                FormParams = formParams,
                                                FileParams = fileParams,
                                                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
                                                });
    
            // Any status of 400 or above throws. For example, a 404 becomes ApiException(404,
            // "Error calling DeleteGroupMember: " plus the response body). Statuses 1 to 399 fall
            // through and the response is returned.
            if ((int)response.StatusCode >= 400) {
                throw new ApiException ((Int32)response.StatusCode, "Error calling DeleteGroupMember: " + response.Content, response.Content);
            } else if ((int) response.StatusCode == 0) {
                // 0 is not an HTTP status. It is reported with ErrorMessage rather than Content,
                // since the failure text is carried there.
                throw new ApiException ((Int32) response.StatusCode, "Error calling DeleteGroupMember: " + response.ErrorMessage, response.ErrorMessage);
            }
            // Callers receive the whole response wrapper and can read its status and content. The
            // object type argument means no particular model is expected back.
            return response;
        }
    
        /// 
        /// Delete a specific member.
        /// 
        public async Task<HttpResponse<object>> DeleteGroupMemberByAccountId (DeleteGroupMemberByAccountIdRequest request, HttpRequest options = null) {
            // verify the required parameter 'accountId' is set
            if (request.accountId == null) throw new ApiException(400, "Missing required parameter 'accountId' when calling DeleteGroupMemberByAccountId");
            // verify the required parameter 'groupId' is set
            if (request.groupId == null) throw new ApiException(400, "Missing required parameter 'groupId' when calling DeleteGroupMemberByAccountId");
            // verify the required parameter 'memberId' is set
            if (request.memberId == null) throw new ApiException(400, "Missing required parameter 'memberId' when calling DeleteGroupMemberByAccountId");
    
            // The account-scoped delete needs all three IDs. They are checked in the order
            // accountId, groupId, memberId, so when several are missing the message names
            // accountId.
            var path = "/accounts/{accountId}/groups/{groupId}/members/{memberId}";
            path = path.Replace("{format}", "json");
    
            // Each placeholder is replaced separately. With accountId "a1", groupId "42" and
            // memberId "7", assuming ParameterToString returns those strings, the path becomes
            // "/accounts/a1/groups/42/members/7".
            path = path.Replace("{accountId}", Utils.ParameterToString(request.accountId));
    
            path = path.Replace("{groupId}", Utils.ParameterToString(request.groupId));
    
            path = path.Replace("{memberId}", Utils.ParameterToString(request.memberId));
    
            // query params
            var queryParams = new Dictionary<String, String>();
            // header params
            var headerParams = new Dictionary<String, String>();
            // form params
            var formParams = new Dictionary<String, String>();
            // file params
            var fileParams = new Dictionary<String, FileParameter>();
    
            // When options is null, the request goes out with empty header and query dictionaries
            // and a timeout of 0.
            if (options != null) {
            // Only the caller's headers are copied here, keeping the first value per key.
            if (options.HeaderParams != null) headerParams = headerParams.Concat(options.HeaderParams).GroupBy (d => d.Key).ToDictionary (d => d.Key, d => d.First().Value );
            // Query values are merged the same way, so any filtering such as paging has to come
            // from options.
            if (options.QueryParams != null) queryParams = queryParams.Concat(options.QueryParams).GroupBy (d => d.Key).ToDictionary (d => d.Key, d => d.First().Value );
            
            }
    
            // make the HTTP request
            HttpResponse<object> response = await serviceRequester.Request<object>
                                                (new HttpRequest() {
					                            Path = path,
                                                Method = Method.DELETE,
                                                HeaderParams = headerParams,
                                                QueryParams = queryParams,
                                                FormParams = formParams,
                                                FileParams = fileParams,
                                                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
                                                });
    
            // Failure handling is the same as in DeleteGroupMember, but the message names
            // DeleteGroupMemberByAccountId so callers can tell the two routes apart.
            if ((int)response.StatusCode >= 400) {
                throw new ApiException ((Int32)response.StatusCode, "Error calling DeleteGroupMemberByAccountId: " + response.Content, response.Content);
            } else if ((int) response.StatusCode == 0) {
                throw new ApiException ((Int32) response.StatusCode, "Error calling DeleteGroupMemberByAccountId: " + response.ErrorMessage, response.ErrorMessage);
            }
            // The response is returned unchanged for any status from 1 to 399.
            return response;
        }
    
        /// 
        /// List  members in group
        /// 
        public async Task<HttpResponse<MemberCollection>> GetGroupMembers (GetGroupMembersRequest request, HttpRequest options = null) {
            // verify the required parameter 'groupId' is set
            if (request.groupId == null) throw new ApiException(400, "Missing required parameter 'groupId' when calling GetGroupMembers");
    
            // The listing endpoint needs only groupId. The template has no member segment.
            var path = "/groups/{groupId}/members";
            path = path.Replace("{format}", "json");
    
            // For example, groupId "42" gives "/groups/42/members", assuming ParameterToString
            // returns "42".
            path = path.Replace("{groupId}", Utils.ParameterToString(request.groupId));
    
            // query params
            var queryParams = new Dictionary<String, String>();
            // header params
            var headerParams = new Dictionary<String, String>();
            // form params
            var formParams = new Dictionary<String, String>();
            // file params
            var fileParams = new Dictionary<String, FileParameter>();
    
            // GET sends no body. Headers and query values from options are the only
            // caller-supplied data.
            if (options != null) {
            // The merge keeps the first value per key and builds a new dictionary. The caller's
            // headers are copied, not shared.
            if (options.HeaderParams != null) headerParams = headerParams.Concat(options.HeaderParams).GroupBy (d => d.Key).ToDictionary (d => d.Key, d => d.First().Value );
            // Any query string such as a page size or cursor comes only from options.QueryParams,
            // because the method itself adds none.
            if (options.QueryParams != null) queryParams = queryParams.Concat(options.QueryParams).GroupBy (d => d.Key).ToDictionary (d => d.Key, d => d.First().Value );
            
            }
    
            // make the HTTP request
            HttpResponse<MemberCollection> response = await serviceRequester.Request<MemberCollection>
                                                (new HttpRequest() {
					                            Path = path,
                                                Method = Method.GET,
                                                HeaderParams = headerParams,
                                                QueryParams = queryParams,
                                                FormParams = formParams,
                                                FileParams = fileParams,
                                                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
                                                });
    
            // The typed request asks serviceRequester for a MemberCollection. Error statuses of
            // 400 and above still throw before the caller sees the response.
            if ((int)response.StatusCode >= 400) {
                throw new ApiException ((Int32)response.StatusCode, "Error calling GetGroupMembers: " + response.Content, response.Content);
            } else if ((int) response.StatusCode == 0) {
                // Status 0 uses ErrorMessage, as in the delete methods, because there is no HTTP
                // status whose body could be reported.
                throw new ApiException ((Int32) response.StatusCode, "Error calling GetGroupMembers: " + response.ErrorMessage, response.ErrorMessage);
            }
            // A successful response carries the MemberCollection produced by
            // serviceRequester.Request<MemberCollection>.
            return response;
        }
    
        /// 
        /// List members in a group.
        /// 
        public async Task<HttpResponse<MemberCollection>> GetGroupMembersByAccountId (GetGroupMembersByAccountIdRequest request, HttpRequest options = null) {
            // verify the required parameter 'accountId' is set
            if (request.accountId == null) throw new ApiException(400, "Missing required parameter 'accountId' when calling GetGroupMembersByAccountId");
            // verify the required parameter 'groupId' is set
            if (request.groupId == null) throw new ApiException(400, "Missing required parameter 'groupId' when calling GetGroupMembersByAccountId");
    
            // Both accountId and groupId must be non-null. accountId is checked first.
            var path = "/accounts/{accountId}/groups/{groupId}/members";
            path = path.Replace("{format}", "json");
    
            // With accountId "a1" and groupId "42", the path becomes
            // "/accounts/a1/groups/42/members", assuming ParameterToString returns those strings.
            path = path.Replace("{accountId}", Utils.ParameterToString(request.accountId));
    
            path = path.Replace("{groupId}", Utils.ParameterToString(request.groupId));
    
            // query params
            var queryParams = new Dictionary<String, String>();
            // header params
            var headerParams = new Dictionary<String, String>();
            // form params
            var formParams = new Dictionary<String, String>();
            // file params
            var fileParams = new Dictionary<String, FileParameter>();
    
            // The merge logic matches the other methods. A null options gives empty headers and
            // query values and a timeout of 0.
            if (options != null) {
            // The first value per header key is kept. The base dictionary is empty, so every
            // caller header is carried over.
            if (options.HeaderParams != null) headerParams = headerParams.Concat(options.HeaderParams).GroupBy (d => d.Key).ToDictionary (d => d.Key, d => d.First().Value );
            // Query values are copied with the same first-wins rule.
            if (options.QueryParams != null) queryParams = queryParams.Concat(options.QueryParams).GroupBy (d => d.Key).ToDictionary (d => d.Key, d => d.First().Value );
            
            }
    
            // make the HTTP request
            HttpResponse<MemberCollection> response = await serviceRequester.Request<MemberCollection>
                                                (new HttpRequest() {
					                            Path = path,
                                                Method = Method.GET,
                                                HeaderParams = headerParams,
                                                QueryParams = queryParams,
                                                FormParams = formParams,
                                                FileParams = fileParams,
                                                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
                                                });
    
            // Any status of 400 or above throws with the response content. The message names
            // GetGroupMembersByAccountId.
            if ((int)response.StatusCode >= 400) {
                throw new ApiException ((Int32)response.StatusCode, "Error calling GetGroupMembersByAccountId: " + response.Content, response.Content);
            } else if ((int) response.StatusCode == 0) {
                throw new ApiException ((Int32) response.StatusCode, "Error calling GetGroupMembersByAccountId: " + response.ErrorMessage, response.ErrorMessage);
            }
            // The returned wrapper is typed to MemberCollection, like the group-only listing.
            return response;
        }
    
        /// <summary>
        /// Replaces a member of a group using PUT with a serialized body, and returns the updated
        /// Member. groupId, memberId and body must all be non-null, and they are checked before
        /// anything is serialized or sent.
        /// </summary>
        public async Task<HttpResponse<Member>> UpdateGroupMember (UpdateGroupMemberRequest request, HttpRequest options = null) {
            // verify the required parameter 'groupId' is set
            if (request.groupId == null) throw new ApiException(400, "Missing required parameter 'groupId' when calling UpdateGroupMember");
            // verify the required parameter 'memberId' is set
            if (request.memberId == null) throw new ApiException(400, "Missing required parameter 'memberId' when calling UpdateGroupMember");
            // verify the required parameter 'body' is set
            if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling UpdateGroupMember");
    
            // The path uses the same template as DeleteGroupMember. The two are told apart only by
            // the HTTP method, PUT here and DELETE there.
            var path = "/groups/{groupId}/members/{memberId}";
            path = path.Replace("{format}", "json");
    
            // With groupId "42" and memberId "7", the path becomes "/groups/42/members/7",
            // assuming ParameterToString returns those strings.
            path = path.Replace("{groupId}", Utils.ParameterToString(request.groupId));
    
            path = path.Replace("{memberId}", Utils.ParameterToString(request.memberId));
    
            // query params
            var queryParams = new Dictionary<String, String>();
            // header params
            var headerParams = new Dictionary<String, String>();
            // form params
            var formParams = new Dictionary<String, String>();
            // file params
            var fileParams = new Dictionary<String, FileParameter>();
            // postBody starts as null and is overwritten at once. A body always goes out, because
            // request.body was already checked for null.
            String postBody = null;
    
            // The model is serialized before options are merged. Serialization problems therefore
            // surface before any header or query work is done.
            postBody = Utils.Serialize(request.body); // http body (model) parameter
    
            // Only headers and query values are taken from options. PostBody comes only from
            // request.body.
            if (options != null) {
            // The merge keeps the first value per header key and builds a new dictionary.
            if (options.HeaderParams != null) headerParams = headerParams.Concat(options.HeaderParams).GroupBy (d => d.Key).ToDictionary (d => d.Key, d => d.First().Value );
            // Query values merge with the same first-wins rule.
            if (options.QueryParams != null) queryParams = queryParams.Concat(options.QueryParams).GroupBy (d => d.Key).ToDictionary (d => d.Key, d => d.First().Value );
            
            }
    
            // make the HTTP request
            HttpResponse<Member> response = await serviceRequester.Request<Member>
                                                (new HttpRequest() {
					                            Path = path,
                                                Method = Method.PUT,
                                                HeaderParams = headerParams,
                                                QueryParams = queryParams,
                                                PostBody = postBody,
                                                FormParams = formParams,
                                                FileParams = fileParams,
                                                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
                                                });
    
            // A status of 400 or above throws with the response content, so validation errors the
            // server returns for the body reach the caller inside ApiException.
            if ((int)response.StatusCode >= 400) {
                throw new ApiException ((Int32)response.StatusCode, "Error calling UpdateGroupMember: " + response.Content, response.Content);
            } else if ((int) response.StatusCode == 0) {
                // Status 0 is reported with ErrorMessage, matching the other methods.
                throw new ApiException ((Int32) response.StatusCode, "Error calling UpdateGroupMember: " + response.ErrorMessage, response.ErrorMessage);
            }
            // A successful response carries the Member deserialized by
            // serviceRequester.Request<Member>.
            return response;
        }
    
        /// 
        /// Update account member.
        /// 
        public async Task<HttpResponse<Member>> UpdateGroupMemberByAccountId (UpdateGroupMemberByAccountIdRequest request, HttpRequest options = null) {
            // verify the required parameter 'accountId' is set
            if (request.accountId == null) throw new ApiException(400, "Missing required parameter 'accountId' when calling UpdateGroupMemberByAccountId");
            // verify the required parameter 'groupId' is set
            if (request.groupId == null) throw new ApiException(400, "Missing required parameter 'groupId' when calling UpdateGroupMemberByAccountId");
            // verify the required parameter 'memberId' is set
            if (request.memberId == null) throw new ApiException(400, "Missing required parameter 'memberId' when calling UpdateGroupMemberByAccountId");
            // verify the required parameter 'body' is set
            if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling UpdateGroupMemberByAccountId");
    
            // Four fields are required here: accountId, groupId, memberId and body. They are
            // checked in that order before the path is built.
            var path = "/accounts/{accountId}/groups/{groupId}/members/{memberId}";
            path = path.Replace("{format}", "json");
    
            // With accountId "a1", groupId "42" and memberId "7", the path is
            // "/accounts/a1/groups/42/members/7", assuming ParameterToString returns those
            // strings.
            path = path.Replace("{accountId}", Utils.ParameterToString(request.accountId));
    
            path = path.Replace("{groupId}", Utils.ParameterToString(request.groupId));
    
            path = path.Replace("{memberId}", Utils.ParameterToString(request.memberId));
    
            // query params
            var queryParams = new Dictionary<String, String>();
            // header params
            var headerParams = new Dictionary<String, String>();
            // form params
            var formParams = new Dictionary<String, String>();
            // file params
            var fileParams = new Dictionary<String, FileParameter>();
            // As in UpdateGroupMember, postBody is always set from the non-null request.body
            // before sending.
            String postBody = null;
    
            // Utils.Serialize turns the model into the string sent as PostBody.
            postBody = Utils.Serialize(request.body); // http body (model) parameter
    
            // A null options means no extra headers or query values and a timeout of 0.
            if (options != null) {
            // The first value per header key is kept, and the caller's dictionary is copied rather
            // than passed through.
            if (options.HeaderParams != null) headerParams = headerParams.Concat(options.HeaderParams).GroupBy (d => d.Key).ToDictionary (d => d.Key, d => d.First().Value );
            // Query values are copied with the same first-wins rule.
            if (options.QueryParams != null) queryParams = queryParams.Concat(options.QueryParams).GroupBy (d => d.Key).ToDictionary (d => d.Key, d => d.First().Value );
            
            }
    
            // make the HTTP request
            HttpResponse<Member> response = await serviceRequester.Request<Member>
                                                (new HttpRequest() {
					                            Path = path,
                                                Method = Method.PUT,
                                                HeaderParams = headerParams,
                                                QueryParams = queryParams,
                                                PostBody = postBody,
                                                FormParams = formParams,
                                                FileParams = fileParams,
                                                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
                                                });
    
            // Any status of 400 or above throws with the response content, tagged
            // UpdateGroupMemberByAccountId.
            if ((int)response.StatusCode >= 400) {
                throw new ApiException ((Int32)response.StatusCode, "Error calling UpdateGroupMemberByAccountId: " + response.Content, response.Content);
            } else if ((int) response.StatusCode == 0) {
                throw new ApiException ((Int32) response.StatusCode, "Error calling UpdateGroupMemberByAccountId: " + response.ErrorMessage, response.ErrorMessage);
            }
            // The response is returned for any status from 1 to 399, typed to Member.
            return response;
        }
    
    }
}
