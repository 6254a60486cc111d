/*
 * HandleActivity runs the Answer call of the workflow's IInteractiveActions extension
 * asynchronously and then either continues the flow or aborts the workflow. BeginExecute logs the
 * configured timeout and starts Answer through a delegate's BeginInvoke. EndExecute recovers that
 * delegate to collect the outcome. On success it schedules the next action; on a timeout, a caller
 * abandon or any other exception it aborts the workflow. AnswerActivity adds nothing to this
 * behaviour.
 */
using System;
using System.Activities;
using System.Diagnostics.CodeAnalysis;

using CommonMediaRecord = Elderix.Routing.Workflow.Common.Media.MediaRecord;

using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Activities.Base;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
	public abstract class HandleActivity : RoutingActivity
	{
		private readonly Action<IMediaRecord, TimeSpan> mPerformActionDelegate;
		private IInteractiveActions _mActions;
		private TimeSpan mTimeout;

		#region Constructor
		public HandleActivity()
		{
			mPerformActionDelegate = PerformAction;
			IsAsync = true;
		}
		#endregion

		protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
		{
			var actions = context.GetExtension<IInteractiveActions>();
			// Timeout holds milliseconds, so a value of 30000 becomes a 30-second TimeSpan that
			// Answer receives.
			var timeout = TimeSpan.FromMilliseconds(Timeout.Get(context));

			var message = string.Format("HandleActivity - Timeout [{0}]", Timeout.Get(context));
			TraceHelper.DbTraceLog(this, context, MediaRecord.Get(context), message);
			TraceHelper.ConversationLog(this, global::jaltaRen.Framework.Common.Logging.Level.Info, 
																		MediaRecord.Get(context), message);

			// The lambda captures the extension fetched above, and BeginInvoke runs Answer on a
			// pool thread. The runtime's callback and state pass through, so EndExecute is reached
			// once Answer returns or throws.
			Action<IMediaRecord, TimeSpan> performAction = (mediaRecord, time) => actions.Answer(mediaRecord, time);
			return performAction.BeginInvoke(MediaRecord.Get(context), timeout, callback, state);
		}

		private void PerformAction(IMediaRecord mediaRecord, TimeSpan timeout)
		{
			_mActions.Answer(mediaRecord, timeout);
		}

		protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
		{
			// BeginInvoke returned a Remoting AsyncResult whose AsyncDelegate is the action
			// started above. EndInvoke rethrows anything Answer threw, so the catch blocks below
			// see it. ScheduleNextAction runs only on success.
			try
			{
				((Action<IMediaRecord, TimeSpan>)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate).EndInvoke(result);
				ScheduleNextAction(context);
			}
			catch (TimeoutException)
			{
				TraceHelper.DbTraceError(this, context, MediaRecord.Get(context), "Timeout");
				TraceHelper.ConversationLog(this, Level.Info, MediaRecord.Get(context),
																		" {0} - Activity Timed out - Terminating workflow", this);
				// The workflow is aborted with an abandon exception carrying a timed-out message,
				// not with the TimeoutException itself.
				context.Abort(new MediaProviderCallAbandonedException("Activity Timed out!"));
			}
			catch (MediaProviderCallAbandonedException ae)
			{
				TraceHelper.DbTraceLog(this, context, MediaRecord.Get(context), "Caller Abandoned");
				TraceHelper.ConversationLog(this, Level.Warn, MediaRecord.Get(context),
																		"{0} - Caller has hung up the call - Terminating workflow", this);
				// The caller-abandoned exception is passed to Abort unchanged.
				context.Abort(ae);
			}
			catch (Exception e)
			{
				TraceHelper.DbTraceError(this, context, MediaRecord.Get(context), e);
				Log(context, e, true);
				context.Abort(e);
			}
		}
	}



	/// <summary>
	/// This activity will accept the initial routing request and move
	/// it to the active state.  It will be in that state until either
	/// a configured amount of time has passed or the media is 
	/// terminated (abandoned, gets routed out of the system, etc.)
	/// </summary>
	public sealed class AnswerActivity : HandleActivity
	{
		public AnswerActivity()
		{
		}
	}
}
