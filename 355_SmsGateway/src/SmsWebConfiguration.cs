/*
 * Builds the self-hosted Web API configuration: the base address comes from the configured URL and
 * port, JSON and XML are the only formatters, controllers are limited to one namespace, and routes
 * come from attributes and a convention, with a localization filter and the error-logging handler
 * added last.
 */
using System;
using System.Net.Http.Formatting;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;
using System.Web.Http.SelfHost;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Sms.Gateway
{
    using Filters;
    using Handlers;

    public static class SmsWebConfiguration
    {
        /// <summary>
        /// The URL setting is joined to the port with a colon, so it must hold only the scheme and
        /// host; with the default port 8095 the address ends in ":8095".
        /// </summary>
        public static HttpSelfHostConfiguration GenerateSelfHostConfiguration()
        {
            // setup self hosting web server
            var configuration =
                new HttpSelfHostConfiguration(
                    string.Format("{0}:{1}",
                        Gateway.Properties.Settings.Default.SmsGateway_URL,
                        Gateway.Properties.Settings.Default.SmsGateway_ListeningPort));

            // disable existing formatters
            configuration.Formatters.Clear();

            // setup an json formatter
            var jsonFormatter = new JsonMediaTypeFormatter
            {
                SerializerSettings =
                {
                    NullValueHandling = NullValueHandling.Ignore,
                }
            };
            // Enums are written as their names rather than numbers, and property names are
            // camel-cased, so PhoneNumber is serialized as phoneNumber.
            jsonFormatter.SerializerSettings.Converters.Add(new StringEnumConverter());
            jsonFormatter.SerializerSettings.ContractResolver =
                new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver();

            // add json formatter
            configuration.Formatters.Add(jsonFormatter);

            // setup xml formatter
            var xmlFormatter = new XmlMediaTypeFormatter
            {
                UseXmlSerializer = true
            };

            // add setup xml formatter
            configuration.Formatters.Add(xmlFormatter);

            // set the maximum received messaged size
            configuration.MaxReceivedMessageSize = Int32.MaxValue;

            // Web API routes
            // (the library holds every site's controllers: the gateway maps its own)
            configuration.Services.Replace(typeof(IHttpControllerTypeResolver), new DefaultHttpControllerTypeResolver(t => t != null && t.Namespace == typeof(Controllers.ConfigurationController).Namespace
                && t.IsClass && t.IsVisible && !t.IsAbstract && typeof(IHttpController).IsAssignableFrom(t)));
            // The resolver set above finds only public, non-abstract classes that implement
            // IHttpController and sit in ConfigurationController's namespace, so attribute routes
            // and the convention route below resolve only to those controllers.
            configuration.MapHttpAttributeRoutes();

            configuration.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{action}/{id}",
                defaults: new { id = RouteParameter.Optional }
                );

            // register the localization filter
            configuration.Filters.Add(new LocalizationFilter());

            // register our error intercepter
            configuration.MessageHandlers.Add(new ErrorMessageHandler());

            return configuration;
        }
    }
}
