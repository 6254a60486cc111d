/*
 * Conferences the caller to an agent, puts the agent on hold and runs the success branch while the
 * hold lasts, then cancels the hold once that branch completes. Execute waits synchronously on
 * each voice action. A failure in either step schedules the failure branch instead. OnHold
 * remembers the scheduled success branch instance so that OnChildActionCompleted can tell it apart
 * from other children. The activity may not be nested inside another of its kind, and it refuses
 * bookmark resumption.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class HoldStateActivity : ReportableActivity
    {
        /// <summary>
        /// Holds the success branch's activity instance while the agent is on hold; it stays null
        /// when the failure branch runs.
        /// </summary>
        readonly Variable<ActivityInstance> OnHold = new Variable<ActivityInstance>();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction SuccessBranch { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction FailureBranch { get; set; }
        
        public HoldStateActivity()
        {
            // Validation rejects a HoldStateActivity placed inside another HoldStateActivity.
            Constraints.Add(MetadataHelper.GetNestingConstraint<HoldStateActivity, HoldStateActivity>(
                    this,
                    "This Activity cannot be nested within a Hold State Activity"));
        }
        
        #region Override Methods

        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context);

            var mediaRecord = MediaRecord.Get(context);
            var voiceImpl = context.GetExtension<IVoiceActions>();
            try
            {
                Log(context, "Conferencing Caller...");
                // Wait blocks until the offer finishes; an exception here skips the hold step
                // entirely and lands in the outer catch.
                voiceImpl.OfferToAgent(mediaRecord, 10000).Wait();
                
                try
                {
                    Log(context, "Placing Agent on HOLD...");
                    voiceImpl.HoldCall(mediaRecord, HoldTypes.HOLD, 10000).Wait();
                    // Blocks the thread for one second after the hold request before the success
                    // branch is scheduled.
                    System.Threading.Thread.Sleep(1000); //Give Avaya 1 sec to setup the hold call.
                    // Only the success branch instance is stored, so only its completion leads to
                    // HOLD_CANCEL.
                    OnHold.Set(context, ScheduleNextAction(SuccessBranch, context));
                }
                catch (Exception exception)
                {
                    Log(context, exception, true);
                    Log(context, Level.Error, "HOLD Agent failed - scheduling FailureBranch");
                    // Here the conference succeeded but the hold failed; the failure branch is not
                    // stored in OnHold, so no hold cancel follows it.
                    ScheduleNextAction(FailureBranch, context);
                }
            }
            catch (Exception exception)
            {
                Log(context, exception, true);
                Log(context, Level.Error, "Conference Caller failed - scheduling FailureBranch");
                ScheduleNextAction(FailureBranch, context);
            }
        }

        protected override void OnChildActionCompleted(NativeActivityContext context, ActivityInstance completed)
        {
            base.OnChildActionCompleted(context, completed);

            var mediaRecord = MediaRecord.Get(context);
            var voiceImpl = context.GetExtension<IVoiceActions>();
            
            // Any other completed child, such as the failure branch, passes through without
            // touching the hold.
            if (completed == OnHold.Get(context))
            {
                try
                {
                    Log(context, "Removing HOLD on Agent...");
                    // Cleared before the cancel call, so a failed cancel still leaves no stale
                    // instance behind.
                    OnHold.Set(context, null);
                    voiceImpl.HoldCall(mediaRecord, HoldTypes.HOLD_CANCEL, 10000).Wait();
                }
                catch (Exception exception)
                {
                    Log(context, exception, true);
                    Log(context, Level.Error, "Remove HOLD failed");
                }
            }
        }
                        
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            // OnHold must be declared here for Get and Set on it to work at run time.
            metadata.AddImplementationVariable(OnHold);
        }
        
        #endregion

        #region Routing Workflow.Extensions.IBookmarkable Implementation

        /// <summary>
        /// Collects the branch handlers that implement IBookmarkable, success branch first;
        /// handlers that do not are skipped.
        /// </summary>
        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            List<IBookmarkable> list = new List<IBookmarkable>();

            if (SuccessBranch.Handler is IBookmarkable)
                list.Add((IBookmarkable)SuccessBranch.Handler);

            if (FailureBranch.Handler is IBookmarkable)
                list.Add((IBookmarkable)FailureBranch.Handler);
            
            return list;
        }

        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            // Resumption is always refused, even though GetBookmarkableChildren exposes the branch
            // handlers.
            throw new InvalidOperationException("Cannot Resume a HoldStateActivity or its immeadiate children");
        }

        #endregion
    }
}
