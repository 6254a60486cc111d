/*
 * Validates offer-to-agent-group activities inside the workflow tree given as ActivityTree. It
 * looks at each distinct SequenceActivity that directly holds an OfferToAgentGroupBase. Within
 * such a sequence, every OfferToAgentGroupActivity is checked for nested offers and for an
 * AnsweringAgentGroup shared with another one. Then the offer positioned last in the sequence, if
 * it allows overflow, must be followed by a transfer or interflow. All problems are added to the
 * constraint context as validation errors carrying the offending activity's ID after a tab.
 */
using System;
using System.Linq;
using System.Activities;
using System.Activities.Validation;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Inqueue;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Activities.Properties;
using System.Collections.Generic;

namespace Elderix.Routing.Workflow.Activities
{
    /// <summary>
    /// Verifies constraints on <see cref="InqueueWorkflowCanvas"/> activities.
    /// </summary>
    /// <remarks>
    /// Constraints include, nested <see cref="OfferToAgentGroupBase"/> and duplicate AnsweringAgentGroups.
    /// </remarks>
    public class InqueueWorkflowCanvasConstraints : NativeActivity
    {
        /// <summary>
        /// Gets and sets the canvas being validated.
        /// </summary>
        public InArgument<InqueueWorkflowCanvas> Activity { get; set; }

        /// <summary>
        /// Gets and sets the activities of the workflow tree.
        /// </summary>
        public InArgument<IEnumerable<Activity>> ActivityTree { get; set; }

        /// <summary>
        /// Caches the Metadata.
        /// </summary>
        /// <param name="metadata">The Metadata cache.</param>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // Only the two arguments bound here are registered, because base.CacheMetadata is not
            // called.
            System.Collections.ObjectModel.Collection<RuntimeArgument> Arguments = new System.Collections.ObjectModel.Collection<RuntimeArgument>();

            RuntimeArgument activity = new RuntimeArgument("Activity", typeof(InqueueWorkflowCanvas), ArgumentDirection.In);
            metadata.Bind(this.Activity, activity);
            Arguments.Add(activity);

            RuntimeArgument activityTree = new RuntimeArgument("ActivityTree", typeof(IEnumerable<Activity>), ArgumentDirection.In);
            metadata.Bind(this.ActivityTree, activityTree);
            Arguments.Add(activityTree);

            metadata.SetArgumentsCollection(Arguments);
        }

        /// <summary>
        /// Validates the offer to agent group activities of each sequence.
        /// </summary>
        /// <param name="context">The Activity Context.</param>
        protected override void Execute(NativeActivityContext context)
        {
            InqueueWorkflowCanvas iwc = Activity.Get(context);

            // The Any filter ensures every visited sequence has at least one offer, so
            // orderedList.Last() below always has an element.
            foreach (var sequence in ActivityTree.Get(context).OfType<SequenceActivity>().Where(s => s.Activities.Any(child => child is OfferToAgentGroupBase)).Distinct())
            {
                // Includes every OfferToAgentGroupBase subtype. The nesting and duplicate checks
                // below narrow this to OfferToAgentGroupActivity, but the overflow check uses all
                // of them.
                var otags = sequence.Activities.OfType<OfferToAgentGroupBase>();
                foreach (var otag in otags.OfType<OfferToAgentGroupActivity>())
                {
                    foreach (var child in WorkflowInspectionServices.GetActivities(otag))
                    {
                        // This looks one level below each direct child, so an offer found among
                        // the grandchildren of otag counts as nested.
                        if (WorkflowInspectionServices.GetActivities(child).Any(a => a is OfferToAgentGroupBase))
                        {
                            Constraint.AddValidationError(context, new ValidationError(
                            string.Format(
                            "{0}\t{1}"
                            , Resources.ErrorNestedOTAG, otag.ID)));
                            // Stops after the first hit, so each otag gets at most one nesting
                            // error.
                            break;
                        }
                    }

                    // Both members of a duplicate pair match this test, so two offers sharing a
                    // group produce two errors, one per ID.
                    if (otags.OfType<OfferToAgentGroupActivity>().Any(a => a != otag && a.AnsweringAgentGroup == otag.AnsweringAgentGroup))
                    {
                        Constraint.AddValidationError(context, new ValidationError(
                            string.Format(
                            "{0}\t{1}"
                            , Resources.ErrorOfferToAgentGroupDuplicateAnsweringAgentGroups, otag.ID)
                            , false
                            , "AnsweringAgentGroup"));
                    }
                }

                // Sorts by position in the sequence, so Last() is the offer placed furthest down,
                // not the last one enumerated.
                var orderedList = otags.OrderBy(otag => sequence.Activities.IndexOf(otag)).ToList();

                if (!orderedList.Last().DoNotAllowOverflow)
                {
                    int lastOTAGindex = sequence.Activities.IndexOf(orderedList.Last());
                    // The cast yields null when the timeout handler is not a SequenceActivity, and
                    // then only activities after the offer in the outer sequence count.
                    var timeoutHandler = orderedList.Last().TimeoutBranch.Handler as SequenceActivity;
                    // The check passes if an InQueueTransferActivity sits later in the sequence or
                    // anywhere in the timeout handler. The next line applies the same test to
                    // InterflowActivity. For the sequence [offer A, play, offer B], where B allows
                    // overflow and nothing follows index 2 or sits in B's handler, a warning is
                    // raised for B.
                    bool validated = sequence.Activities.OfType<InQueueTransferActivity>().Where(inq => inq != null && sequence.Activities.IndexOf(inq) > lastOTAGindex).Any() || (timeoutHandler != null && timeoutHandler.Activities.OfType<InQueueTransferActivity>().Any());
                    validated |= sequence.Activities.OfType<InterflowActivity>().Where(inter => inter != null && sequence.Activities.IndexOf(inter) > lastOTAGindex).Any() || (timeoutHandler != null && timeoutHandler.Activities.OfType<InterflowActivity>().Any());

                    if (!validated)
                    {
                        // Passing true makes this a warning rather than an error, attached to the
                        // DoNotAllowOverflow property.
                        Constraint.AddValidationError(context, new ValidationError(
                            string.Format(
                            "{0}\t{1}"
                            , Resources.ErrorOfferToAgentGroupDoNotAllowOverflowSequence, orderedList.Last().ID)
                            , true
                            , "DoNotAllowOverflow"));
                    }
                }
            }
        }
    }
}
