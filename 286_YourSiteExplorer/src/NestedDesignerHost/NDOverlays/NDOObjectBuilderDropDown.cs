/*
 * A Syncfusion combo drop-down that acts as an overlay editor for an X value, using a nested
 * designer host over the unboxed O as its popup. Before the popup opens, the bound control's value
 * is unboxed into the editor's DataSource. When the popup closes with Done, that DataSource is
 * boxed back, written to the target and shown through the display map. BindTo attaches the overlay
 * to one designer control. PaintTarget draws any control's value, without binding to it, by
 * rendering an offscreen clone to a bitmap. A dirty host designer is drawn in bold on both paths.
 */
using System;
using System.Linq;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.NestedDesignerHost.Base;
using YourSiteExplorer.NestedDesignerHost.Interfaces;
using System.Windows.Forms;
using System.Drawing;
using Syncfusion.Windows.Forms.Grid.Grouping;
namespace YourSiteExplorer.NestedDesignerHost.NDOverlays
{
    public class NDOObjectBuilderDropDown<O, X> : global::Syncfusion.Windows.Forms.Tools.ComboDropDown, INestedDesignerHostOverlay<X>
    {
        #region Constructors
        /// <summary>
        /// unBox and box convert between the target's value type X and the editor's data source
        /// type O. displayMap turns an X into text.
        /// </summary>
        public NDOObjectBuilderDropDown(INestedDesignerHost host
            , Func<X, String> displayMap, Func<X, O> unBox, Func<O, X> box, NDHost<O> editor)
        {
            this.m_host = host;
            this.m_Editor = editor;
            this.f_DisplayMap = displayMap; 
            this.f_UnBox = unBox;
            this.f_Box = box;
            // Set on base because this class's DropDownStyle property is read-only.
            base.DropDownStyle = ComboBoxStyle.DropDownList;
            // The editor itself becomes the popup and is resized to 600x200. DropDownWidth then
            // reads the editor's new width, so it becomes 600.
            this.PopupControl = m_Editor;
            this.PopupControl.Size = new Size(600, 200);
            this.DropDownWidth = m_Editor.Width;
        }
        #endregion

        #region Properties
        #region Public
        private NDHost<O> m_Editor;
        public INestedDesignerControl Target { get { return this.m_target; } }
        public INestedDesignerControl<X> Target_Typed { get { return this.m_target; } }
        private INestedDesignerHost m_host;
        public INestedDesignerHost Host { get { return this.m_host; } }

        private INestedDesignerControl<X> m_target;
        private Func<X, string> f_DisplayMap;
        protected Func<X, O> f_UnBox;
        protected Func<O, X> f_Box;
        /// <summary>
        /// Always reports DropDownList, whatever style the base control holds.
        /// </summary>
        public new System.Windows.Forms.ComboBoxStyle DropDownStyle { get { return System.Windows.Forms.ComboBoxStyle.DropDownList; } }
        private System.Drawing.Font m_BoldFont;
        private System.Drawing.Font m_BoldFontBase;
        public override System.Drawing.Font Font
        {
            get
            {
                // Bold marks a host designer whose value has changed; the bold font is built once
                // per base font.
                if(Target != null && Target.HostNestedDesigner.isDirty)
                {
                    // The bold font is rebuilt when the base font instance changes, checked by
                    // reference. For example, assigning a new 9pt font makes the next read build a
                    // bold 9pt font.
                    if (m_BoldFont == null || !object.ReferenceEquals(m_BoldFontBase, base.Font))
                    {
                        m_BoldFontBase = base.Font;
                        m_BoldFont = new System.Drawing.Font(base.Font, System.Drawing.FontStyle.Bold);
                    }
                    return m_BoldFont;
                }
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }
        #endregion
        #endregion

        protected override Syncfusion.Windows.Forms.PopupControlContainer CreatePopupContainer()
        {
            Syncfusion.Windows.Forms.PopupControlContainer container =base.CreatePopupContainer();
            // The container is given the same 600x200 size as the editor, and it hooks
            // BeforeCloseUp to decide whether closing may proceed.
            container.IgnoreDialogKey = true;
            container.Size =  new Size(600, 200);
            container.BeforeCloseUp += new System.ComponentModel.CancelEventHandler(container_BeforeCloseUp);
            return container;
        }

        void container_BeforeCloseUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled while the mouse pointer is inside the popup host's desktop
            // bounds.
            if ((sender as Syncfusion.Windows.Forms.PopupControlContainer).PopupHost.DesktopBounds.Contains(Cursor.Position))
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Set while a value is being pushed to or loaded from the target, so a popup close during
        /// that time does not write back again.
        /// </summary>
        private bool isBinding = false;
        protected override void OnBeforePopup()
        {
            base.OnBeforePopup();
            if (this.Target != null)
                this.m_Editor.DataSource = this.f_UnBox(this.m_target.BindingValue);
        }
        protected override void OnPopupClosed(Syncfusion.Windows.Forms.PopupClosedEventArgs e)
        {
            base.OnPopupClosed(e);
            // Only a Done close commits the value. Any other close type leaves the target
            // unchanged.
            if (e.PopupCloseType == Syncfusion.Windows.Forms.PopupCloseType.Done && this.Target != null && !this.isBinding)
            {
                this.isBinding = true;
                this.m_target.BindingValue = this.f_Box(((NDHost<O>)this.PopupControl).DataSource);
                // The text is taken from the target after the write, so it shows what the target
                // actually holds.
                this.TextBox.Text = GetDisplayText(this.m_target.BindingValue);
                this.isBinding = false;
            }
        }

        private void CUCObjectSelector_Added(object sender, EventArgs e)
        {
            if (Target != null)
            {
                // Commits the value as if the popup had closed with Done, then hides the popup.
                OnPopupClosed(new Syncfusion.Windows.Forms.PopupClosedEventArgs(Syncfusion.Windows.Forms.PopupCloseType.Done));
                this.HidePopup();
            }
        }
        private void CUCObjectSelector_LeaveUserControl(object sender, EventArgs e)
        {
            this.HidePopup();
        }

        

        #region NDCHost
        public virtual void PaintTarget(INestedDesignerControl target, PaintEventArgs tArgs)
        {
            // Forwards to the typed overload. The cast throws InvalidCastException for a control
            // whose value type is not X.
            PaintTarget((INestedDesignerControl<X>)target, tArgs);
        }
        public virtual void BindTo(INestedDesignerControl target)
        {
            BindTo((INestedDesignerControl<X>)target);
        }
        public virtual void BindTo(INestedDesignerControl<X> target)
        {
                isBinding = true;
                this.m_target = target;
                // The text box takes this.Font, so it is bold when the host designer is dirty at
                // bind time.
                this.TextBox.Font = this.Font;
                this.TextBox.Text = GetDisplayText(target.BindingValue);
                isBinding = false;
        }
        protected virtual string GetDisplayText(X bindingValue)
        {
            return this.f_DisplayMap(bindingValue);
        }
        protected override void OnBindingContextChanged(EventArgs e)
        {
            // isBinding stays set while the base handler runs, so closes triggered inside it do
            // not write to the target.
            isBinding = true;
            base.OnBindingContextChanged(e);
            isBinding = false;
        }

        

        protected global::Syncfusion.Windows.Forms.Tools.ComboDropDown m_Render_Clone;
        private System.Drawing.Font m_Render_Font;
        public virtual Size RenderSize { get { return this.Bounds.Size; } }
        public virtual void PaintTarget(INestedDesignerControl<X> target, PaintEventArgs tArgs)
        {
            // The clone is created once, with this control's size and style at that moment, and
            // reused for every paint.
            if (m_Render_Clone == null)
                m_Render_Clone = new global::Syncfusion.Windows.Forms.Tools.ComboDropDown()
                    {
                        Size = this.Size,
                        Style = this.Style
                    };
            m_Render_Clone.TextBox.Text = this.GetDisplayText(target.BindingValue);
            System.Drawing.FontStyle renderStyle = target.HostNestedDesigner.isDirty ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular;
            // A new font is created only when the wanted style differs from the clone's, and the
            // replaced render font is disposed.
            if (this.m_Render_Clone.Font.Style != renderStyle)
            {
                System.Drawing.Font oldRenderFont = this.m_Render_Font;
                this.m_Render_Font = new System.Drawing.Font(this.m_Render_Clone.Font, renderStyle);
                this.m_Render_Clone.Font = this.m_Render_Font;
                if (oldRenderFont != null)
                    oldRenderFont.Dispose();
            }
            int renderHeight = RenderSize.Height;
            this.DetermineHeightsBasedOnFont(tArgs.Graphics, ref renderHeight);
            this.m_Render_Clone.Size = this.Size;
            // A bitmap of RenderSize, which is this control's bounds size, is drawn unscaled and
            // clipped to the paint clip rectangle, then disposed on every paint.
            Bitmap bmp = new Bitmap(RenderSize.Width, RenderSize.Height);
            this.m_Render_Clone.DrawToBitmap(bmp, new Rectangle(System.Drawing.Point.Empty, RenderSize));
            tArgs.Graphics.DrawImageUnscaledAndClipped(bmp, tArgs.ClipRectangle);
            bmp.Dispose();
        }

        #endregion
    }
}
