/*
 * Sends HTTP POST and PUT requests and reports the outcome in an HttpResponse instead of throwing.
 * The Uri-based Post and Put overloads split the address into a base and a relative part. They
 * pass these to PostRequest or PutRequest, which build form-encoded or JSON content. Every path
 * ends in MakeHttpRequest, which creates a fresh HttpClient, applies CustomHeaders, runs a
 * delegate for the chosen verb and copies the status, reason phrase and content into the result.
 * CustomHeaders is the only state shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using System.Net.Http.Headers;
using Newtonsoft.Json;


namespace jaltaRen.Framework.Common.HttpClient
{

    public class HttpPost : IHttpPoster
    {
        /// <summary>
        /// These headers are added to every request sent after they are set. A name that the
        /// client's default request headers reject, such as a content header, makes the call return
        /// with HasError set.
        /// </summary>
        public Dictionary<string, string> CustomHeaders
        {
            get;
            set;
        }


        public HttpPost()
        {
            CustomHeaders = new Dictionary<string, string>();
        }

        /// <summary>
        /// Sends formValues as an application/x-www-form-urlencoded body and, unlike the JSON
        /// overloads, adds no Accept header.
        /// </summary>
        public Task<HttpResponse> PostRequest(string baseUrl, string methodUrl, IDictionary<string, string> formValues)
        {
            return MakeHttpRequest(baseUrl, methodUrl, GetFormUrlEncodedContent(formValues), (httpClient, uri, content) =>
            {
                return httpClient.PostAsync(uri, content);
            });
        }

        /// <summary>
        /// The Accept header is added to the client created for this call only, so it never builds
        /// up across requests.
        /// </summary>
        public Task<HttpResponse> PostRequest(string baseUrl, string methodUrl, object requestBody)
        {
            return MakeHttpRequest(baseUrl, methodUrl, GetJsonContent(requestBody), (httpClient, uri, content) =>
            {
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                return httpClient.PostAsync(uri, content);
            });
        }

        public Task<HttpResponse> PutRequest(string baseUrl, string methodUrl, object requestBody)
        {
            return MakeHttpRequest(baseUrl, methodUrl, GetJsonContent(requestBody), (httpClient, uri, content) =>
            {
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                return httpClient.PutAsync(uri, content);
            });
        }



        public async Task<HttpResponse> Post(Uri address, IDictionary<string, string> formValues = null)
        {
            // The base is the scheme and authority; the path, query and fragment are resolved
            // against it.
            string methodUrl = address.PathAndQuery + address.Fragment;
            string baseUrl = address.GetLeftPart(UriPartial.Authority);
            HttpResponse response = await PostRequest(baseUrl, methodUrl, formValues);
            return response;
        }

        /// <summary>
        /// A Dictionary&lt;string, string&gt; argument binds to the IDictionary overload and is
        /// form-encoded, while an anonymous object binds here and is sent as JSON.
        /// </summary>
        public async Task<HttpResponse> Post(Uri address, object requestBody)
        {
            string methodUrl = address.PathAndQuery + address.Fragment;
            string baseUrl = address.GetLeftPart(UriPartial.Authority);
            HttpResponse response = await PostRequest(baseUrl, methodUrl, requestBody);
            return response;
        }

        public async Task<HttpResponse> Put(Uri address, object requestBody)
        {
            string methodUrl = address.PathAndQuery + address.Fragment;
            string baseUrl = address.GetLeftPart(UriPartial.Authority);
            HttpResponse response = await PutRequest(baseUrl, methodUrl, requestBody);
            return response;
        }






        /// <summary>
        /// Never throws: failures set HasError and ErrorDescription, including failures inside the
        /// continuation, which leave the status code at its default.
        /// </summary>
        private async Task<HttpResponse> MakeHttpRequest(string baseUrl, string methodUrl, HttpContent requestBody, Func<System.Net.Http.HttpClient, Uri, HttpContent, Task<HttpResponseMessage>> httpAction)
        {
            HttpResponse httpResponse = new HttpResponse();
            try
            {
                using (var httpClient = new System.Net.Http.HttpClient())
                {
                    // The limit is 30 + 160 = 190 seconds for the whole exchange, and a slower
                    // server ends in a cancellation rather than a response.
                    httpClient.Timeout = TimeSpan.FromSeconds(30 + 160);
                    // Because the URL is built inside the try, a malformed baseUrl or methodUrl
                    // becomes an error result rather than an exception.
                    var httpMethod = GetUrl(baseUrl, methodUrl);
                    // The custom headers go on before the delegate runs, so the JSON delegates add
                    // their Accept header on top of them.
                    CustomHeaders.ForEach(kvp => httpClient.DefaultRequestHeaders.Add(kvp.Key, kvp.Value));
                    // The continuation runs whether the send succeeded, faulted or was cancelled.
                    // It catches its own exceptions, so awaiting it completes normally and the
                    // outcome lives only in httpResponse.
                    await httpAction(httpClient, httpMethod, requestBody).ContinueWith(responseTask =>
                        {
                            try
                            {
                                // Result rethrows a faulted send wrapped in an AggregateException,
                                // which is why the error text prefers the inner exception's
                                // message.
                                var httpResponseMessage = responseTask.Result;
                                if (null == httpResponseMessage)
                                {
                                    Logger.Log(this, Level.Error, "No response received from HTTP request to {0}", httpMethod);
                                }
                                else
                                {
                                    httpResponse.HttpStatusCode = httpResponseMessage.StatusCode;
                                    httpResponse.StatusText = httpResponseMessage.ReasonPhrase;
                                    httpResponse.Content = httpResponseMessage.Content;
                                }
                            }
                            catch (TaskCanceledException tce)
                            {
                                if (tce.Task.IsCanceled)
                                {
                                    Logger.Log(this, tce);
                                }
                                else
                                {
                                    Logger.Log(this, Level.Error, "HTTP request timed out: {0}", tce);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(this, ex);
                                httpResponse.HasError = true;
                                // For example, an AggregateException whose inner exception has a
                                // non-empty message yields that message, while an empty inner
                                // message falls back to the outer one.
                                httpResponse.ErrorDescription = (null != ex.InnerException && ex.InnerException.Message != string.Empty) ?
                                                                    ex.InnerException.Message :
                                                                    ex.Message;
                            }
                        }).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                httpResponse.HasError = true;

                httpResponse.ErrorDescription = (null != ex.InnerException && ex.InnerException.Message != string.Empty) ?
                                                    ex.InnerException.Message :
                                                    ex.Message;
            }

            return httpResponse;
        }

        private static Uri GetUrl(string baseUrl, string methodUrl)
        {
            // baseUrl must be absolute, otherwise the constructor throws and MakeHttpRequest turns
            // that into an error result.
            Uri baseUri = new Uri(baseUrl);
            // A methodUrl that starts with a slash replaces any path in baseUrl, and an absolute
            // methodUrl replaces baseUrl entirely.
            Uri fullPath = new Uri(baseUri, methodUrl);

            return fullPath;
        }


        private static HttpContent GetFormUrlEncodedContent(IDictionary<string, string> formValues)
        {
            List<KeyValuePair<string, string>> keyValuePairs = new List<KeyValuePair<string, string>>();
            // A null dictionary produces an empty form body.
            if (formValues != null)
            {
                // A null value is sent as an empty string, so its key still appears in the body.
                keyValuePairs.AddRange(formValues.Keys.Select(item => new KeyValuePair<string, string>(item, formValues[item] ?? string.Empty)));
            }
            return new FormUrlEncodedContent(keyValuePairs);
        }


        private static StringContent GetJsonContent(object requestBody)
        {
            // A null requestBody serializes to the literal null, so the JSON body is never empty.
            var serializedRequestBody = JsonConvert.SerializeObject(requestBody);
            return new StringContent(serializedRequestBody, Encoding.UTF8, "application/json");
        }
    }
}
