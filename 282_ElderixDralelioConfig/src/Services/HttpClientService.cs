using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace Elderix.DralelioConfig.Services
{
    /// <summary>
    /// HttpClientService
    /// </summary>
    public class HttpClientService : IHttpClientService, IDisposable
    {
        private HttpClient mHttpClient;
        private bool mIsDisposed;

        /// <summary>
        /// Constructor
        /// </summary>
        public HttpClientService()
        {
            mHttpClient = new HttpClient();
            // This header is added without validation because Content-Type is a content header. It
            // applies only to the one-argument SendAsync; the baseAddress overloads use their own
            // client.
            mHttpClient.DefaultRequestHeaders.TryAddWithoutValidation("Content-Type", "application/json; charset=utf-8");
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Calling Dispose again does nothing. This is harmless, since the
            // instance client is never replaced.
            if (mHttpClient != null && !mIsDisposed)
            {
                mHttpClient.CancelPendingRequests();
                mHttpClient.Dispose();
                mIsDisposed = true;
            }
        }

        /// <summary>
        /// Send Async
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request)
        {
            // Only this overload uses the instance client, so only this overload checks for
            // disposal.
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("sorry you disposed me");
            }

            // Only the headers are awaited, so the caller must read and dispose the response
            // content.
            return await mHttpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, CancellationToken.None);
        }

        /// <summary>
        /// Send Async
        /// </summary>
        /// <param name="request"></param>
        /// <param name="baseAddress"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, Uri baseAddress)
        {
            // These overloads read the whole body before returning, because their client is
            // disposed once the call ends.
            return await SendAsync(request, HttpCompletionOption.ResponseContentRead, CancellationToken.None, baseAddress);
        }

        /// <summary>
        /// Send Async
        /// </summary>
        /// <param name="request"></param>
        /// <param name="completionOption"></param>
        /// <param name="baseAddress"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request
            , HttpCompletionOption completionOption, Uri baseAddress)
        {
            return await SendAsync(request, completionOption, CancellationToken.None, baseAddress);
        }

        /// <summary>
        /// SendAsync
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="baseAddress"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request
            , CancellationToken cancellationToken, Uri baseAddress)
        {
            return await SendAsync(request, HttpCompletionOption.ResponseContentRead, cancellationToken, baseAddress);
        }

        /// <summary>
        /// SendAsync
        /// </summary>
        /// <param name="request"></param>
        /// <param name="completionOption"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="baseAddress"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request
            , HttpCompletionOption completionOption, CancellationToken cancellationToken, Uri baseAddress)
        {
            // A new client is created for each call because its base address must be set before
            // the first request and cannot be changed on a shared client afterwards.
            using (var client = new HttpClient())
            {
                client.BaseAddress = baseAddress;
                var response = await client.SendAsync(request, completionOption, cancellationToken);
                if (response.Content != null)
                {
                    await response.Content.LoadIntoBufferAsync();
                }
                return response;
            }
        }
    }
}
