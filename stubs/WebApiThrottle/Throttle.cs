// Stand-in for WebApiThrottle, rate limiting for ASP.NET Web API. ThrottlingHandler counts each
// caller's requests per second, minute, hour and day in a repository and answers with the quota
// status code and message once a limit of the policy is passed. The policy is read from the
// "throttlePolicy" configuration section (attributes limitPerSecond, limitPerMinute, limitPerHour,
// limitPerDay, ipThrottling, clientThrottling, endpointThrottling).
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace WebApiThrottle
{
    public class ThrottlePolicy
    {
        public long PerSecond { get; set; }
        public long PerMinute { get; set; }
        public long PerHour { get; set; }
        public long PerDay { get; set; }
        public bool IpThrottling { get; set; }
        public bool ClientThrottling { get; set; }
        public bool EndpointThrottling { get; set; }

        public static ThrottlePolicy FromStore(IThrottlePolicyProvider provider) => provider.ReadSettings();
    }

    public interface IThrottlePolicyProvider { ThrottlePolicy ReadSettings(); }

    public class ThrottlePolicyConfiguration : ConfigurationSection
    {
        [ConfigurationProperty("limitPerSecond", DefaultValue = 0L)] public long LimitPerSecond => (long)this["limitPerSecond"];
        [ConfigurationProperty("limitPerMinute", DefaultValue = 0L)] public long LimitPerMinute => (long)this["limitPerMinute"];
        [ConfigurationProperty("limitPerHour", DefaultValue = 0L)] public long LimitPerHour => (long)this["limitPerHour"];
        [ConfigurationProperty("limitPerDay", DefaultValue = 0L)] public long LimitPerDay => (long)this["limitPerDay"];
        [ConfigurationProperty("ipThrottling", DefaultValue = false)] public bool IpThrottling => (bool)this["ipThrottling"];
        [ConfigurationProperty("clientThrottling", DefaultValue = false)] public bool ClientThrottling => (bool)this["clientThrottling"];
        [ConfigurationProperty("endpointThrottling", DefaultValue = false)] public bool EndpointThrottling => (bool)this["endpointThrottling"];
    }

    /// <summary>Reads the policy from the "throttlePolicy" section of the application's configuration.</summary>
    public class PolicyConfigurationProvider : IThrottlePolicyProvider
    {
        public ThrottlePolicy ReadSettings()
        {
            var section = (ThrottlePolicyConfiguration)ConfigurationManager.GetSection("throttlePolicy")
                ?? throw new ConfigurationErrorsException("The throttlePolicy configuration section is missing.");
            return new ThrottlePolicy
            {
                PerSecond = section.LimitPerSecond, PerMinute = section.LimitPerMinute, PerHour = section.LimitPerHour, PerDay = section.LimitPerDay,
                IpThrottling = section.IpThrottling, ClientThrottling = section.ClientThrottling, EndpointThrottling = section.EndpointThrottling,
            };
        }
    }

    public class ThrottleCounter
    {
        public DateTime Timestamp { get; set; }
        public long TotalRequests { get; set; }
    }

    public interface IThrottleRepository
    {
        ThrottleCounter FirstOrDefault(string id);
        void Save(string id, ThrottleCounter counter, TimeSpan expirationTime);
    }

    /// <summary>Counters kept in memory until their period ends.</summary>
    public class CacheRepository : IThrottleRepository
    {
        private readonly ConcurrentDictionary<string, Tuple<ThrottleCounter, DateTime>> mCounters = new ConcurrentDictionary<string, Tuple<ThrottleCounter, DateTime>>();

        public ThrottleCounter FirstOrDefault(string id) =>
            mCounters.TryGetValue(id, out var entry) && entry.Item2 > DateTime.UtcNow ? entry.Item1 : null;

        public void Save(string id, ThrottleCounter counter, TimeSpan expirationTime) =>
            mCounters[id] = Tuple.Create(counter, DateTime.UtcNow + expirationTime);
    }

    public class ThrottlingHandler : DelegatingHandler
    {
        private static readonly object sLock = new object();

        public ThrottlePolicy Policy { get; set; }
        public IThrottleRepository Repository { get; set; } = new CacheRepository();
        public HttpStatusCode QuotaExceededResponseCode { get; set; } = (HttpStatusCode)429;
        /// <summary>Formatted with the limit and the period ("second", "minute", "hour", "day").</summary>
        public string QuotaExceededMessage { get; set; } = "API calls quota exceeded! maximum admitted {0} per {1}.";

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            if (Policy != null)
            {
                string identity = Identity(request);
                var periods = new[]
                {
                    Tuple.Create("second", Policy.PerSecond, TimeSpan.FromSeconds(1)), Tuple.Create("minute", Policy.PerMinute, TimeSpan.FromMinutes(1)),
                    Tuple.Create("hour", Policy.PerHour, TimeSpan.FromHours(1)), Tuple.Create("day", Policy.PerDay, TimeSpan.FromDays(1)),
                };
                foreach (var period in periods.Where(p => p.Item2 > 0))
                {
                    if (Count(identity + "_" + period.Item1, period.Item3) > period.Item2)
                    {
                        return Task.FromResult(new HttpResponseMessage(QuotaExceededResponseCode)
                        {
                            RequestMessage = request,
                            Content = new StringContent(string.Format(QuotaExceededMessage, period.Item2, period.Item1)),
                        });
                    }
                }
            }
            return base.SendAsync(request, cancellationToken);
        }

        private long Count(string id, TimeSpan period)
        {
            lock (sLock)
            {
                var counter = Repository.FirstOrDefault(id);
                if (counter == null || counter.Timestamp + period <= DateTime.UtcNow)
                    counter = new ThrottleCounter { Timestamp = DateTime.UtcNow };
                counter.TotalRequests++;
                Repository.Save(id, counter, counter.Timestamp + period - DateTime.UtcNow);
                return counter.TotalRequests;
            }
        }

        private string Identity(HttpRequestMessage request)
        {
            string id = "throttle";
            if (Policy.IpThrottling)
                id += "_" + (request.Properties.TryGetValue("MS_HttpContext", out var context) ? ((HttpContextBase)context).Request.UserHostAddress : "");
            if (Policy.ClientThrottling)
                id += "_" + (request.Headers.Contains("Authorization-Token") ? request.Headers.GetValues("Authorization-Token").First() : "anon");
            if (Policy.EndpointThrottling)
                id += "_" + request.RequestUri.AbsolutePath.ToLowerInvariant();
            return id;
        }
    }
}
