/*
 * Defines an internal monitor controller that adds no behaviour of its own. It passes its
 * navigator to the MonitorController base and inherits everything else.
 */
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using System.Windows.Forms;


namespace jaltaRen.WinForms.Monitors
{
	internal class FloatSoftPhoneMonitorController : MonitorController
	{
		public FloatSoftPhoneMonitorController( Navigator navigator )
			: base( navigator )
		{

		}
	}
}
