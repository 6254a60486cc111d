/*
 * Manages the ribbon shell form's window and ribbon behaviour: it restores the saved ribbon
 * layout, reapplies profile settings when shell state changes, records MDI child views as active
 * tasks and starts or restarts the chat control task. It also restores the window from the system
 * tray, builds the shell parts of context menus, handles keyboard shortcuts and enables the
 * real-time controls once the real-time client connects. Much of the state lives in
 * ShellController.ShellState, such as active tasks, active control tasks, bar visibility and
 * window state, and is read and updated here. Events from other threads are marshalled to the UI
 * thread with Invoke before controls are touched.
 */
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.BAL.Settings;
using jaltaRen.CallRecording;
using jaltaRen.ZENVAFEN;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.CCS.Data;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.UC.ClientCtrl;
using static jaltaRen.WinForm_Applications.ClientShell.Configuration.App;
using jaltaRen.WinForm_Applications.ClientShell.Graphics;
using jaltaRen.WinForm_Applications.ClientShell.Properties;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat;
using jaltaRen.WinForms.Monitors;
using Syncfusion.Runtime.Serialization;
using Syncfusion.Shared.Base;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.TaskDialog;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Timer = System.Windows.Forms.Timer;

namespace jaltaRen.WinForm_Applications.ClientShell
{
	public partial class SolnoVanForm : WindowsFormRibbonView, IDynamicUI
	{
		/// <summary>
		/// Local report distribution is stopped before the status text changes, so nothing is
		/// distributed from the client while a restore is in progress.
		/// </summary>
		private void OnRestoreStarted(object aSender, RestoreStartedEventArgs aArgs)
		{
			TearDownClientSideReportDistribution();
			SetConnectStatus(Properties.Resources.RestoreInProgress);
		}

		private void TearDownClientSideReportDistribution()
		{
			// With no report distribution object there is nothing to stop, so the call does
			// nothing.
			if (mReportDistribution != null)
			{
				mReportDistribution.StopLocalDistribution();
			}
		}

		private void SetConnectStatus(string aMessage)
		{
			connectStatus.Text = aMessage;
		}

		#region Ribbon on Application Idle Caption Repaint
		
		/// <summary>
		/// Removing and then re-adding the handler leaves exactly one subscription. After the first
		/// idle pass sets m_forcedRepaintFlag, later idle events repaint nothing, so the detached
		/// command bars are repainted only once.
		/// </summary>
		private void Application_Idle(object sender, EventArgs e)
		{
			System.Windows.Forms.Application.Idle -= Application_Idle;
			if (!m_forcedRepaintFlag)
			{
				foreach (CommandBar cb in ClientFormBarManager.DetachedCommandBars)
				{
					cb.Invalidate();
					cb.Refresh();
				}
				m_forcedRepaintFlag = true;
			}
			System.Windows.Forms.Application.Idle += Application_Idle;
		}
		#endregion

		private void ClientShellDockingManager_DockVisibilityChanged(object sender, DockVisibilityChangedEventArgs aArgs)
		{
			// Runs only while the shell is processing inner dialog closing.
			// m_processingDockVisibilityChange blocks nested entry while the view below is closed
			// and disposed.
			if (ShellController.ProcessInnerDialogClosing && !m_processingDockVisibilityChange)
			{
				m_processingDockVisibilityChange = true;
				//Do Task Check
				WindowsFormView lView = (WindowsFormView)aArgs.Control;
				if (!aArgs.Control.Visible && lView.Controller != null)
				{
					//Remove Task From Active Task List
					ShellController.TaskInfo lTask = new ShellController.TaskInfo(lView.Controller.State.TaskId, lView.Controller.State.NavigationGraph);
					// The task is removed and completed only when this is the last view open for
					// it. If two views share a task id, the count is 2 and the task stays active.
					if (WindowsFormViewManager.GetCurrentViews(lTask.TaskId).Count == 1)
					{
						ShellController.ShellState.ActiveTasks.Remove(lTask);
						lView.Controller.CompleteTask();
					}
				}
				// The view is closed and disposed even when it is still visible or has no
				// controller; only the task bookkeeping depends on those checks.
				lView.Close();
				lView.Dispose();
				m_processingDockVisibilityChange = false;
			}
		}

		#region Handle the State of the Ribbon

		/// <summary>
		/// ShellState.BarState holds the ribbon state as base64 text of a binary stream. When it is
		/// null or empty, default collapse and quick-panel settings are used instead. The soft
		/// phone float check and the minimized panel are applied in both cases.
		/// </summary>
		private void LoadRibbon()
		{
			//Load Tabs
			var lShellState = (ShellState)ShellController.State;
			string lStateByte = lShellState.BarState;
			if (lStateByte != null && !lStateByte.Equals(string.Empty))
			{
				// Convert.FromBase64String throws a FormatException if the stored text is not
				// valid base64.
				byte[] lBuffer = Convert.FromBase64String(lStateByte);

				MemoryStream lStateBuffer = new MemoryStream(lBuffer);
				AppStateSerializer serializer = new AppStateSerializer(SerializeMode.BinaryFmtStream, lStateBuffer);
				this.ribbonControlAdv1.LoadState(serializer);
			}
			else
			{
				ribbonControlAdv1.AllowCollapse = true;
				ribbonControlAdv1.ShowQuickPanelBelowRibbon = false;
			}
			//set the soft phone float
			softPhoneFloatToolStripCheckBox.Checked =
				ShellController.ShellState.FloatPhone;
			//Minimize controls
			ribbonControlAdv1.MinimizePanel = lShellState.RibbonCollapsed;
		}

		#endregion

		#region Ribbon Context Menu

		/// <summary>
		/// Index 0 is removed three times because each Remove shifts the remaining items down. The
		/// menu must therefore contain at least three default items.
		/// </summary>
		private void ribbonControlAdv1_BeforeContextMenuOpen(object sender, Syncfusion.Windows.Forms.Tools.ContextMenuEventArgs e)
		{
			//remove the Default Items
			e.ContextMenuItems.Remove(e.ContextMenuItems[0]); // DisableRibbonHeaderContetMenuItem
			e.ContextMenuItems.Remove(e.ContextMenuItems[0]); // SeperatorMenu
			e.ContextMenuItems.Remove(e.ContextMenuItems[0]); // AlwaysAboveRibbonMenutItem
		}
		/// <summary>
		/// Only the first item of the customize drop-down is hidden; the other items keep their
		/// visibility.
		/// </summary>
		private void ribbonControlAdv1_BeforeCustomizeDropDownPopup(object sender, Syncfusion.Windows.Forms.Tools.DropDownEventArgs e)
		{
			// Hide the Always Acove The Ribbom
			e.DropDown.Items[0].Visible = false;
		}

		#endregion  

		#region StartChat
		/// <summary>
		/// An empty string from CanStartControlTask means the chat task may start. Any other value
		/// is the conflict message, which is shown before returning without starting anything.
		/// </summary>
		private void StartChat()
		{
			var lCommandBarView = mChatClientCommandBarView;
			//Check to see if its alrady started
			string lCantStart = CanStartControlTask(lCommandBarView.Name);
			if (lCantStart != string.Empty)
			{
				MessageBox.Show(
					lCantStart,
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			//If the control is not active
			if (
				!ShellController.ShellState.ActiveControlTasks.ContainsKey(
					mChatClientCommandBarView.Name))
			{
				//Start Task
				ShellController.StartControlTaskByTaskName(lCommandBarView,
					lCommandBarView.Tag as string);
				//specify in shell state that its active
				ShellController.ShellState.ActiveControlTasks.Add(
					mChatClientCommandBarView.Name, lCommandBarView.TaskId);
			}
			else
			{
				// ActiveControlTasks maps the view name to the task id recorded when the task was
				// first started, so a second call restarts that same task instead of adding a
				// duplicate key.
				ShellController.RestartControlTask(lCommandBarView, lCommandBarView.Tag as string,
					(Guid)ShellController.ShellState.ActiveControlTasks[mChatClientCommandBarView.Name]);
			}

			//Add The CommandBar To the Status Bar
			if (ChatClient.Instance.ChatEnabled)
			{
				// The command bar view is placed in the status bar only when chat is enabled. It
				// fills that panel and sizes itself to its content.
				statusBarLyncChat.Controls.Add(mChatClientCommandBarView);
				mChatClientCommandBarView.Dock = DockStyle.Fill;
				mChatClientCommandBarView.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				mChatClientCommandBarView.AutoSize = true;
				mChatClientCommandBarView.Location = new Point(0, 0);
			}
		}
		#endregion

		/// <summary>
		/// Creates an owned, topmost progress dialog that is shown modelessly. The returned
		/// instance is what HideProgressDialogDel later closes and disposes.
		/// </summary>
		private static SaveLoadProfileProgress ShowProgressDialogDel(Form owner, string title)
		{
			var prog = new SaveLoadProfileProgress { Text = title, Owner = owner, TopMost = true };
			prog.Show();
			return prog;
		}

		private static void HideProgressDialogDel(SaveLoadProfileProgress instance)
		{
			instance.Close();
			instance.Dispose();
		}

		#region Softphone Timer Start Stop

		/// <summary>
		/// StartAnimation does nothing when no tray icon exists. KeepAnimationAlive is set after
		/// the animation starts, and StopAnimation only clears that flag.
		/// </summary>
		private void StartAnimation()
		{
			if (mTrayIcon != null)
			{
				mTrayIcon.Animate(-1);
				mTrayIcon.KeepAnimationAlive = true;
			}
		}

		private void StopAnimation()
		{
			mTrayIcon.KeepAnimationAlive = false;

		}

		#endregion

		/// <summary>
		/// The stopwatch covers the whole startup sequence, and the finally block logs the elapsed
		/// time even if one of the steps throws.
		/// </summary>
		private void SolnoVanForm_Load(object sender, EventArgs e)
		{
			Stopwatch lSw = new Stopwatch();
			lSw.Start();
			try
			{

				// Set releases any thread waiting on mResetEvent, here at the moment the form
				// loads.
				mResetEvent.Set();

				AutoWaitCursor.Cursor = Cursors.WaitCursor;
				// The wait cursor is configured with a 250 ms delay and bound to this window's
				// handle before it is started.
				AutoWaitCursor.Delay = new TimeSpan(0, 0, 0, 0, 250);
				AutoWaitCursor.MainWindowHandle = Handle;
				AutoWaitCursor.Start();

				mReportDistribution.StartLocalDistribution();

				//Start the pulse
				mAlarmTimer.Start();
			}
			finally
			{
				lSw.Stop();
				Logger.Log(Level.Info, "SolnoVanForm_Load took " + lSw.Elapsed, new object[] { });
			}
		}

		private void RestoreDefaultLayout(bool performDefaultLook)
		{
			// Nothing is changed unless the caller asks for the default look.
			if (!performDefaultLook) return;

			var featureList = jaltaRen.BAL.Settings.Common.FeatureList;

			// The soft phone starts when any startup command bar's Tag matches the key of a
			// feature whose value is true.
			if (mCommandbarsToRunAtStartup.Any(bar => featureList.Any(x => x.Key.ToString() == (string)bar.Tag && x.Value)))
				StartSoftPhone();

			// Determine if we really need to restore the layout
			var shouldRestore = featureList.All(x => !x.Value);

			// shouldRestore is true only when every feature is false, which includes an empty
			// feature list. The width is set to the primary screen width and the height is reduced
			// by the first MdiClient's height.
			if (shouldRestore)
			{
				// fit the width to the primary screen
				Width = Screen.PrimaryScreen.Bounds.Width;

				// account for the mdi client
				foreach (Control lControl in Controls)
				{
					if (lControl is MdiClient)
					{
						Height = Height - lControl.Height;
						break;
					}
				}

				// to make sure the whole window will be always restored
				// to *Normal* - upon double clicking tray icon
				// thus avoiding to leave ourselves visually in the dark

				if (WindowState == FormWindowState.Maximized)
				{
					// A maximized window is set back to Normal, so the restored size above takes
					// effect.
					WindowState = FormWindowState.Normal;
				}
			}
		}

		#region SystemTray ContextMenu

		private void CloseSystemTraytoolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The window is brought back from the tray first, and Close runs as the action during
			// the restore.
			RestoreFromTaskBar(Close);
		}

		private void RestoreSystemTraytoolStripMenuItem_Click(object sender, EventArgs e)
		{
			RestoreWindow();
		}

		private void RestoreFromTaskBar(Action aActionDuringRestore)
		{
			// Owned dialogs are cancelled first. The form stays disabled while its state is
			// restored, and the finally block re-enables it even if the action throws.
			try
			{
				foreach (Form lForm in OwnedForms)
				{
					lForm.DialogResult = DialogResult.Cancel;
					if (lForm.CancelButton != null)
					{
						lForm.CancelButton.PerformClick();
					}
				}
				Enabled = false;
				Visible = true;
				//bring us back to normal
				if (WindowState == FormWindowState.Minimized)
				{
					// A minimized window is returned to the state saved in ShellState, not forced
					// to Normal.
					WindowState = ShellController.ShellState.WindowState;
				}
				aActionDuringRestore();
				RestoreStickyWindows();
				Activate();
			}
			finally
			{
				Enabled = true;
			}
		}

		/// <summary>
		/// Used to double check forms state when the shell is restored. This gets around
		/// a problem where a windows flickers back into position when re-activated. 
		/// </summary>
		private void RestoreStickyWindows()
		{
			//on restore usually hidden forms are shown
			MdiClient lMdiClient = GetMdiClient();
			// When the form has no MdiClient, no window is made sticky.
			if (lMdiClient != null)
			{
				foreach (Control lForm in lMdiClient.Controls)
				{
					ClientShellDockingManager.MakeStickyWindow(lForm);
				}
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Sets the form caption to "profile - app title" and shows the profile title in the tray
		/// tooltip and the profile label.
		/// </summary>
		private void UpdateProfileDisplay()
		{
			string lProfileTitle = string.Format(jaltaRen.WinForm_Applications.ClientShell.Strings.CurrentProfileTitle, ShellController.ProfileName);

			Text = string.Format("{0} - {1}", ShellController.ProfileName, jaltaRen.WinForm_Applications.ClientShell.Strings.AppTitle);
			// Titles of 64 characters or fewer are used as they are. A 70-character title becomes
			// its first 60 characters plus "...", which is 63 characters.
			mTrayIcon.Text = lProfileTitle.Length <= 64 ? lProfileTitle : string.Format("{0}...", lProfileTitle.Substring(0, 60));
			profileName.Text = lProfileTitle;
		}

		/// <summary>
		/// Events with null arguments or a null key are ignored. The profile display update is
		/// invoked on the UI thread when needed, and the backstage is hidden for every other key.
		/// </summary>
		private void ShellState_StateChanged(object sender, StateChangedEventArgs e)
		{
			if (e == null || e.Key == null) return;
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(UpdateProfileDisplay));
			}
			else
			{
				UpdateProfileDisplay();
			}

			HideBackstage();

			// Each single-setting key applies only its own change and returns. "NewProfile"
			// reapplies every setting at once.
			if (e.Key.Equals("BackgroundColor"))
			{
				Color lColor = ShellController.ShellState.BackgroundColor;
				SetBackColor(lColor);
				Invalidate();
				return;
			}
			if (e.Key.Equals("ToolbarStyle"))
			{
				int lStyle = ShellController.ShellState.ToolbarStyle;
				// The stored integer is cast directly to the VisualStyle enum.
				VisualStyle lVisualStyle = (VisualStyle)lStyle;
				ClientFormBarManager.Style = lVisualStyle;
				return;
			}
			if (e.Key.Equals("UseClassicIcons"))
			{
				bool lState = ShellController.ShellState.UseClassicIcons;
				ChangeRealTimeIconSet(lState);
				Invalidate(true);
				return;
			}
			if (e.Key.Equals("RibbonVisibility"))
			{
				SetRibbonVisibleState(ShellController.ShellState.RibbonVisible);
				Invalidate(true);
				return;
			}
			if (e.Key.Equals("NewProfile"))
			{
				Color lColor = ShellController.ShellState.BackgroundColor;
				SetBackColor(lColor);

				int lStyle = ShellController.ShellState.ToolbarStyle;
				VisualStyle lVisualStyle = (VisualStyle)lStyle;
				ClientFormBarManager.Style = lVisualStyle;
				bool lState = ShellController.ShellState.UseClassicIcons;
				ChangeRealTimeIconSet(lState);
				EnableAlwaysOnTop(ShellController.ShellState.AlwaysOnTop);
				SetRibbonVisibleState(ShellController.ShellState.RibbonVisible);
				// A missing BarVisibility entry means the status bar is shown. A missing custom
				// command bar entry or legend entry means it is hidden.
				if (ShellController.ShellState.BarVisibility["StatusBar"] != null)
				{
					EnableStatusBar((Boolean)ShellController.ShellState.BarVisibility["StatusBar"]);
				}
				else
				{
					EnableStatusBar(true);
				}
				if (ShellController.ShellState.BarVisibility["CustomCommandBar"] != null)
				{
					SetCustomCommandBarVisibility((Boolean)ShellController.ShellState.BarVisibility["CustomCommandBar"]);
				}
				else
				{
					SetCustomCommandBarVisibility(false);
				}
				//Legends
				if (ShellController.ShellState.BarVisibility["Voice Legend"] != null)
				{
					EnableLegendBar((Boolean)ShellController.ShellState.BarVisibility["Voice Legend"], "voice");
				}
				else
				{
					EnableLegendBar(false, "voice");
				}
				if (ShellController.ShellState.BarVisibility["Chat Legend"] != null)
				{
					EnableLegendBar((Boolean)ShellController.ShellState.BarVisibility["Chat Legend"], "chat");
				}
				else
				{
					EnableLegendBar(false, "chat");
				}
				if (ShellController.ShellState.BarVisibility["Email Legend"] != null)
				{
					EnableLegendBar((Boolean)ShellController.ShellState.BarVisibility["Email Legend"], "email");
				}
				else
				{
					EnableLegendBar(false, "email");
				}
				if (ShellController.ShellState.BarVisibility["SMS Legend"] != null)
				{
					EnableLegendBar((Boolean)ShellController.ShellState.BarVisibility["SMS Legend"], "sms");
				}
				else
				{
					EnableLegendBar(false, "sms");
				}
				if (ShellController.ShellState.BarVisibility["OpenMedia Legend"] != null)
				{
					EnableLegendBar((Boolean)ShellController.ShellState.BarVisibility["OpenMedia Legend"], "openmedia");
				}
				else
				{
					EnableLegendBar(false, "openmedia");
				}

				//Refresh Ribbon
				Invalidate(true);
			}
		}

		/// <summary>
		/// Switches the shared ImageStateProvider between the classic and the modern icon set.
		/// </summary>
		private static void ChangeRealTimeIconSet(bool useClassicIcons)
		{
			if (useClassicIcons)
			{
				ImageStateProvider.UseClassicIcons();
			}
			else
			{
				ImageStateProvider.UseModernIcons();
			}
		}

		private void SetBackColor(Color c)
		{
			// The color is applied to every MdiClient among the form's direct child controls.
			foreach (Control lCtrl in Controls)
			{
				if (lCtrl is MdiClient)
				{
					lCtrl.BackColor = c;
				}
			}
		}

		private MdiClient GetMdiClient()
		{
			MdiClient mdiClient = null;
			// The loop does not stop at the first match, so the last MdiClient found is returned,
			// or null if there is none.
			foreach (Control lCtrl in Controls)
			{
				if (lCtrl is MdiClient)
				{
					mdiClient = lCtrl as MdiClient;
				}
			}
			return mdiClient;
		}
		#endregion

		#region WindowsMenuControlEvents
		private void DockBarContextMenu_BeforePopup(object sender, Syncfusion.Windows.Forms.CancelMouseEventArgs e)
		{
			// The default popup is cancelled, and the shell's own context menu is shown at the
			// mouse position converted with PointToClient.
			e.Cancel = true;
			m_ContextMenu.Show(this, PointToClient(new Point(e.MouseEventArgs.X, e.MouseEventArgs.Y)));
		}

		private void ClientFormOnStartNewTask(object sender, string navGraph, object args)
		{
			// The new navigation task gets a holder with the shell's own task id and navigation
			// graph together with the caller's arguments.
			UIPManager.StartNavigationTask(navGraph,
				new TaskArgumentsHolder(ShellController.ShellState.TaskId, ShellController.ShellState.NavigationGraph, args));
		}

		private void m_ContextMenu_Opening(object sender, CancelEventArgs e)
		{
			// No context menu is shown when the cursor is over a DockHost.
			if (GetWindowControlAtLocation(new Point(Cursor.Position.X, Cursor.Position.Y)) is DockHost)
			{
				e.Cancel = true;
				return;
			}

			// Adding windowsToolStripMenuItem here moves it out of the main menu strip, because a
			// ToolStrip item belongs to only one owner. The OwnerChanged handler below moves it
			// back once this menu closes.
			m_ContextMenu.Items.Add(windowsToolStripMenuItem);

			var contextMenuStrip = sender as ContextMenuStrip;
			ContextFunctionalityProvider.GetInstance().FireShowMonitorContextMenuEvent(this, contextMenuStrip);

		}

		private static Control GetWindowControlAtLocation(Point location)
		{
			Control c = null;
			try
			{
				// A zero handle, or a handle that does not belong to a .NET control, leaves the
				// result null. Any exception is logged and also yields null.
				IntPtr lHwnd = WindowFromPoint(location);
				if (lHwnd != IntPtr.Zero)
					c = Control.FromHandle(lHwnd);
			}
			catch (Exception ex)
			{
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
							"Unable to acquire window at specified point({0},{1}). Exception caught: {2}", new object[] { location.X, location.Y, ex });
			}
			return c;
		}

		private void windowsToolStripMenuItem_OwnerChanged(object sender, EventArgs e)
		{
			// Unsubscribing before subscribing prevents a duplicate Closed handler when the item
			// moves into the same context menu more than once.
			var cms = windowsToolStripMenuItem.Owner as ContextMenuStrip;
			if (cms != null)
			{
				cms.Closed -= windowsToolStripMenuItemOwner_Closed;
				cms.Closed += windowsToolStripMenuItemOwner_Closed;
			}
		}

		private void windowsToolStripMenuItemOwner_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			// Puts the windows item back into the main menu strip after the context menu that
			// borrowed it closes.
			m_MenuStrip.Items.Add(windowsToolStripMenuItem);
		}

		#endregion

		private void SolnoVanForm_KeyDown(object sender, KeyEventArgs e)
		{
			// The shortcuts are Ctrl+S for save, Ctrl+N for new, Ctrl+O for open, and Ctrl+Shift+O
			// for open from file; each clicks the matching toolbar button.
			if (e.Control)
			{
				if (e.KeyCode == Keys.S)
				{
					saveToolStripButton.PerformClick();
				}
				else if (e.KeyCode == Keys.N)
				{
					newToolStripButton.PerformClick();
				}
				else if (e.KeyCode == Keys.O)
				{
					if (e.Shift) openFromFileToolStripButton.PerformClick();
					else openToolStripButton.PerformClick();
				}
			}
		}

		#region Context Menu

		private ShowContextMenuEventReturnData? GetSystemTrayBaseMenuItem(object sender, SystemTrayEventArgs e)
		{
			// Adding the restore and close items to this new strip moves them away from their
			// previous owner.
			var contextMenu = new ContextMenuStrip();
			contextMenu.Items.Add(RestoreSystemTraytoolStripMenuItem);
			contextMenu.Items.Add(CloseSystemTraytoolStripMenuItem);
			return new ShowContextMenuEventReturnData(contextMenu, MenuTypeOrder.eShellPortion);
		}

		//This method return wether or not the control can start
		private string CanStartControlTask(string controlName)
		{
			// Returns an empty string when the control may start, or a message naming the
			// conflict. The auditor control conflicts with the network monitor and the mini phone
			// in both directions. Any other control name is always allowed.
			var lRet = string.Empty;
			switch (controlName)
			{
				case "Form_AuditorControl":
				
					if (ShellController.ShellState.ActiveControlTasks.ContainsKey("NetworkMonitorCommandBarView"))
						lRet = Strings.CantStartAuditorWhileNMRibbon;
					else if (ShellController.ShellState.ActiveControlTasks.ContainsKey("MiniPhoneView"))
						lRet = Strings.CantStartAuditorWhileSPRibbon;
					break;
				case "NetworkMonitorCommandBarView":
					if (ShellController.ShellState.ActiveControlTasks.ContainsKey("Form_AuditorControl"))
						lRet = Strings.CantStartNMWhileinAuditorRibbon;
					break;
				case "MiniPhoneView":
					if (ShellController.ShellState.ActiveControlTasks.ContainsKey("Form_AuditorControl"))
						lRet = Strings.CantStartSPWhileinAuditorRibbon;
					break;
				
				default:
					break;

			}
			return lRet;
		}

		/// <summary>
		/// Special Function to Return The Shell Portion For View Ribbon
		/// </summary>
		/// <param name="sender"></param>
		/// <returns>The shell portion of the context menu</returns>
		private ShowContextMenuEventReturnData? GetShellMenuPortion(object sender)
		{
			// The check mark is synced with the ribbon's current visibility before the view item
			// is moved into the returned strip.
			mainMenuToolStripMenuItem.Checked = ribbonControlAdv1.Visible;

			ContextMenuStrip scms = new ContextMenuStrip();
			scms.Items.Add(viewToolStripMenuItem);
			scms.Items.Add(windowsToolStripMenuItem);
			return new ShowContextMenuEventReturnData(scms, MenuTypeOrder.eShellPortion);
		}

		/// <summary>
		/// Handle The Form Closed Event
		/// </summary>
		private void SolnoVanForm_Closed(object sender, EventArgs e)
		{
			// OnBeforeClose runs before the application message loop exits.
			OnBeforeClose();
			System.Windows.Forms.Application.Exit();
		}
		#endregion
		#region Client MDI Event Handlers
		private void SolnoVanForm_SizeChanged(object sender, EventArgs e)
		{
			// HideWhenMinimized defaults to true when there is no controller. The alarm timer
			// started in Load is stopped on every size change.
			bool lHideWhenMinimized = true;
			if (ShellController != null)
			{
				ShellController.ChangedWindowSize(Size, WindowState);
				lHideWhenMinimized = ShellController.ShellState.HideWhenMinimized;
			}
			mAlarmTimer.Stop();
			//Determine if We were Minimized To Hide Us From the Taskbar
			bool lShowInTaskBar = !(WindowState == FormWindowState.Minimized);
			if (lHideWhenMinimized)
			{
				//Determine if we were minimized or restored
				if (ShowInTaskbar != lShowInTaskBar)
				{
					// When minimizing, Visible is set to false, which hides the form from the
					// taskbar; restoring sets it back to true. The form is disabled during the
					// switch.
					Enabled = false;
					Visible = lShowInTaskBar;
					Enabled = true;
				}
			}
		}

		private void SolnoVanForm_Move(object sender, EventArgs e)
		{
			if (ShellController != null)
			{
				// The new position is reported to the controller only when a controller exists.
				ShellController.MovedToNewLocation(Location);
			}
		}

		private void MDIClient_ControlAdded(object sender, ControlEventArgs e)
		{
			// m_bClientModifications blocks nested calls while this handler is changing the client
			// area.
			if (m_bClientModifications) return;

			m_bClientModifications = true;
			Form lMdiChild = (Form)e.Control;
			// Docking wrapper forms and children already hosted by a wrapper or DockHost are
			// skipped. Every other child is cast to WindowsFormView, so any other form type would
			// throw here.
			if ((!(lMdiChild is DockingWrapperForm)) && (!(lMdiChild.Parent is DockingWrapperForm)) && (!(lMdiChild.Parent is DockHost)))
			{
				WindowsFormView lWindowsFormView = (WindowsFormView)lMdiChild;

				// ChatView and views with a null name are not recorded as active tasks. Other
				// views add their task only if it is not already in the list.
				if (lWindowsFormView.ViewName != null && !lWindowsFormView.ViewName.Equals("ChatView"))
				{
					ShellController.TaskInfo lTask = new ShellController.TaskInfo(lWindowsFormView.Controller.State.TaskId, lWindowsFormView.Controller.State.NavigationGraph);
					if (!ShellController.ShellState.ActiveTasks.Contains(lTask))
					{
						ShellController.ShellState.ActiveTasks.Add(lTask);
					}
				}
				var lClientForm = lWindowsFormView as IClientForm;
				if (lClientForm != null)
				{
					lClientForm.BringClientFormToFront += BringClientFormToFront;
					lClientForm.OnStartNewTask += ClientFormOnStartNewTask;
				}

				ClientShellDockingManager.SetupDockingFor(lWindowsFormView, this);
				// The ribbon is not updated for children added while the application is still
				// loading.
				if (!loadingApp)
				{
					UpdateRibbon(lMdiChild);
				}
				lMdiChild.DockChanged += lMdiChild_DockChanged;
				lMdiChild.FormClosed += lMdiChild_FormClosed;
				// The closing handler is hooked on the parent form only when one exists.
				// DockChanged hooks it again if the child later moves into a docking wrapper.
				if (lMdiChild.ParentForm != null)
					lMdiChild.ParentForm.FormClosing += lMdiChild_FormClosing;

			}
			m_bClientModifications = false;
		}

		void lMdiChild_DockChanged(object sender, EventArgs e)
		{
			Form lForm = (Form)sender;

			// The wrapper's FormClosing handler removes itself on its first call, so a repeated
			// subscription from this handler lasts only until the next close.
			if (lForm.ParentForm is DockingWrapperForm)
				lForm.ParentForm.FormClosing += lMdiChild_FormClosing;
		}

		private void lMdiChild_FormClosing(object sender, FormClosingEventArgs e)
		{
			// mFormActivatedOnClose is cleared so that lMdiChild_FormClosed removes the context
			// ribbon unless the flag is set again before that handler runs.
			mFormActivatedOnClose = false;
			Form lForm = (Form)sender;
			lForm.FormClosing -= lMdiChild_FormClosing;
		}

		private void lMdiChild_FormClosed(object sender, FormClosedEventArgs e)
		{
			Form lForm = (Form)sender;
			// Every handler that lMdiChild_ControlAdded and lMdiChild_DockChanged attached to this
			// form is removed, along with the extension state column handler when the form is the
			// by-position extension monitor.
			lForm.FormClosed -= lMdiChild_FormClosed;
			lForm.DockChanged -= lMdiChild_DockChanged;
			if (lForm is Monitor_ExtensionStateByPosition)
			{
				Configuration.App.Configuration.GetApplicationData().ExtensionState.ColumnChanged -= ExtensionState_ColumnChanged;
			}

			ClearMonitorEventHandlers(lForm);
			if(!mFormActivatedOnClose)
				RemoveContextRibbon();

		}


		#endregion

		/// <summary>
		/// A control inside a DockHost is activated through the docking manager; otherwise its
		/// parent is brought to front. The main form is then made visible in either case.
		/// </summary>
		private static void BringClientFormToFront(IClientForm aClientForm)
		{
			var control = aClientForm as Control;
			if (control != null)
			{
				var lParent = control.Parent;
				if (lParent is DockHost)
				{
					GetDockingManager().ActivateControl(control);
				}
				else
				{
					lParent.BringToFront();
				}

				Configuration.App.ApplicationContext.MainForm.Visible = true;
			}
		}

		#region Real Time Events
		private void RealTimeClient_Connected(object sender, EventArgs e)
		{
			// Connection events can arrive off the UI thread, so the connect handling is invoked
			// on it when required.
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(RealTimeConnect));
			}
			else
			{
				RealTimeConnect();
			}
		}

		/// <summary>
		/// Hides the connecting bar, shows the connected IP and port, starts the tray animation and
		/// enables every control on the real-time and soft phone tabs along with each real-time
		/// dependent toolbar item.
		/// </summary>
		private void RealTimeConnect()
		{
			connectingBar.WaitingGradientEnabled = false;
			connectingBar.Visible = false;

			SetConnectStatus(string.Format(Strings.RealTimeConnectedMessage, mRealTimeClient.ConnectedIp, mRealTimeClient.ConnectedPort));
			StartAnimation();

			//Turn on the RealTime Ribbon
			foreach (Control lControl in realTimeToolStripTabItem.Panel.Controls)
			{
				lControl.Enabled = true;
			}
			foreach (Control lControl in softPhoneToolStripTabItem.Panel.Controls)
			{
				lControl.Enabled = true;
			}

			foreach (BarItem lButton in mRealtimeDependantToolbarItems.Values)
			{
				lButton.Enabled = true;
			}

			EnableRealTimeItems(true);
		}

		private void RealTimeClient_Disconnected(object sender, EventArgs e)
		{
			// Disconnect handling is marshalled to the UI thread in the same way as the connect
			// handling.
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(RealTimeDisconnect));
			}
			else
			{
				RealTimeDisconnect();
			}
		}
		#endregion
	}
}
