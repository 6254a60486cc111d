using System.Windows.Forms;
using System;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.NestedDesignerHost.Interfaces;
using YourSiteExplorer.NestedDesignerHost;
using YourSiteExplorer.Controls.NestedDesignerHost;
using System.Drawing;
using jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.NestedDesignerHost.NDOverlays
{
    /// <summary>
    /// Read-only text box with a button that opens a dialog. The dialog's result replaces the bound
    /// value outright.
    /// </summary>
    public class NDOObjectBuilder<O, X> : NDOButtonEdit<X>
    {
        /// <summary>
        /// User Provided Map from the object to an indication of its current state
        /// (Typically a .ToString() casted method... The idea is to provide SOME indication 
        /// as to the object's state (Null or Empty, Set)
        /// </summary>
        private Func<X, string> f_displayFunction = null;

        /// <summary>
        /// a function that provides the user with a modal window (Browser Dialog) with which to 
        /// interact for generating a state for the target object. 
        /// 
        /// The result of this modal window should be returned to the Control and assigned to the Target
        /// </summary>
        private Func<NDOObjectBuilder<O, X>, X> f_browseAction = null;

        private Func<X, O> f_Get = null;
        private Func<O, X> f_Set = null;
        private ButtonEditChildButton m_BrowseButton = null;
        private Font m_RenderFont = null;
        public ButtonEditChildButton BrowseButton { get { return m_BrowseButton; } }
        public override Font Font
        {
            get
            {
                if (Target != null)
                {
                    if (Target.HostNestedDesigner.isDirty)
                    {
                        return new Font(base.Font, FontStyle.Bold);
                    }
                }
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }


        public NDOObjectBuilder(INestedDesignerHost host, Func<X, string> displayMap, Func<NDOObjectBuilder<O, X>, X> browseAction, Func<X, O> get, Func<O, X> set) : base(host)
        {
            f_Get = get;
            f_Set = set;

            f_browseAction = browseAction;
            f_displayFunction = displayMap;
            m_BrowseButton = new ButtonEditChildButton()
            {
                ButtonType = ButtonTypes.SyncfusionCommunicator,
                Margin = Padding.Empty
            };
            m_BrowseButton.Click += Browse;
            Buttons.Add(m_BrowseButton);
            TextBox.Margin = Padding.Empty;
            TextBox.BorderStyle = BorderStyle.None;
            // The text is display-only. The value changes only through the browse dialog.
            TextBox.ReadOnly = true;
        }
        #region Control Event handling 
        private void Browse(object sender, EventArgs e)
        {
            if (Target != null)
            {
                // Whatever the dialog returns is assigned, including null or default when the
                // dialog gives nothing.
                Target_Typed.BindingValue = f_browseAction.Invoke(this);
            }
            // This runs even when no target is bound, and then reading Target_Typed throws.
            this.TextBox.Text = f_displayFunction.Invoke(Target_Typed.BindingValue);
        }
        #endregion

        public override void BindTo(INestedDesignerControl<X> target)
        {
            // The base class stores the target. The text is refreshed afterwards from the display
            // function.
            base.BindTo(target);

            this.TextBox.Text = f_displayFunction.Invoke(target.BindingValue);
        }

        public override void PaintTarget(INestedDesignerControl<X> target, PaintEventArgs tArgs)
        {
            if (m_Render_Clone == null)
            {
                // The paint clone has no browse action, so a click on its button would throw. It
                // exists only to be drawn.
                m_Render_Clone = new NDOObjectBuilder<O, X>(base.Host, f_displayFunction,null,f_Get,f_Set)
                {
                    Size = this.Size,
                    UseVisualStyle = this.UseVisualStyle,
                    ButtonStyle = this.ButtonStyle
                };
            }

            m_Render_Clone.TextBox.Text = f_displayFunction.Invoke(target.BindingValue);
            bool isDirty = target.HostNestedDesigner.isDirty;
            FontStyle fs = isDirty ? FontStyle.Bold : FontStyle.Regular;
            // A new Font is made only when the style changes, since the control does not take
            // one equal to its current Font; the Font it replaces is disposed.
            if (m_Render_Clone.Font.Style != fs)
            {
                Font previousFont = m_RenderFont;
                m_RenderFont = new Font(m_Render_Clone.Font, fs);
                m_Render_Clone.Font = m_RenderFont;
                if (previousFont != null)
                {
                    previousFont.Dispose();
                }
            }
            int height = this.RenderSize.Height;
            DetermineHeightsBasedOnFont(tArgs.Graphics, ref height);
            m_Render_Clone.Size = this.Size;
            Bitmap bmp = new Bitmap(this.RenderSize.Width, this.RenderSize.Height);
            m_Render_Clone.DrawToBitmap(bmp, new Rectangle(Point.Empty, this.RenderSize));
            tArgs.Graphics.DrawImageUnscaledAndClipped(bmp, tArgs.ClipRectangle);
            bmp.Dispose();
        }
    }

}
