/*
 * Edits how a by-period chart monitor lays out its time axis: one of three radio options, an hours
 * count, an intervals count and a fixed start time. The host must set MonitorState before the
 * control loads. Load copies the state's values into the editors and only then wires their change
 * events, so filling the editors never marks the control dirty. Later edits raise ControlIsDirty
 * and set IsDirty, and Save writes the editor values back to the state and fires its state-changed
 * notification, doing nothing when no edit was made.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WinForms.Monitors;
using jaltaRen.WinForms.Monitors.Charts;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties
{
    public partial class Properties_ChartTimeInterval : UserControl, IMonitorPersistedControl
    {
        public Properties_ChartTimeInterval( )
        {
            InitializeComponent( );
            ControlName = Strings.TimeIntervalControlTitle;
        }

		public event EventHandler ControlIsDirty;

        [Localizable( true )]
        public string ControlName { get; set; }
        public bool IsDirty { get; set; }
        public MonitorState MonitorState { get; set; }

        /// <summary>
        /// Every access casts MonitorState, so the state must implement IByPeriodChartMonitorState;
        /// a state of another type makes the cast throw InvalidCastException.
        /// </summary>
        private IByPeriodChartMonitorState ByPeriodMonitorState
        {
            get { return ( IByPeriodChartMonitorState )MonitorState; }
        }

        /// <summary>
        /// Set only at the end of a successful Load; if loading throws, it stays false and edits
        /// are not reported as dirty.
        /// </summary>
        private bool isLoaded = false;

        private void optionChanged( object sender, EventArgs e )
        {
            if (isLoaded)
            {
				// Raised on every change, not just the first, with null event arguments.
				if (this.ControlIsDirty != null)
				{
					this.ControlIsDirty( this, null );
				}
                IsDirty = true;
            }
        }


        private void Properties_ChartTimeInterval_Load( object sender, EventArgs e )
        {
            if ( ByPeriodMonitorState == null )
            {
                throw new ArgumentException( "MonitorState is null. You must set this before loading the control" );
            }

            try
            {
                // Any interval type other than these three falls back to variable time, which is
                // also the designer default.
                switch ( ByPeriodMonitorState.IntervalType )
                {
                    case eXAxisIntervalType.VariableTime:
                        rdoVariableTime.Checked = true;
                        break;
                    case eXAxisIntervalType.FixedTime:
                        rdoFixedTime.Checked = true;
                        break;
                    case eXAxisIntervalType.Interval:
                        rdoInterval.Checked = true;
                        break;
                    default:
                        rdoVariableTime.Checked = true;
                        break;
                }

                // numHrs allows 1 to 24 and numInterval 1 to 96. A stored value outside those
                // ranges is shown as the nearest allowed value.
                numHrs.Value = System.Math.Min( numHrs.Maximum, System.Math.Max( numHrs.Minimum, ByPeriodMonitorState.HoursToChart ) );
                // For example, an IntervalsToChart of 0 becomes Max(1, 0) = 1, then Min(96, 1) =
                // 1.
                numInterval.Value = System.Math.Min( numInterval.Maximum, System.Math.Max( numInterval.Minimum, ByPeriodMonitorState.IntervalsToChart ) );
                timeEditStartTime.Time = ByPeriodMonitorState.FixedStartTime;

                // WireUp Events
                rdoVariableTime.CheckedChanged += new EventHandler( optionChanged );
                rdoInterval.CheckedChanged += new EventHandler( optionChanged );
                rdoFixedTime.CheckedChanged += new EventHandler( optionChanged );

                numInterval.ValueChanged += new EventHandler( optionChanged );
                numHrs.ValueChanged += new EventHandler( optionChanged );

                timeEditStartTime.Properties.EditValueChanged += new EventHandler( optionChanged );

                isLoaded = true;
            }
            catch ( Exception exc )
            {
                Logger.Log( Level.Error, "Error loading information from state {0}", exc );
            }
        }

        /// <summary>
        /// Does nothing: edits stay in the editors and the state is untouched until Save runs.
        /// </summary>
        public void Cancel( ) { }

        public void Save( )
        {

            if ( IsDirty )
            {
                if ( rdoVariableTime.Checked )
                    ByPeriodMonitorState.IntervalType = eXAxisIntervalType.VariableTime;
                else if ( rdoFixedTime.Checked )
                {
                    ByPeriodMonitorState.FixedStartTime = timeEditStartTime.Time;
                    ByPeriodMonitorState.IntervalType = eXAxisIntervalType.FixedTime;
                }
                else if ( rdoInterval.Checked )
                    ByPeriodMonitorState.IntervalType = eXAxisIntervalType.Interval;

                // These three values are written whichever option is selected, so the start time
                // is saved even in variable time or interval mode.
                ByPeriodMonitorState.HoursToChart = ( int )numHrs.Value;
                ByPeriodMonitorState.IntervalsToChart = ( int )numInterval.Value;
                ByPeriodMonitorState.FixedStartTime = timeEditStartTime.Time;

                // Listeners are notified only after all fields are written, and IsDirty is cleared
                // afterwards so a second Save with no new edits does nothing.
                MonitorState.FireStateChanged( "MonitorProperties" );

                IsDirty = false;
            }
        }
	}
}
