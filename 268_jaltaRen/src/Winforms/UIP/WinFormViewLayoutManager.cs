/*
 * Lets a control configure its own UI when it implements IDynamicUI. Any other control is left
 * unchanged.
 */
using System;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using Microsoft.ApplicationBlocks.UIProcess;
using System.Windows.Forms;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.UIP {
	public class WinFormViewLayoutManager : ILayoutManager {
		#region ILayoutManager Members

		public void LayoutControls(Control parentControl) {
			IDynamicUI ctrl = parentControl as IDynamicUI;
			if (ctrl != null) {
				try {
					ctrl.ConfigureUI();
				}
				catch (Exception ex) {
					// The error is logged and swallowed, so a failing control does not stop the
					// layout.
					Logger.Log(Level.Error, "{0} {1} {2}", new object[] {ex.Message, ex.Source, ex.StackTrace});
				}
			}
		}

		#endregion
	}
}
