/*
 * Handles the shell form's ribbon, menu and toggle-button clicks. Most report handlers build a
 * ShellTask holding a StringDictionary of device-picker settings and pass only its TaskName and
 * Parameters to ShellController.StartTaskByTaskName. The auditor and softphone toggles choose
 * start or stop from their button's Checked state. Their start paths check permission with
 * CanStartControlTask, start or restart a control task, and record its TaskId in
 * ShellState.ActiveControlTasks under the control's Name; the stop paths and
 * commandbar_VisibleChanged read and remove those entries. Plugin command bars are built hidden
 * from PluginConfiguration, and only those kept in mCommandbarsToRunAtStartup are toggled by the
 * plugin visibility button.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Configuration.EnterpriseServices.Client;
using Microsoft.ApplicationBlocks.UIProcess;
using Microsoft.WindowsAPICodePack.Taskbar;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.WinForms.SoftPhone;
using ConfigurationNode = jaltaRen.Client.ConfigurationNode;
using PluginConfiguration = jaltaRen.Client.PluginConfiguration;

namespace jaltaRen.WinForm_Applications.ClientShell
{
    public partial class SolnoVanForm : WindowsFormRibbonView, IDynamicUI
    {
        /// <summary>
        /// The Save, Save As, Save As File, Options and Logout items each forward to their helper
        /// with no arguments, so the click's sender and event data are not used.
        /// </summary>
        private void SaveItem_Click(object sender, EventArgs e)
        {
            SaveHelper();
        }

        private void SaveAsItem_Click(object sender, EventArgs e)
        {
            SaveAsHelper();
        }

        private void SaveAsFileItem_Click(object sender, EventArgs e)
        {
            SaveAsFileHelper();
        }

        private void ItemOptions_Click(object sender, EventArgs e)
        {
            OptionsHelper();
        }

        private void LogoutItem_Click(object sender, EventArgs e)
        {
            LogoutHelper();
        }

        /// <summary>
        /// Exit closes this form instead of starting a shell task.
        /// </summary>
        private void Application_ExitItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Setting values are the strings "true" and "false" because StringDictionary stores only
        /// strings. StringDictionary also lowercases its keys, so the task receiving them must look
        /// keys up without caring about case. The ShellTask object itself is not passed on; it only
        /// groups the name and parameters.
        /// </summary>
        private void AgentStateByPosition_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("AgentStateByPositionTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "Agents"},
                    {"ShowGroups", "true"},
                    {"ShowGroupMembers", "true"},
                    {"SingleSelect", "false"},
                    {"VoiceOnlyDevices", "false"},
                    {"ShowSelectCardDesign", "true"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        private void EmployeeStateByPosition_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("EmployeeStateByPositionTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "Employees"},
                    {"ShowGroups", "true"},
                    {"ShowGroupMembers", "true"},
                    {"SingleSelect", "false"},
                    {"VoiceOnlyDevices", "false"},
                    {"ShowSelectCardDesign", "true"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        /// <summary>
        /// Same settings as the agent and employee position views, except VoiceOnlyDevices is
        /// "true", which limits the picker to voice devices.
        /// </summary>
        private void ExtensionStateByPosition_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("ExtensionStateByPositionTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "Extensions"},
                    {"ShowGroups", "true"},
                    {"ShowGroupMembers", "true"},
                    {"SingleSelect", "false"},
                    {"VoiceOnlyDevices", "true"},
                    {"ShowSelectCardDesign", "true"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        /// <summary>
        /// The only handler that adds DisplayAgentAvailabilityByAgentGroup; the other six settings
        /// match AgentStateByPosition.
        /// </summary>
        private void AgentStateByTime_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("AgentStateByTimeTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "Agents"},
                    {"ShowGroups", "true"},
                    {"ShowGroupMembers", "true"},
                    {"SingleSelect", "false"},
                    {"VoiceOnlyDevices", "false"},
                    {"ShowSelectCardDesign", "true"},
                    {"DisplayAgentAvailabilityByAgentGroup", "true"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        /// <summary>
        /// Uses the AgentsByQueue device list with SingleSelect "true", so exactly one selection is
        /// made in the picker, unlike the other agent views.
        /// </summary>
        private void AgentStateByQueueByTime_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("AgentStateByQueueByTimeTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "AgentsByQueue"},
                    {"ShowGroups", "true"},
                    {"ShowGroupMembers", "true"},
                    {"SingleSelect", "true"},
                    {"VoiceOnlyDevices", "false"},
                    {"ShowSelectCardDesign", "true"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        private void EmployeeStateByTime_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("EmployeeStateByTimeTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "Employees"},
                    {"ShowGroups", "true"},
                    {"ShowGroupMembers", "true"},
                    {"SingleSelect", "false"},
                    {"VoiceOnlyDevices", "false"},
                    {"ShowSelectCardDesign", "true"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        /// <summary>
        /// Unlike the other agent views, this one is voice-only and turns the select-card design
        /// off.
        /// </summary>
        private void AgentShift_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("AgentShiftTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "Agents"},
                    {"ShowGroups", "true"},
                    {"ShowGroupMembers", "true"},
                    {"SingleSelect", "false"},
                    {"VoiceOnlyDevices", "true"},
                    {"ShowSelectCardDesign", "false"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        /// <summary>
        /// Queue period view: groups are hidden and SingleSelect is "true", so one queue is picked
        /// at a time.
        /// </summary>
        private void QueueByPeriod_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("QueueByPeriodTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "Queues"},
                    {"ShowGroups", "false"},
                    {"ShowGroupMembers", "true"},
                    {"SingleSelect", "true"},
                    {"VoiceOnlyDevices", "true"},
                    {"ShowSelectCardDesign", "false"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        /// <summary>
        /// Along with ContactGroupCountsByPeriod, this is one of only two handlers that send
        /// ApplyMyFilter, both with "false".
        /// </summary>
        private void ContactCountsByPeriod_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("ContactCountsByPeriodTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "Queues"},
                    {"ShowGroups", "false"},
                    {"ShowGroupMembers", "true"},
                    {"SingleSelect", "true"},
                    {"ApplyMyFilter", "false"},
                    {"VoiceOnlyDevices", "true"},
                    {"ShowSelectCardDesign", "false"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        /// <summary>
        /// The group form of ContactCountsByPeriod: ShowGroups and ShowGroupMembers are swapped, so
        /// groups are listed but not their members.
        /// </summary>
        private void ContactGroupCountsByPeriod_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("ContactGroupCountsByPeriodTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "Queues"},
                    {"ShowGroups", "true"},
                    {"ShowGroupMembers", "false"},
                    {"SingleSelect", "true"},
                    {"ApplyMyFilter", "false"},
                    {"VoiceOnlyDevices", "true"},
                    {"ShowSelectCardDesign", "false"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        /// <summary>
        /// Queue snapshot with multiple selection and both groups and members shown; QueueGroupNow
        /// differs only by hiding members.
        /// </summary>
        private void QueueNow_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("QueueNowTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "Queues"},
                    {"ShowGroups", "true"},
                    {"ShowGroupMembers", "true"},
                    {"SingleSelect", "false"},
                    {"VoiceOnlyDevices", "false"},
                    {"ShowSelectCardDesign", "false"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        /// <summary>
        /// Same as QueueNow except ShowGroupMembers is "false", so only whole groups are offered.
        /// </summary>
        private void QueueGroupNow_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("QueueGroupNowTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "Queues"},
                    {"ShowGroups", "true"},
                    {"ShowGroupMembers", "false"},
                    {"SingleSelect", "false"},
                    {"VoiceOnlyDevices", "false"},
                    {"ShowSelectCardDesign", "false"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        /// <summary>
        /// CallCount and CallGroupCount differ in the same way as QueueNow and QueueGroupNow: the
        /// group variant hides members.
        /// </summary>
        private void CallCount_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("CallCountTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "Queues"},
                    {"ShowGroups", "true"},
                    {"ShowGroupMembers", "true"},
                    {"SingleSelect", "false"},
                    {"VoiceOnlyDevices", "false"},
                    {"ShowSelectCardDesign", "false"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        private void CallGroupCount_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("CallGroupCountTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "Queues"},
                    {"ShowGroups", "true"},
                    {"ShowGroupMembers", "false"},
                    {"SingleSelect", "false"},
                    {"VoiceOnlyDevices", "false"},
                    {"ShowSelectCardDesign", "false"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        /// <summary>
        /// Uses the Ivq device list, voice-only, with groups and members shown.
        /// </summary>
        private void VisualQ_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("VisualQTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "Ivq"},
                    {"ShowGroups", "true"},
                    {"ShowGroupMembers", "true"},
                    {"SingleSelect", "false"},
                    {"VoiceOnlyDevices", "true"},
                    {"ShowSelectCardDesign", "false"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        /// <summary>
        /// The only handler using the "All" device list; every flag is "false".
        /// </summary>
        private void Marquee_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("MarqueeTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "All"},
                    {"ShowGroups", "false"},
                    {"ShowGroupMembers", "false"},
                    {"SingleSelect", "false"},
                    {"VoiceOnlyDevices", "false"},
                    {"ShowSelectCardDesign", "false"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        /// <summary>
        /// AdherenceGrid and AdherenceTimebars send identical parameters, so only the task name
        /// decides which view opens.
        /// </summary>
        private void AdherenceGrid_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("AdherenceGridTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "Adherence"},
                    {"ShowGroups", "true"},
                    {"ShowGroupMembers", "true"},
                    {"SingleSelect", "false"},
                    {"VoiceOnlyDevices", "false"},
                    {"ShowSelectCardDesign", "false"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        private void AdherenceTimebars_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("AdherenceTimebarsTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "Adherence"},
                    {"ShowGroups", "true"},
                    {"ShowGroupMembers", "true"},
                    {"SingleSelect", "false"},
                    {"VoiceOnlyDevices", "false"},
                    {"ShowSelectCardDesign", "false"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        /// <summary>
        /// Uses the Agents device list with groups and members hidden.
        /// </summary>
        private void CallbacksGlobal_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("CallbacksGlobalTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "Agents"},
                    {"ShowGroups", "false"},
                    {"ShowGroupMembers", "false"},
                    {"SingleSelect", "false"},
                    {"VoiceOnlyDevices", "false"},
                    {"ShowSelectCardDesign", "false"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        /// <summary>
        /// Uses the Ports device list with groups and members shown and multiple selection.
        /// </summary>
        private void Port_Click(object sender, EventArgs e)
        {
            var task = new ShellTask("PortTask")
            {
                Parameters = new StringDictionary
                {
                    {"Devices", "Ports"},
                    {"ShowGroups", "true"},
                    {"ShowGroupMembers", "true"},
                    {"SingleSelect", "false"},
                    {"VoiceOnlyDevices", "false"},
                    {"ShowSelectCardDesign", "false"}
                }
            };
            this.ShellController.StartTaskByTaskName(task.TaskName, task.Parameters);
        }

        /// <summary>
        /// Uses the StartTaskByTaskName overload without a parameter dictionary.
        /// </summary>
        private void LaunchWebBrowser(object aSender, EventArgs aArgs)
        {
            this.ShellController.StartTaskByTaskName("WebBrowserTask");
        }

        /// <summary>
        /// The URL is the server address followed by a slash and the fixed endpoint monitor path.
        /// The page opens in the browser task with a resource title and the address bar hidden.
        /// </summary>
        private void LaunchIvrEndpointWebBrowser(object sender, EventArgs aArgs)
        {
            var link = String.Format("{0}/mccwa/endpointmonitor/index/", Authentication.Instance.ServerAddress);
            var parameters = new StringDictionary
            {
                {"Url", link},
                {"Title", Properties.Resources.EndpointMonitor},
                {"ShowAddressBar", "false"}
            };
            this.ShellController.StartTaskByTaskName("EndpointMonitorTask", parameters);
        }

        /// <summary>
        /// The choice uses the button's current Checked state, which only StartAuditor and
        /// StopAuditor change, and only when they finish. If permission is refused, Checked stays
        /// false, so the next click tries to start again.
        /// </summary>
        private void AuditorEnabled_Click(object sender, EventArgs e)
        {
            if (this.auditorModeToolStripButton.Checked == false)
            {
                StartAuditor();
            }
            else
            {
                StopAuditor();
            }
        }

        private void StartAuditor()
        {
            // The field is read through the WindowsFormControlView type so the controller calls
            // below can use its Tag, TaskId and Controller.
            WindowsFormControlView view = mFormAuditorControl;

            //Check for permisions
            string canStartAuditor = CanStartControlTask(mFormAuditorControl.Name);
            // CanStartControlTask returns an empty string when the start is allowed, or otherwise
            // a message. On a message, the method returns before any task or UI state changes.
            if (canStartAuditor != String.Empty)
            {
                MessageBox.Show(canStartAuditor, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // ActiveControlTasks maps a control Name to its task Guid. A missing entry means a new
            // task is started and recorded. An existing entry is restarted with the stored Guid,
            // which the collection returns as object, hence the cast.
            if (this.ShellController.ShellState.ActiveControlTasks.ContainsKey(mFormAuditorControl.Name) == false)
            {
                this.ShellController.StartControlTaskByTaskName(view, view.Tag as string);
                // The entry is added after StartControlTaskByTaskName, so it records whatever
                // TaskId the start assigned to the view.
                this.ShellController.ShellState.ActiveControlTasks.Add(mFormAuditorControl.Name, view.TaskId);
            }
            else
            {
                this.ShellController.RestartControlTask(view, view.Tag as string, (Guid)this.ShellController.ShellState.ActiveControlTasks[mFormAuditorControl.Name]);
            }

            // The UI switch happens only when the control is not already in the panel and its task
            // is registered. A repeated start while the control is shown restarts the task but
            // leaves the theme and buttons alone.
            if (this.auditorToolStripTabItem.Panel.Controls.Contains(mFormAuditorControl) == false && this.ShellController.ShellState.ActiveControlTasks.ContainsKey(mFormAuditorControl.Name) == true)
            {
                // After Add, the auditor control is the last entry in the panel's Controls. The
                // next step places it at y 5, with x equal to the width of Controls[0], to the
                // right of the first control. If the panel was empty, Controls[0] is the auditor
                // control itself, so x becomes its own width.
                this.auditorToolStripTabItem.Panel.Controls.Add(mFormAuditorControl);

                //Position it heading up
                this.auditorToolStripTabItem.Panel.Controls[this.auditorToolStripTabItem.Panel.Controls.Count - 1].Location = new Point(this.auditorToolStripTabItem.Panel.Controls[0].Size.Width, 5);

                //Change the theme to Green
                Office2007Colors.ApplyManagedColors(this, Color.Green);

                // With Checked now true, the next AuditorEnabled_Click calls StopAuditor.
                this.auditorModeToolStripButton.Checked = true;
                this.auditorModeToolStripButton.ToolTipText = Strings.ClickToDisable;
                this.auditorModeToolStripButton.Image = Properties.Resources.clock_start;

                // Hide tons of options while in auditor mode
                this.employeeMonitorToolStripTabItem.Visible = false;
                this.employeeEmployeeToolStripTabItem.Visible = false;
                this.agentMonitorToolStripTabItem.Visible = false;
                this.agentAgentToolStripTabItem.Visible = false;
                this.extensionExtensionToolStripTabItem.Visible = false;
                this.extensionMonitorToolStripTabItem.Visible = false;
                this.queueControlToolStripEx.Visible = false;
                this.monitorControlToolStripEx.Visible = false;
            }
        }

        private void StopAuditor()
        {
            WindowsFormControlView view = mFormAuditorControl;
            // The task is completed and unregistered only if it is registered and the view still
            // has a Controller. If Controller is null, the entry stays, so the UI block below is
            // skipped and auditor mode stays visibly on.
            if (this.ShellController.ShellState.ActiveControlTasks.ContainsKey(mFormAuditorControl.Name) == true && view.Controller != null)
            {
                view.Controller.CompleteTask();
                this.ShellController.ShellState.ActiveControlTasks.Remove(mFormAuditorControl.Name);
            }

            // The UI is undone only once the control is in the panel and no longer registered. The
            // theme goes back to SteelBlue, matching the Green applied on start.
            if (this.auditorToolStripTabItem.Panel.Controls.Contains(mFormAuditorControl) == true && this.ShellController.ShellState.ActiveControlTasks.ContainsKey(mFormAuditorControl.Name) == false)
            {
                this.auditorToolStripTabItem.Panel.Controls.Remove(mFormAuditorControl);
                Office2007Colors.ApplyManagedColors(this, Color.SteelBlue);

                this.auditorModeToolStripButton.Checked = false;
                this.auditorModeToolStripButton.ToolTipText = Strings.ClickToEnable;
                this.auditorModeToolStripButton.Image = Properties.Resources.AditorStop;

                // The tabs hidden when auditor mode started are rebuilt for the active monitor,
                // with its device rights, as on its activation.
                Form lActiveForm = GetActiveControl() as Form;
                // A disposed active form is skipped; in that case the tabs hidden at start stay
                // hidden until another UpdateRibbon call.
                if (lActiveForm != null && !lActiveForm.IsDisposed)
                {
                    UpdateRibbon(lActiveForm);
                }
            }
        }

        /// <summary>
        /// Same toggle pattern as the auditor: the softphone button's Checked state, set in
        /// StartSoftPhoneUi, chooses start or stop.
        /// </summary>
        private void Softphone_Click(object sender, EventArgs e)
        {
            if (this.softPhoneToolStripButton.Checked == false)
            {
                StartSoftPhone();
            }
            else
            {
                StopSoftPhone();
            }
        }

        /// <summary>
        /// Removes each thumbnail button's handler using the exact delegate stored under its key;
        /// keys that are absent are skipped. The dictionary is then cleared, so a second call does
        /// nothing. The whole body runs only when IsShellLibraryPlatformSupported returns true.
        /// </summary>
        private void ClearThumbnailEvents()
        {
            if (IsShellLibraryPlatformSupported())
            {
                if (mThumbnailEventDictionary.ContainsKey("one"))
                {
                    thumbnailToolBarButtonOne.Click -= mThumbnailEventDictionary["one"];
                }
                if (mThumbnailEventDictionary.ContainsKey("two"))
                {
                    thumbnailToolBarButtonTwo.Click -= mThumbnailEventDictionary["two"];
                }
                if (mThumbnailEventDictionary.ContainsKey("three"))
                {
                    thumbnailToolBarButtonThree.Click -= mThumbnailEventDictionary["three"];
                }
                if (mThumbnailEventDictionary.ContainsKey("four"))
                {
                    thumbnailToolBarButtonFour.Click -= mThumbnailEventDictionary["four"];
                }
                if (mThumbnailEventDictionary.ContainsKey("five"))
                {
                    thumbnailToolBarButtonFive.Click -= mThumbnailEventDictionary["five"];
                }
                mThumbnailEventDictionary.Clear();
            }
        }

        /// <summary>
        /// The task is started before the UI. StartSoftPhoneUi does nothing unless the task ended
        /// up in ActiveControlTasks, so a refused or cancelled start leaves the ribbon unchanged.
        /// </summary>
        private void StartSoftPhone()
        {
            StartSoftPhoneTask();
            if (this.softPhoneToolStripTabItem.Visible)
            {
                StartSoftPhoneUi();
            }
        }

        private void StartSoftPhoneTask()
        {
            WindowsFormControlView view = this.mMiniPhoneView;

            // Same permission rule as StartAuditor: a non-empty string is an error message, and
            // nothing is added to the panel.
            string canStartSoftPhone = CanStartControlTask(mMiniPhoneView.Name);
            if (canStartSoftPhone != String.Empty)
            {
                MessageBox.Show(canStartSoftPhone, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // add the control BEFORE starting the task 
            // This will cause monitoring to work
            this.softPhoneToolStripTabItem.Panel.Controls.Add(this.mMiniPhoneView);

            // When mCanUseSoftphone is false, the view stays in the panel but no task is started
            // or registered.
            if (mCanUseSoftphone)
            {
                if (this.ShellController.ShellState.ActiveControlTasks.ContainsKey(this.mMiniPhoneView.Name) == false)
                {
                    this.ShellController.StartControlTaskByTaskName(view, view.Tag as string);
                    // This flag is checked right after the start call. If it is set, the
                    // just-started task is completed (Controller may be null, hence ?.), the view
                    // is taken out of the panel, and nothing is registered or hooked up.
                    if (userClickedCancelOnSoftPhoneConfigFrm)
                    {
                        view.Controller?.CompleteTask();
                        this.softPhoneToolStripTabItem.Panel.Controls.Remove(this.mMiniPhoneView);
                        return;
                    }
                    // StopSoftPhone becomes the view's teardown callback before the task is
                    // registered. The restart branch below sets the same callback before
                    // restarting.
                    mMiniPhoneView.TearDownDelegate = StopSoftPhone;
                    this.ShellController.ShellState.ActiveControlTasks.Add(this.mMiniPhoneView.Name, view.TaskId);
                }
                else
                {
                    // hook up the tear down method.
                    mMiniPhoneView.TearDownDelegate = StopSoftPhone;
                    // Restarts the existing task with the Guid stored when it was first started.
                    this.ShellController.RestartControlTask(view, view.Tag as string, (Guid)this.ShellController.ShellState.ActiveControlTasks[this.mMiniPhoneView.Name]);
                }
            }
        }

        /// <summary>
        /// Builds one Syncfusion CommandBar for each configured plugin bar; a null configuration
        /// means no bars. Each bar holds one control created from the configured type name, docked
        /// to fill. The bar is registered as detached and starts hidden.
        /// </summary>
        private void CreateCustomCommandBars()
        {
            ConfigurationNode config = PluginConfiguration.GetConfiguration();

            if (config is null)
                return;

            foreach (jaltaRen.Client.CommandBar customBar in config.CommandBars)
            {
                string name = customBar.Name;
                string text = customBar.Text;

                var newBar = new CommandBar
                {
                    MinHeight = customBar.MinHeight,
                    MaxLength = customBar.MaxLength,
                    MinLength = customBar.MaxLength,
                    Name = name,
                    Text = text,
                    HideDropDownButton = customBar.HideDropDownButton,
                    OccupyFullRow = customBar.OccupyFullRow,
                    BackColor = Office2003Colors.DockBarColorLight,
                    Tag = true
                };

                // An empty AllowDockedBorders keeps the bar's default. Otherwise the string must
                // be a CommandBarDockBorder member name, or Enum.Parse throws and stops the loop.
                if (string.IsNullOrEmpty(customBar.AllowDockedBorders) == false)
                {
                    newBar.AllowedDockBorders =
                        (CommandBarDockBorder)Enum.Parse(typeof(CommandBarDockBorder), customBar.AllowDockedBorders);
                }

                newBar.RowIndex = customBar.RowIndex;
                newBar.ShowDockModeText = false;

                string type = customBar.Type;
                // The configured type must produce a Control: a non-Control result becomes null
                // under "as", and the following lines would then throw.
                Control control = GenericFactory.Create(type) as Control;
                if (string.IsNullOrEmpty(customBar.TaskName) == false)
                {
                    // The task name goes in the control's Tag, the same place the auditor and
                    // softphone views keep the task name passed to StartControlTaskByTaskName.
                    control.Tag = customBar.TaskName;
                }
                control.Dock = DockStyle.Fill;
                newBar.Controls.Add(control);


                ClientFormBarManager.DetachedCommandBars.Add(newBar);
                // Tag starts as true in the initializer and is set to false here. From then on,
                // SetPluginBarVisibility keeps Tag equal to the bar's visibility.
                newBar.Tag = false;
                newBar.Visible = false;
                if (customBar.RunAtStartup)
                {
                    // Only bars marked RunAtStartup go into this list, and
                    // SetCustomCommandBarVisibility searches only this list, so other plugin bars
                    // are never toggled by the plugin button.
                    mCommandbarsToRunAtStartup.Add(newBar);
                }

                // The handler is attached after Visible = false, so the initial hide does not run
                // it.
                newBar.VisibleChanged += commandbar_VisibleChanged;
            }
        }

        /// <summary>
        /// Runs on every show or hide of a plugin bar. In WinForms a child's Visible reads false
        /// while its parent is hidden, so hiding a bar completes each contained view that has a
        /// Controller and cannot run hidden. Views with CanRunHidden keep running.
        /// </summary>
        private void commandbar_VisibleChanged(object sender, EventArgs e)
        {
            CommandBar commandBar = sender as CommandBar;
            if (commandBar != null)
            {
                foreach (Control control in commandBar.Controls)
                {
                    WindowsFormControlView view = control as WindowsFormControlView;
                    if (view != null && view.Visible == false && view.CanRunHidden == false && view.Controller != null)
                    {
                        view.Controller.CompleteTask();
                        // The guard is needed because a view's task may never have been registered
                        // under its Name.
                        if (this.ShellController.ShellState.ActiveControlTasks.ContainsKey(control.Name))
                        {
                            this.ShellController.ShellState.ActiveControlTasks.Remove(control.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// takeAction is true only when the CustomCommandBar entry exists and is false. Example: no
        /// entry gives null, so false is passed and the bars hide, the entry becomes false, and the
        /// next click passes true to show them. If no bar matches, the entry is never written, and
        /// each click keeps passing false.
        /// </summary>
        private void mPluginVisibleToolStripButton_Click(object sender, EventArgs e)
        {
            var takeAction = ((this.ShellController.ShellState.BarVisibility["CustomCommandBar"] != null) &&
                              ((bool)this.ShellController.ShellState.BarVisibility["CustomCommandBar"] == false));
            SetCustomCommandBarVisibility(takeAction);
        }

        private void SetCustomCommandBarVisibility(bool visible)
        {
            ConfigurationNode config = PluginConfiguration.GetConfiguration();

            if (config is null)
                return;

            foreach (jaltaRen.Client.CommandBar customBar in config.CommandBars)
            {
                // Config bars are matched to built bars by Name, compared case-sensitively with
                // Equals; config entries with no matching startup bar are skipped.
                var barToSet = mCommandbarsToRunAtStartup.FirstOrDefault(lCommandBar => lCommandBar.Name.Equals(customBar.Name));
                if (barToSet != null)
                {
                    SetPluginBarVisibility(barToSet, visible);
                }
            }
        }

        private void SetPluginBarVisibility(CommandBar aCommandBar, bool visible)
        {
            // The shared BarVisibility entry is written for each bar, so the last bar set decides
            // its final value. The chained assignment runs right to left: the bar's Visible is set
            // from that entry, then the button's Checked, then Tag. Setting Visible raises
            // commandbar_VisibleChanged, so hiding a bar can complete its tasks.
            this.ShellController.ShellState.BarVisibility["CustomCommandBar"] = visible;
            aCommandBar.Tag = mPluginVisibleToolStripButton.Checked =
                aCommandBar.Visible = (bool)this.ShellController.ShellState.BarVisibility["CustomCommandBar"];
        }

        private void StartSoftPhoneUi()
        {
            // UI changes apply only when the softphone task is registered, which
            // StartSoftPhoneTask does only after a successful, uncancelled start.
            if (this.ShellController.ShellState.ActiveControlTasks.ContainsKey(this.mMiniPhoneView.Name))
            {
                if (IsShellLibraryPlatformSupported())
                {
                    // goal is and eventHandler can be added once.
                    ClearThumbnailEvents();
                    // Keys "one" to "five" match thumbnail buttons One to Five, and
                    // ClearThumbnailEvents uses the same keys. Clearing first empties the
                    // dictionary and detaches earlier handlers, so repeated starts don't stack
                    // handlers.
                    mThumbnailEventDictionary.Add("one", thumbnailPhoneAnswer_Click);
                    mThumbnailEventDictionary.Add("two", thumbnailPhoneHold_Click);
                    mThumbnailEventDictionary.Add("three", thumbnailPhoneCancel_Click);
                    mThumbnailEventDictionary.Add("four", thumbnailPhoneHangUp_Click);
                    mThumbnailEventDictionary.Add("five", thumbnailPhoneDialPad_Click);

                    thumbnailToolBarButtonOne.Tooltip = MyResources.PhoneActionAnswer;
                    thumbnailToolBarButtonTwo.Tooltip = MyResources.PhoneActionHold;
                    thumbnailToolBarButtonThree.Tooltip = MyResources.PhoneActionCancel;
                    thumbnailToolBarButtonFour.Tooltip = MyResources.PhoneActionHangup;
                    thumbnailToolBarButtonFive.Tooltip = MyResources.PhoneActionDialPad;

                    // Handlers are attached through the stored delegate instances so that
                    // ClearThumbnailEvents can later remove exactly these ones.
                    thumbnailToolBarButtonOne.Click += mThumbnailEventDictionary["one"];
                    thumbnailToolBarButtonTwo.Click += mThumbnailEventDictionary["two"];
                    thumbnailToolBarButtonThree.Click += mThumbnailEventDictionary["three"];
                    thumbnailToolBarButtonFour.Click += mThumbnailEventDictionary["four"];
                    thumbnailToolBarButtonFive.Click += mThumbnailEventDictionary["five"];

                    thumbnailToolBarButtonOne.Visible = true;
                    thumbnailToolBarButtonTwo.Visible = true;
                    thumbnailToolBarButtonThree.Visible = true;
                    thumbnailToolBarButtonFour.Visible = true;
                    thumbnailToolBarButtonFive.Visible = true;
                }

                // These settings show the softphone as on, and with Checked true the next
                // Softphone_Click calls StopSoftPhone.
                this.softPhoneConfigToolStripButton.Visible = true;
                this.softPhoneToolStripPanelItem.Margin = new Padding(1, 1, 1, 0);
                this.softPhoneToolStripButton.Checked = true;
                this.softPhoneToolStripButton.ToolTipText = Strings.ClickToDisable;
                this.softPhoneToolStripButton.Image = Properties.Resources.telephone_play;

                // UpdateRibbon runs only when the active control is a Form; a null result fails
                // the "is" check and is skipped.
                Control control = GetActiveControl();
                if (control is Form)
                {
                    UpdateRibbon(control as Form);
                }
                if (this.softPhoneToolStripTabItem.Visible)
                {

                    // The softphone tab is selected only if it is visible.
                    this.ribbonControlAdv1.SelectedTab = this.softPhoneToolStripTabItem;
                }
                // The shared FloatPhone setting chooses whether the phone view is docked or
                // floated.
                if (!ShellController.ShellState.FloatPhone)
                {
                    DockSoftPhone();
                }
                else
                {
                    FloatSoftPhone();
                }
            }
        }
    }
}
