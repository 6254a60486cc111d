/*
 * Resumes a named workflow bookmark each time the router's event collection gains an event whose
 * state is not DtmfReceived, passing that event as the resume value. SetInstance must be called
 * before any such event arrives, because the subscription resumes through the stored proxy.
 * Dispose ends the subscription.
 */
using System;
using System.Activities;
using System.Activities.Hosting;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Elderix.PlatformGateway;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Server.Messaging;


namespace Elderix.Routing.Common.WorkflowExtensions
{
   
	public class OfferToAgentExtension : IOfferToAgentExtension
	{

		public OfferToAgentExtension()
		{
		}

		public IEnumerable<object> GetAdditionalExtensions()
        {
            return null;
        }

        private WorkflowInstanceProxy mWorkflowInstanceProxy;
        private bool mAddedCallback;
        private IDisposable mDisposable;

        public void SetInstance(WorkflowInstanceProxy instance)
        {
            mWorkflowInstanceProxy = instance;
        }

        public void AddAcdRouterCallback( IConversationRouterExtension conversationRouterExtension, string bookmarkName  )
        {
            
            // Only the first call subscribes; later calls are ignored even with a different router
            // or bookmark name, so the first call fixes both.
            if (!mAddedCallback)
            {
                mAddedCallback = true;
                // Only Add notifications are used, and each added item is handled on its own. For
                // example, an Add carrying two events that are not DTMF begins two resumes of the
                // same bookmark.
                mDisposable = conversationRouterExtension.RoutingEvents.AsCollectionObservable()
                    .Where( events => events.Action == NotifyCollectionChangedAction.Add )
                    .SelectMany( events => events.NewItems )
                    .Where(routerEvent => IsValidState(routerEvent.State)).Subscribe(routerEvent =>
                    {
                        // The resume is started asynchronously, and its callback ends it with
                        // EndResumeBookmark on the same proxy.
                        mWorkflowInstanceProxy.BeginResumeBookmark(
                            new Bookmark(bookmarkName), routerEvent, asr =>
                            {
                                mWorkflowInstanceProxy.EndResumeBookmark(asr);
                            }, null);
                    });
            }
        }

        /// <summary>
        /// Accepts every state except DtmfReceived.
        /// </summary>
        public bool IsValidState(AcdRouterConversationState state)
        {
            return state != AcdRouterConversationState.DtmfReceived;
        }        

		public void Dispose()
		{
		    if ( mDisposable != null )
		    {
		        mDisposable.Dispose();
		    }
		}
	}
}
