/*
 * Declares the two UPiQ prompt definitions, each built once with a literal Guid, key strings, a
 * {0} pattern, a trailing false and the category from this class's own cCategorySystem, which
 * returns the UPiQ resource despite its name.
 */
using System;

namespace Elderix.Routing.Workflow.Common.Prompt
{
    public class SystemUpiqPromptsConstants
    {
        public static string cCategorySystem
        {
            get { return global::jaltaRen.Framework.ContactCenterManagement.Properties.Resources.PromptCategory_UPiQ; }
        }

        public static SystemPromptsDefinition UpiqYourPositionPrompt = new SystemPromptsDefinition(new Guid("1B74F897-839E-4735-A2CF-6967773F7ADE"), "PromptName_UpiqPosition", "PromptDescription_UpiqPosition", "UPIQ012 - Your position in queue is.{0}", cCategorySystem, false);

        /// <summary>
        /// This entry has a GN-prefixed pattern like those in SystemPromptsConstants but is filed
        /// under the UPiQ category.
        /// </summary>
        public static SystemPromptsDefinition ExpectedWaitTimePrompt = new SystemPromptsDefinition(new Guid("74B533B8-55F8-4098-A37E-BF0011F78A69"), "PromptName_Expectedwaittime", "PromptDescription_Expectedwaittime", "GN016 - Based on current call volume, expected wait time.{0}", cCategorySystem, false);

    }
}
