/*
 * Renders the Contact Us page. Index fills a PublicModel with the ContactUs client configuration
 * path, the CSS and script tag templates, and the base path, and passes it to the default view.
 */
using Ccmwa.Infrastructure;
using Ccmwa.Models;
using Ccmwa.Services;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Web;
using System.Web.Mvc;

namespace Ccmwa.Controllers
{
    public class ContactController : Controller
    {
        private readonly IDeviceConfiguration mConfig;
        private readonly IClientConfigurationManager mClientConfigManager;
        private readonly ITagFormater mTagFormater;

        public ContactController(IDeviceConfiguration config, IClientConfigurationManager clientConfigManager, ITagFormater tagFormater)
        {
            mConfig = config;
            mClientConfigManager = clientConfigManager;
            mTagFormater = tagFormater;
        }

        public ActionResult Index()
        {
            // getCssLink(true) and getJsScript(true) fill the NoCache properties, while the calls
            // without arguments fill the plain template properties.
            var model = new PublicModel
            {
                JsConfigPath = mClientConfigManager.GetAvailableConfig( Common.Enums.ClientConfigurationType.ContactUs ),
                LinkTagTemplate = mTagFormater.getCssLink(),
                ScriptTagTemplate = mTagFormater.getJsScript(),
                LinkTagNoCacheTemplate = mTagFormater.getCssLink( true ),
                ScriptTagNoCacheTemplate = mTagFormater.getJsScript( true ),
                BasePath = mTagFormater.getBasePath(),
                UseInternalClientConfig = mClientConfigManager.UseInternalClientConfig(Common.Enums.ClientConfigurationType.ContactUs)
            };

            return View(model);
        }
    }
}
