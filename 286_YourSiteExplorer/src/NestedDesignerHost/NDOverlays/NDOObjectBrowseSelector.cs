/*
 * Shows an entity of type O in a button edit and stores the value derived from it in the bound
 * target. The browse button passes this control to the browse function, stores the entity it
 * returns, and writes the value from f_submit_O to the target. When AllowFreeEntry is set, typed
 * text is instead converted through f_submit_String and written. m_isBrowsing stops text changes
 * made by browsing or binding from being sent as typed text. A null entity is replaced by the
 * placeholder from getNULL, and PaintTarget draws a target through a lazily built clone.
 */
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
    public class NDOObjectBrowseSelector<O,X>:NDOButtonEdit<X>
    {
        /// <summary>
        /// Holds the control's text, updated on every text change.
        /// </summary>
        private string m_String_Entered = string.Empty;
        /// <summary>
        /// Starts as the getNULL placeholder, and the setter replaces null with it again.
        /// </summary>
        private O m_Selected = default(O);
        private Func<O, string> f_displayFunction = null;
        private Func<NDOObjectBrowseSelector<O,X>, O> f_browseAction = null;
        private Func<X, O> f_unboxFunction = null;
        private Func<O, X> f_submit_O = null;
        private Func<string, X> f_submit_String = null;
        private Func<O> f_getNULL = null;
        /// <summary>
        /// True while browsing or binding sets the text, so OnTextChanged does not submit it as
        /// typed text.
        /// </summary>
        private bool m_isBrowsing = false;
        private bool m_AllowFreeEntry = false;
        /// <summary>
        /// A cached bold font, together with the base font it was made from; it is rebuilt when the
        /// base Font is a different object.
        /// </summary>
        private Font m_BoldFont = null;
        private Font m_BoldBase = null;
        #region Public Stateful Properties
        /// <summary>
        /// Setting the entity also sets Text through the display function. Outside browsing or
        /// binding, with free entry on and a target bound, that text is then submitted as a string.
        /// </summary>
        public O SelectedEntity
        {
            get
            {
                return m_Selected;
            }
            set
            {
                if (value != null)
                {
                    m_Selected = value;
                }
                else m_Selected = f_getNULL.Invoke();
                this.Text = f_displayFunction.Invoke(m_Selected);
            }
        }
        /// <summary>
        /// Setting this changes only the stored string, not the displayed text.
        /// </summary>
        public string SelectedString
        {
            get
            {
                return m_String_Entered;
            }
            set
            {
                m_String_Entered = value;
            }
        }
        /// <summary>
        /// With free entry off, the text box is read-only, so only browsing can change the value.
        /// </summary>
        public bool AllowFreeEntry
        {
            get
            {
                return m_AllowFreeEntry;
            }
            set
            {
                m_AllowFreeEntry = value;
                TextBox.ReadOnly = !m_AllowFreeEntry;
            }
        }
        public override Font Font
        {
            get
            {
                if (Target != null)
                {
                    if (Target.HostNestedDesigner.isDirty)
                    {
                        if (m_BoldFont == null || m_BoldBase != base.Font)
                        {
                            m_BoldBase = base.Font;
                            m_BoldFont = new Font(m_BoldBase, FontStyle.Bold);
                        }
                        return m_BoldFont;
                    }
                }
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        public ButtonEditChildButton BrowseButton {get{return m_BrowseButton;}}

        #endregion
        #region Construction
        /// <summary>
        /// The selection starts as the getNULL placeholder, and the browse button is added before
        /// the text box and button bounds are laid out for the current height.
        /// </summary>
        public NDOObjectBrowseSelector(INestedDesignerHost host,Func<O,string> displayFunction, Func<NDOObjectBrowseSelector<O,X>, O> browseAction,Func<X,O> unboxFunction, Func<O,X> submitObject, Func<string, X> submitString, Func<O> getNULL):base(host)
        {
            f_getNULL = getNULL;
            f_displayFunction = displayFunction;
            f_browseAction = browseAction;
            f_unboxFunction = unboxFunction;
            f_submit_O = submitObject;
            f_submit_String = submitString;


            m_Selected = f_getNULL();
            m_BrowseButton = new ButtonEditChildButton()
            {
                ButtonType = ButtonTypes.SyncfusionCommunicator,
                Margin = Padding.Empty
            };
            m_BrowseButton.Click += Browse;
            Buttons.Add(m_BrowseButton);
            TextBox.Margin = Padding.Empty;
            TextBox.BorderStyle = BorderStyle.None;

            UpdateTextBoxAndButtonBounds(Height);
        }
        #endregion
        #region Control Event handling 
        private ButtonEditChildButton m_BrowseButton = null;
        /// <summary>
        /// The result of the browse function passes through SelectedEntity, so a null result
        /// becomes the placeholder before f_submit_O writes it to the target.
        /// </summary>
        private void Browse(object sender, EventArgs e)
        {
            m_isBrowsing = true;
            SelectedEntity = f_browseAction.Invoke(this);
            if (Target != null)
            {
                Target_Typed.BindingValue = f_submit_O.Invoke(SelectedEntity);
            }
            m_isBrowsing = false;
        }
        /// <summary>
        /// The entered text is always recorded, but it is written to the target only outside
        /// browsing or binding, with free entry on and a target bound.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            m_String_Entered = this.Text;
            if (!m_isBrowsing)
            {
                if (this.AllowFreeEntry)
                {
                    if (Target != null)
                    {
                        Target_Typed.BindingValue = f_submit_String.Invoke(m_String_Entered);
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// m_target is set before SelectedEntity. The text change made while binding is not
        /// written back to the target.
        /// </summary>
        public override void BindTo(INestedDesignerControl<X> target)
        {
            m_target = target;
            m_isBrowsing = true;
            // A null binding value goes straight to the placeholder without calling the unbox
            // function.
            if (target.BindingValue != null)
            {
                SelectedEntity = f_unboxFunction(target.BindingValue);
            }
            else SelectedEntity = f_getNULL();
            m_isBrowsing = false;
            // Set after the target is stored, so the Font getter can return bold when the host
            // designer is dirty.
            this.TextBox.Font = this.Font;
        }

        /// <summary>
        /// The clone gets no browse or unbox function and is used only for drawing. The unbox
        /// function here also receives a null BindingValue, and a null result becomes the
        /// placeholder.
        /// </summary>
        public override void PaintTarget(INestedDesignerControl<X> target, PaintEventArgs tArgs)
        {
            if (m_Render_Clone == null)
            {
                m_Render_Clone = new NDOObjectBrowseSelector<O, X>(this.Host, f_displayFunction, null, null, f_submit_O,f_submit_String,f_getNULL)
                {
                    Size = this.Size,
                    UseVisualStyle = this.UseVisualStyle,
                    ButtonStyle = this.ButtonStyle,
                    AllowFreeEntry = this.AllowFreeEntry
                };
            }

            O item = f_unboxFunction(target.BindingValue);
            (m_Render_Clone as NDOObjectBrowseSelector<O, X>).SelectedEntity = item;
         
            // Here the dirty state comes from the data source's IsDirty when it is an IEntity;
            // with any other data source, the clone's font is left unchanged.
            if (target.HostNestedDesigner.DataSource is IEntity)
            {
                var isDirty = ((IEntity)target.HostNestedDesigner.DataSource).IsDirty;
                FontStyle fs = isDirty ? FontStyle.Bold : FontStyle.Regular;
                if (m_Render_Clone.Font.Style != fs)
                    m_Render_Clone.Font = new Font(m_Render_Clone.Font, fs);
            }
            int height = this.RenderSize.Height;
            DetermineHeightsBasedOnFont(tArgs.Graphics, ref height);
            // The clone takes this control's size and is drawn at RenderSize into a bitmap, which
            // is drawn clipped to the paint region and then disposed.
            m_Render_Clone.Size = this.Size;
            Bitmap bmp = new Bitmap(this.RenderSize.Width, this.RenderSize.Height);
            m_Render_Clone.DrawToBitmap(bmp, new Rectangle(Point.Empty, this.RenderSize));
            tArgs.Graphics.DrawImageUnscaledAndClipped(bmp, tArgs.ClipRectangle);
            bmp.Dispose();
        }
    }

}
