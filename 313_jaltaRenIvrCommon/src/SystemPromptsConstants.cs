/*
 * Fixed definitions of the built-in system prompts, all in the "System" category. Each entry
 * passes, in order, a literal Guid, a string beginning with PromptName_, a string beginning with
 * PromptDescription_, a text ending in a {0} placeholder, and the category constant. Because the
 * Guids are literals, every run sees the same identifier for each prompt.
 */
using System;

namespace jaltaRen.Ivr.Common
{
    public class SystemPromptsConstants
    {
        /// <summary>
        /// Category value shared by every definition below.
        /// </summary>
        public const string cCategorySystem = "System";

        /// <summary>
        /// Same text as ConfirmCallbackDateTimePrompt, but the two use different Guids and
        /// different name and description strings, so they stay separate prompts.
        /// </summary>
        public static SystemPromptsDefinition ConfirmationPrompt = new SystemPromptsDefinition(new Guid("7caf70c3-0cc7-4aee-b718-1d76fea46650"),
            "PromptName_ConfirmInput",
            "PromptDescription_ConfirmInput",
            "GN023 - You have entered.{0}",
            cCategorySystem);

        public static SystemPromptsDefinition GoodbyePrompt = new SystemPromptsDefinition(new Guid("64798E17-6FED-450e-A815-BC101AB75D74"),
            "PromptName_Goodbye",
            "PromptDescription_Goodbye",
            "GN025 - Goodbye.{0}",
            cCategorySystem);

        public static SystemPromptsDefinition NoInputPrompt = new SystemPromptsDefinition(new Guid("ECC71D42-FEAE-4e0c-AB28-760417A4C745"),
            "PromptName_NoInput",
            "PromptDescription_NoInput",
            "GN022 - No Input.{0}",
            cCategorySystem);

        public static SystemPromptsDefinition InvalidChoicePrompt = new SystemPromptsDefinition(new Guid("96C19594-14DC-476b-826C-C5172837D9BD"),
            "PromptName_Invalidchoice",
            "PromptDescription_Invalidchoice",
            "GN024 - InvalidChoice.{0}",
            cCategorySystem);

        public static SystemPromptsDefinition ExpectedWaitTimePrompt = new SystemPromptsDefinition(new Guid("74B533B8-55F8-4098-A37E-BF0011F78A69"),
            "PromptName_Expectedwaittime",
            "PromptDescription_Expectedwaittime",
            "GN016 - Based on current call volume, expected wait time.{0}",
            cCategorySystem);

        public static SystemPromptsDefinition EnteredConfirmPrompt = new SystemPromptsDefinition(new Guid("34FC1DB4-244B-446D-B9E7-48A289EAB502"),
            "PromptName_YouHaveEntered",
            "PromptDescription_YouHaveEntered",
            "GN005 - If correct Press 1, if not correct press star.{0}",
            cCategorySystem);

        /// <summary>
        /// Reuses the confirmation text, distinguished by its own Guid and date-time name and
        /// description strings.
        /// </summary>
        public static SystemPromptsDefinition ConfirmCallbackDateTimePrompt = new SystemPromptsDefinition(new Guid("467C7FC8-36A5-400D-B64A-087195F35CD8"),
            "PromptName_ConfirmDateTimePrompt",
            "PromptDescription_ConfirmDateTimePrompt",
            "GN023 - You have entered.{0}",
            cCategorySystem);
    }        
}
