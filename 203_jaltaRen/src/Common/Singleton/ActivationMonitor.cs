using System;
using System.Windows.Forms;

namespace jaltaRen.Common.Singleton
{
    /// <summary>
    /// Enable/disable singleton application.
    /// </summary>
	public class ActivationMonitor : MarshalByRefObject
	{
		#region ActivateApplication
        /// <summary>
        /// Activate first launched application
        /// and enable singleton behavior
        /// </summary>
		public void ActivateApplication()
		{
			var form = SingletonApp.MainForm;
            // A disposed or missing main form means there is nothing to bring forward.
            if (form != null && !form.IsDisposed)
            {
                if (form.WindowState == FormWindowState.Minimized)
                {
                    // Invoke restores the window on the form's own thread, because this call can
                    // arrive on another thread.
                    form.Invoke((Action)(() => form.WindowState = FormWindowState.Normal));
                }
                EventsHelper.Fire(new Action(form.Activate));
            }
		}
		#endregion
	}
}
