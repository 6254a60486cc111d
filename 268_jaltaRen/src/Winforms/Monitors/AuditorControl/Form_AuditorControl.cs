/*
 * Acts as a replay control bar: it reads playback state from the auditor controller's state
 * object, shows it in buttons, menus, a time label and a trackbar, and sends user commands back to
 * the controller. Initialize hooks up the state's handlers, switches the controller into auditor
 * mode, refreshes every control group from state, and only then subscribes to StateChanged. After
 * that, each state event is brought onto the UI thread and refreshes just the group its key names.
 * Click handlers never set menu check marks or labels themselves; speedChanged and its sibling
 * methods set them from state. The trackbar runs from 0 to 288 in five-minute slots of the replay
 * day, and slot 288 stands for 23:59:59.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.Monitors.AuditorControl
{
	public partial class Form_AuditorControl : WindowsFormControlView
	{
		/// <summary>
		/// Holds the speed label's text as loaded from resources. speedChanged replaces " : 1" in
		/// it, so the text must contain exactly that substring for the number to show; speed 30
		/// turns " : 1" into " : 30".
		/// </summary>
		private string mSpeedLabelText;
		private string mSpeedReplace = " : 1";

        public Form_AuditorControl()
		{
			InitializeComponent();
            adjustSplashSize();

            // Captured after InitializeComponent has applied the resources, and before
            // speedChanged first overwrites the label, so it always holds the unmodified template.
            mSpeedLabelText = lblSpeed.Text;
			m_rm			= new System.Resources.ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.AuditorControl.Strings", this.GetType().Assembly);

			//Allow a transparent background
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
		}

        /// <summary>
        /// Hooks SizeChanged so the splash panel keeps the calendar's size, then shows and hides
        /// the panel once so it starts out hidden.
        /// </summary>
        private void adjustSplashSize()
        {
			//Set size and position
			dateChooser.SizeChanged += delegate(object a, EventArgs b)
			{
				calendarSplash.Size = dateChooser.Size;
			};
			calendarSplash.ShowSplash();
			calendarSplash.HideSplash();
        }

		//Get Controller
		public AuditorController AuditorController
		{
			// Returns null if the view's Controller is not an AuditorController, and every handler
			// below dereferences it without a check.
			get { return Controller as AuditorController; }
		}

		#region IView Implementation		
		/// <summary>
		/// The order matters: handlers and auditor mode come first, then the loading status is
		/// shown and every control group is refreshed from the current state, and last comes the
		/// subscription.
		/// </summary>
		public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
		{
			base.Initialize(args, settings);

			AuditorController.AuditorState.AddEventHandlers();
			AuditorController.ActivateAuditorMode();
			showLoadingStatus(Strings.ConnectingToServer);

			replayStateChanged();
			speedChanged();
			smallIntervalChanged();
			bigIntervalChanged();
			// Selects the replay day so that dateChooser_DateSelected compares new picks against
			// the same day.
			dateChooser.SelectionStart = AuditorController.AuditorState.ReplayDay;
			currentTimeChanged();

			calendarSplash.CloseOnLostFocus = true;

			AuditorController.AuditorState.StateChanged += AuditorState_StateChanged;

			// A connection made before the subscription raised no event here, so the state is read again.
			if (AuditorController.AuditorState.IsRTClientConnected)
			{
				hideLoadingStatus();
				replayStateChanged();
			}
		}
		#endregion

		#region Control States
		/// <summary>
		/// Only seven speeds have menu items; any other value leaves every item unchecked while the
		/// label still shows the number.
		/// </summary>
		private void speedChanged()
		{
			int speed = AuditorController.AuditorState.ReplaySpeed;
			lblSpeed.Text = mSpeedLabelText.Replace(mSpeedReplace, String.Format(" : {0}", speed));			
			mnu1to1.Checked = (speed == 1);
			mnu2to1.Checked = (speed == 2);
			mnu5to1.Checked = (speed == 5);
			mnu10to1.Checked = (speed == 10);
			mnu30to1.Checked = (speed == 30);
			mnu60to1.Checked = (speed == 60);
			mnu120to1.Checked = (speed == 120);
		}

		private void smallIntervalChanged()
		{
			int smallInt = AuditorController.AuditorState.SmallJumpInterval;
			mnu1sec.Checked = (smallInt == 1);
			mnu2sec.Checked = (smallInt == 2);
			mnu5sec.Checked = (smallInt == 5);
			mnu10sec.Checked = (smallInt == 10);
			mnu15sec.Checked = (smallInt == 15);
			mnu30sec.Checked = (smallInt == 30);
			mnu45sec.Checked = (smallInt == 45);
		}

		/// <summary>
		/// The big interval is in seconds, so 60 checks the 1-minute item and 3600 checks the
		/// 60-minute item.
		/// </summary>
		private void bigIntervalChanged()
		{
			int bigInt = AuditorController.AuditorState.BigJumpInterval;
			mnu1min.Checked = (bigInt == 60);
			mnu2min.Checked = (bigInt == 120);
			mnu5min.Checked = (bigInt == 300);
			mnu10min.Checked = (bigInt == 600);
			mnu15min.Checked = (bigInt == 900);
			mnu30min.Checked = (bigInt == 1800);
			mnu60min.Checked = (bigInt == 3600);
		}

		private void currentTimeChanged()
		{
			pbSyncTime.Value = 0;
			updateAuditorTime();
		}

		/// <summary>
		/// Pause needs playback, a connection and no time sync in progress, while Stop needs only a
		/// connection. The one-second timer runs only while playing and connected, and that is what
		/// moves the clock label during playback.
		/// </summary>
		private void replayStateChanged()
		{
			bool playing = AuditorController.AuditorState.IsPlaying;
			bool connected = AuditorController.AuditorState.IsRTClientConnected;
			btnChooseDate.Enabled = !playing && connected;
			btnSpeed.Enabled = !playing && connected;
			btnGotoStart.Enabled = !playing && connected;
			btnPause.Enabled = playing && connected && !pbSyncTime.Visible;
			btnPlay.Enabled = !playing && connected;
			btnStop.Enabled = connected;
			btnStep.Enabled = !playing && connected;
			btnStepSet.Enabled = !playing && connected;
			btnJump.Enabled = !playing && connected;
			btnJumpSet.Enabled = !playing && connected;
			tbCurrentTime.Enabled = !playing && connected;
			tmrTimeUpdate.Enabled = playing && connected;
		}

		/// <summary>
		/// The first progress event makes the sync bar visible, and replayStateChanged then
		/// disables Pause for as long as it stays visible.
		/// </summary>
		private void synchronizeTime(int percentage)
		{
			if (!pbSyncTime.Visible)
				pbSyncTime.Visible = true;

			//Update percentage
			pbSyncTime.Value = percentage;

			//Update other controls
			replayStateChanged();
		}

		/// <summary>
		/// Hiding the bar before refreshing lets Pause become enabled again if playback continues.
		/// </summary>
		private void finishedSynchronize()
		{
			pbSyncTime.Visible = false;

			//Update other controls
			replayStateChanged();
		}

		/// <summary>
		/// Starts the waiting-gradient animation. It stays on until a connection, LoadDayComplete,
		/// EventNoData or a failed date change calls hideLoadingStatus.
		/// </summary>
		private void showLoadingStatus(string strStatus)
		{
			lblLoadStatus.Text = strStatus;
			lblLoadStatus.Visible = true;
			pbLoadDay.WaitingGradientEnabled = true;
			panelLoad.Visible = true;
		}

		private void hideLoadingStatus()
		{
			lblLoadStatus.Visible = false;
			pbLoadDay.WaitingGradientEnabled = false;
			panelLoad.Visible = false;
		}
		#endregion

		#region Event Handlers
		private void AuditorState_StateChanged(object sender, StateChangedEventArgs e)
		{
			//Called from thread, Invoke onto main thread
			if (this.InvokeRequired)
			{
				// Invoke blocks the raising thread until the handler has run on the UI thread, and
				// the marshalled call then takes the branch below. Keys not listed in the switch
				// are ignored.
				this.Invoke(new State.StateChangedEventHandler(AuditorState_StateChanged), new object[] { sender, e });
				return;
			}

			switch (e.Key)
			{
				case "EventSpeedChange":
					speedChanged();
					break;
				case "EventSmallIntervalChange":
					smallIntervalChanged();
					break;
				case "EventBigIntervalChange":
					bigIntervalChanged();
					break;
				case "CurrentTimeChange":
					currentTimeChanged();
					break;
				case "RTConnectionStateChanged":
					//Show loading status until connected
					if (AuditorController.AuditorState.IsRTClientConnected)
						hideLoadingStatus();
					else
						showLoadingStatus(Strings.ConnectingToServer);
					
					//Update
					replayStateChanged();
					break;
				case "IsPlayingChange":
					replayStateChanged();
					break;
				case "SynchronizingTime":
					// This key is expected to come with SynchronizingTimeEventArgs, which carry
					// the percentage shown in the sync bar.
					SynchronizingTimeEventArgs args = e as SynchronizingTimeEventArgs;
					synchronizeTime(args.Percentage);
					break;
				case "EndSychronizing":
					finishedSynchronize();
					break;
				case "EventNoData":
                    // The message box is modal, so the loading status is hidden only after the
                    // user dismisses it.
                    MessageBox.Show(Strings.NoDataForDayMessage, Strings.AuditorTitle,
						MessageBoxButtons.OK, MessageBoxIcon.Hand);
					hideLoadingStatus();
					break;
				case "LoadDayComplete":
					hideLoadingStatus();
					break;
			}
		}

		private void pbSyncTime_ValueChanged(object sender, ProgressBarValueChangedEventArgs e)
		{
			e.Text = Strings.SyncTimeOfDayMessage;
			e.Handled = true;
		}
		#endregion

		#region Control Events
		private void btnSpeed_Click(object sender, EventArgs e)
		{
			// Opens the menu at the button's bottom-left corner; the step and jump menus below do
			// the same.
			mnuSpeedSelection.Show(btnSpeed, new Point(0, btnSpeed.Height));
		}

		private void btnStepSet_Click(object sender, EventArgs e)
		{
			mnuStepSelection.Show(btnStepSet, new Point(0, btnStepSet.Height));
		}

		private void btnJumpSet_Click(object sender, EventArgs e)
		{
			mnuJumpSelection.Show(btnJumpSet, new Point(0, btnJumpSet.Height));
		}

		private void btnGotoStart_Click(object sender, EventArgs e)
		{
			AuditorController.GotoStartOfDay();
		}

		private void btnStop_Click(object sender, EventArgs e)
		{
			AuditorController.Stop();
		}

		private void btnPause_Click(object sender, EventArgs e)
		{
			AuditorController.Pause();
		}

		private void btnPlay_Click(object sender, EventArgs e)
		{
			AuditorController.Play();
		}

		private void btnStep_Click(object sender, EventArgs e)
		{
			// Step and Jump share one controller call and differ only in this flag.
			AuditorController.Jump(false);
		}

		private void btnJump_Click(object sender, EventArgs e)
		{
			AuditorController.Jump(true);
		}

		private void mnu1to1_Click(object sender, EventArgs e)
		{
			AuditorController.SetSpeed(1);
		}

		private void mnu2to1_Click(object sender, EventArgs e)
		{
			AuditorController.SetSpeed(2);
		}

		private void mnu5to1_Click(object sender, EventArgs e)
		{
			AuditorController.SetSpeed(5);
		}

		private void mnu10to1_Click(object sender, EventArgs e)
		{
			AuditorController.SetSpeed(10);
		}

		private void mnu30to1_Click(object sender, EventArgs e)
		{
			AuditorController.SetSpeed(30);
		}

		private void mnu60to1_Click(object sender, EventArgs e)
		{
			AuditorController.SetSpeed(60);
		}

		private void mnu120to1_Click(object sender, EventArgs e)
		{
			AuditorController.SetSpeed(120);
		}

		private void mnu1sec_Click(object sender, EventArgs e)
		{
			AuditorController.SetSmallJump(1);
		}

		private void mnu2sec_Click(object sender, EventArgs e)
		{
			AuditorController.SetSmallJump(2);
		}

		private void mnu5sec_Click(object sender, EventArgs e)
		{
			AuditorController.SetSmallJump(5);
		}

		private void mnu10sec_Click(object sender, EventArgs e)
		{
			AuditorController.SetSmallJump(10);
		}

		private void mnu15sec_Click(object sender, EventArgs e)
		{
			AuditorController.SetSmallJump(15);
		}

		private void mnu30sec_Click(object sender, EventArgs e)
		{
			AuditorController.SetSmallJump(30);
		}

		private void mnu45sec_Click(object sender, EventArgs e)
		{
			AuditorController.SetSmallJump(45);
		}

		private void mnu1min_Click(object sender, EventArgs e)
		{
			AuditorController.SetBigJump(60);
		}

		private void mnu2min_Click(object sender, EventArgs e)
		{
			AuditorController.SetBigJump(120);
		}

		private void mnu5min_Click(object sender, EventArgs e)
		{
			AuditorController.SetBigJump(300);
		}

		private void mnu10min_Click(object sender, EventArgs e)
		{
			AuditorController.SetBigJump(600);
		}

		private void mnu15min_Click(object sender, EventArgs e)
		{
			AuditorController.SetBigJump(900);
		}

		private void mnu30min_Click(object sender, EventArgs e)
		{
			AuditorController.SetBigJump(1800);
		}

		private void mnu60min_Click(object sender, EventArgs e)
		{
			AuditorController.SetBigJump(3600);
		}

		/// <summary>
		/// Ignored during playback, because updateAuditorTime then sets Value itself. The checks
		/// below also stop that same echo when stopped: a position equal to the current time's slot
		/// never calls MoveTo. For example, at 10:07:30 (36450 s, slot 121) moving to slot 121 does
		/// nothing, while moving to 122 moves to 36600 s, which is 10:10:00.
		/// </summary>
		private void tbCurrentTime_ValueChanged(object sender, EventArgs e)
		{
			if (!AuditorController.AuditorState.IsPlaying)
			{
				TimeSpan currentTime = AuditorController.AuditorState.CurrentTime;

				//Only change if...
				if (currentTime != new TimeSpan(23, 59, 59) || tbCurrentTime.Value != tbCurrentTime.Maximum)
				{
					//Not identical
					if (tbCurrentTime.Value != Convert.ToInt32(System.Math.Floor(currentTime.TotalSeconds / 300)))
					{
						// The last slot maps to 23:59:59, because 288 × 300 s would be 24:00, past
						// the end of the day.
						if (tbCurrentTime.Value == tbCurrentTime.Maximum)
							AuditorController.MoveTo(new TimeSpan(23, 59, 59));
						else
							AuditorController.MoveTo(TimeSpan.FromSeconds(300 * tbCurrentTime.Value));
					}
				}
			}
		}

		private void btnChooseDate_Click(object sender, EventArgs e)
        {
            // Shows the calendar just below the date button. Focusing it lets CloseOnLostFocus
            // close it when the user clicks elsewhere.
            calendarSplash.ShowSplash(PointToScreen(new Point(btnChooseDate.Left, btnChooseDate.Top +
                btnChooseDate.Height)), ParentForm, false);
            calendarSplash.Focus();
        }

		private void tmrTimeUpdate_Tick(object sender, EventArgs e)
		{
			updateAuditorTime();
		}

		/// <summary>
		/// Runs on every timer tick and on every CurrentTimeChange event, and formats the time on a
		/// 12-hour clock with AM/PM.
		/// </summary>
		private void updateAuditorTime()
		{
			DateTime time = AuditorController.AuditorState.GetCurrentPlayingTime();
			lblCurrentTime.Text = time.ToString(@"yyyy/MM/dd hh:mm:ss tt");

			//TrackBar
			if (time.TimeOfDay == new TimeSpan(23, 59, 59))
				tbCurrentTime.Value = tbCurrentTime.Maximum;
			else
			{
				// The slot is the seconds of the day divided by 300 and rounded down, so 14:32:10
				// (52330 s) gives slot 174. Value is assigned only when it differs, which avoids a
				// needless ValueChanged.
				int val = Convert.ToInt32(System.Math.Floor(time.TimeOfDay.TotalSeconds / 300));
				if (tbCurrentTime.Value != val)
					tbCurrentTime.Value = val;
			}
			
		}

		/// <summary>
		/// Hides the calendar first, so a second pick of the current day only closes it.
		/// </summary>
		private void dateChooser_DateSelected(object sender, DateRangeEventArgs e)
		{
			try
			{
				calendarSplash.HideSplash();

				// Only the date parts are compared, but the loading message is formatted with the
				// full selected value.
				if (e.Start.Date != AuditorController.AuditorState.ReplayDay)
				{
					showLoadingStatus(
						String.Format(Strings.LoadingDayMsg, e.Start));
					AuditorController.SetAuditorDate(e.Start.Date);
				}
			}
			catch (Exception ex)
			{
				// Errors while changing the day are logged and shown, and the splash has
				// already been hidden by then.
				Logger.Log(Level.Error, "dateChooser_DateSelected::Error:  {0}", ex.ToString());
				hideLoadingStatus();
				MessageBox.Show(ex.Message, Strings.AuditorTitle,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		# endregion
	}
}
