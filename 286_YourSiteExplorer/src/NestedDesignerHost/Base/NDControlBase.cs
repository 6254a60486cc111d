using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using YourSiteExplorer.NestedDesignerHost;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.NestedDesignerHost.Interfaces;

namespace YourSiteExplorer.NestedDesignerHost.Base
{
    /// <summary>
    /// Basic Control implementation
    /// </summary>
    public class NDControlBase<T> : Control, INestedDesignerControl<T>
    {
        #region Instance Properties

        /// <summary>
        /// Identifies which OverlayDefinition should be applied
        /// </summary>
        private System.Enum m_overlayID;
        private NestedDesigner m_host;
        protected T m_BindingValue;

        public NDControlBase(System.Enum OverlayID, NestedDesigner host)
        {
            m_overlayID = OverlayID;
            m_host = host;
            // The host definition must already hold an overlay for this ID. GetOverlayByID returns
            // null otherwise, and reading RenderSize then throws.
            YourSiteExplorer.NestedDesignerHost.Interfaces.INestedDesignerHostOverlay target = m_host.Host.Definition.GetOverlayByID(OverlayID);
            // The overlay's render size is the smallest size the control may take in the layout.
            this.MinimumSize = target.RenderSize;


            this.Padding = Padding.Empty;
            this.Margin = Padding.Empty;
            this.MouseMove += new MouseEventHandler(PerformOverlay);

            //when the host font is changed, respond accordingly
            this.DataBindings.Add("Font", m_host, "Font");
        }

        #endregion

        #region Framework Methods


        /// <summary>
        /// In designers, controls render themselves ignoring any local DesignerTheme
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            // All drawing is handed to the overlay, so the control has no painting of its own and
            // the overlay must exist at paint time.
            HostNestedDesigner.Host.Definition.GetOverlayByID(OverlayID).PaintTarget(this, pe);
        }

        /// <summary>
        /// If the Control receives mouse actions, the host should start overlaying the view
        /// with the corresponding control action data.
        /// </summary>
        protected virtual void PerformOverlay(Object sender, MouseEventArgs e)
        {
            // Any mouse movement over the control asks the active view to overlay it, so this runs
            // often and should stay cheap.
            HostNestedDesigner.Host.ActiveView.Overlay(this);
        }

        #endregion

        #region INestedDesignControl

        public NestedDesigner HostNestedDesigner{ get { return m_host; } }
        public virtual System.Enum OverlayID {
            get { return m_overlayID; }
        }
        /// <summary>
        /// Returns the position in Screen coordinates
        /// </summary>
        public Rectangle ScreenLocation{ get {return this.RectangleToScreen(new Rectangle(Point.Empty, this.Size));} }

        /// <summary>
        /// The source uresolved entity being designed. Can point to a single NestedDesigner or a NestedDesignerGroup
        /// </summary>
        public virtual T BindingValue
        {
            get{return m_BindingValue; }
                set
            {
                m_BindingValue = value;
            }
        }

        /// <summary>
        /// Returns the current size, which can be larger than the overlay's RenderSize used as the
        /// minimum.
        /// </summary>
        public virtual Size RenderSize { get { return this.Size; } }

        /// <summary>
        /// Returns (-1, -1) when the target is neither the host designer nor one of its ancestors.
        /// </summary>
        public Point GetRelativeLocation(NestedDesigner target)
        {
            //If target is the host Nested Designer
            if (target == HostNestedDesigner)
                return HostNestedDesigner.GetLocation(this);

            //If target is child of HostNestedDesigner
            if (target.GetAll().Contains(HostNestedDesigner))
                return GetRelativeLocation_RECURSIVE_UPWARDS(target, HostNestedDesigner, HostNestedDesigner.GetLocation(this));

            //If target is in a different branch
            return new Point(-1, -1);
        }

        /// <summary>
        /// Walks up from the current designer, adding each parent's offset, until it reaches the
        /// target. The caller first checks that the target lies above, so a null ParentDesigner is
        /// not reached.
        /// </summary>
        private Point GetRelativeLocation_RECURSIVE_UPWARDS(NestedDesigner target, NestedDesigner current, Point current_p)
        {
            if (target == current)
                return current_p;

            return GetRelativeLocation_RECURSIVE_UPWARDS(target,
                current.ParentDesigner,
                current.ParentDesigner.GetLocation(current, current_p));
        }

        #region Interface-Vended tools used during Rendering
        public void Fire_OnMouseClick(MouseEventArgs e) { this.OnMouseClick(e); }

        public void Fire_OnMouseDoubleClick(MouseEventArgs e) { this.OnMouseDoubleClick(e); }

        /// <summary>
        /// Unlike the other Fire_ helpers, this one also triggers the overlay, so forwarded moves
        /// act like real ones.
        /// </summary>
        public void Fire_OnMouseMove(MouseEventArgs e) { this.OnMouseMove(e); this.PerformOverlay(this, e); }

        public void Fire_OnMouseEnter(System.EventArgs e) { this.OnMouseEnter(e); }

        public void Fire_OnMouseLeave(System.EventArgs e) { this.OnMouseLeave(e); }

        public void Fire_OnMouseHover(System.EventArgs e) { this.OnMouseHover(e); }

        #endregion

        #endregion
    }
}
