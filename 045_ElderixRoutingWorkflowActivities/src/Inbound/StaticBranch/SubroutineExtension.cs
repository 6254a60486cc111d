using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Activities;
using System.Activities.Hosting;

using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;



namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
	/// <summary>
	/// This is a workflow engine class.
	/// </summary>
	/// <remarks>
	/// This class handles the requesting and handling of Subroutine activity
	/// switching.
	/// </remarks>
	public class SubroutineExtension : IWorkflowInstanceExtension
	{
		#region Constructor
		/// <summary>
		/// Each SubroutineExtension holds its own request table, so pending GoTo requests belong to
		/// one workflow instance and are never shared between instances.
		/// </summary>
		public SubroutineExtension()
		{
			// Keyed by activity instance reference: one pending GoTo per SubroutineActivity at a
			// time, mapped to the bookmark it should transfer to.
			mRequests = new Dictionary<SubroutineActivity, IBookmarkExtension>();
		}
		#endregion

		#region GoTo

		/// <summary>
		/// This method will record an active Subroutine activity request to GoTo
		/// another location.
		/// </summary>
		/// <param name="instance">Identifies the requesting subroutine activity
		/// instance.
		/// </param>
		/// <param name="target">The bookmark extension object to transfer to.</param>
		public void RequestGoTo(SubroutineActivity instance, IBookmarkExtension target)
		{
			// A second request from the same activity before the first is handled is rejected
			// rather than overwriting the earlier target.
			if (!GoToRequestedBy(instance))
			{
				mRequests.Add(instance, target);
				return;
			}

			// Reached only when a request is already pending; the caller must let
			// HandleRequestedGoTo consume it before asking again.
			throw new InvalidOperationException(
				string.Format("SubroutineActivity '{0}' has already requested a GoTo operation", instance.SystemName));
		}

		/// <summary>
		/// This method will handle the actual GoTo request processing.
		/// </summary>
		/// <param name="instance">The active subroutine activity to process.</param>
		/// <param name="context">
		/// The event bookmark "context" used to transfer to another bookmark.
		/// </param>
		public void HandleRequestedGoTo(SubroutineActivity instance, NativeActivityContext context)
		{
			// Does nothing when no request is pending, so calling this after every subroutine step
			// is harmless.
			if (GoToRequestedBy(instance))
			{
				var target = mRequests[instance];
				// The request is removed before resuming, so a failed resume is not retried on the
				// next call and the activity may request again.
				mRequests.Remove(instance);

				// A jump back to the parent workflow skips path tracing and the reset of target
				// state; only the resume below is shared.
				if (target is ParentWorkflowBookmark)
				{
					TraceHelper.ConversationLog(instance, global::jaltaRen.Framework.Common.Logging.Level.Info,
					                            instance.MediaRecord.Get(context),
					                            "Performing GoTo Parent Workflow operation...");
				}
				else
				{
					TraceHelper.ConversationLog(instance, global::jaltaRen.Framework.Common.Logging.Level.Info,
					                            instance.MediaRecord.Get(context),
					                            "Performing GoTo operation...");
					TraceHelper.ConversationLog(instance, global::jaltaRen.Framework.Common.Logging.Level.Info,
					                            instance.MediaRecord.Get(context),
					                            string.Format("Current:{0}", BookmarkExtension.GetPath(context, instance.Bookmark)));
					TraceHelper.ConversationLog(instance, global::jaltaRen.Framework.Common.Logging.Level.Info,
					                            instance.MediaRecord.Get(context),
					                            string.Format("Target:{0}", BookmarkExtension.GetPath(context, target)));
					// Looks up the target activity so its internal state can be reset relative to
					// the current bookmark's index before control moves to it.
					var activity = BookmarkExtension.GetActivityByBookmarkID(context, target.BookmarkID.ToString());

					instance.EvaluateResetInternalStateOnTargetActivity(activity, context,
					                                                    BookmarkExtension.GetIndex(
					                                                    	context, instance.Bookmark),
					                                                    instance.ResetRepeatCount);
				}
				// Resumption failure is only logged; no exception is thrown and the request has
				// already been cleared.
				var result = BookmarkExtension.Resume(context, target);
				if (result != BookmarkResumptionResult.Success)
				{
					TraceHelper.ConversationLog(instance, global::jaltaRen.Framework.Common.Logging.Level.Error,
					                            instance.MediaRecord.Get(context),
					                            string.Format("GoTo Failed [{0}]", result));
				}
			}
		}

		/// <summary>
		/// This method evaluates if the specified subroutine activity instance
		/// has a pending activity GoTo request.
		/// </summary>
		/// <param name="instance">Identifies the subroutine instance to check</param>
		/// <returns>True if pending GoTo request</returns>
		public bool GoToRequestedBy(SubroutineActivity instance)
		{
			return mRequests.ContainsKey(instance);
		}

		#endregion GoTo

		#region IWorkflowInstanceExtension Members

		/// <summary>
		/// This extension brings no further extensions with it.
		/// </summary>
		public IEnumerable<object> GetAdditionalExtensions()
		{
			yield break;
		}

		/// <summary>
		/// Called by the workflow host when the extension is attached to an instance.
		/// </summary>
		public void SetInstance(WorkflowInstanceProxy instance)
		{
			mWorkflowInstance = instance;
		}

		#endregion
		
		private WorkflowInstanceProxy mWorkflowInstance;
		private readonly Dictionary<SubroutineActivity, IBookmarkExtension> mRequests;
	}
}
