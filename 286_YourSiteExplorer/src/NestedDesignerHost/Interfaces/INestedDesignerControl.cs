/*
 * Contract for a control placed inside a nested designer. It reports its owning designer, screen
 * rectangle, render size and an overlay identifier, gives its location relative to a designer, and
 * accepts forwarded mouse events. The generic form adds a typed binding value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using YourSiteExplorer.NestedDesignerHost.Base;

namespace YourSiteExplorer.NestedDesignerHost.Interfaces
{
    public interface INestedDesignerControl
    {
        NestedDesigner HostNestedDesigner { get; }
        Rectangle ScreenLocation { get; }
        Size RenderSize { get; }
        Enum OverlayID{get;}
        Point GetRelativeLocation(NestedDesigner target);
        
        void Fire_OnMouseClick(MouseEventArgs e);
        void Fire_OnMouseDoubleClick(MouseEventArgs e);
        void Fire_OnMouseMove(MouseEventArgs e);
        void Fire_OnMouseEnter(EventArgs e);
        void Fire_OnMouseLeave(EventArgs e);
        void Fire_OnMouseHover(EventArgs e);
    }

    public interface INestedDesignerControl<T>: INestedDesignerControl
    {
        T BindingValue { get; set; }
    }
}
