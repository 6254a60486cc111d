/*
 * Provides workflow extensions that each wait for one kind of conversation state and resume a
 * named bookmark when it arrives. The abstract WaitExtension subscribes once to the router's
 * ConversationStateChanged stream. It keeps events for a single conversation id whose state the
 * subclass's IsValidState accepts, and resumes the bookmark with that event as its value.
 * Subclasses differ only in that check. SetInstance must come before the first matching event, and
 * Dispose ends the subscription.
 */
using System;
using System.Activities;
using System.Activities.Hosting;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;

namespace Elderix.Routing.Common.WorkflowExtensions
{
    public class WaitForPreAnnounceExtension : WaitExtension
    {
        public override bool IsValidState(AcdRouterConversationState state)
        {
            return false;
        }
    }
}

namespace Elderix.Routing.Common.WorkflowExtensions
{
	/// <summary>
	/// Resumes only when DTMF has been received on the conversation.
	/// </summary>
	public class WaitForDtmfExtension : WaitExtension
	{
		public override bool IsValidState(AcdRouterConversationState state)
		{
			return state == AcdRouterConversationState.DtmfReceived;
		}
	}
}

namespace Elderix.Routing.Common.WorkflowExtensions
{
	/// <summary>
	/// Resumes only when an agent has accepted the conversation.
	/// </summary>
	public class WaitForAnswerExtension : WaitExtension
	{
		public override bool IsValidState(AcdRouterConversationState state)
		{
			return state == AcdRouterConversationState.AcceptedByAgent;
		}
	}
}

namespace Elderix.Routing.Common.WorkflowExtensions
{
	/// <summary>
	/// Resumes only on a RecallParkedCall state.
	/// </summary>
	public class WaitForRecallParkedCallExtension : WaitExtension
	{
		public override bool IsValidState(AcdRouterConversationState state)
		{
		    return state == AcdRouterConversationState.RecallParkedCall;
		}
	}
}

namespace Elderix.Routing.Common.WorkflowExtensions
{
	/// <summary>
	/// Resumes only on a TransferParkedCall state.
	/// </summary>
	public class WaitForTransferParkedCallExtension : WaitExtension
	{
		public override bool IsValidState(AcdRouterConversationState state)
		{
		    return state == AcdRouterConversationState.TransferParkedCall;
		}
	}
}

namespace Elderix.Routing.Common.WorkflowExtensions
{
	public class WaitForInviteExtension : WaitExtension
	{
		public override bool IsValidState(AcdRouterConversationState state)
		{
			return false;
		}
	}
}

namespace Elderix.Routing.Common.WorkflowExtensions
{
    public class WaitForHoldExtension : WaitExtension
    {
        public override bool IsValidState(AcdRouterConversationState state)
        {
            return false;
        }
    }
}

namespace Elderix.Routing.Common.WorkflowExtensions
{
    public class WaitForRemoveHoldExtension : WaitExtension
    {
        public override bool IsValidState(AcdRouterConversationState state)
        {
            return false;
        }
    }
}

namespace Elderix.Routing.Common.WorkflowExtensions
{
    public class WaitForMergeExtension : WaitExtension
    {
        public override bool IsValidState(AcdRouterConversationState state)
        {
            return false;
        }
    }
}

namespace Elderix.Routing.Common.WorkflowExtensions
{
	/// <summary>
	/// Resumes only when the conversation reaches Completed.
	/// </summary>
	public class WaitForHangupExtension : WaitExtension
	{
		public override bool IsValidState(AcdRouterConversationState state)
		{
			return state == AcdRouterConversationState.Completed;
		}
	}
}

namespace Elderix.Routing.Common.WorkflowExtensions
{
	/// <summary>
	/// Resumes only on a Picked state.
	/// </summary>
	public class WaitForPickRequestExtension : WaitExtension
	{
		public override bool IsValidState(AcdRouterConversationState state)
		{
			return state == AcdRouterConversationState.Picked;
		}
	}
}

namespace Elderix.Routing.Common.WorkflowExtensions
{
	/// <summary>
	/// Each subclass instance holds at most one subscription, which is tied to the conversation and
	/// bookmark of its first callback request.
	/// </summary>
	public abstract class WaitExtension : IWorkflowInstanceExtension, IDisposable, IWaitExtension
	{
		/// <summary>
		/// Set by the first AddConversationManagerCallback, so later calls do not add a second
		/// subscription.
		/// </summary>
		bool mAddedCallback;
		IDisposable mDisposable;
	    WorkflowInstanceProxy mWorkflowInstanceProxy;
	    
		public abstract bool IsValidState( AcdRouterConversationState state );

		public IEnumerable<object> GetAdditionalExtensions()
		{
			return null;
		}

		public void SetInstance(WorkflowInstanceProxy instance)
		{
			mWorkflowInstanceProxy = instance;
		}

		/// <summary>
		/// The router, bookmark name and conversation id from the first call are captured; a later
		/// call for another conversation is ignored, so one instance waits on one conversation.
		/// </summary>
		public void AddConversationManagerCallback( IConversationRouterExtension acdRouterExtension, string bookmarkName, string conversationId)
		{
			if (!mAddedCallback)
			{
				mAddedCallback = true;
			    // The id is compared first, as an exact string match, and then the state. Every
			    // matching event starts a resume, so two Completed events for the same
			    // conversation begin two resumes of the bookmark.
			    mDisposable = acdRouterExtension.ConversationStateChanged	                
                    .Where(conv => conv.ConversationId == conversationId && IsValidState(conv.State))
                    .Subscribe(routerEvent =>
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
        
		public void Dispose()
		{
			// Null if no callback was ever added.
			if ( mDisposable != null )
			{
				mDisposable.Dispose();
			}
		}
	}
}
