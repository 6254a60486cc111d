using System;
using System.Windows.Forms;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// Group some common methods used with events/delegates
    /// </summary>
    public class EventHelper
    {
        /// <summary>
        /// Invoke each handler of the event in turn, ignoring exceptions thrown by a handler.
        /// </summary>
        /// <param name="del">delegate</param>
        /// <param name="args">event args</param>
        public static void FireEvent(Delegate del, params object[] args)
        {
            // A null delegate means there are no subscribers, so nothing is raised.
            if (del == null) return;

            var list = del.GetInvocationList();
            foreach (var handler in list)
            {
                try
                {
                    // Each handler runs in its own try, so one that throws does not stop the rest;
                    // their exceptions are discarded.
                    handler.DynamicInvoke(args);
                }
                catch (Exception) { }
            }
        }


        /// <summary>
        /// Sometimes we need to invoke some method on the control's own thread,
        /// otherwise we'll see exception like:
        ///   Cross-thread operation not valid: Control 'xxx' accessed from a thread other than 
        ///   the thread it was created on
        /// </summary>
        /// <param name="c">any .NET UI control</param>
        /// <param name="del">delegate</param>
        /// <param name="args">event args</param>
        public static void FireEventOnControlThread(Control c, Delegate del, params object[] args)
        {
            // If the control or the delegate is null, nothing happens.
            if (c != null && del != null)
            {
                if (c.InvokeRequired)
                {
                    var list = del.GetInvocationList();
                    foreach (var invocation in list)
                    {
                        try
                        {
                            // Control.Invoke blocks until the UI thread has run the handler, so
                            // this call can deadlock if the UI thread is waiting on the caller.
                            c.Invoke(invocation, args);
                        }
                        catch (Exception) { }
                    }
                }
                else
                {
                    var list = del.GetInvocationList();
                    foreach (var handler in list)
                    {
                        try
                        {
                            handler.DynamicInvoke(args);
                        }
                        catch (Exception) { }
                    }
                }
            }
        }

    }
}
