/*
 * Extends the numeric up-down so each UpButton or DownButton call raises a matching event once the
 * base step has run, so handlers run after the step; the public On methods hand the event and its
 * arguments to EventsHelper.Fire.
 */
using System;
using jaltaRen.Common;
using Syncfusion.Windows.Forms.Tools;

namespace jaltaRen.CustomControls.CellModel
{
	public class CustomSyncfusionNumericUpDownExt : NumericUpDownExt
	{
		public event EventHandler UpButtonPressed;
		public event EventHandler DownButtonPressed;

		public void OnUpButtonPressed(object sender, EventArgs e)
		{
			EventsHelper.Fire(UpButtonPressed, sender, e);
		}

		public void OnDownButtonPressed(object sender, EventArgs e)
		{
			EventsHelper.Fire(DownButtonPressed, sender, e);
		}
		public override void UpButton()
		{
			base.UpButton();
			OnUpButtonPressed(this, System.EventArgs.Empty);
		}
		public override void DownButton()
		{
			base.DownButton();
			OnDownButtonPressed(this, System.EventArgs.Empty);
		}
	}
}
