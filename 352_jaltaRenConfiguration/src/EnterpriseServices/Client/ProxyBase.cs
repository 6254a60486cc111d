/*
 * Base for JSON-over-HTTP clients of the enterprise host. Each instance owns one HttpClient, whose
 * base address is built from the SSL and address settings plus a relative path. The constructor
 * sets a bearer token when an identity already exists. Each verb method delegates to
 * AuthenticationUtil, passing this client, a callback that replaces the bearer token,
 * ImpersonateId and LoginRequest. Dispose releases the HttpClient.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using Newtonsoft.Json;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.Settings;

namespace jaltaRen.Configuration.EnterpriseServices.Client
{
    public abstract class ProxyBase : IDisposable
    {
        protected readonly HttpClient mHttpClient;

        public ProxyBase(string relativePath)
        {
            mHttpClient = new HttpClient
            {
                BaseAddress = new Uri(String.Format(@"http{0}://{1}/{2}", 
                jaltaRen.BAL.Settings.Common.SSL ? "s" : string.Empty, jaltaRen.BAL.Settings.Common.EnterpriseIPAddress, relativePath))
            };

            // Without a current identity, no Authorization header is set until AuthenticationUtil
            // invokes the update callback.
            UpdateAuthHeaders();

            // Both are sent along with every request and default to null. Callers set them after
            // construction.
            ImpersonateId = null;
            LoginRequest = null;
        }

        public string ImpersonateId { get; set; }
        public LoginRequest LoginRequest { get; set; }

        // delegate out since content cannot be resused
        public Task<HttpResponseMessage> PostAsync(string requestUri, object body)
        {
            // The body is serialized only when AuthenticationUtil invokes the factory, and each
            // invocation builds a new StringContent.
            return AuthenticationUtil.AuthPostAsync(mHttpClient, requestUri, () => CreateContent(body), UpdateHttpClientAuthHeader, ImpersonateId, LoginRequest);
        }

        // delegate out since content cannot be resused
        public Task<HttpResponseMessage> PostAsync(string requestUri, Func<HttpContent> createContent)
        {
            return AuthenticationUtil.AuthPostAsync(mHttpClient, requestUri, createContent, UpdateHttpClientAuthHeader, ImpersonateId, LoginRequest);
        }
        
        // delegate out since content cannot be resused
        public Task<HttpResponseMessage> PutAsync(string requestUri, object body)
        {
            return AuthenticationUtil.AuthPutAsync(mHttpClient, requestUri, () => CreateContent(body), UpdateHttpClientAuthHeader, ImpersonateId, LoginRequest);
        }

        // delegate out since content cannot be resused
        public Task<HttpResponseMessage> PutAsync(string requestUri, Func<HttpContent> createContent)
        {
            return AuthenticationUtil.AuthPutAsync(mHttpClient, requestUri, createContent, UpdateHttpClientAuthHeader, ImpersonateId, LoginRequest);
        }

        public Task<HttpResponseMessage> GetAsync(string requestUri)
        {
            // UpdateHttpClientAuthHeader is handed over so AuthenticationUtil can replace the
            // token on this shared client.
            return AuthenticationUtil.AuthGetAsync(mHttpClient, requestUri, UpdateHttpClientAuthHeader, ImpersonateId, LoginRequest);
        }

        public Task<HttpResponseMessage> DeleteAsync(string requestUri)
        {
            return AuthenticationUtil.AuthDeleteAsync(mHttpClient, requestUri, UpdateHttpClientAuthHeader, ImpersonateId, LoginRequest);
        }

        public TimeSpan HttpClientTimeout
        {
            get { return mHttpClient.Timeout; }
            // Applies to every request sent through this instance. HttpClient throws
            // InvalidOperationException if this is changed after the first request has started.
            set { mHttpClient.Timeout = value; }
        }

        public void Dispose()
        {
            // Disposes the owned HttpClient. Any request made afterwards fails.
            mHttpClient.Dispose();
        }

        private void UpdateAuthHeaders()
        {
            if (Authentication.Instance != null && Authentication.Instance.CurrentIdentity != null)
            {
                UpdateHttpClientAuthHeader(Authentication.Instance.CurrentIdentity.AccessToken);
            }
        }

        private void UpdateHttpClientAuthHeader(string token)
        {
            // Set on DefaultRequestHeaders, so the new token applies to all later requests from
            // this instance.
            mHttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        }

        private static HttpContent CreateContent(object body)
        {
            // Newtonsoft serializes the object. A null body becomes the JSON literal null.
            return new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(body), Encoding.UTF8,
                "application/json");
        }

    }
}
