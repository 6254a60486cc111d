/*
 * Mutable tally of a tree node's children and descendants, in total and selected, with and without
 * parent nodes.
 */
using System;

namespace YourSiteExplorer.Controls
{
    public struct NodeCountInfo
    {
        public Int32 TotalChildren;
        public Int32 TotalSelectedChildren;
        public Int32 TotalDesendants;
        public Int32 TotalSelectedDesendants;
        public Int32 TotalDesendantsMinusParentNodes;
        public Int32 TotalSelectedDesendantsMinusParentNodes;
    }
}
