/*
 * Contract for an overlay drawn on a nested designer control: it binds to a target, knows its host
 * and render size, and paints the target from PaintEventArgs. The generic form adds typed versions
 * of the target and its calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using YourSiteExplorer.NestedDesignerHost.Base;

namespace YourSiteExplorer.NestedDesignerHost.Interfaces
{
    public interface INestedDesignerHostOverlay:IDisposable
    {
        INestedDesignerControl Target { get; }
        INestedDesignerHost Host { get; }
        Size RenderSize { get; }
        void PaintTarget(INestedDesignerControl target, PaintEventArgs tArgs);
        void BindTo(INestedDesignerControl target);
    }

    public interface INestedDesignerHostOverlay<X>: INestedDesignerHostOverlay ,IDisposable
    {
        INestedDesignerControl<X> Target_Typed { get; }
        void PaintTarget(INestedDesignerControl<X> target, PaintEventArgs tArgs);
        void BindTo(INestedDesignerControl<X> target);
    }
}
