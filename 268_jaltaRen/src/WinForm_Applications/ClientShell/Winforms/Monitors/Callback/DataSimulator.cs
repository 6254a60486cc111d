/*
 * Keeps one shared simulator that runs a repeating one-second timer and can build callback
 * records, each with a fixed GUID and the next number from a static counter. The timer is created
 * once, then only started or stopped.
 */
#region

using System;
using System.Threading;
using jaltaRen.CallControl.Events;

#endregion

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Callback
{
    public class DataSimulator
    {
        #region "Fields"

        private System.Timers.Timer m_processTmr;
        private const int           m_processDelayInterval = 1000;

        private static DataSimulator s_instance;
        private static int           m_callID = 0;

        #endregion

        public static DataSimulator GetInstance()
        {
            // Creates the instance on the first call and returns that same one afterwards.
            return (s_instance == null ? s_instance = new DataSimulator() : s_instance);
        }

        public void Start()
        {
            // Builds and wires the timer only once, so a second Start does not attach the handler
            // twice.
            if (m_processTmr == null)
            {
                m_processTmr          = new System.Timers.Timer(m_processDelayInterval);
                m_processTmr.Interval = m_processDelayInterval;
                m_processTmr.Elapsed += m_processTmr_Elapsed;
            }
            m_processTmr.Start();
        }

        private static void m_processTmr_Elapsed(Object sender, System.Timers.ElapsedEventArgs e)
        {
        }

        public void Stop()
        {
            // Stop before any Start does nothing.
            if (m_processTmr != null)
                m_processTmr.Stop();
        }

        private static CallbackRecord createCallbackRecord()
        {
            // Post-increment means the first record gets call ID 0, the next 1, and so on.
            CallbackRecord callbackRecord = new CallbackRecord(new Guid("C839AC44-D350-4EE5-A460-014C1CFE5563"),
                                                               new CallID(m_callID++));


            return callbackRecord;
        }
    }
}
