/*
 * Defines the management prompt catalogue as public static SystemPromptsDefinition fields, created
 * once during type initialization and shared by all readers. Each entry combines a literal Guid,
 * name and description key strings, a file pattern and the category from cCategoryManagement.
 * Every entry uses the five-argument constructor, with no trailing flag. All patterns end in {0}
 * except the two sample greetings, which name complete .wav files. Several entries reuse another
 * entry's file pattern under their own id and keys, so the id tells them apart, not the file
 * string.
 */
using System;
using jaltaRen.Ivr.Common;

namespace Elderix.Routing.Workflow.Common.Prompt
{
    /// <summary>
    /// None of the fields is readonly, so replacing an entry changes it for every piece of code
    /// that reads this class.
    /// </summary>
    public class SystemManagementPromptsConstants
    {
        /// <summary>
        /// Unlike the sibling classes' cCategorySystem, this property is named cCategoryManagement.
        /// The getter reads the management resource on each call. The field initializers below call
        /// it once each, in declaration order, when the type initializes.
        /// </summary>
        public static string cCategoryManagement
        {
            get { return global::jaltaRen.Framework.ContactCenterManagement.Properties.Resources.PromptCategory_Management; }
        }

        /// <summary>
        /// The key strings repeat the field's meaning after a PromptName_ or PromptDescription_
        /// prefix. They are passed through unresolved here, while the category is resolved through
        /// the resource property.
        /// </summary>
        public static SystemPromptsDefinition InstructionPrompt = new SystemPromptsDefinition(new Guid("683E3DB2-CA6E-4f5d-9020-EE44C89BEC31"), "PromptName_Instructions", "PromptDescription_Instructions", "MGMT001 - Instructions.{0}", cCategoryManagement);

        public static SystemPromptsDefinition InvalidPasswordPrompt = new SystemPromptsDefinition(new Guid("93A937A0-E637-45ee-AB7A-4A48B7CE4693"), "PromptName_Invalidpassword", "PromptDescription_Invalidpassword", "MGMT012 - Invalid password.{0}", cCategoryManagement);

        public static SystemPromptsDefinition RecordingInstructionsPrompt = new SystemPromptsDefinition(new Guid("B5C19C52-DE58-4f5d-9BF2-69DA957B48CF"), "PromptName_Recordinginstructions", "PromptDescription_Recordinginstructions", "MGMT016 - Recording instructions.{0}", cCategoryManagement);

        public static SystemPromptsDefinition RecordingPlaybackInstructionsPrompt = new SystemPromptsDefinition(new Guid("97FCCDF7-F090-486f-B345-30BDE0CE5D39"), "PromptName_Recordingplaybackinstructions", "PromptDescription_Recordingplaybackinstructions", "MGMT017 - Recording playback instructions.{0}", cCategoryManagement);

        public static SystemPromptsDefinition RecordingPlaybackPrompt = new SystemPromptsDefinition(new Guid("8F60F82D-D660-46e8-AED9-F56AD563FF14"), "PromptName_Recordingplayback", "PromptDescription_Recordingplayback", "MGMT018 - Recording playback.{0}", cCategoryManagement);

        public static SystemPromptsDefinition RecordingSavedPrompt = new SystemPromptsDefinition(new Guid("F730A6FA-091D-481f-948D-BD66E7DC977E"), "PromptName_Recordingsaved", "PromptDescription_Recordingsaved", "MGMT019 - Recording saved.{0}", cCategoryManagement);

        public static SystemPromptsDefinition RecordingDeletedPrompt = new SystemPromptsDefinition(new Guid("9BE68F4D-E46F-42e3-AAB7-4FC6C1DB5EDB"), "PromptName_Recordingdeleted", "PromptDescription_Recordingdeleted", "MGMT020 - Recording deleted.{0}", cCategoryManagement);

        public static SystemPromptsDefinition EmergencyInstructionsPrompt = new SystemPromptsDefinition(new Guid("78E5303F-352C-46c6-BE7E-FA2ED6CF2201"), "PromptName_Emergencyinstructions", "PromptDescription_Emergencyinstructions", "MGMT021 - Emergency Instructions.{0}", cCategoryManagement);

        /// <summary>
        /// MGMT004 and MGMT005 are two separate definitions. Nothing in this class links them, so
        /// code that reports a mode change must reference each field by name.
        /// </summary>
        public static SystemPromptsDefinition SystemEmergencyModeSetPrompt = new SystemPromptsDefinition(new Guid("8B005C43-1024-4b06-A25F-70A8AE208476"), "PromptName_Systememergencymodeset", "PromptDescription_Systememergencymodeset", "MGMT004 - System emergency mode set.{0}", cCategoryManagement);

        public static SystemPromptsDefinition SystemNormalModeSetPrompt = new SystemPromptsDefinition(new Guid("1CA16D29-2E26-4739-8F70-7B88D88010E6"), "PromptName_Systemnormalmodeset", "PromptDescription_Systemnormalmodeset", "MGMT005 - System normal mode set.{0}", cCategoryManagement);

        public static SystemPromptsDefinition ExitManagementActivityPrompt = new SystemPromptsDefinition(new Guid("09A501E0-C405-4996-A933-D4AFE3B09BB9"), "PromptName_Exitingmanagementactivity", "PromptDescription_Exitingmanagementactivity", "MGMT007 - Exit management plan.{0}", cCategoryManagement);

        /// <summary>
        /// The MGMT022 pattern appears here and again in
        /// SetDeviceModeOfOperationInstructionsPrompt. The two entries keep their own Guid and
        /// keys.
        /// </summary>
        public static SystemPromptsDefinition ToSetTheDeviceWithTheReportingNumberPrompt = new SystemPromptsDefinition(new Guid("885778D9-AD3D-4189-A473-3BC034FF4A02"), "PromptName_Setdevicewithreportingnumber", "PromptDescription_Setdevicewithreportingnumber", "MGMT022 - To set the device with the reporting number.{0}", cCategoryManagement);
    
        /// <summary>
        /// The MGMT023 pattern is shared with DeviceIsNowInEmergencyModePrompt and
        /// DeviceIsNowInNormalModePrompt. That makes three definitions with three ids and one file
        /// string.
        /// </summary>
        public static SystemPromptsDefinition TheDeviceWithTheReportingNumberPrompt = new SystemPromptsDefinition(new Guid("ECF1DB26-4FE6-4C84-A05C-4D89AF74DE9F"), "PromptName_Devicewiththereportingnumberr", "PromptDescription_Devicewiththereportingnumber", "MGMT023 - The device with the reporting number.{0}", cCategoryManagement);

        public static SystemPromptsDefinition IsNowOperatingInNormalModePrompt = new SystemPromptsDefinition(new Guid("BF2973CE-A305-46D6-BB4C-82FA6F586CC4"), "PromptName_Isnowoperatinginnormalmode", "PromptDescription_Isnowoperatinginnormalmode", "MGMT024 - Is now operating in normal mode.{0}", cCategoryManagement);

        public static SystemPromptsDefinition IsNowOperatingInEmergencyModePrompt = new SystemPromptsDefinition(new Guid("05CAF1B5-41E9-4289-933F-2AD075A1CA20"), "PromptName_Isnowoperatinginemergencymode", "PromptDescription_Isnowoperatinginemergencymode", "MGMT025 - Is now operating in emergency mode.{0}", cCategoryManagement);

        /// <summary>
        /// Despite the similar name, this entry differs from
        /// SetDeviceModeOfOperationInstructionsPrompt in id, keys and pattern (MGMT026 here,
        /// MGMT022 there). Picking one for the other by name changes which definition is used.
        /// </summary>
        public static SystemPromptsDefinition DeviceModeOfOperationInstructionsPrompt = new SystemPromptsDefinition(new Guid("31D5E1CA-AA63-49B8-BEEC-D0E960A97EBC"), "PromptName_Setdevicemodeinstructions", "PromptDescription_Setdevicemodeinstructions", "MGMT026 - Set device mode of operation instructions.{0}", cCategoryManagement);

        public static SystemPromptsDefinition ChangeStateOfDeviceInstructionsPrompt = new SystemPromptsDefinition(new Guid("801036AF-80C7-427F-BD76-C887838AE789"), "PromptName_Changestateofdeviceinstructions", "PromptDescription_Changestateofdeviceinstructions", "MGMT027 - Change state of device instructions.{0}", cCategoryManagement);

        public static SystemPromptsDefinition RecordNewGreetingOrSwapInstructionsPrompt = new SystemPromptsDefinition(new Guid("8BBA000E-96A6-4B99-A4A3-F8E2D64706DD"), "PromptName_Recordnewgreetingorswapinstructions", "PromptDescription_Recordnewgreetingorswapinstructions", "MGMT028 - Record greeting and swap instructions.{0}", cCategoryManagement);

        public static SystemPromptsDefinition SetModeOfOperationInstructionsPrompt = new SystemPromptsDefinition(new Guid("5A2C7BA2-35CF-49F9-9745-2782F303B16C"), "PromptName_Setmodeofoperationinstructions", "PromptDescription_Setmodeofoperationinstructions", "MGMT029 - Set mode of operation instructions.{0}", cCategoryManagement);

        public static SystemPromptsDefinition SelectRecordPromptsOrSetModeOfOperationInstructionPrompt = new SystemPromptsDefinition(new Guid("77F4897F-BC18-454C-9EA9-B8767EB59D29"), "PromptName_Selectrecordpromptsorsetmodeofoperation", "PromptDescription_Selectrecordpromptsorsetmodeofoperation", "MGMT030 - Select record prompts or set mode of operation instructions.{0}", cCategoryManagement);

        /// <summary>
        /// This entry reuses the MGMT023 pattern. Only its Guid and keys separate it from
        /// TheDeviceWithTheReportingNumberPrompt and from the normal-mode entry that follows.
        /// </summary>
        public static SystemPromptsDefinition DeviceIsNowInEmergencyModePrompt = new SystemPromptsDefinition(new Guid("589A97D6-50DF-4830-ACB2-4798D8F31CED"), "PromptName_Deviceisnowinemergencymode", "PromptDescription_Deviceisnowinemergencymode", "MGMT023 - The device with the reporting number.{0}", cCategoryManagement);

        public static SystemPromptsDefinition DeviceIsNowInNormalModePrompt = new SystemPromptsDefinition(new Guid("24DE1E9F-F4BE-4C1C-BBC7-402B6B03610E"), "PromptName_Deviceisnowinnormalmode", "PromptDescription_Deviceisnowinnormalmode", "MGMT023 - The device with the reporting number.{0}", cCategoryManagement);

        /// <summary>
        /// This entry shares its pattern with ToSetTheDeviceWithTheReportingNumberPrompt but is a
        /// distinct definition with its own id.
        /// </summary>
        public static SystemPromptsDefinition SetDeviceModeOfOperationInstructionsPrompt = new SystemPromptsDefinition(new Guid("2F4EAA0D-D368-4FE8-A99B-737074C6BE05"), "PromptName_Setdevicemodeofoperationinstructions", "PromptDescription_Setdevicemodeofoperationinstructions", "MGMT022 - To set the device with the reporting number.{0}", cCategoryManagement);

        public static SystemPromptsDefinition RecordPromptsOrRecordNewGreetingInstructionsPrompt = new SystemPromptsDefinition(new Guid("0F43778B-7175-49EB-BB37-FD64EC129363"), "PromptName_Recordpromptsorrecordnewgreetinginstructions", "PromptDescription_Recordpromptsorrecordnewgreetinginstructions", "MGMT031 - Record prompts or record new greeting instructions.{0}", cCategoryManagement);

        public static SystemPromptsDefinition RecordAnotherPromptInstructionPrompt = new SystemPromptsDefinition(new Guid("ECC66709-CF0A-4248-86FA-57C2B2E7FD17"), "PromptName_Recordanotherpromptinstructions", "PromptDescription_Recordanotherpromptinstructions", "MGMT032 - Record another prompt instructions.{0}", cCategoryManagement);

        /// <summary>
        /// The Guid literal is written with braces. The Guid string constructor accepts that form,
        /// so the braces do not change the value. The pattern is a complete .wav name with no {0},
        /// so if a caller passes it through string.Format it comes back unchanged.
        /// </summary>
        public static SystemPromptsDefinition SampleMgmtRecordedGreetingPrompt = new SystemPromptsDefinition(new Guid("{DDE1452D-8A9E-4C37-B741-DDC909950B7F}"), "PromptName_SampleMgmtRecordedGreeting", "PromptDescription_SampleMgmtRecordedGreeting", "SampleMgmtRecordedGreeting.wav", cCategoryManagement);

        /// <summary>
        /// This entry has the same braced Guid form and fixed .wav name style as the sample above.
        /// It is a separate sample with its own id and keys.
        /// </summary>
        public static SystemPromptsDefinition SampleGreetingPrompt = new SystemPromptsDefinition(new Guid("{987BB7D0-2CB6-489A-B8D5-3AF610257097}"), "PromptName_SampleGreeting", "PromptDescription_SampleGreeting", "SampleGreeting.wav", cCategoryManagement);
    
        /// <summary>
        /// The SIP entries form a second device-mode set with patterns MGMT038 through MGMT043.
        /// Each has its own Guid, so none of them replaces an entry in the earlier device set.
        /// </summary>
        public static SystemPromptsDefinition SIPDeviceModeOfOperationInstructionsPrompt = new SystemPromptsDefinition(new Guid("BEDD88E9-E388-4D6F-8464-567D10DCE66E"), "PromptName_SetSIPDeviceModeInstructions", "PromptDescription_SetSIPDeviceModeInstructions", "MGMT038 - Set SIP mode of operation instructions.{0}", cCategoryManagement);

        /// <summary>
        /// This entry shares MGMT042 with SIPDeviceIsNowInNormalModePrompt. Only the Guid and keys
        /// separate the emergency entry from the normal one.
        /// </summary>
        public static SystemPromptsDefinition SIPDeviceIsNowInEmergencyModePrompt = new SystemPromptsDefinition(new Guid("1F8838E9-12CB-4590-9A7D-F14BD96B56B4"), "PromptName_SIPDeviceIsNowInEmergencyMode", "PromptDescription_SIPDeviceIsNowInEmergencyMode", "MGMT042 - The SIP Device with id.{0}", cCategoryManagement);

        public static SystemPromptsDefinition SIPDeviceIsNowInNormalModePrompt = new SystemPromptsDefinition(new Guid("4B9869CE-C9DA-49AB-A95A-167FB377021A"), "PromptName_SIPDeviceIsNowInNormalMode", "PromptDescription_SIPDeviceIsNowInNomalMode", "MGMT042 - The SIP Device with id.{0}", cCategoryManagement);
    
        public static SystemPromptsDefinition SetSIPModeOfOperationInstructionsPrompt = new SystemPromptsDefinition(new Guid("62EC098C-62A8-4DCD-88FC-8DF8E8916B41"), "PromptName_SetSIPModeOfOperationInstructions", "PromptDescription_SetSIPModeOfOperationInstructions", "MGMT041 - Set SIP Device mode of operation instructions.{0}", cCategoryManagement);
        
        /// <summary>
        /// The instruction is split across two definitions: _Part1 uses MGMT039 and _Part2 uses
        /// MGMT040. Each has its own id, so code that needs the whole instruction must reference
        /// both fields.
        /// </summary>
        public static SystemPromptsDefinition SetSIPDeviceModeOfOperationInstructionsPrompt_Part1 = new SystemPromptsDefinition(new Guid("5F781149-91D2-4D78-B8BF-ABEE571E0368"), "PromptName_SetSIPDeviceModeOfOperationInstructions_Part1", "PromptDescription_SetSIPDeviceModeOfOperationInstructions_Part1", "MGMT039 - To set the SIP Device with id.{0}", cCategoryManagement);
    
        /// <summary>
        /// The pattern itself spells out digits 1 and 2 for the two modes. Here it is only text,
        /// and nothing in this class ties those digits to an action.
        /// </summary>
        public static SystemPromptsDefinition SetSIPDeviceModeOfOperationInstructionsPrompt_Part2 = new SystemPromptsDefinition(new Guid("03592E98-7D1A-4207-8B52-D08F643CB714"), "PromptName_SetSIPDeviceModeOfOperationInstructions_Part2", "PromptDescription_SetSIPDeviceModeOfOperationInstructions_Part2", "MGMT040 - into Emergency Mode press 1. To set the SIP Device into Normal Mode press 2.{0}", cCategoryManagement);

        /// <summary>
        /// This is the last SIP entry. Like every entry in this class, it uses the five-argument
        /// constructor with the management category.
        /// </summary>
        public static SystemPromptsDefinition ChangeStateOfSIPDeviceInstructionsPrompt = new SystemPromptsDefinition(new Guid("4CAEA532-C5F9-4965-AB7D-E9262FD739C5"), "PromptName_ChangeStateOfSIPDeviceInstructions", "PromptDescription_ChangeStateOfSIPDeviceInstructions", "MGMT043 - Change state of SIP Device instructions.{0}", cCategoryManagement);

    }
}
