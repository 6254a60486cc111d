/*
 * Mutable tally for a tree node. It counts children and descendants, in total and selected, with
 * and without parent nodes, plus added, modified and deleted ones. Every field starts at zero.
 */
using System;

namespace YourSiteExplorer.Controls
{
    public struct DSYourSiteSyncTreeNodeInfo
    {
        public Int32 TotalChildren;
        public Int32 TotalSelectedChildren;
        public Int32 TotalDesendants;
        public Int32 TotalSelectedDesendants;
        public Int32 TotalDesendantsMinusParentNodes;
        public Int32 TotalSelectedDesendantsMinusParentNodes;
        public Int32 TotalAddedChildren;
        public Int32 TotalAddedDesendants;
        public Int32 TotalModifiedChildren;
        public Int32 TotalModifiedDesendants;
        public Int32 TotalDeletedChildren;
        public Int32 TotalDeletedDesendants;
    }
}
