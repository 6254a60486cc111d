/*
 * Runs an ordered list of installer tasks one after another and reports each stage through events,
 * so a caller or UI can watch the run, skip a task or stop the list. Process raises Started and
 * can reset every task first. It configures a proxy when the deployment needs one and then hands
 * each task to ProcessTask. Finished is raised from a finally, so it fires even when a task stops
 * the run. ProcessTask forwards the task's progress events while it runs, lets TaskStarted
 * handlers cancel or abort it, and calls Save after each task it actually starts. A
 * RestartRequiredException schedules the installer to resume after a reboot through the per-user
 * RunOnce key and stops the list.
 */
using DraleLio.Installer.Core.Data;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.BusinessObjects;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.IO;
using System.Windows.Forms;
using System.Windows.Threading;
using jaltaRen.BAL.Settings;
using DraleLio.Installer.Core.UserControls;

namespace DraleLio.Installer.Core.Actions
{
    /// <summary>
    /// Tasks are added with the normal List methods, and their order in the list is the order
    /// Process runs them in.
    /// </summary>
    public class ActionList : List<BaseActionTask>
    {
        public event EventHandler<EventArgs> Started;
        public event EventHandler<EventArgs> Finished;
        public event EventHandler<BaseActionTaskStartedEventArgs> TaskStarted;
        public event EventHandler<BaseActionTaskStatusEventArgs> TaskProgressStatus;
        public event EventHandler<BaseActionTaskFinishedEventArgs> TaskComplete;

        protected virtual void OnStarted(EventArgs e)
        {
            if (Started != null)
            {
                Started(this, e);
            }
        }

        protected virtual void OnFinished(EventArgs e)
        {
            if (Finished != null)
            {
                Finished(this, e);
            }
        }

        protected void OnTaskStarted(BaseActionTaskStartedEventArgs e)
        {
            if (TaskStarted != null)
            {
                TaskStarted(this, e);
            }
        }

        protected void OnTaskProgressStatus(BaseActionTaskStatusEventArgs e)
        {
            if (TaskProgressStatus != null)
            {
                TaskProgressStatus(this, e);
            }
        }

        protected void OnTaskComplete(BaseActionTaskFinishedEventArgs e)
        {
            if (TaskComplete != null)
            {
                TaskComplete(this, e);
            }
        }

        /// <summary>
        /// A task runs if it has not completed, if it finished with errors, or if it is flagged to
        /// run every time. For example, a task that an earlier Process call left with IsComplete
        /// true and HasErrors false is skipped on the next call unless RunAlways is set.
        /// </summary>
        public static bool RunTask(BaseActionTask t)
        {
            return (!t.IsComplete || t.HasErrors || t.RunAlways);
        }

        public virtual void Process()
        {
            Process(false);
        }

        /// <summary>
        /// Returns every task to its never-run state, so RunTask selects all of them again on the
        /// next Process call.
        /// </summary>
        public void Reset()
        {
            Action<BaseActionTask> resetTask = ResetTask;
            ForEach(resetTask);
        }

        /// <summary>
        /// Clears the fields that RunTask and HasErrors(severity) read, plus the start and finish
        /// times.
        /// </summary>
        private static void ResetTask(BaseActionTask t)
        {
            t.Started = DateTime.MinValue;
            t.Finished = DateTime.MinValue;
            t.IsComplete = false;
            t.HasErrors = false;
            t.ErrorDetail = null;
        }

        /// <summary>
        /// Passing true forces a full re-run; with false, only the tasks that RunTask selects are
        /// processed.
        /// </summary>
        public virtual void Process(bool resetAllActionsBeforeStarting)
        {
            OnStarted(null);

            if (resetAllActionsBeforeStarting)
            {
                Reset();
            }

            try
            {
                // The proxy is set up before any task runs, and only when the utility does not
                // already report it as configured and the deployment type requires one.
                if (!ClientContextUtility.ProxyIsConfigured && Utility.RequiresProxyConfiguration(GlobalData.ConfigurationData.DeploymentType))
                {
                    new ClientContextUtility().ConfigureProxy(GlobalData.ConfigurationData.TransportType, SettingsCommonWrapper.EnterpriseIPAddress);
                }

                // An exception that escapes ProcessTask (an abort) ends ForEach, so the remaining
                // tasks in the list are not run.
                ForEach(ProcessTask);
            }
            catch (Exception ex)
            {
                // Gives a derived list a chance to persist state after an abort; the base Save
                // does nothing.
                Save();
                Logger.Log(Level.ERROR, "Exception caught while processing tasks: {0}", ex);
            }
            finally
            {
                // Runs for both normal and aborted runs, so Finished listeners always get a final
                // event.
                Logger.Log(Level.INFO, "Finished processing list");
                OnFinished(null);
            }
        }

        public virtual void Save()
        {
            Save(false);
        }

        /// <summary>
        /// Hook for derived lists to persist task state; ProcessTask calls it through Save() after
        /// every task it starts, with complete left false.
        /// </summary>
        public virtual void Save(bool complete)
        {
            // do nothing by default
        }

        /// <summary>
        /// Re-raises a task's progress as the list's own event, so listeners subscribe once to the
        /// list instead of to each task.
        /// </summary>
        void TaskObjectTaskProgressStatus(object sender, BaseActionTaskStatusEventArgs e)
        {
            OnTaskProgressStatus(e);
        }

        private void ProcessTask(BaseActionTask t)
        {
            try
            {
                // Attached only for this call; the outer finally detaches it, so progress from a
                // task processed again in a later run is not forwarded twice.
                t.TaskProgressStatus += TaskObjectTaskProgressStatus;
                var startArgs = new BaseActionTaskStartedEventArgs
                    {
                        Task = t
                    };

                // Tasks that RunTask rejects are skipped without events and without a Save.
                if (RunTask(t))
                {
                    try
                    {
                        // A TaskStarted handler that throws is logged and ignored, so the task
                        // still runs; handlers signal their intent through Abort and Cancel on
                        // startArgs.
                        OnTaskStarted(startArgs);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.ERROR, "Exception caught while Starting task {0}:  {1}", t.Name, ex);
                    }

                    // Abort stops the whole list: this exception leaves ProcessTask and is caught
                    // in Process.
                    if (startArgs.Abort)
                    {
                        throw new Exception("One of the tasks has failed. Aborting.");
                    }

                    // Cancel skips only this task, and the list moves on to the next one.
                    if (!startArgs.Cancel)
                    {
                        var abortAfterComplete = false;
                        try
                        {
                            Logger.Log(Level.TRACE, "****************************************************");
                            Logger.Log(Level.TRACE, t.Name);
                            Logger.Log(Level.TRACE, "****************************************************");
                            t.Process();

                            // Set only when the task's Process returns without throwing.
                            t.IsComplete = true;

                            var endArgs = new BaseActionTaskFinishedEventArgs
                                {
                                    Task = t
                                };

                            OnTaskComplete(endArgs);
                            // The abort is raised after the finally below, so the completed task
                            // keeps its successful state.
                            if (endArgs.Abort)
                            {
                                abortAfterComplete = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            var endArgs = new BaseActionTaskFinishedEventArgs
                                {
                                    Task = t
                                };

                            // A NotImplementedException is logged against the task's NSpace and
                            // then falls through to the generic error detail below.
                            if (ex is NotImplementedException)
                            {
                                Logger.Log(Level.ERROR, "The task {0} has not been registered with the BaseActionTask.", t.NSpace);
                            }
                            else if (ex is RestartRequiredException)
                            {
                                // The resume command uses the setup file name mapped to this
                                // deployment type, with a "Repair " prefix added unless the name
                                // already starts with it (compared case-insensitively). For
                                // example, a name "Client" becomes "Repair Client".
                                string launchFileName = jaltaRen.Framework.Common.DraleLioSetup.DeploymentManager.FileNames[GlobalData.ConfigurationData.DeploymentType];
                                if (!launchFileName.ToLower().StartsWith("repair "))
                                {
                                    launchFileName = string.Format("Repair {0}", launchFileName);
                                }
                                // The arguments are the quoted path of the running assembly, then
                                // /w= with that file under the setup data folder, then /s when
                                // running silently. Windows runs a RunOnce value at the next logon
                                // of this user and then removes it.
                                string launchArgs = string.Format("\"{0}\" /w=\"{1}\"{2}",
                                                        Assembly.GetExecutingAssembly().Location,
                                                        Path.Combine(jaltaRen.BAL.Settings.Common.ProgramDataDraleLioSetup, launchFileName),
                                                        (GlobalData.ConfigurationData.SilentMode ? " /s" : string.Empty));

                                Logger.Log(Level.INFO, "After reboot the installer will be launched with arguments {0}", launchArgs);

                                using (var key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\RunOnce"))
                                {
                                    key.SetValue("resume DraleLio Installer", launchArgs);
                                }

                                // In silent mode the helper reboots immediately. Otherwise the
                                // prompt is queued with BeginInvoke on the application's
                                // dispatcher thread, and this method continues without waiting for
                                // the answer.
                                if (GlobalData.ConfigurationData.SilentMode)
                                {
                                    DisplayRebootPendingMessageBox();
                                }
                                else
                                {
                                    System.Windows.Application.Current.Dispatcher.BeginInvoke((Action<string>)DisplayRebootPendingMessageBox, (string)null);
                                }
                                // Setting Abort here makes the rethrow below stop the list, unless
                                // a TaskComplete handler clears it after seeing the error detail.
                                endArgs.Abort = true;
                                endArgs.Task.HasErrors = true;
                                endArgs.Task.ErrorDetail =
                                    new ErrorDetail
                                    {
                                        ErrorSeverity = ErrorSeverity.Error,
                                        Message = "A reboot is pending and must be resolved before the installation can be resumed.",
                                        TaskName = endArgs.Task.Name,
                                        Link = BaseActionTask.GetPathToLatestLogFile()
                                    };
                            }
                            Logger.Log(Level.ERROR, "Exception caught while attempting to process action list!: {0}", ex);
                            // A detail already set by the task or by the reboot branch is kept;
                            // only a missing one gets the generic message.
                            if (endArgs.Task.ErrorDetail == null)
                            {
                                endArgs.Task.ErrorDetail = new ErrorDetail
                                {
                                    ErrorSeverity = ErrorSeverity.Error,
                                    Message = "An unknown error occurred. Please check logs for more details.",
                                    TaskName = endArgs.Task.Name,
                                    Link = BaseActionTask.GetPathToLatestLogFile(),
                                };
                            }
                            // The failure is recorded before TaskComplete fires, so handlers see
                            // it, and RunTask will select the task again on the next Process call.
                            t.IsComplete = false;
                            t.HasErrors = true;
                            OnTaskComplete(endArgs);
                            // Without Abort the failure stays recorded and the list continues with
                            // the next task.
                            if (endArgs.Abort)
                            {
                                throw;
                            }
                        }
                        finally
                        {
                            // Runs after every started task, whether it succeeded or failed,
                            // before any abort exception leaves this method.
                            Save();
                        }

                        if (abortAfterComplete)
                        {
                            throw new Exception("One of the tasks has failed. Aborting.");
                        }
                    }
                }
            }
            finally
            {
                t.TaskProgressStatus -= TaskObjectTaskProgressStatus;
            }
        }

        /// <summary>
        /// True when any task has errors whose detail severity equals the given one exactly; asking
        /// for Warning does not count tasks that failed with Error, and the reverse.
        /// </summary>
        public Boolean HasErrors(ErrorSeverity severity = ErrorSeverity.Error)
        {
            return this.Any(task => task.HasErrors && task.ErrorDetail.ErrorSeverity == severity);
        }

        /// <summary>
        /// In silent mode it reboots with shutdown /r without asking. Otherwise it shows a modal
        /// yes/no box and reboots only on Yes. A non-null message replaces the default prompt, and
        /// any exception, including one from the reboot command, is logged and swallowed.
        /// </summary>
        public static void DisplayRebootPendingMessageBox(string message = null)
        {
            try
            {
                if (GlobalData.ConfigurationData.SilentMode)
                {
                    new CommandLineTask
                        {
                            Parameters = new List<TaskParameter> {new TaskParameter("Filename", "shutdown.exe"), new TaskParameter("Arguments", "/r")},
                            ForceRun = true
                        }.Process();
                }
                else
                {
                    MetroMessageBox dialog = new MetroMessageBox
                    {
                        Message = (message ?? "A reboot is pending, and this machine must reboot in order to continue.  Please press yes to restart now, no to restart later"),
                        Caption = "Warning",
                        WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen
                    };

                    dialog.ShowDialog();
                    if (dialog.Result == System.Windows.Forms.DialogResult.Yes)
                    {
                        Logger.Log(Level.INFO, "A pending reboot is required.  User has selected to reboot immediately.");
                        new CommandLineTask
                            {
                                Parameters = new List<TaskParameter> {new TaskParameter("Filename", "shutdown.exe"), new TaskParameter("Arguments", "/r")},
                                ForceRun = true
                            }.Process();
                    }
                    else
                    {
                        Logger.Log(Level.INFO, "A pending reboot is required.  User has selected to delay the reboot.");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "Exception caught while attempting to display pending reboot messagebox: {0}", ex);
            }
        }
    }
}
