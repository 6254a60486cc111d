/*
 * Base view model that raises PropertyChanged once a second for the property names a subclass
 * returns, so bindings to duration values refresh. One static DispatcherTimer is created on first
 * use and shared by every instance. Each instance subscribes its own handler through
 * TurnOnAutoUpdate and unsubscribes through TurnOffAutoUpdate or Dispose.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using Ignite.Extensibility.Models;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace Ignite.Extensibility.UI {
    public abstract class ViewModelBase : ImplNotifyPropertyChanged, INotifyAutoDurationPropertyChanged, IDisposable {
        private static DispatcherTimer mDispatcherTimer = null;
        private Dispatcher mDispatcher = null;
        private bool mAlreadyLoggedException = false;

        public abstract List<string> GetAutoUpdatePropertyNames();

        public virtual string ViewModelName { get; private set; }

        public List<string> AutoUpdateDurationPropertyNames { get; private set; }

        public bool SupportsAutoUpdateDurationProperties { get; private set; }

        protected ViewModelBase(bool startWithAutoUpdatesOff = false) {
            // This abstract call runs before the derived constructor's body, so overrides must not
            // rely on fields that body sets.
            AutoUpdateDurationPropertyNames = GetAutoUpdatePropertyNames();
            SupportsAutoUpdateDurationProperties = !CollectionUtil.IsNullOrEmpty(AutoUpdateDurationPropertyNames);
            if (!SupportsAutoUpdateDurationProperties) {
                return;
            }

            // When the argument is true, the caller must call TurnOnAutoUpdate later to get
            // updates.
            if (!startWithAutoUpdatesOff) {
                TurnOnAutoUpdate();
            }
        }

        public void ResetAutoUpdateProperties(params string[] names) {
            // Called with no names, TurnOnAutoUpdate returns early, and any existing subscription
            // stays in place while raising nothing.
            AutoUpdateDurationPropertyNames = new List<string>(names);
            TurnOnAutoUpdate();
        }

        public void TurnOnAutoUpdate() {
            if (CollectionUtil.IsNullOrEmpty(AutoUpdateDurationPropertyNames)) {
                return;
            }

            if (mDispatcherTimer == null) {
                // With no dispatcher given, the timer binds to the dispatcher of the thread that
                // first calls TurnOnAutoUpdate.
                mDispatcherTimer = new DispatcherTimer(DispatcherPriority.ContextIdle) {
                    Interval = new TimeSpan(0, 0, 1)
                };
                mDispatcherTimer.Start();
            }

            // Removing before adding leaves exactly one subscription per instance, however often
            // this method is called.
            mDispatcherTimer.Tick -= dispatcherTimer_Tick;
            mDispatcherTimer.Tick += dispatcherTimer_Tick;
        }

        private void dispatcherTimer_Tick(object sender, EventArgs e) {
            FireAllDurationPropertyChanges();
        }

        public void TurnOffAutoUpdate() {
            if (mDispatcherTimer != null) {
                // The static timer's event keeps a reference to this instance until the handler is
                // removed. The timer itself keeps running for the other instances.
                mDispatcherTimer.Tick -= dispatcherTimer_Tick;
                mDispatcher = null;
            }
        }

        public void Dispose() {
            OnDispose();
        }

        protected virtual void OnDispose() {
            TurnOffAutoUpdate();
        }

        private void Dispatch(Action action) {
            if (mDispatcher == null) {
                mDispatcher = Application.Current != null ? Application.Current.Dispatcher : null;
            }
            // The action runs inline when there is no application dispatcher or the caller is
            // already on it; otherwise it is queued.
            if ((mDispatcher == null) || (Dispatcher.FromThread(System.Threading.Thread.CurrentThread) == mDispatcher)) {
                action();
                return;
            }

            mDispatcher.BeginInvoke(action);
        }

        private void FireAllDurationPropertyChanges() {
            AutoUpdateDurationPropertyNames.ForEach(
                (string propertyName) => {
                    try {
                        OnPropertyChanged(propertyName);
                        // Resetting the flag after a success lets the next failure be logged,
                        // while failures in a row log only the first.
                        mAlreadyLoggedException = false;
                    }
                    catch (Exception ex) {
                        if (!mAlreadyLoggedException) {
                            Logger.Log(this, Level.Error, "There is an error with Auto-Updating duration properties in class {0}.  Reason: {1}", GetType(), ex.Message);
                            mAlreadyLoggedException = true;
                        }
                    }
                }
            );
        }

    }
}
