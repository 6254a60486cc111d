using System;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.IO;
using System.IO;
using Elderix.Routing.Workflow.Common.Prompt;
using jaltaRen.Configuration.BusinessObjects;
using Lookup = jaltaRen.Lookup;

namespace Elderix.Routing.Common.Recording
{
    /// <summary>
    /// Collection of routines to aid in the workflow process.
    /// </summary>
    public static class RecordingHelper
    {
        /// <summary>
        /// Saves the caller's last recording as a stored prompt; it does nothing if no recording
        /// file name is set, and all errors are logged, not thrown.
        /// </summary>
        public static void CreatePromptRecording(IMediaRecord mediaRecord, IReportingProvider reportingProvider, IConfigProvider configProvider, IVoiceActions voiceProvider)
        {
            try
            {
                var language = mediaRecord.GetVariableData<int>("<<Language>>");
                var lastRecordedFilename = mediaRecord.GetVariableData<string>("<<LastRecordingFilename>>");
                if (String.IsNullOrEmpty(lastRecordedFilename))
                    return;
                // The recording is stopped before any file work, so the audio is written to disk
                // before the move and the existence checks below.
                voiceProvider.StopRecordingAudioFile(mediaRecord);
                Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), @"{0} - Creating PromptRecording for LastRecordedFilename [{1}] in Language [{2}]", "RecordActivity", lastRecordedFilename, ((Lookup.Languages)language).ToString());
                // With site-based security off, the prompt is stored under an empty site id.
                PromptRecording promptFile = PromptRecording.New(lastRecordedFilename, (Lookup.Languages)language, PromptTypes.Recording, Enterprise.Get().UseSiteBasedSecurity ? mediaRecord.GetVariableData<Guid>("<<SiteId>>") : Guid.Empty);
                if (promptFile != null)
                {
                    var uniqueFileName = mediaRecord.GetVariableData<string>("<<UniqueLastRecordedFileName>>");
                    var siteId = Enterprise.Get().UseSiteBasedSecurity ? mediaRecord.GetVariableData<Guid>("<<SiteId>>") : Guid.Empty;
                    // The unique-name file, when present, replaces the plain-name file so that
                    // path always holds the newest recording.
                    var uniquePromptFile = PromptRecording.New(uniqueFileName, (Lookup.Languages)language, PromptTypes.Recording, siteId);
                    // If the move fails and no target exists, an empty file is created so the save
                    // still goes ahead.
                    string pathToPromptFile = promptFile.GetFullPath();
                    string pathToUniqueFile = uniquePromptFile.GetFullPath();
                    
                    try
                    {
                        //Utilize the unique file after merging reject segment
                        if (File.Exists(pathToUniqueFile))
                        { 
                            // Make sure target does not exist else too slow
                            if (File.Exists(pathToPromptFile))
                                File.Delete(pathToPromptFile);

                            // Move so we don't have a lock under the hood
                            File.Move(pathToUniqueFile, pathToPromptFile);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Lets just eat this so we don't slow down processing and just attempt to create the file
                        if (File.Exists(pathToPromptFile))
                            Logger.Log(LoggingTokens.GetRedirectToken(mediaRecord), ex);
                        else
                            File.Create(pathToPromptFile).Dispose();
                    }

                    // Even though we don't have a compressed file. The file exists indicating it to be a success for download.
                    if (File.Exists(pathToPromptFile))
                    {
                        // In case we are running workflow locally on a remote datastore (ie. Ringing Request)
                        if (!jaltaRen.BAL.Settings.Common.IsServer)
                        {
                            // Off-server, the file bytes are compressed onto the entity; a read
                            // failure is only logged, and the save continues without the data.
                            try
                            {
                                promptFile.FileData = Compressor.Compress(jaltaRen.Framework.Common.Utils.Helper.ReadAllBytes(pathToPromptFile, FileAccess.Read, FileShare.ReadWrite));
                            }
                            catch (Exception)
                            {
                                // Lets simply log this as an issue.
                                Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), "Could not read file its in use {0}", pathToPromptFile);
                            }
                        }

                        //Stopping the recording has already outputted this recording file to disk. So exclude processing for this.
                        promptFile.ExcludeComputerName = jaltaRen.BAL.Settings.Common.ComputerName;


                        // If the greeting didn't play then no need to fire a change
                        if (String.IsNullOrEmpty(mediaRecord.GetVariableData<string>("<<AgentGreetingRecording>>")))
                            promptFile.FireEntityDataChangeOnSave = false;
                        else
                            promptFile.FireEntityDataChangeOnSave = true;

                        // The change is only fired when an agent greeting recording name is set.
                        Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), "Prompt Recording FireChange on Save is [{0}]", promptFile.FireEntityDataChangeOnSave);

                        // Without MarkDirty the entity would not be saved by InsertUpdateEntity.
                        promptFile.MarkDirty();
                        reportingProvider.InsertUpdateEntity(promptFile);
                    }
                    else
                    {
                        // Clears the name so later calls return at once instead of looking again
                        // for a missing file.
                        mediaRecord.UpdateVariableData("<<LastRecordingFilename>>", string.Empty, false);
                        Logger.Log(Level.Warn, LoggingTokens.GetRedirectToken(mediaRecord), "Skipping InsertUpdateEntity - Recording file not found: {0}", pathToPromptFile);
                    }
                }
            }
            catch (Exception exp)
            {
                Logger.Log(LoggingTokens.GetRedirectToken(mediaRecord), exp);
            }
        }
    }
}
