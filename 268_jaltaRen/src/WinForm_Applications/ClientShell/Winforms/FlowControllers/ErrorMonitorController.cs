/*
 * Declares no behaviour of its own: it only passes its Navigator to
 * DeviceControlMonitorController, so all of its behaviour is inherited.
 */
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;

using static jaltaRen.WinForm_Applications.ClientShell.Configuration.App;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.Framework.Common;
using jaltaRen.WinForms.Monitors;
using jaltaRen.ApplicationBlockExtensions.UIProcess;


namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.FlowControllers
{
	internal class ErrorMonitorController : DeviceControlMonitorController
	{
		/// <summary>
		/// The navigator is passed through unchanged, and the class is internal, so only this
		/// assembly can create it.
		/// </summary>
		public ErrorMonitorController(Navigator navigator) : base(navigator)
		{
		}
	}
}
