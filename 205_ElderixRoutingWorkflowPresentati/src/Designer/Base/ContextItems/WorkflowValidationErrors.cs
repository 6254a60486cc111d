/*
 * Holds workflow validation errors grouped by Guid, as a ContextItem, and lets callers fetch the
 * errors for one ID. The indexer returns an empty list instead of null whenever no single group
 * matches. Dispose drops the grouped data.
 */
#region Imports

using System.Activities.Presentation;
using System.Activities.Presentation.Validation;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems
{
    /// <summary>
    /// A Context Item holding Workflow Validation errors
    /// </summary>
    public class WorkflowValidationErrors : ContextItem, IDisposable
    {
        #region Members
        /// <summary>
        /// The sequence is stored exactly as given, so a lazy query is evaluated again on each
        /// access.
        /// </summary>
        private IEnumerable<IGrouping<Guid, ValidationErrorInfo>> mErrorsById;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the Unique ID's of Validation errors
        /// </summary>
        public IEnumerable<Guid> IDs
        {
            // Yields one key for each group, in the source's order.
            get { return mErrorsById.Select(g => g.Key); }
        }

        public IEnumerable<ValidationErrorInfo> this[Guid ID]
        {
            get
            {
                if (mErrorsById != null)
                {
                    IEnumerable<IGrouping<Guid, ValidationErrorInfo>> sequence = mErrorsById.Where(g => g.Key == ID);
                    // An ID that appears in no group, or in more than one group, gives an empty
                    // list.
                    if (sequence.Count() == 1)
                    {
                        // ToList returns a separate list, so callers can change it without
                        // touching the stored groups.
                        return sequence.First().ToList();
                    }
                    else
                    {
                        return new List<ValidationErrorInfo>();
                    }
                }
                else
                {
                    return new List<ValidationErrorInfo>();
                }

            }
        }
        #endregion

        #region Constructors

        //Parameterless Constructor
        public WorkflowValidationErrors()
            : base()
        {
            mErrorsById = new List<IGrouping<Guid, ValidationErrorInfo>>();
        }

        public WorkflowValidationErrors(IEnumerable<IGrouping<Guid, ValidationErrorInfo>> source)
            : this()
        {
            // A null source is replaced with an empty list, so IDs and the indexer always have a
            // sequence to query.
            this.mErrorsById = source ?? new List<IGrouping<Guid, ValidationErrorInfo>>();
        }
        #endregion

        #region ContextItem Overrides
        /// <summary>
        /// Gets the Type of this ContextItem
        /// </summary>
        public override System.Type ItemType
        {
            get { return typeof(WorkflowValidationErrors); }
        }
        #endregion

        #region IDispose Implementation

        public void Dispose()
        {
            // After disposal the indexer returns empty lists through its null check.
            mErrorsById = null;
        }

        #endregion
    }
}
