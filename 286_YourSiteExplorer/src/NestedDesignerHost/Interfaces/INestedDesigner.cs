/*
 * Contract for one node in a tree of nested designers. Each node knows its host, parent, children
 * and contained controls, along with its selection, validity and dirty state. IsRoot, IsBranch and
 * IsLeaf report its tree position, and children can be added, removed or moved between indexes.
 * Coordinate helpers convert points between this designer, the root and other designers, and
 * GetRender draws the designer to a bitmap of a given size. The generic form adds a typed data
 * source with sync calls in each direction, and a theme.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using YourSiteExplorer.NestedDesignerHost.Base;
using jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.NestedDesignerHost.Interfaces
{
    /// <summary>
    /// Acts as a private view of the INestedDesignerhost
    /// </summary>
    public interface INestedDesigner
    {
        INestedDesignerHost Host { get; }
        INestedDesigner ParentDesigner { get; }
        List<INestedDesigner> ChildDesigners { get; }
        List<INestedDesignerControl> NestedDesignerControls { get; }
        Boolean IsSelected { get; }
        Boolean IsValid { get; }
        Boolean isDirty { get; }
        Size NestedSizeConstraints { get; }
        Boolean IsRoot { get; }
        Boolean IsBranch { get; }
        Boolean IsLeaf { get; }
        List<NestedDesigner> GetAll();
        List<NestedDesigner> GetAllSelected(Boolean topLevelOnly);

        /// <summary>
        /// The loader is returned as an IDisposable, so it can scope a using block.
        /// </summary>
        IDisposable GetLoader();

        void Select(Boolean state);
        void SelectAll(Boolean state);

        void ReorderChildDesigner(Int32 currentIndex, Int32 targetIndex);
        List<NestedDesigner> RemoveChildDesigners(List<NestedDesigner> toRemove);
        List<NestedDesigner> RemoveChildDesigners();
        NestedDesigner RemoveChildDesigner(NestedDesigner childToRemove);
        void AddChildDesigners(List<NestedDesigner> childrenToAdd);
        void AddChildDesigners(List<NestedDesigner> childrenToAdd, Int32 index);

        void UpdateAppearence_RECURSIVE();

        Bitmap GetRender(Size renderSize);
        Point PointToRoot(Point onThis);
        Point GetLocation(INestedDesignerControl target);
        Point GetLocation(INestedDesigner target, Point onTarget);
        Point PointToThis(Point toTransform, INestedDesigner from);
        Point PointFromThis(Point toTransform, INestedDesigner to);

        void Fire_OnMouseClick(EventArgs e);
        void Fire_OnMouseDoubleClick(EventArgs e);
        void Fire_OnMouseMove(EventArgs e);
        void Fire_OnMouseEnter(EventArgs e);
        void Fire_OnMouseLeave(EventArgs e);
        void Fire_OnMouseHover(EventArgs e);
    }

    public interface INestedDesigner<T> : INestedDesigner
    {
        T DataSource { get; set; }
        /// <summary>
        /// The theme is typed on INestedDesigner&lt;T&gt;, which meets the theme's constraint that
        /// its argument be an INestedDesigner.
        /// </summary>
        INestedDesignerTheme<INestedDesigner<T>> Theme { get; }
        void SyncToDataSource();
        void SyncFromDataSource();
    }
}
