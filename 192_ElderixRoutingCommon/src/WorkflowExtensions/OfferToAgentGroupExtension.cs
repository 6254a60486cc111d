/*
 * Resumes a named workflow bookmark with router events while an offer to an agent group is
 * waiting. It also schedules a one-shot Interval event after a given delay. The timer event is
 * handed to the router through PushConversationEvent, while resumption comes only from Add
 * notifications on the router's RoutingEvents collection. SetInstance must come before the timer
 * fires or an event arrives, since both read the stored proxy.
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
	public class OfferToAgentGroupExtension : IOfferToAgentGroupExtension
	{
        public OfferToAgentGroupExtension()
        {
        }

        public IEnumerable<object> GetAdditionalExtensions()
        {
            return null;
        }

        private WorkflowInstanceProxy mWorkflowInstanceProxy;
        private bool mAddedCallback;
        private IDisposable mDisposable;
        private IDisposable mIntervalStream;

        public void SetInstance(WorkflowInstanceProxy instance)
        {
            mWorkflowInstanceProxy = instance;
        }

        public void AddAcdRouterCallback( string activityId, IConversationRouterExtension conversationRouterExtension, string bookmarkName, TimeSpan interval, IMediaRecord mediaRecord )
        {
            // Each call replaces the pending timer: the old one is disposed first, so only the
            // most recent interval can still fire.
            if ( mIntervalStream != null )
            {
                mIntervalStream.Dispose();
            }

            // The conversation id is read once from the media record at call time and captured in
            // the timer event.
            var conversationId = mediaRecord.GetVariableData<string>( "<<GlobalCallId>>" );

            // Observable.Timer with a single TimeSpan emits once and completes. For example, with
            // 30 seconds it pushes one Interval event 30 seconds after this call, with an empty
            // agent Guid, Picked false, and the local time at which it fires.
            mIntervalStream = Observable
                .Timer( interval ).Select( i =>
                    new ConversationManagerEvent( mWorkflowInstanceProxy.Id, activityId, conversationId, Guid.Empty, AcdRouterConversationState.Interval, DateTime.Now, false ) )
                    .Subscribe( conversationRouterExtension.PushConversationEvent );

            // Unlike the timer, the collection subscription is made only once, so the router and
            // bookmark name from the first call stay in use.
            if (!mAddedCallback)
            {
                mAddedCallback = true;
                mDisposable = conversationRouterExtension.RoutingEvents.AsCollectionObservable()
                    .Where( events => events.Action == NotifyCollectionChangedAction.Add ).SelectMany(
                        events => events.NewItems )
                    .Where( IsValidState )
                    .Subscribe(routerEvent =>
                    {
                        mWorkflowInstanceProxy.BeginResumeBookmark(
                            new Bookmark(bookmarkName), routerEvent, asr =>
                            {
                                mWorkflowInstanceProxy.EndResumeBookmark(asr);
                            }, null);
                    });
            }
        }

        /// <summary>
        /// Lets through every event not marked Picked, whatever its state; the Interval events
        /// built above have Picked false and so pass.
        /// </summary>
        public bool IsValidState(ConversationManagerEvent conversationEvent)
        {
            return !conversationEvent.Picked;
        }
        
		/// <summary>
		/// Either subscription may still be null if AddAcdRouterCallback was never called, hence
		/// the separate checks.
		/// </summary>
		public void Dispose()
		{
			if ( mIntervalStream != null )
			{
				mIntervalStream.Dispose();
			}

		    if ( mDisposable != null )
		    {
                mDisposable.Dispose();
			}
		}
	}
}
