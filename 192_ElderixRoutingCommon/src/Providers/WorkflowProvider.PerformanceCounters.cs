/*
 * Keeps the workflow performance counters in step with three workflow events: a run, a customer
 * abandon and an abort. Each event has one private method that reads the workflow type and
 * platform type from the media record and then raises counters in several independent groups. Each
 * method first raises a total, then follows a platform-then-media chain and separate inbound and
 * outbound chains; runs and aborts also follow an in-queue chain. Count counters sit in instance
 * fields shared by all three methods, while run rates go through the static
 * SlidingWindowCounterHelper, which is keyed by counter group type. Exceptions inside each method
 * are logged rather than passed to the caller.
 */
using System;
using Elderix.Routing.Common.Performance;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;


namespace Elderix.Routing.Common.Providers
{
    public partial class WorkflowProvider : IWorkflowProvider
    {
        #region Performance Counter Methods

        /// <summary>
        /// Updates all the RUNWORKFLOW performance counters.
        /// </summary>
        private void UpdateRunWorkflowCounters(IMediaRecord mediaRecord)
        {
            // The try covers every step, so an exception part way through leaves the earlier
            // increments in place and skips the later ones; nothing is rolled back.
            try
            {
                // Both values are read before any counter moves, so a failed read leaves every
                // counter unchanged for this run.
                WorkflowType workflowType =
                    mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");

                PlatformType platformType =
                    mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>");

                // Every run that gets past the two reads raises this total, whatever its platform
                // or type. The group counts below can therefore add up to less than the total when
                // a type matches no branch.
                mWorkflowTotalCounters.Increment(
                    WorkflowTotalPerformanceCounters.TotalRunCount);

                // Counts are raised on instance fields, while rates go through the static helper,
                // one call per counter group. Every group in this method pairs the two calls, so
                // adding a group means adding both.
                SlidingWindowCounterHelper<WorkflowTotalPerformanceCounters>.Increment(
                    WorkflowTotalPerformanceCounters.TotalRunRate, "");

                // The media breakdown is either-or. A Elderix platform run counts only under
                // Elderix, whatever its workflow type. Other platforms are split by media, and a
                // type that matches none of the four helpers shows up only in the totals.
                if (platformType == PlatformType.Elderix)
                {
                    mWorkflowElderixCounters.Increment(
                        WorkflowElderixPerformanceCounters.ElderixRunCount);

                    SlidingWindowCounterHelper<WorkflowElderixPerformanceCounters>.Increment(
                        WorkflowElderixPerformanceCounters.ElderixRunRate, "");
                }
                else
                {
                    // The helpers are tried in this order and the first match wins. A type that
                    // satisfied two helpers would count only under the earlier one, so reordering
                    // this chain changes where such a type lands.
                    if (WorkflowTypeHelper.IsEmailType(workflowType))
                    {
                        mWorkflowEmailCounters.Increment(
                            WorkflowEmailPerformanceCounters.EmailRunCount);

                        SlidingWindowCounterHelper<WorkflowEmailPerformanceCounters>.Increment(
                            WorkflowEmailPerformanceCounters.EmailRunRate, "");
                    }
                    else if (WorkflowTypeHelper.IsChatType(workflowType))
                    {
                        mWorkflowChatCounters.Increment(
                            WorkflowChatPerformanceCounters.ChatRunCount);

                        SlidingWindowCounterHelper<WorkflowChatPerformanceCounters>.Increment(
                            WorkflowChatPerformanceCounters.ChatRunRate, "");
                    }
                    else if (WorkflowTypeHelper.IsOpenMediaType(workflowType))
                    {
                        mWorkflowOpenMediaCounters.Increment(
                            WorkflowOpenMediaPerformanceCounters.OpenMediaRunCount);

                        SlidingWindowCounterHelper<WorkflowOpenMediaPerformanceCounters>.Increment(
                            WorkflowOpenMediaPerformanceCounters.OpenMediaRunRate, "");
                    }
                    else if (WorkflowTypeHelper.IsSMSType(workflowType))
                    {
                        mWorkflowSMSCounters.Increment(
                            WorkflowSMSPerformanceCounters.SMSRunCount);

                        SlidingWindowCounterHelper<WorkflowSMSPerformanceCounters>.Increment(
                            WorkflowSMSPerformanceCounters.SMSRunRate, "");
                    }
                }

                // The direction chains are separate from the media chain above, so one run can
                // update the total, one media group, one inbound or outbound group and the
                // in-queue groups. For example, an EmailInbound run on a non-Elderix platform
                // raises the total, email and email-inbound counts, plus the matching rates. A
                // Elderix platform run counts here only as Inbound. Any other type falls through
                // to the per-media inbound branches below, even on the Elderix platform.
                if (platformType == PlatformType.Elderix &&
                    workflowType == WorkflowType.Voice)
                {
                    // Only the exact Voice value takes this branch. For example, an Elderix
                    // platform EmailInbound run counts under Elderix in the media chain above, but
                    // under EmailInbound here, because the Voice test fails and the next branch
                    // matches.
                    mWorkflowElderixInboundCounters.Increment(
                        WorkflowElderixInboundPerformanceCounters.ElderixInboundRunCount);

                    SlidingWindowCounterHelper<WorkflowElderixInboundPerformanceCounters>.Increment(
                        WorkflowElderixInboundPerformanceCounters.ElderixInboundRunRate, "");
                }
                else if (workflowType == WorkflowType.EmailInbound)
                {
                    // The platform is not checked again from here on, so runs of these four
                    // inbound types reach their exact-match branch on any platform. A type that
                    // matches none of them records nothing in this chain.
                    mWorkflowEmailInboundCounters.Increment(
                        WorkflowEmailInboundPerformanceCounters.EmailInboundRunCount);

                    SlidingWindowCounterHelper<WorkflowEmailInboundPerformanceCounters>.Increment(
                        WorkflowEmailInboundPerformanceCounters.EmailInboundRunRate, "");
                }
                else if (workflowType == WorkflowType.ChatInbound)
                {
                    mWorkflowChatInboundCounters.Increment(
                        WorkflowChatInboundPerformanceCounters.ChatInboundRunCount);

                    SlidingWindowCounterHelper<WorkflowChatInboundPerformanceCounters>.Increment(
                        WorkflowChatInboundPerformanceCounters.ChatInboundRunRate, "");
                }
                else if (workflowType == WorkflowType.OpenMediaInbound)
                {
                    mWorkflowOpenMediaInboundCounters.Increment(
                        WorkflowOpenMediaInboundPerformanceCounters.OpenMediaInboundRunCount);

                    SlidingWindowCounterHelper<WorkflowOpenMediaInboundPerformanceCounters>.Increment(
                        WorkflowOpenMediaInboundPerformanceCounters.OpenMediaInboundRunRate, "");
                }
                else if (workflowType == WorkflowType.SMSInbound)
                {
                    mWorkflowSMSInboundCounters.Increment(
                        WorkflowSMSInboundPerformanceCounters.SMSInboundRunCount);

                    SlidingWindowCounterHelper<WorkflowSMSInboundPerformanceCounters>.Increment(
                        WorkflowSMSInboundPerformanceCounters.SMSInboundRunRate, "");
                }

                // This is the outbound equivalent of the inbound chain above. On the Elderix
                // platform, any type the helper treats as outbound goes to the Elderix outbound
                // group. The per-media outbound branches are reached for every other case.
                if (platformType == PlatformType.Elderix &&
                    WorkflowTypeHelper.IsOutboundType(workflowType))
                {
                    // Here the helper decides whether a type is outbound, but the branches below
                    // use exact equality. For example, an Elderix platform EmailOutbound run goes
                    // here rather than to the email outbound group if the helper counts it as
                    // outbound.
                    mWorkflowElderixOutboundCounters.Increment(
                        WorkflowElderixOutboundPerformanceCounters.ElderixOutboundRunCount);

                    SlidingWindowCounterHelper<WorkflowElderixOutboundPerformanceCounters>.Increment(
                        WorkflowElderixOutboundPerformanceCounters.ElderixOutboundRunRate, "");
                }
                else if (workflowType == WorkflowType.EmailOutbound)
                {
                    // This chain is reached on any platform other than Elderix, or on Elderix when
                    // the helper says the type is not outbound. A matching type then counts under
                    // its own media outbound group.
                    mWorkflowEmailOutboundCounters.Increment(
                        WorkflowEmailOutboundPerformanceCounters.EmailOutboundRunCount);

                    SlidingWindowCounterHelper<WorkflowEmailOutboundPerformanceCounters>.Increment(
                        WorkflowEmailOutboundPerformanceCounters.EmailOutboundRunRate, "");
                }
                else if (workflowType == WorkflowType.ChatOutbound)
                {
                    mWorkflowChatOutboundCounters.Increment(
                        WorkflowChatOutboundPerformanceCounters.ChatOutboundRunCount);

                    SlidingWindowCounterHelper<WorkflowChatOutboundPerformanceCounters>.Increment(
                        WorkflowChatOutboundPerformanceCounters.ChatOutboundRunRate, "");
                }
                else if (workflowType == WorkflowType.OpenMediaOutbound)
                {
                    mWorkflowOpenMediaOutboundCounters.Increment(
                        WorkflowOpenMediaOutboundPerformanceCounters.OpenMediaOutboundRunCount);

                    SlidingWindowCounterHelper<WorkflowOpenMediaOutboundPerformanceCounters>.Increment(
                        WorkflowOpenMediaOutboundPerformanceCounters.OpenMediaOutboundRunRate, "");
                }
                else if (workflowType == WorkflowType.SMSOutbound)
                {
                    mWorkflowSMSOutboundCounters.Increment(
                        WorkflowSMSOutboundPerformanceCounters.SMSOutboundRunCount);

                    SlidingWindowCounterHelper<WorkflowSMSOutboundPerformanceCounters>.Increment(
                        WorkflowSMSOutboundPerformanceCounters.SMSOutboundRunRate, "");
                }

                // The in-queue total uses the helper, not the two exact matches below, and does
                // not depend on the platform. A type the helper calls in-queue that is neither
                // EmailInqueue nor ChatInqueue raises only this total.
                if (WorkflowTypeHelper.IsInqueueType(workflowType))
                {
                    mWorkflowTotalInqueueCounters.Increment(
                        WorkflowTotalInqueuePerformanceCounters.TotalInqueueRunCount);

                    SlidingWindowCounterHelper<WorkflowTotalInqueuePerformanceCounters>.Increment(
                        WorkflowTotalInqueuePerformanceCounters.TotalInqueueRunRate, "");
                }

                // This is a separate if, not an else, so one EmailInqueue or ChatInqueue run
                // raises both the in-queue total above and its own group. Email and chat are the
                // only in-queue groups here.
                if (workflowType == WorkflowType.EmailInqueue)
                {
                    mWorkflowEmailInqueueCounters.Increment(
                        WorkflowEmailInqueuePerformanceCounters.EmailInqueueRunCount);

                    SlidingWindowCounterHelper<WorkflowEmailInqueuePerformanceCounters>.Increment(
                        WorkflowEmailInqueuePerformanceCounters.EmailInqueueRunRate, "");
                }
                else if (workflowType == WorkflowType.ChatInqueue)
                {
                    mWorkflowChatInqueueCounters.Increment(
                        WorkflowChatInqueuePerformanceCounters.ChatInqueueRunCount);

                    SlidingWindowCounterHelper<WorkflowChatInqueuePerformanceCounters>.Increment(
                        WorkflowChatInqueuePerformanceCounters.ChatInqueueRunRate, "");
                }
            }
            catch (InvalidOperationException ioe)
            {
                // An InvalidOperationException is logged as a warning with only its message and
                // this instance's string form. No stack trace is written, and the method returns
                // normally.
                Logger.Log(Level.Warn, "{0} - Failed to update performance counter: {1}",
                    this, ioe.Message);
            }
            catch (Exception exc)
            {
                // Any other exception is logged whole and also swallowed, so a counter failure
                // does not stop the caller's workflow handling.
                Logger.Log(exc);
            }
        }

        /// <summary>
        /// Update the CUSTOMERABANDONED performance counters.
        /// </summary>
        private void UpdateCustomerAbandonedCounters(IMediaRecord mediaRecord)
        {
            // This has the same structure as the run update, but with counts only. No
            // sliding-window rate is updated and there is no in-queue chain, so an in-queue
            // abandon appears in the total and in any media or direction group it matches, but in
            // no in-queue group.
            try
            {
                // As in the run update, both reads happen before the first increment.
                WorkflowType workflowType =
                    mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");

                PlatformType platformType =
                    mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>");

                // Every abandon whose reads succeed is counted here, even when no group below
                // matches.
                mWorkflowTotalCounters.Increment(
                    WorkflowTotalPerformanceCounters.TotalCustomerAbandonedCount);

                // This uses the same platform-first split as the run counters. Elderix platform
                // abandons go only to the Elderix group, and non-Elderix ones go to the first
                // matching media group.
                if (platformType == PlatformType.Elderix)
                {
                    mWorkflowElderixCounters.Increment(
                        WorkflowElderixPerformanceCounters.ElderixCustomerAbandonedCount);
                }
                else
                {
                    if (WorkflowTypeHelper.IsEmailType(workflowType))
                    {
                        mWorkflowEmailCounters.Increment(
                            WorkflowEmailPerformanceCounters.EmailCustomerAbandonedCount);
                    }
                    else if (WorkflowTypeHelper.IsChatType(workflowType))
                    {
                        mWorkflowChatCounters.Increment(
                            WorkflowChatPerformanceCounters.ChatCustomerAbandonedCount);
                    }
                    else if (WorkflowTypeHelper.IsOpenMediaType(workflowType))
                    {
                        mWorkflowOpenMediaCounters.Increment(
                            WorkflowOpenMediaPerformanceCounters.OpenMediaCustomerAbandonedCount);
                    }
                    else if (WorkflowTypeHelper.IsSMSType(workflowType))
                    {
                        mWorkflowSMSCounters.Increment(
                            WorkflowSMSPerformanceCounters.SMSCustomerAbandonedCount);
                    }
                }

                // Direction is recorded independently of media, following the same rules as the
                // run counters. On the Elderix platform, only the plain Inbound type uses the
                // Elderix inbound group.
                if (platformType == PlatformType.Elderix &&
                    workflowType == WorkflowType.Voice)
                {
                    // The test is on the exact Voice value. An Elderix platform abandon of any
                    // other inbound type falls through to the per-media branches below.
                    mWorkflowElderixInboundCounters.Increment(
                        WorkflowElderixInboundPerformanceCounters.ElderixInboundCustomerAbandonedCount);
                }
                else if (workflowType == WorkflowType.EmailInbound)
                {
                    mWorkflowEmailInboundCounters.Increment(
                        WorkflowEmailInboundPerformanceCounters.EmailInboundCustomerAbandonedCount);
                }
                else if (workflowType == WorkflowType.ChatInbound)
                {
                    mWorkflowChatInboundCounters.Increment(
                        WorkflowChatInboundPerformanceCounters.ChatInboundCustomerAbandonedCount);
                }
                else if (workflowType == WorkflowType.OpenMediaInbound)
                {
                    mWorkflowOpenMediaInboundCounters.Increment(
                        WorkflowOpenMediaInboundPerformanceCounters.OpenMediaInboundCustomerAbandonedCount);
                }
                else if (workflowType == WorkflowType.SMSInbound)
                {
                    mWorkflowSMSInboundCounters.Increment(
                        WorkflowSMSInboundPerformanceCounters.SMSInboundCustomerAbandonedCount);
                }

                // Elderix platform abandons of any outbound type go to the Elderix outbound group.
                // Other outbound types are matched one media at a time.
                if (platformType == PlatformType.Elderix &&
                    WorkflowTypeHelper.IsOutboundType(workflowType))
                {
                    // On the Elderix platform the outbound test comes from the helper. Whether an
                    // Elderix abandon is also counted as outbound, including one already counted
                    // as inbound above, therefore depends on that helper.
                    mWorkflowElderixOutboundCounters.Increment(
                        WorkflowElderixOutboundPerformanceCounters.ElderixOutboundCustomerAbandonedCount);
                }
                else if (workflowType == WorkflowType.EmailOutbound)
                {
                    mWorkflowEmailOutboundCounters.Increment(
                        WorkflowEmailOutboundPerformanceCounters.EmailOutboundCustomerAbandonedCount);
                }
                else if (workflowType == WorkflowType.ChatOutbound)
                {
                    mWorkflowChatOutboundCounters.Increment(
                        WorkflowChatOutboundPerformanceCounters.ChatOutboundCustomerAbandonedCount);
                }
                else if (workflowType == WorkflowType.OpenMediaOutbound)
                {
                    mWorkflowOpenMediaOutboundCounters.Increment(
                        WorkflowOpenMediaOutboundPerformanceCounters.OpenMediaOutboundCustomerAbandonedCount);
                }
                else if (workflowType == WorkflowType.SMSOutbound)
                {
                    mWorkflowSMSOutboundCounters.Increment(
                        WorkflowSMSOutboundPerformanceCounters.SMSOutboundCustomerAbandonedCount);
                }
            }
            catch (InvalidOperationException ioe)
            {
                // Same handling as in the run update: a warning carrying only the message.
                Logger.Log(Level.Warn, "{0} - Failed to update performance counter: {1}",
                    this, ioe.Message);
            }
            catch (Exception exc)
            {
                // Other exceptions are logged whole and swallowed here as well.
                Logger.Log(exc);
            }
        }

        /// <summary>
        /// Update the ABORTWORKFLOW performance counters.
        /// </summary>
        private void UpdateAbortedWorkflowCounters(IMediaRecord mediaRecord)
        {
            // Aborts follow the same chains as runs, including the in-queue ones, but raise counts
            // only; no rate counter moves.
            try
            {
                WorkflowType workflowType =
                    mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");

                PlatformType platformType =
                    mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>");

                // Every abort whose two reads succeed raises this total. The total can therefore
                // exceed the sum of the media groups when a non-Elderix type matches none of the
                // four helpers.
                mWorkflowTotalCounters.Increment(
                    WorkflowTotalPerformanceCounters.TotalAbortedCount);

                // The split is platform first, then media, as for runs and abandons. An Elderix
                // platform abort counts in the Elderix group whatever its type.
                if (platformType == PlatformType.Elderix)
                {
                    mWorkflowElderixCounters.Increment(
                        WorkflowElderixPerformanceCounters.ElderixAbortedCount);
                }
                else
                {
                    if (WorkflowTypeHelper.IsEmailType(workflowType))
                    {
                        mWorkflowEmailCounters.Increment(
                            WorkflowEmailPerformanceCounters.EmailAbortedCount);
                    }
                    else if (WorkflowTypeHelper.IsChatType(workflowType))
                    {
                        mWorkflowChatCounters.Increment(
                            WorkflowChatPerformanceCounters.ChatAbortedCount);
                    }
                    else if (WorkflowTypeHelper.IsOpenMediaType(workflowType))
                    {
                        mWorkflowOpenMediaCounters.Increment(
                            WorkflowOpenMediaPerformanceCounters.OpenMediaAbortedCount);
                    }
                    else if (WorkflowTypeHelper.IsSMSType(workflowType))
                    {
                        mWorkflowSMSCounters.Increment(
                            WorkflowSMSPerformanceCounters.SMSAbortedCount);
                    }
                }

                // Only Elderix with the exact Voice type goes to the Elderix inbound group. Other
                // inbound types, on any platform, are matched one media at a time below.
                if (platformType == PlatformType.Elderix &&
                    workflowType == WorkflowType.Voice)
                {
                    mWorkflowElderixInboundCounters.Increment(
                        WorkflowElderixInboundPerformanceCounters.ElderixInboundAbortedCount);
                }
                else if (workflowType == WorkflowType.EmailInbound)
                {
                    mWorkflowEmailInboundCounters.Increment(
                        WorkflowEmailInboundPerformanceCounters.EmailInboundAbortedCount);
                }
                else if (workflowType == WorkflowType.ChatInbound)
                {
                    mWorkflowChatInboundCounters.Increment(
                        WorkflowChatInboundPerformanceCounters.ChatInboundAbortedCount);
                }
                else if (workflowType == WorkflowType.OpenMediaInbound)
                {
                    mWorkflowOpenMediaInboundCounters.Increment(
                        WorkflowOpenMediaInboundPerformanceCounters.OpenMediaInboundAbortedCount);
                }
                else if (workflowType == WorkflowType.SMSInbound)
                {
                    mWorkflowSMSInboundCounters.Increment(
                        WorkflowSMSInboundPerformanceCounters.SMSInboundAbortedCount);
                }

                // On Elderix the helper decides what is outbound; elsewhere the exact type does,
                // as in the other two updates. A change here should be made in all three methods
                // so that run, abandon and abort counts stay split the same way.
                if (platformType == PlatformType.Elderix &&
                    WorkflowTypeHelper.IsOutboundType(workflowType))
                {
                    mWorkflowElderixOutboundCounters.Increment(
                        WorkflowElderixOutboundPerformanceCounters.ElderixOutboundAbortedCount);
                }
                else if (workflowType == WorkflowType.EmailOutbound)
                {
                    mWorkflowEmailOutboundCounters.Increment(
                        WorkflowEmailOutboundPerformanceCounters.EmailOutboundAbortedCount);
                }
                else if (workflowType == WorkflowType.ChatOutbound)
                {
                    mWorkflowChatOutboundCounters.Increment(
                        WorkflowChatOutboundPerformanceCounters.ChatOutboundAbortedCount);
                }
                else if (workflowType == WorkflowType.OpenMediaOutbound)
                {
                    mWorkflowOpenMediaOutboundCounters.Increment(
                        WorkflowOpenMediaOutboundPerformanceCounters.OpenMediaOutboundAbortedCount);
                }
                else if (workflowType == WorkflowType.SMSOutbound)
                {
                    mWorkflowSMSOutboundCounters.Increment(
                        WorkflowSMSOutboundPerformanceCounters.SMSOutboundAbortedCount);
                }

                // As for runs, the in-queue total depends on the helper and the two groups below
                // on exact matches, so one abort can raise both.
                if (WorkflowTypeHelper.IsInqueueType(workflowType))
                {
                    mWorkflowTotalInqueueCounters.Increment(
                        WorkflowTotalInqueuePerformanceCounters.TotalInqueueAbortedCount);
                }

                // Any other type the helper calls in-queue stops at the total above.
                if (workflowType == WorkflowType.EmailInqueue)
                {
                    mWorkflowEmailInqueueCounters.Increment(
                        WorkflowEmailInqueuePerformanceCounters.EmailInqueueAbortedCount);
                }
                else if (workflowType == WorkflowType.ChatInqueue)
                {
                    mWorkflowChatInqueueCounters.Increment(
                        WorkflowChatInqueuePerformanceCounters.ChatInqueueAbortedCount);
                }
            }
            catch (InvalidOperationException ioe)
            {
                // The warning carries only the message, and the abort handling then returns
                // normally.
                Logger.Log(Level.Warn, "{0} - Failed to update performance counter: {1}",
                    this, ioe.Message);
            }
            catch (Exception exc)
            {
                // Other exceptions are logged whole, and the method returns without rethrowing.
                Logger.Log(exc);
            }
        }

        #endregion
    }
}
