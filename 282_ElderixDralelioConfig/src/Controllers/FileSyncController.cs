/*
 * Serves compiled workflow (.xaml) files and prompt media files to remote servers that poll for
 * changes, and keeps one last-sync timestamp file per remote server and folder under the install
 * directory. A sync round runs in order: a delta call reads the stored stamp, records a pending
 * stamp in the shared static dictionary and lists files changed since the stored stamp. The caller
 * then downloads each file by path or in a batch, and finally a timestamp post writes the pending
 * stamp to the file. Deleting the stamp file makes the next delta call list everything. Paths
 * taken from requests pass through two checks before any file is read.
 */
using Elderix.DralelioConfig.Services;
using NSwag.Annotations;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.IO;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security;
using System.ServiceModel.Security;
using System.Text;
using System.Web.Http;

namespace Elderix.DralelioConfig.Controllers
{
    [Authorize]
    [RoutePrefix("api/v1/filesync")]
    [OpenApiTag("FileSync", Description = "Experimental<br />Provides IVR Services access to Workflow and Prompt Files")]
    public class FileSyncController : BaseConfigApiController
    {
        public FileSyncController(IConfiguration configuration, ISecurity security) : base(configuration, security) { }

        // Time each delta listing started, keyed by timestamp file, so the posted stamp covers changes made after the listing.
        private static readonly ConcurrentDictionary<string, DateTime> PendingSyncStamps = new ConcurrentDictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);

        [HttpGet]
        [Route("workflow/{fileName}/{*folderPath}")]
        public HttpResponseMessage GetWorkflowFile(string folderPath, string fileName)
        {
            Logger.Log(this, Level.Debug, "GetWorkflowFile - {0} - Remote server downloading workflow [{1}/{2}]", Ip(), folderPath, fileName);
            // A null folderPath means the file sits at the root, so Path.Combine yields just
            // fileName; folder "a1b2" and name "Main.xaml" give "a1b2\Main.xaml".
            var path = Path.Combine(folderPath ?? string.Empty, fileName);
            // This check runs outside DownloadFile's try block, so a rejected path raises
            // SecurityAccessDeniedException out of the action instead of becoming a 500 response.
            AssertSafePath(path);
            return DownloadFile(SettingsCommonWrapper.WorkflowCompiledDir, path);
        }

        [HttpGet]
        [Route("workflow/delta/{remoteServer}")]
        public IEnumerable<FileContent> GetDeltaWorkflowFiles(string remoteServer)
        {    
            Logger.Log(this, Level.Debug, "GetDeltaWorkflowFiles - {0} - workflow/delta/{1}", Ip(), remoteServer);

            var stopWatch = new Stopwatch();
            stopWatch.Start();
           
            // The stamp file name joins the remote server and the last segment of the workflow
            // directory, e.g. "ivr01_Compiled_LastSyncDateTimeStamp.txt" for a directory ending in
            // Compiled. The syncFolder posted later must equal that segment for the pending stamp
            // to be found.
            var fiLastSync = Path.Combine(SettingsCommonWrapper.InstallDir, $"{remoteServer}_{new FileInfo(SettingsCommonWrapper.WorkflowCompiledDir).Name}_LastSyncDateTimeStamp.txt");
            // remoteServer comes from the route, so the combined path must resolve inside
            // InstallDir before it is read or created.
            AssertInsideFolder(SettingsCommonWrapper.InstallDir, fiLastSync);
            var lastmodifiedDateTimeSync = GetSyncDateTimeStamp(fiLastSync);

            // Recorded after the stored stamp is read and before listing starts, with one second
            // subtracted; a later delta call for the same server overwrites a value that was never
            // posted.
            PendingSyncStamps[fiLastSync] = DateTime.UtcNow.AddSeconds(-1);

            // Grab all available xaml, including root folder
            var fileContents = GetDeltaFileContents(SettingsCommonWrapper.WorkflowCompiledDir, new []{ "*.xaml" }, lastmodifiedDateTimeSync, new List<FileContent>(), 1, SettingsCommonWrapper.WorkflowCompiledDir);

            // Separate xaml in folders that are valid guids from workflows marked for deletion
            var result = new List<FileContent>();
            Guid guidResult = Guid.Empty;
            // The last backslash-separated segment of each file's folder decides the split: a
            // folder named as a GUID counts as active. Anything else, including files directly in
            // the root unless the root's own name parses as a GUID, goes to the other list.
            var activeWorkflows = fileContents.Where(fc => Guid.TryParse(Path.GetDirectoryName(fc.FullName).Split(new[] { '\\' }).Last(), out guidResult)).ToList();
            var deletingWorkflows = fileContents.Except(activeWorkflows);
            result.AddRange(deletingWorkflows);

            // Return only the most recent version of each workflow
            var activeWorkflowsMostRecent = activeWorkflows.GroupBy(fc => Path.GetDirectoryName(fc.FullName)).ToList().Select(grouping => grouping.ToList().OrderBy(fc => File.GetLastWriteTime(fc.FullName)).Last()).ToList();
            result.AddRange(activeWorkflowsMostRecent);

            stopWatch.Stop();
            Logger.Log(this, Level.Debug, "GetDeltaWorkflowFiles - {0} - Retreived [{1}] workflow files that were modified after [{2}]. Took [{3} s]", Ip(), result.Count, lastmodifiedDateTimeSync , stopWatch.Elapsed.TotalSeconds);
            return result;
        }

        [HttpGet]
        [Route("prompt/{fileName}/{*folderPath}")]
        public HttpResponseMessage GetPromptFile(string folderPath, string fileName)
        {
            Logger.Log(this, Level.Debug, "GetPromptFile - {0} - Remote server downloading prompt [{1}/{2}]", Ip(), folderPath, fileName);
            var path = Path.Combine(folderPath?? string.Empty, fileName);
            AssertSafePath(path);
            return DownloadFile(SettingsCommonWrapper.MediaDir, path);
        }

        [HttpGet]
        [Route("prompt/delta/{remoteServer}")]
        public IEnumerable<FileContent> GetDeltaPromptFiles(string remoteServer)
        {
            Logger.Log(this, Level.Debug, "GetDeltaPromptFiles - {0} - prompt/delta/{1}", Ip(), remoteServer);

            var stopWatch = new Stopwatch();
            stopWatch.Start();

            var fiLastSync = Path.Combine(SettingsCommonWrapper.InstallDir, $"{remoteServer}_{new FileInfo(SettingsCommonWrapper.MediaDir).Name}_LastSyncDateTimeStamp.txt");
            AssertInsideFolder(SettingsCommonWrapper.InstallDir, fiLastSync);
            var lastmodifiedDateTimeSync = GetSyncDateTimeStamp(fiLastSync);

            PendingSyncStamps[fiLastSync] = DateTime.UtcNow.AddSeconds(-1);

            // Unlike the workflow listing, every matching media file changed since the stamp is
            // returned, searched through all subfolders.
            var resultFiles = GetDeltaFileContents(SettingsCommonWrapper.MediaDir, new[] { "*.wav", "*.mp3", "*.wma", "*.ssml" }, lastmodifiedDateTimeSync, new List<FileContent>(), int.MaxValue, SettingsCommonWrapper.MediaDir);

            stopWatch.Stop();
            Logger.Log(this, Level.Debug, "GetDeltaPromptFiles - {0} - Retreived [{1}] prompt files that were modified after [{2}]. Took [{3} s]", Ip(), resultFiles.Count, lastmodifiedDateTimeSync, stopWatch.Elapsed.TotalSeconds);
            return resultFiles;
        }

        [HttpGet]
        [Route("workflow")]
        public IEnumerable<FileContent> GetFiles([FromUri] List<string> fileNames)
        {
            var sb = new StringBuilder();
            // Names are appended with no separator, so the logged list runs together; a null
            // fileNames list throws here.
            fileNames.ForEach(f => sb.Append(f));            

            Logger.Log(this, Level.Info, "GetFiles - {0} - Remote server downloading files [{1}]", Ip(), sb);
            var fileContents = new List<FileContent>();

            fileNames.ForEach(fn =>
            {
                AssertSafePath(fn);
                var root = SettingsCommonWrapper.MediaDir;
                // The extension test is case-sensitive, so only names ending exactly in ".xaml"
                // are read from the workflow directory; all others, including ".XAML", come from
                // MediaDir.
                if (Path.GetExtension(fn) == ".xaml")
                {
                    root = SettingsCommonWrapper.WorkflowCompiledDir;
                }                

                var path = Path.Combine(root, fn);
                // AssertSafePath above only rejects "../" and "..\" sequences; this resolves the
                // combined path and checks that it stays under the chosen root.
                AssertInsideFolder(root, path);
                if (File.Exists(path))
                {
                    // The whole file is read into memory and compressed, and FullName carries the
                    // server-side absolute path.
                    fileContents.Add(new FileContent { Content = Compressor.Compress(File.ReadAllBytes(path)), FullName = path }); }
                else
                {
                    // Missing files are skipped, so the result can hold fewer entries than were
                    // requested.
                    Logger.Log(this, Level.Warning, "GetFiles - {0} - Could not find file [{1}]", Ip(), fn);
                }
            }); 
            
            return fileContents;
        }

        [HttpPost]
        [Route("updatetimestamp/{remoteServer}/{*syncFolder}")]
        public HttpResponseMessage PostUpdateSyncDateTimeStamp(string remoteServer, string syncFolder)
        {
            // This must produce the same path as the delta call's stamp file, compared
            // case-insensitively, for the pending stamp to be used.
            var fiLastSync = Path.Combine(SettingsCommonWrapper.InstallDir, $"{remoteServer}_{syncFolder}_LastSyncDateTimeStamp.txt");            
            AssertInsideFolder(SettingsCommonWrapper.InstallDir, fiLastSync);

            try
            {
                DateTime listedAt;
                // TryRemove consumes the pending stamp, so a second post without a new delta call
                // writes the current time instead. Invariant formatting keeps whole seconds only:
                // 14:03:27.812 is stored as 14:03:27, which is why file times are truncated to
                // seconds before comparison.
                var dateTimeNow = (PendingSyncStamps.TryRemove(fiLastSync, out listedAt) ? listedAt : DateTime.UtcNow).ToString(CultureInfo.InvariantCulture);
                Logger.Log(this, Level.Debug, "PostUpdateSyncDateTimeStamp - {0} - Updating file [{1}] with UTC timestamp of [{2}]", Ip(), fiLastSync, dateTimeNow);
                File.WriteAllText(fiLastSync, dateTimeNow);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "PostUpdateSyncDateTimeStamp - {0} - Could not update sync timestamp [{1}]", Ip(), fiLastSync);
                Logger.Log(this, e);
            }

            // Returns 200 OK with no body even when writing failed; only a path rejected by
            // AssertInsideFolder escapes as an exception.
            return new HttpResponseMessage();
        }

        [HttpDelete]
        [Route("deletetimestamp/{remoteServer}/{*syncFolder}")]
        public HttpResponseMessage DeleteSyncDateTimeStamp(string remoteServer, string syncFolder)
        {
            var fiLastSync = Path.Combine(SettingsCommonWrapper.InstallDir, $"{remoteServer}_{syncFolder}_LastSyncDateTimeStamp.txt");
            AssertInsideFolder(SettingsCommonWrapper.InstallDir, fiLastSync);

            try
            {
                Logger.Log(this, Level.Debug, "DeleteSyncDateTimeStamp - {0} - Deleting file [{1}]", Ip(), fiLastSync);
                // With no stamp file, the next delta call starts from DateTime.MinValue and lists
                // every matching file. File.Delete does not throw if the file is already gone, and
                // any pending stamp in the dictionary is left in place.
                File.Delete(fiLastSync);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "DeleteSyncDateTimeStamp - {0} - Could not delete sync timestamp file [{1}]", Ip(), fiLastSync);
                Logger.Log(this, e);
            }

            return new HttpResponseMessage();
        }

        /// <summary>
        /// Returns DateTime.MinValue when the file is missing, empty or unreadable; a missing file
        /// is created holding MinValue so later reads find it. Only the first line is parsed, with
        /// invariant culture, matching what PostUpdateSyncDateTimeStamp writes.
        /// </summary>
        private DateTime GetSyncDateTimeStamp(string filename)
        {
            var result = DateTime.MinValue;            

            try
            {
                if (File.Exists(filename))
                {
                    var dateTimeSyncTextLines = File.ReadAllLines(filename);
                    if (dateTimeSyncTextLines.Length > 0)
                    {
                        result = Convert.ToDateTime(dateTimeSyncTextLines[0], CultureInfo.InvariantCulture.DateTimeFormat);
                    }
                }
                else // Create the file
                {
                    var dateTimeMin = DateTime.MinValue.ToString(CultureInfo.InvariantCulture);
                    Logger.Log(this, Level.Debug, "GetSyncDateTimeStamp - {0} - File [{1}] does not exist. Creating with the contents of [{2}]", Ip(), filename, dateTimeMin);
                    File.WriteAllText(filename, dateTimeMin);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "GetSyncDateTimeStamp - {0} - Could not read date from file [{1}]. Using DateTime.MinValue instead", Ip(), filename);
                Logger.Log(this, e);
            }

            return result;
        }

        /// <summary>
        /// Recursively lists files matching each pattern under directory and appends to
        /// fileContents, which is also returned, those whose UTC write time, truncated to whole
        /// seconds, is strictly after the stamp. directoryOriginal is stripped from each folder to
        /// give a relative FolderPath.
        /// </summary>
        private static List<FileContent> GetDeltaFileContents(string directory, string[] filterOption, DateTime lastmodifiedDateTimeSync, List<FileContent> fileContents, int returedNumberOfFilesPerFolder, string directoryOriginal = "")
        {

            var allFiles = new List<string>();
            foreach (var filter in filterOption)
            {
                // Each pattern is searched separately across all subdirectories and the results
                // are concatenated, so a file matching two patterns would appear twice.
                allFiles.AddRange(Directory.GetFiles(directory, filter, System.IO.SearchOption.AllDirectories));
            }

            // A write at 14:03:27.812 becomes 14:03:27, which is not greater than a stamp of
            // 14:03:27, so that file is left out; a write at 14:03:28.001 is included.
            var newFiles =
                allFiles.Select(file => new FileInfo(file))
                    .Where(
                        file =>
                            new DateTime(file.LastWriteTimeUtc.Ticks / TimeSpan.TicksPerSecond * TimeSpan.TicksPerSecond) >
                            lastmodifiedDateTimeSync)
                    .ToList();


            newFiles.ForEach(file =>
           {
               // Re-checks existence so files removed after enumeration are dropped.
               if (File.Exists(file.FullName))
               {
                   if (file.DirectoryName != null)
                   {
                       // With root C:\Media, file C:\Media\en\hello.wav gives FolderPath "en" and
                       // FilePath "hello.wav", and a file directly in the root gets an empty
                       // FolderPath. Replace removes every occurrence of the root string, not only
                       // the leading one.
                       var folderPath = file.DirectoryName.Replace(directoryOriginal, "");

                       if (folderPath.StartsWith("\\"))
                       {
                           folderPath = folderPath.Remove(0, 1);
                       }

                       fileContents.Add(new FileContent
                       {
                           FilePath = Path.GetFileName(file.Name),
                           FolderPath = folderPath,
                           FullName = file.FullName
                       });
                   }
               }
           });
            return fileContents;
        }

        /// <summary>
        /// Returns the file at initialPath plus the relative path as a binary attachment. A missing
        /// file gives 404 with the full path in the reason phrase. Any exception gives 500 with its
        /// message, including a path rejected by AssertInsideFolder inside the try.
        /// </summary>
        private HttpResponseMessage DownloadFile(string initialPath, string folderpath)
        {
            var result = new HttpResponseMessage();
            try
            {
                // A leading backslash would make Path.Combine treat the second argument as rooted
                // and drop initialPath, so it is removed first.
                if (folderpath.StartsWith("\\"))
                {
                    folderpath = folderpath.Remove(0, 1);
                }

                var path = Path.Combine(initialPath, folderpath);
                AssertInsideFolder(initialPath, path);
                if (File.Exists(path))
                {
                    // The whole file is buffered in memory, and the attachment name is the
                    // relative path, not just the file name.
                    result.Content = new StreamContent(new MemoryStream(File.ReadAllBytes(path)));
                    result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                    result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment") { FileName = folderpath };
                }
                else
                {
                    result.ReasonPhrase = $"File [{path}] does not exist on the server";
                    result.StatusCode = HttpStatusCode.NotFound;
                    Logger.Log(this, Level.Warning, result.ReasonPhrase);
                }
            }
            catch (Exception e)
            {
                result.ReasonPhrase = e.Message;
                result.StatusCode = HttpStatusCode.InternalServerError;
                Logger.Log(this, Level.Error, result.ReasonPhrase);
            }

            return result;
        }

        private static void AssertSafePath(string path)
        {
            // This is only a literal substring check; AssertInsideFolder checks where the path
            // actually resolves.
            if (path.Contains("../") || path.Contains(@"..\"))
            {
                throw new SecurityAccessDeniedException($"Path [{path}] is not allowed");
            }
        }

        private static void AssertInsideFolder(string baseDir, string path)
        {
            // A trailing separator is forced onto the root so that a sibling such as C:\Media2
            // does not pass as inside C:\Media. An empty baseDir means the current directory, and
            // the comparison ignores case.
            var root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var full = Path.GetFullPath(path);
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new SecurityAccessDeniedException($"Path [{path}] is not allowed");
            }
        }

        private string Ip()
        {
            // The caller's address is used only in log lines; a missing address becomes "Unknown"
            // and the IPv6 loopback "::1" is shown as "localhost".
            var ip = Request.GetOwinContext().Request.RemoteIpAddress ?? "Unknown";
            return ip == "::1" ? "localhost" : ip;
        }
    }
}
