/*
 * Serves speech grammar files as text from the folder returned by SpeechHelper.GetFullPath, either
 * from that folder directly or from a per-site subfolder. Both Get actions strip invalid file-name
 * characters from every route value with SanitizeFilename, build the path, and read the whole file
 * into the response body. Every outcome, including a rejected name or a missing file, is a default
 * 200 response whose body carries the content or a short message.
 */
namespace Elderix.DralelioConfig.Controllers
{
    using System;
    using System.IO;
    using System.Net.Http;
    using System.Web.Http;
    using System.Web.Http.Description;
    using Infrastructure;
    using Elderix.Routing.Workflow.Common.Speech;
    using Services;
    using NSwag.Annotations;
    using IConfiguration = Services.IConfiguration;

    /// <summary>
    /// Provides Speech grammar files.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    [RoutePrefix("api/v1/SpeechGrammars")]
    [OpenApiTag("GrammarFile", Description = "Experimental<br />Provides IVR Services access to Speech Grammar Files")]
    public class GrammarFileController : BaseConfigApiController
    {
        public GrammarFileController(IConfiguration configuration, ISecurity security) : base(configuration, security)
        {
            
        }
        
        [Route("{filename}")]
        [HttpGet]
        public HttpResponseMessage Get(string filename)
        {
            string filePath;
            // Removing invalid file-name characters also removes directory separators, so
            // "a/b.grxml" becomes "ab.grxml" and the name stays inside the grammar folder.
            string safeFilename = SanitizeFilename(filename);

            if (string.IsNullOrWhiteSpace(safeFilename))
                return new HttpResponseMessage { Content = new StringContent("Bad Request") };

            filePath = Path.Combine(SpeechHelper.GetFullPath(), safeFilename);

            if (File.Exists(filePath))
            {
                using (var file = new StreamReader(filePath))
                    return new HttpResponseMessage { Content = new StringContent(file.ReadToEnd()) };
            }
            else
            {
                return new HttpResponseMessage { Content = new StringContent("grammar file does not exist") };
            }
        }

        [Route("{siteid}/{filename}")]
        [HttpGet]
        public HttpResponseMessage Get(string siteid, string filename)
        {
            string filePath;
            string safeSiteId = SanitizeFilename(siteid);
            string safeFilename = SanitizeFilename(filename);

            // The site id is also rejected when it consists only of dots and spaces; for example
            // ".." trims to length 0 and gets "Bad Request".
            if (string.IsNullOrWhiteSpace(safeSiteId) || safeSiteId.Trim('.', ' ').Length == 0 || string.IsNullOrWhiteSpace(safeFilename))
                return new HttpResponseMessage { Content = new StringContent("Bad Request") };

            // The sanitized site id names a subfolder directly under the grammar root.
            filePath = Path.Combine(SpeechHelper.GetFullPath(), safeSiteId, safeFilename);

            if (File.Exists(filePath))
            {
                using (var file = new StreamReader(filePath))
                    return new HttpResponseMessage { Content = new StringContent(file.ReadToEnd()) };
            }
            else
            {
                return new HttpResponseMessage { Content = new StringContent("grammar file does not exist") };
            }
        }

        /// <summary>
        /// Splitting on every invalid character and concatenating the pieces deletes those
        /// characters, so "x:y?.txt" becomes "xy.txt". A null input throws.
        /// </summary>
        private string SanitizeFilename(string suspectFileName)
        {
            return string.Concat(suspectFileName.Split(Path.GetInvalidFileNameChars()));
        }
    }
}
