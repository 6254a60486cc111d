// Stand-in for ASP.NET Web API self-host (System.Web.Http.SelfHost): HttpSelfHostServer listens
// with HttpListener at the configuration's base address and hands each request to Web API's own
// pipeline (HttpServer, from the Microsoft.AspNet.WebApi.Core package), then writes the response
// back.
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;

namespace System.Web.Http.SelfHost
{
    public class HttpSelfHostConfiguration : HttpConfiguration
    {
        public HttpSelfHostConfiguration(string baseAddress) : this(new Uri(baseAddress, UriKind.Absolute)) { }

        public HttpSelfHostConfiguration(Uri baseAddress)
        {
            BaseAddress = baseAddress;
        }

        public Uri BaseAddress { get; }

        /// <summary>Largest request body accepted; a larger one gets 413.</summary>
        public long MaxReceivedMessageSize { get; set; } = 65536;

        public int MaxBufferSize { get; set; } = 65536;

        public int MaxConcurrentRequests { get; set; } = 100;
    }

    public sealed class HttpSelfHostServer : HttpServer
    {
        readonly HttpSelfHostConfiguration mConfiguration;
        HttpListener mListener;
        CancellationTokenSource mStop;
        SemaphoreSlim mSlots;

        public HttpSelfHostServer(HttpSelfHostConfiguration configuration) : base(configuration)
        {
            mConfiguration = configuration;
            TolerateUnloadableTypes(configuration);
        }

        public HttpSelfHostServer(HttpSelfHostConfiguration configuration, HttpMessageHandler dispatcher) : base(configuration, dispatcher)
        {
            mConfiguration = configuration;
            TolerateUnloadableTypes(configuration);
        }

        /// <summary>
        /// Web API looks for controllers among every type of the loaded assemblies; a type whose
        /// members name an assembly that this runtime lacks (WPF under Mono) throws there. Such a
        /// type is passed over, as Web API already does for assemblies that fail to load. Only Web API's
        /// default resolver is so replaced.
        /// </summary>
        static void TolerateUnloadableTypes(HttpConfiguration configuration)
        {
            var resolver = configuration.Services.GetHttpControllerTypeResolver();
            if (resolver?.GetType() != typeof(DefaultHttpControllerTypeResolver)) return;
            // a resolver that the configuration made with its own predicate stays as it is
            var predicate = (Predicate<Type>)typeof(DefaultHttpControllerTypeResolver).GetProperty("IsControllerTypePredicate", Reflection.BindingFlags.Instance | Reflection.BindingFlags.NonPublic).GetValue(resolver);
            if (predicate.Method.DeclaringType != typeof(DefaultHttpControllerTypeResolver)) return;
            configuration.Services.Replace(typeof(IHttpControllerTypeResolver), new DefaultHttpControllerTypeResolver(t =>
            {
                try
                {
                    return t != null && t.IsClass && t.IsVisible && !t.IsAbstract && typeof(IHttpController).IsAssignableFrom(t)
                           && t.Name.Length > "Controller".Length && t.Name.EndsWith("Controller", StringComparison.OrdinalIgnoreCase);
                }
                catch (TypeLoadException)
                {
                    return false;
                }
                catch (IOException)
                {
                    return false;
                }
            }));
        }

        /// <summary>Starts listening; the task fails if the address cannot be bound.</summary>
        public Task OpenAsync()
        {
            try
            {
                var b = mConfiguration.BaseAddress;
                var prefix = b.Scheme + "://" + b.Host + ":" + b.Port + b.AbsolutePath.TrimEnd('/') + "/";
                mListener = new HttpListener();
                mListener.Prefixes.Add(prefix);
                mListener.Start();
                mStop = new CancellationTokenSource();
                mSlots = new SemaphoreSlim(mConfiguration.MaxConcurrentRequests);
                Task.Factory.StartNew(Listen, TaskCreationOptions.LongRunning);
                return Task.FromResult<object>(null);
            }
            catch (Exception ex)
            {
                var failed = new TaskCompletionSource<object>();
                failed.SetException(ex);
                return failed.Task;
            }
        }

        public Task CloseAsync()
        {
            mStop?.Cancel();
            try { mListener?.Stop(); } catch (ObjectDisposedException) { }
            return Task.FromResult<object>(null);
        }

        void Listen()
        {
            while (!mStop.IsCancellationRequested)
            {
                HttpListenerContext context;
                try
                {
                    context = mListener.GetContext();
                }
                catch (Exception) when (mStop.IsCancellationRequested || !mListener.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    continue;
                }
                mSlots.Wait();
                Task.Run(() => Serve(context)).ContinueWith(t => mSlots.Release());
            }
        }

        async Task Serve(HttpListenerContext context)
        {
            try
            {
                using (var request = ToRequest(context.Request))
                {
                    HttpResponseMessage response;
                    if (context.Request.ContentLength64 > mConfiguration.MaxReceivedMessageSize)
                        response = request.CreateResponse(HttpStatusCode.RequestEntityTooLarge);
                    else
                        response = await SendAsync(request, mStop.Token);
                    using (response)
                        await Write(response, context.Response);
                }
            }
            catch (Exception)
            {
                try
                {
                    context.Response.StatusCode = 500;
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        static HttpRequestMessage ToRequest(HttpListenerRequest incoming)
        {
            var request = new HttpRequestMessage(new HttpMethod(incoming.HttpMethod), incoming.Url);
            if (incoming.HasEntityBody || incoming.ContentLength64 > 0)
                request.Content = new StreamContent(incoming.InputStream);
            foreach (var name in incoming.Headers.AllKeys)
            {
                var values = incoming.Headers.GetValues(name);
                if (!request.Headers.TryAddWithoutValidation(name, values))
                    request.Content?.Headers.TryAddWithoutValidation(name, values);
            }
            request.Properties["MS_IsLocal"] = new Lazy<bool>(() => incoming.IsLocal);
            request.Properties["MS_ClientIPAddress"] = incoming.RemoteEndPoint?.Address.ToString();
            return request;
        }

        static async Task Write(HttpResponseMessage response, HttpListenerResponse outgoing)
        {
            outgoing.StatusCode = (int)response.StatusCode;
            if (!string.IsNullOrEmpty(response.ReasonPhrase)) outgoing.StatusDescription = response.ReasonPhrase;
            foreach (var h in response.Headers.Where(h => h.Key != "Transfer-Encoding"))
                outgoing.Headers.Add(h.Key, string.Join(", ", h.Value));
            if (response.Content != null)
            {
                var body = await response.Content.ReadAsByteArrayAsync();
                foreach (var h in response.Content.Headers)
                {
                    if (h.Key == "Content-Length") continue;
                    if (h.Key == "Content-Type") outgoing.ContentType = string.Join(", ", h.Value);
                    else outgoing.Headers.Add(h.Key, string.Join(", ", h.Value));
                }
                outgoing.ContentLength64 = body.Length;
                await outgoing.OutputStream.WriteAsync(body, 0, body.Length);
            }
            outgoing.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CloseAsync();
                (mListener as IDisposable)?.Dispose();
                mSlots?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
