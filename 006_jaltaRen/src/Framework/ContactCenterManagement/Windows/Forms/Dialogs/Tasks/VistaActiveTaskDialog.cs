using System;
using System.Windows.Forms;

namespace jaltaRen.Framework.ContactCenterManagement.Windows.Forms.Dialogs.Tasks {
    /// <summary>
    /// The task dialog on screen, as a VistaTaskDialogCallback receives it: the window of the dialog.
    /// </summary>
    public class VistaActiveTaskDialog : IWin32Window {
        public VistaActiveTaskDialog(IntPtr handle) {
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }
    }

    /// <summary>
    /// What the dialog tells its callback: the notification code and, for a button click, the button's id.
    /// </summary>
    public class VistaTaskDialogNotificationArgs : EventArgs {
        public uint Notification { get; set; }

        public int ButtonId { get; set; }
    }
}
