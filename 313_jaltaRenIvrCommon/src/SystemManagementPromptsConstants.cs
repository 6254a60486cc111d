namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// A POCO type that exposes the names, descriptions and files related to the built-in Management category 
    /// system prompts.
    /// 
	/// The following are the exposed elements:
    /// 1) ID
    /// 2) Name
    /// 3) Description
    /// 4) Filename
    /// 5) Category
    /// 
    /// Modifications to this method allows you to dynamically change the logical configuration of the Management prompts.
    /// Reference the System Management prompt definition elements by their exposed names from the Call Flow's graphical editor.
    /// </summary>
    public class SystemManagementPromptsConstants
    {
		#region Public constants
		/// <summary>
		/// This is a const, so callers compile its value in directly, and reading it never runs the
		/// static constructor below. Changing the text needs every referencing assembly rebuilt, or
		/// they keep the old category string.
		/// </summary>
		public const string cCategoryManagement = "Management"; 
		#endregion
		#region Public static fields
		/// <summary>
		/// Definition of the Management system "Instructions" prompt
		/// </summary>
		public static SystemPromptsDefinition InstructionPrompt; 

		/// <summary>
		/// Definition of the Management system "Invalid password" prompt
		/// </summary>
		public static SystemPromptsDefinition InvalidPasswordPrompt;

		/// <summary>
		/// Definition of the Management system "Recording instructions" prompt
		/// </summary>
		public static SystemPromptsDefinition RecordingInstructionsPrompt;

		/// <summary>
		/// Definition of the Management system "Recording playback instructions" prompt
		/// </summary>
		public static SystemPromptsDefinition RecordingPlaybackInstructionsPrompt;

		/// <summary>
		/// Definition of the Management system "Recording playback" prompt
		/// </summary>
		public static SystemPromptsDefinition RecordingPlaybackPrompt;

		/// <summary>
		/// Definition of the Management system "Recording saved" prompt
		/// </summary>
		public static SystemPromptsDefinition RecordingSavedPrompt;

		/// <summary>
		/// Definition of the Management system "Recording deleted" prompt
		/// </summary>
		public static SystemPromptsDefinition RecordingDeletedPrompt;

		/// <summary>
		/// Definition of the Management system "Emergency instructions" prompt
		/// </summary>
		public static SystemPromptsDefinition EmergencyInstructionsPrompt;

		/// <summary>
		/// Definition of the Management system "System emergency mode set" prompt
		/// </summary>
		public static SystemPromptsDefinition SystemEmergencyModeSetPrompt; 

		/// <summary>
		/// Definition of the Management system "System normal mode set" prompt
		/// </summary>
		public static SystemPromptsDefinition SystemNormalModeSetPrompt;

		/// <summary>
		/// Definition of the Management system "Exiting management activity" prompt
		/// </summary>
		public static SystemPromptsDefinition ExitManagementActivityPrompt;

		/// <summary>
		/// Definition of the Management system "To set the device with the reporting number." prompt
		/// </summary>
		public static SystemPromptsDefinition ToSetTheDeviceWithTheReportingNumberPrompt;

		/// <summary>
		/// Definition of the Management system "The device with the reporting number." prompt
		/// </summary>
		public static SystemPromptsDefinition TheDeviceWithTheReportingNumberPrompt;

		/// <summary>
		/// Definition of the Management system "Is now operating in normal mode" prompt
		/// </summary>
		public static SystemPromptsDefinition IsNowOperatingInNormalModePrompt;

		/// <summary>
		/// Definition of the Management system "Is now operating in emergency mode" prompt
		/// </summary>
		public static SystemPromptsDefinition IsNowOperatingInEmergencyModePrompt;

		/// <summary>
		/// Definition of the Management system "Set device mode of operation instructions" prompt
		/// </summary>
		public static SystemPromptsDefinition DeviceModeOfOperationInstructionsPrompt;

		/// <summary>
		/// Definition of the Management system "Change state of device instructions" prompt
		/// </summary>
		public static SystemPromptsDefinition ChangeStateOfDeviceInstructionsPrompt;

        /// <summary>
        /// Definition of the Management system "Record new greeting or swap instructions" prompt 
        /// </summary>
        public static SystemPromptsDefinition RecordNewGreetingOrSwapInstructionsPrompt;

        /// <summary>
        /// Definition of the Management system "Set mode of operation instructions" prompt
        /// </summary>
        public static SystemPromptsDefinition SetModeOfOperationInstructionsPrompt;

        /// <summary>
        /// Definition of the Management system "Select record prompts or set mode of operation instructions"  prompt
        /// </summary>
        public static SystemPromptsDefinition SelectRecordPromptsOrSetModeOfOperationInstructionPrompt;

        /// <summary>
        /// Definition of the Management system "The device is now in emergency mode"  prompt
        /// </summary>
        public static SystemPromptsDefinition DeviceIsNowInEmergencyModePrompt;

        /// <summary>
        /// Definition of the Management system "The device is now in Normal mode"  prompt
        /// </summary>
        public static SystemPromptsDefinition DeviceIsNowInNormalModePrompt;

        /// <summary>
        /// Definition of the Management system "To set the device mode of operation instructions"  prompt
        /// </summary>
        public static SystemPromptsDefinition SetDeviceModeOfOperationInstructionsPrompt;

        /// <summary>
        /// Definition of the Management system "Record prompts or record new greeting instructions"  prompt
        /// </summary>
        public static SystemPromptsDefinition RecordPromptsOrRecordNewGreetingInstructionsPrompt;

        /// <summary>
        /// Definition of the Management system "Record Another Prompt Instruction"  prompt
        /// </summary>
        public static SystemPromptsDefinition RecordAnotherPromptInstructionPrompt; 

        /// <summary>
        /// Definition of the Sample recording prompt for SystemManagement
        /// </summary>
        public static SystemPromptsDefinition SampleMgmtRecordedGreetingPrompt;

        /// <summary>
        /// Definition of the Sample greeting prompt for application Administration
        /// </summary>
        public static SystemPromptsDefinition SampleGreetingPrompt;
		#endregion 

		#region Constructors
		/// <summary>
		/// Initializes static fields with the built-in system prompts from the Management category, 
		/// </summary>
		static SystemManagementPromptsConstants()
		{
			// The static constructor runs once, before the first access to any static field of
			// this class. Until then, every prompt field below is null. Each field is public and
			// writable, so a later assignment replaces the definition for every reader in the
			// AppDomain.
			InstructionPrompt = new SystemPromptsDefinition(
				id			: new System.Guid("683E3DB2-CA6E-4f5d-9020-EE44C89BEC31"),
				name		: "PromptName_Instructions",
				description : "PromptDescription_Instructions",
				filename	: "MGMT001 - Instructions.{0}",
                category    : cCategoryManagement);

            // The MGMT numbers in the file names do not follow declaration order, for example 001,
            // then 012, then 016. Keep each number tied to its audio file rather than renumbering
            // by position.
            InvalidPasswordPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("93A937A0-E637-45ee-AB7A-4A48B7CE4693"),
				name		: "PromptName_Invalidpassword",
				description : "PromptDescription_Invalidpassword",
				filename	: "MGMT012 - Invalid password.{0}",
                category    : cCategoryManagement);

            // Name and description are keys of the form "PromptName_..." and
            // "PromptDescription_...", not display text. Renaming a key without updating wherever
            // it is looked up leaves that prompt without its text.
            RecordingInstructionsPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("B5C19C52-DE58-4f5d-9BF2-69DA957B48CF"),
				name		: "PromptName_Recordinginstructions",
				description : "PromptDescription_Recordinginstructions",
				filename	: "MGMT016 - Recording instructions.{0}",
                category    : cCategoryManagement);

            RecordingPlaybackInstructionsPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("97FCCDF7-F090-486f-B345-30BDE0CE5D39"),
				name		: "PromptName_Recordingplaybackinstructions",
				description : "PromptDescription_Recordingplaybackinstructions",
				filename	: "MGMT017 - Recording playback instructions.{0}",
                category    : cCategoryManagement);

            RecordingPlaybackPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("8F60F82D-D660-46e8-AED9-F56AD563FF14"),
				name		: "PromptName_Recordingplayback",
				description : "PromptDescription_Recordingplayback",
				filename	: "MGMT018 - Recording playback.{0}",
                category    : cCategoryManagement);
			 
            RecordingSavedPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("F730A6FA-091D-481f-948D-BD66E7DC977E"),
				name		: "PromptName_Recordingsaved",
				description : "PromptDescription_Recordingsaved",
				filename	: "MGMT019 - Recording saved.{0}",
                category    : cCategoryManagement);

            RecordingDeletedPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("9BE68F4D-E46F-42e3-AAB7-4FC6C1DB5EDB"),
				name		: "PromptName_Recordingdeleted",
				description : "PromptDescription_Recordingdeleted",
				filename	: "MGMT020 - Recording deleted.{0}",
                category    : cCategoryManagement); 

            // The file name here capitalises "Instructions", unlike the field's summary. The file
            // name string is what locates the audio, so its exact text matters, not the summary.
            EmergencyInstructionsPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("78E5303F-352C-46c6-BE7E-FA2ED6CF2201"),
				name		: "PromptName_Emergencyinstructions",
				description : "PromptDescription_Emergencyinstructions",
				filename	: "MGMT021 - Emergency Instructions.{0}",
                category    : cCategoryManagement);

            SystemEmergencyModeSetPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("8B005C43-1024-4b06-A25F-70A8AE208476"),
				name		: "PromptName_Systememergencymodeset",
				description : "PromptDescription_Systememergencymodeset",
				filename	: "MGMT004 - System emergency mode set.{0}",
                category    : cCategoryManagement);
			
            SystemNormalModeSetPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("1CA16D29-2E26-4739-8F70-7B88D88010E6"),
				name		: "PromptName_Systemnormalmodeset",
				description : "PromptDescription_Systemnormalmodeset",
				filename	: "MGMT005 - System normal mode set.{0}",
                category    : cCategoryManagement);
			
            // The file name "Exit management plan" differs in wording from the field name and name
            // key. Callers locate the audio by this file name, so edit it only together with the
            // audio file.
            ExitManagementActivityPrompt = new SystemPromptsDefinition(
                id			: new System.Guid("09A501E0-C405-4996-A933-D4AFE3B09BB9"),
				name		: "PromptName_Exitingmanagementactivity",
				description : "PromptDescription_Exitingmanagementactivity",
				filename	: "MGMT007 - Exit management plan.{0}",
                category    : cCategoryManagement);

            // This prompt and the next split one spoken sentence around a device number. Both are
            // separate definitions so a call flow can play the number between them.
            ToSetTheDeviceWithTheReportingNumberPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("885778D9-AD3D-4189-A473-3BC034FF4A02"),
				name		: "PromptName_Setdevicewithreportingnumber",
				description : "PromptDescription_Setdevicewithreportingnumber",
				filename	: "MGMT022 - To set the device with the reporting number.{0}",
                category    : cCategoryManagement);
			
            TheDeviceWithTheReportingNumberPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("ECF1DB26-4FE6-4C84-A05C-4D89AF74DE9F"),
				name		: "PromptName_Devicewiththereportingnumberr",
				description : "PromptDescription_Devicewiththereportingnumber",
				filename	: "MGMT023 - The device with the reporting number.{0}",
                category    : cCategoryManagement);
			
            // This prompt and the emergency one after it are the tails that follow the
            // reporting-number prompt. The announced mode depends on which of the two a call flow
            // plays.
            IsNowOperatingInNormalModePrompt = new SystemPromptsDefinition(
                id          : new System.Guid("BF2973CE-A305-46D6-BB4C-82FA6F586CC4"),
				name		: "PromptName_Isnowoperatinginnormalmode",
				description : "PromptDescription_Isnowoperatinginnormalmode",
				filename	: "MGMT024 - Is now operating in normal mode.{0}",
                category    : cCategoryManagement);

            IsNowOperatingInEmergencyModePrompt = new SystemPromptsDefinition(
                id          : new System.Guid("05CAF1B5-41E9-4289-933F-2AD075A1CA20"),
				name		: "PromptName_Isnowoperatinginemergencymode",
				description : "PromptDescription_Isnowoperatinginemergencymode",
				filename	: "MGMT025 - Is now operating in emergency mode.{0}",
                category    : cCategoryManagement);

            DeviceModeOfOperationInstructionsPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("31D5E1CA-AA63-49B8-BEEC-D0E960A97EBC"),
				name		: "PromptName_Setdevicemodeinstructions",
				description : "PromptDescription_Setdevicemodeinstructions",
				filename	: "MGMT026 - Set device mode of operation instructions.{0}",
                category    : cCategoryManagement);

            ChangeStateOfDeviceInstructionsPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("801036AF-80C7-427F-BD76-C887838AE789"),
				name		: "PromptName_Changestateofdeviceinstructions",
				description : "PromptDescription_Changestateofdeviceinstructions",
				filename	: "MGMT027 - Change state of device instructions.{0}",
                category    : cCategoryManagement);

            RecordNewGreetingOrSwapInstructionsPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("8BBA000E-96A6-4B99-A4A3-F8E2D64706DD"),
				name		: "PromptName_Recordnewgreetingorswapinstructions",
				description : "PromptDescription_Recordnewgreetingorswapinstructions",
				filename	: "MGMT028 - Record greeting and swap instructions.{0}",
                category    : cCategoryManagement);

            SetModeOfOperationInstructionsPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("5A2C7BA2-35CF-49F9-9745-2782F303B16C"),
				name		: "PromptName_Setmodeofoperationinstructions",
				description : "PromptDescription_Setmodeofoperationinstructions",
				filename	: "MGMT029 - Set mode of operation instructions.{0}",
                category    : cCategoryManagement);

            SelectRecordPromptsOrSetModeOfOperationInstructionPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("77F4897F-BC18-454C-9EA9-B8767EB59D29"),
				name		: "PromptName_Selectrecordpromptsorsetmodeofoperation",
				description : "PromptDescription_Selectrecordpromptsorsetmodeofoperation",
				filename	: "MGMT030 - Select record prompts or set mode of operation instructions.{0}",
                category    : cCategoryManagement);

            DeviceIsNowInEmergencyModePrompt = new SystemPromptsDefinition(
                id          : new System.Guid("589A97D6-50DF-4830-ACB2-4798D8F31CED"),
				name		: "PromptName_Deviceisnowinemergencymode",
				description : "PromptDescription_Deviceisnowinemergencymode",
				filename	: "MGMT023 - The device with the reporting number.{0}",
                category    : cCategoryManagement);

            DeviceIsNowInNormalModePrompt = new SystemPromptsDefinition(
                id          : new System.Guid("24DE1E9F-F4BE-4C1C-BBC7-402B6B03610E"),
				name		: "PromptName_Deviceisnowinnormalmode",
				description : "PromptDescription_Deviceisnowinnormalmode",
				filename	: "MGMT023 - The device with the reporting number.{0}",
                category    : cCategoryManagement);

            SetDeviceModeOfOperationInstructionsPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("2F4EAA0D-D368-4FE8-A99B-737074C6BE05"),
				name		: "PromptName_Setdevicemodeofoperationinstructions",
				description : "PromptDescription_Setdevicemodeofoperationinstructions",
				filename	: "MGMT022 - To set the device with the reporting number.{0}",
                category    : cCategoryManagement);

            RecordPromptsOrRecordNewGreetingInstructionsPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("0F43778B-7175-49EB-BB37-FD64EC129363"),
				name		: "PromptName_Recordpromptsorrecordnewgreetinginstructions",
				description : "PromptDescription_Recordpromptsorrecordnewgreetinginstructions",
				filename	: "MGMT031 - Record prompts or record new greeting instructions.{0}",
                category    : cCategoryManagement);

            RecordAnotherPromptInstructionPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("ECC66709-CF0A-4248-86FA-57C2B2E7FD17"),
				name		: "PromptName_Recordanotherpromptinstructions",
				description : "PromptDescription_Recordanotherpromptinstructions",
				filename	: "MGMT032 - Record another prompt instructions.{0}",
                category    : cCategoryManagement);

            // The GUID is written with braces. The Guid string constructor accepts this form, so
            // the braces do not change the parsed value.
            SampleMgmtRecordedGreetingPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("{DDE1452D-8A9E-4C37-B741-DDC909950B7F}"),
				name		: "SampleMgmtRecordedGreeting",
				description : "PromptDescription_SampleMgmtRecordedGreeting",
				filename	: "SampleMgmtRecordedGreeting.wav",
                category    : cCategoryManagement);

            // This is also filed under the Management category and marked as a system prompt
            // through the five-argument constructor. It has a fixed ".wav" file name like the
            // previous entry.
            SampleGreetingPrompt = new SystemPromptsDefinition(
                id          : new System.Guid("{987BB7D0-2CB6-489A-B8D5-3AF610257097}"),
				name		: "SampleGreeting",
				description : "PromptDescription_SampleGreeting",
				filename	: "SampleGreeting.wav",
                category    : cCategoryManagement);
		} 

		#endregion
    }
}
