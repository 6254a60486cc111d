using jaltaRen.Common;
using System;
using System.Windows.Forms;

namespace jaltaRen.CustomControls
{
    /// <summary>
    /// Base class for pop-up editors; Added means the user confirmed a choice, and LeaveUserControl
    /// means the pop-up was hidden.
    /// </summary>
    public class CellUserControl : UserControl
    {
        public event EventHandler Added;
        public event EventHandler LeaveUserControl;

        /// <summary>
        ///  Fire Added Event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ea"></param>
        protected void FireAddedEvent(object sender, EventArgs ea)
        {
            // Raising the event with no handlers attached is left to EventsHelper.
            EventsHelper.Fire(Added, sender, ea);
        }

        /// <summary>
        /// Fire LeaveUserControl Event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ea"></param>
        protected void FireLeaveUserControlEvent(object sender, EventArgs ea)
        {
            EventsHelper.Fire(LeaveUserControl, sender, ea);
        }
    }
}
