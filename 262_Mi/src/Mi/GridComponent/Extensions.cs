/*
 * Extension helpers for WinForms threading and drawing. The Invoke helpers run a delegate on the
 * thread that owns the control. They call it directly when already on that thread, and otherwise
 * use a synchronous Invoke that blocks the caller until the delegate finishes. ToolStrip items are
 * not controls and have no handle of their own, so those variants marshal through the strip
 * returned by GetCurrentParent. DoubleBuffering switches a protected control style on or off.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Mi.GridComponent
{
    public static class Extensions
    {
        /// <summary>
        /// The target is passed back as the delegate's only argument, so the action gets the same
        /// instance on whichever thread it runs.
        /// </summary>
        public static void InvokeEx<T>(this T @this, Action<T> action) where T : System.ComponentModel.ISynchronizeInvoke
        {
            if (@this.InvokeRequired)
            {
                @this.Invoke(action, new object[] { @this });
            }
            else
            {
                action(@this);
            }
        }

        /// <summary>
        /// GetCurrentParent returns null while the item is not on a strip, and then the
        /// InvokeRequired access throws.
        /// </summary>
        public static void InvokeTSLabel<TControlType>(this TControlType control, Action<TControlType> del) where TControlType : ToolStripLabel
        {
            if (control.GetCurrentParent().InvokeRequired)
            {
                control.GetCurrentParent().Invoke(new Action(() => del(control)));
            }
            else
            {
                del(control);
            }
        }

        public static void InvokeTSMenu<TControlType>(this TControlType control, Action<TControlType> del) where TControlType : ToolStripMenuItem
        {
            if (control.GetCurrentParent().InvokeRequired)
            {
                control.GetCurrentParent().Invoke(new Action(() => del(control)));
            }
            else
            {
                del(control);
            }
        }

        public static void InvokeTSButton<TControlType>(this TControlType control, Action<TControlType> del) where TControlType : ToolStripButton
        {
            if (control.GetCurrentParent().InvokeRequired)
            {
                control.GetCurrentParent().Invoke(new Action(() => del(control)));
            }
            else
            {
                del(control);
            }
        }

        public static void InvokeTSSplitButton<TControlType>(this TControlType control, Action<TControlType> del) where TControlType : ToolStripSplitButton
        {
            if (control.GetCurrentParent().InvokeRequired)
            {
                control.GetCurrentParent().Invoke(new Action(() => del(control)));
            }
            else
            {
                del(control);
            }
        }

        // Allow datagridview control smooth redraw and avoid slow drawing
        public static void DoubleBuffering(this Control control, Boolean enable)
        {
            // SetStyle is protected on Control, so it is reached through reflection, and the
            // lookup is repeated on every call.
            typeof(Control).GetMethod("SetStyle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { ControlStyles.OptimizedDoubleBuffer, enable });
        }
    }
}
