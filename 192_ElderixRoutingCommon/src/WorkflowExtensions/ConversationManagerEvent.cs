/*
 * Holds one conversation state change from the router: the workflow and activity it belongs to,
 * the conversation, the agent, the state, when it happened and whether it was picked. The router
 * extension receives these through PushConversationEvent, and the offer and wait extensions filter
 * them before resuming a workflow bookmark.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using jaltaRen.Monitoring.Client;

namespace Elderix.Routing.Common.WorkflowExtensions
{
    public class ConversationManagerEvent : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// All seven values are set once here; the private setters keep code outside the class from
        /// changing them afterwards.
        /// </summary>
        public ConversationManagerEvent( Guid workflowId, string activityId, string conversationId, Guid agent, AcdRouterConversationState state, DateTimeOffset time, bool picked )
        {
            WorkflowId = workflowId;
            ActivityId = activityId;
            ConversationId = conversationId;
            Agent = agent;
            Time = time;
            State = state;
            Picked = picked;
        }

        public Guid WorkflowId { get; private set; }
        public string ActivityId { get; private set; }
        public string ConversationId { get; private set; }
        public Guid Agent { get; private set; }
        public DateTimeOffset Time { get; private set; }        
        public AcdRouterConversationState State { get; private set; }
        public bool Picked { get; private set; }

        [Annotations.NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Copying the delegate to a local first means a handler that unsubscribes on another
            // thread between the check and the call cannot cause a null reference.
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
