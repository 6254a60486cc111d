/*
 * Event data naming the user control type to load; ControlType is null until it is set.
 */
using System;

namespace jaltaRen.WinForms.Management
{
    public class LoadUserControlEventArgs : EventArgs
    {
        private Type m_controlType;
        public LoadUserControlEventArgs()
        {}

        public Type ControlType
        {
            get { return m_controlType; }
            set { m_controlType = value; }
        }
    }
}
