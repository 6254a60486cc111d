// Stand-in for Syncfusion.Tools.Windows: the docking manager. A control given to DockControl is
// docked to that side of its host at that size; showing, hiding and activating it raise the events
// the code handles. Floating, tabbing and auto-hide are kept as settings only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public enum DockingStyle { None, Top, Bottom, Left, Right, Fill, Tabbed }

    public class DockActivationChangedEventArgs : EventArgs
    {
        public DockActivationChangedEventArgs(Control control) { Control = control; }
        public Control Control { get; }
    }
    public delegate void DockActivationChangedEventHandler(object sender, DockActivationChangedEventArgs arg);

    public class DockVisibilityChangedEventArgs : EventArgs
    {
        public DockVisibilityChangedEventArgs(Control control) { Control = control; }
        public Control Control { get; }
    }
    public delegate void DockVisibilityChangedEventHandler(object sender, DockVisibilityChangedEventArgs arg);

    public class DockVisibilityChangingEventArgs : CancelEventArgs
    {
        public DockVisibilityChangingEventArgs(Control[] controls) { Controls = controls; }
        public Control[] Controls { get; }
    }
    public delegate void DockVisibilityChangingEventHandler(object sender, DockVisibilityChangingEventArgs arg);

    public class DockStateChangeEventArgs : EventArgs
    {
        public DockStateChangeEventArgs(Control[] controls) { Controls = controls; }
        public Control[] Controls { get; }
    }
    public delegate void DockStateChangeEventHandler(object sender, DockStateChangeEventArgs arg);

    public partial class DockingManager : Component, ISupportInitialize
    {
        class Entry
        {
            public DockingStyle Style;
            public string Label;
            public bool AutoHide, AutoHideOnLoad, EnableDocking = true, CloseButton = true;
        }

        readonly Dictionary<Control, Entry> docked = new Dictionary<Control, Entry>();
        Control host;

        public DockingManager() { }
        public DockingManager(IContainer container) { container?.Add(this); }

        public Control HostControl { get { return host; } set { host = value; } }
        public Form HostForm { get { return host as Form; } set { host = value; } }
        public Control[] ControlsArray => docked.Keys.ToArray();

        public event DockActivationChangedEventHandler DockControlActivated;
        public event DockVisibilityChangedEventHandler DockVisibilityChanged;
        public event DockVisibilityChangingEventHandler DockVisibilityChanging;
        public event DockStateChangeEventHandler DockStateChanged;

        Entry Get(Control c)
        {
            Entry e;
            if (!docked.TryGetValue(c, out e)) docked[c] = e = new Entry();
            return e;
        }

        public bool DockControl(Control control, Control parent, DockingStyle style, int size)
        {
            var target = parent ?? host;
            if (target == null) return false;
            if (host == null) host = target;
            Get(control).Style = style;
            switch (style)
            {
                case DockingStyle.Top: control.Dock = DockStyle.Top; control.Height = size; break;
                case DockingStyle.Bottom: control.Dock = DockStyle.Bottom; control.Height = size; break;
                case DockingStyle.Left: control.Dock = DockStyle.Left; control.Width = size; break;
                case DockingStyle.Right: control.Dock = DockStyle.Right; control.Width = size; break;
                default: control.Dock = DockStyle.Fill; break;
            }
            if (control.Parent != target) target.Controls.Add(control);
            DockStateChanged?.Invoke(this, new DockStateChangeEventArgs(new[] { control }));
            return true;
        }

        public void SetDockVisibility(Control control, bool visible)
        {
            if (control.Visible == visible) return;
            var e = new DockVisibilityChangingEventArgs(new[] { control });
            DockVisibilityChanging?.Invoke(this, e);
            if (e.Cancel) return;
            control.Visible = visible;
            DockVisibilityChanged?.Invoke(this, new DockVisibilityChangedEventArgs(control));
        }

        public bool GetDockVisibility(Control control) => control.Visible;

        public void ActivateControl(Control control)
        {
            if (!control.Visible) SetDockVisibility(control, true);
            control.Focus();
            DockControlActivated?.Invoke(this, new DockActivationChangedEventArgs(control));
        }

        public void SetDockLabel(Control control, string label) { Get(control).Label = label; }
        public string GetDockLabel(Control control) => Get(control).Label;
        public void SetEnableDocking(Control control, bool enable) { Get(control).EnableDocking = enable; }
        public bool GetEnableDocking(Control control) => Get(control).EnableDocking;
        public void SetAutoHideMode(Control control, bool autoHide) { Get(control).AutoHide = autoHide; }
        public bool GetAutoHideMode(Control control) => Get(control).AutoHide;
        public void SetAutoHideOnLoad(Control control, bool autoHide) { Get(control).AutoHideOnLoad = autoHide; }
        public void SetCloseButtonVisibility(Control control, bool visible) { Get(control).CloseButton = visible; }
        public DockingStyle GetDockStyle(Control control) => Get(control).Style;
        public void SetControlSize(Control control, Size size) { control.Size = size; }
        public int GetTabPosition(Control control) => 0;
        public bool IsTabbed(Control control) => Get(control).Style == DockingStyle.Tabbed;
        public bool IsSameTabbedGroup(Control a, Control b) => false;
        public bool IsMDIMode(Control control) => false;
        public void LockDockPanelsUpdate() { host?.SuspendLayout(); }
        public void UnlockDockPanelsUpdate() { host?.ResumeLayout(true); }
        public void SuspendLayout() { host?.SuspendLayout(); }
        public void ResumeLayout() { host?.ResumeLayout(true); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
