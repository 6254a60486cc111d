namespace Elderix.Routing.Common.WorkflowExtensions
{
    /// <summary>
    /// Exposes a method to be called by non-declared activity extensions
    /// like image activities and email activities.
    /// </summary>
    public interface IHttpPostExtension
    {
        
        /// <summary>
        /// Adds a acd router event callback to a post.
        /// </summary>
        /// <param name="conversationRouterExtension">The conversation router extension.</param>
        /// <param name="bookmarkName">Name of the bookmark.</param>
        /// <param name="completeReason"></param>
        void AddAcdRouterCallback(IConversationRouterExtension conversationRouterExtension, string bookmarkName, AcdRouterConversationState completeReason);
    }
}
