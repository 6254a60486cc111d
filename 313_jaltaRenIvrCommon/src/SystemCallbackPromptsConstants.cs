/*
 * Builds one shared SystemPromptsDefinition per callback prompt and publishes each through a
 * public static field. The static constructor runs before the first access to any of these fields,
 * so a reader gets a populated instance rather than null. Each definition gets a fixed Guid, a
 * name string, a description string, a file name pattern ending in a {0} placeholder, the
 * "Callback" category and an explicit isSystem of false. The fields are writable and the instances
 * mutable, so a change made through any field is seen by every later reader in the process.
 */
namespace jaltaRen.Ivr.Common
{
	/// <summary>
    /// A POCO type that exposes the names, descriptions and files related to any built-in category 
	/// system prompts defined in this application.
    /// 
	/// The following are the exposed elements:
    /// 1) ID
    /// 2) Name
    /// 3) Description
    /// 4) Filename
    /// 5) Category
    /// 
    /// Modifications to this method allows you to dynamically change the logical configuration of the static prompts,
    /// A prompt configuration change from within the static class, will reflect in any call flow that references 
    /// the changed prompt definition element.  
    /// 
    /// Reference the system prompt definition elements by it's exposed name from the Call Flow's graphical editor
    /// from any of the call activities that allow prompt recordings as a parameter.
    /// </summary>
	public class SystemCallbackPromptsConstants
    {
		#region Public constants
		/// <summary>
		/// Defines the category of the prompts
		/// </summary>
		public const string cCategorySystem = "Callback"; 
		#endregion

		#region Public static fields

		/// <summary>
		/// Starts as null until the static constructor assigns it. Nothing marks it readonly, so
		/// any code can replace the shared instance or change its properties, and every reader sees
		/// that change.
		/// </summary>
		public static SystemPromptsDefinition CallbackPlanRequestPhoneNumberPrompt;

		public static SystemPromptsDefinition CallbackPlanInvalidPhoneNumberPrompt;
		
		public static SystemPromptsDefinition CallbackPlanSubmitConfirmPrompt;

        public static SystemPromptsDefinition CallbackPlanSubmissionCallerPrompt;

        public static SystemPromptsDefinition CallbackPlanRecordingMessagePrompt;

        public static SystemPromptsDefinition CallbackPlanConfirmRecordingMessagePrompt;

        public static SystemPromptsDefinition CallbackPlanSubmittedConfirmationPrompt;

        public static SystemPromptsDefinition CallbackPlanCancelConfirmationPrompt;

        public static SystemPromptsDefinition CallbackPlanPreferredTimePrompt;

        public static SystemPromptsDefinition CallbackPlanInvalidPreferredTimePrompt;

        public static SystemPromptsDefinition CallbackPlanClientGreetingPrompt;

        public static SystemPromptsDefinition CallbackPlanClientFailurePrompt;

        public static SystemPromptsDefinition CallbackPlanAgentInstructionPrompt;

        public static SystemPromptsDefinition CallbackPlanAgentCallersMessagePrompt;

        public static SystemPromptsDefinition CallbackPlanAgentPreConnectPrompt;

        public static SystemPromptsDefinition CallbackPlanAgentConnectingPrompt;

        public static SystemPromptsDefinition CallbackPlanAgentRequeuePrompt;

        public static SystemPromptsDefinition CallbackPlanAgentRejectPrompt;

        public static SystemPromptsDefinition CallbackPlanEnteredConfirmtPrompt;
		#endregion 
        /// <summary>
        /// Declared after the region closes but assigned in the same static constructor, so it is
        /// populated on the same first access as the fields above.
        /// </summary>
        public static SystemPromptsDefinition CallbackPlanAgentAbandonInstructionPrompt;

        public static SystemPromptsDefinition CallbackPlanAgentWebInstructionPrompt;

        #region Constructors
		/// <summary>
		/// Initializes static fields with the built-in system callback prompts, 
		/// </summary>
		static SystemCallbackPromptsConstants()
		{
			// Named arguments keep the four string values in their slots; passed by position, a
			// swapped name and filename would still compile. FileName keeps the {0} placeholder
			// unformatted, so string.Format(FileName, "wav") would give "CB015 -
			// EnterPhoneNumber.wav".
			CallbackPlanRequestPhoneNumberPrompt = new SystemPromptsDefinition(
                id			: new System.Guid("BB85E75C-4A77-4c54-85BD-6DB1462B422E"),
				name		: "PromptName_CallbackRequestPhoneNumber",
				description	: "PromptDescription_CallbackRequestPhoneNumber",
				filename	: "CB015 - EnterPhoneNumber.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            // isSystem is passed as false on purpose. The five-argument SystemPromptsDefinition
            // constructor forwards true, so leaving this argument out would set IsSytem to true.
            CallbackPlanInvalidPhoneNumberPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("DDB73D4C-836A-4719-A6EC-5A625A46A2FF"),
                name        : "PromptName_CallbackInvalidPhoneNumber",
                description : "PromptDescription_CallbackInvalidPhoneNumber",
                filename    : "CB018 - InvalidPhoneNumber.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            // Name and description are stored as the literal "PromptName_" and
            // "PromptDescription_" strings and are not looked up here. Renaming one changes the
            // value every caller reads from this field.
            CallbackPlanSubmitConfirmPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("2A2DBC2C-D5E6-4ac2-AB4C-2594415FD0D1"),
				name		: "PromptName_CallbackSubmitPhoneNumber",
				description : "PromptDescription_CallbackSubmitPhoneNumber",
				filename	: "CB022 - YouHaveEntered.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            // File name prefixes do not follow declaration order: CB016 comes here, after CB015,
            // CB018 and CB022. Sorting by FileName therefore gives a different order than walking
            // the fields.
            CallbackPlanSubmissionCallerPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("043D2162-95DF-45dc-ABC1-C4A13BE1B273"),
				name		: "PromptName_CallbackSubmissionMenu",
				description : "PromptDescription_CallbackSubmissionMenu",
				filename	: "CB016 - IncomingSubmissionMenu.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            // Each Guid is parsed from its string when the type initializes. A malformed literal
            // would throw FormatException, which surfaces as TypeInitializationException on first
            // access and leaves every field of this type unreachable for the rest of the process.
            CallbackPlanRecordingMessagePrompt = new SystemPromptsDefinition(
                id          : new System.Guid("639F530B-3133-4f70-A298-0E7D040A5531"),
				name		: "PromptName_CallbackRecordingMessage",
				description : "PromptDescription_CallbackRecordingMessage",
				filename	: "CB013 - ClientRecordMessage.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            // Category comes from cCategorySystem, so every definition here shares "Callback" and
            // changing the constant updates them all. Because it is a const, another assembly that
            // reads it keeps the value copied in at that assembly's own build.
            CallbackPlanConfirmRecordingMessagePrompt = new SystemPromptsDefinition(
                id          : new System.Guid("2182E023-5B31-4825-AEA5-74F96E2BCBA2"),
				name		: "PromptName_CallbackRecordingConfirmation",
				description : "PromptDescription_CallbackRecordingConfirmation",
				filename	: "CB012 - ClientRecordingConfirm.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            CallbackPlanSubmittedConfirmationPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("79B93030-2E98-4fc0-8C65-AD2EAE4156ED"),
				name		: "PromptName_CallbackSubmitConfirmation",
				description : "PromptDescription_CallbackSubmitConfirmation",
				filename	: "CB021 - SubmitConfirmation.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            CallbackPlanCancelConfirmationPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("D71751F9-BEF0-49cc-BA07-8A64A888FA04"),
				name		: "PromptName_CallbackCancelConfirmation",
				description : "PromptDescription_CallbackCancelConfirmation",
				filename	: "CB008 - CancelConfirmation.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            // This and the invalid-time definition below are separate instances. Nothing here
            // links them, so the call flow itself must choose which one to play.
            CallbackPlanPreferredTimePrompt = new SystemPromptsDefinition(
                id          : new System.Guid("ABAA3E46-456B-4e83-BC92-E78A5879D183"),
				name		: "PromptName_CallbackPreferredTime",
				description : "PromptDescription_CallbackPreferredTime",
				filename	: "CB020 - PreferredTime.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            CallbackPlanInvalidPreferredTimePrompt = new SystemPromptsDefinition(
                id          : new System.Guid("1B8C22A5-B56F-432b-BDF1-73A047139FC2"),
				name		: "PromptName_CallbackInvalidPreferredTime",
				description : "PromptDescription_CallbackInvalidPreferredTime",
				filename	: "CB019 - InvalidPreferredTime.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            // The client greeting and client failure definitions use CB011 and CB010. Each gets
            // its own Guid and its own "PromptName_" key, so editing one does not affect the
            // other.
            CallbackPlanClientGreetingPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("3D3857AD-E263-4bca-B01D-116DFE2CCF3A"),
				name		: "PromptName_CallbackClientGreeting",
				description : "PromptDescription_CallbackClientGreeting",
				filename	: "CB011 - ClientGreeting.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            CallbackPlanClientFailurePrompt = new SystemPromptsDefinition(
                id          : new System.Guid("269B0940-96A0-4de3-9FFF-BE675BE01275"),
				name		: "PromptName_CallbackClientFailure",
				description : "PromptDescription_CallbackClientFailure",
				filename	: "CB010 - ClientFailure.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            // Agent-side definitions start here and take prefixes CB001 to CB007, apart from
            // CB002. Their category is still "Callback", so category alone cannot tell agent
            // prompts from caller prompts.
            CallbackPlanAgentInstructionPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("C8ECFAC7-0DB1-409e-A560-92A1B46618BD"),
				name		: "PromptName_CallbackAgentInstruction",
				description : "PromptDescription_CallbackAgentInstruction",
				filename	: "CB003 - AgentInstructions.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            CallbackPlanAgentCallersMessagePrompt = new SystemPromptsDefinition(
                id          : new System.Guid("D78CF349-4883-460b-8DDA-5218FA62B8D6"),
				name		: "PromptName_CallbackAgentCallersMessage",
				description : "PromptDescription_CallbackAgentCallersMessage",
				filename	: "CB007 - CallersMessage.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            CallbackPlanAgentPreConnectPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("F38D94C4-9850-455c-B3D5-5A31552C4757"),
				name		: "PromptName_CallbackAgentPreConnect",
				description : "PromptDescription_CallbackAgentPreConnect",
				filename	: "CB004 - AgentPreConnect.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            // CB001 is the lowest prefix in this class but sits in the middle of the list. Across
            // the class the prefixes run from CB001 to CB025 without CB002, CB009, CB014 or CB017.
            CallbackPlanAgentConnectingPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("EC3BE57E-9AB6-4bd6-B03E-EA04C4C05D3A"),
				name		: "PromptName_CallbackAgentConnecting",
				description : "PromptDescription_CallbackAgentConnecting",
				filename	: "CB001 - AgentConnecting.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            CallbackPlanAgentRequeuePrompt = new SystemPromptsDefinition(
                id          : new System.Guid("724F11B3-5195-4648-8801-0A94A3BDB2E2"),
				name		: "PromptName_CallbackAgentRequeue",
				description : "PromptDescription_CallbackAgentRequeue",
				filename	: "CB006 - AgentRequeue.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            // The rejection definition uses CB005 and the requeue definition above uses CB006.
            // These are the only values that tell the two outcomes apart at the file level.
            CallbackPlanAgentRejectPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("6D3EE37B-C5D1-425b-A147-DEC07F5B0328"),
				name		: "PromptName_CallbackAgentRejected",
				description : "PromptDescription_CallbackAgentRejected",
				filename	: "CB005 - AgentRejected.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            // This is separate from CallbackPlanSubmitConfirmPrompt. That one points to "CB022 -
            // YouHaveEntered.{0}" while this one points to "CB023 - YouHaveEnteredConfirm.{0}", so
            // the two play different recordings.
            CallbackPlanEnteredConfirmtPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("6D3EE37B-C5D1-425b-A147-DEC07F5B0328"),
				name		: "PromptName_CallbackYouHaveEntered",
				description : "PromptDescription_CallbackYouHaveEntered",
				filename	: "CB023 - YouHaveEnteredConfirm.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            // This Guid string uses upper-case hex throughout, while earlier entries mix cases.
            // Guid parsing ignores hex case, so the resulting value is the same either way.
            CallbackPlanAgentAbandonInstructionPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("C2F83E4B-DD5E-4E74-9783-AE45942C51C8"),
                name        : "PromptName_CallbackAgentAbandonInstruction",
                description : "PromptDescription_CallbackAgentAbandonInstruction",
                filename    : "CB024 - AgentAbandonInstructions.{0}",
                category    : cCategorySystem,
                isSystem    : false);

            // This is the last assignment before the static constructor returns. Any field added
            // to this class must get its instance inside this constructor, or it stays null for
            // every reader.
            CallbackPlanAgentWebInstructionPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("5A19256C-6F74-49F8-9FB9-F9A7999D1A01"),
                name        : "PromptName_CallbackAgentWebInstruction",
                description : "PromptDescription_CallbackAgentWebInstruction",
                filename    : "CB025 - AgentWebInstructions.{0}",
                category    : cCategorySystem,
                isSystem    : false);
		} 
		#endregion
    }
}
