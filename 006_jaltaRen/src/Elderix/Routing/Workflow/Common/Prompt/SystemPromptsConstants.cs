/*
 * Holds the general system prompt definitions as public static fields. Each is built once from a
 * literal Guid, key strings, a file pattern and the system category resource.
 * SystemCallbackPromptsConstants also reads this class's cCategorySystem for the entry it reuses.
 */
using System;
using jaltaRen.Ivr.Common;

namespace Elderix.Routing.Workflow.Common.Prompt
{
    public class SystemPromptsConstants
    {
        public static string cCategorySystem
        {
            get { return global::jaltaRen.Framework.ContactCenterManagement.Properties.Resources.PromptCategory_System; }
        }

        /// <summary>
        /// ConfirmCallbackDateTimePrompt uses the same GN023 pattern. The two remain separate
        /// definitions with different ids and keys.
        /// </summary>
        public static SystemPromptsDefinition ConfirmationPrompt = new SystemPromptsDefinition(new Guid("7caf70c3-0cc7-4aee-b718-1d76fea46650"), "PromptName_ConfirmInput", "PromptDescription_ConfirmInput", "GN023 - You have entered.{0}", cCategorySystem);

        public static SystemPromptsDefinition GoodbyePrompt = new SystemPromptsDefinition(new Guid("64798E17-6FED-450e-A815-BC101AB75D74"), "PromptName_Goodbye", "PromptDescription_Goodbye", "GN025 - Goodbye.{0}", cCategorySystem);

        public static SystemPromptsDefinition NoInputPrompt = new SystemPromptsDefinition(new Guid("ECC71D42-FEAE-4e0c-AB28-760417A4C745"), "PromptName_NoInput", "PromptDescription_NoInput", "GN022 - No Input.{0}", cCategorySystem);

        public static SystemPromptsDefinition InvalidChoicePrompt = new SystemPromptsDefinition(new Guid("96C19594-14DC-476b-826C-C5172837D9BD"), "PromptName_Invalidchoice", "PromptDescription_Invalidchoice", "GN024 - InvalidChoice.{0}", cCategorySystem);

        public static SystemPromptsDefinition EnteredConfirmPrompt = new SystemPromptsDefinition(new Guid("34FC1DB4-244B-446D-B9E7-48A289EAB502"), "PromptName_YouHaveEntered", "PromptDescription_YouHaveEntered", "GN005 - If correct Press 1, if not correct press star.{0}", cCategorySystem);

        /// <summary>
        /// This entry shares GN023 with ConfirmationPrompt. Its Guid and keys are what distinguish
        /// it.
        /// </summary>
        public static SystemPromptsDefinition ConfirmCallbackDateTimePrompt = new SystemPromptsDefinition(new Guid("467C7FC8-36A5-400D-B64A-087195F35CD8"), "PromptName_ConfirmDateTimePrompt", "PromptDescription_ConfirmDateTimePrompt", "GN023 - You have entered.{0}", cCategorySystem);

        /// <summary>
        /// This is the only entry that passes null for the file pattern. Code reading this
        /// definition's pattern gets null, not a format string.
        /// </summary>
        public static SystemPromptsDefinition AgentGreetingPrompt = new SystemPromptsDefinition(new Guid("b123f183-4bed-4503-8065-67bf5cccd81d"), "PromptName_AgentGreeting", "PromptDescription_AgentGreeting", null, cCategorySystem);
    }
}
