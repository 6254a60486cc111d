/*
 * Backs a single reusable feedback window: the constructor builds the window once, binds it to
 * this object and hooks its close and state events, and the window is shown or hidden rather than
 * recreated. Closing the window is turned into hiding it. The window's native state changes are
 * mapped onto the WindowState property, whose setter refreshes which title-bar commands are
 * visible. Window commands run through ExecuteWindowCommand, and ToggleMinMaxWindow chooses
 * between the maximize and restore commands.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

using Ignite.Extensibility.UI;
using Ignite.Extensibility.Models;
using Ignite.Views;
using System.ComponentModel;
using Ignite.Extensibility;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Concurrency;

namespace Ignite.ViewModels
{
    /// <summary>
    /// Each instance owns one Feedback window for its whole lifetime.
    /// </summary>
    class FeedbackViewModel : ViewModelBase
    {

        /// <summary>
        /// Set when the window is minimized while the view model reports Maximized, so that a later
        /// return to Normal restores the Maximized state.
        /// </summary>
        public bool WasMaximized { get; set; }

        /// <summary>
        /// Created once in the constructor and reused; Closing is cancelled, so this reference
        /// stays valid.
        /// </summary>
        private Feedback mFeedbackWindow = null;

        /// <summary>
        /// Bound by the window as its title-bar commands; command keys are looked up by ActionName,
        /// and the collection holds only Close after construction.
        /// </summary>
        public ObservableCollection<IContentAction> WindowCommands { get; private set; }

        UIWindowState mWindowState;
        /// <summary>
        /// Every assignment, including one with the same value, reruns UpdateWindowCommandStates
        /// after the change notification.
        /// </summary>
        public UIWindowState WindowState
        {
            get { return mWindowState; }
            set
            {
                SetPropertyValue(value, ref mWindowState, nameof(WindowState));
                UpdateWindowCommandStates();
            }
        }

        /// <summary>
        /// True until the first ShowWindow call has positioned the window.
        /// </summary>
        bool mFirstShow;
        /// <summary>
        /// True until BringToFront has activated the window once.
        /// </summary>
        bool mFirstBringToFront;
        public FeedbackViewModel() : base(false)
        {

            WindowCommands = new ObservableCollection<IContentAction>()
            {
                new WindowCommandItem(ActionName.Close    , MultimediaExtension.Properties.Resources.Close, "F1M54.0573,47.8776L38.1771,31.9974 54.0547,16.1198C55.7604,14.4141 55.7604,11.6511 54.0573,9.94531 52.3516,8.23962 49.5859,8.23962 47.8802,9.94531L32.0026,25.8229 16.1224,9.94531C14.4167,8.23962 11.6511,8.23962 9.94794,9.94531 8.24219,11.6511 8.24219,14.4141 9.94794,16.1198L25.8255,32 9.94794,47.8776C8.24219,49.5834 8.24219,52.3477 9.94794,54.0534 11.6511,55.7572 14.4167,55.7585 16.1224,54.0534L32.0026,38.1745 47.8802,54.0534C49.5859,55.7585 52.3516,55.7572 54.0573,54.0534 55.7604,52.3477 55.763,49.5834 54.0573,47.8776z", ExecuteWindowCommand)
            };

            mFirstShow = true;
            mFirstBringToFront = true;
            mFeedbackWindow = new Feedback();
            mFeedbackWindow.DataContext = this;
            // Closing is cancelled so the window is hidden rather than closed, which lets
            // ShowWindow show the same instance again.
            mFeedbackWindow.Closing += mFeedbackWindow_Closing;
            mFeedbackWindow.StateChanged += mFeedbackWindow_StateChanged;
        }

        public void ToggleMinMaxWindow()
        {
            // Either lookup is null if that command is absent, and the method then does nothing.
            var maxW = WindowCommands.FirstOrDefault(i => i.Key == ActionName.Maximize);
            var restoreW = WindowCommands.FirstOrDefault(i => i.Key == ActionName.Restore);

            if (maxW == null || restoreW == null) return;
            // A visible Maximize command means the view is not maximized, so it maximizes;
            // otherwise it restores.
            if (maxW.Visible) ExecuteWindowCommand(maxW); else ExecuteWindowCommand(restoreW);
        }

        void mFeedbackWindow_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            HideWindow();
        }

        void mFeedbackWindow_StateChanged(object sender, EventArgs e)
        {

            // A return to Normal after a minimize that started from Maximized sets the view model
            // back to Maximized, because WasMaximized was recorded then.
            if (mFeedbackWindow.WindowState == System.Windows.WindowState.Normal && (WindowState != UIWindowState.Normal))
            {
                WindowState = WasMaximized ? UIWindowState.Maximized : UIWindowState.Normal;
            }

            // Minimizing from the Maximized view state records WasMaximized for the Normal branch
            // above.
            if (mFeedbackWindow.WindowState == System.Windows.WindowState.Minimized && (WindowState == UIWindowState.Maximized))
            {
                //begin of workound: return to the second step - Minimize
                mFeedbackWindow.WindowState = System.Windows.WindowState.Minimized;
                WasMaximized = true;
            }

            if (mFeedbackWindow.WindowState == System.Windows.WindowState.Maximized && (WindowState != UIWindowState.Maximized))
            {
                WindowState = UIWindowState.Maximized;
            }
            // check first step - Maximize
            else if (mFeedbackWindow.WindowState == System.Windows.WindowState.Maximized && (WindowState == UIWindowState.Maximized))
            {
                // The handler is detached while the native state is set back to Normal; otherwise
                // that change would raise StateChanged and rerun this mapping. The view model
                // keeps reporting Maximized.
                mFeedbackWindow.StateChanged -= mFeedbackWindow_StateChanged;
                mFeedbackWindow.WindowState = System.Windows.WindowState.Normal; // return to the first step
                mFeedbackWindow.StateChanged += mFeedbackWindow_StateChanged;
            }
        }

        void UpdateWindowCommandStates()
        {
            // Returns unless all three of Minimize, Restore and Maximize are in WindowCommands, so
            // the First calls below never look for a missing key.
            if (new[] { ActionName.Minimize, ActionName.Restore, ActionName.Maximize }.Any(k => !WindowCommands.Any(c => c.Key == k))) return;

            switch (WindowState)
            {
                case UIWindowState.Normal:
                    // Only Close is added to WindowCommands in the constructor; the check above
                    // returns unless Minimize, Restore and Maximize are all present, so First
                    // finds each of them here.
                    WindowCommands.First(c => c.Key == ActionName.Minimize).Visible = true;
                    WindowCommands.First(c => c.Key == ActionName.Restore).Visible = false;
                    WindowCommands.First(c => c.Key == ActionName.Maximize).Visible = true;
                    break;

                case UIWindowState.Minimized:
                    WindowCommands.First(c => c.Key == ActionName.Restore).Visible = false;
                    WindowCommands.First(c => c.Key == ActionName.Minimize).Visible = false;
                    WindowCommands.First(c => c.Key == ActionName.Maximize).Visible = false;
                    break;

                case UIWindowState.Maximized:
                    WindowCommands.First(c => c.Key == ActionName.Restore).Visible = true;
                    WindowCommands.First(c => c.Key == ActionName.Minimize).Visible = true;
                    WindowCommands.First(c => c.Key == ActionName.Maximize).Visible = false;
                    break;

                // Snapped states leave the command visibility unchanged.
                case UIWindowState.RightSnapped:
                case UIWindowState.LeftSnapped:
                default:
                    break;
            }

        }

        void ExecuteWindowCommand(IContentAction item)
        {
            if (item.Key == ActionName.Minimize)
            {
                WindowState = UIWindowState.Minimized;

            }
            else if (item.Key == ActionName.Maximize)
            {
                WindowState = UIWindowState.Maximized;
                // First throws if the key is missing; ToggleMinMaxWindow checks that Maximize and
                // Restore exist before calling here.
                WindowCommands.First(c => c.Key == ActionName.Maximize).Visible = false;
                WindowCommands.First(c => c.Key == ActionName.Restore).Visible = true;

            }
            else if (item.Key == ActionName.Restore)
            {
                WindowState = UIWindowState.Normal;
                WindowCommands.First(c => c.Key == ActionName.Maximize).Visible = true;
                WindowCommands.First(c => c.Key == ActionName.Restore).Visible = false;
            }
            else if (item.Key == ActionName.Close)
            {
                // Close hides the window, as the Closing handler does, so it can be shown again.
                HideWindow();
            }

        }
        public void ShowWindow()
        {
            if (mFirstShow)
            {
                // On the first show only, the window is offset 100 from the main window, or placed
                // at 0 when the main window's edge is negative: Left 250 gives 350, Left -1200
                // gives 0.
                double left = Application.Current.MainWindow.Left >= 0 ? Application.Current.MainWindow.Left + 100 : 0;
                mFeedbackWindow.Left = left;

                double top = Application.Current.MainWindow.Top >= 0 ? Application.Current.MainWindow.Top + 100 : 0;
                mFeedbackWindow.Top = top;

                mFirstShow = false;
            }
            // Activate after Show brings the window to the foreground even if it was already
            // visible.
            mFeedbackWindow.Show();
            mFeedbackWindow.Activate();
        }

        public void HideWindow()
        {
            mFeedbackWindow.Hide();
        }

        public void BringToFront(bool checkFirstShow = false)
        {
            // With checkFirstShow false it always activates; with true it activates only the first
            // time. The first call with either argument clears mFirstBringToFront.
            if (!checkFirstShow || mFirstBringToFront)
            {
                mFeedbackWindow.Activate();
                if (mFirstBringToFront)
                {
                    mFirstBringToFront = false;
                }
            }
        }

        /// <summary>
        /// Override to add property names to auto update list. Extended type must call OnPropertyChanged to trigger dependant field updates.
        /// </summary>
        public override System.Collections.Generic.List<string> GetAutoUpdatePropertyNames()
        {
            // Returns null rather than a list of property names.
            return null;
        }
    }

}
