// Stand-in for Syncfusion.Shared.Base: the themed forms as plain WinForms forms, and the
// library namespaces that the parts import without using a type from them.
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
    public partial class Office2007Form : Form
    {
        /// <summary>Whether the form takes its back colour from the Office 2007 colour scheme.</summary>
        public bool UseOffice2007SchemeBackColor { get; set; }

        /// <summary>The Office 2007 colour scheme of the form's frame (the stand-in draws a plain frame).</summary>
        public Office2007Theme ColorScheme { get; set; }
    }

    public partial class MetroForm : Form
    {
    }
}

namespace Syncfusion.Shared { internal static class NamespaceHolder { } }
namespace Syncfusion.ComponentModel { internal static class NamespaceHolder { } }
namespace Syncfusion.Diagnostics { internal static class NamespaceHolder { } }
namespace Syncfusion.Shared.Base { internal static class NamespaceHolder { } }
namespace Syncfusion.Reflection { internal static class NamespaceHolder { } }
namespace Syncfusion.Windows.Forms.Collections { internal static class NamespaceHolder { } }
namespace Syncfusion.Windows.Forms.CMenu { internal static class NamespaceHolder { } }
namespace Syncfusion.Windows.Forms.Layout { internal static class NamespaceHolder { } }
namespace Syncfusion.Windows.Forms.Ribbon { internal static class NamespaceHolder { } }
namespace Syncfusion.ShortcutManager { internal static class NamespaceHolder { } }
namespace Syncfusion.Schedule { internal static class NamespaceHolder { } }
namespace Syncfusion.WinForms.Controls { internal static class NamespaceHolder { } }

namespace Syncfusion.Windows.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;

    public enum PopupCloseType { None, Done, Canceled, Deactivated }

    public class PopupClosedEventArgs : EventArgs
    {
        public PopupClosedEventArgs(PopupCloseType type) { PopupCloseType = type; }
        public PopupCloseType PopupCloseType { get; }
    }

    public delegate void PopupClosedEventHandler(object sender, PopupClosedEventArgs e);

    /// <summary>A panel shown as a popup below a control; closes on Done/Cancel.</summary>
    public partial class PopupControlContainer : Panel
    {
        Form popup;

        public bool IgnoreDialogKey { get; set; }
        public Form PopupHost => popup;
        public Control ParentControl { get; set; }
        public bool IsShowing() => popup != null && popup.Visible;
        public event CancelEventHandler BeforeCloseUp;
        public event PopupClosedEventHandler CloseUp;
        public event EventHandler BeforePopup;
        public event EventHandler Popup;

        public void ShowPopup(Point location)
        {
            BeforePopup?.Invoke(this, EventArgs.Empty);
            popup = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Location = location, Size = Size };
            Dock = DockStyle.Fill;
            popup.Controls.Add(this);
            popup.Deactivate += (s, e) => HidePopup(PopupCloseType.Deactivated);
            popup.Show();
            Popup?.Invoke(this, EventArgs.Empty);
        }

        public void HidePopup(PopupCloseType type)
        {
            if (popup == null) return;
            var e = new CancelEventArgs();
            BeforeCloseUp?.Invoke(this, e);
            if (e.Cancel) return;
            var p = popup; popup = null;
            p.Controls.Remove(this);
            p.Close();
            CloseUp?.Invoke(this, new PopupClosedEventArgs(type));
        }

        public void HidePopup() { HidePopup(PopupCloseType.Done); }
    }
}

namespace Syncfusion.Styles
{
    using System;

    public enum StyleModifyType { Override, ApplyNew, Changes, Copy, Remove }

    public sealed class StyleInfoProperty
    {
        public StyleInfoProperty(Type componentType, string name) { ComponentType = componentType; PropertyName = name; }
        public Type ComponentType { get; }
        public string PropertyName { get; }
        public override string ToString() => PropertyName;
    }

    public class StyleChangedEventArgs : EventArgs
    {
        public StyleChangedEventArgs(StyleInfoProperty property) { Property = property; }
        public StyleInfoProperty Property { get; }
        public StyleInfoProperty Sip => Property;
    }
}

namespace Syncfusion.Windows.Forms
{
    public class CancelMouseEventArgs : System.ComponentModel.CancelEventArgs
    {
        public CancelMouseEventArgs(System.Windows.Forms.MouseEventArgs e) { MouseEventArgs = e; }
        public System.Windows.Forms.MouseEventArgs MouseEventArgs { get; }
    }

    public delegate void CancelMouseEventHandler(object sender, CancelMouseEventArgs e);

    public class SyncfusionHandledEventArgs : System.ComponentModel.HandledEventArgs
    {
        public SyncfusionHandledEventArgs() { }
        public SyncfusionHandledEventArgs(bool handled) : base(handled) { }
    }
}
