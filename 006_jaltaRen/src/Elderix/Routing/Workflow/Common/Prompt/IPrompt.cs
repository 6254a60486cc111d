using System;
using System.Collections.Generic;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.TextToSpeech;

namespace Elderix.Routing.Workflow.Common.Prompt
{
    /// <summary>
    /// Unknown is -1, so a default value of 0 means System; the StringValue attributes give the
    /// stored text for each member.
    /// </summary>
    public enum PromptTypes
    {
        [jaltaRen.Framework.Common.StringValue("Unknown")]
        Unknown = -1,

        /// <summary>
        /// Sound recordings based on system prompts.
        /// </summary>
        [jaltaRen.Framework.Common.StringValue("System")]
        System = 0,

        /// <summary>
        /// Custom sound recordings made for the prompt member.
        /// </summary>
        [jaltaRen.Framework.Common.StringValue("Custom")]
        Custom = 1,
        // prompt types of the configuration's business objects
        [jaltaRen.Framework.Common.StringValue("Animation")]
        Animation = 11,
        [jaltaRen.Framework.Common.StringValue("Interaction")]
        Interaction = 12,
        [jaltaRen.Framework.Common.StringValue("SystemPrompt")]
        SystemPrompt = 13,
        [jaltaRen.Framework.Common.StringValue("UserErrorAdjustRetryPrompt")]
        UserErrorAdjustRetryPrompt = 14,
        [jaltaRen.Framework.Common.StringValue("SchedulerTreeEvent")]
        SchedulerTreeEvent = 15,
        [jaltaRen.Framework.Common.StringValue("UserMessage")]
        UserMessage = 16,
        [jaltaRen.Framework.Common.StringValue("TextToSpeech")]
        TextToSpeech = 17,
        [jaltaRen.Framework.Common.StringValue("UploadedWav")]
        UploadedWav = 18,
        [jaltaRen.Framework.Common.StringValue("IntelligentQueueWait")]
        IntelligentQueueWait = 19,
        /// <summary>
        /// QueueStat information
        /// </summary>
        [jaltaRen.Framework.Common.StringValue("QueueStat")]
        QueueStat = 2,

        /// <summary>
        /// Dynamic information
        /// </summary>
        [jaltaRen.Framework.Common.StringValue("Dynamic")]
        Dynamic = 3,
        ///<summary>
        ///Variable information
        /// </summary>
        [jaltaRen.Framework.Common.StringValue("Variable")]
        Variable = 4,
        /// <summary>
        /// Speech text value
        /// </summary>
        [jaltaRen.Framework.Common.StringValue("Speech")]
        Speech = 5,
        /// <summary>
        /// Recording object from mixer
        /// </summary>
        [jaltaRen.Framework.Common.StringValue("Recording")]
        Recording=6,
        /// <summary>
        /// Text to convert to speech and play a prompt
        /// </summary>
        [jaltaRen.Framework.Common.StringValue("Text")]
        Text=7,
        /// <summary>
        /// Text translated into the caller's language before it is spoken.
        /// </summary>
        [jaltaRen.Framework.Common.StringValue("TranslatedText")]
        TranslatedText = 8,
        /// <summary>
        /// A recorded prompt file (the configuration's prompt recordings).
        /// </summary>
        [jaltaRen.Framework.Common.StringValue("Prompt")]
        Prompt = 9,
        /// <summary>
        /// An agent's greeting recording.
        /// </summary>
        [jaltaRen.Framework.Common.StringValue("AgentGreeting")]
        AgentGreeting = 10,
        // a recording kept as SSML text, synced as .ssml (192 ClientSyncProvider)
        [jaltaRen.Framework.Common.StringValue("SSMLFile")]
        SSMLFile = 20,
        Sample = 21,
        StaticCustomRecording = 22,
        MessageGreetings = 23,
        Application = 24,
        QueueProvider = 25,
        Audio = 26,
        DataViewer = 27,
        File = 28,
        SystemRecording = 29,
        UserControl = 30,
        Normal = 31,
        Supervisor = 32,
        Emergency = 33,
        UserRecording = 34,
        NoneRecording = 35,
        CallbackRequestMessage = 36,
        CallRecording = 37,
    }

    public interface IPrompt
    {
        Guid ID { get; }
        string Name { get; set; }
        string Description { get; set; }

        Object Sync { get;}

        List<IPromptMemberRecording> ConvertMembers(IMediaRecord mediaRecord);

        /// <summary>
        /// The ref parameter lets the method fill an existing object or replace it with a new copy.
        /// </summary>
        void CopyTo(ref IPrompt promptCopy);
    }

    

    public interface IPromptMember
    {
        Guid ID { get; }
        jaltaRen.Lookup.Languages Language { get; set; }
        PromptTypes PromptType { get;  }
        string Name { get; set; }
        Guid SiteRefId { get; set; }

        void CopyTo(ref IPromptMember promptCopy);
    }

    public interface IPromptMemberDynamic : IPromptMember
    {
        ITextToSpeechProvider TextToSpeechProvider { get; set; }

        /// <summary>
        /// Calculates run time prompt
        /// </summary>
        /// <param name="mediaRecord"></param>
        /// <returns></returns>
        List<IPromptMemberRecording> ConvertToRecordings(IMediaRecord mediaRecord);
    }

    /// <summary>
    /// Interface for PromptMemberQueueStats
    /// </summary>
    public interface IPromptMemberQueueStats : IPromptMember
    {
        jaltaRen.Common.eQueueStatType QueueStatsType { get; set; }

        ITextToSpeechProvider TextToSpeechProvider { get; set; }

    }

    public interface IPromptMemberRecording : IPromptMember
    {
        string Filename { get; set; }

        string GetFullPath();

        byte[] SoundBuffer { get; set; }

        /// <summary>
        /// The length is held as a string, set only through SetLength.
        /// </summary>
        string Length { get; }

        void SetLength(string length);

        bool IsMasked { get; set; }
    }
    
    /// <summary>
    /// IPromptMember is listed again but is already inherited through IPromptMemberDynamic; it adds
    /// nothing.
    /// </summary>
    public interface IPromptMemberVariable : IPromptMemberDynamic, IPromptMember
    {
        string Variable { get; set; }
    }

    public static class PromptConstants
    {
        public const string cFilenameBeep = "beep.wav";
    }
}
