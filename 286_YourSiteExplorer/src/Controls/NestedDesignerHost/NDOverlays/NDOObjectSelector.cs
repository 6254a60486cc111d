using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.NestedDesignerHost;
using YourSiteExplorer.NestedDesignerHost.Interfaces;
using jaltaRen.Configuration.BusinessObjects;
using Csla.Core;

namespace YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays
{
    /// <summary>
    /// A base overlay that is able to mimic the behaviors that are found in a textbox standard overlay in addition to being able to bring up
    /// a dropdown control which will be designed to select values from business objects to insert into the expression
    /// </summary>
    public class NDOObjectSelector<O, X> : ComboDropDown, INestedDesignerHostOverlay<X>
    {
        #region Constructor
        /// <summary>
        /// The constructor for this overlay is able to take a map of possible dropdowns that can appear given various runtime conditions which
        /// are outlined in the value selector delegates.  This constructor is also able to take a display map which will be used to render the expressions textually.
        /// </summary>
        /// <param name="host">The Host control this is installed within</param>
        /// <param name="displayMap">An expression which will translate an expression value of this type into a string representation for displaying purposes</param>
        /// <param name="unBox">Transforms the unboxed version of the expression (not serialization) and result in a strongly typed version of this.
        /// This delegate will only be used if the type passed in for an expression is an implicitly casting from O.  If you are composing the expression as a tree
        /// and the root node is passed to the designer, you must not pass nulls here and simply cast the object parameter to O.
        /// </param>
        /// <param name="box">The inverse of an unBox, this takes the concrete representation of this expression type and boxes it into a generic object.  In the case where type
        /// O is implicitly castable to X, you may pass null here as it will not be consulted.
        /// </param>
        /// <param name="dropDownValueSelectorInfo">This map has the key as string which is a runtime generatable expression property which will result in a certain control
        /// being rendered.  The dictionary maps the execution flow of the value selector when you press a button in the control that will either dropdown a valueselector, entitycollectionselector
        /// or do any other task you wish with the current overlays value.  The first item in the tuple is a Func which will produce an instance of the control which will ultimately be inserted
        /// inside of the dropdown used for this overlay.  This control will be instantiated ONCE and re-used thereafter.  You must design a value selector per current overlay object type.
        /// The second item is a delegate which will extract the current value from the control created in item 1.  By parametrizing the creation of the control, you may create controls
        /// with various behaviors.  Put differently, you can create a valueselector with a specific step set for this overlay, or another valueselector with no limits of step specified.
        /// Finally, the third item is a function which will take the control created from tuple.item1 and insert it with the defined business object Y.
        /// This will allow you to maintain control over what happens when the value selector is entered.
        /// </param>
        /// <param name="dropDownEntitySelectorInfo">This map has the key as string which is a runtime generatable expression property which will result in a certain control
        /// being rendered.  The dictionary maps the execution flow of the value selector when you press a button in the control that will dropdown an entitycollectionselector.
        /// This tuple has a first item which defines the collection the entitycollectionselector should filter against at design time.  The second item is a list of any
        /// WhereInfo objects you wish to apply filter conditions on.  The third item is a List of IPropertyInfo properties belonging to the collection type passed
        /// in tuple.item1.  Each of these properties will be displayed top to bottom in the same order as they appear in this list.  The fourth item is a delegate which will extract
        /// the current value from the control created in item 1.  By parametrizing the creation of the control, you may create controls
        /// with various behaviors.  Put differently, you can create a valueselector with a specific step set for this overlay, or another valueselector with no limits of step specified.
        /// Finally, the fifth item is a function which will take the control created from tuple.item1 and insert it with the defined business object Y.
        /// This will allow you to maintain control over what happens when the value selector is entered.
        /// </param>
        /// <param name="infoValueMatch">This delegate will return the unique instance of this expression type. This overlay will be created once (when first used in an expression),
        /// and it will be reused whenever the same type (defined by X) is used in various places inside of the expression.  In order to disambiguate this overlay from all other overlays
        /// being hosted, it is safe to pass a delegate that will return the instance information of the overlay being changed.  This guarantees that all instances of this control
        /// will respond propertly when they are changed.</param>
        public NDOObjectSelector(INestedDesignerHost host,
                                Func<O, string> displayMap,
                                Func<X, O> unBox,
                                Func<O, X> box,
                                Dictionary<string, 
                                    Tuple<
                                        Func<Control>, 
                                        Func<Control, O>, 
                                        Action<Control, O>>> dropDownValueSelectorInfo,
                                Dictionary<string, 
                                    Tuple<
                                        IEntityCollection, 
                                        List<WhereInfo>,
                                        List<IPropertyInfo>,
                                        Func<Control, O>,
                                        Action<Control, O>>> dropDownEntitySelectorInfo,
                                Func<O, string> infoValueMatch)
        {
            // O is the form used while editing and X is the form stored on the target. unBox and
            // box convert between them.
            this.m_host = host;
            this.f_DisplayMap = displayMap;
            this.f_UnBox = unBox;
            this.f_Box = box;
            // Both maps are copied entry by entry, so later changes to the caller's dictionaries
            // do not reach this overlay. A null argument throws when its keys are read.
            d_EntitySelectorInfo = new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>, Func<Control, O>, Action<Control, O>>>();
            d_ValueSelectorInfo = new Dictionary<string, Tuple<Func<Control>, Func<Control, O>, Action<Control, O>>>();
            this.f_InfoValueMatch = infoValueMatch;
            // Sets the base style; the DropDownStyle property below always reports DropDownList to
            // match.
            base.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (var v in dropDownEntitySelectorInfo.Keys)
            {
                d_EntitySelectorInfo.Add(v, dropDownEntitySelectorInfo[v]);
            }
            foreach (var v in dropDownValueSelectorInfo.Keys)
            {
                d_ValueSelectorInfo.Add(v, dropDownValueSelectorInfo[v]);
            }
            // Stops the popup from handling dialog keys.
            this.PopupContainer.IgnoreDialogKey = true;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the dropdownstyle for this COntrol as it is a special case as this control cannot support any other dropdownstyle
        /// OTHER than ComboBoxStyle.DropDownList
        /// </summary>
        public ComboBoxStyle DropDownStyle
        {
            get
            {
                return ComboBoxStyle.DropDownList;
            }
        }

        /// <summary>
        /// Teh font that is used to render the look of this textbox.  If the target is dirty, it is rendered Bold, otherwise, 
        /// it will be rendered with the currently set font until a new font is provided.
        /// <seealso cref="System.Windows.Forms.Control.Font"/>
        /// </summary>
        public override Font Font
        {
            // The bold Font is built once per base font while the host designer is dirty, and is
            // reused on later reads.
            get
            {
                if (this.Target != null && this.Target.HostNestedDesigner.isDirty)
                {
                    if (m_BoldFont == null || m_BoldFontSource != base.Font)
                    {
                        m_BoldFontSource = base.Font;
                        m_BoldFont = new Font(base.Font, FontStyle.Bold);
                    }
                    return m_BoldFont;
                }
                return base.Font;
            }
            set { base.Font = value; }
        }

        /// <summary>
        /// The target control we are dealing with wrapped in an INestedDesignerControl for accessing generic properties
        /// </summary>
        public INestedDesignerControl Target
        {
            get { return this.Target_Typed; }
        }

        /// <summary>
        /// The target control we are dealing with in its strongly typed version
        /// </summary>
        public INestedDesignerControl<X> Target_Typed { get; private set; }

        /// <summary>
        /// The host that this overlay is currently inside of
        /// </summary>
        public INestedDesignerHost Host
        {
            get { return this.m_host; }
        }

        /// <summary>
        /// The size of the overlay.  It is set to the GRid's models bounds.
        /// </summary>
        public virtual Size RenderSize
        {
            get { return this.Bounds.Size; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The method that performs the painting operations from the host's cell factory.
        /// </summary>
        /// <param name="target">The currently painting target</param>
        /// <param name="tArgs">The paint event args that the host is wilking to allow the cell editor to paint into.</param>
        public virtual void PaintTarget(INestedDesignerControl target, PaintEventArgs tArgs)
        {
            // Throws InvalidCastException if target is not an INestedDesignerControl<X>.
            PaintTarget((INestedDesignerControl<X>)target, tArgs);
        }

        /// <summary>
        /// Responsible for binding a GRid Target to this control
        /// </summary>
        /// <param name="target">The nested grid target to bind this control to</param>
        public virtual void BindTo(INestedDesignerControl target)
        {
            BindTo((INestedDesignerControl<X>)target);
        }

        /// <summary>
        /// the strongly typed version of the bind to method
        /// </summary>
        /// <param name="target"></param>
        public virtual void BindTo(INestedDesignerControl<X> target)
        {
            // isBinding is set while the text is pushed in, so OnPopupClosed does not write the
            // value back to the target during a bind.
            isBinding = true;
            this.Target_Typed = target;
            this.TextBox.Font = this.Font;
            this.TextBox.Text = GetDisplayText(target.BindingValue);
            isBinding = false;
        }

        /// <summary>
        /// the strongly typed version of PaintTarget.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="tArgs"></param>
        public virtual void PaintTarget(INestedDesignerControl<X> target, PaintEventArgs tArgs)
        {
            // A single offscreen ComboDropDown is shared by every target this overlay paints. It
            // is created on first paint with this control's current size, style and enabled state,
            // and only its size is refreshed later.
            if (m_Render_Clone == null)
            {
                this.m_Render_Clone = new ComboDropDown()
                {
                    Size = this.Size,
                    Style = this.Style,
                    Enabled = this.Enabled
                };
            }
            m_Render_Clone.TextBox.Text = GetDisplayText(target.BindingValue);
            bool textboxBold = target.HostNestedDesigner.isDirty;
            // The font is replaced only when its style must change, regular or bold depending on
            // whether the target's designer is dirty.
            FontStyle renderStyle = textboxBold ? FontStyle.Bold : FontStyle.Regular;
            if (m_Render_Clone.Font.Style != renderStyle)
            {
                Font previousRenderFont = m_RenderFont;
                m_RenderFont = new Font(m_Render_Clone.Font, renderStyle);
                m_Render_Clone.Font = m_RenderFont;
                if (previousRenderFont != null)
                    previousRenderFont.Dispose();
            }
            int mHeight = this.RenderSize.Height;
            // mHeight is passed by reference, but its result is not used after this call.
            base.DetermineHeightsBasedOnFont(tArgs.Graphics, ref mHeight);
            m_Render_Clone.Size = this.Size;
            // The clone is drawn into a bitmap the size of RenderSize, which is then drawn clipped
            // to the paint area. The bitmap is disposed straight after, and it is not disposed if
            // drawing throws.
            Bitmap rendered = new Bitmap(this.RenderSize.Width, this.RenderSize.Height);
            m_Render_Clone.DrawToBitmap(rendered, new Rectangle(Point.Empty, this.RenderSize));
            tArgs.Graphics.DrawImageUnscaledAndClipped(rendered, tArgs.ClipRectangle);
            rendered.Dispose();
        }

        /// <summary>
        /// Override for onbefore popup.  This method replicates a behavior for mimmicing the pop-up window, uses delegates passed into the constructor of this overlay to determine
        /// which type of value selector should replace the base controls popupcontrol, registers for events, and renders the pop up window seamlessly.
        /// </summary>
        protected override void OnBeforePopup()
        {
            // Runs on every opening. Each value-selector factory in Item1 is invoked again and a
            // new CUCObjectSelector is built each time, so one opening gets fresh controls.
            base.OnBeforePopup();
            if (this.Target != null)
            {
                Dictionary<string, Tuple<Control, Func<Control, O>, Action<Control, O>>> valueSelectorInfo =
                    d_ValueSelectorInfo.ToDictionary(tuple => tuple.Key, tuple => new Tuple<Control, Func<Control, O>, Action<Control, O>>(tuple.Value.Item1.Invoke(), tuple.Value.Item2, tuple.Value.Item3));
                // Only copies the entity-selector entries into new tuples. The collection and the
                // lists inside them are still shared.
                Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>, Func<Control, O>, Action<Control, O>>> entitySelectorInfo = d_EntitySelectorInfo.ToDictionary(tuple => tuple.Key, tuple => new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>, Func<Control, O>, Action<Control, O>>(tuple.Value.Item1, tuple.Value.Item2, tuple.Value.Item3, tuple.Value.Item4, tuple.Value.Item5));
                CUCObjectSelector<O> valueSelector = new CUCObjectSelector<O>(valueSelectorInfo, entitySelectorInfo, f_InfoValueMatch);
                // These handlers are attached to each new selector and are detached from the
                // one it replaces, which is then disposed.
                valueSelector.Added += CUCObjectSelector_Added;
                valueSelector.LeaveUserControl += CUCObjectSelector_LeaveUserControl;
                // The selector starts from the target's current value, converted by unBox.
                valueSelector.Value = this.f_UnBox(this.Target_Typed.BindingValue);
                CUCObjectSelector<O> previousSelector = this.PopupControl as CUCObjectSelector<O>;
                if (previousSelector != null)
                {
                    previousSelector.Added -= CUCObjectSelector_Added;
                    previousSelector.LeaveUserControl -= CUCObjectSelector_LeaveUserControl;
                }
                this.PopupControl = valueSelector;
                if (previousSelector != null && previousSelector != valueSelector)
                    previousSelector.Dispose();
                // The drop-down width follows the selector's preferred width, which differs by
                // selector.
                this.DropDownWidth = valueSelector.DropDownSizePreferred.Width;
            }
        }

        /// <summary>
        /// Override for OnPopupClosed.  This method is used by this overlay to extract the value from the CUCObjectSelector and insert it into the overlays target
        /// appropriately.
        /// </summary>
        /// <param name="e">The popup closed eventargs containing information about the pop-up window closing event</param>
        protected override void OnPopupClosed(PopupClosedEventArgs e)
        {
            base.OnPopupClosed(e);
            // Only a Done close writes back. The isBinding check stops a re-entrant write, such as
            // the one triggered from CUCObjectSelector_Added.
            if (e.PopupCloseType == PopupCloseType.Done && this.Target != null && !isBinding)
            {
                isBinding = true;
                // The cast assumes PopupControl was set by OnBeforePopup. That always holds while
                // Target is non-null at the time the popup opens.
                O selectedItem = ((CUCObjectSelector<O>)this.PopupControl).Value;
                // box is called when given; otherwise the value is cast from O to X.
                this.Target_Typed.BindingValue = f_Box != null ? f_Box.Invoke(selectedItem) : (X)(object)selectedItem;
                this.TextBox.Text = GetDisplayText(this.Target_Typed.BindingValue);
                isBinding = false;
            }
        }

        /// <summary>
        /// Every time the window appears, it is necessary to get the currently up to date display text for this value.
        /// This is necessary so that the overlay can recieve changes that the value selectors will provide to it and show them correctly to the user.
        /// </summary>
        /// <param name="bindingValue"></param>
        /// <returns></returns>
        protected virtual string GetDisplayText(X bindingValue)
        {
            // Both delegates run on every call, and unBox gets the raw stored value, which may be
            // null.
            return f_DisplayMap(f_UnBox(bindingValue));
        }

        /// <summary>
        /// Triggered on first binding of this overlay.  Masks binding while the base handles the change.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBindingContextChanged(EventArgs e)
        {
            // Masks write-backs while the base class handles the binding-context change.
            isBinding = true;
            base.OnBindingContextChanged(e);
            isBinding = false;
        }

        /// <summary>
        /// Standard overload.  This prevents these overlays from being disposed twice.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Guards against a second Dispose call reaching the base.
            if (this.disposed)
                return;
            this.disposed = true;
            base.Dispose(disposing);
            if (disposing)
            {
                if (m_Render_Clone != null)
                    m_Render_Clone.Dispose();
                if (m_RenderFont != null)
                    m_RenderFont.Dispose();
                if (m_BoldFont != null)
                    m_BoldFont.Dispose();
            }
        }
        #endregion

        #region EventHandlers
        private void CUCObjectSelector_Added(object sender, EventArgs e)
        {
            if (this.Target != null)
            {
                // An Added event from the selector is treated as a completed selection: the value
                // is written back first, then the popup is hidden.
                this.OnPopupClosed(new PopupClosedEventArgs(PopupCloseType.Done));
                this.HidePopup();
            }
        }

        private void CUCObjectSelector_LeaveUserControl(object sender, EventArgs e)
        {
            // Leaving the selector only hides the popup; whether the value is kept depends on the
            // close type the base passes to OnPopupClosed.
            this.HidePopup();
        }
        #endregion

        #region Fields
        /// <summary>
        /// A object used as a stub to represent the visual last checked GUI state of this object on the desing surface
        /// </summary>
        protected ComboDropDown m_Render_Clone;

        private Font m_RenderFont;

        private Font m_BoldFont;

        private Font m_BoldFontSource;

        /// <summary>
        /// This map contains the set of entityselectors that will appear given the current state of expression being edited
        /// by this overlay
        /// </summary>
        private readonly Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>, Func<Control, O>, Action<Control, O>>> d_EntitySelectorInfo;

        /// <summary>
        /// This map contains the set of valueselectors that will appear given the current state of the expression being edited
        /// by this overlay
        /// </summary>
        private readonly Dictionary<string, Tuple<Func<Control>, Func<Control, O>, Action<Control, O>>> d_ValueSelectorInfo;

        /// <summary>
        /// This expression is the functional delegate which will convert this overlay's backing value into display text.
        /// </summary>
        private readonly Func<O, string> f_DisplayMap;

        /// <summary>
        /// This Func gets passed into the constructor to determine which value selector this overlay should be displaying.  This delegate will be used the very first time
        /// the drop down is initialized.
        /// </summary>
        private readonly Func<O, string> f_InfoValueMatch;

        /// <summary>
        /// The host we are performing binder work for.
        /// </summary>
        private readonly INestedDesignerHost m_host;

        /// <summary>
        /// This is the delegate used to box the type O into its serialization form.  This field will not be consulted if X is inherited by O or is of identical type.
        /// </summary>
        protected Func<O, X> f_Box;

        /// <summary>
        /// This is the delegate used to translate type X into its composition form.  This field will not be consulted if O is assignable from X or is of identical type.
        /// </summary>
        protected Func<X, O> f_UnBox;

        /// <summary>
        /// A bool that will mask the underlying events firing when the databinding operation takes place
        /// </summary>
        private bool isBinding;

        /// <summary>
        /// Masks the underlying events firing when this Host is disposed
        /// </summary>
        private bool disposed;
        #endregion
    }
}
