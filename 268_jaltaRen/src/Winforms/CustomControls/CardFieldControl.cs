/*
 * A user control stands for one field on a card layout. Clicking selects it and gives it focus.
 * Dragging moves it, or resizes it through 10-pixel handle bands on its corners and edges, and
 * Delete asks a MainCard parent to remove it. OnMouseDown records the grabbed handle in mHitPoint
 * and mOffset, OnMouseMove applies the drag while mMouseDown is set, and OnMouseUp ends it.
 * OnPaint draws a preview chosen by FieldType. At run time, ICustomTypeDescriptor shows a property
 * grid only the properties that suit the current FieldType, with display names localized.
 * ConvertToCardField turns the settings into a CardField subclass.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;
using System.Resources;
using System.Collections.Generic;
using jaltaRen.Common;

namespace jaltaRen.WinForms.CustomControls
{
    [TypeConverter (typeof (OnlyBrowsableTypesConverter))]
    public class CardFieldControl : UserControl, ICustomTypeDescriptor
    {
        #region Members

        private readonly ResourceManager mResourceManager;

        /// <summary>
        /// Property names shown for each group of field types; GetBrowsableProperties picks one
        /// list. The entries must match this control's public property names exactly, since
        /// GetAllProperties compares them with PropertyDescriptor.Name. FieldType is in none of the
        /// lists, so it is hidden from the run-time grid.
        /// </summary>
        private readonly string[] mTextProperties = new[] {"Location", "Width", "Height", "Font", "ForeColor", "StringAlignment" };
        private readonly string[] mImageProperties = new[] { "Location", "Width", "Height" };
        private readonly string[] mDatetimeProperties = new[] { "Location", "Width", "Height", "Font", "ForeColor", "TimeFormat", "ShowLeadingZeros", "ShowDays" };
        private readonly string[] mConststringProperties = new[] { "Location", "Width", "Height", "Font", "ForeColor", "Constant" , "StringAlignment"};

        /// <summary>
        /// Drag state. mMouseDown is set by OnMouseDown and cleared by OnMouseUp. mHitPoint chooses
        /// which edges OnMouseMove changes. mOffset is only updated for Move: it is the cursor's
        /// distance from the control's upper-left corner, in screen coordinates.
        /// </summary>
        private bool mMouseDown = false;
        private EHitPoint mHitPoint = EHitPoint.UpperLeftCorner;
        private Size mOffset = Size.Empty;

        private readonly Container components;

        #endregion

        #region Constructors

        public CardFieldControl()
        {
            InitializeComponent();

            // Supplies the localized display names used in GetAllProperties, and the category name
            // used by BrowsableProperty.
            mResourceManager = jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.Strings.ResourceManager;

            // Selectable lets Focus succeed, so that Delete reaches OnKeyDown. The
            // double-buffering and user-paint styles cut flicker while the control is dragged.
            // ResizeRedraw repaints on every size change, because the whole preview is laid out
            // from ClientRectangle.
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle( ControlStyles.DoubleBuffer, true );
            this.SetStyle( ControlStyles.UserPaint, true );
            this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
            this.SetStyle (ControlStyles.ResizeRedraw, true);
        }

        #endregion

        #region ICustomTypeDescriptor

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // In the designer, the grid shows MainCard's properties; at run time it shows the list
            // filtered by field type.
            return this.DesignMode ? TypeDescriptor.GetProperties(typeof(MainCard), attributes) : GetAllProperties();
        }
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            return this.DesignMode ? TypeDescriptor.GetProperties(typeof(MainCard)) : GetAllProperties();
        }
        /// <summary>
        /// Returns the first descriptor in GetAllProperties order, which may be a non-browsable
        /// one. It returns null only when that collection is empty.
        /// </summary>
        public PropertyDescriptor GetDefaultProperty()
        {
            PropertyDescriptor property = null;

            PropertyDescriptorCollection properties = GetAllProperties();
            if (properties.Count > 0)
                property = properties[0];

            return property;
        }
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            // At run time no events are exposed to the grid.
            return this.DesignMode ? TypeDescriptor.GetEvents(typeof(MainCard), attributes) : new EventDescriptorCollection(new EventDescriptor[0]);
        }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return this.DesignMode ? TypeDescriptor.GetEvents(typeof(MainCard)) : new EventDescriptorCollection(new EventDescriptor[0]);
        }
        /// <summary>
        /// This and the members below call TypeDescriptor with noCustomTypeDesc set to true. That
        /// makes the lookup skip this ICustomTypeDescriptor instead of calling back into it.
        /// </summary>
        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }
	    public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }
        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }
        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }
        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }
        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        #endregion

        #region Methods

        #region EventHandlers

        protected override void OnMouseDown( MouseEventArgs e )
        {
            base.OnMouseDown( e );

            // A locked control ignores clicks entirely: no selection, no drag.
            if( !mIsLocked )
            {
                if( !IsSelected )
                {
                    IsSelected = true;
                    // Focus is needed so that the Delete key is delivered to OnKeyDown.
                    Focus();
                }

                // Both points are in screen coordinates, so they can be compared directly. Parent
                // must be set. Each corner handle is a 10x10 square centred on the corner. Each
                // edge bar runs along its side, 10 wide, and leaves out the 5 pixels next to each
                // corner. Example: at screen (100,100), size 50x30, a click at (148,128) falls in
                // the lower-right square (145,125,10,10).
                Point aMouse = Cursor.Position;
                Point aUpperLeftPos = Parent.PointToScreen( Location );
                Rectangle aUpperLeftCorner = new Rectangle( aUpperLeftPos.X - 5, aUpperLeftPos.Y - 5, 10, 10 );
                Rectangle aUpperRightCorner = new Rectangle( aUpperLeftPos.X + Width - 5, aUpperLeftPos.Y - 5, 10, 10 );
                Rectangle aLowerLeftCorner = new Rectangle( aUpperLeftPos.X - 5, aUpperLeftPos.Y + Height - 5, 10, 10 );
                Rectangle aLowerRightCorner = new Rectangle( aUpperLeftPos.X + Width - 5, aUpperLeftPos.Y + Height - 5, 10, 10 );
                Rectangle aUpperBar = new Rectangle( aUpperLeftPos.X + 5, aUpperLeftPos.Y - 5, Width - 10, 10 );
                Rectangle aLowerBar = new Rectangle( aUpperLeftPos.X + 5, aUpperLeftPos.Y + Height - 5, Width - 10, 10 );
                Rectangle aLeftBar = new Rectangle( aUpperLeftPos.X - 5, aUpperLeftPos.Y + 5, 10, Height - 10 );
                Rectangle aRightBar = new Rectangle( aUpperLeftPos.X + Width - 5, aUpperLeftPos.Y + 5, 10, Height - 10 );

                if( aUpperLeftCorner.Contains( aMouse ) )
                    mHitPoint = EHitPoint.UpperLeftCorner;
                else if( aUpperRightCorner.Contains( aMouse ) )
                    mHitPoint = EHitPoint.UpperRightCorner;
                else if( aLowerLeftCorner.Contains( aMouse ) )
                    mHitPoint = EHitPoint.LowerLeftCorner;
                else if( aLowerRightCorner.Contains( aMouse ) )
                    mHitPoint = EHitPoint.LowerRightCorner;
                else if( aUpperBar.Contains( aMouse ) )
                    mHitPoint = EHitPoint.UpperBar;
                else if( aLowerBar.Contains( aMouse ) )
                    mHitPoint = EHitPoint.LowerBar;
                else if( aLeftBar.Contains( aMouse ) )
                    mHitPoint = EHitPoint.LeftBar;
                else if( aRightBar.Contains( aMouse ) )
                    mHitPoint = EHitPoint.RightBar;
                else
                {
                    // A click outside every handle band starts a move, not a resize.
                    mHitPoint = EHitPoint.Move;
                    // Storing the grab offset keeps the same point of the control under the cursor
                    // while it moves. Example: upper-left (100,100) with a click at (120,110)
                    // gives an offset of 20x10.
                    mOffset = new Size( aMouse.X - aUpperLeftPos.X, aMouse.Y - aUpperLeftPos.Y );
                }

                mMouseDown = true;
            }
        }
        protected override void OnMouseMove( MouseEventArgs e )
        {
            base.OnMouseMove( e );

            if( mMouseDown )
            {
                // Size and position are recomputed from the current Location and Size on each
                // move. No start values are kept, because each event already applied the previous
                // change.
                Point aMouse = Cursor.Position;
                Point aUpperLeftPos = Parent.PointToScreen( Location );

                int aWidthAdjustment = Width;
                int aHeightAdjustment = Height;
                Point aAdjustedPosition = aUpperLeftPos;

                if( mHitPoint == EHitPoint.UpperLeftCorner )
                {
                    // For left and top handles, the size grows by how far the cursor is past that
                    // edge, and the corner shifts by the same amount, so the opposite edge stays
                    // put. Example: left edge at 100, Width 50, cursor at 90 gives width 60 and a
                    // shift of -10, so the right edge stays at 150.
                    aWidthAdjustment = Width + (aUpperLeftPos.X - aMouse.X);
                    aHeightAdjustment = Height + (aUpperLeftPos.Y - aMouse.Y);
                    // When the new size would fall below 10, the position is not shifted. The size
                    // is later clamped to 10, so the control stops at its minimum and does not
                    // slide.
                    if( aWidthAdjustment >= 10 )
                        aAdjustedPosition.Offset( Width - aWidthAdjustment, 0 );
                    if( aHeightAdjustment >= 10 )
                        aAdjustedPosition.Offset( 0, Height - aHeightAdjustment );
                }
                else if( mHitPoint == EHitPoint.UpperRightCorner )
                {
                    aWidthAdjustment = Width + (aMouse.X - (aUpperLeftPos.X + Width));
                    aHeightAdjustment = Height + (aUpperLeftPos.Y - aMouse.Y);
                    if( aHeightAdjustment >= 10 )
                        aAdjustedPosition.Offset( 0, Height - aHeightAdjustment );
                }
                else if( mHitPoint == EHitPoint.LowerLeftCorner )
                {
                    aWidthAdjustment = Width + (aUpperLeftPos.X - aMouse.X);
                    aHeightAdjustment = Height + (aMouse.Y - (aUpperLeftPos.Y + Height));
                    if( aWidthAdjustment >= 10 )
                        aAdjustedPosition.Offset( Width - aWidthAdjustment, 0 );
                }
                else if( mHitPoint == EHitPoint.LowerRightCorner )
                {
                    // Right and bottom handles change only the size, by the cursor's distance past
                    // that edge. Example: left 100, Width 50, cursor at 160 gives 50 + (160 - 150)
                    // = 60.
                    aWidthAdjustment = Width + (aMouse.X - (aUpperLeftPos.X + Width));
                    aHeightAdjustment = Height + (aMouse.Y - (aUpperLeftPos.Y + Height));
                }
                else if( mHitPoint == EHitPoint.UpperBar )
                {
                    aWidthAdjustment = Width;
                    aHeightAdjustment = Height + (aUpperLeftPos.Y - aMouse.Y);
                    if( aHeightAdjustment >= 10 )
                        aAdjustedPosition.Offset( 0, Height - aHeightAdjustment );
                }
                else if( mHitPoint == EHitPoint.LowerBar )
                {
                    aWidthAdjustment = Width;
                    aHeightAdjustment = Height + (aMouse.Y - (aUpperLeftPos.Y + Height));
                }
                else if( mHitPoint == EHitPoint.LeftBar )
                {
                    aWidthAdjustment = Width + (aUpperLeftPos.X - aMouse.X);
                    aHeightAdjustment = Height;
                    if( aWidthAdjustment >= 10 )
                        aAdjustedPosition.Offset( Width - aWidthAdjustment, 0 );
                }
                else if( mHitPoint == EHitPoint.RightBar )
                {
                    aWidthAdjustment = Width + (aMouse.X - (aUpperLeftPos.X + Width));
                    aHeightAdjustment = Height;
                }
                else if( mHitPoint == EHitPoint.Move )
                {
                    // Moving keeps Width and Height unchanged; only the new upper-left corner
                    // comes from the cursor minus the stored offset.
                    aAdjustedPosition = new Point( aMouse.X - mOffset.Width, aMouse.Y - mOffset.Height );
                }

                // Minimum size of 10x10 for every handle.
                if( aWidthAdjustment < 10 )
                    aWidthAdjustment = 10;
                if( aHeightAdjustment < 10 )
                    aHeightAdjustment = 10;

                // The screen point is converted back into the parent's client coordinates before
                // it is assigned to Location.
                Location = Parent.PointToClient( aAdjustedPosition );
                Size = new Size( aWidthAdjustment, aHeightAdjustment );
            }
        }
        protected override void OnMouseUp( MouseEventArgs e )
        {
            base.OnMouseUp( e );

            mMouseDown = false;
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );

            Rectangle aClientRectangle = ClientRectangle;

            // A selected control gets a gray dotted hatch across its whole client area.
            if( mIsSelected )
            {
                using( HatchBrush aHatchBrush = new HatchBrush( HatchStyle.DottedDiamond, Color.Gray, Color.Transparent ) )
                    e.Graphics.FillRectangle( aHatchBrush, aClientRectangle );
            }

            using( Pen aPen = new Pen( Color.Black ) )
            {
                // Width and height are reduced by 1 so that the right and bottom border lines fall
                // inside the client area.
                aClientRectangle.Width -= 1;
                aClientRectangle.Height -= 1;

                // A locked control has a red dashed border instead of black.
                if( mIsLocked )
                    aPen.Color = Color.Red;

                aPen.DashStyle = DashStyle.Dash;
                e.Graphics.DrawRectangle( aPen, aClientRectangle );
            }

            if( FieldType == EFieldType.State )
            {
                // The rectangle is shrunk and offset once more, so the image sits just inside the
                // dashed border, from 1 to Width-1.
                aClientRectangle.Width -= 1;
                aClientRectangle.Height -= 1;
                aClientRectangle.Offset( 1, 1 );

                // Draws one fixed state image in place of live data.
                Image aImage = jaltaRen.WinForm_Applications.ClientShell.Graphics.ImageStateProvider.GetStateImage(jaltaRen.Realtime.eAGENT_STATES.STATE_AVAILABLE);
                e.Graphics.DrawImage( aImage, aClientRectangle );
            }
            else if (FieldType == EFieldType.IMStateImage)
            {
                aClientRectangle.Width -= 1;
                aClientRectangle.Height -= 1;
                aClientRectangle.Offset(1, 1);

                Image aImage = jaltaRen.Graphics.IMImageProvider.GetInstance().GetImage("Unknown");
                e.Graphics.DrawImage(aImage, aClientRectangle);
            }

            else if (FieldType == EFieldType.ConstantTextField && Constant != String.Empty)
            {
                // The copy of StringFormat.GenericDefault keeps the Alignment change off the shared
                // default, so other callers are not affected.
                StringFormat aLeftFormat = new StringFormat(StringFormat.GenericDefault);
                aLeftFormat.Alignment = StringAlignment;
                using (SolidBrush aBrush = new SolidBrush(this.ForeColor))
                    e.Graphics.DrawString(this.Constant, this.Font, aBrush, aClientRectangle, aLeftFormat);
                aLeftFormat.Dispose();
            }
            else if (FieldType == EFieldType.LoggedOutDate)
            {
                StringFormat aLeftFormat = new StringFormat(StringFormat.GenericDefault);
                aLeftFormat.Alignment = StringAlignment;
                using (SolidBrush aBrush = new SolidBrush(this.ForeColor))
                    e.Graphics.DrawString(DateTime.Now.ToString("MMM d, yy"), this.Font, aBrush, aClientRectangle, aLeftFormat);
                aLeftFormat.Dispose();
            }
            else if (FieldType == EFieldType.LoggedOutTime)
            {
                StringFormat aLeftFormat = new StringFormat(StringFormat.GenericDefault);
                aLeftFormat.Alignment = StringAlignment;
                using (SolidBrush aBrush = new SolidBrush(this.ForeColor))
                    e.Graphics.DrawString(DateTime.Now.ToString(this.TimeFormat), this.Font, aBrush, aClientRectangle, aLeftFormat);
                aLeftFormat.Dispose();
            }
            else if (FieldType == EFieldType.TimeInState)
            {
                StringFormat aLeftFormat = new StringFormat(StringFormat.GenericDefault);
                aLeftFormat.Alignment = StringAlignment;
                using (SolidBrush aBrush = new SolidBrush(this.ForeColor))
                    e.Graphics.DrawString(DateTime.Now.TimeOfDay.ToString(), this.Font, aBrush, aClientRectangle, aLeftFormat);
                aLeftFormat.Dispose();
            }
            else
            {
                StringFormat aLeftFormat = new StringFormat(StringFormat.GenericDefault);
                aLeftFormat.Alignment = StringAlignment;
                using (SolidBrush aBrush = new SolidBrush(this.ForeColor))
                    e.Graphics.DrawString(TypeDescriptor.GetConverter(typeof(EFieldType)).ConvertToString(FieldType), this.Font, aBrush, aClientRectangle, aLeftFormat);
                aLeftFormat.Dispose();
            }
        }
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
                components.Dispose();
            base.Dispose( disposing );
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Delete only works while the control has focus. If the parent is not a MainCard,
            // nothing happens.
            if( e.KeyCode == Keys.Delete )
            {
                MainCard aParent = Parent as MainCard; 
                if( aParent != null ) 
                    aParent.DeleteField(this);
            }
        }        

        #endregion

        #region Factory Methods

        /// <summary>
        /// Each factory passes Bounds, Font and ForeColor to the new field. All of them except
        /// CreateMoneyField also copy StringAlignment. Where a name is built from the enum, it is
        /// the member name, such as "TimeInState".
        /// </summary>
        private DateTimeField CreateDateTimeField(EFieldType aFieldType)
        {
            return new DateTimeField(aFieldType.ToString(), Bounds, Font, ForeColor, ShowLeadingZeros, ShowDays) {StringAlignment = this.StringAlignment};
        }
        private DateTimeField CreateDateTimeField(String aFieldName, String aTimeFormat)
        {
            return new DateTimeField(aFieldName, Bounds, Font, ForeColor, aTimeFormat) {StringAlignment = this.StringAlignment};
        }
        private ConstantStringField CreateConstantField()
        {
            return new ConstantStringField(Constant, Bounds, Font, ForeColor) { StringAlignment = this.StringAlignment };
        }
        private LookupField CreateLookupField(String aFieldName)
        {
            return new LookupField(aFieldName, Bounds, Font, ForeColor, null) { StringAlignment = this.StringAlignment };
        }
        private PathLookupField CreatePathLookupField(Boolean aDisplayValueName)
        {
            return new PathLookupField("Path", Bounds, Font, ForeColor, null, null, aDisplayValueName) { StringAlignment = this.StringAlignment };
        }
        private StringField CreateStringField(EFieldType aFieldType)
        {
            return new StringField(aFieldType.ToString(), Bounds, Font, ForeColor) { StringAlignment = this.StringAlignment };
        }
        private CardField CreateMoneyField(EFieldType aType)
        {
            return new MoneyField(aType.ToString(), Bounds, Font, ForeColor);
        }

        #endregion

        #region Misc

        /// <summary>
        /// Wraps every property of this control, found with noCustomTypeDesc set so the lookup does
        /// not recurse, in a BrowsableProperty. Only names in the list for the current FieldType
        /// are marked browsable. Those get a display name from the resource key
        /// "{Name}Property.DisplayName", for example "FontProperty.DisplayName". The rest get an
        /// empty name and fall back to the base DisplayName. The result changes whenever FieldType
        /// changes.
        /// </summary>
        private PropertyDescriptorCollection GetAllProperties()
        {
            ArrayList aProperties = GetBrowsableProperties();
            PropertyDescriptorCollection aOrgCollection = TypeDescriptor.GetProperties(this, true);
            List<PropertyDescriptor> aNewCollection = new List<PropertyDescriptor>(aOrgCollection.Count);

            foreach (PropertyDescriptor aOrgProperty in aOrgCollection)
            {
                Boolean isBrowsable = aProperties.Contains(aOrgProperty.Name);
                aNewCollection.Add(new BrowsableProperty(aOrgProperty.Name, 
                                                        isBrowsable 
                                                        ? mResourceManager.GetString(String.Format("{0}Property.DisplayName", aOrgProperty.Name))
                                                        : String.Empty, 
                aOrgProperty.PropertyType, isBrowsable, mResourceManager));
            }
            return new PropertyDescriptorCollection(aNewCollection.ToArray());
        }

        /// <summary>
        /// The four predicates cover disjoint sets of types, so their order does not matter.
        /// SilentMonitorState matches none of them and gets an empty list, which hides every
        /// property. Each list is copied into a new ArrayList, so the arrays are never changed.
        /// </summary>
        private ArrayList GetBrowsableProperties()
        {
            if (IsTextProperty())
                return new ArrayList(mTextProperties);
            if (IsImageProperty())
                return new ArrayList(mImageProperties);
            if (IsDateTimeProperty())
                return new ArrayList(mDatetimeProperties);
            if (IsConstantProperty())
                return new ArrayList(mConststringProperties);
            return new ArrayList();
        }

        private Boolean IsConstantProperty()
        {
            return FieldType == EFieldType.ConstantTextField;
        }
        private Boolean IsDateTimeProperty()
        {
            return (FieldType == EFieldType.LoggedOutDate || FieldType == EFieldType.LoggedOutTime || FieldType == EFieldType.TimeInState);
        }
        private Boolean IsImageProperty()
        {
            return FieldType == EFieldType.State || FieldType == EFieldType.IMStateImage;
        }

        private Boolean IsTextProperty()
        {
            return (FieldType == EFieldType.Extension || FieldType == EFieldType.FullName || FieldType == EFieldType.MakeBusyCode || FieldType == EFieldType.MakeBusyText || FieldType == EFieldType.NickName || FieldType == EFieldType.PathName || FieldType == EFieldType.PathReporting || FieldType == EFieldType.Reporting || FieldType == EFieldType.CallerName
                || FieldType == EFieldType.CallerPhoneNumber || FieldType == EFieldType.DNIS || FieldType == EFieldType.CollectedDigits || FieldType == EFieldType.Name || FieldType == EFieldType.CallCost || FieldType == EFieldType.DNDCode || FieldType == EFieldType.DNDNotes || FieldType == EFieldType.DNDText || FieldType == EFieldType.IMStateText
                || FieldType == EFieldType.SilentMonitorStateText);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CardFieldControl));
            this.SuspendLayout();
            this.Name = "CardFieldControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion


        #endregion


        /// <summary>
        /// Ties an enum type T to the application's resource manager. A TypeConverter attribute can
        /// then name a type with a parameterless constructor.
        /// </summary>
        public class LocalizedEnumConverter<T> : ResourceEnumConverter
        {
            public LocalizedEnumConverter()
                : base(typeof(T), jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.ResourceManager)
            {
            }
        }

        /// <summary>
        /// Property descriptor that reads and writes the named property on a CardFieldControl by
        /// reflection. Its browsable flag and display name are fixed when it is built.
        /// </summary>
        public class BrowsableProperty : PropertyDescriptor
        {
            #region Constructors

            public BrowsableProperty(String propertyName, String displayName, Type dataType, Boolean browsable, ResourceManager resourceManager)
                : base(propertyName, new Attribute[0])
            {
                mPropertyName = propertyName;
                mDisplayName = displayName;
                mDataType = dataType;
                mBrowsable = browsable;
                mResourceManager = resourceManager;
            } 

            #endregion

            #region Members

            private readonly String mPropertyName;
            private readonly String mDisplayName;
            private readonly Type mDataType;
            private readonly Boolean mBrowsable;

            private ResourceManager mResourceManager; 

            #endregion

            #region Properties

            public override bool IsBrowsable
            {
                get { return mBrowsable; }
            }

            public override Type ComponentType
            {
                get { return null; }
            }

            public override string Category
            {
                // Every run-time property appears under one category, whose name comes from the
                // "Properties" resource.
                get { return mResourceManager.GetString("Properties"); }
            }

            public override string DisplayName
            {
                // An empty display name falls back to the base name, which is the property name.
                get { return !String.IsNullOrEmpty(mDisplayName) ? mDisplayName : base.DisplayName; }
            }

            public override bool IsReadOnly
            {
                get { return false; }
            }

            public override Type PropertyType
            {
                get { return mDataType; }
            }

            #endregion

            #region Methods

            public override bool CanResetValue(object component)
            {
                return true;
            }

            /// <summary>
            /// Casts the component to CardFieldControl, so any other component type throws. The
            /// public property is looked up by name on each call; if it is not found, the result is
            /// null.
            /// </summary>
            public override object GetValue(object component)
            {
                CardFieldControl aDescriptor = (CardFieldControl)component;
                var aProperty = aDescriptor.GetType().GetProperty(mPropertyName);
                return aProperty != null ? aProperty.GetValue(aDescriptor, null) : null;
            }

            public override void SetValue(object component, object value)
            {
                CardFieldControl aDescriptor = (CardFieldControl)component;
                var aProperty = aDescriptor.GetType().GetProperty(mPropertyName);
                if (aProperty != null)
                    aProperty.SetValue(aDescriptor, value, null);
            }

            /// <summary>
            /// Reset writes null through the property's setter.
            /// </summary>
            public override void ResetValue(object component)
            {
                CardFieldControl aDescriptor = (CardFieldControl)component;
                var aProperty = aDescriptor.GetType().GetProperty(mPropertyName);
                if (aProperty != null)
                    aProperty.SetValue(aDescriptor, null, null);
            }

            /// <summary>
            /// Returning false keeps these values out of designer code serialization.
            /// </summary>
            public override bool ShouldSerializeValue(object component)
            {
                return false;
            }

            public override String Description
            {
                // The description shown is the raw property name.
                get { return mPropertyName; }
            } 

            #endregion
        }

        #region Properties

        /// <summary>
        /// Setting true tells a MainCard parent through SelectField. Setting false only repaints
        /// and sends no notice. OnMouseDown sets it only when the control is not already selected.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return mIsSelected;
            }
            set
            {
                mIsSelected = value;
                if (mIsSelected)
                {
                    MainCard aParent = Parent as MainCard;
                    if (aParent != null)
                        aParent.SelectField(this);
                }
                Invalidate();
            }
        }

        public bool IsLocked
        {
            get
            {
                return mIsLocked;
            }
            set
            {
                // Locking also clears the selection. The red border and the ignored clicks follow
                // from mIsLocked.
                mIsLocked = value;
                if (mIsLocked)
                    IsSelected = false;
                Invalidate();
            }
        }

        public EFieldType FieldType { get; set; }
        [DefaultValue("")]
        public string TimeFormat { get; set; }
        [DefaultValue("")]
        public string Constant { get; set; }

        StringAlignment m_stringAlignment = StringAlignment.Near;
        /// <summary>
        /// Changing the alignment repaints at once. Constant, TimeFormat and the other
        /// auto-properties do not trigger a repaint.
        /// </summary>
        public StringAlignment StringAlignment
        {
            get
            {
                return m_stringAlignment;
            }
            set
            {
                m_stringAlignment = value;
                Invalidate();
            }
        }
        public Boolean ShowLeadingZeros { get; set; }
        public Boolean ShowDays { get; set; }
        public EMonitorType MonitorType { get; set; }

        /// <summary>
        /// While selected, the getter works out a resize or move cursor from the current mouse
        /// position. It uses the same handle rectangles as OnMouseDown, so both must change
        /// together. An unselected control, or a wait cursor, returns the base cursor unchanged.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                Cursor aCursor = base.Cursor;

                if (aCursor != Cursors.WaitCursor)
                {
                    if (mIsSelected)
                    {
                        Point aMouse = Cursor.Position;
                        Point aUpperLeftPos = Parent.PointToScreen(Location);
                        Rectangle aUpperLeftCorner = new Rectangle(aUpperLeftPos.X - 5, aUpperLeftPos.Y - 5, 10, 10);
                        Rectangle aUpperRightCorner = new Rectangle(aUpperLeftPos.X + Width - 5, aUpperLeftPos.Y - 5, 10, 10);
                        Rectangle aLowerLeftCorner = new Rectangle(aUpperLeftPos.X - 5, aUpperLeftPos.Y + Height - 5, 10, 10);
                        Rectangle aLowerRightCorner = new Rectangle(aUpperLeftPos.X + Width - 5, aUpperLeftPos.Y + Height - 5, 10, 10);
                        Rectangle aUpperBar = new Rectangle(aUpperLeftPos.X + 5, aUpperLeftPos.Y - 5, Width - 10, 10);
                        Rectangle aLowerBar = new Rectangle(aUpperLeftPos.X + 5, aUpperLeftPos.Y + Height - 5, Width - 10, 10);
                        Rectangle aLeftBar = new Rectangle(aUpperLeftPos.X - 5, aUpperLeftPos.Y + 5, 10, Height - 10);
                        Rectangle aRightBar = new Rectangle(aUpperLeftPos.X + Width - 5, aUpperLeftPos.Y + 5, 10, Height - 10);

                        // Opposite corners share a diagonal cursor, top and bottom bars share a
                        // vertical one, and left and right bars a horizontal one. Anything else
                        // shows the move cursor.
                        if (aUpperLeftCorner.Contains(aMouse) || aLowerRightCorner.Contains(aMouse))
                            aCursor = Cursors.SizeNWSE;
                        else if (aUpperRightCorner.Contains(aMouse) || aLowerLeftCorner.Contains(aMouse))
                            aCursor = Cursors.SizeNESW;
                        else if (aUpperBar.Contains(aMouse) || aLowerBar.Contains(aMouse))
                            aCursor = Cursors.SizeNS;
                        else if (aLeftBar.Contains(aMouse) || aRightBar.Contains(aMouse))
                            aCursor = Cursors.SizeWE;
                        else
                            aCursor = Cursors.SizeAll;
                    }
                }

                return aCursor;
            }
            set
            {
                base.Cursor = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Maps the control's settings to a CardField subclass. Every EFieldType member has a case,
        /// so default is reached only for values outside the declared members. Extension and
        /// NickName can still return null for some MonitorType values, and callers must handle
        /// that.
        /// </summary>
        public CardField ConvertToCardField()
        {
            switch (FieldType)
            {
                case EFieldType.State:
                    return new StateImageField("EventState", Bounds);
                case EFieldType.IMStateImage:
                    return new IMStateImageField("IMState", Bounds);
                case EFieldType.IMStateText:
                    return CreateStringField(FieldType);
                case EFieldType.SilentMonitorStateText:
                    return CreateStringField(FieldType);
                case EFieldType.SilentMonitorState:
                    return new SilentMonitorStateImageField("SilentMonitorState", Bounds);
                case EFieldType.Extension:
                    // Agent and Employee cards read the extension itself. Extension cards build a
                    // field named "Reporting" instead.
                    if (MonitorType == EMonitorType.Agent || MonitorType == EMonitorType.Employee)
                        return CreateStringField(EFieldType.Extension);
                    else if (MonitorType == EMonitorType.Extension)
                        return CreateStringField(EFieldType.Reporting);
                    else
                        return null;
                case EFieldType.FullName:
                    return CreateStringField(FieldType);
                case EFieldType.PathName:
                    return CreatePathLookupField(true);
                case EFieldType.PathReporting:
                    return CreatePathLookupField(false);
                case EFieldType.Reporting:
                    // For Employee cards, Reporting is looked up through AgentLookupField instead
                    // of being shown as plain text.
                    if (MonitorType == EMonitorType.Employee)
                        return new AgentLookupField(FieldType.ToString(), Bounds, Font, ForeColor, null);
                    return CreateStringField(FieldType);
                case EFieldType.MakeBusyCode:
                    return CreateStringField(FieldType);
                case EFieldType.MakeBusyText:
                    // The text fields for make-busy and do-not-disturb are lookups keyed by their
                    // code field names.
                    return CreateLookupField("MakeBusyCode");
                case EFieldType.DNDCode:
                    return CreateStringField(FieldType);
                case EFieldType.DNDText:
                    return CreateLookupField("DNDCode");
                case EFieldType.DNDNotes:
                    return CreateLookupField("DNDNotes");
                case EFieldType.NickName:
                    if (MonitorType == EMonitorType.Agent || MonitorType == EMonitorType.Employee || MonitorType == EMonitorType.Extension)
                        return CreateStringField(FieldType);
                    return null;
                case EFieldType.ConstantTextField:
                    return CreateConstantField();
                case EFieldType.LoggedOutDate:
                    // Both logged-out fields read "EventStartedAt": the date uses a fixed format,
                    // the time uses TimeFormat.
                    return CreateDateTimeField("EventStartedAt", "MMM d, yy");
                case EFieldType.LoggedOutTime:
                    return CreateDateTimeField("EventStartedAt", TimeFormat);
                case EFieldType.TimeInState:
                    return CreateDateTimeField(FieldType);
                case EFieldType.CallerName:
                    return CreateStringField(FieldType);
                case EFieldType.CallerPhoneNumber:
                    return CreateStringField(FieldType);
                case EFieldType.DNIS:
                    return CreateStringField(FieldType);
                case EFieldType.CollectedDigits:
                    return CreateStringField(FieldType);
                case EFieldType.Name:
                    return CreateStringField(FieldType);
                case EFieldType.CallCost:
                    return CreateMoneyField(FieldType);
                default:
                    return null;
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Backing fields that OnPaint, OnMouseDown and the Cursor getter read directly, without
        /// going through the properties.
        /// </summary>
        private bool mIsLocked = false;
        private bool mIsSelected = false;

        #endregion

        #region Enums

        /// <summary>
        /// The converter gives localized names for each member; OnPaint uses them as fallback text.
        /// A new member also needs a case in ConvertToCardField and a place in one of the property
        /// predicates, or it gets no field and an empty property list.
        /// </summary>
        [TypeConverter(typeof(LocalizedEnumConverter<EFieldType>))]
        public enum EFieldType
        {
            State,
            Extension,
            FullName,
            MakeBusyCode,
            MakeBusyText,
            PathReporting,
            Reporting,
            NickName,
            TimeInState,
            LoggedOutTime,
            LoggedOutDate,
            ConstantTextField,
            PathName,
            IMStateImage,
            CallerName,
            CallerPhoneNumber,
            DNIS,
            CollectedDigits,
            Name,
            CallCost,
            DNDCode,
            DNDText,
            DNDNotes,
            IMStateText,
            SilentMonitorStateText,
            SilentMonitorState
        }

        /// <summary>
        /// The handle grabbed in OnMouseDown, which OnMouseMove uses to choose the edges to move.
        /// </summary>
        private enum EHitPoint
        {
            UpperLeftCorner,
            UpperRightCorner,
            LowerLeftCorner,
            LowerRightCorner,
            UpperBar,
            LowerBar,
            LeftBar,
            RightBar,
            Move
        }

        #endregion
    }
}
