using System;
using System.Runtime.InteropServices;

namespace YourSiteExplorer.ObjectModel.Types
{
    /// <summary>
    /// Reads the live state of modifier keys through user32.
    /// </summary>
    public class Keyboard
    {
        /* Some keys will allow the user to check more than one state at a time. Sometimes you want to know if the key was pressed after 
         * the last call, or you want to know if is currently down.
         * 
         * See the "Return value" section in msdn for GetAsyncKeyState to see the bits that represent the two states.
         *
         * http://msdn.microsoft.com/en-us/library/windows/desktop/ms646293(v=vs.85).aspx
         * 
         * 0x00000001 = 1 = Pressed before call
         * 0x00008000 = 32768 = Currently down
         */
        [DllImport("user32")]
        private static extern int GetAsyncKeyState(int vKey);

        public static bool ControlKey
        {
            // 0x11 is the virtual-key code for Ctrl; masking with 32768 keeps only the
            // currently-down bit and ignores the pressed-since-last-call bit.
            get { return Convert.ToBoolean(GetAsyncKeyState(0x11) & 32768); }
        }

        public static bool AltKey
        {
            get { return Convert.ToBoolean(GetAsyncKeyState(0x12) & 32768); }
        }

        public static bool ShiftKey
        {
            get { return Convert.ToBoolean(GetAsyncKeyState(0x10) & 32768); }
        }
    }
}
