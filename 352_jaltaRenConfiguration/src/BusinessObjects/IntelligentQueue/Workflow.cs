/*
 * Groups two data-portal commands with helpers for workflow types. GetFilesCommand lists the names
 * of files matching a pattern in one directory. UpdateWorkflowFilesTimeStampCommand sets future
 * write times on workflow files back to the current time, in each subfolder of the
 * compiled-workflow directory. WorkflowTypeHelper finds the media servers that route to a workflow
 * and sorts WorkflowType values into families such as inbound, email, chat, open media, SMS,
 * voice, in-queue, response, callback and outbound, which GetPlatformType uses to choose a
 * PlatformType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using Csla;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    [Serializable]
    public class GetFilesCommand : CommandBase
    {
        /// <summary>
        /// FileNames starts as an empty list, so DataPortal_Execute can add to it and callers get
        /// an empty list when the directory is missing.
        /// </summary>
        public GetFilesCommand(string directoryPath, string filterOption)
        {
            this.DirectoryPath = directoryPath;
            this.FilterOption = filterOption;
            this.FileNames = new List<string>();
        }

        public string DirectoryPath { get; set; }

        public string FilterOption { get; set; }

        public List<string> FileNames { get; private set; }

        /// <summary>
        /// Runs through the data portal, so the directory is read wherever the portal executes;
        /// only bare file names are kept, not full paths.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            Logger.Log(Level.Debug, string.Format("GetFilesCommand: File path is {0}", this.DirectoryPath));
            if (System.IO.Directory.Exists(DirectoryPath))
            {
                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(DirectoryPath);
                // FilterOption is a search pattern such as *.txt, and a null pattern makes
                // GetFiles throw.
                System.IO.FileInfo[] files = dir.GetFiles(FilterOption);
                foreach (System.IO.FileInfo o in files)
                {
                    FileNames.Add(o.Name); // Add the file name
                }
            }
            else
            {
                // A missing or inaccessible directory is logged rather than thrown, and FileNames
                // stays empty.
                Logger.Log(Level.Warning, "Cannot access {0}.  Activities might not load properly.", DirectoryPath);
            }
        }
    }

    [Serializable()]
    public class UpdateWorkflowFilesTimeStampCommand : Csla.CommandBase
    {
        /// <summary>
        /// Text that a file name must contain, anywhere in the name, for its timestamp to be
        /// changed.
        /// </summary>
        internal const string cWorkflowFilePrefix = "jaltaRen.Workflow.";

        protected override void DataPortal_Execute()
        {
            // Does nothing when the compiled-workflow directory does not exist.
            if (System.IO.Directory.Exists(jaltaRen.BAL.Settings.Common.WorkflowCompiledDir))
            {
                // Only immediate subfolders are scanned; files directly in the root and in deeper
                // folders are skipped.
                var iterations = System.IO.Directory.GetDirectories(jaltaRen.BAL.Settings.Common.WorkflowCompiledDir);
                foreach (string iteration in iterations)
                {
                    System.IO.DirectoryInfo dir = new
                                        System.IO.DirectoryInfo(iteration);
                    
                    // Picks non-empty workflow files whose write time is later than now, oldest
                    // first, and builds the list before any timestamp changes. Example: a file
                    // stamped an hour ahead is reset to now, while one stamped yesterday is left
                    // alone.
                    foreach (var file in
                         dir.GetFiles()
                            .Where(aFile => aFile.Name.Contains(cWorkflowFilePrefix) && aFile.Length > 0 && aFile.LastWriteTimeUtc > DateTime.UtcNow)
                            .OrderBy(aFile => aFile.LastWriteTimeUtc)
                            .ToList())
                    {

                        // Once set to now, the file no longer passes the future-time filter on
                        // later runs.
                        file.LastWriteTimeUtc = DateTime.UtcNow;
                        Logger.Log(Level.Info, "Changing last written timestamp for  file {0}", file.Name);

                    }
                }
            }
        }
    }


    /// <summary>
    /// Helper class with methods that have to do with the workflow types and their helper methods.
    /// </summary>
    public static class WorkflowTypeHelper
    {
        /// <summary>
        /// Loads the media servers whose inbound or outbound routing workflow reference equals this
        /// workflow's ID; both conditions sit in one OR group.
        /// </summary>
        public static MediaServerCollection GetMediaServers(Callflow workflow)
        {
            List<WhereInfo> lWhereInfo = new List<WhereInfo>
                                             {
                                                 WhereInfo.BeginGroup(CombinationOperator.Or),
                                                     new WhereInfo(MediaServerBase.Properties.InboundRoutingWorkflowRefID,
                                                                   workflow.ID, CombinationOperator.Or),
                                                     new WhereInfo(MediaServerBase.Properties.OutboundRoutingWorkflowRefID,
                                                                   workflow.ID, CombinationOperator.Or),
                                                 WhereInfo.EndGroup()
                                             };

            return new MediaServerCollection().Where(lWhereInfo).Load();
        }

        public static Type GetMediaServerType(Callflow workflow)
        { 
            MediaServerCollection mediaServers = GetMediaServers(workflow);
            // Gives the runtime type of the first server found, or null when no server routes to
            // the workflow.
            return mediaServers.Any() ? mediaServers.First().GetType() : null;

        }

        /// <summary>
        /// Inbound family including Rad; keep it in step with IsWorkflowInboundExRAD, which lists
        /// the same types without Rad.
        /// </summary>
        public static bool IsWorkflowInbound(this WorkflowType wfType)
        {
            switch (wfType)
            {
                case WorkflowType.Voice:
                case WorkflowType.Rad:
                case WorkflowType.VoiceVerify:
                case WorkflowType.EmailInbound:
                case WorkflowType.ChatInbound:
                case WorkflowType.OpenMediaInbound:
                case WorkflowType.SMSInbound:
                case WorkflowType.SMSInqueue:
	            case WorkflowType.ClickToCallInbound:
                case WorkflowType.VoiceCallPark:
                case WorkflowType.VoiceHandle:
                    return true;

                default:
                    return false;
            }
        }
        /// <summary>
        /// Same list as IsWorkflowInbound, except that Rad returns false.
        /// </summary>
        public static bool IsWorkflowInboundExRAD(this WorkflowType wfType)
        {
            switch (wfType)
            {
                case WorkflowType.Voice:
                case WorkflowType.VoiceVerify:
                case WorkflowType.EmailInbound:
                case WorkflowType.ChatInbound:
                case WorkflowType.OpenMediaInbound:
                case WorkflowType.SMSInbound:
                case WorkflowType.SMSInqueue:
                case WorkflowType.ClickToCallInbound:
                case WorkflowType.VoiceCallPark:
                case WorkflowType.VoiceHandle:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// The four family sets share no type, so the order of the checks does not change the
        /// result. Anything outside them, voice types included, maps to Elderix; for example,
        /// VoiceHangUp matches none and returns Elderix.
        /// </summary>
        public static PlatformType GetPlatformType(WorkflowType workflowType)
        {
            if (WorkflowTypeHelper.IsEmailType(workflowType))
            {
                return PlatformType.Email;
            }
            else if (WorkflowTypeHelper.IsChatType(workflowType))
            {
                return PlatformType.Chat;
            }
            else if (WorkflowTypeHelper.IsOpenMediaType(workflowType))
            {
                return PlatformType.OpenMedia;
            }
            else if (WorkflowTypeHelper.IsSMSType(workflowType))
            {
                return PlatformType.SMS;
            }
            else
            {
                return PlatformType.Elderix;
            }
        }

        public static bool IsEmailType(this WorkflowType workflowType)
        {
            return (workflowType == WorkflowType.EmailInbound ||
                workflowType == WorkflowType.EmailOutbound ||
                workflowType == WorkflowType.EmailInqueue ||
                workflowType == WorkflowType.EmailResponse ||
                workflowType == WorkflowType.EmailOutboundFollowUp );
        }

        /// <summary>
        /// MessagingIn counts as chat here, so GetPlatformType maps it to Chat.
        /// </summary>
        public static bool IsChatType(this WorkflowType workflowType)
        {
            return (workflowType == WorkflowType.ChatInbound ||
                workflowType == WorkflowType.ChatResponse ||
                workflowType == WorkflowType.ChatOutbound ||
                workflowType == WorkflowType.ChatInqueue ||
                 workflowType == WorkflowType.MessagingIn);
        }

        public static bool IsOpenMediaType(this WorkflowType workflowType)
        {
            return (workflowType == WorkflowType.OpenMediaInbound ||
                workflowType == WorkflowType.OpenMediaResponse ||
                workflowType == WorkflowType.OpenMediaOutbound ||
                workflowType == WorkflowType.OpenMediaInqueue ||
                workflowType == WorkflowType.OpenMediaSocial );
        }

        public static bool IsSMSType(this WorkflowType workflowType)
        {
            return (workflowType == WorkflowType.SMSInbound ||
                workflowType == WorkflowType.SMSResponse ||
                workflowType == WorkflowType.SMSOutbound ||
                workflowType == WorkflowType.SMSInqueue);
        }

        /// <summary>
        /// Besides the inbound voice types, this also counts the plain Response and Outbound types
        /// and VoiceHangUp.
        /// </summary>
        public static bool IsVoice(this WorkflowType workflowType)
        {
            return (workflowType == WorkflowType.Voice ||
                workflowType == WorkflowType.Rad ||
                workflowType == WorkflowType.VoiceVerify ||
                workflowType == WorkflowType.Response ||
                workflowType == WorkflowType.Outbound ||
                workflowType == WorkflowType.ClickToCallInbound ||
                workflowType == WorkflowType.VoiceCallPark ||
                workflowType == WorkflowType.VoiceHangUp ||
                       workflowType == WorkflowType.VoiceHandle);
        }
        

        /// <summary>
        /// True for any type in the four families that GetPlatformType checks.
        /// </summary>
        public static bool IsMultimediaType(this WorkflowType workflowEntity)
        {
            return IsChatType(workflowEntity) || IsEmailType(workflowEntity) || IsOpenMediaType(workflowEntity) || IsSMSType(workflowEntity);
        }

        /// <summary>
        /// VoiceCallPark and History count here along with the per-media in-queue types; unlike
        /// most of its neighbours, this is not an extension method.
        /// </summary>
        public static bool IsInqueueType(WorkflowType workflowType)
        {
            return workflowType == WorkflowType.ChatInqueue ||
                workflowType == WorkflowType.EmailInqueue ||
                workflowType == WorkflowType.SMSInqueue ||
                workflowType == WorkflowType.OpenMediaInqueue ||
                workflowType == WorkflowType.VoiceCallPark ||
                workflowType == WorkflowType.History;
        }

        /// <summary>
        /// Response is the plain type that IsVoice also counts; the other four are per-media
        /// response types.
        /// </summary>
        public static bool IsResponseType(WorkflowType workflowType)
        {
            return workflowType == WorkflowType.ChatResponse ||
                workflowType == WorkflowType.EmailResponse||
                workflowType == WorkflowType.OpenMediaResponse ||
                workflowType == WorkflowType.SMSResponse ||
                workflowType == WorkflowType.Response;
        }
        /// <summary>
        /// ClickToCallInbound is also inbound and Outbound is also outbound, so this overlaps with
        /// IsWorkflowInbound and IsOutboundType.
        /// </summary>
        public static bool IsCallbackType(WorkflowType workflowType)
        {
            return workflowType == WorkflowType.ClickToCallInbound ||
                workflowType == WorkflowType.Outbound;
        }

        /// <summary>
        /// VoiceHangUp counts as outbound here and as voice in IsVoice.
        /// </summary>
        public static bool IsOutboundType(this WorkflowType workflowType)
        {
            return workflowType == WorkflowType.Outbound ||
                workflowType == WorkflowType.VoiceHangUp ||

                workflowType == WorkflowType.EmailOutbound||
                workflowType == WorkflowType.ChatOutbound ||
                workflowType == WorkflowType.OpenMediaOutbound ||
                workflowType == WorkflowType.SMSOutbound;
        }

        public static bool IsRadType(this WorkflowType workflowType)
        {
            return workflowType == WorkflowType.Rad;
        }
    }
}
