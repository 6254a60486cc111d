/*
 * Shows which configured processes are running and keeps the window open until none remain. On
 * load it reads the process list from global configuration, polls once, and starts a five-second
 * timer that polls again. The buttons for ending the selected process, ending all, or retrying
 * each re-poll afterwards. Every poll result goes through the RunningProcessesList setter, which
 * notifies bindings and closes the window once the list is empty. Holding Ctrl and Alt sets a flag
 * that makes the next tick assign an empty list instead of polling, which also closes the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using DraleLio.Installer.Core.Data;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Pages
{
    /// <summary>
    /// Interaction logic for MetroInUsePage.xaml
    /// </summary>
    public partial class MetroInUsePage : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Current matches shown in the list. Each poll replaces it as a whole rather than editing
        /// it in place.
        /// </summary>
        List<RunningProcess> mRunningProcesses;
        /// <summary>
        /// Process names and friendly names to look for, taken from configuration in
        /// BasePage_Loaded.
        /// </summary>
        List<RunningProcess> mProcessesToCheck;
        DispatcherTimer mRefreshTimer;
        /// <summary>
        /// True while Ctrl and Alt are both held, as last seen by the key handlers.
        /// </summary>
        bool mSkipCheck;

        public event PropertyChangedEventHandler PropertyChanged;

        public List<RunningProcess> RunningProcessesList
        {
            get
            {
                return mRunningProcesses;
            }
            set
            {
                mRunningProcesses = value;
                NotifyPropertyChanged("RunningProcessesList");
                // Closing here is how the window finishes: any poll that finds nothing ends it.
                // The value must not be null, since Count is read without a check.
                if (mRunningProcesses.Count == 0)
                {
                    Close();
                }
            }
        }

        public MetroInUsePage()
        {
            InitializeComponent();
            // Sets the element name to the class name.
            Name = GetType().Name;
        }

        private void RefreshTimerOnTick(object sender, EventArgs eventArgs)
        {
            if (mSkipCheck)
            {
                RunningProcessesList = new List<RunningProcess>();
            }
            else
            {
                RunningProcessesList = PollForProcesses(mProcessesToCheck);
            }
        }

        public static List<RunningProcess> PollForProcesses(List<RunningProcess> processesToCheck)
        {
            // Produces one entry per running OS process whose name equals a configured name,
            // ignoring case. Two copies of a configured program give two entries with different
            // IDs. The friendly name comes from the first configured entry with that name, so
            // duplicate configuration entries resolve to the earliest.
            return Process.GetProcesses().Where(proc => processesToCheck.Any(plist => plist.Name.Equals(proc.ProcessName, StringComparison.CurrentCultureIgnoreCase))).Select(proc => new RunningProcess() { FriendlyName = processesToCheck.First(procToCheck => procToCheck.Name.Equals(proc.ProcessName, StringComparison.CurrentCultureIgnoreCase)).FriendlyName, Name = proc.ProcessName, ProcessID = proc.Id }).ToList();
        }

        /// <summary>
        /// Notify WPF that data has changed.
        /// More Info: http://msdn.microsoft.com/en-us/library/ms745795(v=vs.90).aspx
        /// </summary>
        /// <param name="propertyName">Property that has changed</param>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Command handlers
        private void EndSelectedButtonCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (RunningProcesses != null && RunningProcesses.SelectedIndex >= 0)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }

            // Holding left Ctrl+Alt+Shift enables the command even with no selection. In that case
            // Executed returns early, because SelectedValue is null.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftAlt) && Keyboard.IsKeyDown(Key.LeftShift))
            {
                e.CanExecute = true;
            }
        }

        private void EndSelectedButtonExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var processToKill = (RunningProcess)RunningProcesses.SelectedValue;
            if (processToKill == null)
            {
                return;
            }
            Logger.Log(Level.Info, "Attempting to kill process {0}", processToKill.Name);

            KillProcess(processToKill.ProcessID);
            // Re-polls at once rather than waiting for the timer, so the list reflects the kill
            // and the window closes if that was the last match.
            RunningProcessesList = PollForProcesses(mProcessesToCheck);
        }

        public static void KillProcess(int processID)
        {
            try
            {
                Process.GetProcessById(processID).Kill();
                // Waits one second after each kill, on the calling thread. If the lookup or kill
                // fails, the wait is skipped and the failure is only logged.
                Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Exception caught while attempting to kill process: " + ex);
            }
        }

        public static void KillAllProcesses(IEnumerable<RunningProcess> processes)
        {
            if (processes == null) { return; }
            // Kills run one after another, so ending n processes blocks for about n seconds.
            processes.ForEach(x => KillProcess(x.ProcessID));
        }

        private void RetryButtonExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            RunningProcessesList = PollForProcesses(mProcessesToCheck);
        }

        private void EndAllButtonExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            KillAllProcesses(RunningProcessesList);
            RunningProcessesList = PollForProcesses(mProcessesToCheck);
        }
        #endregion

        #region Event handlers
        private void MetroInUsePageUnloaded(object sender, RoutedEventArgs e)
        {
            mRefreshTimer.Stop();
            mRefreshTimer.Tick -= RefreshTimerOnTick;
            mRefreshTimer = null;
        }

        private void MetroInUsePageKeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown and KeyUp apply the same test to the current keyboard state. The flag
            // therefore follows whether Ctrl and Alt are held right now, and the next key event
            // after releasing either clears it.
            if (e.KeyboardDevice.IsKeyDown(Key.LeftAlt) || e.KeyboardDevice.IsKeyDown(Key.RightAlt))
            {
                if (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) || e.KeyboardDevice.IsKeyDown(Key.RightCtrl))
                {
                    mSkipCheck = true;
                    return;
                }
            }

            mSkipCheck = false;
        }

        private void MetroInUsePageKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyboardDevice.IsKeyDown(Key.LeftAlt) || e.KeyboardDevice.IsKeyDown(Key.RightAlt))
            {
                if (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) || e.KeyboardDevice.IsKeyDown(Key.RightCtrl))
                {
                    mSkipCheck = true;
                    return;
                }
            }

            mSkipCheck = false;
        }

        private void BasePage_Loaded(object sender, RoutedEventArgs e)
        {
            // Background priority lets ticks wait behind input and rendering. No tick can run
            // before this handler returns, so mProcessesToCheck is set in time even though the
            // timer starts first.
            mRefreshTimer = new DispatcherTimer(DispatcherPriority.Background);
            mRefreshTimer.Tick += RefreshTimerOnTick;
            mRefreshTimer.Interval = new TimeSpan(0, 0, 5);
            mRefreshTimer.Start();
            mProcessesToCheck = GlobalData.ConfigurationData.ProcessesToShutDown;

            // Initial poll. If nothing configured is running, the window closes right away.
            RunningProcessesList = PollForProcesses(mProcessesToCheck);
        }
        #endregion
    }
}
