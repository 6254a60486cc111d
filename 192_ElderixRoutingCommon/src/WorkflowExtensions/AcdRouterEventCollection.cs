/*
 * Observable collection of conversation manager events, bound to a synchronization context. Its
 * synchronizing list is a fresh ToList copy, so changing that list leaves the collection itself
 * unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common.Collections;

namespace Elderix.Routing.Common.WorkflowExtensions
{    
    public class AcdRouterEventCollection : ObservableCollectionBase<ConversationManagerEvent>
    {
        public AcdRouterEventCollection(IEnumerable<ConversationManagerEvent> startingItems, System.Threading.SynchronizationContext context)
            : base(startingItems, context)
        {
        }

        protected override IList<ConversationManagerEvent> GetSynchronizingList()
        {
            return this.ToList();
        }
    }
}
