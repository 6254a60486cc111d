/*
 * Collects the string keys for rule outcomes as public constants, one per rule, with no behaviour
 * of its own. Most values are lowercase phrases joined by underscores that restate the rule, and
 * many carry its limit in the text, such as 1 to 7 digits, 1 to 64 or 54 minutes. Related rules
 * come in families that differ only by an index, a media kind or a subject, and the constants run
 * roughly in alphabetical order of name.
 */
namespace jaltaRen.Configuration.BusinessObjects.Util{
	/// <summary>
	/// Because the members are const, their values are copied into each compiled caller, so a
	/// changed value reaches another assembly only after that assembly is rebuilt; the class is
	/// static and cannot be instantiated.
	/// </summary>
	public static class RuleErrorCodes{
		/// <summary>
		/// The key text states the range 1 to 7 digits; DialableNumberLength,
		/// SkillGroupIdOneToSevenDigits and UnavailableAnswerPointLength carry the same range in
		/// their own text, so a change to that limit would leave four keys worded for 1 to 7.
		/// </summary>
		public const string AgentGroupIdOneToSevenDigits = "agent_group_id_can_contain_1_to_7_digits";
		public const string AgentGroupNotLicensedForSkills = "agent_group_not_licensed_for_skills";
		public const string AssociatingVoiceAgentsRequiresVoiceLicense = "associating_voice_agents_requires_voice_license";
		public const string AssociatingMultimediaAgentsRequiresMultimediaLicense = "associating_multimedia_agents_requires_multimedia_license";
		public const string BusinessHourScheduleRequired = "business_hour_schedule_required";
		public const string BusinessReporterClientLicenseNotRequiredIfLicensedForVoice = "business_reporter_client_license_not_required_if_licensed_for_voice";
		public const string DeviceForReportingOnly = "device_for_reporting_only";
		public const string DeviceInactive = "device_inactive";
		public const string DialableNumberAndInterflowMustBeDifferent = "dialable_number_and_interflow_must_be_different";
		/// <summary>
		/// The value runs longer than the constant name, ending in
		/// unavailable_answer_point_must_be_different rather than unavailable_must_be_different.
		/// </summary>
		public const string DialableNumberAndUnavailableMustBeDifferent = "dialable_number_and_unavailable_answer_point_must_be_different";
		public const string DialableNumberLength = "dialable_number_can_be_from_1_to_7_digits";
		public const string DialableNumberRequired = "dialable_number_required";
		public const string DTMFUnavailableAnswerPointMustBeSet = "dtmf_unavailable_answer_point_must_be_set";
		public const string EmailAddressInvalid = "email_address_invalid";
		public const string EmailAddressNotSpecified = "email_address_not_specified";
		/// <summary>
		/// One of three uniqueness keys, with LineUriAddressNotUnique and SMSNumberNotUnique, each
		/// value ending in not_unique.
		/// </summary>
		public const string EmailAddressNotUnique = "email_address_not_unique";
		/// <summary>
		/// Pairs with EmailSignatureFileExtensionMissing: one key for an extension that is present
		/// but invalid, the other for no extension at all.
		/// </summary>
		public const string EmailSignatureFileExtensionInvalid = "email_signature_file_extension_invalid";
		public const string EmailSignatureFileExtensionMissing = "email_signature_file_extension_missing";
		public const string EmailSignatureFilePathDoesNotExist = "email_signature_filepath_does_not_exist";
		public const string EmailSignatureFilePathNotSetToDefaultPath = "email_signature_filepath_not_set_to_default_path";
		public const string EmailSignatureFilePathRequired = "email_signature_filepath_required";
		/// <summary>
		/// First of four keys that differ only in the digit 1 to 4 for the alternative dialable; a
		/// fifth alternative would need a fifth constant in the same pattern.
		/// </summary>
		public const string EmbeddedMusicSourceAndAltDialable1CannotBothBeSet = "embedded_music_source_and_alt_dialable1_cannot_both_be_set";
		public const string EmbeddedMusicSourceAndAltDialable2CannotBothBeSet = "embedded_music_source_and_alt_dialable2_cannot_both_be_set";
		public const string EmbeddedMusicSourceAndAltDialable3CannotBothBeSet = "embedded_music_source_and_alt_dialable3_cannot_both_be_set";
		public const string EmbeddedMusicSourceAndAltDialable4CannotBothBeSet = "embedded_music_source_and_alt_dialable4_cannot_both_be_set";
		/// <summary>
		/// The value keeps the mixed-case employeeID, as firstName_not_specified and
		/// lastName_not_specified keep theirs; ordinal string comparison treats a lowercased copy
		/// as a different key.
		/// </summary>
		public const string EmployeeIDNotSpecified = "employeeID_not_specified";
		public const string EmptyFromEmailAddress = "empty_from_email_address";
		public const string ErrorWithExtension = "error_with_extension";
		/// <summary>
		/// First of four license-count keys, for phone, screen pop, supervisor and workforce
		/// licenses.
		/// </summary>
		public const string ExceededAvailablePhoneLicenses = "exceeded_available_phone_licenses";
		public const string ExceededAvailableScreenPopLicenses = "exceeded_available_screen_pop_licenses";
		public const string ExceededAvailableSupervisorLicenses = "exceeded_available_supervisor_licenses";
		public const string ExceededAvailableWorkforceLicenses = "exceeded_available_workforce_licenses";
		public const string FailoverMediaServerCannotMatchPrimary = "failover_media_server_cannot_match_primary";
		public const string FirstNameNotSpecified = "firstName_not_specified";
		public const string GroupMustContainAtLeastOneAgent = "group_must_contain_at_least_1_agent";
		public const string HiredDateCannotBeInFuture = "hired_date_cannot_be_in_future";
		public const string InactiveEmployee = "inactive_employee";
		public const string InterflowTimeoutMustBeSetIfInterflowEnabled = "interflow_timeout_must_be_set_if_interflow_enabled";
		/// <summary>
		/// The limit 54:59 is written into the value, colon included, and OverflowTimerOverflow
		/// carries the same limit for the overflow timeout.
		/// </summary>
		public const string InterflowTimerOverflow = "interflow_timeout_cannot_exceed_54:59";
		public const string InvalidCharsInFirstName = "invalid_chars_in_firstname";
		public const string InvalidCharsInLastName = "invalid_chars_in_lastname";
		public const string InvalidCharsInName = "invalid_characters_in_name";
		public const string InvalidDialableNumber = "invalid_dialable_number";
		public const string InvalidLineUriAddress = "invalid_line_uri_address";
		public const string InvalidPhoneNumber = "invalid_phone_number";
		public const string InvalidSecurityRole = "invalid_security_role";
		public const string InvalidSipAddress = "invalid_sip_address";
		public const string InvalidUsername = "invalid_characters_in_username";
		public const string LastNameNotSpecified = "lastName_not_specified";
		public const string LineUriAddressNotUnique = "line_uri_address_not_unique";
		public const string LoginNotDefinedInActiveDirectory = "login_not_defined_in_activedirectory";
		public const string MediaServerRequired = "media_server_required";
		public const string MediaTypeMustBeSelected = "media_type_must_be_selected";
		/// <summary>
		/// With the next two keys this states three orderings: daily minimum below daily maximum,
		/// daily minimum below weekly minimum, weekly minimum below weekly maximum. As worded,
		/// daily 4 to 8 with weekly 20 to 40 meets all three, while a daily minimum of 25 against a
		/// weekly minimum of 20 breaks the second.
		/// </summary>
		public const string MinimumDailyWorktimeMustBeLessThanMaximumDailyWorktime = "minimum_daily_worktime_must_be_less_than_maximum_daily_worktime";
		public const string MinimumDailyWorktimeMustBeLessThanMinimumWeeklyWorktime = "minimum_daily_worktime_must_be_less_than_minimum_weekly_worktime";
		public const string MinimumWeeklyWorktimeMustBeLessThanMaximumWeeklyWorktime = "minimum_weekly_worktime_must_be_less_than_maximum_weekly_worktime";
		public const string MultimediaAgentsRequireWorkload = "multimedia_agents_require_workload";
		public const string NameRequired = "name_required";
		public const string NoAssociatedMembers = "no_associated_members";
		public const string NoChangesAllowedDuringSync = "no_changes_allowed_during_sync";
		public const string NoDevicesExistForEmployee = "no_devices_exist_for_employee";
		public const string NoMembersAssignedToGroup = "no_members_assigned_to_group";
		public const string NonEnterpriseAdminUserCannotCreateEnterpriseAdminUser = "non_enterprise_admin_user_cannot_create_enterprise_admin_user";
		public const string NoUpiqPortsAvailable = "no_upiq_ports_available";
		public const string NoWindowsIdentityForEmployee = "no_windows_identity_for_employee";
		public const string OnlyOneCommaInNameAllowed = "only_one_comma_in_name_allowed";
		public const string OverflowTimerOverflow = "overflow_timeout_cannot_exceed_54:59";
		/// <summary>
		/// First of four password keys: a quote character, a match with the user name, a general
		/// validation failure and a missing value.
		/// </summary>
		public const string PasswordCannotContainQuoteChar = "password_cannot_contain_quote_char";
		public const string PasswordCannotMatchUserName = "password_cannot_match_username";
		public const string PasswordFailsValidation = "password_fails_validation";
		public const string PasswordNotSpecified = "password_not_specified";
		public const string PhoneNumberRequiresCountryAndAreaCode = "phone_number_requires_country_and_area_code";
		public const string QueueGroupNameRequired = "queue_group_name_required";
		/// <summary>
		/// The key fixes 20 characters in its text, and QueuePriorityMustBe1to64 fixes the range 1
		/// to 64 the same way.
		/// </summary>
		public const string QueueNameOver20Chars = "queue_name_over_20_chars";
		public const string QueuePriorityMustBe1to64 = "queue_priority_must_be_from_1_to_64";
		public const string ReadWriteModeNotEnabledForDevice = "read_write_mode_not_enabled_for_device";
		public const string RealTimeEventsDisabled = "realtime_events_disabled";
		public const string RealtimeVoiceAgentsRequireCosValue = "realtime_voice_agents_require_cos_value";
		/// <summary>
		/// Four keys, one per recording alternative 1 to 4, followed by
		/// RecordingDialablesMustBeInSequence, which is worded as a rule over the whole set rather
		/// than one alternative.
		/// </summary>
		public const string RecordingAlternative1RequiresDialable = "recording_alternative1_requires_dialable";
		public const string RecordingAlternative2RequiresDialable = "recording_alternative2_requires_dialable";
		public const string RecordingAlternative3RequiresDialable = "recording_alternative3_requires_dialable";
		public const string RecordingAlternative4RequiresDialable = "recording_alternative4_requires_dialable";
		public const string RecordingDialablesMustBeInSequence = "recording_dialables_must_be_in_sequence";
		/// <summary>
		/// Start-delay keys come in two sets of four, indexed 1 to 4: these state a ceiling of 54
		/// minutes, the next four that a dialable is required;
		/// RepeatRecordingIntervalDurationMustBe54MinsOrLess states the same ceiling.
		/// </summary>
		public const string Recording1StartDelayMustBe54MinsOrLess = "recording1_start_delay_must_be_54_mins_or_less";
		public const string Recording2StartDelayMustBe54MinsOrLess = "recording2_start_delay_must_be_54_mins_or_less";
		public const string Recording3StartDelayMustBe54MinsOrLess = "recording3_start_delay_must_be_54_mins_or_less";
		public const string Recording4StartDelayMustBe54MinsOrLess = "recording4_start_delay_must_be_54_mins_or_less";
		public const string Recording1StartDelayRequiresDialable = "recording1_start_delay_requires_dialable";
		public const string Recording2StartDelayRequiresDialable = "recording2_start_delay_requires_dialable";
		public const string Recording3StartDelayRequiresDialable = "recording3_start_delay_requires_dialable";
		public const string Recording4StartDelayRequiresDialable = "recording4_start_delay_requires_dialable";
		public const string RepeatRecordingIntervalDurationMustBe54MinsOrLess = "repeat_recording_interval_duration_must_be_54_mins_or_less";
		public const string RepeatRecordingIntervalRequired = "repeat_recording_interval_required";
		public const string ReportingNumberCanOnlyContainDigits = "reporting_number_can_only_contain_digits";
		public const string ReportingNumberFormatError = "reporting_number_format_error";
		/// <summary>
		/// The value contains a space between must_be and 2_or_3_chars, so any copy of this key has
		/// to reproduce that space exactly to compare equal.
		/// </summary>
		public const string ReportingNumberLength = "reporting_number_length_must_be 2_or_3_chars";
		/// <summary>
		/// This key and ReportingNumberOneToSevenDigits state the same range, one in characters and
		/// one in digits, yet are distinct strings, as are ReportingNumberLength and
		/// ReportingNumberTwoOrThreeDigits for 2 or 3.
		/// </summary>
		public const string ReportingNumberMustBe1to7Chars = "reporting_number_must_be_from_1_to_7_chars";
		public const string ReportingNumberOneToSevenDigits = "reporting_number_can_contain_1_to_7_digits";
		public const string ReportingNumberRequired = "reporting_number_required";
		public const string ReportingNumberTwoOrThreeDigits = "reporting_number_can_contain_2_or_3_digits";
		/// <summary>
		/// Worded as a notice that a change is deferred, not as a failure, though it sits among the
		/// rule keys.
		/// </summary>
		public const string SecurityRoleChangesTakeEffectAtNextLogin = "security_role_changes_take_effect_at_next_login";
		public const string SecurityRoleNotSpecified = "securityrole_not_specified";
		public const string SelectedSupervisorDoesNotHaveSupervisorPrivilege = "selected_supervisor_does_not_have_supervisor_privilege";
		/// <summary>
		/// This value uses spaces and mixed case, siteRefId not specified, instead of the
		/// underscore form most other keys use.
		/// </summary>
		public const string SiteRefIdNotSpecified = "siteRefId not specified";
		public const string SkillGroupIdOneToSevenDigits = "skill_group_id_can_contain_1_to_7_digits";
		public const string SMSNumberNotUnique = "sms_number_not_unique";
		public const string SMSNumberRequired = "sms_number_required";
		/// <summary>
		/// Three softphone keys: one requiring the business reporter client license, one requiring
		/// voice agents, and SoftphoneRequiresVoiceAgentsOrBusinessReporterClientLicense, which
		/// accepts either condition, as its wording says.
		/// </summary>
		public const string SoftphoneRequiresBusinessReporterClientLicense = "softphone_requires_business_reporter_client_license";
		public const string SoftphoneRequiresVoiceAgents = "softphone_requires_voice_agents";
		public const string SoftphoneRequiresVoiceAgentsOrBusinessReporterClientLicense = "softphone_requires_voice_agents_or_business_reporter_client_license";
		public const string SupervisorCannotMatchEmployee = "supervisor_cannot_match_employee";
		/// <summary>
		/// This key and the next both concern system administrators: credentials for each one, and
		/// at least one in the system.
		/// </summary>
		public const string SystemAdministratorsRequireUsernameAndPassword = "system_administrators_require_username_and_password";
		public const string SystemRequiresAtLeastOneSystemAdministrator = "system_requires_at_least_one_system_administrator";
		public const string UnavailableAnswerPointLength = "unavailable_answer_point_can_be_from_1_to_7_digits";
		public const string UsernameRequired = "username_required";
		/// <summary>
		/// Nine validation keys form a grid of three outcomes, errors, off and warnings, over three
		/// workflows, agent, inqueue and media; each value is validation_, the outcome, _for_, the
		/// workflow name and _workflow.
		/// </summary>
		public const string ValidationErrorsForAgentWorkflow = "validation_errors_for_agent_workflow";
		public const string ValidationErrorsForInqueueWorkflow = "validation_errors_for_inqueue_workflow";
		public const string ValidationErrorsForMediaWorkflow = "validation_errors_for_media_workflow";
		public const string ValidationOffForAgentWorkflow = "validation_off_for_agent_workflow";
		public const string ValidationOffForInqueueWorkflow = "validation_off_for_inqueue_workflow";
		public const string ValidationOffForMediaWorkflow = "validation_off_for_media_workflow";
		public const string ValidationWarningsForAgentWorkflow = "validation_warnings_for_agent_workflow";
		public const string ValidationWarningsForInqueueWorkflow = "validation_warnings_for_inqueue_workflow";
		public const string ValidationWarningsForMediaWorkflow = "validation_warnings_for_media_workflow";
		/// <summary>
		/// Three virtual queue keys: at least two members, the same reporting number across
		/// members, and a different dialable for each.
		/// </summary>
		public const string VirtualQueueRequiresTwoMembersMinimum = "virtual_queue_requires_two_members_minimum";
		public const string VirtualQueueMembersRequireSameReportingNumber = "virtual_queue_members_require_same_reporting_number";
		public const string VirtualQueueMembersRequireDifferentDialable = "virtual_queue_members_require_different_dialable";
		/// <summary>
		/// The value reads requires while the constant name reads Required; the string, not the
		/// name, is what referencing code receives.
		/// </summary>
		public const string WorkforceSchedulingRequiredVoiceOrMultimediaLicense = "workforce_scheduling_requires_voice_or_multimedia_license";
	}
}
