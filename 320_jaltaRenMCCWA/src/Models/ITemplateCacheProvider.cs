using jaltaRen.Configuration.BusinessObjects.MediaServers;
using System.Collections.Generic;
using System.IO;

namespace jaltaRen.MCCWA.Models
{
    /// <summary>
    /// Reads template files from configured directories for a media server; the cache is created
    /// once through its singleton binding at start-up.
    /// </summary>
    public interface ITemplateCacheProvider
    {
        /// <summary>
        /// This function reads all of the directories specified in a configuration file.
        /// The directories to read are dynamically added/removed based on the configuration.
        /// </summary>
        /// <returns>Returns a dictionary of strings containing the FAQ Id and its html content differentiates between text and html.</returns>
        Dictionary<string, string> GetTemplates(IMediaServer mediaServer, string directoryPath, SearchOption searchOption);

        /// <summary>
        /// Used to get a list of all the directories found in the passed in directory specified.
        /// </summary>
        /// <param name="templateDir">directory in which to index</param>
        /// <returns><see cref="IEnumerable{string}"/> enumarable collection of directories</returns>
        IEnumerable<string> GetAllDirectoriesUnderPath(string templateDir);
    }
}
