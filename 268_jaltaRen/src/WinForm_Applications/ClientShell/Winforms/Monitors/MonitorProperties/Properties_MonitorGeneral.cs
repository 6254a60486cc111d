/*
 * Edits a monitor's title and, for adherence timebars monitors only, their cell height. Load
 * copies values from MonitorState while the loading flag is set, so the change handlers stay
 * quiet. Later edits raise ControlIsDirty and set IsDirty, and Save writes the values back and
 * fires the state-changed notification.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Common;
using jaltaRen.WinForms.Monitors;
using jaltaRen.WinForms.Monitors.CCSMonitors;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties
{
	public partial class Properties_MonitorGeneral : UserControl, IMonitorPersistedControl 
	{
		/// <summary>
		/// True only while Load fills the editors, so those programmatic changes are not reported
		/// as user edits.
		/// </summary>
		private bool loading;

		public Properties_MonitorGeneral()
		{
			InitializeComponent();
			this.ControlName = Strings.MonitorTitleTitle;
		}

		private void txtTitle_TextChanged(object sender, EventArgs e)
		{
			if (loading)
				return;
			if (this.ControlIsDirty != null)
			{
				this.ControlIsDirty(this, null);
			}
			this.IsDirty = true;
		}

		private void numericUpDownColumnHeight_ValueChanged(object sender, EventArgs e)
		{
			if (loading)
				return;
			if( this.ControlIsDirty != null)
			{
				this.ControlIsDirty(this, null);
			}
			this.IsDirty = true;
		}

		#region IMonitorPersistedControl Members

		public event EventHandler ControlIsDirty;

        public MonitorState MonitorState { get; set; }

		[Localizable(true)]
		public string ControlName { get; set; }

		public bool IsDirty { get; set; }

		public void Cancel()
		{
		}

		public void Save()
		{
			if ( IsDirty )
			{
                // The title is written on every dirty save, even when only the cell height
                // changed.
                MonitorState.Title = txtTitle.Text;

                if ( MonitorState is AdherenceTimebarsMonitorState )						// cellheight only used by Timebars monitor
                    ( ( AdherenceTimebarsMonitorState )MonitorState ).CellHeight =
                        ( int )numericUpDownColumnHeight.Value;
                    
                MonitorState.FireStateChanged( "MonitorProperties" );
				// Cleared only after notification, so a Save with no edits since the last one
				// writes nothing.
				IsDirty = false;
			}
		}

		#endregion

		private void Properties_MonitorGeneral_Load( object sender, EventArgs e )
		{
            if ( MonitorState == null )
                throw new ArgumentException( "MonitorState must be set before loading this control" );

            loading = true;

            // set Title
            txtTitle.Text = MonitorState.Title;

            // only show Adherence related options in Adherence Timebars
            if ( MonitorState is AdherenceTimebarsMonitorState )
            {
                labelColumnHeight.Visible = true;
                numericUpDownColumnHeight.Visible = true;

                // CellHeight must lie within the editor's 14 to 10000 range, since NumericUpDown
                // rejects values outside Minimum and Maximum.
                numericUpDownColumnHeight.Value = ( ( AdherenceTimebarsMonitorState )MonitorState ).CellHeight;
            }

            loading = false;
        }
	}
}
