/*
 * Holds the callback prompt catalogue as public static SystemPromptsDefinition fields, each built
 * once when the class's static fields are initialized and then shared by every reader. Each entry
 * combines a literal Guid, a name key string, a description key string, a name pattern ending in
 * {0}, and a category string. The category comes from the cCategorySystem property, so each
 * definition keeps the string that property returned at initialization. One entry takes its
 * category from SystemPromptsConstants and uses the five-argument constructor, while every other
 * entry here passes a trailing false.
 */
using System;
using jaltaRen.Ivr.Common;

namespace Elderix.Routing.Workflow.Common.Prompt
{
    /// <summary>
    /// The class has only static members. None of the fields is readonly, so any code can assign a
    /// new definition to an entry, and every later reader sees that replacement.
    /// </summary>
    public class SystemCallbackPromptsConstants
    {
        /// <summary>
        /// The getter reads the resource every time it is called and caches nothing.
        /// SystemPromptsConstants and SystemUpiqPromptsConstants also have a property named
        /// cCategorySystem that returns a different resource, so the unqualified name inside each
        /// class refers to that class's own category.
        /// </summary>
        public static string cCategorySystem
        {
            // The global:: prefix makes the lookup start at the root namespace. Without it, the
            // jaltaRen path could resolve against names reachable from Elderix or from the
            // imported jaltaRen.Ivr.Common namespace.
            get { return global::jaltaRen.Framework.ContactCenterManagement.Properties.Resources.PromptCategory_Callback; }
        }

        /// <summary>
        /// The arguments are, in order: the id, the name key, the description key, the name
        /// pattern, the category and a trailing flag. The category here is the callback resource
        /// value returned when this field was initialized. The {0} in the pattern is left unfilled
        /// here, so any substitution happens in the code that reads the pattern.
        /// </summary>
        public static SystemPromptsDefinition CallbackPlanRequestPhoneNumberPrompt = new SystemPromptsDefinition(new Guid("BB85E75C-4A77-4c54-85BD-6DB1462B422E"), "PromptName_CallbackRequestPhoneNumber", "PromptDescription_CallbackRequestPhoneNumber", "CB015 - EnterPhoneNumber.{0}", cCategorySystem, false);

        /// <summary>
        /// Each id is a literal Guid, so a definition has the same id on every run. Changing the
        /// literal gives the prompt a new identity to any code that stores or compares ids.
        /// </summary>
        public static SystemPromptsDefinition CallbackPlanInvalidPhoneNumberPrompt = new SystemPromptsDefinition(new Guid("DDB73D4C-836A-4719-A6EC-5A625A46A2FF"), "PromptName_CallbackInvalidPhoneNumber", "PromptDescription_CallbackInvalidPhoneNumber", "CB018 - InvalidPhoneNumber.{0}", cCategorySystem, false);

        public static SystemPromptsDefinition CallbackPlanSubmitConfirmPrompt = new SystemPromptsDefinition(new Guid("2A2DBC2C-D5E6-4ac2-AB4C-2594415FD0D1"), "PromptName_CallbackSubmitPhoneNumber", "PromptDescription_CallbackSubmitPhoneNumber", "CB022 - YouHaveEntered.{0}", cCategorySystem, false);

        public static SystemPromptsDefinition CallbackPlanSubmissionCallerPrompt = new SystemPromptsDefinition(new Guid("043D2162-95DF-45dc-ABC1-C4A13BE1B273"), "PromptName_CallbackSubmissionMenu", "PromptDescription_CallbackSubmissionMenu", "CB016 - IncomingSubmissionMenu.{0}", cCategorySystem, false);

        public static SystemPromptsDefinition CallbackPlanRecordingMessagePrompt = new SystemPromptsDefinition(new Guid("639F530B-3133-4f70-A298-0E7D040A5531"), "PromptName_CallbackRecordingMessage", "PromptDescription_CallbackRecordingMessage", "CB013 - ClientRecordMessage.{0}", cCategorySystem, false);

        /// <summary>
        /// This entry breaks the pattern of the other callback entries in three ways. It takes its
        /// category from SystemPromptsConstants.cCategorySystem instead of this class's callback
        /// category. Its keys lack the Callback prefix. It uses the constructor without the
        /// trailing false.
        /// </summary>
        public static SystemPromptsDefinition CallbackPlanConfirmRecordingMessagePrompt = new SystemPromptsDefinition(new Guid("2182E023-5B31-4825-AEA5-74F96E2BCBA2"), "PromptName_RecordingConfirmation", "PromptDescription_RecordingConfirmation", "CB012 - ClientRecordingConfirm.{0}", SystemPromptsConstants.cCategorySystem); //reuse prompt

        /// <summary>
        /// The key strings are passed as plain text and are not resolved in this class. Only the
        /// category goes through the resource property.
        /// </summary>
        public static SystemPromptsDefinition CallbackPlanSubmittedConfirmationPrompt = new SystemPromptsDefinition(new Guid("79B93030-2E98-4fc0-8C65-AD2EAE4156ED"), "PromptName_CallbackSubmitConfirmation", "PromptDescription_CallbackSubmitConfirmation", "CB021 - SubmitConfirmation.{0}", cCategorySystem, false);

        public static SystemPromptsDefinition CallbackPlanCancelConfirmationPrompt = new SystemPromptsDefinition(new Guid("D71751F9-BEF0-49cc-BA07-8A64A888FA04"), "PromptName_CallbackCancelConfirmation", "PromptDescription_CallbackCancelConfirmation", "CB008 - CancelConfirmation.{0}", cCategorySystem, false);

        public static SystemPromptsDefinition CallbackPlanPreferredTimePrompt = new SystemPromptsDefinition(new Guid("ABAA3E46-456B-4e83-BC92-E78A5879D183"), "PromptName_CallbackPreferredTime", "PromptDescription_CallbackPreferredTime", "CB020 - PreferredTime.{0}", cCategorySystem, false);

        public static SystemPromptsDefinition CallbackPlanInvalidPreferredTimePrompt = new SystemPromptsDefinition(new Guid("1B8C22A5-B56F-432b-BDF1-73A047139FC2"), "PromptName_CallbackInvalidPreferredTime", "PromptDescription_CallbackInvalidPreferredTime", "CB019 - InvalidPreferredTime.{0}", cCategorySystem, false);

        public static SystemPromptsDefinition CallbackPlanClientGreetingPrompt = new SystemPromptsDefinition(new Guid("3D3857AD-E263-4bca-B01D-116DFE2CCF3A"), "PromptName_CallbackClientGreeting", "PromptDescription_CallbackClientGreeting", "CB011 - ClientGreeting.{0}", cCategorySystem, false);

        public static SystemPromptsDefinition CallbackPlanClientFailurePrompt = new SystemPromptsDefinition(new Guid("269B0940-96A0-4de3-9FFF-BE675BE01275"), "PromptName_CallbackClientFailure", "PromptDescription_CallbackClientFailure", "CB010 - ClientFailure.{0}", cCategorySystem, false);

        public static SystemPromptsDefinition CallbackPlanAgentInstructionPrompt = new SystemPromptsDefinition(new Guid("C8ECFAC7-0DB1-409e-A560-92A1B46618BD"), "PromptName_CallbackAgentInstruction", "PromptDescription_CallbackAgentInstruction", "CB003 - AgentInstructions.{0}", cCategorySystem, false);

        public static SystemPromptsDefinition CallbackPlanAgentCallersMessagePrompt = new SystemPromptsDefinition(new Guid("D78CF349-4883-460b-8DDA-5218FA62B8D6"), "PromptName_CallbackAgentCallersMessage", "PromptDescription_CallbackAgentCallersMessage", "CB007 - CallersMessage.{0}", cCategorySystem, false);

        public static SystemPromptsDefinition CallbackPlanAgentPreConnectPrompt = new SystemPromptsDefinition(new Guid("F38D94C4-9850-455c-B3D5-5A31552C4757"), "PromptName_CallbackAgentPreConnect", "PromptDescription_CallbackAgentPreConnect", "CB004 - AgentPreConnect.{0}", cCategorySystem, false);

        public static SystemPromptsDefinition CallbackPlanAgentConnectingPrompt = new SystemPromptsDefinition(new Guid("EC3BE57E-9AB6-4bd6-B03E-EA04C4C05D3A"), "PromptName_CallbackAgentConnecting", "PromptDescription_CallbackAgentConnecting", "CB001 - AgentConnecting.{0}", cCategorySystem, false);

        public static SystemPromptsDefinition CallbackPlanAgentRequeuePrompt = new SystemPromptsDefinition(new Guid("724F11B3-5195-4648-8801-0A94A3BDB2E2"), "PromptName_CallbackAgentRequeue", "PromptDescription_CallbackAgentRequeue", "CB006 - AgentRequeue.{0}", cCategorySystem, false);

        public static SystemPromptsDefinition CallbackPlanAgentRejectPrompt = new SystemPromptsDefinition(new Guid("6D3EE37B-C5D1-425b-A147-DEC07F5B0328"), "PromptName_CallbackAgentRejected", "PromptDescription_CallbackAgentRejected", "CB005 - AgentRejected.{0}", cCategorySystem, false);

        public static SystemPromptsDefinition CallbackPlanEnteredConfirmtPrompt = new SystemPromptsDefinition(new Guid("6D3EE37B-C5D1-425b-A147-DEC07F5B0328"), "PromptName_CallbackYouHaveEntered", "PromptDescription_CallbackYouHaveEntered", "CB023 - YouHaveEnteredConfirm.{0}", cCategorySystem, false);

        public static SystemPromptsDefinition CallbackPlanAgentAbandonInstructionPrompt = new SystemPromptsDefinition(new Guid("C2F83E4B-DD5E-4E74-9783-AE45942C51C8"), "PromptName_CallbackAgentAbandonInstruction", "PromptDescription_CallbackAgentAbandonInstruction", "CB024 - AgentAbandonInstructions.{0}", cCategorySystem, false);

        public static SystemPromptsDefinition CallbackPlanAgentWebInstructionPrompt = new SystemPromptsDefinition(new Guid("5A19256C-6F74-49F8-9FB9-F9A7999D1A01"), "PromptName_CallbackAgentWebInstruction", "PromptDescription_CallbackAgentWebInstruction", "CB025 - AgentWebInstructions.{0}", cCategorySystem, false);
        
        /// <summary>
        /// The field name spells HPIQ, while its key strings and pattern spell HPiQ. Those strings
        /// are used exactly as written, so renaming the field does not touch them.
        /// </summary>
        public static SystemPromptsDefinition CallbackPlanSubmitHPIQConfirmationPrompt = new SystemPromptsDefinition(new Guid("ADB240D2-C1BA-48DB-9751-3F9B420A9E08"), "PromptName_CallbackSubmitHPiQConfirmation", "PromptDescription_CallbackSubmitHPiQConfirmation", "CB026 - SubmitHPiQConfirmation.{0}", cCategorySystem, false);
    }
}
