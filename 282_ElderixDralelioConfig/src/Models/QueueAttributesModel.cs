/*
 * Holds optional queue settings for email signatures, requeueing, transcripts, interflow, four
 * recording slots, the DTMF receiver fallback and queue control. Every member can be null, so each
 * setting can be left unset on its own.
 */
using System;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace Elderix.DralelioConfig.Models
{
    public class QueueAttributesModel
    {
        /// <summary>
        /// The signature flag and the file path are separate; nothing here requires a path when the
        /// flag is set.
        /// </summary>
        public Boolean? IsEmailSignEnabled { get; set; }

        public String EmailSignFilePath { get; set; }

        public Boolean? RequeueOnLogout { get; set; }

        public TimeSpan? HoldRequeueTimeOut { get; set; }

        public Boolean? AllowPickFromAddress { get; set; }

        public String TranscriptAddress { get; set; }

        public Boolean? DeliverTranscript { get; set; }

        public String UnavailableAnswerPointDirectoryNumber { get; set; }

        /// <summary>
        /// The interflow settings are a switch, a timer, a target directory number and two
        /// behaviour flags.
        /// </summary>
        public Boolean? InterflowEnabled { get; set; }

        public TimeSpan? InterflowTimer { get; set; }

        public String InterflowDirectoryNumber { get; set; }

        public Boolean? AllowOverflowToInterflowBeforeTimeOut { get; set; }

        public Boolean? InterflowToThisQueueUsesThisQueuesPriority { get; set; }

        /// <summary>
        /// Abandon handling refers to a callback destination and an outbound callback workflow by
        /// Guid.
        /// </summary>
        public Guid? CallbackAbandonDestination { get; set; }

        public Guid? OutboundCallbackWorkflowAbandonId { get; set; }

        /// <summary>
        /// Recording slots 1 to 4 repeat the same six members: dialable, start delay, interflow
        /// dialing list, digit receiver release flag, embedded music source and an alternative
        /// dialable.
        /// </summary>
        public String Recording1Dialable { get; set; }

        public TimeSpan? Recording1StartDelay { get; set; }

        public Int32? Recording1InterflowDialingList { get; set; }

        public Boolean? Recording1ReleaseDigitReceiverAfterRecording { get; set; }

        public Int32? Recording1EmbeddedMusicSource { get; set; }

        public String Recording1AlternativeDialable { get; set; }

        public String Recording2Dialable { get; set; }

        public TimeSpan? Recording2StartDelay { get; set; }

        public Int32? Recording2InterflowDialingList { get; set; }

        public Boolean? Recording2ReleaseDigitReceiverAfterRecording { get; set; }

        public Int32? Recording2EmbeddedMusicSource { get; set; }

        public String Recording2AlternativeDialable { get; set; }

        public String Recording3Dialable { get; set; }

        public TimeSpan? Recording3StartDelay { get; set; }

        public Int32? Recording3InterflowDialingList { get; set; }

        public Boolean? Recording3ReleaseDigitReceiverAfterRecording { get; set; }

        public Int32? Recording3EmbeddedMusicSource { get; set; }

        public String Recording3AlternativeDialable { get; set; }

        public String Recording4Dialable { get; set; }

        public TimeSpan? Recording4StartDelay { get; set; }

        public Int32? Recording4InterflowDialingList { get; set; }

        public Boolean? Recording4ReleaseDigitReceiverAfterRecording { get; set; }

        public Int32? Recording4EmbeddedMusicSource { get; set; }

        public String Recording4AlternativeDialable { get; set; }

        /// <summary>
        /// A repeat recording uses a flag and an interval.
        /// </summary>
        public Boolean? RepeatRecordingEnabled { get; set; }

        public TimeSpan? RepeatRecordingInterval { get; set; }

        /// <summary>
        /// The DTMF receiver fallback pairs an action enum with the answer point dialable.
        /// </summary>
        public DtmfReceiverUnavailableAction? DtmfReceiverUnavailableAction { get; set; }

        public String DtmfReceiverUnavailableAnswerPointDialable { get; set; }

        /// <summary>
        /// Queue control refers to business hours, a schedule and a plan by Guid.
        /// </summary>
        public Boolean? EnableQueueControl { get; set; }

        public Guid? BusinessHoursRefId { get; set; }

        public Guid? QueueControlScheduleRefId { get; set; }

        public Guid? QueueControlPlanRefId { get; set; }

        public Boolean? IsWorkTimerCancelable { get; set; }

        public Boolean? IsClassificationCodeEnabled { get; set; }

        public TimeSpan? ShortAbandon { get; set; }
    }
}
