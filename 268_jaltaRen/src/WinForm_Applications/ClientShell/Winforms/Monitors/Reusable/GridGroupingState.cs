/*
 * Serializable holder for a list of grouping column-name lists; the list passed in is stored as
 * given, not copied.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable
{
    [Serializable]
    public class GridGroupingState
    {
        public List<List<string>> GridsGroupingColumns { get; private set; }

        public GridGroupingState(List<List<string>> aColumnColumnState)
        {
            GridsGroupingColumns = aColumnColumnState;
        }
    }
}
