using System;
using System.Windows.Forms;
using Xceed.Grid;
using jaltaRen.Common;

namespace jaltaRen.WinForms.Monitors
{
	/// <summary>
	/// The general page of a grid monitor's properties: which scroll bars the grid shows
	/// (XceedGridMonitorState.GridScrollBars, which the monitor gives its grid).
	/// </summary>
	public class Properties_GridSettings : UserControl, IPersistedControl
	{
		private readonly CheckBox cbHorizontalScroll = new CheckBox { Text = "Horizontal scroll bar", AutoSize = true, Left = 12, Top = 12 };
		private readonly CheckBox cbVerticalScroll = new CheckBox { Text = "Vertical scroll bar", AutoSize = true, Left = 12, Top = 40 };
		private XceedGridMonitorState m_state;

		public Properties_GridSettings()
		{
			ControlName = "Grid Settings";
			Controls.Add(cbHorizontalScroll);
			Controls.Add(cbVerticalScroll);
			cbHorizontalScroll.CheckedChanged += (s, e) => MakeDirty();
			cbVerticalScroll.CheckedChanged += (s, e) => MakeDirty();
		}

		public XceedGridMonitorState XceedGridMonitorState
		{
			get { return m_state; }
			set
			{
				m_state = value;
				if (value == null)
					return;
				// Forced variants show as plain checked boxes; the page is clean after loading.
				cbHorizontalScroll.Checked = (value.GridScrollBars & GridScrollBars.Horizontal) != 0;
				cbVerticalScroll.Checked = (value.GridScrollBars & GridScrollBars.Vertical) != 0;
				IsDirty = false;
			}
		}

		public event EventHandler ControlIsDirty;

		public bool IsDirty { get; set; }

		public string ControlName { get; set; }

		public void Save()
		{
			if (!IsDirty || m_state == null)
				return;
			m_state.GridScrollBars = (cbHorizontalScroll.Checked ? GridScrollBars.Horizontal : GridScrollBars.None)
			                         | (cbVerticalScroll.Checked ? GridScrollBars.Vertical : GridScrollBars.None);
			m_state.FireStateChanged("MonitorProperties");
		}

		public void Cancel()
		{
			IsDirty = false;
		}

		private void MakeDirty()
		{
			IsDirty = true;
			ControlIsDirty?.Invoke(this, EventArgs.Empty);
		}
	}
}
