/*
 * Creates the shared Elasticsearch client on demand and recreates it when the connection is lost.
 * The public ConnectAsync flags a reconnect in progress and connects to the configured endpoints
 * with 30 retries. The private overload first probes the endpoints over HTTP with basic auth. It
 * then builds a NEST client with a sniffing pool and a JSON serializer that uses snake_case names
 * and drops nulls. When that succeeds, it raises ClientConnected. CheckConnection triggers a
 * reconnect when the client is missing or a health call fails, unless a reconnect is already
 * flagged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Elasticsearch.Net;
using Nest;
using Nest.JsonNetSerializer;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using Level = jaltaRen.Framework.Common.Logging.Level;
using Token = jaltaRen.Framework.Common.Logging.Token;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models
{
    public class LazyElasticClient : ILazyElasticClient
    {
        /// <summary>
        /// This flag is read by CheckConnection without locking. Marking it volatile makes its
        /// latest value visible across threads.
        /// </summary>
        private volatile bool mReconnecting;

        public IDralelioElasticClient DralelioElasticClient { get; private set; }
        public event EventHandler ClientConnected;

        public async Task<bool> ConnectAsync(CancellationToken cancellationToken = default)
        {
            const int MaxRetries = 30;

            mReconnecting = true;
            try
            {
                return await ConnectAsync(
                    ElasticsearchSettings.ElasticsearchEndpoints
                    , cancellationToken
                    , MaxRetries);
            }
            finally
            {
                // The flag is cleared even when connecting throws, so a later CheckConnection can
                // try again.
                mReconnecting = false;
            }
        }

        /// <summary>
        /// Any exception while creating the mock client is reported as false.
        /// </summary>
        internal bool ConnectToMockElasticsearch()
        {
            try
            {
                DralelioElasticClient = Util.CreateMockElasticsearchClient();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// First polls the endpoints over plain HTTP until one answers, then builds the client,
        /// retrying every 5 seconds. With maxRetries 30 there are at most 31 build attempts before
        /// a ZenvafenSystemException is thrown.
        /// </summary>
        private async Task<bool> ConnectAsync(ICollection<string> endPoints, CancellationToken cancellationToken = default, int maxRetries = 30)
        {
            // The public path never reaches this throw, since the endpoint list always has at
            // least one entry.
            if (endPoints.Count == 0)
            {
                Logger.Log(this, Level.ERROR, "Cannot connect to Elasticsearch because endpoints are not defined...");
                throw new Exception("Cannot connect to Elasticsearch because endpoints are not defined...");
            }

            // The probe uses the same maxRetries as its number of rounds. With 30 rounds and
            // 5-second timeouts and delays, it can run for several minutes before failing.
            if (!await IsElasticsearchAvailable(endPoints, maxRetries, cancellationToken))
            {
                Logger.Log(this, Level.ERROR, "Cannot connect to Elasticsearch because it's not available, check that the service is started.");
                // EvaluateElasticsearchService is passed true on failure paths and false after a
                // successful connect.
                Util.EvaluateElasticsearchService(true);
                throw new Exception("Cannot connect to Elasticsearch because it's not available, check that the service is started.");
            }

            var retryCount = 0;

            do
            {
                try
                {
                    var connSettings = new ConnectionSettings(
                    new SniffingConnectionPool(
                        endPoints.Select(u => new Uri(u.Trim()))),
                    (builtin, settings) =>
                    {
                        return new JsonNetSerializer(
                            builtin,
                            settings,
                            () => new JsonSerializerSettings
                            {
                                NullValueHandling = NullValueHandling.Ignore
                            },
                            contractResolver =>
                            {
                                // Document field names are written in snake_case, and the null
                                // handling above leaves null properties out of the JSON.
                                contractResolver.NamingStrategy = new SnakeCaseNamingStrategy();
                            });
                    }).BasicAuthentication(BAL.Settings.Server.ElasticsearchUsername, BAL.Settings.Server.ElasticsearchPassword)
                    .MaximumRetries(5)
                    .SniffOnStartup()
                    .SniffOnConnectionFault()
                    .EnableApiVersioningHeader()
                    .DisableDirectStreaming()
                    .OnRequestCompleted(api =>
                                        {
                                            // Only an original exception whose message equals this
                                            // exact text reports the service as down. Every other
                                            // completion reports false.
                                            Util.EvaluateElasticsearchService
                                            (
                                                api.OriginalException != null
                                                && string.Equals(api.OriginalException.Message, "Unable to connect to the remote server"
                                                )
                                            );
                                        }
                    );

                    new DralelioElasticClient(connSettings);
                    // The property is set before the node-info call below, so it stays assigned
                    // even if that call throws.
                    DralelioElasticClient = new DralelioElasticClient(connSettings);

                    // RootNodeInfo sends a request to the cluster; its node name is only logged.
                    Logger.Log(this, Level.INFO, "Connected to Elasticsearch node {0} (TLS={1})", DralelioElasticClient.RootNodeInfo().Name, BAL.Settings.Common.ElasticTLS);

                    Util.EvaluateElasticsearchService(false);

                    // The event fires after the property is set, so handlers can use the new
                    // client.
                    ClientConnected?.Invoke(this, EventArgs.Empty);

                    return true;
                }
                catch (Exception ex)
                {
                    if (retryCount == 0)
                    {
                        // This is an exact type comparison, so subclasses of PipelineException do
                        // not match.
                        if (ex.GetType() == typeof(PipelineException))
                        {
                            //in case we can't retry because elastic failed
                            Util.EvaluateElasticsearchService(true);
                        }
                        Logger.Log(this, Level.INFO, "Cannot connect to Elasticsearch.{0}", maxRetries > 0 ? $" Retrying up to {maxRetries} times." : string.Empty);
                    }
                    else
                    {
                        Logger.Log(this, Level.INFO, "Cannot connect to Elasticsearch. Attempt {0} of {1}.", retryCount, maxRetries);
                    }

                    // With maxRetries 0, the first failure throws immediately. With 30, failures
                    // at counts 0 through 29 retry, and the one at count 30 throws.
                    if (retryCount++ == maxRetries)
                    {
                        var zenvafenSystemMessage = new ZenvafenSystemMessage("ELS0001",
                            $"Failed to connect to Elasticsearch{(maxRetries > 0 ? $" after {maxRetries} attempts" : string.Empty)}. {ex.GetType()} caught.", Level.ERROR);
                        zenvafenSystemMessage.Log();
                        throw new ZenvafenSystemException(zenvafenSystemMessage);
                    }
                }


                // This delay ignores the cancellation token, unlike the delay in the probe.
                await Task.Delay(TimeSpan.FromSeconds(5));
            } while (retryCount <= maxRetries);

            throw new ArgumentOutOfRangeException(nameof(maxRetries), "maxRetries must be 0 or more.");
        }

        public void CheckConnection()
        {
            if (DralelioElasticClient == null)
            {
                if (!mReconnecting)
                {
                    // Task.Wait blocks the caller and surfaces any connection failure as an
                    // AggregateException.
                    ConnectAsync().Wait();
                }
                // A freshly connected client skips the health check.
                return;
            }

            var checkConnectionResult = DralelioElasticClient.Cluster.Health();
            // Any ElasticsearchClientException counts as lost connectivity here, not only a
            // refused connection.
            var isUnableToConnectToRemoteServer = checkConnectionResult.OriginalException != null
                                                  && checkConnectionResult.OriginalException is ElasticsearchClientException;
            if (isUnableToConnectToRemoteServer && !mReconnecting)
            {
                ConnectAsync().Wait();
            }
        }

        /// <summary>
        /// Returns true on the first HTTP 200 from any endpoint. A non-200 reply, such as 401, is
        /// only logged.
        /// </summary>
        private static async Task<bool> IsElasticsearchAvailable(ICollection<string> endpoints, int maxRetries, CancellationToken cancellationToken = default)
        {
            var retryCount = 0;
            // With maxRetries 30, every endpoint is tried in each of 30 rounds, which log attempts
            // 1 through 30. A value of 0 or less returns false at once.
            while (retryCount++ < maxRetries)
            {
                foreach (var endpoint in endpoints)
                {
                    using (var httpClient = new HttpClient())
                    {
                        httpClient.BaseAddress = new Uri(endpoint);
                        // The header value is the Base64 of the ASCII text "username:password".
                        httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(
                            "Basic",
                            Convert.ToBase64String(Encoding.ASCII.GetBytes(
                                $"{BAL.Settings.Server.ElasticsearchUsername}:{BAL.Settings.Server.ElasticsearchPassword}")));

                        httpClient.Timeout = TimeSpan.FromSeconds(5);

                        HttpResponseMessage httpResponse;
                        try
                        {
                            // An empty relative URI requests the root of the base address.
                            httpResponse = await httpClient.GetAsync(string.Empty, cancellationToken);

                            if (httpResponse.StatusCode == HttpStatusCode.OK)
                            {
                                return true;
                            }
                            Logger.Log(Level.INFO, new Token(typeof(LazyElasticClient)),
                                "Elasticsearch endpoint {0} not available (Http Response Status Code = {1}). Attempt {2} out of {3}... Check the log for more details: {4}",
                                endpoint, httpResponse.StatusCode, retryCount, maxRetries, BAL.Settings.Common.ElasticLogsDir);
                        }
                        catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
                        {
                            throw;
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.INFO, new Token(typeof(LazyElasticClient)),
                                "Elasticsearch endpoint {0} not available ({1}). Attempt {2} out of {3}... Check the log for more details: {4}",
                                endpoint, ex.Message, retryCount, maxRetries, BAL.Settings.Common.ElasticLogsDir);
                        }
                    }
                }
                // This delay honours the token, so cancellation can stop the probe between rounds.
                await Task.Delay(TimeSpan.FromSeconds(5), cancellationToken);
            }

            return false;
        }
    }
}
