// Stand-in for Syncfusion.Tools.Windows: the docking manager's layout, written from its callers
// (268 PFDockingManager, 151 CustomDockingManager and its upgrade program). A docked control sits
// in a DockHost whose DockHostController hangs in a tree under the manager's root controller
// (dcHostForm): a dock beside another docked control joins it in a SizingController, a tabbed dock
// joins it in a DockTabController, and an auto-hidden dock leaves the tree for the AHTabControl of
// its side as a TabGroupData. A side dock has a DragSplitter that resizes it; an MDI child is
// wrapped in a DockingWrapperForm.
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>Where a controller is docked: its side and size.</summary>
    public class DockInfo
    {
        public DockingStyle dStyle;
        public int nSize;
    }

    /// <summary>A node of the docking layout.</summary>
    public class DockControllerBase
    {
        public ArrayList ChildControllers { get; } = new ArrayList();
        public DockControllerBase ParentController { get; internal set; }
        public Control HostControl { get; protected set; }
        public DockInfo DICurrent { get; } = new DockInfo();

        /// <summary>The bounds the node takes in its container: its host's, or those of its children together.</summary>
        public Rectangle LayoutRect
        {
            get
            {
                if (HostControl != null) return HostControl.Bounds;
                var rects = ChildControllers.Cast<DockControllerBase>().Select(c => c.LayoutRect).ToList();
                return rects.Count == 0 ? Rectangle.Empty : rects.Aggregate(Rectangle.Union);
            }
        }

        internal void AddChild(DockControllerBase child)
        {
            child.ParentController?.RemoveChild(child);
            ChildControllers.Add(child);
            child.ParentController = this;
        }

        /// <summary>Takes the child out; a group left with one child gives it to its own parent in its place.</summary>
        internal void RemoveChild(DockControllerBase child)
        {
            ChildControllers.Remove(child);
            child.ParentController = null;
            if (ParentController != null && HostControl == null && ChildControllers.Count == 1 && !(this is MainFrameDockController))
            {
                var last = (DockControllerBase)ChildControllers[0];
                var parent = ParentController;
                int index = parent.ChildControllers.IndexOf(this);
                ChildControllers.Clear();
                last.ParentController = null;
                parent.ChildControllers[index] = last;
                last.ParentController = parent;
                ParentController = null;
                if (this is DockTabController) last.DICurrent.dStyle = DICurrent.dStyle;
            }
        }
    }

    /// <summary>The root of the layout: what is docked to the host form, and the four auto-hide strips.</summary>
    public class MainFrameDockController : DockControllerBase
    {
        readonly AHTabControl[] strips = { new AHTabControl(DockingStyle.Left), new AHTabControl(DockingStyle.Top), new AHTabControl(DockingStyle.Right), new AHTabControl(DockingStyle.Bottom) };
        public AHTabControl GetAHTabControl(DockingStyle style) => strips.First(s => s.Side == style);
        internal AHTabControl[] Strips => strips;
    }

    /// <summary>In which order a sizing group's children follow one another.</summary>
    public enum DockPreference { LeftAboveRightBottom, RightBottomLeftAbove }

    /// <summary>Docked controls side by side; each child keeps its own side.</summary>
    public class SizingController : DockControllerBase
    {
        /// <summary>Set by the first dock beside the group's first control: below or right of it, LeftAboveRightBottom.</summary>
        public DockPreference DockingOrder { get; set; }
    }

    /// <summary>Docked controls as tab pages of one place; the group has the side, each page Fill.</summary>
    public class DockTabController : DockControllerBase
    {
        DockControllerBase selected;
        public DockControllerBase SelectedController
        {
            get { return selected != null && ChildControllers.Contains(selected) ? selected : ChildControllers.Cast<DockControllerBase>().LastOrDefault(); }
            set
            {
                selected = value;
                foreach (DockControllerBase c in ChildControllers)
                    if (c.HostControl != null) c.HostControl.Visible = c == SelectedController;
                value?.HostControl?.BringToFront();
            }
        }
    }

    /// <summary>The controller of one DockHost.</summary>
    public class DockHostController : DockControllerBase
    {
        public DockHostController(DockHost host) { HostControl = host; host.InternalController = this; }
        public string DockLabel { get { return HostControl.Text; } set { HostControl.Text = value; } }
        public bool IsSelectedTabPage => (ParentController as DockTabController)?.SelectedController == this;
    }

    /// <summary>The panel a docked control fills.</summary>
    public class DockHost : Panel
    {
        public DockControllerBase InternalController { get; internal set; }
    }

    /// <summary>The splitter beside a side-docked host; dragging it resizes the host.</summary>
    public class DragSplitter : Splitter
    {
        public DockControllerBase InternalController { get; internal set; }
    }

    /// <summary>Finds what lies under a point of the screen in the manager's host.</summary>
    public class DragProvider
    {
        readonly DockingManager manager;
        internal DragProvider(DockingManager manager) { this.manager = manager; }
        public Control GetUnderlyingControl(Point screenPoint)
        {
            Control c = manager.HostControl;
            if (c == null || !c.IsHandleCreated) return null;
            for (Control child; (child = c.GetChildAtPoint(c.PointToClient(screenPoint), GetChildAtPointSkip.Invisible)) != null; ) c = child;
            return c == manager.HostControl ? null : c;
        }
    }

    /// <summary>An auto-hide strip: its groups of auto-hidden docks.</summary>
    public class AHTabControlBase : Control
    {
        public ArrayList TabsData { get; } = new ArrayList();
    }

    public class AHTabControl : AHTabControlBase
    {
        public AHTabControl(DockingStyle side) { Side = side; }
        public DockingStyle Side { get; }
    }

    /// <summary>One group on an auto-hide strip (a dock and its tabbed pages).</summary>
    public class TabGroupData
    {
        public TabGroupItemCollection Items { get; } = new TabGroupItemCollection();
    }

    public class TabGroupItemCollection : ArrayList
    {
        public new TabGroupItem this[int index] { get { return (TabGroupItem)base[index]; } set { base[index] = value; } }
    }

    /// <summary>One tab of a group; its Tag is the dock's DockHostController.</summary>
    public class TabGroupItem
    {
        public string Text { get; set; }
        public object Tag { get; set; }
    }

    /// <summary>The form a docked control is wrapped in as an MDI child.</summary>
    public class DockingWrapperForm : Form
    {
        /// <summary>The docked control the form wraps.</summary>
        public Control ctrlChildRef;
    }

    /// <summary>An auto-hidden control about to slide out; handlers may change its bounds.</summary>
    public class AutoHideAnimationEventArgs : EventArgs
    {
        public AutoHideAnimationEventArgs(Control control, Rectangle bounds) { Control = control; Bounds = bounds; }
        public Control Control { get; }
        public Rectangle Bounds { get; set; }
    }
    public delegate void AutoHideAnimationEventHandler(object sender, AutoHideAnimationEventArgs args);
}
