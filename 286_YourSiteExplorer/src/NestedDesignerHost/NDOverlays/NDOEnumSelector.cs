/*
 * Shows a drop-down list of every value of E with its display string, sorted by that string, and
 * keeps the selection in step with a bound target's BindingValue. When the text changes, the
 * selected key is mapped through the supplied function to X and written to the target. m_isBinding
 * stops that write-back while BindTo or a binding-context change is setting the text from the
 * target. PaintTarget draws the target's value by filling a lazily built clone and copying it onto
 * the paint surface through a bitmap. Keys are matched to binding values only by comparing their
 * ToString results, and the text is bold while the host designer is dirty.
 */
using System.Windows.Forms;
using System;
using Syncfusion.Windows.Forms.Tools;
using System.Collections.Generic;
using YourSiteExplorer.NestedDesignerHost.Interfaces;
using YourSiteExplorer.NestedDesignerHost;
using YourSiteExplorer.Controls.NestedDesignerHost;
using System.Drawing;
using Syncfusion.Windows.Forms;
using System.Linq;

namespace YourSiteExplorer.NestedDesignerHost.NDOverlays
{
    public class NDOEnumSelector<E,X> : 
        ComboBoxAdv, 
        INestedDesignerHostOverlay<X>
    {
        private INestedDesignerHost m_host = null;
        private INestedDesignerControl<X> m_target = null;
        private string m_NullDisplay = "";
        /// <summary>
        /// Pairs of key and display string, sorted by display string. BindTo and PaintTarget look
        /// values up in this same list, so entries removed by the exclusion constructor can never
        /// be shown or matched.
        /// </summary>
        private List<KeyValuePair<E, string>> m_ListSource = null;
        /// <summary>
        /// True only while the text is being set from the target, so TextBox_TextChanged does not
        /// write that text back.
        /// </summary>
        private bool m_isBinding = false;
        /// <summary>
        /// Turns the selected E into the X value stored in the target.
        /// </summary>
        private Func<E, X> f_ValueMap = null;

        /// <summary>
        /// These hide the base members as read-only; DropDownStyle always reports DropDownList,
        /// whatever the base holds.
        /// </summary>
        public new string ValueMember    { get { return base.ValueMember; } }
        public new string DisplayMember  { get { return base.DisplayMember; } }
        public new ComboBoxStyle DropDownStyle { get { return ComboBoxStyle.DropDownList; } }
        /// <summary>
        /// The getter returns a bold copy of the base Font whenever the bound target's host
        /// designer is dirty; otherwise, or when unbound, it returns the base Font.
        /// </summary>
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
        #region Constructors

        public NDOEnumSelector(INestedDesignerHost host, Func<E,X> inputMap, string nullDisplay)
        {
            m_host = host;
            f_ValueMap = inputMap;
            m_NullDisplay = nullDisplay;
            m_ListSource = YourSiteExplorer.Controls.NestedDesignerHost.NDUtility.BuildEnumTranslationSet<E>().OrderBy(kvp => kvp.Value).ToList();

            base.DropDownStyle = ComboBoxStyle.DropDownList;


            // "Value" and "Key" name the KeyValuePair properties, so the display shows the string
            // and SelectedValue is the E key.
            base.DisplayMember = "Value";
            base.ValueMember = "Key";
            this.DataSource = m_ListSource;
            // Changes are taken from the inner TextBox, so every text change, including one set in
            // code, reaches the handler.
            this.TextBox.TextChanged += TextBox_TextChanged;
            base.DropDownStyle = ComboBoxStyle.DropDownList;

        }
        /// <summary>
        /// Runs the main constructor, then removes every entry whose key has the same ToString as
        /// an excluded value. An empty list removes nothing, and a duplicate in it has no further
        /// effect. DataSource is assigned again so that the list shows the trimmed entries.
        /// </summary>
        public NDOEnumSelector(INestedDesignerHost host,Func<E, X> inputMap, string nullDisplay, List<E> toExclude) : this(host,inputMap,nullDisplay)
        {
            foreach (E e in toExclude)
            {
                m_ListSource.RemoveAll(kvp => kvp.Key.ToString() == e.ToString());
            }
            this.DataSource = m_ListSource;
        }
        #endregion
        #region Control Event Handling

        /// <summary>
        /// Writes back only when bound and not binding. A selected key is mapped by f_ValueMap.
        /// With nothing selected, default(X) is written, which is null for a reference type.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (Target != null)
            {
                if (!m_isBinding)
                {
                    if (this.SelectedValue != null)
                    {
                        // The cast holds because ValueMember is "Key", so SelectedValue is an E.
                        Target_Typed.BindingValue = f_ValueMap.Invoke((E)this.SelectedValue);
                    }
                    else Target_Typed.BindingValue = default(X);
                }
            }
        }
        /// <summary>
        /// After the base reacts to the new binding context, the target's text is shown again,
        /// under m_isBinding so that it is not written back.
        /// </summary>
        protected override void OnBindingContextChanged(EventArgs e)
        {
            m_isBinding = true;
            base.OnBindingContextChanged(e);
            if (m_target != null)
            {
                // DefaultIfEmpty keeps FirstOrDefault working on an empty list. A null
                // BindingValue, or one with no matching key, yields the default pair, whose Value
                // is null.
                this.TextBox.Text = m_ListSource.DefaultIfEmpty(default(KeyValuePair<E,string>)).FirstOrDefault(k => m_target.BindingValue != null && k.Key.ToString() == m_target.BindingValue.ToString()).Value;
            }
            m_isBinding = false;
        }
        private bool disposed = false;
        /// <summary>
        /// The flag makes a second call do nothing. The render clone and the font made for it are
        /// released only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
                if (disposing && m_Render_Clone != null)
                {
                    m_Render_Clone.Dispose();
                    m_Render_Clone = null;
                }
                if (disposing && m_Render_Font != null)
                {
                    m_Render_Font.Dispose();
                    m_Render_Font = null;
                }
                base.Dispose(disposing);
            }
        }
        #endregion
        #region INestedDesignerHostOverlay (Required Interface Definition and nothing else)
        private NDOEnumSelector<E, X> m_Render_Clone = null;
        private Font m_Render_Font = null;
        /// <summary>
        /// Both properties return the same target, untyped and typed.
        /// </summary>
        public INestedDesignerControl Target { get { return m_target; } }
        public INestedDesignerControl<X> Target_Typed { get { return m_target; } }
        public INestedDesignerHost Host { get { return m_host; } }

        public virtual Size RenderSize { get { return Bounds.Size; } }
        /// <summary>
        /// The untyped overloads cast to the X-typed interface, so a target of another type throws
        /// InvalidCastException.
        /// </summary>
        public virtual void PaintTarget(INestedDesignerControl target, PaintEventArgs tArgs)
        {
            PaintTarget((INestedDesignerControl<X>)target, tArgs);
        }
        public virtual void BindTo(INestedDesignerControl target)
        {
            BindTo((INestedDesignerControl<X>)target);
        }

        /// <summary>
        /// Paints a target that is not bound to this control. The clone is built once with the same
        /// map and null text, and is reused for every later paint.
        /// </summary>
        public virtual void PaintTarget(INestedDesignerControl<X> target, PaintEventArgs tArgs)
        {
            if (m_Render_Clone == null)
            {
                m_Render_Clone = new NDOEnumSelector<E, X>(this.Host, f_ValueMap, m_NullDisplay)
                {
                    AllowNewText = true
                };
                m_Render_Clone.Size = this.Size;
                m_Render_Clone.Style = this.Style;
            }
            // A key matching the binding value shows its display string; a null or unmatched value
            // shows m_NullDisplay.
            if (target.BindingValue != null && m_ListSource.Any(kvp => kvp.Key.ToString() == target.BindingValue.ToString()) )
            {
                m_Render_Clone.TextBox.Text = m_ListSource.First(kvp => kvp.Key.ToString() == target.BindingValue.ToString()).Value;
            }
            else
            {
                m_Render_Clone.TextBox.Text = m_NullDisplay;
            }

            bool isDirty = target.HostNestedDesigner.isDirty;
            FontStyle fs = isDirty ? FontStyle.Bold : FontStyle.Regular;
            // A Font equal to the current one is not taken by the control, so a new one is made
            // only when the style changes, and the one it replaces is disposed.
            if (m_Render_Clone.Font.Style != fs)
            {
                Font oldRenderFont = m_Render_Font;
                m_Render_Font = new Font(m_Render_Clone.Font,fs);
                m_Render_Clone.Font = m_Render_Font;
                if (oldRenderFont != null) oldRenderFont.Dispose();
            }
            int height = this.RenderSize.Height;
            DetermineHeightsBasedOnFont(tArgs.Graphics, ref height);
            // The clone takes this control's size, is drawn into a bitmap of RenderSize, and that
            // bitmap is drawn clipped to the paint region and then disposed.
            m_Render_Clone.Size = this.Size;
            Bitmap bmp = new Bitmap(this.RenderSize.Width, this.RenderSize.Height);
            m_Render_Clone.DrawToBitmap(bmp, new Rectangle(Point.Empty, this.RenderSize));
            tArgs.Graphics.DrawImageUnscaledAndClipped(bmp, tArgs.ClipRectangle);
            bmp.Dispose();
        }

        /// <summary>
        /// Sets the target first, so the Font getter and the handlers see it. m_isBinding surrounds
        /// the text change so that the value just read is not written back.
        /// </summary>
        public virtual void BindTo(INestedDesignerControl<X> target)
        {
            m_isBinding = true;
            m_target = target;
            this.Font = new Font(this.Font,target.HostNestedDesigner.isDirty ? FontStyle.Bold : FontStyle.Regular);
            // A null BindingValue matches no entry, so the text becomes the default pair's Value.
            this.TextBox.Text = m_ListSource.DefaultIfEmpty(default(KeyValuePair<E, string>)).FirstOrDefault(k => target.BindingValue != null && k.Key.ToString() == target.BindingValue.ToString()).Value;
            m_isBinding = false;
        }
        #endregion
    }
}
