/*
 * Serves reply templates to agents over HTTP. Each action resolves the agent's site to a chat or
 * SMS media server through GetMediaServerByAgent, reads that server's current reply template
 * location, and asks the injected template cache provider for the directories or templates under
 * it. Paths travel in URLs with reserved characters swapped for tokens such as -bsl- and -spc-:
 * GetAllTemplatesTransformedPath encodes keys that way, and both GetTemplatesForDirectory actions
 * decode them back. Only GetAllDirectories catches exceptions; in the other actions, failures from
 * the agent and media type checks reach the caller.
 */
using Ccmwa.Filters;
using Ccmwa.Services;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Http;

namespace Ccmwa.Controllers.Api
{
    /// <summary>
    /// Every route carries mediaType and agentId as URL segments, which bind to the action
    /// parameters of the same names.
    /// </summary>
    [RoutePrefix("api/v1/replytemplate/{mediaType}/{agentId}")]
    public class FAQTemplatesController : ApiController
    {
        private readonly IDeviceConfiguration _Config;
        private readonly ITemplateCacheProvider _TemplateCacheProvider;

        // Constructor
        public FAQTemplatesController(IDeviceConfiguration configuration, ITemplateCacheProvider templateCacheProvider)
        {
            _Config = configuration;
            _TemplateCacheProvider = templateCacheProvider;
        }

        /// <summary>
        /// Gets all directories under the reply template location.
        /// </summary>
        /// <param name="mediaType">The media type (chat or sms).</param>
        /// <param name="agentId">The agent whose site determines the media server to read from.</param>
        /// <returns>All directories if any exist.</returns>
        [SSLRequired(false)]
        [Route("directories")]
        [HttpGet]
        public IEnumerable<string> GetAllDirectories(string mediaType, Guid agentId = new Guid())
        {
            // Starting with an empty list means a logged failure returns an empty result rather
            // than null.
            IEnumerable<string> result = new List<string>();

            try
            {
                MediaServerBase item = GetMediaServerByAgent(mediaType, agentId);
                // When no media server matches the site and media type, the provider is asked
                // about an empty path.
                string replyTemplateDirectory = null != item ? item.GetCurrentReplyTemplateLocation() : string.Empty;
                result = _TemplateCacheProvider.GetAllDirectoriesUnderPath(replyTemplateDirectory);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return result;
        }

        /// <summary>
        /// Gets all the templates for all directories.
        /// </summary>
        /// <param name="mediaType">The media type (chat or sms).</param>
        /// <param name="agentId">The agent whose site determines the media server to read from.</param>
        /// <returns>All templates for all directories if any exist.</returns>
        [SSLRequired(false)]
        [Route("templatestransformedpath")]
        [HttpGet]
        public Dictionary<string, string> GetAllTemplatesTransformedPath(string mediaType, Guid agentId = new Guid())
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            MediaServerBase item = GetMediaServerByAgent(mediaType, agentId);
            string replyTemplateDirectory = null != item ? item.GetCurrentReplyTemplateLocation() : string.Empty;

            // A blank location returns an empty dictionary here, whereas GetAllTemplates and
            // GetTemplatesForDirectory return null in the same case.
            if (string.IsNullOrWhiteSpace(replyTemplateDirectory))
            {
                return result;
            }
            else if (!Directory.Exists(replyTemplateDirectory))
            {
                Logger.Log(this, Level.Error, "The template folder [{0}] does not exist for the [{1}] media type", replyTemplateDirectory, mediaType);
                throw new FileOrDirectoryDoesNotExistsException(Properties.Resources.ChatTemplateDirectoryDoesNotExist);
            }

            string key = string.Empty;
            // A null result from the provider leaves the empty dictionary as the response.
            Dictionary<string, string> temp = _TemplateCacheProvider.GetTemplates(item, replyTemplateDirectory, SearchOption.AllDirectories);
            if (null != temp)
            {
                foreach (KeyValuePair<string, string> pair in temp)
                {
                    // Each key is made URL-safe by swapping characters for tokens, which
                    // GetTemplatesForDirectory reverses. For example, C:\Templates\FAQ (old).txt
                    // becomes C-col--bsl-Templates-bsl-FAQ-spc--lft-old-rht--per-txt. The tokens
                    // contain only letters and hyphens, so no later replacement alters an earlier
                    // one.
                    key = pair.Key.Replace("\\", "-bsl-");
                    key = key.Replace(" ", "-spc-");
                    key = key.Replace(":", "-col-");
                    key = key.Replace(".", "-per-");
                    key = key.Replace("(", "-lft-");
                    key = key.Replace(")", "-rht-");

                    // Add throws if two encoded keys are equal.
                    result.Add(key, pair.Value);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets all the templates for all directories.
        /// </summary>
        /// <param name="mediaType">The media type (chat or sms).</param>
        /// <param name="agentId">The agent whose site determines the media server to read from.</param>
        /// <returns>All templates for all directories if any exist.</returns>
        [SSLRequired(false)]
        [Route("templates")]
        [HttpGet]
        public Dictionary<string, string> GetAllTemplates(string mediaType, Guid agentId = new Guid())
        {
            MediaServerBase item = GetMediaServerByAgent(mediaType, agentId);
            string replyTemplateDirectory = null != item ? item.GetCurrentReplyTemplateLocation() : string.Empty;

            if (string.IsNullOrWhiteSpace(replyTemplateDirectory))
            {
                return null;
            }

            return _TemplateCacheProvider.GetTemplates(item, replyTemplateDirectory, SearchOption.AllDirectories);
        }

        /// <summary>
        /// Gets the templates for the directory specified.
        /// </summary>
        /// <param name="mediaType">The media type (chat or sms).</param>
        /// <param name="uncpath">The path to the directory required. Use -bsl- for a '\' character.</param>
        /// <param name="agentId">The agent requesting the templates.</param>
        /// <returns>Templates located at the specified template path.</returns>
        [SSLRequired(false)]
        [Route("templates/{uncpath}")]
        [HttpGet]
        public Dictionary<string, string> GetTemplatesForDirectory(string mediaType, string uncpath, Guid agentId = new Guid())
        {
            MediaServerBase item = GetMediaServerByAgent(mediaType, agentId);
            string replyTemplateDirectory = null != item ? item.GetCurrentReplyTemplateLocation() : string.Empty;

            if (string.IsNullOrWhiteSpace(replyTemplateDirectory))
            {
                return null;
            }
            else if (string.IsNullOrWhiteSpace(uncpath))
            {
                return _TemplateCacheProvider.GetTemplates(item, replyTemplateDirectory, SearchOption.TopDirectoryOnly);
            }

            // UrlDecode also turns '+' into a space before the tokens are decoded.
            string path = HttpUtility.UrlDecode(uncpath);
            if (null == path)
            {
                return _TemplateCacheProvider.GetTemplates(item, replyTemplateDirectory, SearchOption.TopDirectoryOnly);
            }

            // This reverses the token encoding of GetAllTemplatesTransformedPath, so
            // C-col--bsl-Templates becomes C:\Templates. The decoded path replaces the reply
            // template location, and only its top directory is searched.
            string newPath = path.Replace("-bsl-", "\\")
                                 .Replace("-spc-", " ")
                                 .Replace("-col-", ":")
                                 .Replace("-per-", ".")
                                 .Replace("-lft-", "(")
                                 .Replace("-rht-", ")");

            return _TemplateCacheProvider.GetTemplates(item, newPath, SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// Gets the templates for the given directory specified in the body of the request.
        /// </summary>
        /// <returns>Templates located at the specified template path.</returns>
        [SSLRequired(false)]
        [Route("templates")]
        [HttpPost]
        public Dictionary<string, string> GetTemplatesForDirectory()
        {
            // parsedForm is assigned inside the continuation, so the Wait must finish before it is
            // read; the request blocks until the body has been parsed.
            NameValueCollection parsedForm = null;
            this.Request.Content.ReadAsStringAsync().ContinueWith((action) =>
            {
                parsedForm = HttpUtility.ParseQueryString(action.Result);
            }).Wait();

            if (null == parsedForm)
            {
                return null;
            }

            Guid agentId = Guid.Empty;
            string uncPath = string.Empty;
            string mediaType = string.Empty;

            // Flattens the form so that a key with several values is visited once per value; for a
            // repeated key the last value wins. A malformed agentId makes Guid.Parse throw.
            var matches = parsedForm.AllKeys.SelectMany(parsedForm.GetValues, (k, v) => new { key = k, value = v });
            foreach (var item in matches)
            {
                switch (item.key)
                {
                    case "agentId":
                        agentId = Guid.Parse(item.value);
                        break;
                    case "path":
                        uncPath = item.value;
                        break;
                    case "mediaType":
                        mediaType = item.value;
                        break;
                    default:
                        break;
                }
            }

            // A missing mediaType or agentId leaves its default, and GetMediaServerByAgent then
            // throws.
            MediaServerBase item2 = GetMediaServerByAgent(mediaType, agentId);
            string replyTemplateDirectory = (null != item2) ? item2.GetCurrentReplyTemplateLocation() : string.Empty;

            if (string.IsNullOrWhiteSpace(replyTemplateDirectory))
            {
                return null;
            }
            else if (string.IsNullOrWhiteSpace(uncPath))
            {
                return _TemplateCacheProvider.GetTemplates(item2, replyTemplateDirectory, SearchOption.TopDirectoryOnly);
            }

            string path = HttpUtility.UrlDecode(uncPath);
            if (null == path)
            {
                return _TemplateCacheProvider.GetTemplates(item2, replyTemplateDirectory, SearchOption.TopDirectoryOnly);
            }

            string newPath = path.Replace("-bsl-", "\\")
                                 .Replace("-spc-", " ")
                                 .Replace("-col-", ":")
                                 .Replace("-per-", ".")
                                 .Replace("-lft-", "(")
                                 .Replace("-rht-", ")");

            return _TemplateCacheProvider.GetTemplates(item2, newPath, SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// Validates the media type and agent, then returns the first media server of the matching
        /// node type at the agent's site. It returns null when mediaType is neither chat nor sms
        /// (compared case-insensitively) or when no server matches. An empty mediaType, an empty
        /// agentId or an unknown agent throws.
        /// </summary>
        private MediaServerBase GetMediaServerByAgent(string mediaType, Guid agentId)
        {
            if (string.IsNullOrEmpty(mediaType))
            {
                Logger.Log(Level.Error, "A mediaType was not provided to UpdateTemplateDir for Reply templates.");
                throw new Exception("A valid mediaType is required to update the reply template directory used.");
            }

            if (agentId == Guid.Empty)
            {
                throw new Exception("Site based security requires a valid Agent for this call.");
            }

            // The agent is looked up in the device configuration by ID; only its site reference is
            // used afterwards.
            Agent agent = _Config.GetAgents().Query(ag => ag.FirstOrDefault(a => a.ID == agentId));
            if (null == agent)
            {
                throw new Exception("Site based security requires a valid Agent for this call.");
            }

            var siteId = agent.SiteRefId;

            switch (mediaType.ToLower())
            {
                case "chat":
                    return _Config.GetMediaServers().Query(mediaServers => mediaServers.FirstOrDefault(m => m.MediaServerType == NodeTypes.ChatServer && m.SiteRefId == siteId));
                case "sms":
                    return _Config.GetMediaServers().Query(mediaServers => mediaServers.FirstOrDefault(m => m.MediaServerType == NodeTypes.SMSServer && m.SiteRefId == siteId));
                default:
                    return null;
            }
        }
    }
}
