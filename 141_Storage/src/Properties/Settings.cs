namespace Storage.Properties
{
    /// <summary>
    /// The storage service's settings (timers of the email service, auditors and mailer, the service
    /// bus endpoint), as its classes read them; the program's config overrides the defaults.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default => defaultInstance;

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("msmq://localhost/storage")]
        public string Storage_EndPoint => ((string)(this["Storage_EndPoint"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:05")]
        public global::System.TimeSpan StorageMutexTimeout => ((global::System.TimeSpan)(this["StorageMutexTimeout"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024")]
        public int SslMinimumDiffieHellmanKeySize => ((int)(this["SslMinimumDiffieHellmanKeySize"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowFailedBouncedEmailToAgents => ((bool)(this["ShowFailedBouncedEmailToAgents"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan CaseAuditor_PulseInterval => ((global::System.TimeSpan)(this["CaseAuditor_PulseInterval"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan EmailAuditor_PulseInterval => ((global::System.TimeSpan)(this["EmailAuditor_PulseInterval"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan EmailAuditor_ReRingPulseInterval => ((global::System.TimeSpan)(this["EmailAuditor_ReRingPulseInterval"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:05:00")]
        public global::System.TimeSpan EmailAuditor_ReRingMinTimeSinceModified => ((global::System.TimeSpan)(this["EmailAuditor_ReRingMinTimeSinceModified"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int EmailAuditor_ReRingMaxAttempts => ((int)(this["EmailAuditor_ReRingMaxAttempts"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int EmailAuditor_MaxEmailsToReRingPerPulse => ((int)(this["EmailAuditor_MaxEmailsToReRingPerPulse"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:10:00")]
        public global::System.TimeSpan EmailAuditor_CleanupStaleChats => ((global::System.TimeSpan)(this["EmailAuditor_CleanupStaleChats"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:05:00")]
        public global::System.TimeSpan EmailAuditor_CheckForFailedSendInterval => ((global::System.TimeSpan)(this["EmailAuditor_CheckForFailedSendInterval"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan OpenMediaAuditor_PulseInterval => ((global::System.TimeSpan)(this["OpenMediaAuditor_PulseInterval"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan OpenMediaAuditor_ReRingPulseInterval => ((global::System.TimeSpan)(this["OpenMediaAuditor_ReRingPulseInterval"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:05:00")]
        public global::System.TimeSpan OpenMediaAuditor_ReRingMinTimeSinceModified => ((global::System.TimeSpan)(this["OpenMediaAuditor_ReRingMinTimeSinceModified"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int OpenMediaAuditor_ReRingMaxAttempts => ((int)(this["OpenMediaAuditor_ReRingMaxAttempts"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int OpenMediaAuditor_MaxOpenMediasToReRingPerPulse => ((int)(this["OpenMediaAuditor_MaxOpenMediasToReRingPerPulse"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:10")]
        public global::System.TimeSpan Mailer_StandardInterval => ((global::System.TimeSpan)(this["Mailer_StandardInterval"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:05:00")]
        public global::System.TimeSpan Mailer_FailedRetryInterval => ((global::System.TimeSpan)(this["Mailer_FailedRetryInterval"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int Mailer_MaxRetryAttempts => ((int)(this["Mailer_MaxRetryAttempts"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:10")]
        public global::System.TimeSpan EmailService_MainTimerInterval => ((global::System.TimeSpan)(this["EmailService_MainTimerInterval"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:01")]
        public global::System.TimeSpan EmailService_MinimumTimerInterval => ((global::System.TimeSpan)(this["EmailService_MinimumTimerInterval"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:05:00")]
        public global::System.TimeSpan EmailService_MinimumPollingTimeout => ((global::System.TimeSpan)(this["EmailService_MinimumPollingTimeout"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan EmailService_RetryConnectionInterval => ((global::System.TimeSpan)(this["EmailService_RetryConnectionInterval"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan EmailService_ConnectTimeout => ((global::System.TimeSpan)(this["EmailService_ConnectTimeout"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:30:00")]
        public global::System.TimeSpan EmailService_ConnectionStaleTimeout => ((global::System.TimeSpan)(this["EmailService_ConnectionStaleTimeout"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan EmailService_ExecutionCycleWarningThreshold => ((global::System.TimeSpan)(this["EmailService_ExecutionCycleWarningThreshold"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan EmailService_AuditInterval => ((global::System.TimeSpan)(this["EmailService_AuditInterval"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:05")]
        public global::System.TimeSpan EmailService_SmtpServerChangesBufferLength => ((global::System.TimeSpan)(this["EmailService_SmtpServerChangesBufferLength"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int EmailService_MaxHeadersToDownload => ((int)(this["EmailService_MaxHeadersToDownload"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int EmailService_MaxEmailsToProcessPerPulse => ((int)(this["EmailService_MaxEmailsToProcessPerPulse"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int EmailService_MaxNumberOfActiveEmails => ((int)(this["EmailService_MaxNumberOfActiveEmails"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EmailService_ImapCheckForUpdatesEnabled => ((bool)(this["EmailService_ImapCheckForUpdatesEnabled"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan EmailService_ImapCheckForUpdatesInterval => ((global::System.TimeSpan)(this["EmailService_ImapCheckForUpdatesInterval"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EmailService_BounceDetectionEnabled => ((bool)(this["EmailService_BounceDetectionEnabled"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EmailService_JunkBouncedEmails => ((bool)(this["EmailService_JunkBouncedEmails"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EmailService_PopulateBccWithDeliveredTo => ((bool)(this["EmailService_PopulateBccWithDeliveredTo"]));
    }
}
