/*
 * Reports search progress to handlers with the query and elapsed time; CancelSearch starts false
 * and a handler may set it.
 */
using System;

namespace BrariTo.RAI
{
    public class RaiSearchStatusUpdateEventArgs : RaiEventArgs
    {
        internal RaiSearchStatusUpdateEventArgs(int logicalRecorder, RaiAbstractSearchQuery searchQuery, TimeSpan searchDuration)
            : base(logicalRecorder)
        {
            SearchQuery = searchQuery;
            CancelSearch = false;
            SearchDuration = searchDuration;
        }

        public RaiAbstractSearchQuery SearchQuery { get; private set; }

        public TimeSpan SearchDuration { get; private set; }
        
        public bool CancelSearch { get; set; }
    }
}
