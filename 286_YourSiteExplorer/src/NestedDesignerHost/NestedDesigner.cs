/*
 * Builds a tree of WinForms controls in which each designer draws an editor panel of host-supplied
 * controls and holds its child designers as nested controls. At construction the host's Definition
 * supplies each designer's theme and editor controls, and the theme later lays out both the panel
 * and the designer. Parent and child links live in ParentDesigner and ChildDesigners, and adding
 * or removing a child also updates Controls. Mouse input is pushed down the tree by the Fire_
 * methods, which hit-test direct children and translate coordinates through screen space. NDLoader
 * scopes share one list on the root designer, which mutes events tree-wide and defers the view
 * reload until the last scope closes.
 */
using Microsoft.Win32;
using jaltaRen.Framework.Common.Logging;
using YourSiteExplorer.NestedDesignerHost.Interfaces;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

namespace YourSiteExplorer.NestedDesignerHost
{
    #region NestedDesigner
    public class NestedDesigner : Control
    {
        #region 1.PropertiesAndVariables
        private GradientPanel c_Editor;
        /// <summary>
        /// Constraints for a single cell at 0,0 with weight 1 in both directions, centered, filling
        /// both ways, with no insets or padding.
        /// </summary>
        private static GridBagConstraints gbc_Editor = new GridBagConstraints(0, 0, 1, 1, 1, 1, AnchorTypes.Center, FillType.Both, new Insets(0, 0, 0, 0), 0, 0);

        /// <summary>
        /// c_Layout arranges this designer's own controls, namely the editor panel and the child
        /// designers; c_Editor_Layout arranges the controls inside the editor panel.
        /// </summary>
        private GridBagLayout c_Layout;
        private GridBagLayout c_Editor_Layout;

        //The internal type for this designer
        private Enum m_Type;
        //The host control containing this designer
        private INestedDesignerHost m_Host;
        //The designer that constructed this one
        private NestedDesigner m_ParentDesigner;
        //Child designers created by this one.
        protected List<NestedDesigner> m_ChildDesigners;

        //This is a list of the controls added to the editor panel
        private List<INestedDesignerControl> m_NestedDesignerControls;
        //This is the definition of the layout for the elements in the PANEL
        private Dictionary<INestedDesignerControl, GridBagConstraints> d_NestedDesignerControls;

        //This is the object whose data this designer is going to represent
        protected object m_DataSource;

        /// <summary>
        /// Only the root designer's list is used for loader tracking; see ActiveLoaders.
        /// </summary>
        private List<IDisposable> m_ActiveLoaders = new List<IDisposable>();

        private bool m_isSelected = false;

        private NestedDesignerTheme<NestedDesigner> m_StyleInfo;
        #endregion PropertiesAndVariables
        #region 2.Constructors

        /// <summary>
        /// Shared setup for both public constructors: creates the borderless auto-sizing editor
        /// panel, binds one layout to this control and one to the panel, and makes the panel a
        /// child of this control.
        /// </summary>
        private NestedDesigner()
        {
            c_Editor = new GradientPanel() { BorderStyle = BorderStyle.None, AutoSize = true };

            c_Layout = new GridBagLayout(this);
            c_Editor_Layout = new GridBagLayout(c_Editor);
            Controls.Add(c_Editor);
            m_ActiveLoaders = new List<IDisposable>();
        }

        public NestedDesigner(INestedDesignerHost hostControl, Enum designerType)
            : this()
        {
            // Both lists must exist before SetEditorControls runs, because it empties and refills
            // m_NestedDesignerControls.
            m_ChildDesigners = new List<NestedDesigner>();
            m_NestedDesignerControls = new List<INestedDesignerControl>();

            m_Host = hostControl;
            m_Type = designerType;

            // m_Host has to be assigned first because the theme and the editor controls come from
            // Host.Definition; the theme must exist before isSelected, Select or UpdateAppearence
            // are used.
            m_StyleInfo = Host.Definition.Generate_NestedDesignerTheme(this);
            SetEditorControls(Host.Definition.Generate_NestedDesignerControls(this));
            // Clicks on the bare editor panel request selection of this designer; clicks landing
            // on its inner controls go to those controls instead.
            c_Editor.MouseClick += new MouseEventHandler(NestedDesigner_RequestSelection);
            
        }

        /// <summary>
        /// Children share their parent's host. Only ParentDesigner is set here; joining the
        /// parent's ChildDesigners and Controls is done by AddChildDesigner.
        /// </summary>
        public NestedDesigner(NestedDesigner parentDesigner, Enum designerType)
            : this(parentDesigner.m_Host, designerType)
        {
            m_ParentDesigner = parentDesigner;
        }
        #endregion Constructors
        #region 3.InterfacingProperties
        public Enum DesignerType
        {
            get { return m_Type; }
        }

        public INestedDesignerHost Host
        {
            get { return m_Host; }
        }

        public NestedDesigner ParentDesigner
        {
            get { return m_ParentDesigner; }
            set { m_ParentDesigner = value; }
        }

        public List<NestedDesigner> ChildDesigners
        {
            get { return m_ChildDesigners; }
        }

        public List<INestedDesignerControl> NestedDesignerControls
        {
            get { return m_NestedDesignerControls; }
        }

        /// <summary>
        /// Every assignment triggers SyncFromDataSource, which subclasses override to rebuild their
        /// view of the data.
        /// </summary>
        public virtual object DataSource
        {
            get { return m_DataSource; }
            set
            {
                m_DataSource = value;
                SyncFromDataSource();
            }
        }
        public List<IDisposable> ActiveLoaders
        {
            get
            {
                // Every designer in a tree returns the root's list, so a loader opened anywhere
                // counts for the whole tree. Without a host or root, a new empty list is returned
                // on each call and anything added to it is not kept.
                if (Host == null || Host.RootDesigner == null) { return new List<IDisposable>(); }
                else { return Host.RootDesigner.m_ActiveLoaders; }
            }
        }
        
        public bool isSelected
        {
            get
            {
                return m_isSelected;
            }
            set
            {
                m_isSelected = value;
                // Changing selection restyles the editor panel immediately.
                Style.ApplyStateSpecificTheme(this, c_Editor);

            }
        }
        public virtual bool isValid { get { return true; } } //Used to show/hide Warning features of the Node despite DataSource state - is the datasource (and any useful children) in an acceptable state
        public virtual bool isDirty { get { return false; } } //Used to show/hide Tracking features of the Node despite DataSource state - does the datasource (or a relevant child) need to be committed

        /// <summary>
        /// Reports that events may not be raised while any loader is open anywhere in the tree,
        /// which mutes handlers during batch edits.
        /// </summary>
        protected override bool CanRaiseEvents
        {
            get { return ActiveLoaders.Count == 0; }
        }
        public NestedDesignerTheme<NestedDesigner> Style
        {
            get { return m_StyleInfo; }
        }
        public System.Drawing.Size NestedSizeConstraints
        {
            get
            {
                return Style.GetNestedSizeConstraints(this, c_Layout);
            }
        }

        /// <summary>
        /// A designer with no parent is the root even when it has children; isBranch and isLeaf
        /// both require a parent, so the root is neither.
        /// </summary>
        public bool isRoot
        {
            get { return m_ParentDesigner == null; }
        }                           //If there is no parent, this is the Root
        public bool isBranch
        {
            get { return m_ParentDesigner != null && m_ChildDesigners.Count > 0; }
        }              //If both childen and parent exist, this is a branch
        public bool isLeaf
        {
            get { return m_ParentDesigner != null && m_ChildDesigners.Count == 0; }
        }                 //If there are no childen, this is a leaf
        #endregion InterfacingProperties
        /// <summary>
        /// Reports only the editor panel's preferred size, not the size of this designer together
        /// with its children.
        /// </summary>
        public System.Drawing.Size PreferredSize
        {
            get { return c_Editor.PreferredSize; }
        }

        #region 4.CollectionRefreshingMethods
        /// <summary>
        /// Depth-first, each parent before its descendants, excluding this designer. Example:
        /// children A (with child A1) and B give A, A1, B.
        /// </summary>
        public List<NestedDesigner> GetAll()
        {
            List<NestedDesigner> result = new List<NestedDesigner>();
            foreach (NestedDesigner child in ChildDesigners)
            {
                result.Add(child);
                result.AddRange(child.GetAll());
            }
            return result;
        }
        /// <summary>
        /// Never includes this designer. With topLevelOnly, a selected child is returned without
        /// searching below it; otherwise every selected descendant is returned. Example: a selected
        /// A with a selected child A1 gives [A] or [A, A1].
        /// </summary>
        public List<NestedDesigner> GetAllSelected(bool topLevelOnly = true)
        {
            List<NestedDesigner> result = new List<NestedDesigner>();
            if (topLevelOnly)
            {
                foreach (NestedDesigner child in this.ChildDesigners)
                {
                    if (child.isSelected)
                    {
                        result.Add(child);
                    }
                    else
                    {
                        result.AddRange(child.GetAllSelected(true));
                    }
                }
            }
            else
            {
                foreach (NestedDesigner child in this.ChildDesigners)
                {
                    if (child.isSelected)
                    {
                        result.Add(child);
                    }
                    result.AddRange(child.GetAllSelected(false));
                }
            }
            return result;
        }
        public virtual void SyncToDataSource()
        {
        }
        public virtual void SyncFromDataSource()
        {
        }
        /// <summary>
        /// The loader registers itself on construction, and events stay muted tree-wide until every
        /// open loader is disposed, so callers must dispose it.
        /// </summary>
        public virtual IDisposable GetLoader()
        {
            return new NDLoader<NestedDesigner>(this);
        }
        //Util
        public void Select(bool state)
        {
            m_isSelected = state;
            m_StyleInfo.ApplyStateSpecificTheme(this, c_Editor);
        }
        /// <summary>
        /// Children are updated before this designer, so the whole subtree ends in the given state.
        /// </summary>
        public void SelectAll(bool state)
        {
            ChildDesigners.ForEach(delegate (NestedDesigner cd) { cd.SelectAll(state); });
            Select(state);
        }
        //REORDERING CONTROLS
        public virtual void ReorderChildDesigner(int currentIndex, int targetIndex)
        {
            // Only the ChildDesigners order changes; Controls and the layout are not touched here.
            // Out-of-range or equal indices do nothing. Example: [A, B, C] moving 0 to 2 removes A
            // to get [B, C], then inserts at 2, giving [B, C, A].
            int childCount = m_ChildDesigners.Count;

            if (currentIndex < childCount &&
                targetIndex < childCount &&
                currentIndex >= 0 &&
                targetIndex >= 0 &&
                currentIndex != targetIndex)
            {
                NestedDesigner childToShift = m_ChildDesigners.ElementAt(currentIndex);
                m_ChildDesigners.RemoveAt(currentIndex);

                int targetInsertionIndex = targetIndex;
                
                m_ChildDesigners.Insert(targetInsertionIndex, childToShift);
            }
        }
        //REMOVING CHILDREN
        protected virtual NestedDesigner f_RemoveChildDesigner(NestedDesigner childToRemove)
        {
            // The child is detached from this control and from the list but not disposed, and its
            // ParentDesigner is left unchanged; it is returned so callers can reuse it.
            this.Controls.Remove(childToRemove);
            m_ChildDesigners.Remove(childToRemove);
            return childToRemove; 
        }
        public virtual List<NestedDesigner> RemoveChildDesigners(List<NestedDesigner> toRemove)
        {
            List<NestedDesigner> result = new List<NestedDesigner>();
            if (toRemove.Count > 0)
            {
                // The caller's list is consumed from the front. Each pass removes toRemove[0]
                // whether or not it is a child, and the loop stops once no remaining entry is a
                // child, which leaves those entries in toRemove.
                while (ChildDesigners.Any(child => toRemove.Contains(child)))
                {
                    result.Add(f_RemoveChildDesigner(toRemove[0]));
                    toRemove.RemoveAt(0);
                }
            }
            return result;
        }

        public virtual List<NestedDesigner> RemoveChildDesigners()
        {
            List<NestedDesigner> result = new List<NestedDesigner>();
            // Removes from the front until none remain, so the result keeps the original child
            // order.
            while (ChildDesigners.Count > 0)
            {
                result.Add(f_RemoveChildDesigner(ChildDesigners.First()));
            }
            return result;
        }

        public virtual NestedDesigner RemoveChildDesigner(NestedDesigner childToRemove)
        {
            // Returns null when the designer is not a direct child.
            if (ChildDesigners.Contains(childToRemove))
            {
               NestedDesigner result = f_RemoveChildDesigner(childToRemove);
               return result;
            }
           return null;
        }

        //ADDING CHILDREN
        public virtual void AddChildDesigners(List<NestedDesigner> childrenToAdd) { AddChildDesigners(childrenToAdd, ChildDesigners.Count); }
        /// <summary>
        /// Children go to consecutive positions starting at index and keep their order. Example:
        /// index 2 with [X, Y] puts X at 2 and Y at 3.
        /// </summary>
        public virtual void AddChildDesigners(List<NestedDesigner> childrenToAdd, int index)
        {

            for (int i = 0; i < childrenToAdd.Count; i++)
            {
                AddChildDesigner(childrenToAdd[i], index + i);
            }
        }

        //OTHER UTIL
        protected virtual void AddChildDesigner(NestedDesigner childToAdd, int index)
        {
            try
            {
                // Reparenting happens here, so a child built with a different parent, or none, can
                // still be added.
                if (childToAdd.ParentDesigner != this) { childToAdd.ParentDesigner = this; }

                // Out-of-range indices are clamped: a negative index inserts at 0, and an index at
                // or past Count appends. Example: with 3 children, index 5 appends the child as
                // the fourth.
                if (index < m_ChildDesigners.Count && index >= 0)
                { m_ChildDesigners.Insert(index, childToAdd); }
                else if (index < 0)
                { m_ChildDesigners.Insert(0, childToAdd); }
                else
                { m_ChildDesigners.Add(childToAdd); }

                // The child is registered with this designer's layout without constraints of its
                // own before it joins Controls.
                c_Layout.AddLayoutComponent(childToAdd, null);
                Controls.Add(childToAdd);
            }
            catch (Exception E)
            {
                MessageBox.Show(Properties.Resources.ErrorUnknown + Environment.NewLine + Environment.NewLine + E.Message, Properties.Resources.ErrorUnknown, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Critical, "AddChildDesigner- Exception occured {0}", E.ToString());
                
            }
        }

        #endregion CollectionRefreshingMethods

        #region 6.VisualEnhancements

        /// <summary>
        /// Order: state theme on the panel first, then the panel's control layout from the stored
        /// constraints, then this designer's own layout.
        /// </summary>
        protected void UpdateAppearence()
        {
            Style.ApplyStateSpecificTheme(this, c_Editor);
            Style.SetEditorLayout(c_Editor_Layout, d_NestedDesignerControls);
            Style.SetDesignerLayout(this, c_Editor_Layout, c_Layout);
        }

        /// <summary>
        /// Post-order: every child is refreshed before its parent.
        /// </summary>
        public void UpdateAppearence_RECURSIVE()
        {
            foreach (NestedDesigner child in ChildDesigners)
            {
                child.UpdateAppearence_RECURSIVE();
            }
            UpdateAppearence();
        }

        public Bitmap GetRender(Size renderSize)
        {
            // A zero width or height returns null before anything changes, since a Bitmap cannot
            // have a zero dimension.
            if (renderSize.Width == 0 || renderSize.Height == 0) { return null; }

            // This designer keeps the new size after rendering; appearance and layout are
            // refreshed first so the bitmap matches that size.
            Size = renderSize;
            UpdateAppearence_RECURSIVE();
            PerformLayout();

            Bitmap output = new Bitmap(Width, Height);
            DrawToBitmap(output, new Rectangle(Point.Empty, Bounds.Size));

            return output;
        }

        public void SetEditorControls(Dictionary<INestedDesignerControl, GridBagConstraints> toAdd)
        {
            // The dictionary is stored for the next UpdateAppearence. The old controls leave the
            // panel, and the dictionary keys become the new ones in key order.
            d_NestedDesignerControls = toAdd;

            while (m_NestedDesignerControls.Count > 0)
            {
                c_Editor.Controls.Remove(m_NestedDesignerControls[0] as System.Windows.Forms.Control);
                m_NestedDesignerControls.RemoveAt(0);
            }
            foreach (INestedDesignerControl NDC in toAdd.Keys)
            {
                m_NestedDesignerControls.Add(NDC);
                c_Editor.Controls.Add(NDC as System.Windows.Forms.Control);
            }
        }

        #endregion VisualEnhancements
        #region 7.ControllerActions(Activation)
        //Starting at root
        public Point PointToRoot(Point onThis)
        {
           // Goes through screen coordinates, so it works at any depth of nesting.
           return Host.RootDesigner.PointToClient(this.PointToScreen(onThis)); 
        }
        //Starting at one Designer and finding another inside (either over an edge, to a sibling, or a more nested part
        public Point GetLocation(INestedDesignerControl target)
        {
            // Returns the control's origin in this designer's coordinates by converting control to
            // panel, then panel to designer; a control not in this editor gives (-1, -1).
            if (NestedDesignerControls.Contains(target))
            {
               return this.ContextTransform_toParent(this.ContextTransform_toParent(Point.Empty, this.c_Editor, target as System.Windows.Forms.Control), this, this.c_Editor);
            }
            else { return new Point(-1, -1); }
        }

        public Point GetLocation(NestedDesigner target, Point onTarget)
        {
            // Only direct children are resolved; any other designer gives (-1, -1).
            if (ChildDesigners.Contains(target))
            {
               return this.ContextTransform_toParent(onTarget, this, target);
            }
            else { return new Point(-1, -1); }
        }
        private void NestedDesigner_RequestSelection(object sender, MouseEventArgs e)
        {
            // Selection is delegated to the host's active view.
            Host.ActiveView.Select(this);
        }

        //Context transformations
        protected MouseEventArgs ContextTransform(MouseEventArgs toTransform, System.Windows.Forms.Control parent, System.Windows.Forms.Control child)
        {
            // Converts through screen coordinates and keeps the button, click count and wheel
            // delta.
            Point result = child.PointToClient(parent.PointToScreen(toTransform.Location));
            return new MouseEventArgs(toTransform.Button, toTransform.Clicks, result.X, result.Y, toTransform.Delta);
        }

        /// <summary>
        /// Both directions go through screen coordinates, so the two controls need not be direct
        /// parent and child.
        /// </summary>
        public Point ContextTransform_toParent(Point toTransform, System.Windows.Forms.Control parent, System.Windows.Forms.Control child)
        {
            return parent.PointToClient(child.PointToScreen(toTransform));
        }
        public Point ContextTransform_toChild(Point toTransform, System.Windows.Forms.Control parent, System.Windows.Forms.Control child)
        {
            return child.PointToClient(parent.PointToScreen(toTransform));
        }

        //Default Designer event handling
        public void Fire_OnMouseClick(MouseEventArgs e)
        {
            // GetChildAtPoint tests only direct children, so the click is passed down one level at
            // a time, converted into each child's coordinates, until it lands on some designer's
            // editor panel, which then requests selection.
            OnMouseClick(e);
            System.Windows.Forms.Control hitControl = this.GetChildAtPoint(e.Location);

            if (hitControl != null)
            {
                if (hitControl == c_Editor)
                {
                    NestedDesigner_RequestSelection(this, e);
                }
                else
                    if (hitControl is NestedDesigner)
                {
                    (hitControl as NestedDesigner).Fire_OnMouseClick(ContextTransform(e, this, hitControl));
                }
            }
        }
         public void Fire_OnMouseDoubleClick(MouseEventArgs e)
         {
             OnMouseDoubleClick(e);
         }
         public void Fire_OnMouseMove(MouseEventArgs e)
         {
             // Unlike a click, a move over the editor panel does not select; it is forwarded to
             // the editor control under the pointer.
             OnMouseMove(e);
             System.Windows.Forms.Control hitControl = this.GetChildAtPoint(e.Location);
             if (hitControl != null)
             {
                 if (hitControl == c_Editor)
                 {
                     Fire_Editor_OnMouseMove(ContextTransform(e, this, hitControl));
                 }
                 if (hitControl is NestedDesigner)
                 {
                     (hitControl as NestedDesigner).Fire_OnMouseMove(ContextTransform(e, this, hitControl));
                 }
             }

         }
         public void Fire_OnMouseEnter(EventArgs e)
         {
             OnMouseEnter(e);
         }
         public void Fire_OnMouseLeave(EventArgs e)
         {
             OnMouseLeave(e);
         }
         public void Fire_OnMouseHover(EventArgs e)
         {
             OnMouseHover(e);
         }

        protected void Fire_Editor_OnMouseClick(MouseEventArgs e)
        {
            // e must be in this designer's coordinates, because the panel's Bounds are measured in
            // them.
            if (c_Editor.Bounds.Contains(e.Location))
            {
                NestedDesigner_RequestSelection(this, e);
            }
        }

        //Not supported yet
        protected void Fire_Editor_OnMouseDoubleClick(MouseEventArgs e)
        {
        }

        protected void Fire_Editor_OnMouseMove(MouseEventArgs e)
        {
            // Here e is in the panel's coordinates, as converted by Fire_OnMouseMove; only
            // controls implementing INestedDesignerControl receive the move.
            System.Windows.Forms.Control hitControl = c_Editor.GetChildAtPoint(e.Location);
            if (hitControl != null)
            {
                if (hitControl is INestedDesignerControl)
                {
                    (hitControl as INestedDesignerControl).Fire_OnMouseMove(ContextTransform(e, c_Editor, hitControl));
                }
            }
        }

        protected void Fire_Editor_OnMouseEnter(EventArgs e)
        {
        }

        protected void Fire_Editor_OnMouseLeave(EventArgs e)
        {
        }

        protected void Fire_Editor_OnMouseHover(EventArgs e)
        {
        }

        #endregion ControllerInteraction
        #region 8.Containers
        /// <summary>
        /// Marks a batch edit that lasts from construction until Dispose. Each loader joins the
        /// tree-wide list on the root, which mutes events, and calls Overlay with null on the
        /// active view.
        /// </summary>
        public class NDLoader<T> :IDisposable where T:NestedDesigner
        {
            private T m_Target;

            public T Target
            {get{return m_Target;}}

            public NDLoader(T target)
            {
                m_Target = target;

                m_Target.ActiveLoaders.Add(this);
                m_Target.Host.ActiveView.Overlay(null);
            }

            public virtual void Dispose()
            {
                // Every disposal refreshes the whole tree's appearance from the root. Only the
                // last loader to close reloads the active view and tells the host the data
                // changed, so nested scopes cause a single reload.
                Target.ActiveLoaders.Remove(this);

                Target.Host.RootDesigner.UpdateAppearence_RECURSIVE();

                if (Target.ActiveLoaders.Count == 0)
                {
                    Target.Host.ActiveView.LoadTarget();
                    Target.Host.OnDataSourceAltered();
                }
            }
        }

        #endregion Containers
    }
    #endregion NestedDesigner
}
