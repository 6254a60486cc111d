using System;
using System.Threading;
using System.Windows.Forms;

namespace jaltaRen.Tests.Controls
{
    /// <summary>
    /// Test helper: the synchronization context of the program's one UI thread, for a test's thread.
    /// Mono's WindowsFormsSynchronizationContext posts to the thread that made the process's first
    /// control, which in a test run is whichever test thread came first; this one posts through a
    /// control of the current thread, which the test's DoEvents pumps. Controls made while it is set
    /// keep it (no auto-install); disposing restores both.
    /// </summary>
    internal sealed class FormThreadContext : SynchronizationContext, IDisposable
    {
        private readonly SynchronizationContext mPrevious = Current;
        private readonly Control mControl = new Control();

        public FormThreadContext()
        {
            mControl.CreateControl();
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SetSynchronizationContext(this);
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            mControl.BeginInvoke(d, state);
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            mControl.Invoke(d, state);
        }

        public void Dispose()
        {
            WindowsFormsSynchronizationContext.AutoInstall = true;
            SetSynchronizationContext(mPrevious);
            mControl.Dispose();
        }
    }
}
