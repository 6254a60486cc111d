using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Elderix.RenvoVik.Services
{
    public interface IHttpClientService
    {
        /// <summary>
        /// Send an HTTP request as an asynchronous operation, with the ability to specify a request completion option.
        /// This option indicates whether HttpClient operations should consider the request completed as soon as a response is available or after reading the entire response message including the content.
        /// The HttpClient also allows the caller to cancel the pending request by using a cancellation token.
        /// An asynchronous operation is a method that returns immediately after it's called, and executes the operation in the background.
        /// This method ensures any errors are added to the task object returned to the caller and ensures the operation is performed within a try/catch block.
        /// </summary>
        /// <param name="request">The HTTP request message to send.</param>
        /// <param name="completionOption">When the operation should complete (as soon as a response is available or after reading the whole response content).</param>
        /// <param name="cancellationToken">The cancellation token to cancel operation.</param>
        /// <param name="baseAddress">The base address of the Uniform Resource Identifier (URI) of the Internet resource used when sending requests.</param>
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, HttpCompletionOption completionOption, CancellationToken cancellationToken, Uri baseAddress);

        /// <summary>
        /// Send an HTTP request as an asynchronous operation, with the ability to specify a request completion option.
        /// This option indicates whether HttpClient operations should consider the request completed as soon as a response is available or after reading the entire response message including the content.
        /// An asynchronous operation is a method that returns immediately after it's called, and executes the operation in the background.
        /// This method ensures any errors are added to the task object returned to the caller and ensures the operation is performed within a try/catch block.
        /// </summary>
        /// <param name="request">The HTTP request message to send.</param>
        /// <param name="completionOption">When the operation should complete (as soon as a response is available or after reading the whole response content).</param>
        /// <param name="baseAddress">The base address of the Uniform Resource Identifier (URI) of the Internet resource used when sending requests.</param>
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, HttpCompletionOption completionOption, Uri baseAddress);

        /// <summary>
        /// Send an HTTP request as an asynchronous operation, with the ability to cancel the request.
        /// The HttpClient also allows the caller to cancel the pending request by using a cancellation token.
        /// An asynchronous operation is a method that returns immediately after it's called, and executes the operation in the background.
        /// This method ensures any errors are added to the task object returned to the caller and ensures the operation is performed within a try/catch block.
        /// The operation will not block until the complete response is read.
        /// </summary>
        /// <param name="request">The HTTP request message to send.</param>
        /// <param name="cancellationToken">The cancellation token to cancel operation.</param>
        /// <param name="baseAddress">The base address of the Uniform Resource Identifier (URI) of the Internet resource used when sending requests.</param>
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken, Uri baseAddress);

        /// <summary>
        /// Send an HTTP request as an asynchronous operation.
        /// An asynchronous operation is a method that returns immediately after it's called, and executes the operation in the background.
        /// This method ensures any errors are added to the task object returned to the caller and ensures the operation is performed within a try/catch block.
        /// The operation will not block until the complete response is read.
        /// </summary>
        /// <param name="request">The HTTP request message to send.</param>
        /// <param name="baseAddress">The base address of the Uniform Resource Identifier (URI) of the Internet resource used when sending requests.</param>
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, Uri baseAddress);

        /// <summary>
        /// Send an HTTP request as an asynchronous operation.
        /// An asynchronous operation is a method that returns immediately after it's called, and executes the operation in the background.
        /// This method ensures any errors are added to the task object returned to the caller and ensures the operation is performed within a try/catch block.
        /// The operation will not block until the complete response is read.
        /// </summary>
        /// <param name="request">The HTTP request message to send.</param>
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request);
    }
}
