/*
 * Workflow instance extension that resumes a named bookmark on whichever comes first: a matching
 * router event added to the conversation router's RoutingEvents, or a configured timeout.
 * SetInstance must supply the workflow instance proxy before either one can fire. The event path
 * passes the matching router event to the bookmark, while the timeout resumes it with null. Both
 * paths then dispose the two subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Activities.Hosting;
using jaltaRen.Framework.Common.Logging;
using System.Reactive.Linq;
using jaltaRen.Framework.Common.Collections;
using System.Reactive;
using System.Activities;
using System.Threading;
using Elderix.Routing.Common.WorkflowExtensions;

namespace Elderix.Routing.Common
{
    public class HttpPostExtension : IWorkflowInstanceExtension, IHttpPostExtension, IDisposable
    {
        private bool mAddedCallback = false;
        /// <summary>
        /// Stays 0 until the first resume. Interlocked.Exchange sets it to 1, so the event path and
        /// the timer path between them resume the bookmark at most once.
        /// </summary>
        private int mResumed = 0;
        private IDisposable mDisposable;
        private IDisposable mTimeout;
        private WorkflowInstanceProxy mWorkflowInstanceProxy;

        /// <summary>
        /// Returning null adds no further extensions.
        /// </summary>
        public IEnumerable<object> GetAdditionalExtensions()
        {
            return null;
        }

        public void SetInstance(WorkflowInstanceProxy instance)
        {
            this.mWorkflowInstanceProxy = instance;
        }

        public void AddAcdRouterCallback(IConversationRouterExtension conversationRouterExtension, String bookmarkName, AcdRouterConversationState completeReason)
        {
            // Only the first call sets up the subscriptions. Later calls are ignored, even with a
            // different bookmark name or state.
            if (!this.mAddedCallback)
            {
                this.mAddedCallback = true;
                this.mDisposable = conversationRouterExtension.RoutingEvents.AsCollectionObservable()
                    .Where(e => e.Action == NotifyCollectionChangedAction.Add)
                    .SelectMany(e => e.NewItems)
                    .Where(routerEvent => routerEvent.State == completeReason)
                    .Subscribe(routerEvent =>
                    {
                        if (Interlocked.Exchange(ref this.mResumed, 1) != 0)
                        {
                            return;
                        }
                        this.mWorkflowInstanceProxy.BeginResumeBookmark(new Bookmark(bookmarkName), routerEvent, er =>
                        {
                            this.mWorkflowInstanceProxy.EndResumeBookmark(er);
                        }, null);

                        this.Dispose();
                    });


                // The setting is read as a number of seconds, counted from this call.
                this.mTimeout = Observable.Timer(TimeSpan.FromSeconds(Properties.Settings.Default.HttpPostActivityTimeout)).Subscribe(time =>
                {
                    if (Interlocked.Exchange(ref this.mResumed, 1) != 0)
                    {
                        return;
                    }
                    this.mWorkflowInstanceProxy.BeginResumeBookmark(new Bookmark(bookmarkName), null, er =>
                    {
                        this.mWorkflowInstanceProxy.EndResumeBookmark(er);
                    }, null);
                    this.Dispose();
                });
            }
        }

        public bool IsValidState(AcdRouterConversationState state)
        {
            return true;
        }

        public void Dispose()
        {
            // The null checks cover Dispose being called before AddAcdRouterCallback has created
            // the subscriptions.
            if (this.mDisposable != null)
            {
                this.mDisposable.Dispose();
            }
            if (this.mTimeout != null)
            {
                this.mTimeout.Dispose();
            }
        }
    }
}
