/*
 * Base user control that checks once, when the type is first used, whether the host process name
 * contains "devenv". Subclasses read that flag through InDesignMode.
 */
using System;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace jaltaRen.CustomControls
{
    public class DesignModeUserControl : UserControl
    {
        static readonly bool m_inDesignMode;
        static DesignModeUserControl()
        {
            Process deProc = Process.GetCurrentProcess();
            m_inDesignMode = (deProc.ProcessName.IndexOf("devenv") != -1);
        }

        protected static bool InDesignMode
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return m_inDesignMode; }
        }
    }
}
