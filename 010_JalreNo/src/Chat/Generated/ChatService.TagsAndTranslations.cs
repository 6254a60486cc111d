/*
 * Builds and sends HTTP requests for the tags of a conversation and the translations of a message,
 * each returning the awaited HttpResponse with its typed body. Every method follows the same
 * order: reject missing required fields with a 400 ApiException before any network call, fill the
 * path template, add optional query fields, merge the caller's option headers and query values,
 * build an HttpRequest, await the class's serviceRequester, then turn error statuses into
 * ApiException. Path values go through Utils.ParameterToString, and the one request body goes
 * through Utils.Serialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using JalreNo.Chat.Generated.Model;

namespace JalreNo.Chat.Generated {
    
    public partial class ChatService { 

        /// <summary>
        /// Sends DELETE to a single tag of a conversation and returns the response untyped as
        /// Object. A null request is not checked here, so reading request.conversationId would
        /// throw a NullReferenceException rather than an ApiException.
        /// </summary>
        public async Task<HttpResponse<Object>> DeleteTag (DeleteTagRequest request, HttpRequest options = null) {
            // verify required params are set
            if(request.conversationId == null) throw new ApiException(400, "Missing required parameter 'conversationId' when calling DeleteTag");
            // The checks run in order, so if both ids are missing only conversationId is reported;
            // no request is built or sent in either case.
            if(request.tagId == null) throw new ApiException(400, "Missing required parameter 'tagId' when calling DeleteTag");
            // create path and map variables
            var path_ = "/conversations/{conversationId}/tags/{tagId}";
            path_ = path_.Replace("{" + "format" + "}", "json");
                // Replace substitutes every occurrence of the placeholder, so with conversationId
                // "c1" and tagId "t9" the path becomes "/conversations/c1/tags/t9".
                path_ = path_.Replace("{" + "conversationId" + "}", Utils.ParameterToString(request.conversationId));
                path_ = path_.Replace("{" + "tagId" + "}", Utils.ParameterToString(request.tagId));

            // query params
            var queryParams_ = new Dictionary<String, String> {};
            // header params
            var headerParams_ = new Dictionary<String, String> {};
            // form params
            var formParams_ = new Dictionary<String, String> {};
            // file params
            var fileParams_ = new Dictionary<String, FileParameter> {};

            // handle options
            if (options != null) {
                // Only HeaderParams, QueryParams and TimeoutMilliseconds are read from options;
                // any path, method or body set on it does not reach the request.
                if (options.HeaderParams != null)
                {
                    // Concat puts this method's entries first, and GroupBy keeps that order within
                    // each key, so First picks the method's value when a key appears on both
                    // sides; here the method adds no headers, so every caller header passes
                    // through.
                    headerParams_ = headerParams_
                        .Concat(options.HeaderParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First ().Value);
                }

                // The merge uses the default string comparer, so keys that differ only in case
                // stay as separate entries.
                if (options.QueryParams != null)
                {
                    queryParams_ = queryParams_
                        .Concat(options.QueryParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First ().Value);
                }
            }

            // TimeoutMilliseconds is 0 when no options are given; the value is passed on to
            // serviceRequester without interpretation here.
            var rm = new HttpRequest () {
                Path = path_,
                Method = Method.DELETE,
                HeaderParams = headerParams_,
                QueryParams = queryParams_,
                FormParams = formParams_,
                FileParams = fileParams_,
                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            };
            var result = await serviceRequester.Request<Object>(rm);

            // Any status of 400 or above throws with the response content as both message text and
            // error payload, so callers never receive a failed response as a return value.
            if ((int)result.StatusCode >= 400) {
                throw new ApiException ((int)result.StatusCode, "Error calling DeleteTag: " + result.Content, result.Content);
            } else if ((int)result.StatusCode == 0) {
                // A status of 0 is handled separately and reports ErrorMessage instead of Content,
                // since in that case no HTTP status was recorded.
                throw new ApiException ((int)result.StatusCode, "Error calling DeleteTag: " + result.ErrorMessage, result.ErrorMessage);
            }
            // Statuses from 1 to 399, including redirects, come back unchanged for the caller to
            // inspect.
            return result;
        }

        /// <summary>
        /// Fetches one tag with GET on the same path that DeleteTag uses, deserializing the body as
        /// Tag.
        /// </summary>
        public async Task<HttpResponse<Tag>> GetTag (GetTagRequest request, HttpRequest options = null) {
            // verify required params are set
            if(request.conversationId == null) throw new ApiException(400, "Missing required parameter 'conversationId' when calling GetTag");
            // tagId is checked after conversationId, so a request missing both reports only
            // conversationId.
            if(request.tagId == null) throw new ApiException(400, "Missing required parameter 'tagId' when calling GetTag");
            // create path and map variables
            var path_ = "/conversations/{conversationId}/tags/{tagId}";
            path_ = path_.Replace("{" + "format" + "}", "json");
                path_ = path_.Replace("{" + "conversationId" + "}", Utils.ParameterToString(request.conversationId));
                path_ = path_.Replace("{" + "tagId" + "}", Utils.ParameterToString(request.tagId));

            // query params
            var queryParams_ = new Dictionary<String, String> {};
            // header params
            var headerParams_ = new Dictionary<String, String> {};
            // form params
            var formParams_ = new Dictionary<String, String> {};
            // file params
            var fileParams_ = new Dictionary<String, FileParameter> {};

            // handle options
            if (options != null) {
                // Same merge as DeleteTag; with no built-in headers the caller's headers are taken
                // as given.
                if (options.HeaderParams != null)
                {
                    headerParams_ = headerParams_
                        .Concat(options.HeaderParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First ().Value);
                }

                if (options.QueryParams != null)
                {
                    queryParams_ = queryParams_
                        .Concat(options.QueryParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First ().Value);
                }
            }

            var rm = new HttpRequest () {
                Path = path_,
                Method = Method.GET,
                HeaderParams = headerParams_,
                QueryParams = queryParams_,
                FormParams = formParams_,
                FileParams = fileParams_,
                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            };
            // The type argument decides how serviceRequester reads the body; here it is read as
            // Tag.
            var result = await serviceRequester.Request<Tag>(rm);

            // Error statuses throw exactly as in DeleteTag, with the method name in the message.
            if ((int)result.StatusCode >= 400) {
                throw new ApiException ((int)result.StatusCode, "Error calling GetTag: " + result.Content, result.Content);
            } else if ((int)result.StatusCode == 0) {
                throw new ApiException ((int)result.StatusCode, "Error calling GetTag: " + result.ErrorMessage, result.ErrorMessage);
            }
            return result;
        }

        /// <summary>
        /// Lists the tags of a conversation with GET; only conversationId is required, and paging,
        /// search, sorting, projection and filtering are optional query values.
        /// </summary>
        public async Task<HttpResponse<TagCollection>> GetTags (GetTagsRequest request, HttpRequest options = null) {
            // verify required params are set
            if(request.conversationId == null) throw new ApiException(400, "Missing required parameter 'conversationId' when calling GetTags");
            // create path and map variables
            var path_ = "/conversations/{conversationId}/tags";
            path_ = path_.Replace("{" + "format" + "}", "json");
                // Only one placeholder exists in this template, so a single replacement completes
                // the path.
                path_ = path_.Replace("{" + "conversationId" + "}", Utils.ParameterToString(request.conversationId));

            // query params
            var queryParams_ = new Dictionary<String, String> {};
            // header params
            var headerParams_ = new Dictionary<String, String> {};
            // form params
            var formParams_ = new Dictionary<String, String> {};
            // file params
            var fileParams_ = new Dictionary<String, FileParameter> {};

                              // Each optional field is added only when it is not null, so an unset
                              // field leaves its key out of the query entirely instead of sending
                              // an empty value; the names follow the OData system query option
                              // style with a leading dollar sign.
                              if (request.skip != null) queryParams_.Add("$skip", Utils.ParameterToString(request.skip)); // query parameter
                      if (request.skipToken != null) queryParams_.Add("$skipToken", Utils.ParameterToString(request.skipToken)); // query parameter
                      // queryParams_ starts empty and each key is added once, so these Add calls
                      // cannot collide with one another.
                      if (request.top != null) queryParams_.Add("$top", Utils.ParameterToString(request.top)); // query parameter
                      if (request.search != null) queryParams_.Add("$search", Utils.ParameterToString(request.search)); // query parameter
                      if (request.orderby != null) queryParams_.Add("$orderby", Utils.ParameterToString(request.orderby)); // query parameter
                      if (request.select != null) queryParams_.Add("$select", Utils.ParameterToString(request.select)); // query parameter
                      if (request.filter != null) queryParams_.Add("$filter", Utils.ParameterToString(request.filter)); // query parameter
            

            // handle options
            if (options != null) {
                // Header merging is the same first-wins merge used by every method here.
                if (options.HeaderParams != null)
                {
                    headerParams_ = headerParams_
                        .Concat(options.HeaderParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First ().Value);
                }

                if (options.QueryParams != null)
                {
                    // Entries from the request come first and win on duplicates: with request.top
                    // set to 10 and options.QueryParams holding "$top"="50", the merged dictionary
                    // keeps "$top"="10".
                    queryParams_ = queryParams_
                        .Concat(options.QueryParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First ().Value);
                }
            }

            var rm = new HttpRequest () {
                Path = path_,
                Method = Method.GET,
                HeaderParams = headerParams_,
                QueryParams = queryParams_,
                FormParams = formParams_,
                FileParams = fileParams_,
                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            };
            // The body is read as TagCollection.
            var result = await serviceRequester.Request<TagCollection>(rm);

            if ((int)result.StatusCode >= 400) {
                // A 4xx or 5xx response, for example for an unknown conversation, surfaces as an
                // ApiException carrying that status code.
                throw new ApiException ((int)result.StatusCode, "Error calling GetTags: " + result.Content, result.Content);
            } else if ((int)result.StatusCode == 0) {
                throw new ApiException ((int)result.StatusCode, "Error calling GetTags: " + result.ErrorMessage, result.ErrorMessage);
            }
            return result;
        }

        /// <summary>
        /// Replaces a tag with PUT, sending the serialized body and reading the response as Tag.
        /// </summary>
        public async Task<HttpResponse<Tag>> UpdateTag (UpdateTagRequest request, HttpRequest options = null) {
            // verify required params are set
            if(request.conversationId == null) throw new ApiException(400, "Missing required parameter 'conversationId' when calling UpdateTag");
            if(request.tagId == null) throw new ApiException(400, "Missing required parameter 'tagId' when calling UpdateTag");
            // body is checked before serialization, so Utils.Serialize is never handed a null body
            // from this method.
            if(request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling UpdateTag");
            // create path and map variables
            var path_ = "/conversations/{conversationId}/tags/{tagId}";
            path_ = path_.Replace("{" + "format" + "}", "json");
                path_ = path_.Replace("{" + "conversationId" + "}", Utils.ParameterToString(request.conversationId));
                path_ = path_.Replace("{" + "tagId" + "}", Utils.ParameterToString(request.tagId));

            // query params
            var queryParams_ = new Dictionary<String, String> {};
            // header params
            var headerParams_ = new Dictionary<String, String> {};
            // form params
            var formParams_ = new Dictionary<String, String> {};
            // file params
            var fileParams_ = new Dictionary<String, FileParameter> {};

                // The body is serialized once, before options are merged, so nothing in options
                // can change what is sent.
                var postBody = Utils.Serialize(request.body); // http body (model) parameter

            // handle options
            if (options != null) {
                if (options.HeaderParams != null)
                {
                    // Header merge as in the other methods; caller headers are kept because no
                    // built-in headers exist.
                    headerParams_ = headerParams_
                        .Concat(options.HeaderParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First ().Value);
                }

                if (options.QueryParams != null)
                {
                    queryParams_ = queryParams_
                        .Concat(options.QueryParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First ().Value);
                }
            }

            // This is the only method here that sets PostBody; the others leave it unset.
            var rm = new HttpRequest () {
                Path = path_,
                Method = Method.PUT,
                HeaderParams = headerParams_,
                QueryParams = queryParams_,
                PostBody = postBody,
                FormParams = formParams_,
                FileParams = fileParams_,
                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            };
            // The response body is read as Tag.
            var result = await serviceRequester.Request<Tag>(rm);

            if ((int)result.StatusCode >= 400) {
                // Error handling matches the other methods, with "UpdateTag" in the message.
                throw new ApiException ((int)result.StatusCode, "Error calling UpdateTag: " + result.Content, result.Content);
            } else if ((int)result.StatusCode == 0) {
                throw new ApiException ((int)result.StatusCode, "Error calling UpdateTag: " + result.ErrorMessage, result.ErrorMessage);
            }
            return result;
        }

        /// <summary>
        /// Fetches translations of one message for one language code with GET, reading the body as
        /// TranslationCollection even though a single code is named.
        /// </summary>
        public async Task<HttpResponse<TranslationCollection>> GetTranslation (GetTranslationRequest request, HttpRequest options = null) {
            // verify required params are set
            if(request.conversationId == null) throw new ApiException(400, "Missing required parameter 'conversationId' when calling GetTranslation");
            if(request.messageId == null) throw new ApiException(400, "Missing required parameter 'messageId' when calling GetTranslation");
            // All three path values are required and checked in order: conversationId, then
            // messageId, then languageCode.
            if(request.languageCode == null) throw new ApiException(400, "Missing required parameter 'languageCode' when calling GetTranslation");
            // create path and map variables
            var path_ = "/conversations/{conversationId}/messages/{messageId}/translations/{languageCode}";
            path_ = path_.Replace("{" + "format" + "}", "json");
                path_ = path_.Replace("{" + "conversationId" + "}", Utils.ParameterToString(request.conversationId));
                path_ = path_.Replace("{" + "messageId" + "}", Utils.ParameterToString(request.messageId));
                // With "c1", "m2" and "fr" the path becomes
                // "/conversations/c1/messages/m2/translations/fr".
                path_ = path_.Replace("{" + "languageCode" + "}", Utils.ParameterToString(request.languageCode));

            // query params
            var queryParams_ = new Dictionary<String, String> {};
            // header params
            var headerParams_ = new Dictionary<String, String> {};
            // form params
            var formParams_ = new Dictionary<String, String> {};
            // file params
            var fileParams_ = new Dictionary<String, FileParameter> {};

                              // $select is the only optional query value this method accepts.
                              if (request.select != null) queryParams_.Add("$select", Utils.ParameterToString(request.select)); // query parameter
            

            // handle options
            if (options != null) {
                // Header merge as in the other methods.
                if (options.HeaderParams != null)
                {
                    headerParams_ = headerParams_
                        .Concat(options.HeaderParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First ().Value);
                }

                if (options.QueryParams != null)
                {
                    // A caller-supplied "$select" is kept only when request.select is null,
                    // because the request's own entry comes first.
                    queryParams_ = queryParams_
                        .Concat(options.QueryParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First ().Value);
                }
            }

            var rm = new HttpRequest () {
                Path = path_,
                Method = Method.GET,
                HeaderParams = headerParams_,
                QueryParams = queryParams_,
                FormParams = formParams_,
                FileParams = fileParams_,
                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            };
            // The body is read as TranslationCollection.
            var result = await serviceRequester.Request<TranslationCollection>(rm);

            if ((int)result.StatusCode >= 400) {
                // Error statuses throw an ApiException with the response content.
                throw new ApiException ((int)result.StatusCode, "Error calling GetTranslation: " + result.Content, result.Content);
            } else if ((int)result.StatusCode == 0) {
                throw new ApiException ((int)result.StatusCode, "Error calling GetTranslation: " + result.ErrorMessage, result.ErrorMessage);
            }
            return result;
        }

        /// <summary>
        /// Lists all translations of a message with GET; only the two ids are required.
        /// </summary>
        public async Task<HttpResponse<TranslationCollection>> GetTranslations (GetTranslationsRequest request, HttpRequest options = null) {
            // verify required params are set
            if(request.conversationId == null) throw new ApiException(400, "Missing required parameter 'conversationId' when calling GetTranslations");
            if(request.messageId == null) throw new ApiException(400, "Missing required parameter 'messageId' when calling GetTranslations");
            // create path and map variables
            var path_ = "/conversations/{conversationId}/messages/{messageId}/translations";
            path_ = path_.Replace("{" + "format" + "}", "json");
                path_ = path_.Replace("{" + "conversationId" + "}", Utils.ParameterToString(request.conversationId));
                // Both placeholders are filled in turn; with "c1" and "m2" the path becomes
                // "/conversations/c1/messages/m2/translations".
                path_ = path_.Replace("{" + "messageId" + "}", Utils.ParameterToString(request.messageId));

            // query params
            var queryParams_ = new Dictionary<String, String> {};
            // header params
            var headerParams_ = new Dictionary<String, String> {};
            // form params
            var formParams_ = new Dictionary<String, String> {};
            // file params
            var fileParams_ = new Dictionary<String, FileParameter> {};

                              // The same null-skipping rule as GetTags applies, but this method
                              // offers no $search option; $filter is added before $orderby, which
                              // has no effect on the dictionary's contents.
                              if (request.skip != null) queryParams_.Add("$skip", Utils.ParameterToString(request.skip)); // query parameter
                      if (request.skipToken != null) queryParams_.Add("$skipToken", Utils.ParameterToString(request.skipToken)); // query parameter
                      if (request.top != null) queryParams_.Add("$top", Utils.ParameterToString(request.top)); // query parameter
                      if (request.filter != null) queryParams_.Add("$filter", Utils.ParameterToString(request.filter)); // query parameter
                      if (request.orderby != null) queryParams_.Add("$orderby", Utils.ParameterToString(request.orderby)); // query parameter
                      if (request.select != null) queryParams_.Add("$select", Utils.ParameterToString(request.select)); // query parameter
            

            // handle options
            if (options != null) {
                // Header merge as in the other methods.
                if (options.HeaderParams != null)
                {
                    headerParams_ = headerParams_
                        .Concat(options.HeaderParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First ().Value);
                }

                if (options.QueryParams != null)
                {
                    // Caller query values fill in only keys the request left unset, for example
                    // "$top" from options is used when request.top is null.
                    queryParams_ = queryParams_
                        .Concat(options.QueryParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First ().Value);
                }
            }

            var rm = new HttpRequest () {
                Path = path_,
                Method = Method.GET,
                HeaderParams = headerParams_,
                QueryParams = queryParams_,
                FormParams = formParams_,
                FileParams = fileParams_,
                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            };
            // The body is read as TranslationCollection.
            var result = await serviceRequester.Request<TranslationCollection>(rm);

            if ((int)result.StatusCode >= 400) {
                // Error handling matches the other methods, with "GetTranslations" in the message.
                throw new ApiException ((int)result.StatusCode, "Error calling GetTranslations: " + result.Content, result.Content);
            } else if ((int)result.StatusCode == 0) {
                throw new ApiException ((int)result.StatusCode, "Error calling GetTranslations: " + result.ErrorMessage, result.ErrorMessage);
            }
            // Any status from 1 to 399 is returned to the caller unchanged.
            return result;
        }
    }
}
