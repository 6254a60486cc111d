/*
 * Task dialog enums and callback: icon ids stored as uint, combinable button flags, and a
 * progress-bar state that starts at 1, so 0 has no name.
 */
using System;
using System.Windows.Forms;

namespace jaltaRen.Framework.ContactCenterManagement.Windows.Forms.Dialogs.Tasks {
    public enum VistaTaskDialogIcon : uint {
        None,
        Warning = 0xffff,
        Error = 0xfffe,
        Information = 0xfffd,
        Shield = 0xfffc
    }

    /// <summary>
    /// Flags enum, so buttons combine bitwise; for example, Ok | Cancel is 9, Yes | No is 6, and
    /// None is 0.
    /// </summary>
    [Flags]
    public enum VistaTaskDialogCommonButtons {
        None,
        Ok = 1,
        Yes = 2,
        No = 4,
        Cancel = 8,
        Retry = 0x10,
        Close = 0x20
    }

    public enum VistaProgressBarState : int {
        Normal = 1,
        Error = 2,
        Paused = 3,
    }

    public delegate bool VistaTaskDialogCallback(VistaActiveTaskDialog taskDialog, VistaTaskDialogNotificationArgs args, object callbackData);
}
