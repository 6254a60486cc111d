/*
 * Loads templates from a media server directory into a string dictionary and lists directories
 * under a template path.
 */
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using System.IO;

namespace Ccmwa.Services
{
    public interface ITemplateCacheProvider
    {
        Dictionary<string, string> GetTemplates(IMediaServer mediaServer, string directoryPath, SearchOption searchOption);
        IEnumerable<string> GetAllDirectoriesUnderPath(string templateDir);
    }
}
