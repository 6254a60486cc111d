/*
 * Static grid cell model that holds a list of strings for lookup and creates a
 * StringSetLookupCellModelRenderer bound to this model.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using Syncfusion.Diagnostics;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
    public class StringSetLookupCellModel : GridStaticCellModel
    {
        private List<string> m_stringSet;
        public List<string> StringSet
        {
            get { return m_stringSet; }
        }

        public StringSetLookupCellModel(GridModel grid, List<string> stringSet) : base(grid)
        {
            // The list reference is stored as given, not copied, so later changes by the caller
            // show through StringSet.
            m_stringSet = stringSet;
        }

        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new StringSetLookupCellModelRenderer(control, this);
        }
    }
}
