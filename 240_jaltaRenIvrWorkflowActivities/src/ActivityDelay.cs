/*
 * Pauses a telephony call flow for Delay seconds while a helper thread watches the phone line.
 * Execute blocks on a ManualResetEvent with a timeout of Delay * 1000 ms. PhoneStateMonitor runs
 * on its own thread and sets that same event when the line goes idle in a non-outbound flow, or
 * when an ObjectDisposedException ends polling; either one wakes Execute early. Execute sets the
 * event in its finally block, which makes the monitor's while condition false on its next check.
 * The validator, designer and toolbox item named in the attributes supply the checks on Delay, the
 * designer image and new instances.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Drawing;
using System.Workflow.Runtime;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Workflow.Telephony;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Pauses the call flow for a number of seconds.
    /// </summary>
    [ActivityValidator(typeof(ActivityDelayValidator))]
    [ActivityToolboxName("ActivityDelay")]
    [ToolboxBitmap(typeof(ActivityDelay), "Resources.delay32x32.png")]
    [Designer(typeof(ActivityDelayDesigner))]
    [WorkflowSupported(WorkflowType.InboundSingleCall, WorkflowType.InboundSingleWebContact, WorkflowType.Outbound, WorkflowType.OutboundSingleWebContact)]
    [ToolboxItem(typeof(ActivityDelayToolboxItem))]
    public class ActivityDelay : ActivityTelephony
    {
        /// <summary>
        /// Delay in whole seconds. Execute multiplies it by 1000 for WaitOne, so a value of 5 gives
        /// a 5000 ms wait.
        /// </summary>
        private int m_delayTime;

        /// <summary>
        /// Repaint makes the property grid redraw after a change. The Options category name is
        /// replaced with localized text in the designer's PreFilterProperties.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Options")]
        [Browsable(true)]
        [GlobalizedProperty("Delay",
                                Description = "Desc_Delay",
                                Table = "jaltaRen.Ivr.Workflow.Activities.Properties.Resource")]
        public int Delay
        {
            get { return m_delayTime; }
            set { Set(ref m_delayTime, value, "Delay"); }
        }

        /// <summary>
        /// The default constructor for ActivityDelay 
        /// </summary>
        public ActivityDelay()
        {
        }

        /// <summary>
        /// Execute creates a fresh event on each run, so the wait never depends on this initial
        /// instance or on a serialized copy.
        /// </summary>
        [NonSerialized]
        private ManualResetEvent m_waitTimer = new ManualResetEvent(false);

        /// <summary>
        /// ActivityDelay execution code
        /// </summary>
        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            ActivityExecutionStatus status = base.Execute(executionContext);

            // Each run needs a new, unsignaled event because the previous run's finally block left
            // the old one set.
            m_waitTimer = new ManualResetEvent(false);

            try
            {
                Logger.Log(Level.DEBUG, TelephonyActivityHelper.GetLoggingToken(executionContext), "{0} - Delaying Workflow execution for [{1}] seconds...", new object[] { this, Delay });

                DateTime startTime = DateTime.Now;

                // The monitor receives the execution context as its start argument and reads
                // m_waitTimer itself, so the event must be created before Start.
                Thread t = new Thread (PhoneStateMonitor);
                t.Start(executionContext);

                // Returns when the timeout elapses or when the monitor sets the event, whichever
                // comes first. A Delay of zero returns at once. A negative Delay gives a negative
                // timeout other than -1, which WaitOne rejects with an exception that the catch
                // below logs.
                m_waitTimer.WaitOne(Delay * 1000);

                TimeSpan ts = DateTime.Now - startTime;

                // Elapsed seconds are truncated by the int cast, so a 4.9 s wait is logged as 4.
                Logger.Log(Level.DEBUG, TelephonyActivityHelper.GetLoggingToken(executionContext), "Delayed workflow for {0} seconds -> target delay was {1} seconds", new object[] {(int)ts.TotalSeconds, Delay});
            }
            catch (Exception e)
            {
                VwmLogWrapper.Log(e, TelephonyActivityHelper.GetCallRecord(executionContext));
            }
            finally
            {
                // Setting the event makes the monitor loop's WaitOne(0) test true, so the thread
                // stops polling after a timeout or an exception as well.
                m_waitTimer.Set();
            }

            // The base status is returned unchanged, whether the wait ran its full time, ended
            // early or failed.
            return status;
        }

        private void PhoneStateMonitor(object context)
        {
        // 1) We break out of the polling loop when 'ePrimeLineState.IDLE' is received,
        // then raise the 'WaitHandle' and let the 'Execute' method do it's work.
        // 2) The user dropped the phone explicitly             

            bool polling = true;
            ActivityExecutionContext executionContext = context as ActivityExecutionContext;
            ManualResetEvent waitTimer = m_waitTimer;

            // WaitOne(0) only tests the event and does not block. Each pass waits on the line for
            // the IDLE state with 1000 and 1, then the event is checked again.
            while (polling && !waitTimer.WaitOne(0))
            {
                try
                {
                    TelephonyResponsePhoneState phoneState = TelephonyActivityHelper.WaitForLineState(executionContext, 1000, 1, new[] { ePrimeLineState.IDLE }) as TelephonyResponsePhoneState;

                    // Outbound callflows never end the delay early on idle. In that case the loop
                    // stops when the delay ends or on an ObjectDisposedException.
                    if (!(ActivityHelper.RootActivity(executionContext.Activity) is TelephonyOutbound) && TelephonyHelper.IsIdle(phoneState.PhoneState))
                    {
                        Logger.Log(Level.DEBUG, TelephonyActivityHelper.GetLoggingToken(executionContext), "{0} phone state is IDLE quitting delay activity ", new object[] { this });
                        m_waitTimer.Set();

                        polling = false;
                    }
                }
                catch (ObjectDisposedException)
                {
                    // ObjectDisposedException ends the loop, and the event is set just as it is on
                    // idle.
                    m_waitTimer.Set();

                    polling = false;
                }
            }
        }
    }
}
