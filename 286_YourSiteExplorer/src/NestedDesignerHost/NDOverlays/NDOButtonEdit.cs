/*
 * Provides overlay controls that display a nested-designer target and edit it: a button edit, a
 * combo drop-down, a combo whose popup is a CellUserControl, and a Guid entity selector with a
 * browse button. BindTo stores the target, and the combo and selector overlays also copy its
 * BindingValue into their text. Edits flow back by assigning the target's BindingValue.
 * PaintTarget draws a target without binding to it: a lazily built render clone receives the
 * target's value, is drawn to a temporary bitmap, and that bitmap is copied into the paint
 * graphics. The host designer's isDirty flag, or for the plain combo an IEntity DataSource's
 * IsDirty, makes the font bold.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using YourSiteExplorer.NestedDesignerHost.Interfaces;
using System.Drawing;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.Common;
using jaltaRen.CustomControls;
using jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.NestedDesignerHost.NDOverlays
{
    /// <summary>
    /// Button-edit overlay whose BindTo does not load the target's value into its own text. Only
    /// PaintTarget shows the value, through the render clone.
    /// </summary>
    public class NDOButtonEdit<X> 
        : ButtonEdit, INestedDesignerHostOverlay<X>
    {
        #region Member_Data
        /// <summary>
        /// Supplied once by the constructor and passed on to every render clone.
        /// </summary>
        private INestedDesignerHost m_host;
        /// <summary>
        /// Null until BindTo runs. It is protected so that subclasses overriding BindTo can assign
        /// it without calling the base method.
        /// </summary>
        protected INestedDesignerControl<X> m_target;
        /// <summary>
        /// Intialized to render clones in the architecture
        /// </summary>
        protected NDOButtonEdit<X> m_Render_Clone;
        #endregion
        #region Constuctor/Desctructor/Disposer
        /// <summary>
        /// default Constructor
        /// </summary>
        /// <param name="host"></param>
        public NDOButtonEdit(INestedDesignerHost host)
        {
            m_host = host;
            Padding = System.Windows.Forms.Padding.Empty;
        }
        #endregion
        #region Properties
        /// <summary>
        /// The object that will be assigned to this overlay
        /// </summary>
        public INestedDesignerControl Target
        {
            get
            {
                // Returns null until BindTo has assigned a target.
                return m_target;
            }
        }
        /// <summary>
        /// Same as Target But Strongly Typed
        /// </summary>
        public INestedDesignerControl<X> Target_Typed
        {
            get
            {
                return m_target;
            }
        }
        /// <summary>
        /// The Host Object of this Overlay
        /// </summary>
        public INestedDesignerHost Host
        {
            get
            {
                return m_host;
            }
        }
        /// <summary>
        /// Get the Expected Render Size of the control
        /// </summary>
        public Size RenderSize
        {
            get
            {
                // Taken from Bounds, so a render always uses the overlay's current size;
                // PaintTarget sizes its bitmap from this value.
                return Bounds.Size;
            }
        }
        #endregion
        public virtual void BindTo(INestedDesignerControl<X> target)
        {
            // Removes any WinForms data bindings left from the previous target before switching to
            // the new one.
            DataBindings.Clear();
            m_target = target;
            // Builds a new Font from the current one with only the style changed: bold while the
            // host designer is dirty, regular otherwise.
            Font = new Font(Font, target.HostNestedDesigner.isDirty ? FontStyle.Bold : FontStyle.Regular);
        }
        /// <summary>
        /// Untyped version of Paint Target
        /// </summary>
        /// <param name="target"></param>
        /// <param name="tArgs"></param>
        public virtual void PaintTarget(INestedDesignerControl target, PaintEventArgs tArgs)
        {
            // Throws InvalidCastException when the target does not implement
            // INestedDesignerControl<X>.
            PaintTarget((INestedDesignerControl<X>)target, tArgs);
        }
        /// <summary>
        /// Untyped version of Bind To
        /// </summary>
        /// <param name="target"></param>
        public virtual void BindTo(INestedDesignerControl target)
        {
            // Same cast rule as the untyped PaintTarget; a target of the wrong type throws
            // InvalidCastException.
            BindTo((INestedDesignerControl<X>)target);
        }
        /// <summary>
        /// Primary render code. This is what will be called upon a target's repaint event.
        /// If the system is render-only, this is the only method that will get called in 
        /// this instance.
        /// </summary>
        /// <param name="target"></param>
        public virtual void PaintTarget(INestedDesignerControl<X> target, PaintEventArgs tArgs)
        {
            // The clone is created once, with this overlay's size at that moment, and reused for
            // every later paint. It is only ever drawn to a bitmap.
            if (m_Render_Clone == null) { m_Render_Clone = new NDOButtonEdit<X>(Host) { Size = this.Size }; }
            // A null BindingValue shows as empty text, as in NDOComboDropDown.
            m_Render_Clone.TextBox.Text = null != target.BindingValue ? target.BindingValue.ToString() : string.Empty;
            int height = RenderSize.Height ;
            DetermineHeightsBasedOnFont(tArgs.Graphics, ref height); //height
            // The clone is resized on each paint so that it still matches the overlay after the
            // overlay has been resized.
            m_Render_Clone.Size = Size;
            // If RenderSize has a zero width or height, the Bitmap constructor throws
            // ArgumentException.
            Bitmap cloneImg = new Bitmap(RenderSize.Width, RenderSize.Height);
            m_Render_Clone.DrawToBitmap(cloneImg, new Rectangle(Point.Empty, RenderSize));
            // Draws the bitmap unscaled at the clip rectangle's top-left corner, cut off at that
            // rectangle's size.
            tArgs.Graphics.DrawImageUnscaledAndClipped(cloneImg, tArgs.ClipRectangle);
            // The bitmap is created for each paint and disposed at once; only the clone is kept
            // between paints.
            cloneImg.Dispose();
        }
    }
    /// <summary>
    /// Combo overlay whose popup is a CellUserControl of type D, built on demand from the current
    /// value. Four delegates convert between V, the popup, boxed binding values and display text.
    /// </summary>
    public class NDOCellUserControl<V, D> : NDOComboDropDown<V>
        where D : CellUserControl
    {
        /// <summary>
        /// BindTo assigns this field directly, while the Value setter also writes it to the bound
        /// target.
        /// </summary>
        private V m_Value;
        private Func<V, D> f_GetDropDown;
        private Func<D, V> f_GetValue;
        private Func<object, V> f_UnboxValue;
        private Func<V, string> f_DisplayMap;

        protected V Value
        {
            get { return m_Value; }
            set
            {
                m_Value = value;
                // Display text always comes from f_DisplayMap, so the text box never shows the raw
                // value.
                this.Text = f_DisplayMap(m_Value);
                // The value is pushed back only once a target is bound; before BindTo the change
                // stays local.
                if (Target != null) { Target_Typed.BindingValue = m_Value; }
            }
        }
        public new Control PopupControl
        {
            get
            {
                return base.PopupControl;
            }
            set
            {
                base.PopupControl = value;
                // Keeps the drop-down exactly as wide as the assigned popup control.
                DropDownWidth = PopupControl.Size.Width;
            }
        }
        /// <summary>
        /// Defines the font of the overlay. Also is a trigger for IsDirty indicators.
        /// </summary>
        public override System.Drawing.Font Font
        {
            get
            {
                // While the host designer is dirty, each read returns a new bold Font, so the bold
                // style follows the dirty flag without BindTo having to set it.
                if (Target != null && Target.HostNestedDesigner.isDirty) { return new Font(base.Font, FontStyle.Bold); }
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        public NDOCellUserControl(INestedDesignerHost host, Func<V, D> getDropDown, Func<D, V> getValue, Func<object, V> unboxValue, Func<V, string> displayMap)
            : base(host)
        {
            f_GetDropDown = getDropDown;
            f_GetValue = getValue;
            f_UnboxValue = unboxValue;
            f_DisplayMap = displayMap;
            // List style, so the text is not typed in; new values arrive through the popup's Added
            // event.
            base.DropDownStyle = ComboBoxStyle.DropDownList;
        }
        protected override void OnBeforePopup()
        {
            base.OnBeforePopup();
            // A fresh popup is built from the current value each time the drop-down opens, so it
            // always starts from the stored value.
            PopupControl = f_GetDropDown(m_Value);
            DropDownWidth = PopupControl.Size.Width;
            (PopupControl as CellUserControl).Added += new EventHandler(NDOCellUserControl_Added);
            (PopupControl as CellUserControl).LeaveUserControl += new EventHandler(NDOCellUserControl_LeaveUserControl);
        }

        void NDOCellUserControl_LeaveUserControl(object sender, EventArgs e)
        {
            // Closes the popup without changing the value.
            HidePopup();
        }

        private void NDOCellUserControl_Added(object sender, EventArgs e)
        {
            // Reads the chosen value from the popup and routes it through the Value setter, which
            // updates both the text and the bound target.
            Value = f_GetValue(PopupControl as D);
            HidePopup();
        }
        public override void PaintTarget(INestedDesignerControl target, PaintEventArgs tArgs)
        {
            PaintTarget((INestedDesignerControl<V>)target, tArgs);
        }
        public override void BindTo(INestedDesignerControl target)
        {
            BindTo((INestedDesignerControl<V>)target);
        }
        public override void BindTo(INestedDesignerControl<V> target)
        {
            // The fields are assigned directly, not through Value, so binding displays the
            // target's value without writing it back. Bold styling is left to the Font getter.
            m_target = target;
            m_Value = target.BindingValue;
            TextBox.Text = f_DisplayMap(m_Value);
        }
        public override void PaintTarget(INestedDesignerControl<V> target, PaintEventArgs tArgs)
        {
            // The clone is a plain NDOComboDropDown with this control's size and styles but no
            // popup or delegates, so the display text is computed here.
            if (m_Render_Clone == null) { m_Render_Clone = new NDOComboDropDown<V>(Host) { Size = this.Size, Style = this.Style, DropDownStyle = this.DropDownStyle }; }
            // The raw binding value is converted with f_UnboxValue and then formatted with
            // f_DisplayMap.
            m_Render_Clone.TextBox.Text = f_DisplayMap(f_UnboxValue(target.BindingValue));
            bool Italics = target.HostNestedDesigner.isDirty;
            FontStyle fs = Italics ? FontStyle.Bold : FontStyle.Regular;
            // The style is set again on each paint because the reused clone keeps whatever font
            // the previous paint gave it.
            m_Render_Clone.Font = new Font(m_Render_Clone.Font, fs);
            int height = RenderSize.Height;
            DetermineHeightsBasedOnFont(tArgs.Graphics, ref height);
            m_Render_Clone.Size = Size;
            Bitmap cloneImg = new Bitmap(RenderSize.Width, RenderSize.Height);
            m_Render_Clone.DrawToBitmap(cloneImg, new Rectangle(Point.Empty, RenderSize));
            tArgs.Graphics.DrawImageUnscaledAndClipped(cloneImg, tArgs.ClipRectangle);
            cloneImg.Dispose();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base OnKeyDown is not called, so the KeyDown event is not raised for any key;
            // Return additionally has its key press suppressed.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
            }
        }
    }

    /// <summary>
    /// Combo drop-down overlay that shows a target's BindingValue as text. NDOCellUserControl
    /// reuses its fields, its clone and its paint sequence.
    /// </summary>
    public class NDOComboDropDown<X> 
        : ComboDropDown, INestedDesignerHostOverlay<X>
    {
        #region Member_Data
        private INestedDesignerHost m_host;
        /// <summary>
        /// Protected because NDOCellUserControl assigns it in its own BindTo.
        /// </summary>
        protected INestedDesignerControl<X> m_target;
        /// <summary>
        /// Intialized to render clones in the architecture
        /// </summary>
        protected NDOComboDropDown<X> m_Render_Clone;
        #endregion
        #region Constuctor/Desctructor/Disposer
        /// <summary>
        /// default Constructor
        /// </summary>
        /// <param name="host"></param>
        public NDOComboDropDown(INestedDesignerHost host)
        {
            m_host = host;
        }
        #endregion
        #region Properties
        /// <summary>
        /// The onject that will be used to hold and select the value for the combobox
        /// </summary>
        public new Control PopupControl
        {
            get
            {
                return base.PopupControl;
            }
            set
            {
                base.PopupControl = value;
                DropDownWidth = PopupControl.Size.Width;
            }
        }
        /// <summary>
        /// The object that will be assigned to this overlay
        /// </summary>
        public INestedDesignerControl Target
        {
            get
            {
                return m_target;
            }
        }
        /// <summary>
        /// Same as Target But Strongly Typed
        /// </summary>
        public INestedDesignerControl<X> Target_Typed
        {
            get
            {
                return m_target;
            }
        }
        /// <summary>
        /// The Host Object of this Overlay
        /// </summary>
        public INestedDesignerHost Host
        {
            get
            {
                return m_host;
            }
        }
        /// <summary>
        /// Get the Expected Render Size of the control
        /// </summary>
        public Size RenderSize
        {
            get
            {
                return Bounds.Size;
            }
        }
        #endregion

        /// <summary>
        /// Bind to an Object Type
        /// </summary>
        /// <param name="target"></param>
        public virtual void BindTo(INestedDesignerControl<X> target)
        {
            m_target = target;
            // A null binding value shows as empty text; any other value uses its ToString.
            string value = null != target.BindingValue ? target.BindingValue.ToString() : string.Empty;
            TextBox.Text = value;
            // Bold follows the host designer's isDirty flag; PaintTarget, by contrast, looks at
            // the DataSource.
            Font = new Font(Font, target.HostNestedDesigner.isDirty ? FontStyle.Bold : FontStyle.Regular);
        }

        /// <summary>
        /// whether the host is still trying to set the state of this form from its datasource
        /// </summary>
        public bool isBusy
        {
            // Always false; nothing in this class tracks loading.
            get { return false; }
        }

        /// <summary>
        /// Untyped version of Paint Target
        /// </summary>
        /// <param name="target"></param>
        /// <param name="tArgs"></param>
        public virtual void PaintTarget(INestedDesignerControl target, PaintEventArgs tArgs)
        {
            // Throws InvalidCastException when the target does not implement
            // INestedDesignerControl<X>.
            PaintTarget((INestedDesignerControl<X>)target, tArgs);
        }
        /// <summary>
        /// Untyped version of Bind To
        /// </summary>
        /// <param name="target"></param>
        public virtual void BindTo(INestedDesignerControl target)
        {
            // Same cast rule; a target of the wrong type throws InvalidCastException.
            BindTo((INestedDesignerControl<X>)target);
        }
        /// <summary>
        /// Primary render code. This is what will be called upon a target's repaint event.
        /// If the system is render-only, this is the only method that will get called in 
        /// this instance.
        /// </summary>
        /// <param name="target"></param>
        public virtual void PaintTarget(INestedDesignerControl<X> target, PaintEventArgs tArgs)
        {
            // Created once with the overlay's size, style, drop-down style and enabled state at
            // that time. Only the size is refreshed on later paints.
            if (m_Render_Clone == null) { m_Render_Clone = new NDOComboDropDown<X>(Host) { Size = this.Size, Style = this.Style, DropDownStyle = this.DropDownStyle, Enabled = this.Enabled }; }
            m_Render_Clone.TextBox.Text = null != target.BindingValue ? target.BindingValue.ToString() : string.Empty;

            // Bold depends on the DataSource's own IsDirty and is applied only when the DataSource
            // is an IEntity. Otherwise the clone keeps the font it had after the previous paint.
            if(target.HostNestedDesigner.DataSource is IEntity)
            {
                bool Italics = (target.HostNestedDesigner.DataSource as IEntity).IsDirty;
                FontStyle fs = Italics ? FontStyle.Bold : FontStyle.Regular;
                m_Render_Clone.Font = new Font(m_Render_Clone.Font,fs);
            }
            
            int height = RenderSize.Height;
            DetermineHeightsBasedOnFont(tArgs.Graphics, ref height);
            
            m_Render_Clone.Size = Size;
            Bitmap cloneImg = new Bitmap(RenderSize.Width, RenderSize.Height);
            // Renders the clone off-screen into a bitmap of RenderSize; the next line copies it to
            // the clip rectangle's origin.
            m_Render_Clone.DrawToBitmap(cloneImg, new Rectangle(Point.Empty, RenderSize));
            tArgs.Graphics.DrawImageUnscaledAndClipped(cloneImg, tArgs.ClipRectangle);
            cloneImg.Dispose();
        }
    }

    /// <summary>
    /// Button-edit overlay for a Guid-identified entity. Free text can be typed, and the browse
    /// button asks f_browseAction for a Guid. The inputMap and unBox delegates convert between X
    /// and Guid or string.
    /// </summary>
    public class NDOEntityBrowseSelector<X> : NDOButtonEdit<X>
    {
        #region Member_Data
        /// <summary>
        /// Mirrors Text on every text change.
        /// </summary>
        private string m_String_Entered;
        private Guid m_Guid_Selected;
        private Func<Guid, string> f_displayFunction;
        private Func<NDOEntityBrowseSelector<X>, Guid> f_browseAction;
        private Func<Guid, X> f_inputMap_Guid;
        private Func<string, X> f_inputMap_String;
        private Func<X, Guid> f_unBox_Guid;
        private Func<X, string> f_unBox_String;
        private bool m_AllowFreeEntry;
        /// <summary>
        /// True while browsing or binding; OnTextChanged then skips writing typed text to the
        /// target.
        /// </summary>
        private bool m_isBrowsing;
        private ButtonEditChildButton m_BrowseButton;
        #endregion
        #region Properties

        public Guid SelectedEntity
        {
            get { return m_Guid_Selected; }
            set
            {
                m_Guid_Selected = value;
                // Rewrites Text through the display function, which in turn raises OnTextChanged.
                this.Text = f_displayFunction(m_Guid_Selected);
            }
        }
        public string SelectedString
        {
            get { return m_String_Entered; }
            set { m_String_Entered = value; }
        }
        public bool AllowFreeEntry
        {
            get { return m_AllowFreeEntry; }
            set
            {
                m_AllowFreeEntry = value;
                // With free entry off, the text box is read-only and the browse button is the only
                // way to change the value.
                this.TextBox.ReadOnly = !m_AllowFreeEntry;
            }
        }
        public ButtonEditChildButton BrowseButton
        {
            get { return m_BrowseButton; }
        }
        /// <summary>
        /// Defines the font of the overlay. Also is a trigger for IsDirty indicators.
        /// </summary>
        public override System.Drawing.Font Font
        {
            get
            {
                if (Target != null && Target.HostNestedDesigner.isDirty) { return new Font(base.Font, FontStyle.Bold); }
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }
        #endregion
        public NDOEntityBrowseSelector(INestedDesignerHost host, Func<Guid, string> displayMap, Func<NDOEntityBrowseSelector<X>, Guid> browseAction, Func<Guid, X> inputMap_Guid, Func<string, X> inputMap_String, Func<X, Guid> unBox_Guid, Func<X, string> unBox_String)
            : base(host)
        {
            f_inputMap_Guid = inputMap_Guid;
            f_inputMap_String = inputMap_String;
            f_unBox_Guid = unBox_Guid;
            f_unBox_String = unBox_String;
            m_String_Entered = string.Empty;
            m_Guid_Selected = Guid.Empty;
            f_displayFunction = displayMap;
            f_browseAction = browseAction;
            // A combo-styled child button with no margin; its Click runs Browse.
            m_BrowseButton = new ButtonEditChildButton() { ButtonType = ButtonTypes.Combo, Margin = System.Windows.Forms.Padding.Empty };
            m_BrowseButton.Click += Browse;
            Buttons.Add(m_BrowseButton);

            TextBox.Margin = System.Windows.Forms.Padding.Empty;
            TextBox.BorderStyle = BorderStyle.None;
            // Editable by default; the setter also clears the text box's read-only flag.
            AllowFreeEntry = true;
        }
        private void Browse(object sender, EventArgs e)
        {
            // Guards OnTextChanged while the browse action runs, because the action receives this
            // control and may change its text.
            m_isBrowsing = true;
            // The field is set directly, so Text is refreshed only if the browse action itself
            // changed it.
            m_Guid_Selected = f_browseAction(this);
            // Maps the Guid to X and writes it to the bound target. Without a target, the choice
            // is kept only locally.
            if (Target != null) { Target_Typed.BindingValue = f_inputMap_Guid(m_Guid_Selected); }
            m_isBrowsing = false;
            
        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            m_String_Entered = this.Text;
            // Typed text is written back only when free entry is on, a target is bound, and the
            // change does not come from browsing or binding.
            if (!m_isBrowsing && AllowFreeEntry && Target != null)
            { Target_Typed.BindingValue = f_inputMap_String(m_String_Entered); }
        }
        
        public override void BindTo(INestedDesignerControl<X> target)
        {
            // Set first so that the text change from SelectedEntity does not write to a target; at
            // this point m_target still holds the previous target.
            m_isBrowsing = true;
            if(target.BindingValue != null)
            {
                // A Guid is unboxed and a string is parsed. A string that is not a Guid, such as
                // "abc", gives Guid.Empty, and so do null and any other type.
                if(target.BindingValue is Guid)
                {
                    SelectedEntity = f_unBox_Guid(target.BindingValue);
                }
                else if(target.BindingValue is string)
                {
                    Guid guid;
                    if(Guid.TryParse(target.BindingValue.ToString(), out guid))
                    {
                        SelectedEntity = guid;
                    }
                    else
                    {
                        SelectedEntity = Guid.Empty;
                    }
                }
                else
                {
                    SelectedEntity = Guid.Empty; // The type is not supported. 
                }
            }
            else
            {
                SelectedEntity = Guid.Empty; // we got nothing.
            }
            m_isBrowsing = false;
            // The target is assigned only after the value is shown. The text box then takes the
            // overridden Font, which is bold when the new target's host is dirty.
            m_target = target;
            this.TextBox.Font = Font;
        }
        public override void PaintTarget(INestedDesignerControl<X> target, PaintEventArgs tArgs)
        {
            // The clone gets no browse action because it is only drawn. It also has no target, so
            // its text changes write nowhere. Its size, style and free-entry settings are copied
            // once, at creation.
            if (m_Render_Clone == null) { m_Render_Clone = new NDOEntityBrowseSelector<X>(Host, f_displayFunction, null, f_inputMap_Guid, f_inputMap_String, f_unBox_Guid, f_unBox_String) { Size = this.Size,  UseVisualStyle = UseVisualStyle, ButtonStyle = ButtonStyle, AllowFreeEntry = AllowFreeEntry }; }
            
            Guid guidForDisplay;
            // Uses the same resolution as BindTo: a Guid is unboxed, a parseable string is
            // converted, and anything else, including null, becomes Guid.Empty.
            if(target.BindingValue is Guid)
            {
                guidForDisplay = f_unBox_Guid(target.BindingValue);
            }
            else if(target.BindingValue is string)
            {
                if(!Guid.TryParse(target.BindingValue.ToString(), out guidForDisplay))
                {
                    guidForDisplay = Guid.Empty;
                }
            }
            else
            {
                guidForDisplay = Guid.Empty;
            }
            (m_Render_Clone as NDOEntityBrowseSelector<X>).SelectedEntity = guidForDisplay;
            // Despite the variable name, a dirty host designer gives a bold font, applied to the
            // reused clone after it has been resized.
            bool Italics = target.HostNestedDesigner.isDirty;
            
            int height = RenderSize.Height;
            DetermineHeightsBasedOnFont(tArgs.Graphics, ref height);
            m_Render_Clone.Size = Size;

            FontStyle fs = Italics ? FontStyle.Bold : FontStyle.Regular;
            m_Render_Clone.Font = new Font(m_Render_Clone.Font, fs);
            
            Bitmap cloneImg = new Bitmap(RenderSize.Width, RenderSize.Height);
            m_Render_Clone.DrawToBitmap(cloneImg, new Rectangle(Point.Empty, RenderSize));
            
            tArgs.Graphics.DrawImageUnscaledAndClipped(cloneImg, tArgs.ClipRectangle);
            cloneImg.Dispose();
        }
    }
}
