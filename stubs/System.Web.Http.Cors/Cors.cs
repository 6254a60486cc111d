// Stand-in for ASP.NET Web API CORS (System.Web.Http.Cors): config.EnableCors(policy) adds a
// message handler that answers CORS preflight requests (OPTIONS with Access-Control-Request-Method)
// and adds Access-Control-Allow-Origin to the responses of requests from an allowed origin.
// Lists are comma-separated; "*" allows any.
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Cors;

namespace System.Web.Http.Cors
{
    public interface ICorsPolicyProvider
    {
        bool AllowsOrigin(string origin);
        bool AllowsMethod(string method);
        bool AllowsHeaders(string[] headers);
        bool SupportsCredentials { get; }
        long? PreflightMaxAge { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public sealed class EnableCorsAttribute : Attribute, ICorsPolicyProvider
    {
        readonly string[] mOrigins, mHeaders, mMethods;

        public EnableCorsAttribute(string origins, string headers, string methods)
        {
            if (string.IsNullOrEmpty(origins)) throw new ArgumentException("origins must name at least one origin or *", nameof(origins));
            mOrigins = Split(origins);
            mHeaders = Split(headers);
            mMethods = Split(methods);
        }

        static string[] Split(string list) =>
            (list ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray();

        static bool Allows(string[] allowed, string value) =>
            allowed.Contains("*") || allowed.Contains(value, StringComparer.OrdinalIgnoreCase);

        public bool SupportsCredentials { get; set; }
        public long PreflightMaxAge { get; set; } = -1;
        long? ICorsPolicyProvider.PreflightMaxAge => PreflightMaxAge < 0 ? (long?)null : PreflightMaxAge;

        public bool AllowsOrigin(string origin) => Allows(mOrigins, origin);
        public bool AllowsMethod(string method) => Allows(mMethods, method);
        public bool AllowsHeaders(string[] headers) => headers.All(h => Allows(mHeaders, h));
    }

    public class CorsMessageHandler : DelegatingHandler
    {
        readonly ICorsPolicyProvider mPolicy;

        public CorsMessageHandler(ICorsPolicyProvider policy) { mPolicy = policy; }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var origin = request.Headers.TryGetValues("Origin", out var o) ? o.FirstOrDefault() : null;
            if (origin == null)
                return await base.SendAsync(request, cancellationToken);

            if (request.Method == HttpMethod.Options && request.Headers.TryGetValues("Access-Control-Request-Method", out var m))
            {
                var method = m.First();
                var headers = request.Headers.TryGetValues("Access-Control-Request-Headers", out var h)
                    ? h.SelectMany(x => x.Split(',')).Select(x => x.Trim()).Where(x => x.Length > 0).ToArray()
                    : new string[0];
                if (!mPolicy.AllowsOrigin(origin) || !mPolicy.AllowsMethod(method) || !mPolicy.AllowsHeaders(headers))
                    return request.CreateResponse(HttpStatusCode.BadRequest);
                var preflight = request.CreateResponse(HttpStatusCode.OK);
                Stamp(preflight, origin);
                preflight.Headers.Add("Access-Control-Allow-Methods", method);
                if (headers.Length > 0) preflight.Headers.Add("Access-Control-Allow-Headers", string.Join(",", headers));
                if (mPolicy.PreflightMaxAge.HasValue) preflight.Headers.Add("Access-Control-Max-Age", mPolicy.PreflightMaxAge.Value.ToString());
                return preflight;
            }

            var response = await base.SendAsync(request, cancellationToken);
            if (mPolicy.AllowsOrigin(origin)) Stamp(response, origin);
            return response;
        }

        void Stamp(HttpResponseMessage response, string origin)
        {
            response.Headers.Add("Access-Control-Allow-Origin", origin);
            if (mPolicy.SupportsCredentials) response.Headers.Add("Access-Control-Allow-Credentials", "true");
            response.Headers.Vary.Add("Origin");
        }
    }
}

namespace System.Web.Http
{
    public static class CorsHttpConfigurationExtensions
    {
        public static void EnableCors(this HttpConfiguration httpConfiguration, ICorsPolicyProvider defaultPolicyProvider)
        {
            httpConfiguration.MessageHandlers.Add(new CorsMessageHandler(defaultPolicyProvider));
        }
    }
}
