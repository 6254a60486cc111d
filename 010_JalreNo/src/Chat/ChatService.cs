/*
 * Extends the generated chat service with two calls that move attachment bytes directly over HTTP:
 * one downloads an attachment as a stream, the other uploads a caller-supplied stream with
 * caller-supplied content headers. Both check their ids and build
 * "/conversations/{conversationId}/attachments/{attachmentId}". They then get a bearer token from
 * Config.Authentication and prefix the base URL from serviceRequester. A success becomes an
 * HttpResponse whose headers are flattened to one string per name, and a failure throws
 * ApiException with the status code and response text.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;

using JalreNo.Chat.Generated;

namespace JalreNo.Chat
{
    public class ChatService: Generated.ChatService
    {
        public ChatService(CloudLinkParams param): base(param) { }

        /// <summary>
        /// Declared with new, so it hides the base method: a caller holding a Generated.ChatService
        /// reference gets the base version, not this one. On success Body is the live response
        /// stream, which the caller reads and disposes.
        /// </summary>
        public new async Task<HttpResponse<Stream>> GetAttachmentBinary(GetAttachmentRequest request, HttpRequest options = null)
        {
            // verify required parameter 'conversationId' is set
            if (request.conversationId == null)
                throw new ApiException(400, "Missing required parameter 'conversationId' when calling GetAttachmentBinary");
            // verify required parameter 'attachmentId' is set
            if (request.attachmentId == null)
                throw new ApiException(400, "Missing required parameter 'attachmentId' when calling GetAttachmentBinary");

            // Ids are concatenated as given, so conversation "c1" and attachment "a9" give
            // "/conversations/c1/attachments/a9".
            var path = "/conversations/" + request.conversationId + "/attachments/" + request.attachmentId;

            // The client is not disposed on success, so the returned stream stays readable.
            var httpClient = new HttpClient();
            {
                // A token is requested on every call and is not cached here.
                var token = await Config.Authentication.GetToken(null);
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token.AccessToken);
                // ResponseHeadersRead makes GetAsync return once headers arrive, so the body is
                // streamed to the caller rather than buffered in memory first.
                var response = await httpClient.GetAsync(serviceRequester.GetBaseUrl()?.ToString() + path, HttpCompletionOption.ResponseHeadersRead);

                if (response.IsSuccessStatusCode)
                {
                    var headersDict = new Dictionary<string, string>();
                    foreach (var header in response.Headers)
                    {
                        // Several values for one header are joined into a single entry, so two
                        // values "a=1" and "b=2" become "a=1; b=2". Content headers such as
                        // Content-Type sit on response.Content.Headers and are not copied.
                        headersDict.Add(header.Key, string.Join("; ", header.Value));
                    }

                    var httpResponse = new HttpResponse<Stream>
                    {
                        StatusCode = response.StatusCode,
                        Headers = headersDict,
                        Content = null,
                        ErrorMessage = null
                    };

                    // The stream is attached after construction and is read lazily from the open
                    // connection.
                    httpResponse.Body = await response.Content.ReadAsStreamAsync();

                    return httpResponse;
                }
                else
                {
                    var content = await response.Content.ReadAsStringAsync();
                    // On the error path the client is disposed once the error text has been read,
                    // before the exception is thrown.
                    httpClient.Dispose();
                    var message = $"Error calling GetAttachmentBinary: " + content;
                    throw new ApiException((int) response.StatusCode, message);
                }
            }
        }

        /// <summary>
        /// Input for UpdateAttachmentBinary; body is wrapped in a StreamContent as is, not copied.
        /// </summary>
        public class UpdateAttachmentBinaryRequest
        {
            /// <summary>Gets or Sets ConversationId</summary>
            public string conversationId { get; set; }
            /// <summary>Gets or Sets AttachmentId</summary>
            public string attachmentId { get; set; }
            /// <summary>The attachment file</summary>
            public Stream body { get; set; }
        }
        /// <summary>
        /// options must carry the exact keys "ContentType" and "Content-Disposition" in
        /// HeaderParams. Their values become the upload's content headers, and the method throws
        /// ApiException with status 400 when either key is absent.
        /// </summary>
        public async Task<HttpResponse<object>> UpdateAttachmentBinary(ChatService.UpdateAttachmentBinaryRequest request, HttpRequest options)
        {
            // verify required parameter 'conversationId' is set
            if (request.conversationId == null)
                throw new ApiException(400, "Missing required parameter 'conversationId' when calling UpdateAttachmentBinary");
            // verify required parameter 'attachmentId' is set
            if (request.attachmentId == null)
                throw new ApiException(400, "Missing required parameter 'attachmentId' when calling UpdateAttachmentBinary");
            // verify required parameter 'body' is set
            if (request.body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling UpdateAttachmentBinary");
            if (!options.HeaderParams.ContainsKey("ContentType"))
            {
                throw new ApiException(400, "Missing required option header 'ContentType' when calling UpdateAttachmentBinary");
            }
            if (!options.HeaderParams.ContainsKey("Content-Disposition"))
            {
                throw new ApiException(400, "Missing required option header 'Content-Disposition' when calling UpdateAttachmentBinary");
            }

            var path = "/conversations/" + request.conversationId + "/attachments/" + request.attachmentId;

            // Unlike the download, nothing streamed is returned, so the client is disposed when
            // the block ends.
            using (var httpClient = new HttpClient())
            {
                var token = await Config.Authentication.GetToken(null);
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token.AccessToken);

                // request.body is read only while PutAsync sends the request.
                var streamContent = new StreamContent(request.body);
                // The value is parsed, so parameters such as charset are accepted.
                streamContent.Headers.ContentType = MediaTypeHeaderValue.Parse(options.HeaderParams["ContentType"]);
                // The value is parsed, so parameters such as filename are accepted.
                streamContent.Headers.ContentDisposition = ContentDispositionHeaderValue.Parse(options.HeaderParams["Content-Disposition"]);
                // The upload is a PUT to the same attachment path that GetAttachmentBinary reads.
                var response = await httpClient.PutAsync(serviceRequester.GetBaseUrl()?.ToString() + path, streamContent);

                if (response.IsSuccessStatusCode)
                {
                    var headersDict = new Dictionary<string, string>();
                    foreach (var header in response.Headers)
                    {
                        headersDict.Add(header.Key, string.Join("; ", header.Value));
                    }

                    // A success carries only the status code and headers; Body and Content stay
                    // null.
                    return new HttpResponse<object>()
                    {
                        StatusCode = response.StatusCode,
                        Headers = headersDict,
                        Content = null,
                        ErrorMessage = null,
                        Body = null
                    };
                }
                else
                {
                    var content = await response.Content.ReadAsStringAsync();
                    var message = $"Error calling UpdateAttachmentBinary: " + content;
                    throw new ApiException((int) response.StatusCode, message);
                }
            }
        }
    }

    public class Resources
    {
        public Resources() { }

        /// <summary>
        /// Names the chat resource kinds, with the member names used as they stand.
        /// </summary>
        public enum ResourceTypes
        {
            coversations,
            messages,
            participants,
            attachments,
            mentions,
            typing
        }
    }

}
