/*
 * Handles loss of the real-time connection, shows the telephone system time, restores a loaded
 * profile's views, and starts the external data-mining tools. RealTimeDisconnect shows the
 * connecting bar and disables the shell through EnableRealTimeItems, while mediaTimeChangedHandler
 * and realTimeClient_Reconnecting share the time status label and use the bar's visibility to
 * decide which of them may write to it. ActivateViews waits on mResetEvent and then runs
 * InitViewsMethod through Invoke. InitViewsMethod masks the MDI area, restores the soft phone,
 * bars, ribbon and tasks, and then restores the window placement. LoadTasks and TaskLoadEvent add
 * task IDs to mFailedTasks, and RemoveFailedTasks then removes those tasks from the shell state,
 * so that list must be reset before LoadTasks and read after it.
 */
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.ZENVAFEN;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Security;
using jaltaRen.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorStates.DeviceSelection;
using jaltaRen.WinForms.Controls.ExtenderProviders;
using jaltaRen.WinForms.Monitors;
using Syncfusion.Runtime.Serialization;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace jaltaRen.WinForm_Applications.ClientShell
{
	public partial class SolnoVanForm : WindowsFormRibbonView, IDynamicUI
	{
		/// <summary>
		/// Puts the shell into its disconnected state: it shows the animated connecting bar,
		/// reports the endpoint being retried, restarts the attempt counter at 1 for
		/// realTimeClient_Reconnecting to advance, and disables every real-time-dependent control,
		/// toolbar item and ribbon tab.
		/// </summary>
		private void RealTimeDisconnect()
		{
			connectingBar.WaitingGradientEnabled = true;
			connectingBar.Visible = true;

			if (mRealTimeClient != null)
			{
				string connectedIp = String.Empty;
				if (mRealTimeClient.ConnectedIp != null)
				{
					connectedIp = mRealTimeClient.ConnectedIp.ToString();
				}
				int connectedPort = mRealTimeClient.ConnectedPort;

				// With no connected IP, the enterprise address from settings is used, and the port
				// comes from the first enterprise config row. If that table is empty, the port
				// keeps the client's ConnectedPort value.
				if (connectedIp == String.Empty)
				{
					connectedIp = jaltaRen.BAL.Settings.Common.EnterpriseIPAddress;

					jaltaRen.Application.Data.Configuration.ApplicationData configData = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();
					if (configData.tblEnterpriseConfig_Enterprise.Rows.Count > 0)
					{
						jaltaRen.Application.Data.Configuration.ApplicationData.tblEnterpriseConfig_EnterpriseRow rtRow = (jaltaRen.Application.Data.Configuration.ApplicationData.tblEnterpriseConfig_EnterpriseRow)configData.tblEnterpriseConfig_Enterprise.Rows[0];
						connectedPort = rtRow.SuperAdvisorPort;
					}
				}
				// The retry message is only set when a client exists; the attempt count and
				// disabling below run either way.
				this.SetConnectStatus(string.Format(Strings.RealTimeConnectingMessage, connectedIp, connectedPort));
			}
			this.SetTimeStatusRealTimeAttemptCount(1);

			StopAnimation();

			foreach (Control control in realTimeToolStripTabItem.Panel.Controls)
			{
				control.Enabled = false;
			}
			foreach (Control control in softPhoneToolStripTabItem.Panel.Controls)
			{
				control.Enabled = false;
			}
			foreach (BarItem barItem in mRealtimeDependantToolbarItems.Values)
			{
				barItem.Enabled = false;
			}
			this.EnableRealTimeItems(false);
		}

		/// <summary>
		/// Enables or disables the MDI children, the employee, agent, extension and monitor ribbon
		/// tabs with their panels, the open and save buttons and the quick panel, all to the same
		/// value.
		/// </summary>
		private void EnableRealTimeItems(bool enabled)
		{
			this.MdiChildren.ForEach(lChild => lChild.Enabled = enabled);
			employeeEmployeeToolStripTabItem.Enabled = employeeEmployeeToolStripTabItem.Panel.Enabled = employeeMonitorToolStripTabItem.Enabled = employeeMonitorToolStripTabItem.Panel.Enabled = agentAgentToolStripTabItem.Enabled = agentAgentToolStripTabItem.Panel.Enabled = agentMonitorToolStripTabItem.Enabled = agentMonitorToolStripTabItem.Panel.Enabled = monitorOptionsToolStripTabItem.Enabled = monitorOptionsToolStripTabItem.Panel.Enabled = extensionExtensionToolStripTabItem.Enabled = extensionExtensionToolStripTabItem.Panel.Enabled = extensionMonitorToolStripTabItem.Enabled = extensionMonitorToolStripTabItem.Panel.Enabled = backStageButtonOpen.Enabled = backStageButtonOpenFromFile.Enabled = openToolStripButton.Enabled = saveToolStripButton.Enabled = enabled;

			// When disabling, an open DeviceSelectionForm that is the first owned form is
			// cancelled through its cancel button, so it is not left pending over a disabled
			// shell.
			if (OwnedForms.Any() && !enabled)
			{
				if (OwnedForms[0] is DeviceSelectionForm)
				{
					OwnedForms[0].CancelButton.PerformClick();
				}
			}
			ribbonControlAdv1.QuickPanelVisible = enabled;
		}

		/// <summary>
		/// Writes the attempt number into the same label that shows the telephone time. The text is
		/// set through CccObjectModel.Invoke, the route the time update below also takes.
		/// </summary>
		private void SetTimeStatusRealTimeAttemptCount(int attempts)
		{
			CccObjectModel.Invoke(new MethodInvoker(() =>
			{
				timeStatus.Text = string.Format(Strings.RealTimeAttemptCount, attempts);
			}));
		}

		/// <summary>
		/// Shows the ACD time from a media time event, but not once the form is disposed or while
		/// the connecting bar is visible, so it cannot overwrite the reconnect attempt text.
		/// </summary>
		private void mediaTimeChangedHandler(object sender, MediaTimeChangedEventArgs e)
		{
			DataTable enterpriseConfig = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblEnterpriseConfig_Node;
			int resultSetCount = enterpriseConfig.Rows.Count;

			if (!this.IsDisposed && !connectingBar.Visible)
			{
				// With exactly one node row, only events with a non-zero NodeID are shown. With
				// zero or several rows, only NodeID 0 is shown. For example, with 3 rows an event
				// for node 5 is ignored and one for node 0 updates the label.
				if ((resultSetCount == 1 && e.NodeID != 0) || (resultSetCount != 1 && e.NodeID == 0))
				{
					CccObjectModel.Invoke(new MethodInvoker(() =>
					{
						timeStatus.Text = string.Format(Strings.TelephoneSystemTimeMessage, e.ACDTime);
					}));
				}
			}
		}

		/// <summary>
		/// Advances the attempt count only while the connecting bar is up, so a late reconnect
		/// callback does not replace the time once connected.
		/// </summary>
		private void realTimeClient_Reconnecting(int reconnectCount)
		{
			if (connectingBar.Visible)
			{
				this.SetTimeStatusRealTimeAttemptCount(reconnectCount);
			}
		}

		/// <summary>
		/// Takes a ShellState as its state object and blocks on mResetEvent until it is signalled
		/// before touching the form.
		/// </summary>
		private void ActivateViews(object stateObject)
		{
			try
			{
				mResetEvent.WaitOne();

				ShellState state = (ShellState)stateObject;
				// The active tasks are copied into a new ArrayList, so removals from
				// ShellController.ShellState.ActiveTasks cannot disturb the list LoadTasks
				// enumerates.
				Invoke(new Action<ArrayList>(InitViewsMethod), new object[] { new ArrayList(state.ActiveTasks) });
			}
			finally
			{
				// The cursor is reset even when loading throws. The handle check matters because
				// Invoke needs a created window handle.
				if ((this.IsHandleCreated == true))
				{
					MethodInvoker mi = new MethodInvoker(() =>
					{
						this.Cursor = Cursors.Default;
					});
					Invoke(mi);
				}
			}
		}

		/// <summary>
		/// Runs the profile restore on the form's thread with IsLoadingProfile set. The inner catch
		/// only logs, so the finally block still closes the progress dialog, removes the paint mask
		/// and rewires the docking handler. IsLoadingProfile is cleared after the outer try, so it
		/// is reset whether or not a step fails.
		/// </summary>
		private void InitViewsMethod(ArrayList aActiveTasks)
		{
			Stopwatch sw = new Stopwatch();
			sw.Start();
			try
			{
				CardSecurityWarningHandler.Reset();

				SaveLoadProfileProgress progressDialog = new SaveLoadProfileProgress();
				CccObjectModel.IsLoadingProfile = true;

				try
				{
					// A fresh failure list for this load; LoadTasks and TaskLoadEvent add to it
					// and RemoveFailedTasks reads it.
					mFailedTasks = new ArrayList();
					progressDialog.Text = Strings.LoadProfileProgressTitle;
					progressDialog.Owner = this;
					progressDialog.Show();

					// Lets the progress dialog paint before the long steps; the later DoEvents
					// calls let queued messages run between steps.
					System.Windows.Forms.Application.DoEvents();

					// The soft phone task starts only when the mini phone view is among the active
					// control tasks. Its UI starts only if the soft phone tab is also visible;
					// otherwise the soft phone is stopped.
					if (ShellController.ShellState.ActiveControlTasks.ContainsKey(mMiniPhoneView.Name))
					{
						StartSoftPhoneTask();
					}
					else
					{
						StopSoftPhone();
					}

					if (ShellController.ShellState.ActiveControlTasks.ContainsKey(mMiniPhoneView.Name))
					{
						if (softPhoneToolStripTabItem.Visible)
						{
							StartSoftPhoneUi();
						}
					}
					else
					{
						StopSoftPhone();
					}

					// Hides the MDI area behind a panel while bars and tasks are rebuilt; the
					// finally block removes it by name.
					MaskControls();
					System.Windows.Forms.Application.DoEvents();

					LoadBars();
					System.Windows.Forms.Application.DoEvents();

					// A tab is chosen only when the MiFone feature entry exists and is either off
					// or its tab is hidden; otherwise the current selection stays.
					if (CollectionUtil.Contains(jaltaRen.BAL.Settings.Common.FeatureList, DraleLioFeature.MiFone))
					{
						if (!jaltaRen.BAL.Settings.Common.FeatureList[DraleLioFeature.MiFone] || !softPhoneToolStripTabItem.Visible)
						{
							SelectTab();
						}
					}

					// The auditor runs only when its control task is active and its tab is
					// visible.
					if (ShellController.ShellState.ActiveControlTasks.ContainsKey(mFormAuditorControl.Name) && auditorToolStripTabItem.Visible)
					{
						StartAuditor();
					}
					else
					{
						StopAuditor();
					}

					WinForm_Applications.ClientShell.Configuration.App.UCclientcontrol.ClearLyncClient();
					StartChat();

					LoadRibbon();

					// While tasks load, loadingApp is set and DockControlActivated is unhooked, so
					// activations caused by docking restored controls do not reach the handler.
					loadingApp = true;
					ClientShellDockingManager.DockControlActivated -= new DockActivationChangedEventHandler(this.ClientShellDockingManager_DockControlActivated);
					// If LoadTasks rethrows, the inner catch takes over and RemoveFailedTasks and
					// the window placement below are skipped for this load.
					LoadTasks(aActiveTasks);
					System.Windows.Forms.Application.DoEvents();

					RemoveFailedTasks();
					System.Windows.Forms.Application.DoEvents();

					m_bMouseDown = false;
					ShellController.StateIsDirty = false;
					System.Windows.Forms.Application.DoEvents();

					// A default profile is handed to DefaultProfileLoadAction; any other profile
					// gets its saved location, size, dock style and window state back.
					if (WinForm_Applications.ClientShell.Configuration.App.GetPrincipal().Profile.IsDefaultProfile)
					{
						DefaultProfileLoadAction();
					}
					else
					{
						ShellState aState = ShellController.State as ShellState;
						if (aState != null)
						{
							Point lLocation = aState.Location;
							Size lSize = aState.Size;
							FormWindowState lFormWindowState = aState.WindowState;
							if (aState.ShellDockState == AppBarDockStyle.None)
							{
								// When the saved dock style is not None, the ribbon stops acting
								// as form manager and AppBarDock is set to None first, so the
								// saved style is applied as a change from None rather than over
								// the current value.
								screenDockFormEx1.AppBarDock = aState.ShellDockState;
							}
							else
							{
								ribbonControlAdv1.IsFormManager = false;
								screenDockFormEx1.AppBarDock = AppBarDockStyle.None;
								screenDockFormEx1.AppBarDock = aState.ShellDockState;
							}

							System.Windows.Forms.Application.DoEvents();
							Location = lLocation;

							// Size is only restored for a non-maximized window. A saved Minimized
							// state comes back as Normal, so the shell never opens minimized.
							if (lFormWindowState != FormWindowState.Maximized)
							{
								Size = lSize;
							}

							WindowState = lFormWindowState == FormWindowState.Minimized ? FormWindowState.Normal : lFormWindowState;
						}
					}
				}
				catch (Exception aException)
				{
					Logger.Log(Level.Error, "SolnoVanForm::InitViewsMethod {0}", aException);
				}
				finally
				{
					System.Windows.Forms.Application.DoEvents();
					progressDialog.Close();
					progressDialog.Dispose();

					// Finds the mask panel by the name MaskControls gave it; if no MDI client
					// existed, there is none to remove.
					Control lHidePaint = Controls.Cast<Control>().FirstOrDefault(aControl => aControl.Name.Equals(cHidePaintPanel));
					if (lHidePaint != null)
					{
						Controls.Remove(lHidePaint);
					}

					loadingApp = false;
					// Removing before adding leaves exactly one DockControlActivated subscription,
					// whether or not it was attached before this point.
					ClientShellDockingManager.DockControlActivated -= new DockActivationChangedEventHandler(this.ClientShellDockingManager_DockControlActivated);
					ClientShellDockingManager.DockControlActivated += new DockActivationChangedEventHandler(this.ClientShellDockingManager_DockControlActivated);

					// Raises activation explicitly once loading is done.
					OnActivated(EventArgs.Empty);
				}

				// The error monitor button is checked only if some docked control is an
				// ErrorMonitor. Each one found gets ErrorMonitor_FormClosing hooked to its
				// closing.
				errorMonitorToolStripButton.Checked = false;

				for (int i = 0; i < ClientShellDockingManager.ControlsArray.Count(); i++)
				{
					if (ClientShellDockingManager.ControlsArray[i] is ErrorMonitor)
					{
						errorMonitorToolStripButton.Checked = true;

						ErrorMonitor lMonitor = ClientShellDockingManager.ControlsArray[i] as ErrorMonitor;
						ErrorMonitor lErrorMonitor = lMonitor;
						lErrorMonitor.FormClosing += new FormClosingEventHandler(this.ErrorMonitor_FormClosing);
					}
				}
			}
			catch (Exception aException)
			{
				Logger.Log(Level.Error, "SolnoVanForm::InitViewsMethod {0}", aException);
			}
			finally
			{
				sw.Stop();
				Logger.Log(Level.Debug, "InitViewsMethod took " + sw.Elapsed);
			}

			CccObjectModel.IsLoadingProfile = false;
		}

		/// <summary>
		/// Selects the first visible tab in the order real-time, auditor, soft phone, tools, view;
		/// if none is visible, the selection is unchanged.
		/// </summary>
		private void SelectTab()
		{
			if (realTimeToolStripTabItem.Visible)
			{
				ribbonControlAdv1.SelectedTab = realTimeToolStripTabItem;
			}
			else if (auditorToolStripTabItem.Visible)
			{
				ribbonControlAdv1.SelectedTab = auditorToolStripTabItem;
			}
			else if (softPhoneToolStripTabItem.Visible)
			{
				ribbonControlAdv1.SelectedTab = softPhoneToolStripTabItem;
			}
			else if (toolsToolStripTabItem.Visible)
			{
				ribbonControlAdv1.SelectedTab = toolsToolStripTabItem;
			}
			else if (viewToolStripTabItem.Visible)
			{
				ribbonControlAdv1.SelectedTab = viewToolStripTabItem;
			}
		}

		/// <summary>
		/// Decides what follows loading the default profile. Command-line auto-load counts only if
		/// it has not been done yet and parsing succeeds. Without personal profile management and
		/// without a profile name on the command line, a single user profile is loaded with the
		/// default layout, and zero or several profiles open profile selection.
		/// </summary>
		private void DefaultProfileLoadAction()
		{
			StringCollection profileList = WinForm_Applications.ClientShell.Configuration.App.GetPrincipal().ProfileProvider.GetProfilesForUser();

			ShellCommandLine lShellArgs = new ShellCommandLine();
			bool lAutoLoad = !ShellCommandLine.autoLoadPerformed && lShellArgs.ParseAndContinue(Environment.GetCommandLineArgs(), true);

			bool lDesktopProfile = lAutoLoad && !string.IsNullOrEmpty(lShellArgs.profileName);

			if (!this.ShellController.CheckPersonalProfileManagement() && !lDesktopProfile)
			{
				if (profileList.Count == 1)
				{
					ShellController.CloseMainFormBeforeProfileChanged();
					ShellController.LoadProfile(profileList[0]);
					RestoreDefaultLayout(true);
					ShellController.ShowMainFormAfterProfileChanged();
					System.Windows.Forms.Application.DoEvents();
				}
				else
				{
					ShellController.ShowProfileSelection();
					OnActivated(EventArgs.Empty);
				}
			}
			else
			{
				// A command-line name is loaded from file if such a file exists, otherwise by name
				// if it is in the user's profile list; a name matching neither does nothing.
				// autoLoadPerformed is static, so the command line is applied once per process.
				if (lAutoLoad)
				{
					string lProfileName = lShellArgs.profileName;
					if (!string.IsNullOrEmpty(lProfileName))
					{
						if (File.Exists(lProfileName))
						{
							ShellCommandLine.autoLoadPerformed = true;
							ShellController.CloseMainFormBeforeProfileChanged();
							ShellController.LoadProfileFromFile(lProfileName);
							ShellController.ShowMainFormAfterProfileChanged();
							System.Windows.Forms.Application.DoEvents();
						}
						else if (profileList != null && profileList.Contains(lProfileName))
						{
							ShellCommandLine.autoLoadPerformed = true;
							ShellController.CloseMainFormBeforeProfileChanged();
							ShellController.LoadProfile(lProfileName);
							ShellController.ShowMainFormAfterProfileChanged();
							System.Windows.Forms.Application.DoEvents();
						}
					}
					else
					{
						// No profile name to load: the shell is maximized and given the default
						// layout.
						WindowState = FormWindowState.Maximized;
						RestoreDefaultLayout(true);
					}
				}
				else
				{
					WindowState = FormWindowState.Maximized;
					RestoreDefaultLayout(true);
				}
			}
		}

		/// <summary>
		/// Walks the active tasks backwards so that removing one does not shift an unvisited entry
		/// into the current index. Tasks are matched by TaskId.
		/// </summary>
		private void RemoveFailedTasks()
		{
			if (mFailedTasks.Count > 0)
			{
				for (int i = ShellController.ShellState.ActiveTasks.Count - 1; i >= 0; i--)
				{
					ShellController.TaskInfo taskInfo = (ShellController.TaskInfo)ShellController.ShellState.ActiveTasks[i];
					if (mFailedTasks.Contains(taskInfo.TaskId))
					{
						ShellController.ShellState.ActiveTasks.Remove(taskInfo);
					}
				}
			}
		}

		/// <summary>
		/// Invalid tasks are recorded as failed and skipped. Tasks with monitor access are
		/// restarted unless the profile is the default, and their views' init errors are shown.
		/// </summary>
		private void LoadTasks(ArrayList aActiveTasks)
		{
			foreach (ShellController.TaskInfo lTaskInfo in aActiveTasks)
			{
				if (!this.ShellController.IsValidTask(lTaskInfo))
				{
					mFailedTasks.Add(lTaskInfo.TaskId);
					Logger.Log(Level.Info, "Task is invalid. Skipping - " + lTaskInfo.NavGraph);
					continue;
				}

				if (this.ShellController.CheckMonitorAccess(lTaskInfo))
				{
					ProfileStatePersistence lPersistenceProvider = (ProfileStatePersistence)StatePersistenceFactory.Create(lTaskInfo.NavGraph);
					// TaskLoadEvent removes this subscription itself when the provider reports, so
					// each provider notifies once.
					lPersistenceProvider.TaskLoadEvent += m_taskLoadHandler;
					try
					{
						if (!WinForm_Applications.ClientShell.Configuration.App.GetPrincipal().Profile.IsDefaultProfile)
						{
							this.ShellController.RestartTask(lTaskInfo.TaskId, lTaskInfo.NavGraph);
						}
						System.Windows.Forms.Application.DoEvents();

						ArrayList aErrorArray = new ArrayList();
						Hashtable lViews = WindowsFormViewManager.GetCurrentViews(lTaskInfo.TaskId);

						// The null-conditional yields null when the task has no current views, and
						// the loop is skipped.
						var errorStates = lViews?.OfType<IClientForm>().SelectMany(aView => aView.ErrorStates.Cast<ClientFormErrorState>()).Where(aErrorState => aErrorState.IsInitError);

						if (errorStates != null)
							foreach (var myState in errorStates)
							{
								// aErrorArray is new for each task, so each distinct init error
								// text is shown once per task.
								if (!aErrorArray.Contains(myState.ErrorString))
								{
									aErrorArray.Add(myState.ErrorString);
									MessageBox.Show(myState.ErrorString, Strings.MonitorLoadErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
							}

					}
					catch (Exception aException)
					{
						Logger.Log(Level.Error, "Exception loading task {0} : {1} {2}", lTaskInfo.NavGraph, lTaskInfo.TaskId, aException);

						// Answering No rethrows and aborts the remaining tasks; Yes records this
						// task as failed and continues with the next.
						DialogResult lResult = MessageBox.Show(this, Properties.Resources.ErrorLoadingMonitor, Properties.Resources.ErrorLoadingProfile, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
						if (lResult == DialogResult.No)
						{
							throw;
						}

						mFailedTasks.Add(lTaskInfo.TaskId);
					}
					System.Windows.Forms.Application.DoEvents();
				}
				else
				{
					Logger.Log(Level.Info, "Accessed denied loading task {0} : {1}", lTaskInfo.NavGraph, lTaskInfo.TaskId);

					// Denied tasks are not added to mFailedTasks and so stay in the active task
					// list. No stops loading the remaining tasks without an exception.
					DialogResult lResult = MessageBox.Show(Strings.MonitorAccessDenied, Strings.AccessDeniedTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					if (lResult == DialogResult.No)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Restores command bars only when the saved BarState is non-empty. The state is Base64
		/// text decoded into a binary stream for the bar manager.
		/// </summary>
		private void LoadBars()
		{
			ShellState lState = (ShellState)ShellController.State;
			string lBarState = lState.BarState;
			if (lBarState != null && !lBarState.Equals(String.Empty))
			{
				byte[] lBytes = Convert.FromBase64String(lBarState);
				MemoryStream lStream = new MemoryStream(lBytes);
				AppStateSerializer lSerializer = new AppStateSerializer(SerializeMode.BinaryFmtStream, lStream);

				// Each detached bar's MinLength and MaxLength are captured by name before loading
				// and written back afterwards, so the loaded state does not replace them. Bars
				// absent beforehand keep the loaded values.
				Hashtable lDetachedBarMinMax = new Hashtable();
				if (ClientFormBarManager.DetachedCommandBars != null && ClientFormBarManager.DetachedCommandBars.Count > 0)
				{
					foreach (CommandBar lBar in ClientFormBarManager.DetachedCommandBars)
					{
						lDetachedBarMinMax[lBar.Name] = new int[] { lBar.MinLength, lBar.MaxLength };
					}
				}
				ClientFormBarManager.LoadBarState(lSerializer);

				System.Windows.Forms.Application.DoEvents();

				if (lDetachedBarMinMax.Count > 0)
				{
					foreach (CommandBar lBar in ClientFormBarManager.DetachedCommandBars)
					{
						if (lDetachedBarMinMax.ContainsKey(lBar.Name))
						{
							int[] lPosition = (int[])lDetachedBarMinMax[lBar.Name];
							lBar.MinLength = lPosition[0];
							lBar.MaxLength = lPosition[1];
						}
					}
				}

				System.Windows.Forms.Application.DoEvents();

				// Saved row, offset and dock state are then applied by control name, first to the
				// docked bars and then to the detached ones.
				Bars lBars = GetBarManager().Bars;
				if (lBars != null)
				{
					foreach (Bar lBar in lBars)
					{
						CommandBar lBarControl = GetBarManager().GetBarControl(lBar);
						if (lState.SavedCustomBarState != null && lState.SavedCustomBarState.ContainsKey(lBarControl.Name))
						{
							ShellState.CustomBarState lCustomState ;
							lCustomState = lState.SavedCustomBarState[lBarControl.Name];
							lBarControl.RowIndex = lCustomState.BarRow;
							lBarControl.RowOffset = lCustomState.BarPosition;
							lBarControl.DockState = lCustomState.DockState;
						}
					}
				}

				foreach (CommandBar lBarControl in GetBarManager().DetachedCommandBars)
				{
					if (lState.SavedCustomBarState != null && (lState.SavedCustomBarState.ContainsKey(lBarControl.Name)))
					{
						ShellState.CustomBarState lCustomState ;
						lCustomState = lState.SavedCustomBarState[lBarControl.Name];
						lBarControl.RowIndex = lCustomState.BarRow;
						lBarControl.RowOffset = lCustomState.BarPosition;
						lBarControl.DockState = lCustomState.DockState;
					}
				}
				System.Windows.Forms.Application.DoEvents();
			}
		}

		/// <summary>
		/// Adds a panel with the MDI client's colour and bounds on top of it and names it
		/// cHidePaintPanel, so InitViewsMethod can find and remove it. Without an MDI client
		/// nothing is added.
		/// </summary>
		private void MaskControls()
		{
			MdiClient lClient = Controls.OfType<MdiClient>().FirstOrDefault();
			if (lClient != null)
			{
				Panel lBlackPanel = new Panel()
				{
					Name = cHidePaintPanel,
					BackColor = lClient.BackColor,
					Location = lClient.Location,
					Size = lClient.Size
				};
				Controls.Add(lBlackPanel);
				lBlackPanel.BringToFront();
			}
		}

		/// <summary>
		/// Callback from a persistence provider after a task load. On failure the warning is shown
		/// at most once per shell state through HasNotifiedFailedLoad, while every failed task ID
		/// is still added to mFailedTasks.
		/// </summary>
		private void TaskLoadEvent(Guid taskID, bool loadSucceeded, ProfileStatePersistence persistenceProvider)
		{
			persistenceProvider.TaskLoadEvent -= m_taskLoadHandler;

			if (!loadSucceeded)
			{
				if (!ShellController.ShellState.HasNotifiedFailedLoad)
				{
					ShellController.ShellState.HasNotifiedFailedLoad = true;
					string mCaption = Strings.ProfileLoadErrorTitle;
					string mMessage = Strings.ProfilePartsMissingErrorMessage;

					MessageBox.Show(mMessage, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				mFailedTasks.Add(taskID);
			}
		}

		private void Inspectors_Click(object sender, EventArgs e)
		{
			SolnoVanForm.LaunchProcess(Properties.Settings.Default.InspectorsToolBaseDir, "InspectorsTool.exe");
		}

		/// <summary>
		/// Hides the data-mining group when the user may run neither tool; otherwise only the
		/// button for the missing application is hidden, made unavailable and has its Tag cleared.
		/// </summary>
		private void CheckDataMiningAccess()
		{
			bool lInspectors = WinForm_Applications.ClientShell.Configuration.App.GetPrincipal().CheckApplicationAccess("DataInspectors");
			bool lForecasting = WinForm_Applications.ClientShell.Configuration.App.GetPrincipal().CheckApplicationAccess("Forecasting");

			if (!lInspectors && !lForecasting)
			{
				dataMiningToolStripEx.Visible = false;
			}
			else
			{
				if (!lInspectors)
				{
					inspectorsToolStripButton.Visible = false;
					inspectorsToolStripButton.Available = false;
					inspectorsToolStripButton.Tag = "";
				}

				if (!lForecasting)
				{
					forecastingToolStripButton.Visible = false;
					forecastingToolStripButton.Available = false;
					forecastingToolStripButton.Tag = "";
				}
			}
		}

		private void Forecasting_Click(object sender, EventArgs e)
		{
			SolnoVanForm.LaunchProcess(Properties.Settings.Default.ForecastingToolBaseDir, "ForecastingTool.exe");
		}

		/// <summary>
		/// Starts the tool from the given directory, or from the application's base directory when
		/// that setting is blank or whitespace. For example, an empty forecasting directory starts
		/// ForecastingTool.exe from beside the shell.
		/// </summary>
		private static void LaunchProcess(string aBaseDirectory, string aProcessName)
		{
			Process tool = new Process();
			tool.StartInfo = new ProcessStartInfo()
			{
				FileName = Path.Combine(!string.IsNullOrWhiteSpace(aBaseDirectory) ? aBaseDirectory : AppDomain.CurrentDomain.BaseDirectory, aProcessName),
				Arguments = CreateArguments()
			};

			tool.Start();
		}

		/// <summary>
		/// Adds each switch only when its value is non-blank, then trims the leading space. With
		/// only a user name set, the result is "/username:" followed by the name. The password is
		/// passed encrypted through SecurityUtils.Encrypt.
		/// </summary>
		private static string CreateArguments()
		{
			StringBuilder lArguments = new StringBuilder();

			if (!string.IsNullOrWhiteSpace(Authentication.Instance.ServerIPAddress))
			{
				lArguments.AppendFormat(" /address:{0}", Authentication.Instance.ServerIPAddress);
			}

			if (!string.IsNullOrWhiteSpace(WinForm_Applications.ClientShell.Configuration.App.GetIdentity().Name))
			{
				lArguments.AppendFormat(" /username:{0}", WinForm_Applications.ClientShell.Configuration.App.GetIdentity().Name);
			}

			if (!string.IsNullOrWhiteSpace(WinForm_Applications.ClientShell.Configuration.App.LoginSettings.Password))
			{
				lArguments.AppendFormat(" /encryptedpassword:{0}", SecurityUtils.Encrypt(WinForm_Applications.ClientShell.Configuration.App.LoginSettings.Password));
			}

			return lArguments.ToString().Trim();
		}

		/// <summary>
		/// Forwards to NewHelper; the two open handlers below forward to their helpers the same
		/// way.
		/// </summary>
		private void NewItem_Click(object sender, EventArgs e)
		{
			NewHelper();
		}

		private void OpenItem_Click(object sender, EventArgs e)
		{
			OpenHelper();
		}

		private void OpenFromFileItem_Click(object sender, EventArgs e)
		{
			OpenFromFileHelper();
		}
	}
}
