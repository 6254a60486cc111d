/*
 * Pairs a display title with an AgentStatusType key, both fixed once the constructor sets them.
 */
namespace AgentControlExtension.ViewModels
{
    internal class AgentStatusTypeItem
    {
        public string Title { get; private set; }
        public AgentStatusType Key { get; private set; }

        public AgentStatusTypeItem(string title, AgentStatusType type)
        {
            Title = title;
            Key = type;
        }
    }
}
