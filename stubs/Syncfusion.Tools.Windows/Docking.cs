// Stand-in for Syncfusion.Tools.Windows: the docking manager. A control given to DockControl is
// docked, in a DockHost, to that side of its host (or beside, or tabbed with, a docked control) at
// that size (DockingLayout.cs holds the layout tree); showing, hiding, activating, auto-hide and MDI
// mode raise the events the code handles. Floating is kept as a setting only.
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
            public bool AutoHide, AutoHideOnLoad, EnableDocking = true, CloseButton = true, Mdi;
            public DragSplitter Splitter;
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

        /// <summary>The root of the docking layout.</summary>
        protected internal readonly MainFrameDockController dcHostForm = new MainFrameDockController();
        /// <summary>The key the layout would be persisted under.</summary>
        protected virtual string PersistKey => (host?.Name ?? string.Empty) + "DockStateInfo";
        public bool DisallowFloating { get; set; }
        DragProvider dragProvider;
        public DragProvider DragProvider => dragProvider ?? (dragProvider = new DragProvider(this));
        public event EventHandler DragFeedbackStop;
        public event AutoHideAnimationEventHandler AutoHideAnimationStart;

        DockHostController ControllerOf(Control c) => (c?.Parent as DockHost)?.InternalController as DockHostController;
        /// <summary>The controller of the DockHost a docked control sits in (null when it is not docked).</summary>
        protected DockHostController GetDockHostController(Control control) => ControllerOf(control);
        /// <summary>The size a docked control takes: that of its DockHost, else its own.</summary>
        public Size GetControlSize(Control control) => ControllerOf(control)?.HostControl.Size ?? control.Size;

        /// <summary>
        /// Docks the control, in a DockHost, to that side of the parent at that size: of the host form,
        /// or beside (or, Tabbed, as a page with) a control already docked.
        /// </summary>
        public virtual void DockControl(Control control, Control parent, DockingStyle style, int size)
        {
            var target = parent ?? host;
            if (target == null) return;
            if (host == null) host = target;
            var entry = Get(control);
            entry.Style = style;
            entry.Mdi = false;
            var wrapper = control.Parent as DockingWrapperForm;
            var dockHost = control.Parent as DockHost;
            if (dockHost == null)
            {
                dockHost = new DockHost { Text = entry.Label ?? control.Text };
                new DockHostController(dockHost);
                control.Dock = DockStyle.Fill;
                dockHost.Controls.Add(control);
            }
            if (wrapper != null) { wrapper.Controls.Remove(control); wrapper.Dispose(); }
            var controller = (DockHostController)dockHost.InternalController;
            Detach(controller);
            var parentController = ControllerOf(target);
            var container = parentController != null ? parentController.HostControl.Parent : target;
            if (parentController != null && parentController.ParentController is DockTabController && style == DockingStyle.Tabbed)
                parentController = null;
            if (parentController == null || parentController.ParentController == null)
            {
                if (parentController != null && style == DockingStyle.Tabbed)
                    container = parentController.HostControl.Parent;
                else { container = host; parentController = null; }
            }
            controller.DICurrent.dStyle = style == DockingStyle.Tabbed ? DockingStyle.Fill : style;
            controller.DICurrent.nSize = size;
            if (parentController == null)
                dcHostForm.AddChild(controller);
            else
            {
                var group = parentController.ParentController;
                bool tabbed = style == DockingStyle.Tabbed;
                if (!(tabbed ? group is DockTabController : group is SizingController))
                {
                    DockControllerBase newGroup = tabbed ? new DockTabController() : (DockControllerBase)new SizingController();
                    newGroup.DICurrent.dStyle = parentController.DICurrent.dStyle;
                    if (newGroup is SizingController sizing)
                        sizing.DockingOrder = style == DockingStyle.Bottom || style == DockingStyle.Right ? DockPreference.LeftAboveRightBottom : DockPreference.RightBottomLeftAbove;
                    group.ChildControllers[group.ChildControllers.IndexOf(parentController)] = newGroup;
                    newGroup.ParentController = group;
                    parentController.ParentController = null;
                    newGroup.AddChild(parentController);
                    if (tabbed) parentController.DICurrent.dStyle = DockingStyle.Fill;
                    group = newGroup;
                }
                group.AddChild(controller);
                if (tabbed)
                {
                    dockHost.Dock = parentController.HostControl.Dock;
                    dockHost.Bounds = parentController.HostControl.Bounds;
                }
            }
            if (style != DockingStyle.Tabbed)
            {
                switch (style)
                {
                    case DockingStyle.Top: dockHost.Dock = DockStyle.Top; dockHost.Height = size; break;
                    case DockingStyle.Bottom: dockHost.Dock = DockStyle.Bottom; dockHost.Height = size; break;
                    case DockingStyle.Left: dockHost.Dock = DockStyle.Left; dockHost.Width = size; break;
                    case DockingStyle.Right: dockHost.Dock = DockStyle.Right; dockHost.Width = size; break;
                    default: dockHost.Dock = DockStyle.Fill; break;
                }
            }
            if (dockHost.Parent != container) container.Controls.Add(dockHost);
            dockHost.Visible = control.Visible = true;
            if (dockHost.Dock != DockStyle.Fill && dockHost.Dock != DockStyle.None)
            {
                var splitter = new DragSplitter { Dock = dockHost.Dock, InternalController = controller };
                splitter.SplitterMoved += (s, e) => DragFeedbackStop?.Invoke(this, EventArgs.Empty);
                container.Controls.Add(splitter);
                container.Controls.SetChildIndex(splitter, container.Controls.GetChildIndex(dockHost));
                entry.Splitter = splitter;
            }
            if (controller.ParentController is DockTabController tabs) tabs.SelectedController = controller;
            dockHost.BringToFront();
            DockStateChanged?.Invoke(this, new DockStateChangeEventArgs(new[] { control }));
        }

        /// <summary>Takes a controller out of the layout and off the auto-hide strips.</summary>
        void Detach(DockHostController controller)
        {
            controller.ParentController?.RemoveChild(controller);
            foreach (var strip in dcHostForm.Strips)
                foreach (TabGroupData group in strip.TabsData.Cast<TabGroupData>().ToList())
                {
                    foreach (TabGroupItem item in group.Items.Cast<TabGroupItem>().Where(i => i.Tag == controller).ToList()) group.Items.Remove(item);
                    if (group.Items.Count == 0) strip.TabsData.Remove(group);
                }
            foreach (var e in docked.Values.Where(e => e.Splitter?.InternalController == controller))
            {
                e.Splitter.Parent?.Controls.Remove(e.Splitter);
                e.Splitter.Dispose();
                e.Splitter = null;
            }
        }

        /// <summary>
        /// MDI mode wraps the control in a DockingWrapperForm, a child of the host form when that is an
        /// MDI container; leaving it docks the control again where it was asked to be docked.
        /// </summary>
        public virtual void SetAsMDIChild(Control control, bool mdi)
        {
            var entry = Get(control);
            if (!mdi)
            {
                if (entry.Mdi) DockControl(control, host, entry.Style == DockingStyle.None ? DockingStyle.Fill : entry.Style, 200);
                return;
            }
            var controller = ControllerOf(control);
            if (controller != null)
            {
                Detach(controller);
                var dockHost = (DockHost)controller.HostControl;
                dockHost.Controls.Remove(control);
                dockHost.Parent?.Controls.Remove(dockHost);
                dockHost.Dispose();
            }
            entry.Mdi = true;
            if (control.Parent is DockingWrapperForm) return;
            var wrapper = new DockingWrapperForm { Text = entry.Label ?? control.Text, ClientSize = control.Size, ctrlChildRef = control };
            if (HostForm != null && HostForm.IsMdiContainer) wrapper.MdiParent = HostForm;
            control.Dock = DockStyle.Fill;
            wrapper.Controls.Add(control);
            control.Visible = true;
            wrapper.Show();
            DockStateChanged?.Invoke(this, new DockStateChangeEventArgs(new[] { control }));
        }

        public bool IsMDIMode(Control control) => Get(control).Mdi;

        /// <summary>
        /// Auto-hide takes the dock (with its tab group) out of the layout onto the strip of its side
        /// and hides it; turning it off docks it back to that side.
        /// </summary>
        public void SetAutoHideMode(Control control, bool autoHide)
        {
            var entry = Get(control);
            entry.AutoHide = autoHide;
            var controller = ControllerOf(control);
            if (controller == null) return;
            var tabs = controller.ParentController as DockTabController;
            var members = tabs != null ? tabs.ChildControllers.Cast<DockHostController>().ToList() : new[] { controller }.ToList();
            var side = tabs != null ? tabs.DICurrent.dStyle : controller.DICurrent.dStyle;
            if (autoHide)
            {
                if (side == DockingStyle.Fill || side == DockingStyle.None || side == DockingStyle.Tabbed) side = DockingStyle.Left;
                if (controller.ParentController == null) return;
                var group = new TabGroupData();
                foreach (var member in members)
                {
                    group.Items.Add(new TabGroupItem { Text = member.DockLabel, Tag = member });
                    member.HostControl.Visible = false;
                    foreach (var e in docked.Values.Where(e => e.Splitter?.InternalController == member)) e.Splitter.Visible = false;
                    if (tabs == null) member.ParentController?.RemoveChild(member);
                }
                tabs?.ParentController?.RemoveChild(tabs);
                dcHostForm.GetAHTabControl(side).TabsData.Add(group);
            }
            else if (controller.ParentController == null || tabs != null && tabs.ParentController == null)
            {
                DockControl(control, host, side, controller.DICurrent.nSize);
            }
            DockStateChanged?.Invoke(this, new DockStateChangeEventArgs(new[] { control }));
        }

        /// <summary>Slides an auto-hidden control out: AutoHideAnimationStart handlers may change its bounds.</summary>
        void ShowAutoHidden(Control control)
        {
            var controller = ControllerOf(control);
            var dockHost = controller?.HostControl;
            if (dockHost == null) return;
            var e = new AutoHideAnimationEventArgs(control, dockHost.Bounds);
            AutoHideAnimationStart?.Invoke(this, e);
            dockHost.Bounds = e.Bounds;
            dockHost.Visible = true;
            dockHost.BringToFront();
        }

        /// <summary>Slides every auto-hidden control back in.</summary>
        public void HideAutoHiddenControl()
        {
            foreach (var c in docked.Where(p => p.Value.AutoHide).Select(p => ControllerOf(p.Key)).Where(c => c != null)) c.HostControl.Visible = false;
        }

        public void SetDockVisibility(Control control, bool visible)
        {
            if (control.Visible == visible) return;
            var e = new DockVisibilityChangingEventArgs(new[] { control });
            DockVisibilityChanging?.Invoke(this, e);
            if (e.Cancel) return;
            control.Visible = visible;
            var dockHost = ControllerOf(control)?.HostControl;
            if (dockHost != null && !Get(control).AutoHide) dockHost.Visible = visible;
            DockVisibilityChanged?.Invoke(this, new DockVisibilityChangedEventArgs(control));
        }

        public bool GetDockVisibility(Control control) => control.Visible;

        public void ActivateControl(Control control)
        {
            if (!control.Visible) SetDockVisibility(control, true);
            if (Get(control).AutoHide) ShowAutoHidden(control);
            ActiveControl = control;
            if (ControllerOf(control)?.ParentController is DockTabController tabs) tabs.SelectedController = ControllerOf(control);
            control.Focus();
            DockControlActivated?.Invoke(this, new DockActivationChangedEventArgs(control));
        }

        public void SetDockLabel(Control control, string label) { Get(control).Label = label; var c = ControllerOf(control); if (c != null) c.DockLabel = label; }
        public string GetDockLabel(Control control) => Get(control).Label;
        public void SetEnableDocking(Control control, bool enable) { Get(control).EnableDocking = enable; }
        public bool GetEnableDocking(Control control) => Get(control).EnableDocking;
        public bool GetAutoHideMode(Control control) => Get(control).AutoHide;
        public void SetAutoHideOnLoad(Control control, bool autoHide) { Get(control).AutoHideOnLoad = autoHide; }
        public void SetCloseButtonVisibility(Control control, bool visible) { Get(control).CloseButton = visible; }
        public DockingStyle GetDockStyle(Control control) => Get(control).Style;
        public void SetControlSize(Control control, Size size) { control.Size = size; }
        public int GetTabPosition(Control control) { var c = ControllerOf(control); return c?.ParentController is DockTabController ? c.ParentController.ChildControllers.IndexOf(c) : 0; }
        public bool IsTabbed(Control control) => ControllerOf(control)?.ParentController is DockTabController;
        public bool IsSameTabbedGroup(Control a, Control b) => IsTabbed(a) && ControllerOf(a).ParentController == ControllerOf(b)?.ParentController;
        public void LockDockPanelsUpdate() { host?.SuspendLayout(); }
        public void UnlockDockPanelsUpdate() { host?.ResumeLayout(true); }
        public void SuspendLayout() { host?.SuspendLayout(); }
        public void ResumeLayout() { host?.ResumeLayout(true); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
