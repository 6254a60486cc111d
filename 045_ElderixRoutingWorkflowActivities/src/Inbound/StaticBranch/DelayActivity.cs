/*
 * DelayActivity pauses the workflow by scheduling a built-in Delay child. The child's Duration is
 * bound to a private variable, and Execute copies the designer-set Duration into that variable at
 * run time. CacheMetadata registers the variable and child and flags zero or negative durations.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Activities;
using System.Activities.Hosting;
using System.Activities.Statements;
using System.Activities.XamlIntegration;
using System.Activities.Presentation;
using System.Activities.Presentation.View;
using System.Activities.Validation;

using jaltaRen.Framework.Common;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Properties;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
	/// <summary>
	/// This activity will cause the workflow engine to pause for the specified amount of time.
	/// </summary>
	public class DelayActivity : RoutingActivity
	{
		/// <summary>
		/// This property will identify the time to delay the workflow engine.
		/// </summary>
		[Category("Options")]
		[GlobalizedPropertyAttribute("Duration", Description = "Desc_Duration", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public TimeSpan Duration { get; set; }

		private Delay InnerDelay { get; set; }

		private Variable<TimeSpan> DurationVariable { get; set; }

		public DelayActivity()
		{
			IsAsync = false;
			Duration = TimeSpan.FromSeconds(2);
			DurationVariable = new Variable<TimeSpan>();
			// Duration is a plain TimeSpan property, not an argument, so the Delay reads it
			// through this variable rather than directly.
			InnerDelay = new Delay
			{
				Duration = new InArgument<TimeSpan>(DurationVariable)
			};
		}
		protected override void Execute(NativeActivityContext context)
		{
			base.Execute(context);

			// This must happen before the child is scheduled so the Delay sees this Duration
			// value.
			context.SetValue(DurationVariable, Duration);
			// The TimeSpan prints in its standard format; the default of two seconds shows as
			// 00:00:02.
			var message = string.Format("Delaying for {0} seconds...", Duration);
			TraceHelper.ConversationLog(this, global::jaltaRen.Framework.Common.Logging.Level.Info,
																		MediaRecord.Get(context), message);
			TraceHelper.DbTraceLog(this, context, MediaRecord.Get(context), message);
			context.ScheduleActivity(InnerDelay);
		}

		protected override void CacheMetadata(NativeActivityMetadata metadata)
		{
			base.CacheMetadata(metadata);
			// The runtime only lets this activity use a variable and child it has registered as
			// implementation members here.
			metadata.AddImplementationVariable(DurationVariable);
			metadata.AddImplementationChild(InnerDelay);
			Validate(metadata);
		}

		private void Validate(NativeActivityMetadata aMetadata)
		{
			// Only exactly zero matches, since a one-tick span has a nonzero TotalSeconds.
			// Negative spans fall to the second check, and the two-second default passes both.
			if (Duration.TotalSeconds == 0)
			{
				CacheError(aMetadata, Resources.DelayZeroWarning);
			}
			else if (Duration < TimeSpan.Zero)
			{
				CacheError(aMetadata, Resources.DelayNegativeWarning);
			}
		}
	}
}
