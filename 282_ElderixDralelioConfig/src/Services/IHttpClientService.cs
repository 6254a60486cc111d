/*
 * Declares five SendAsync overloads over HttpRequestMessage that drop, one step at a time, the
 * completion option, the cancellation token and the base address. Each overload except the last
 * takes an extra Uri baseAddress parameter in final position.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Elderix.DralelioConfig.Services {
    public interface IHttpClientService {
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, HttpCompletionOption completionOption, CancellationToken cancellationToken, Uri baseAddress);

        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, HttpCompletionOption completionOption, Uri baseAddress);

        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken, Uri baseAddress);

        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, Uri baseAddress);

        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request);
    }
}
