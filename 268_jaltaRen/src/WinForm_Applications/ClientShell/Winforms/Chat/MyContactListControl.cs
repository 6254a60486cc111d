/*
 * Declares why the chat contact list is updated (a login, a logout or a status change) and a
 * two-field struct holding a size and a time.
 */
using Microsoft.AspNet.SignalR.Client;
using Microsoft.Win32;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.ApplicationBlockExtensions;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Common;
using jaltaRen.Extensions.PluginFramework;
using jaltaRen.Graphics;
using jaltaRen.Lookup;
using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.WinForm_Applications.ClientShell.Alarms.Client;
using jaltaRen.WinForm_Applications.ClientShell.Alarms.Common;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat;
using jaltaRen.WinForms.Controls;
using jaltaRen.WinForms.CustomControls;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;


namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat
{
    public enum ChatContactListUpdateReason
    {
        UserLoggedIn,
        UserLoggedOut,
        UserStatusChanged
    }

    /// <summary>
    /// Mirrors the Win32 LASTINPUTINFO layout of two 32-bit unsigned fields, 8 bytes in all.
    /// GetLastInputInfo expects cbSize to hold that size before a call.
    /// </summary>
    internal struct LASTINPUTINFO
    {
        public uint cbSize;
        public uint dwTime;
    }

}
