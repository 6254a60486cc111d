namespace jaltaRen.MCC.Server.Common.Properties
{
    /// <summary>
    /// The part's application settings (index shards, retries and delays in milliseconds, scoring,
    /// endpoints); a program's App.config may override each default under its name.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("1")]
        public int CasePrimaryShardCount => (int)this["CasePrimaryShardCount"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("0")]
        public int CaseReplicaShardCount => (int)this["CaseReplicaShardCount"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("True")]
        public bool CloseIndexIfOpenedEnabled => (bool)this["CloseIndexIfOpenedEnabled"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("")]
        public string CommaDelimitedElasticsearchEndpoints => (string)this["CommaDelimitedElasticsearchEndpoints"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("True")]
        public bool DisplayTimeStampInChatTranscript => (bool)this["DisplayTimeStampInChatTranscript"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("00:30:00")]
        public global::System.TimeSpan ElasticsearchSnapshotRequestTimeout => (global::System.TimeSpan)this["ElasticsearchSnapshotRequestTimeout"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("7.17.5")]
        public string ElasticsearchVersion => (string)this["ElasticsearchVersion"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("False")]
        public bool EnableElasticsearchJsonQueryLogs => (bool)this["EnableElasticsearchJsonQueryLogs"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("False")]
        public bool FixShardCorruption => (bool)this["FixShardCorruption"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("True")]
        public bool IgnoreWordsStartingWithCustomerFirstOrLastNameWhenScoring => (bool)this["IgnoreWordsStartingWithCustomerFirstOrLastNameWhenScoring"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("True")]
        public bool IndexAttachmentContent => (bool)this["IndexAttachmentContent"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("3")]
        public int IndexExistsMaxRollAttempts => (int)this["IndexExistsMaxRollAttempts"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("1")]
        public double LikesFactor => (double)this["LikesFactor"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("False")]
        public bool Mailer_DisableRebexSmtpPipliningAndChunking => (bool)this["Mailer_DisableRebexSmtpPipliningAndChunking"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("3")]
        public int MaxCommitRetries => (int)this["MaxCommitRetries"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("10")]
        public int MaxInteractionsForReusableCase => (int)this["MaxInteractionsForReusableCase"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("3")]
        public double MaxPopularityBoost => (double)this["MaxPopularityBoost"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("0")]
        public double MinScore => (double)this["MinScore"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("1")]
        public int MsgPrimaryShardCount => (int)this["MsgPrimaryShardCount"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("0")]
        public int MsgReplicaShardCount => (int)this["MsgReplicaShardCount"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("True")]
        public bool OpenIndexIfClosedEnabled => (bool)this["OpenIndexIfClosedEnabled"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("1")]
        public double ReusesFactor => (double)this["ReusesFactor"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("0.5")]
        public double ScoreDecayAtOffsetPlusScale => (double)this["ScoreDecayAtOffsetPlusScale"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("30")]
        public int ScoreDecayOffsetInDays => (int)this["ScoreDecayOffsetInDays"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("365")]
        public int ScoreDecayScaleInDays => (int)this["ScoreDecayScaleInDays"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("1000")]
        public int ScrollSize => (int)this["ScrollSize"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("1m")]
        public string ScrollTimeout => (string)this["ScrollTimeout"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("00:00:01")]
        public global::System.TimeSpan ShardInitializationDelay => (global::System.TimeSpan)this["ShardInitializationDelay"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("00:00:30")]
        public global::System.TimeSpan StorageCommonMutexTimeout => (global::System.TimeSpan)this["StorageCommonMutexTimeout"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("</html>,</HTML>")]
        public string ValidHtmlEnd => (string)this["ValidHtmlEnd"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("1")]
        public int VoicePrimaryShardCount => (int)this["VoicePrimaryShardCount"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("0")]
        public int VoiceReplicaShardCount => (int)this["VoiceReplicaShardCount"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("500")]
        public int WriteFailureDelay => (int)this["WriteFailureDelay"];
    }
}
