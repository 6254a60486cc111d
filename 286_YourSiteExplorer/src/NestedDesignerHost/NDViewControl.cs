/*
 * Windows Forms surface that shows a nested designer, called Target, as a cached bitmap. It
 * forwards mouse input to that designer and deletes the selected designers on the Delete key. It
 * handles click, Ctrl-click and Shift-range selection, after which it refreshes the host's verbs.
 * It can show one overlay control at a time over a child designer. LoadTarget resizes the view to
 * the target's size constraints and marks the cached render dirty, so the next BackgroundImage
 * read renders the target again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Utils;
using YourSiteExplorer.NestedDesignerHost.Interfaces;

namespace YourSiteExplorer.NestedDesignerHost
{
    public class NDViewControl : Control, INestedDesignerView
    {
        private INestedDesignerHost m_Host;

        private NestedDesigner m_Target;
        public NestedDesigner Target { 
            get { 
                return m_Target; 
            } 
            // The host is taken from a non-null target only; setting null keeps the previous host
            // while clearing the render.
            set {
                m_Target = value;
                if (value != null)
                {
                    m_Host = value.Host;
                }
                LoadTarget();
            } 
        }

        private INestedDesignerHostOverlay m_ActiveOverlay;
        public INestedDesignerHostOverlay ActiveOverlay { get { return m_ActiveOverlay; } }

        /// <summary>
        /// The designer hosting the open overlay, or the host's root designer when no overlay is
        /// shown.
        /// </summary>
        public NestedDesigner ActiveDesigner
        {
            get
            {
                if (m_ActiveOverlay != null)
                {
                    return m_ActiveOverlay.Target.HostNestedDesigner;
                }
                return m_Host.RootDesigner;
            }
        }

        public List<Base.NestedDesignerVerb> ViewVerbs { 
            get { 
                return m_Host.Definition.Get_Verbs(this);
            } 
        }

        public override bool Focused
        {
            get
            {
                // Both sides are cast to object so this is a reference comparison: the view counts
                // as focused only when it is the host's active view.
                return (object)m_Host.ActiveView == (object)this;
            }
        }

        /// <summary>
        /// The image always comes from the render cache and any assigned image is ignored;
        /// ImageLayout is likewise fixed to None.
        /// </summary>
        public override Image BackgroundImage
        {
            get
            {
                return _Cached_Render.GetRender(this);
            }
            set
            {
            }
        }
        /// <summary>
        /// Renders the target at the control's current size, timed under a label with the runtime
        /// type name; with no target it yields null.
        /// </summary>
        Func<NDViewControl, Bitmap> f_GetRender = (NDViewControl This) => { 
            using (DebugStopWatch dsw = new DebugStopWatch("CachedRender.GetRender[" + This.GetType().Name + "]", true))
            {
                if (This.Target != null)
                {
                    return This.Target.GetRender(This.Size);
                }
                return null;
            }
        };
        private CachedRender<NDViewControl, Bitmap> _Cached_Render;

        public override ImageLayout BackgroundImageLayout 
        {
            get
            {
                return ImageLayout.None;
            }
            set
            {
            }
        }

        public NDViewControl()
        {
            _Cached_Render = new CachedRender<NDViewControl, Bitmap>(f_GetRender);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Delete is marked as an input key so that it reaches OnKeyDown.
            return base.IsInputKey(keyData) || keyData == Keys.Delete;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Delete)
            {
                // Each selected designer is removed from its own parent one at a time, so
                // selections spread over several parents are all handled. Nothing happens without
                // a Target, and designers without a parent are skipped.
                if (Target != null)
                {
                    foreach (NestedDesigner child in Target.GetAllSelected(true))
                    {
                        if (child.ParentDesigner != null)
                        {
                            child.ParentDesigner.RemoveChildDesigners(new List<NestedDesigner>() { child });
                        }
                    }
                }
            }
        }

        override protected void OnMouseClick(MouseEventArgs e)
        {
            if (m_Target != null)
            {
                m_Target.Fire_OnMouseClick(e);
            }
        }

        override protected void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (m_Target != null)
            {
                m_Target.Fire_OnMouseDoubleClick(e);
            }
        }

        override protected void OnMouseMove(MouseEventArgs e)
        {
            if (m_Target != null)
            {
                m_Target.Fire_OnMouseMove(e);
            }
        }

        override protected void OnMouseEnter(EventArgs e)
        {
            if (m_Target != null)
            {
                m_Target.Fire_OnMouseEnter(e);
            }
        }

        override protected void OnMouseLeave(EventArgs e)
        {
            if (m_Target != null)
            {
                m_Target.Fire_OnMouseLeave(e);
            }
        }

        override protected void OnMouseHover(EventArgs e)
        {
            if (m_Target != null)
            {
                m_Target.Fire_OnMouseHover(e);
            }
        }

        /// <summary>
        /// Only one overlay is shown at a time: any existing overlay is hidden and removed first.
        /// The overlay for target.OverlayID is then added, placed at target's location relative to
        /// m_Target, bound to target and brought to the front. A null target just removes the
        /// current overlay.
        /// </summary>
        public virtual void Overlay(INestedDesignerControl target)
        {
            if (target != null)
            {
                if (m_ActiveOverlay != null)
                {
                    (m_ActiveOverlay as Control).Hide();
                    this.Controls.Remove(m_ActiveOverlay as Control);
                }
                m_ActiveOverlay = m_Host.Definition.GetOverlayByID(target.OverlayID);
                this.Controls.Add(m_ActiveOverlay as Control);
                (m_ActiveOverlay as Control).Location = target.GetRelativeLocation(m_Target);
                m_ActiveOverlay.BindTo(target);
                (m_ActiveOverlay as Control).BringToFront();
                (m_ActiveOverlay as Control).Show();
            }
            else
            {
                if (m_ActiveOverlay != null)
                {
                    (m_ActiveOverlay as Control).Hide();
                    this.Controls.Remove(m_ActiveOverlay as Control);
                    m_ActiveOverlay = null;
                }
            }
        }

        /// <summary>
        /// Ctrl toggles the clicked designer. Shift picks a contiguous run of its siblings, and a
        /// plain click makes it the only selection. Afterwards the Host and View verbs are
        /// refreshed and the view is re-rendered.
        /// </summary>
        public virtual void Select(NestedDesigner target)
        {
            if (Control.ModifierKeys == Keys.Control)
            {
                target.Select(!target.isSelected);
            }
            else if (Control.ModifierKeys == Keys.Shift)
            {
                // A range needs an existing selection among the siblings, and the clicked designer
                // must not be Target itself. Otherwise Shift acts like a plain click.
                if ((object)target != (object)Target && target.ParentDesigner.ChildDesigners.Any(child => child.isSelected))
                {
                    List<NestedDesigner> selectedChildren = target.ParentDesigner.ChildDesigners.Where(child => child.isSelected).ToList();
                    int startIndex = target.ParentDesigner.ChildDesigners.IndexOf(selectedChildren.First());
                    int endIndex = target.ParentDesigner.ChildDesigners.IndexOf(selectedChildren.Last());
                    int index = target.ParentDesigner.ChildDesigners.IndexOf(target);

                    // Example with siblings 2..4 selected (start 2, end 4): clicking 6 selects
                    // 4..6, clicking 0 selects 0..2 and clicking 3 selects 2..3. Each range runs
                    // from the clicked index to the nearer end of the old run.
                    Target.SelectAll(false);

                    if (index > endIndex)
                    {
                        for (int i = endIndex; i <= index; i++)
                        {
                            target.ParentDesigner.ChildDesigners[i].Select(true);
                        }
                    }
                    else if (index <= startIndex)
                    {
                        for (int i = index; i <= startIndex; i++)
                        {
                            target.ParentDesigner.ChildDesigners[i].Select(true);
                        }
                    }
                    else
                    {
                        for (int i = index; i >= startIndex; i--)
                        {
                            target.ParentDesigner.ChildDesigners[i].Select(true);
                        }
                    }

                }
                else
                {
                    // Calls Target.SelectAll(false) and then toggles only the clicked designer.
                    Target.SelectAll(false);
                    target.Select(!target.isSelected);
                }
            }
            else
            {
                Target.SelectAll(false);
                target.Select(!target.isSelected);
            }
            m_Host.Definition.Update_Verbs(m_Host, Base.NDHDBase.VerbGuids[Base.NDHDBase.VerbID.Host]);
            m_Host.Definition.Update_Verbs(m_Host, Base.NDHDBase.VerbGuids[Base.NDHDBase.VerbID.View]);
            LoadTarget();
        }

        /// <summary>
        /// The size is set before the render is marked dirty, because the render uses this.Size.
        /// </summary>
        public void LoadTarget()
        {
            if (Target != null)
            {
                this.Size = new Size(m_Target.NestedSizeConstraints.Width, m_Target.NestedSizeConstraints.Height);
                this.RefreshRender();
            }
            else
            {
                this.RefreshRender();
            }
        }

        /// <summary>
        /// Raising OnBackgroundImageChanged invalidates the control, and Update paints straight
        /// away, which reads BackgroundImage and renders again from the dirty cache.
        /// </summary>
        private void RefreshRender()
        {
            _Cached_Render.isDirty = true;
            this.OnBackgroundImageChanged(EventArgs.Empty);
            this.Update();
        }
    }

    /// <summary>
    /// Keeps the last image made by the render function and remakes it only while isDirty is true.
    /// A different toRender argument alone does not cause a new render.
    /// </summary>
    public class CachedRender<T, I> where I : Image
    {
        private I m_Render;

        private Func<T, I> f_GetRender;

        private bool m_isDirty;
        public bool isDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        public CachedRender(Func<T, I> getRenderFunction)
        {
            // The cache starts dirty, so the first GetRender always calls the render function.
            m_isDirty = true;
            f_GetRender = getRenderFunction;
        }

        public I GetRender(T toRender)
        {
            if (isDirty)
            {
                m_Render = f_GetRender(toRender);
                isDirty = false;
            }
            return m_Render;
        }
    }
}
