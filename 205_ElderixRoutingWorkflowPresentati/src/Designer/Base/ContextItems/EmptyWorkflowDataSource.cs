/*
 * Supplies a WorkflowDataSource with no workflow behind it. Its ID is the empty Guid, its XAML is
 * an empty string, it always reports read-only and never dirty, and every setter and save discards
 * its input.
 */
using System;
using System.Activities;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems
{
    /// <summary>
    /// Use if children designers are required, but no parent designer is required
    /// </summary>
    public class EmptyWorkflowDataSource : WorkflowDataSource
    {
        public override Guid ID
        {
            get
            {
                return Guid.Empty;
            }
        }

        public override string SourceXaml
        {
            get
            {
                return string.Empty;
            }

            set
            {
            }
        }

        public override bool IsReadOnly
        {
            get
            {
                return true;
            }

            set
            {
            }
        }

        public override bool IsDirty
        {
            get
            {
                return false;
            }

            set
            {
            }
        }

        /// <summary>
        /// The parameterless base constructor leaves the source object and property map null, so
        /// the base indexer returns null for every name.
        /// </summary>
        public EmptyWorkflowDataSource() { }

        protected override void OnSave()
        {
        }

        /// <summary>
        /// The base class throws here; this returns a blank ActivityBuilder instead.
        /// </summary>
        public override ActivityBuilder GenerateNewBuilder()
        {
            return new ActivityBuilder();
        }
    }
}
