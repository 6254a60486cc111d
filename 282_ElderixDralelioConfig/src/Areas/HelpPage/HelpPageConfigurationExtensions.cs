using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Web.Http;
using System.Web.Http.Description;

namespace Elderix.DralelioConfig.Areas.HelpPage
{
    /// <summary>
    /// The help page's settings on the site's HttpConfiguration, for HelpPageConfig.
    /// </summary>
    public static class HelpPageConfigurationExtensions
    {
        private const string SamplesKey = "HelpPage.SamplesForMediaType";

        /// <summary>
        /// Web API's ApiExplorer then fills each ApiDescription's documentation from this provider.
        /// </summary>
        public static void SetDocumentationProvider(this HttpConfiguration config, IDocumentationProvider documentationProvider)
        {
            config.Services.Replace(typeof(IDocumentationProvider), documentationProvider);
        }

        /// <summary>
        /// Keeps the sample shown for every body of the media type, in the configuration's properties.
        /// </summary>
        public static void SetSampleForMediaType(this HttpConfiguration config, object sample, MediaTypeHeaderValue mediaType)
        {
            var samples = (Dictionary<MediaTypeHeaderValue, object>)config.Properties.GetOrAdd(SamplesKey, k => new Dictionary<MediaTypeHeaderValue, object>());
            samples[mediaType] = sample;
        }
    }
}
