/*
 * Deletes old callback recordings on request: Initialize creates a cleanup provider and attaches a
 * handler to its cleanup event. No request is handled until Initialize has run. When an event
 * arrives with file names, a background task removes those files from the recording folder under
 * the media directory. The deletion runs only when the process is not the server. Each name must
 * resolve inside that folder, and a failure on one file is logged without stopping the others.
 */
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Common.Prompt;
using jaltaRen.Framework.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using jaltaRen.BAL.Settings;

namespace Elderix.Routing.Common.SyncFiles
{
    public class RecordingCleanupHelper
    {
        /// <summary>
        /// The recording cleanup provider.
        /// </summary>
        RecordingCleanupProvider mRecordingCleanupProvider;

        #region " Constructors & Destructors "

        /// <summary>
        /// Initializes a new instance of the <see cref="RecordingCleanupHelper"/> class.
        /// </summary>
        public RecordingCleanupHelper()
        {
            //Empty Constructor for Default
        }

        #endregion " Constructors & Destructors "

        #region " Public Functions "

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            // Each call builds a new provider and attaches the handler to that instance.
            mRecordingCleanupProvider = new RecordingCleanupProvider();
            // Setup the provider event handlers
            mRecordingCleanupProvider.RecordingCleanupEvent += this.OnRecordingCleanupRequestEventReceived;
        }

        #endregion " Public Functions "

        #region " Private Functions "

        /// <summary>
        /// Handles the recording cleanup request event.
        /// </summary>
        /// <param name="sender">Event sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnRecordingCleanupRequestEventReceived(object sender, RecordingCleanupEventArgs e)
        {
            Logger.Log(Level.Info, "Received request to cleanup old callback recordings.");

            // A null list is ignored with only the info log line.
            if (e.FilesToDelete != null)
            {
                // The names are copied into a new list so the background task works from its own
                // list, separate from the event arguments.
                var recordings = new List<string>(e.FilesToDelete);

                // The handler returns at once; the deletion runs on the thread pool and is not
                // awaited.
                Task.Factory.StartNew(() =>
                {
                    // NOTE: this cleanup is not performed on the server
                    if (!jaltaRen.BAL.Settings.Common.IsServer)
                    {
                        Logger.Log(Level.Info, "Clearing old callback recordings");

                        // Examine each file in the collection
                        var pathToDelete = Path.Combine(SettingsCommonWrapper.MediaDir, StringEnum.GetStringValue(PromptTypes.Recording));
                        // The folder is normalised to exactly one trailing separator, so the
                        // prefix test cannot match a sibling folder such as "RecordingOld".
                        var recordingFolder = Path.GetFullPath(pathToDelete).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;

                        foreach (var fileName in recordings)
                        {
                            // A rooted name or ".." segments can make the combined path point
                            // elsewhere, which is why the resolved path is checked before any
                            // delete.
                            var fileToDelete = Path.Combine(pathToDelete, fileName);
                            Logger.Log(Level.Info, $"{fileToDelete} - Deleting");
                            // Delete the file
                            try
                            {
                                if (!Path.GetFullPath(fileToDelete).StartsWith(recordingFolder, StringComparison.OrdinalIgnoreCase))
                                {
                                    Logger.Log(Level.Error, $"{fileToDelete} - Not in the callback recording folder, skipped");
                                    continue;
                                }

                                // Missing files are skipped; only the "Deleting" line shows they
                                // were requested.
                                if (File.Exists(fileToDelete))
                                {
                                    // Attributes are reset to Normal first because File.Delete
                                    // fails on read-only files.
                                    File.SetAttributes(fileToDelete, FileAttributes.Normal);
                                    File.Delete(fileToDelete);
                                    Logger.Log(Level.Info, $"{fileToDelete} - Deleted");
                                }
                            }
                            catch (Exception exp)
                            {
                                Logger.Log(Level.Error, "Failed to delete recording. Exception: {0}", exp);
                            }
                        }
                        // This line is reached even if some deletions failed, since each failure
                        // is caught inside the loop.
                        Logger.Log(Level.Info, "Finished clearing old callback recordings");
                    }
                });
            }
        }

        #endregion " Private Functions "
    }
}
