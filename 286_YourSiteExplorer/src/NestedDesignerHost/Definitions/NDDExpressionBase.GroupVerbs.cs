// The grouping handlers of NDDExpressionBase, behind its AND/OR verbs (this piece of the class stands
// nowhere in the tree); each definition whose items group overrides them, the others group nothing.
namespace YourSiteExplorer.NestedDesignerHost.Definitions
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public abstract partial class NDDExpressionBase<M, N, O, P>
        where M : IEnumerable<N>, ICollection, IEnumerable
    {
        /// <summary>Groups the selected items under AND.</summary>
        protected virtual void Group_AND(object sender, EventArgs e)
        {
        }

        /// <summary>Groups the selected items under OR.</summary>
        protected virtual void Group_OR(object sender, EventArgs e)
        {
        }
    }
}
