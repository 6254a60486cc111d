/*
 * Serves reply templates, scoped by employee. Each action turns an employee id into a GUID, finds
 * that employee's site key, gets the site's email media server and asks it for the current reply
 * template location. Directory listings and template dictionaries then come from the template
 * cache provider for that location. Directory-scoped actions decode a token-encoded relative path
 * and use it only when it resolves inside the template location; otherwise they return null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.ModelBinding;
using Rebex.Mail;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCCWA.Models;

namespace jaltaRen.MCCWA.Controllers.Api
{
    public class FAQTemplatesController : ApiController
    {
        private readonly IConfigProvider mConfigProvider;
        private readonly ITemplateCacheProvider mTemplateCacheProvider;
		public FAQTemplatesController(IConfigProvider configuration, ITemplateCacheProvider templateCacheProvider)
        {
            this.mConfigProvider = configuration;
            this.mTemplateCacheProvider = templateCacheProvider;
        }

	    [HttpGet]
	    [ActionName("directories")]
		public IEnumerable<string> GetAllDirectories(string employeeId)
        {
            // Starts as an empty list, which is returned when any step below throws, after the
            // exception is logged.
            IEnumerable<string> directories = new List<string>();
	        try
	        {
				var emailMediaSever = this.GetEmailMediaServerByEmployee(employeeId);
				var templateLocation = emailMediaSever != null
				                           ? emailMediaSever.GetCurrentReplyTemplateLocation()
				                           : string.Empty;
				// With no media server the location is an empty string, and it is still passed to
				// the cache provider as-is.
				directories = this.mTemplateCacheProvider.GetAllDirectoriesUnderPath(templateLocation);
	        }
	        catch (Exception ex)
	        {
				Logger.Log(ex);
	        }
            return directories;
        }

	    [HttpGet]
	    [ActionName("templatestransformedpath")]
		public Dictionary<string, string> GetAllTemplatesTransformedPath(string employeeId)
        {
			// Dictionary.Add throws if two template keys encode to the same string.
			var output = new Dictionary<string, string>();
			EmailMediaServer mediaServer = this.GetEmailMediaServerByEmployee(employeeId);
			var templateLocation = mediaServer != null
			                           ? mediaServer.GetCurrentReplyTemplateLocation()
			                           : string.Empty;
			if (string.IsNullOrWhiteSpace(templateLocation))
			{
				return output;
			}

	        // A configured but missing folder is logged as a warning and yields an empty
	        // dictionary, not null.
	        if (!Directory.Exists(templateLocation))
	        {
				Logger.Log(this, Level.Warn, "Email template folder {0} does not exist", templateLocation);
				return output;
	        }

		    var cache = mTemplateCacheProvider.GetTemplates(mediaServer, templateLocation, SearchOption.AllDirectories);
		    if (cache != null)
		    {
				foreach (var item in cache)
				{
					output.Add(Util.EncodeFaqFilePath(item.Key), item.Value);
				}
		    }

            return output;
        }

        [HttpGet]
        [ActionName("templates")]
		public Dictionary<string, string> GetAllTemplates(string employeeId)
        {
            EmailMediaServer mediaServer = this.GetEmailMediaServerByEmployee(employeeId);
            var templateLocation = mediaServer != null ? mediaServer.GetCurrentReplyTemplateLocation() : string.Empty;
            if (string.IsNullOrWhiteSpace(templateLocation))
            {
                return null;
            }
            return this.mTemplateCacheProvider.GetTemplates(mediaServer, templateLocation, SearchOption.AllDirectories);
        }

		/// <summary>
		/// Shares the templates action name with GetAllTemplates, and the extra uncpath parameter
		/// tells them apart. A blank or undecodable path falls back to the top level of the
		/// template location.
		/// </summary>
		[HttpGet]
		[ActionName("templates")]
		public Dictionary<string, string> GetTemplatesForDirectory(string employeeId, string uncpath)
		{
			EmailMediaServer mediaServer = this.GetEmailMediaServerByEmployee(employeeId);
			var templateLocation = mediaServer != null ? mediaServer.GetCurrentReplyTemplateLocation() : string.Empty;
			if (string.IsNullOrWhiteSpace(templateLocation))
			{
				return null;
			}

			if (string.IsNullOrWhiteSpace(uncpath))
			{
				return this.mTemplateCacheProvider.GetTemplates(mediaServer, templateLocation, SearchOption.TopDirectoryOnly);
			}

			var decoded = HttpUtility.UrlDecode(uncpath);
			if (decoded == null)
			{
				return this.mTemplateCacheProvider.GetTemplates(mediaServer, templateLocation, SearchOption.TopDirectoryOnly);
			}
			// Tokens are replaced after URL decoding, e.g. Sales-bsl-Q1-spc-Replies becomes
			// Sales\Q1 Replies.
			var decodedpath = decoded.Replace("-bsl-", @"\")
									 .Replace("-spc-", " ")
									 .Replace("-col-", ":")
									 .Replace("-per-", ".")
									 .Replace("-lft-", "(")
									 .Replace("-rht-", ")");

			// A null result means the path escapes the template location or could not be resolved,
			// and the caller gets null.
			var requestedPath = this.ResolveUnderTemplateLocation(templateLocation, decodedpath);
			if (requestedPath == null)
			{
				return null;
			}

			return this.mTemplateCacheProvider.GetTemplates(mediaServer, requestedPath, SearchOption.TopDirectoryOnly);
		}

        [HttpPost]
        [ActionName("templates")]
		public Dictionary<string, string> GetTemplatesForDirectory()
        {
            NameValueCollection parsedForm = null;
            // The form body is read synchronously by waiting on the read task, then parsed as
            // URL-encoded pairs.
            Request.Content.ReadAsStringAsync().ContinueWith(
                action => parsedForm = HttpUtility.ParseQueryString(action.Result)).Wait();
            if (parsedForm == null)
            {
                return null;
            }

            var employeeId = string.Empty;
            var path = string.Empty;

            // Each key is flattened into one pair per value. In the switch below, keys match
            // case-sensitively and a later value overwrites an earlier one.
            var formValues = from key in parsedForm.AllKeys
                             from value in parsedForm.GetValues(key)
                             select new
                                 {
                                     key,
                                     value
                                 };

            foreach (var tuple in formValues)
            {
                switch (tuple.key)
                {
                    case "employeeID":
                        employeeId = tuple.value;
                        break;
                    case "path":
                        path = tuple.value;
                        break;
                    default:
                        break;
                }
            }

            EmailMediaServer mediaServer = this.GetEmailMediaServerByEmployee(employeeId);
            var templateLocation = mediaServer != null ? mediaServer.GetCurrentReplyTemplateLocation() : string.Empty;
            if (string.IsNullOrWhiteSpace(templateLocation))
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(path))
            {
                return this.mTemplateCacheProvider.GetTemplates(mediaServer, templateLocation, SearchOption.TopDirectoryOnly);
            }

            var decoded = HttpUtility.UrlDecode(path);
            if (decoded == null)
            {
                return this.mTemplateCacheProvider.GetTemplates(mediaServer, templateLocation, SearchOption.TopDirectoryOnly);
            }
            var decodedpath = decoded.Replace("-bsl-", @"\")
                .Replace("-spc-", " ")
                .Replace("-col-", ":")
                .Replace("-per-", ".")
                .Replace("-lft-", "(")
                .Replace("-rht-", ")");

            var requestedPath = this.ResolveUnderTemplateLocation(templateLocation, decodedpath);
            if (requestedPath == null)
            {
                return null;
            }

            return this.mTemplateCacheProvider.GetTemplates(mediaServer, requestedPath, SearchOption.TopDirectoryOnly);
        }

        #region Helpers

        /// <summary>
        /// Accepts a path only if its normalized full form equals the base or lies under base plus
        /// a separator. This rejects .. segments that climb out, rooted paths (Path.Combine returns
        /// them unchanged), and siblings such as Templates2 under a base of Templates. The combined
        /// path is returned, not the normalized one. Invalid path characters are logged and yield
        /// null.
        /// </summary>
        private string ResolveUnderTemplateLocation(string templateLocation, string path)
        {
            try
            {
                string combined = Path.Combine(templateLocation, path);
                string fullBase = Path.GetFullPath(templateLocation).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                string fullPath = Path.GetFullPath(combined).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                if (fullPath.Equals(fullBase, StringComparison.OrdinalIgnoreCase)
                    || fullPath.StartsWith(fullBase + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                {
                    return combined;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            return null;
        }

        private EmailMediaServer GetEmailMediaServerByEmployee(string employeeId)
        {
            //Validate the employeeID is a GUID or it will break Storage
			Guid employeeIdGuid = Util.ValidateEmployeeIdAsGuid(employeeId);
            Guid siteKey = this.GetSiteKeyFromEmployeeId(employeeIdGuid);
            return this.mConfigProvider.GetEmailMediaServer(siteKey);
        }

        private Guid GetSiteKeyFromEmployeeId(Guid employeeId)
        {
            try
            {
                // Looks up the first employee whose ID equals the GUID.
                var employee = this.mConfigProvider.GetEmployees().Query<Employee>(q => q.FirstOrDefault(e => e.ID == employeeId));
                if (employee != null)
                {
					return employee.SiteRefId;
                }
            }
			catch (Exception ex)
			{
				Logger.Log(this, ex);
			}
            // Guid.Empty is returned when no employee matches or the lookup throws, and it is
            // passed on as the site key.
            return Guid.Empty;
        }

        #endregion
    }
}
