/*
 * Lists SMS provider names and their configurable properties from the connection factory's
 * ProviderList, which is keyed by provider name. GET without an id returns the names and leaves
 * out debug providers unless includeDebugProviders is true. GET with an id finds the entry by
 * case-insensitive name. When that entry's provider type has a GetConfigurableProperties method,
 * it creates an instance by reflection to refresh the properties, then returns them as JSON.
 * Exceptions are logged and answered with 500.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web.Http;
using Sms.Common.Interfaces;
using jaltaRen.Framework.Common.Logging;

namespace Sms.Gateway.Controllers
{
    [RoutePrefix("api/providers")]
    public class ProvidersController : ApiController
    {
        private readonly ISmsConnectionFactory mSmsConnectionFactory;

        public ProvidersController(ISmsConnectionFactory smsConnectionFactory)
        {
            mSmsConnectionFactory = smsConnectionFactory;
        }

        public ProvidersController()
        {
        }

        [Route("", Name = "GetProviders")]
        public IHttpActionResult GetProviders([FromUri]bool includeDebugProviders = false)
        {
            var providers = new List<string>();
            try
            {
                if (includeDebugProviders)
                {
                    providers.AddRange(from kvp in mSmsConnectionFactory.ProviderList select kvp.Key);
                }
                else
                {
                    providers.AddRange(from kvp in mSmsConnectionFactory.ProviderList where !kvp.Value.IsDebugProvider select kvp.Key);
                }
                return Json(providers.ToArray());
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        [Route("{providerId}", Name = "GetProviderRequirements")]
        public IHttpActionResult GetProviderRequirements(string providerId)
        {
            try
            {
                var providerList = mSmsConnectionFactory.ProviderList;
                // Matching ignores case, so a request for abc finds an entry keyed ABC, and
                // FirstOrDefault takes the first matching entry.
                var provider = providerList.FirstOrDefault(p => p.Key.Equals(providerId, StringComparison.InvariantCultureIgnoreCase));

                if (provider.Value.ProviderType != null)
                {
                    MethodInfo methodInfo = provider.Value.ProviderType.GetMethod("GetConfigurableProperties");
                    if (methodInfo != null)
                    {
                        // A null argument array makes Activator use the type's public
                        // parameterless constructor; a type without one throws, and the catch
                        // turns that into a 500.
                        var instance = Activator.CreateInstance(provider.Value.ProviderType, null);
                        var result = methodInfo.Invoke(instance, null);

                        if (result != null)
                        {
                            // The reflected result replaces whatever ConfigurableProperties held,
                            // so each request serializes the provider's current answer.
                            provider.Value.ConfigurableProperties = result as ICollection<Tuple<string, string>>;
                        }
                    }
                }

                return Json(provider.Value.ConfigurableProperties.ToArray());
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }
    }
}
