/*
 * Hosts the shell form's handlers for the soft phone, the log and error monitors, help, MDI
 * layout, screen-edge docking, the view toggles, the legend bars, the window switcher and the
 * context ribbon tabs. The soft phone view moves between the soft phone ribbon tab's panel and a
 * detached command bar named "Soft Phone", depending on the FloatPhone flag. Most handlers write
 * their result back into ShellController.ShellState, using FloatPhone, BarVisibility keyed by bar
 * name, AlwaysOnTop, RibbonVisible and ActiveControlTasks. Docked-control activation drives
 * UpdateRibbon, which shows the option tabs that match the active monitor or falls back to the
 * last remembered main tab.
 */
namespace jaltaRen.WinForm_Applications.ClientShell {
	using System;
	using System.Collections.Specialized;
	using System.Drawing;
	using System.Linq;
	using System.Text;
	using System.Windows.Forms;
	using Microsoft.ApplicationBlocks.UIProcess;
	using Microsoft.WindowsAPICodePack.Taskbar;
	using jaltaRen.Configuration.EnterpriseServices.Client;
	using jaltaRen.WinForm_Applications.ClientShell.Configuration;
	using jaltaRen.WinForms.Controls.ExtenderProviders;
	using jaltaRen.WinForms.Monitors;
	using Syncfusion.Windows.Forms.Tools;

	public partial class SolnoVanForm {
		#region Private Methods

		/// <summary>
		/// Shuts down the phone in two phases: completing its task, then tearing down its UI. If
		/// the view is registered in ActiveControlTasks but has no Controller, the key is not
		/// removed, so the teardown block below is skipped.
		/// </summary>
		private void StopSoftPhone() {
			if (this.ShellController.ShellState.ActiveControlTasks.ContainsKey(mMiniPhoneView.Name)) {
				WindowsFormControlView ControlView = mMiniPhoneView;
				if (ControlView.Controller != null) {
					ControlView.Controller.CompleteTask();
					this.ShellController.ShellState.ActiveControlTasks.Remove(mMiniPhoneView.Name);
				}
			}
			
			// Runs both when the task was just removed and when it was never registered.
			if (!this.ShellController.ShellState.ActiveControlTasks.ContainsKey(mMiniPhoneView.Name)) {
				// When the phone is floating, it is detached from the "Soft Phone" bar. The bar is
				// hidden and that hidden state is recorded in BarVisibility.
				if (softPhoneFloatToolStripCheckBox.Checked) {
					CommandBar NewBar = null;
					
					// If several detached bars have this name, the last match wins.
					foreach(CommandBar bar in ClientFormBarManager.DetachedCommandBars) {
						if (bar.Name == "Soft Phone") {
							NewBar = bar;
						}
					}
						
					if (NewBar != null) {
						NewBar.Visible = false;
						this.ShellController.ShellState.BarVisibility[NewBar.Name] = false;
						NewBar.Controls.Remove(mMiniPhoneView);
					}
					
					softPhoneFloatToolStripCheckBox.Checked = true;
				}

				// Removes the view from the ribbon panel, which covers the docked case.
				softPhoneToolStripTabItem.Panel.Controls.Remove(mMiniPhoneView);
				
				softPhoneToolStripButton.Checked = false;
				softPhoneConfigToolStripButton.Visible = false;
				
				softPhoneToolStripPanelItem.Margin = new Padding(1, 13, 1, 0);
				
				softPhoneToolStripButton.ToolTipText = Strings.ClickToEnable;
				softPhoneToolStripButton.Image = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.telephone_stop;

			    // The taskbar thumbnail buttons are only touched where the shell library platform
			    // check passes.
			    if (IsShellLibraryPlatformSupported()) {
			        thumbnailToolBarButtonOne.Visible = false;
			        thumbnailToolBarButtonTwo.Visible = false;
			        thumbnailToolBarButtonThree.Visible = false;
			        thumbnailToolBarButtonFour.Visible = false;
			        thumbnailToolBarButtonFive.Visible = false;
			    }

				agentSoftPhoneToolStripEx.Visible = false;
				employeeSoftPhoneToolStripEx.Visible = false;
				extensionSoftPhoneToolStripEx.Visible = false;
			}
		}

		private void SoftphoneConfig_Click(object sender, EventArgs e) {
			mMiniPhoneView.ShowConfigMenu();
		}

		/// <summary>
		/// The thumbnail handlers forward to the phone view by button name, so each string must
		/// match a button name that the view knows.
		/// </summary>
		private void thumbnailPhoneAnswer_Click(object sender, ThumbnailButtonClickedEventArgs e) {
			mMiniPhoneView.PerformButtonClick("answer");
		}

		private void thumbnailPhoneHold_Click(object sender, ThumbnailButtonClickedEventArgs e) {
            mMiniPhoneView.PerformButtonClick(SoftphoneBtnHold);
        }

		private void thumbnailPhoneCancel_Click(object sender, ThumbnailButtonClickedEventArgs e) {
			mMiniPhoneView.PerformButtonClick("cancel");
		}

		private void thumbnailPhoneHangUp_Click(object sender, ThumbnailButtonClickedEventArgs e) {
			mMiniPhoneView.PerformButtonClick("hang up");
		}

		private void thumbnailPhoneDialPad_Click(object sender, ThumbnailButtonClickedEventArgs e) {
			mMiniPhoneView.PerformButtonClick("dial pad");
		}

		/// <summary>
		/// A null sender means a call from code: the stored FloatPhone value is reapplied instead
		/// of being read from the button. Layout is suspended so the view can be moved without
		/// intermediate redraws.
		/// </summary>
		private void SoftPhoneFloat_Click(object sender, EventArgs e) {
			ribbonControlAdv1.SuspendLayout();
			
			if (sender != null) {
				this.ShellController.ShellState.FloatPhone = ((ToolStripButton)sender).Checked;
			}

			// Does nothing unless the phone task is active; in that case only the flag above is
			// updated.
			if (this.ShellController.ShellState.ActiveControlTasks.ContainsKey(mMiniPhoneView.Name)) {
				if (this.ShellController.ShellState.FloatPhone) {
					softPhoneToolStripTabItem.Panel.Controls.Remove(mMiniPhoneView);
					FloatSoftPhone();
				}
				else {
					// Docking first detaches the view from the floating bar and hides that bar, so
					// the view has only one parent.
					CommandBar NewBar = null;
					
					foreach (CommandBar bar in ClientFormBarManager.DetachedCommandBars) {
						if (bar.Name == "Soft Phone") {
							NewBar = bar;
						}
					}
					
					if (NewBar != null) {
						NewBar.Visible = false;
						this.ShellController.ShellState.BarVisibility[NewBar.Name] = false;
						NewBar.Controls.Remove(mMiniPhoneView);
					}
						
					DockSoftPhone();
				}
			}
			
			ribbonControlAdv1.ResumeLayout();
		}

		/// <summary>
		/// Fills the detached "Soft Phone" bar with the view and marks that bar visible in
		/// BarVisibility. If no such bar exists, the view stays unparented, because the caller has
		/// already removed it from the panel.
		/// </summary>
		private void FloatSoftPhone() {
			mMiniPhoneView.Dock = DockStyle.Fill;
			CommandBar PhoneBar = null;

			foreach (CommandBar bar in ClientFormBarManager.DetachedCommandBars) {
				if (bar.Name == "Soft Phone") {
					PhoneBar = bar;
				}
			}

			if (PhoneBar != null) {
				PhoneBar.Controls.Add(mMiniPhoneView);
				PhoneBar.Visible = true;
				this.ShellController.ShellState.BarVisibility[PhoneBar.Name] = true;

				// The view's toolbar is reloaded and resized only after it is inside the bar.
				mMiniPhoneView.loadToolbarButtons();
				mMiniPhoneView.resizeToolbar();
			}
		}
		
		/// <summary>
		/// Clears mSoftPhoneIsFloating first, because SetMiniPhoneViewWidth only sizes the view
		/// while that flag is false.
		/// </summary>
		private void DockSoftPhone() {
			mSoftPhoneIsFloating = false;
			SetMiniPhoneViewWidth();
			mMiniPhoneView.Height = 500;
			mMiniPhoneView.MaximumSize = new Size(1000, 500);
			// Places the view 5 pixels to the right of softPhoneToolStripEx and 5 pixels from the
			// top of the panel.
			mMiniPhoneView.Location = new Point(softPhoneToolStripEx.Width + 5, 5);
			
			// The view is re-added to the panel only if it holds a task id, so a phone that was
			// never started stays out of the tab.
			if (mMiniPhoneView.TaskId != Guid.Empty) {
				softPhoneToolStripTabItem.Panel.Controls.Add(mMiniPhoneView);
			}
			
			mMiniPhoneView.resizeToolbar();
		}
		
		/// <summary>
		/// Width is the panel width minus the panel's first control and a 15-pixel margin. For
		/// example, a 900-pixel panel whose first control is 300 pixels wide gives 900 - 300 - 15 =
		/// 585. This requires the panel to hold at least one control.
		/// </summary>
		private void SetMiniPhoneViewWidth() {
			if (mMiniPhoneView != null && !mSoftPhoneIsFloating) {
				mMiniPhoneView.Width = softPhoneToolStripTabItem.Panel.Width - softPhoneToolStripTabItem.Panel.Controls[0].Size.Width - 15;
			}
		}
		
		private void ManagementConsole_Click(object sender, EventArgs e) {
			// Starts the task by name with an empty parameter set.
			var taskInfo = new ShellTask("ManagementConsoleTask"){Parameters = new StringDictionary()};
			ShellController.StartTaskByTaskName(taskInfo.TaskName, taskInfo.Parameters);
		}

		/// <summary>
		/// Works as a toggle. If a LogMonitor is already among the docking manager's controls, it
		/// is closed and the button is unchecked; otherwise one is shown.
		/// </summary>
		private void ViewLogMonitor_Click(object sender, EventArgs e) 
		{
			LogMonitor logMonitorForm = null;
			for (int i = 0; i < ClientShellDockingManager.ControlsArray.Count(); i++)
			{
				logMonitorForm = ClientShellDockingManager.ControlsArray[i] as LogMonitor;
				if (logMonitorForm != null)
				{
					logMonitorForm.Close();
					logMonitorToolStripButton.Checked = false;
					return;
				}
			} //ends for loop

			ShellController.ShowLogMonitor();
			logMonitorToolStripButton.Checked = true;
			// Searches again after showing the monitor so its FormClosing can be hooked. This
			// keeps the button in sync when the monitor is closed by other means.
			for (int i = 0; i < ClientShellDockingManager.ControlsArray.Count(); i++)
			{
				logMonitorForm = ClientShellDockingManager.ControlsArray[i] as LogMonitor;
				if (logMonitorForm != null)
				{
					logMonitorForm.FormClosing += LogMonitor_FormClosing;
					return;
				}
			} //ends for loop
		}

		/// <summary>
		/// Unsubscribes itself so the handler does not stay attached to the closing form.
		/// </summary>
		private void LogMonitor_FormClosing(object sender, FormClosingEventArgs e)
		{
			var f = (LogMonitor)sender;
			f.FormClosing -= LogMonitor_FormClosing;
			logMonitorToolStripButton.Checked = false;
		}

		/// <summary>
		/// Same toggle pattern as the log monitor, applied to ErrorMonitor.
		/// </summary>
		private void ViewErrorMonitor_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < ClientShellDockingManager.ControlsArray.Count(); i++)
			{
				if (ClientShellDockingManager.ControlsArray[i] is ErrorMonitor)
				{
					var errMgrForm = ClientShellDockingManager.ControlsArray[i] as ErrorMonitor;
					errMgrForm.Close();
					errorMonitorToolStripButton.Checked = false;
					return;
				}
			} //ends for loop

			ShellController.ShowErrorMonitor();
			errorMonitorToolStripButton.Checked = true;
			for (int i = 0; i < ClientShellDockingManager.ControlsArray.Count(); i++)
			{
				var errMgrForm = ClientShellDockingManager.ControlsArray[i] as ErrorMonitor;
				if (errMgrForm != null)
				{
					errMgrForm.FormClosing += ErrorMonitor_FormClosing;
					return;
				}
			} //ends for loop
		}

		private void ErrorMonitor_FormClosing(object sender, FormClosingEventArgs e)
		{
			var f = (ErrorMonitor)sender;
			f.FormClosing -= ErrorMonitor_FormClosing;
			errorMonitorToolStripButton.Checked = false;
		}

		/// <summary>
		/// Builds the help URL from the server address, adding a trailing slash when one is
		/// missing, followed by the culture path. The URL is opened through the default "Open"
		/// verb. Any failure, in building the URL or starting the process, ends in an error message
		/// box.
		/// </summary>
		private void CCCHelpItem_Click(object sender, EventArgs e) {
			try {
				var sb = new StringBuilder();
				sb.Append(Authentication.Instance.ServerAddress);
				if (!sb.ToString().EndsWith("/")) {
					sb.Append("/");
				}
				sb.Append("ZENVAFENWeb/webforms/help/securityfreehelp.aspx?Culture=");
				var languageCode = WinForm_Applications.ClientShell.Configuration.App.GetIdentity().LanguageCode;
				
				// Culture codes starting with "en" or "nl" are cut to two letters; all other codes
				// just lose their hyphen. For example, "en-US" becomes "en" while "fr-CA" becomes
				// "frCA".
				if (languageCode.StartsWith("en") || languageCode.StartsWith("nl")) {
				    languageCode = languageCode.Substring(0, 2);
				}
                
				languageCode = languageCode.Replace("-", String.Empty);
				sb.Append(languageCode);
				sb.Append("/6100 CCS.htm");
                var psi = new System.Diagnostics.ProcessStartInfo{FileName = sb.ToString(), Verb = "Open", WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal};
                var proc = new System.Diagnostics.Process{ StartInfo = psi };
				proc.Start();
			
			} catch (System.Exception) {
				MessageBox.Show(Strings.UnableToOpenHelpMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void CascadeItem_Click(object sender, EventArgs e) {
			LayoutMdi(MdiLayout.Cascade);
		}

		private void TileVerticalItem_Click(object sender, EventArgs e) {
			LayoutMdi(MdiLayout.TileVertical);
		}

		private void TileHorizontalItem_Click(object sender, EventArgs e) {
			LayoutMdi(MdiLayout.TileHorizontal);
		}

		#region Docking Toolbar Items

		/// <summary>
		/// If the ribbon currently manages the form, that mode is turned off and the app-bar dock
		/// is reset to None before the new edge is applied. The chosen edge is then persisted
		/// through SetShellDockState. The other three edges follow the same steps.
		/// </summary>
		private void ScreenDockingTopItem_Click(object sender, EventArgs e) {
			if (ribbonControlAdv1.IsFormManager) {
				ribbonControlAdv1.IsFormManager = false;
				screenDockFormEx1.AppBarDock = AppBarDockStyle.None;
			}
			screenDockFormEx1.AppBarDock = AppBarDockStyle.ScreenTop;
			this.ShellController.SetShellDockState(AppBarDockStyle.ScreenTop);
        }

		private void ScreenDockingBottomItem_Click(object sender, EventArgs e) {
			if (ribbonControlAdv1.IsFormManager) {
				ribbonControlAdv1.IsFormManager = false;
				screenDockFormEx1.AppBarDock = AppBarDockStyle.None;
			}
			screenDockFormEx1.AppBarDock = AppBarDockStyle.ScreenBottom;
			this.ShellController.SetShellDockState(AppBarDockStyle.ScreenBottom);
		}

		private void ScreenDockingLeftItem_Click(object sender, EventArgs e) {
			if (ribbonControlAdv1.IsFormManager) {
				ribbonControlAdv1.IsFormManager = false;
				screenDockFormEx1.AppBarDock = AppBarDockStyle.None;
			}
			screenDockFormEx1.AppBarDock = AppBarDockStyle.ScreenLeft;
			this.ShellController.SetShellDockState(AppBarDockStyle.ScreenLeft);
		}

		private void ScreenDockingRightItem_Click(object sender, EventArgs e) {
			if (ribbonControlAdv1.IsFormManager) {
				ribbonControlAdv1.IsFormManager = false;
				screenDockFormEx1.AppBarDock = AppBarDockStyle.None;
			}
			screenDockFormEx1.AppBarDock = AppBarDockStyle.ScreenRight;
			this.ShellController.SetShellDockState(AppBarDockStyle.ScreenRight);
		}

		/// <summary>
		/// Undocking hands form management back to the ribbon, the reverse of the edge handlers.
		/// </summary>
		private void ScreenDockingNoneItem_Click(object sender, EventArgs e) {
			ribbonControlAdv1.IsFormManager = true;
			screenDockFormEx1.AppBarDock = AppBarDockStyle.None;
			this.ShellController.SetShellDockState(AppBarDockStyle.None);
		}

		#endregion

		#region View MenuBar Items

		/// <summary>
		/// Flips the button, then pushes the new value into ShellState and TopMost through
		/// EnableAlwaysOnTop.
		/// </summary>
		private void AlwaysOnTopItem_Click(object sender, EventArgs e) {
			 AlwaysOnTopToolStripButton.Checked = !AlwaysOnTopToolStripButton.Checked;
			 EnableAlwaysOnTop(AlwaysOnTopToolStripButton.Checked);
		}
		
		private void EnableAlwaysOnTop(bool aEnabled) {
			this.ShellController.ShellState.AlwaysOnTop = aEnabled;
            AlwaysOnTopToolStripButton.Checked = aEnabled;
			TopMost = aEnabled;
		}

		private void StatusBar_Click(object sender, EventArgs e) {
            EnableStatusBar(statusBarToolStripButton.Checked);
		}

		/// <summary>
		/// Keeps the toolbar button and the menu item in step. Visibility is stored under the
		/// "StatusBar" key alongside the command bar entries.
		/// </summary>
		private void EnableStatusBar(bool aEnabled) {
			statusBarToolStripButton.Checked = statusBarToolStripMenuItem.Checked = aEnabled;
			this.ShellController.ShellState.BarVisibility["StatusBar"] = aEnabled;
			mainStatusBar.Visible = aEnabled;
		}

		/// <summary>
		/// Size and WindowState are read from ShellState before IsFormManager changes and written
		/// back after it. This keeps the stored values fixed across the toggle.
		/// </summary>
		private void SetRibbonVisibleState(bool aVisible) {
			ribbonControlAdv1.SuspendLayout();
			var state = this.ShellController.ShellState.Size;
			var windowState = this.ShellController.ShellState.WindowState;
			ribbonControlAdv1.IsFormManager = aVisible;
			this.ShellController.ShellState.WindowState = windowState;
			this.ShellController.ShellState.Size = state;
			ribbonControlAdv1.Visible = aVisible;
			ribbonControlAdv1.ResumeLayout();

			// Besides hiding it, the ribbon is added to or removed from the form's Controls.
			if (aVisible) {
				Controls.Add(ribbonControlAdv1);
			}
			else {
				Controls.Remove(ribbonControlAdv1);
			}
			// The new visibility is recorded in ShellState as RibbonVisible.
			this.ShellController.ShellState.RibbonVisible = aVisible;
		}

		#endregion

		/// <summary>
		/// Maps the clicked button to its legend control and the detached bar of the matching name.
		/// The button's current Checked value is treated as the wanted state: the control is
		/// attached or detached, and the bar's visibility is recorded in BarVisibility.
		/// </summary>
		private void LegendBar_Click(object sender, EventArgs e) {
			var tempButton = (ToolStripButton)sender;
			var name = "";
			Control control = null;

			switch (tempButton.Name) {
			    case "voiceLegendToolStripButton": {
			        control = mVoiceLegend;
			        name = "Voice Legend";
			        break;
			    }
			    case "chatLegendToolStripButton": {
			        control = mChatLegend;
			        name = "Chat Legend";
			        break;
			    }
			    case "emailLegendToolStripButton": {
			        control = mEmailLegend;
			        name = "Email Legend";
			        break;
			    }
			    case "mSmsLedgendToolStripButton": {
			        control = mSmsLegend;
			        name = "SMS Legend";
			        break;
			    }
			    case "mOpenMediaLegendToolStripButton": {
			        control = mOpenMediaLegend;
			        name = "OpenMedia Legend";
			        break;
			    }
			}

		    CommandBar legendBar = null;
		    foreach (CommandBar bar in ClientFormBarManager.DetachedCommandBars) {
		        if (bar.Name == name) {
		            legendBar = bar;
		        }
		    }

			// An unknown button name leaves the control null, so nothing changes.
			if (legendBar != null && control != null) {
				var shellState = (ShellState)ShellController.State;

				if (tempButton.Checked == false) {
					tempButton.Checked = false;
					legendBar.Controls.Remove(control);
					legendBar.Visible = false;
					shellState.BarVisibility[legendBar.Name] = false;
				}
				else {
					tempButton.Checked = true;
					legendBar.Controls.Add(control);
					legendBar.Visible = true;
					shellState.BarVisibility[legendBar.Name] = true;
				}
			}
		}

		/// <summary>
		/// Drives a legend bar into state aEnabled by clicking its button. The type is matched
		/// case-insensitively, and an unknown type does nothing.
		/// </summary>
		private void EnableLegendBar(bool aEnabled, string type) {
			ToolStripButton barButton = null;
			switch (type.ToLower())
			{
				case "voice":
				{
					barButton = voiceLegendToolStripButton;
					break;
				}

				case "chat":
				{
					barButton = chatLegendToolStripButton;
					break;
				}

				case "email":
				{
					barButton = emailLegendToolStripButton;
					break;
				}

				case "sms":
				{
					barButton = mSmsLedgendToolStripButton;
					break;
				}

				case "openmedia":
				{
					barButton = mOpenMediaLegendToolStripButton;
					break;
				}
			}

			if (barButton != null) {
				// In both branches the click starts from Checked == !aEnabled. The else branch
				// forces a click even when the state already matches, so LegendBar_Click always
				// runs and reapplies the bar.
				if (barButton.Checked != aEnabled) {  
					barButton.PerformClick();
				}
				else {
					barButton.Checked = !aEnabled;
					barButton.PerformClick();
				}
			}
		}
		
		/// <summary>
		/// Rebuilds the window list every time the drop-down opens. Click handlers are detached
		/// from the old items before they are cleared.
		/// </summary>
		private void switchWindowsToolStripDropDownButton_DropDownOpening(object sender, EventArgs e) {
			var switchWindowsButton = (ToolStripDropDownItem)sender;

			foreach (ToolStripItem item in switchWindowsButton.DropDownItems) {
				item.Click -= dropDownWindowSelection_Click;
			}
			
			switchWindowsButton.DropDownItems.Clear();
			var i = 1;
			
			foreach (var wnd in MdiChildren) {
				// Items are numbered from 1 (for example "1 Orders"). Each item holds its form in
				// Tag, and the active child is shown checked.
				ToolStripMenuItem item = new ToolStripMenuItem{ Text = string.Format("{0} {1}", i, wnd.Text), Tag = wnd };
				if (wnd == ActiveMdiChild)
					item.Checked = true;
				
				item.Click += dropDownWindowSelection_Click;
				switchWindowsButton.DropDownItems.Add(item);
				i++;
			}
			
			// Open Windows Disabled
			if (switchWindowsButton.DropDownItems.Count == 0)
			{
				var noMdiChildrenToolStripMenuItem = new ToolStripMenuItem { Text = Strings.NoWindowsOpened, Enabled = false };
				switchWindowsButton.DropDownItems.Add(noMdiChildrenToolStripMenuItem);
			}
		}
		
		/// <summary>
		/// Activates the form stored in the clicked item's Tag.
		/// </summary>
		private static void dropDownWindowSelection_Click(object sender, EventArgs e) {
			var item = (ToolStripItem)sender;
			var window = (Form)item.Tag;
			window.Activate();
		}

		#endregion
		#region Event Handlers

		private void ClientShellDockingManager_DockControlActivated(object sender, DockActivationChangedEventArgs arg)
		{
			// Sets mFormActivatedOnClose on every docked-control activation.
			mFormActivatedOnClose = true;

			//Remember the selected main tab so that it can be restored
			//when a form without its own ribbon tabs is activated.
			if ((ribbonControlAdv1.SelectedTab == realTimeToolStripTabItem)
			    || (ribbonControlAdv1.SelectedTab == auditorToolStripTabItem)
			    || (ribbonControlAdv1.SelectedTab == softPhoneToolStripTabItem)
			    || (ribbonControlAdv1.SelectedTab == toolsToolStripTabItem)
			    || (ribbonControlAdv1.SelectedTab == viewToolStripTabItem))
			{
				lastSelectedTab = ribbonControlAdv1.SelectedTab;
			}
			
			// Expects every activated docked control to be a Form; the cast fails otherwise.
			var ctrl = arg.Control;
			UpdateRibbon((Form)ctrl);
		}


		/// <summary>
		/// Shows the context ribbon tabs that fit the activated form. The ExtensionState
		/// ColumnChanged handler is detached for every form except
		/// Monitor_ExtensionStateByPosition.
		/// </summary>
		private void UpdateRibbon(Form form)
		{
			if (!(form is Monitor_ExtensionStateByPosition))
			{
				WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().ExtensionState.ColumnChanged -= ExtensionState_ColumnChanged;
			}

			var formType = form.GetType();
			ribbonControlAdv1.SuspendLayout();

			// Matches on the exact full type name, so a subclass of a listed monitor falls through
			// to the default branch.
			switch (formType.ToString())
				{
						//Real Time
					case "jaltaRen.WinForms.Monitors.Monitor_QueueNow":
						{
							var monitor = form as Monitor_QueueNow;
							InitializeMonitorQueueNow(monitor);
							break;
						}
					case "jaltaRen.WinForms.Monitors.Monitor_QueueGroupNow":
						{
							var monitor = form as Monitor_QueueGroupNow;
							InitializeMonitorQueueGroupNow(monitor);
							break;
						}
					case "jaltaRen.WinForms.Monitors.Monitor_QueueByPeriod":
						{
							var monitor = form as Monitor_QueueByPeriod;
							InitializeMonitorQueueByPeriod(monitor);
							break;
						}
						//Charts
					case "jaltaRen.WinForms.Monitors.Charts.Monitor_CallCount":
						{
							InitializeMonitorCallCount();
							break;
						}
					case "jaltaRen.WinForms.Monitors.Charts.Monitor_CallGroupCount":
						{
							InitializeMonitorCallGroupCount();
							break;
						}
					case "jaltaRen.WinForms.Monitors.Charts.Monitor_ContactsByPeriod":
						{
							InitializeMonitorContactsByPeriod();
							break;
						}
					case "jaltaRen.WinForms.Monitors.Charts.Monitor_ContactsGroupByPeriod":
						{
							InitializeMonitorContactsGroupByPeriod();
							break;
						}
						//Employee
					case "jaltaRen.WinForms.Monitors.Monitor_EmployeeStateByPosition":
					case "jaltaRen.WinForms.Monitors.Monitor_EmployeeStateByTime":
						{
							var monitor = form as MonitorBase;
							InitializeEmployeeBar(monitor);
							break;
						}
						//Agent
					case "jaltaRen.WinForms.Monitors.Monitor_AgentStateByPosition":
					case "jaltaRen.WinForms.Monitors.Monitor_AgentStateByTime":
					case "jaltaRen.WinForms.Monitors.Monitor_AgentStateByQueueByTime":
					case "jaltaRen.WinForms.Monitors.Monitor_AgentShift":
						{
							var monitor = form as MonitorBase;
							InitializeAgentBar(monitor);
							break;
						}
						//Extension
					case "jaltaRen.WinForms.Monitors.Monitor_ExtensionStateByPosition":
					case "jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorExtensionNow":
						{
							var monitor = form as MonitorBase;
							InitializeExtensionBar(monitor);
							break;
						}
					// Any other form hides all eight monitor option tabs and reselects the last
					// remembered main tab.
					default:
						{
							chartOptionsToolStripTabItem.Visible = false;
							monitorOptionsToolStripTabItem.Visible = false;

							employeeMonitorToolStripTabItem.Visible = false;
							employeeEmployeeToolStripTabItem.Visible = false;

							agentMonitorToolStripTabItem.Visible = false;
							agentAgentToolStripTabItem.Visible = false;

							extensionExtensionToolStripTabItem.Visible = false;
							extensionMonitorToolStripTabItem.Visible = false;

							ribbonControlAdv1.SelectedTab = lastSelectedTab;
							break;
						}
				}

			ribbonControlAdv1.ResumeLayout();
		}

		#endregion
	}
}
