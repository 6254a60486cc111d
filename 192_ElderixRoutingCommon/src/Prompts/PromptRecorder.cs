/*
 * Creates one new recording entry in a given language, makes sure its target folder exists, and
 * passes it to a callback supplied by the caller that does the actual recording. A static helper
 * also normalizes prompt file names, adding or removing the .wav extension depending on whether an
 * identifier is set.
 */
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Common.Configuration;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.IO;

namespace Elderix.Routing.Common.Prompts
{
    public class PromptRecorder
    {
        private readonly IMediaRecord mMediaRecord;
        private readonly Languages mLanguage;

        public PromptRecorder(IMediaRecord mediaRecord, Languages language)
        {
            mMediaRecord = mediaRecord;
            mLanguage = language;
        }

        /// <summary>
        /// The callback receives a one-item list holding the new entry. Because failures in folder
        /// creation or in the callback are only logged, the entry is still returned afterwards.
        /// Null is returned only when creating the entry itself throws.
        /// </summary>
        public PromptRecording Record(string filename, Action<IList<IPromptMemberRecording>> RecordCallback)
        {
            PromptRecording recording = null;

            try
            {
                var newMembers = new List<IPromptMemberRecording>();

                recording = PromptRecording.New(filename, mLanguage, PromptTypes.Recording, default);

                newMembers.Add(recording);

                var recordingFullPathInfo = new FileInfo(recording.GetFullPath());
                if (!Directory.Exists(recordingFullPathInfo.DirectoryName))
                {
                    Directory.CreateDirectory(recordingFullPathInfo.DirectoryName);
                }

                RecordCallback(newMembers);
            }
            catch (Exception e)
            {
                VwmLogWrapper.Log(this, e, mMediaRecord, true);
            }
            return recording;
        }

        public void StopRecording()
        {
        }

        /// <summary>
        /// Null, empty and whitespace-only names return an empty string. With an empty Guid, a name
        /// that IsMusicFile rejects gets .wav appended, so "hello" becomes "hello.wav". With a real
        /// Guid, a .wav extension, matched without regard to case, is removed through
        /// Path.ChangeExtension. Any other extension is left as is.
        /// </summary>
        public static String FormatPromptName(Guid aIdentifier, String aName, IConfigProvider configProvider)
        {
            if (!String.IsNullOrEmpty(aName) && !String.IsNullOrWhiteSpace(aName))
            {
                if (aIdentifier == Guid.Empty)
                {
                    if (!(aName.IsMusicFile()))
                        aName = (aName + ".wav"); //The Current Extension!
                }
                else if ((Path.GetExtension(aName).ToLower().Equals(".wav")))
                    aName = Path.ChangeExtension(aName, String.Empty);
            }
            else
            {
                aName = String.Empty;
            }

            return aName;
        }
    }
}
