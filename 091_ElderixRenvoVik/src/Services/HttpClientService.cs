/*
 * Wraps HttpClient to send requests in two ways. The one-argument SendAsync reuses a single client
 * created in the constructor, which adds a Content-Type header without validation. It asks for
 * headers only and throws ObjectDisposedException after Dispose. The overloads that take a base
 * address each create a fresh client for one request, default to reading the full content, and
 * buffer the body before returning. These overloads do not check the disposed flag.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Elderix.RenvoVik.Services
{
    public class HttpClientService : IHttpClientService, IDisposable
    {
        private bool mIsDisposed = false;
        private HttpClient mHttpClient;

        public HttpClientService()
        {
            mHttpClient = new HttpClient();
            mHttpClient.DefaultRequestHeaders.TryAddWithoutValidation("Content-Type", "application/json; charset=utf-8");

        }

        public void Dispose()
        {
            // Only a non-null client sets the disposed flag, and a second Dispose returns early.
            if (mHttpClient != null && !mIsDisposed)
            {
                mHttpClient.CancelPendingRequests();
                mHttpClient.Dispose();
                mIsDisposed = true;
            }
        }
        public async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("sorry you disposed me");
            }
            // ResponseHeadersRead returns as soon as the headers arrive, so the body is streamed
            // from the connection when the caller reads it.
            return await mHttpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, System.Threading.CancellationToken.None);
        }


        public async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, Uri baseAddress)
        {
            return await SendAsync(request, HttpCompletionOption.ResponseContentRead, System.Threading.CancellationToken.None, baseAddress);
        }

        public async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, HttpCompletionOption completionOption, Uri baseAddress)
        {
            return await SendAsync(request, completionOption, System.Threading.CancellationToken.None, baseAddress);
        }

        public async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, System.Threading.CancellationToken cancellationToken, Uri baseAddress)
        {
            return await SendAsync(request, HttpCompletionOption.ResponseContentRead, cancellationToken, baseAddress);
        }

        public async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, HttpCompletionOption completionOption, System.Threading.CancellationToken cancellationToken, Uri baseAddress)
        {
            // Disposing this client at the end of the using block can also tear down its handler,
            // so the content is loaded before the returned task ends.
            using (HttpClient httpClient = new HttpClient())
            {
                // The base address is set on a client used for this one call only, so concurrent
                // calls with different base addresses share no state.
                httpClient.BaseAddress = baseAddress;
                var response = await httpClient.SendAsync(request, completionOption, cancellationToken);
                if (response.Content != null)
                {
                    await response.Content.LoadIntoBufferAsync();
                }
                return response;
            }
        }
    }
}
