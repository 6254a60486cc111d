using System;

using System.Activities.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems
{
    /// <summary>
    /// Context item carrying a designer dependency of type T; each T is a distinct item type.
    /// </summary>
    public class WorkflowDesignerRequirement<T> : ContextItem, IDisposable
    {
        /// <summary>
        /// Property to expose the DataSource to pieces of the system needing to "do more" with it
        /// </summary>
        /// <remarks>Use sparingly, as this moves us farther from mvvm</remarks>
        public T DataSource { get { return mDataSource; } }
        private T mDataSource;

        public WorkflowDesignerRequirement()
            : base() { }

        public WorkflowDesignerRequirement(T requirementInformation)
        {
            this.mDataSource = requirementInformation;
        }

        public override Type ItemType { get { return typeof(WorkflowDesignerRequirement<T>); } }

        /// <summary>
        /// Disposing only drops the reference; the held object itself is not disposed.
        /// </summary>
        public void Dispose()
        {
            mDataSource = default(T);
        }
    }
}
