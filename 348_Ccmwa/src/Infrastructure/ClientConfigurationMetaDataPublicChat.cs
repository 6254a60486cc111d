/*
 * Supplies the fixed layout of the public chat client configuration file. For each of four
 * sections it defines an index, a name and the literal text that opens and closes it. For the
 * Queue section it also defines the delimiters around each nested queue entry. All definitions are
 * built once in the constructor.
 */
using Ccmwa.Models;

namespace Ccmwa.Infrastructure
{
    public class ClientConfigurationMetaDataPublicChat : IClientConfigurationMetaData
    {
        private ClientConfigurationSection mDefaultSection;
        private ClientConfigurationSection mAdminSection;
        private ClientConfigurationSection mGlobalSection;
        private ClientConfigurationSection mQueueSection;

        public ClientConfigurationMetaDataPublicChat()
        {
            // Index values run Admin 1, Global 2, Default 3, Queue 4, set independently of the
            // order the fields are built here.
            mDefaultSection = new ClientConfigurationSection()
            {
                Index = 3,
                SectionName = "Default",
                SectionStartDelimiter = "DefaultConfig: {",
                SectionEndDelimiter = "},",
                LastLineDelimiter = ""
            };

            mAdminSection = new ClientConfigurationSection()
            {
                Index = 1,
                SectionName = "Admin",
                SectionStartDelimiter = "window.chat.config.publicUI.admin = {",
                SectionEndDelimiter = "}",
                LastLineDelimiter = ""
            };

            // Global has no end delimiter. Instead it uses a trailing comma as its last-line
            // delimiter.
            mGlobalSection = new ClientConfigurationSection()
            {
                Index = 2,
                SectionName = "Global",
                SectionStartDelimiter = "window.chat.config.publicUI.options = {",
                SectionEndDelimiter = "",
                LastLineDelimiter = ","
            };

            // Queue is a bracketed array of objects, so the nested delimiters describe each entry
            // inside the brackets.
            mQueueSection = new ClientConfigurationSection()
            {
                Index = 4,
                SectionName = "Queue",
                SectionStartDelimiter = "ChatQueues: [",
                SectionEndDelimiter = "]",
                LastLineDelimiter = "",
                NestedSectionStartDelimiter = "{",
                NestedSectionEndDelimiter = "},",
                NestedLastLineDelimiter = ""
            };
        }

        /// <summary>
        /// Each getter returns the same mutable section object every time, so changes a caller
        /// makes persist for this instance.
        /// </summary>
        public ClientConfigurationSection DefaultSectionDefinition { get { return mDefaultSection; } }
        public ClientConfigurationSection AdminSectionDefinition { get { return mAdminSection; } }
        public ClientConfigurationSection GlobalSectionDefinition { get { return mGlobalSection; } }
        public ClientConfigurationSection QueueSectionDefinition { get { return mQueueSection; } }
    }
}
