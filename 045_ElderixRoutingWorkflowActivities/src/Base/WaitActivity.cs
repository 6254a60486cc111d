using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Extensions;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Common.Media;


namespace Elderix.Routing.Workflow.Activities.Base
{
    /// <summary>
    /// This class adds on the the ReportableActivity with the ability to schedule an ActivityBranch as a result of a callback from a script.  The callback
    /// is free to call a different activity branch than the one specified in the factory (allows users to clean up any waits that started after this, and restart the
    /// acd).
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class WaitActivity<T> : ReportableActivity where T : class, IWaitExtension
    {
        #region Constructors

        /// <summary>
        /// Protected constructor.
        /// </summary>
        protected WaitActivity()
        {
        }

        #endregion

        #region IReport Implementation

        /// <summary>
        /// Gets the Bookmark name that the extension was created with.
        /// </summary>
        public abstract string BookmarkName
        {
            get;
        }

        /// <summary>
        /// Gets the BookmarkNameSubroutine that the extension was created with.
        /// </summary>
        public abstract string BookmarkNameSubroutine
        {
            get;
        }

        #endregion

        /// <summary>
        /// Handles re-scheduling an activity to execute using the given event data.
        /// </summary>
        /// <param name="context">Contains the management information about the subroutine event.</param>
        /// <param name="conversationManagerEvent">The ConversationManagerEvent that should be used to schedule the proper branch.</param>
        protected abstract bool ScheduleActivityBranch(NativeActivityContext context, ConversationManagerEvent conversationManagerEvent);

        #region Over-ridden Base Methods
   
        /// <summary>
        /// The new variable mBranchToSchedule is needed in CacheMetadata.
        /// BookmarkExtension is needed since it supports the BookmarkIndex.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);


            // Always schedule this for wait activities in case they got paused and resumed rather than idle
            metadata.AddImplementationVariable(mBranchToSchedule);
            metadata.RequireExtension<IConversationRouterExtension>();
            metadata.RequireExtension<T>();
        }

        /// <summary>
        /// Overridden in order to signal the BookmarkExtension to track sequenced indexes.  
        /// Creates for this bookmarkActivity instance, bookmark.  
        /// This bookmark callback in turn, calls back the subroutineCallback
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // The base Execute runs both here and at the end of this method, so its work,
            // including index registration, happens twice on each execution.
            base.Execute(context);
            BookmarkExtension.RegisterIndex<WaitActivity<T>>(context, this);

            // If there's an existing branch to schedule (eg. coming straight from a Goto execution), rather than waiting, we should schedule it and trigger re-execution
            object branchToSchedule = mBranchToSchedule.Get(context);
            // A null value means a normal wait: create the bookmark and subscribe for call events.
            // A non-null value means Resume has already chosen a branch.
            if (branchToSchedule == null)
            {
                // re-wire
                IConversationRouterExtension router = context.GetExtension<IConversationRouterExtension>();

                // Create a bookmark that will be invoked when an event has occurred on a callid joined to this conversation.
                Log(context, string.Format("Creating bookmark for {0}", BookmarkName));
                context.CreateBookmark(BookmarkName, AcdRouterCallback);
                
                // register callback
                T extension = context.GetExtension<T>();
                string listenToDtmfForCallId = null;
                // Only the DTMF wait also listens on a second call id, taken from the media
                // record, when that id is set. The global call id is always registered as well.
                if ("WaitForDtmfActivityBookmark" == BookmarkName)
                {
                    listenToDtmfForCallId = MediaRecord.Get(context).GetVariableData<string>("<<ListenToDtmfForCallID>>");
                    if (null != listenToDtmfForCallId)
                    {
                        extension.AddConversationManagerCallback(router, BookmarkName,
                            listenToDtmfForCallId);
                    }
                }
                extension.AddConversationManagerCallback(router, BookmarkName,
                    MediaRecord.Get(context).GetVariableData<string>("<<GlobalCallId>>"));
            }
            else if (branchToSchedule is ActivityAction)
            {
                // Goto was used, and the target branch was specified (since we didn't wait)
                Log(context, string.Format("Executing branch based on Goto execution <{0}:{1}> ...", DisplayName, ((ActivityAction)branchToSchedule).Handler.DisplayName));
                // The stored branch is scheduled right away without creating a bookmark. The
                // variable is cleared so the next execution waits again.
                mBranchToSchedule.Set(context, null);
                ScheduleNextAction(branchToSchedule as ActivityAction, context);
            }
            else
            {
                // This was a goto, but the target was not set correctly
                Log(context, Level.Normal, "Could not find the branch specified by the Goto execution");
            }
            base.Execute(context);
            
        }


        /// <summary>
        /// Event callback that is called after the named bookmark receives an event.  
        /// Re-schedule the branch to be executed if the matched criteria is contained within the event data 
        /// (UI may specify subroutine name and variable expressions which get evaluated by a subroutine router script before this event is passed).
        /// </summary>
        /// <param name="context">Conversation context</param>
        /// <param name="bookmark">Bookmark name that was used to target this callback.</param>
        /// <param name="value">Event Data given by the conversation manager when it updated the bookmark.</param>
        internal void AcdRouterCallback(NativeActivityContext context, Bookmark bookmark, object value)
        {
            ConversationManagerEvent conversationManagerEvent = value as ConversationManagerEvent;
            // A payload that is not a ConversationManagerEvent is only logged, and no branch is
            // scheduled. The bookmark is created with default options, so it is not kept for a
            // second event.
            if (conversationManagerEvent != null)
            {
                // publish branch that was scheduled
                ScheduleActivityBranch(context, conversationManagerEvent);
            }
            else 
            {
                Log(context, Level.Verbose, string.Format("ConversationManagerEvent is null. Unable to schedule branch in WaitActivity!"));
            }
        }

        #endregion


        #region IBookmarkable Implementation

        /// <summary>
        /// Returns a collection of all child activities that implement IBookmarkable.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            var children = ChildBranches.OfType<IBookmarkable>().ToList();
            // Unlike the base class, only the Success and Failure branches are searched here, each
            // with a null check, so Invalid and Timeout handlers cannot be resume targets.
            if (this.SuccessBranch != null && this.SuccessBranch.Handler is IBookmarkable) children.Add((this.SuccessBranch.Handler as IBookmarkable));
            if (this.FailureBranch != null && this.FailureBranch.Handler is IBookmarkable) children.Add((this.FailureBranch.Handler as IBookmarkable));
            
            return children;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Resume is overridden because it should check for a specialized action needing taken, and also to check to ensure the given index is
        /// present on this activity.  If it is, then it executes, on up the tree towards the parent.
        /// </summary>
        /// <param name="context"></param>

        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            // Resuming this activity's own bookmark simply runs it again. Resuming a child's
            // bookmark first stores the matching branch so that Execute schedules it. Any other
            // bookmark throws.
            if (bookmark.Equals(Bookmark))
            {
                Execute(context);
            }
            else if (this[bookmark] != null)
            {
                IBookmarkable child = this[bookmark];
                mBranchToSchedule.Set(context, GetBranchToSchedule(child));
                Execute(context);
            }
            else
            {
                throw new InvalidOperationException("Unable to Resume Bookmark");
            }
        }

        /// <summary>
        /// A utility function used by Resume to convert a bookmarkable for a given extension to a schedulable activity executor.
        /// </summary>
        /// <param name="bookmarkablechild"></param>
        /// <returns></returns>
        private object GetBranchToSchedule(IBookmarkable bookmarkablechild)
        {
            if (this.SuccessBranch != null && this.SuccessBranch.Handler == bookmarkablechild) return this.SuccessBranch;
            if (this.FailureBranch != null && this.FailureBranch.Handler == bookmarkablechild) return this.FailureBranch;

            // A child found among ChildBranches but not under Success or Failure gives null, which
            // makes Execute log that the Goto target could not be found.
            return null;
        }
        #endregion

        /// <summary>
        /// Used to track interrupted Activities that may need to be resumed for this "resurfaced" waiting activity.
        /// This variable stores the branch to reschedule once the bookmark is received
        /// </summary>
        [Browsable(false)]
        private readonly Variable<object> mBranchToSchedule = new Variable<object>();
    }
}
