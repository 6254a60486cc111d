using System.Windows.Forms;

namespace jaltaRen.CCS.Client.CustomControls
{
    public class DataGridViewSingleClick : DataGridView
    {
        /// <summary>
        /// Only the left-button double click message is dropped; every other message reaches the
        /// grid.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            //swallow the left button double click message so the grid only reacts to single clicks
            if (m.Msg != 515)
            {
                base.WndProc(ref m);
            }
        }
    }
}
