using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;

namespace IXVIRA.Instruments.Common
{
	/// <summary>
	/// Provides support for fill and solid geometry.
	/// </summary>
	public partial class Shape : BaseCollectionObject, IDisposable
	{
		#region OVERRIDES

		/// <summary>
		/// Prepares the object to be rendered on a Graphics surface.
		/// </summary>
		protected override void OnPaint(Graphics g)
		{
			// Brushes and pens are only created here, so any property change that sets _rebuild
			// takes effect on the next paint.
			if(_rebuild) Build();
			// The caller's transform is saved and restored so the shape's own matrix does not leak
			// into later drawing on the same Graphics.
			Matrix current = g.Transform;
			g.MultiplyTransform(_transform);
			RenderArea(g);
			RenderOutline(g);
			g.Transform = current;
			current.Dispose();
		}

		/// <summary>
		/// Copies persistence data into the persistence container.
		/// </summary>
		/// <param name="info">The persistence container.</param>
		protected override void WriteXML(XMLPersist info)
		{
			info.AddValue("Name", _name);
			info.AddValue("BorderColor", _borderColor, Color.Black);
			info.AddValue("BackColor", _backColor, Color.Gray);
			info.AddValue("ForeColor", _foreColor, Color.White);
			info.AddValue("GradientMode", _gradientMode, LinearGradientMode.BackwardDiagonal);
			info.AddValue("BorderType", _borderType, BorderType.None);
			info.AddValue("FillType", _fillType, FillType.Solid);
			info.AddValue("HatchStyle", _hatchStyle, EnumHatchStyle.BackwardDiagonal);
			// A zero-size gradient rectangle is normalised to the default before it is written,
			// matching what Build uses.
			if(this._gradientExtents.Width == 0 || this._gradientExtents.Height == 0)
			{
				_gradientExtents.X = -1;
				_gradientExtents.Y = -1;
				_gradientExtents.Width = 2;
				_gradientExtents.Height = 2;
			}
			info.AddValue("GradientExtents", (RectangleF)_gradientExtents, new RectangleF(-1, -1, 2, 2));
			info.AddValue("Picture", _pictureIndex, "[none]");
			info.AddValue("Image", _picture);
		}

		/// <summary>
		/// Copies persistence data from the persistence container.
		/// </summary>
		/// <param name="info">The persistence container.</param>
		protected override void ReadXML(XMLPersist info)
		{
			string name = "";
			info.GetValue("Name", ref name, "");
			// The name is assigned through the property rather than the field, so any logic in the
			// setter also runs.
			Name = name;
			info.GetValue("BorderColor", ref _borderColor, Color.Black);
			info.GetValue("BackColor", ref _backColor, Color.Gray);
			info.GetValue("ForeColor", ref _foreColor, Color.White);
			_gradientMode = (LinearGradientMode)info.GetValue("GradientMode", _gradientMode, LinearGradientMode.BackwardDiagonal);
			_borderType = (BorderType)info.GetValue("BorderType", _borderType, BorderType.None);
			_fillType = (FillType)info.GetValue("FillType", _fillType, FillType.Solid);
			_hatchStyle = (EnumHatchStyle)info.GetValue("HatchStyle", _hatchStyle, EnumHatchStyle.BackwardDiagonal);
			// PERSISTENCE
			RectangleF extents = new RectangleF(-1, -1, 2, 2);
			info.GetValue("GradientExtents", ref extents, new RectangleF(-1, -1, 2, 2));
			// A new RectangleFF instance replaces the old one, so the Updated handler must be
			// attached to it again or later edits to the extents would not trigger a rebuild.
			this._gradientExtents = new RectangleFF(extents.X, extents.Y, extents.Width, extents.Height);
			this._gradientExtents.Updated += new EventHandler(this.OnUpdated);
			info.GetValue("Picture", ref _pictureIndex, "[none]");
			info.GetValue("Image", _picture);
		}

		#endregion

		#region CREATE/DESTROY

		/// <summary>
		/// Initializes a new instance of the Shape class.
		/// </summary>
		public Shape() : base()
		{
			_picture = new ImageWrapper(null);
			_picture.Updated += new EventHandler(OnImageChanged);
		}

		/// <summary>
		/// Initializes a new instance of the Shape class.
		/// </summary>
		/// <param name="basecontrol">The associated base control.</param>
		/// <param name="collection">The associated BaseCollection.</param>
		public Shape(IBaseControl basecontrol, BaseCollection collection) : base()
		{
			_picture = new ImageWrapper(null);
			_picture.Updated += new EventHandler(OnImageChanged);
			Initialize(basecontrol, collection);
		}

		/// <summary>Clean up any resources being used.</summary>
		void IDisposable.Dispose()
		{
			//dispose
			ReleaseAssets();
			if(_transform != null) _transform.Dispose();
			if(_picture != null)
			{
				// The handler is detached so the wrapper no longer holds a reference to this
				// shape.
				_picture.Updated -= new EventHandler(OnImageChanged);
			}
		}

		/// <summary>
		/// Initialize the shape.
		/// </summary>
		protected override void Initialize(IBaseControl basecontrol, BaseCollection collection)
		{
			base.Initialize (basecontrol, collection);
			
			//bind
			_gradientExtents.Updated += new EventHandler(this.OnUpdated);
			
			//hook
			_transform = new Matrix();

			// The picture wrapper is rebound to the control only when one exists; otherwise the
			// control-less wrapper from the constructor stays in place.
			if(_control != null)
			{
				//instance the picture class
				_picture = new ImageWrapper(_control);
				_picture.Index = _pictureIndex;
				_picture.Updated += new EventHandler(OnImageChanged);
			}
		}
		
		protected override void SetControl(IBaseControl control)
		{
			base.SetControl (control);

			if(control != null)
			{
				//instance the picture class
				_picture = new ImageWrapper(control);
				_picture.Updated += new EventHandler(OnImageChanged);
				_picture.Index = _pictureIndex;
			}
			// This call is made on the current wrapper even when control is null.
			_picture.SetControl (control);
		}

		#endregion
		
		#region PROPERTIES

		/// <summary>Gets or sets the BorderType which specifies the border style for this object.</summary>
		[DescriptionAttribute("The line style used to render the outline of this object."), DefaultValue(IXVIRA.Instruments.Common.BorderType.None), Category("Appearance")]
		public BorderType BorderType
		{
			get {return _borderType;}
			set
			{
				if(_borderType != value)
				{
					_rebuild = true;
					_borderType = value;
					StaticUpdate();
				}
			}
		}

		/// <summary>Gets or sets the FillType which specifies the fill type this object.</summary>
		[Category("Appearance"), DefaultValue(IXVIRA.Instruments.Common.FillType.Solid), Description("The style of brush used to render the area of this object.")]
		public FillType FillType
		{
			get {return _fillType;}
			set
			{
				if(_fillType != value)
				{
					_rebuild = true;
					_fillType = value;
					StaticUpdate();
				}
			}
		}

		/// <summary>Gets or sets the line Color for this object.</summary>
		[Category("Appearance"), DefaultValue(typeof(Color), "Black"), Description("The color of the outline of this object.")]
		public Color BorderColor
		{
			get {return _borderColor;}
			set
			{
				if(_borderColor != value)
				{
					_rebuild = true;
					_borderColor = value;
					StaticUpdate();
				}
			}
		}

		/// <summary>Gets or sets the fill Color for this object.</summary>
		[Category("Appearance"), DefaultValue(typeof(Color), "Gray"), Description("The background color used to render this object.")]
		public Color BackColor
		{
			get {return _backColor;}
			set
			{
				if(_backColor != value)
				{
					_rebuild = true;
					_backColor = value;
					StaticUpdate();
				}
			}
		}

		/// <summary>Gets or sets the fill Color2 for this object.</summary>
		[Category("Appearance"), DefaultValue(typeof(Color), "White"), Description("The foreground color used to render this object.")]
		public Color ForeColor
		{
			get {return _foreColor;}
			set
			{
				if(_foreColor != value)
				{
					_rebuild = true;
					_foreColor = value;
					StaticUpdate();
				}
			}
		}

		/// <summary>Gets or sets the fill Hatch for this object.</summary>
		[Category("Appearance"), DefaultValue(EnumHatchStyle.BackwardDiagonal), Description("The hatch style used to render this object when the FillType is set to Hatch.")]
		public EnumHatchStyle HatchStyle
		{
			get {return _hatchStyle;}
			set
			{
				if(_hatchStyle != value)
				{
					_rebuild = true;
					_hatchStyle = value;
					StaticUpdate();
				}
			}
		}

		/// <summary>Gets or sets the picture for the shapes fill texture.</summary>
		[Category("Appearance"), EditorAttribute(typeof(IconDropDown), typeof(UITypeEditor)), DefaultValue("[none]"), Description("The index in the associated ImageList."), TypeConverter(typeof(IconDropDownConverter))]
		public string Picture
		{
			get{return _pictureIndex;}
			set
			{
				_pictureIndex = value;
				// The index is stored even if the wrapper rejects it, so it is still persisted and
				// reapplied when a control is attached.
				try{_picture.Index = value;}catch{};
			}
		}

		/// <summary>Gets the image wrapper for accessing image resources.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("The image used to render this object when the FillType is set to TextureClamped."), Browsable(false)]
		public ImageWrapper Image
		{
			get{return _picture;}
		}

		/// <summary>Gets or sets the LinearGradientMode for the gradient this object.</summary>
		[Category("Appearance"), DefaultValue(LinearGradientMode.BackwardDiagonal), Description("The gradient style used to render this object when the FillType is set to Gradient.")]
		public LinearGradientMode GradientMode
		{
			get {return _gradientMode;}
			set
			{
				// Unlike the other setters there is no equality check, so every assignment forces
				// a rebuild.
				_rebuild = true;
				_gradientMode = value;
				StaticUpdate();
			}
		}

		/// <summary>Gets or sets the rectangular extents in which to define the gradient.</summary>
		[Category("Appearance"), Description("The extents used to define the shape's gradient fill when the FillType is set to Gradient.")]
		public RectangleFF GradientExtents
		{
			get{return _gradientExtents;}
			set
			{
				// Only a positive width and height are accepted; any other value is ignored. The
				// fields are copied into the existing instance so its Updated subscription is
				// kept.
				if(value.Width > 0 && value.Height > 0)
				{
					_gradientExtents.X = value.X;
					_gradientExtents.Y = value.Y;
					_gradientExtents.Width = value.Width;
					_gradientExtents.Height = value.Height;
				}
			}
		}

		//check to see if properties should be persisted
		private bool ShouldSerializeGradientExtents() 
		{
			// Designer convention: extents are serialised only when they differ from the default
			// (-1,-1,2,2).
			if(_gradientExtents.X != -1 || _gradientExtents.Y != -1 || _gradientExtents.Width != 2 || _gradientExtents.Height != 2)
			{
				return true;
			}
			return false;
		}
		
		/// <summary>Gets the rectangular extents of the vertices in local coordinates.</summary>
		[Browsable(false)]
		public RectangleF LocalExtents
		{
			get{return _localExtents;}
		}

		/// <summary>Gets or sets a value indicating whether to draw this object as if it were pressed.</summary>
		[Category("Appearance"), DefaultValue(false), Description("Gets or sets the pressed state of the shape. When pressed, the bevel effect is inverted.")]
		public bool Pressed
		{
			get{return _pressed;}
			set
			{
				_pressed = value;
				StaticUpdate();
			}
		}

		#endregion

		#region MEMBERS

		private PointF[] _points				= null;				//the points of the shape
		private Matrix _transform				= null;				//the transformation matrix
		private long _size					= 0;				//the count of points in the shape
		private GraphicsPath _localPath			= null;				//the transformed path of the shape
		protected RectangleF _localExtents		= RectangleF.Empty;	//the extents of the shape
		
		private bool _pressed					= false;			//a value indicating whether the mouse is down on this shape

		protected Pen _solidPen					= null;				//the border pen
		protected Pen _raisedPen				= null;				//the raised effect pen
		protected Pen _insetPen					= null;				//the inset effect pen
		protected Brush _brush					= null;				//the area brush
		protected TextureBrush _texture			= null;				//texture brush
		
		protected bool _rebuild					= true;				//flags whether the shape need be rebuilt
		protected bool _needsTransform			= true;				//flags whether the shape needs to be transformed
		
		protected string _pictureIndex			= "[none]";			//the index of the painted image
		protected ImageWrapper _picture			= null;				//the received image wrapper
		
		protected LinearGradientMode _gradientMode = LinearGradientMode.BackwardDiagonal;	//the fill type used to render a gradient
		private RectangleFF _gradientExtents	= new RectangleFF(-1, -1, 2, 2);			//the extents of the gradient fill
		
		protected EnumHatchStyle _hatchStyle	= EnumHatchStyle.BackwardDiagonal;	//the pattern style used to render a hatch
		protected Color _foreColor				= Color.White;		//the forecolor or 2nd gradient color
		protected Color _backColor				= Color.Gray;		//the backcolor or 1st gradient color
		protected Color _borderColor			= Color.Black;		//the border line color

		protected FillType _fillType			= FillType.Solid;	//the fill style used to paint the area of the shape
		protected BorderType _borderType		= BorderType.None;	//the border style used to paint the border of the shape
	
		#endregion

		#region PUBLIC METHODS

		/// <summary>Resets the transformaton matrix.</summary>
		public void Reset()
		{
			_transform.Reset();
			_needsTransform = true;
		}

		/// <summary>Rotates the transformation matrix about 0,0.</summary>
		/// <param name="Angle">The angle to rotate by.</param>
		public void Rotate(float Angle)
		{
			_transform.Rotate(Angle);
			_needsTransform = true;
		}
		
		/// <summary>Rotates the transformation matrix about a point.</summary>
		/// <param name="Angle">The angle to rotate by.</param>
		/// <param name="Point">The point to rotate about.</param>
		public void RotateAt(float Angle, PointF Point)
		{	
			_transform.RotateAt(Angle, Point);
			_needsTransform = true;
		}
		
		/// <summary>Rotates the transformation matrix about a point.</summary>
		/// <param name="Angle">The angle to rotate by.</param>
		/// <param name="X">The X point to rotate about.</param>
		/// <param name="Y">The Y point to rotate about.</param>
		public void RotateAt(float Angle, float X, float Y)
		{	
			_transform.RotateAt(Angle, new PointF(X, Y));
			_needsTransform = true;
		}
		
		/// <summary>Scales the transformation matrix about 0,0.</summary>
		/// <param name="Scale">The scale amount.</param>
		public void Scale(float Scale)
		{	
			_transform.Scale(Scale, Scale);
			_needsTransform = true;
		}

		/// <summary>Scales the transformation matrix about 0,0.</summary>
		/// <param name="X">The X scale amount.</param>
		/// <param name="Y">The Y scale amount.</param>
		public void Scale(float X, float Y)
		{	
			_transform.Scale(X, Y);
			_needsTransform = true;
		}

		/// <summary>Offsets the transformation by X, Y.</summary>
		/// <param name="X">The X value offset.</param>
		/// <param name="Y">The Y value offset.</param>
		public void Translate(float X, float Y)
		{	
			_transform.Translate(X, Y);
			_needsTransform = true;
		}
		
		/// <summary>Applies a shear factor to the transformation matrix.</summary>
		/// <param name="X">The X shear factor.</param>
		/// <param name="Y">The Y shear factor.</param>
		public void Shear(float X, float Y)
		{	
			_transform.Shear(X, Y);
			_needsTransform = true;
		}

		/// <summary>
		/// Sets the shape to a custom form.
		/// </summary>
		public void SetShape(params float[] args)
		{
			// The arguments are x,y pairs plus one closing point; a trailing odd value is ignored.
			// For example, 6 floats give 3 vertices and 4 points.
			SetSize(args.Length / 2 + 1);
			int i = 0;
			for(i = 0; i < _size - 1; i++)
			{
				_points[i].X = args[i*2];
				_points[i].Y = args[i*2+1];
			}
			//and close the loop
			_points[i].X = _points[0].X;
			_points[i].Y = _points[0].Y;
			//calculate the extents
			CalcLocalExtents();
		}

		/// <summary>
		/// Sets the shape to a custom form.
		/// </summary>
		public void SetScaledShape(float scaleX, float scaleY, params float[] args)
		{
			// This is the same as SetShape, with each x multiplied by scaleX and each y by scaleY
			// before it is stored.
			SetSize(args.Length / 2 + 1);
			int i = 0;
			for(i = 0; i < _size - 1; i++)
			{
				_points[i].X = args[i*2] * scaleX;
				_points[i].Y = args[i*2+1] * scaleY;
			}
			//and close the loop
			_points[i].X = _points[0].X;
			_points[i].Y = _points[0].Y;
			//calculate the extents
			CalcLocalExtents();
		}
		
		/// <summary>
		/// Sets the shape to a custom form.
		/// </summary>
		public void SetShape(PointF[] points)
		{
			// One extra slot is reserved for the closing copy of points[0].
			SetSize(points.Length + 1);
			int i = 0;
			for(i = 0; i < _size - 1; i++)
			{
				_points[i].X = points[i].X;
				_points[i].Y = points[i].Y;
			}
			//and close the loop
			_points[i].X = points[0].X;
			_points[i].Y = points[0].Y;
			// calculate the extents
			CalcLocalExtents();
		}

		/// <summary>
		/// Creates a rectangular shape.
		/// </summary>
		/// <param name="Width">The desired width.</param>
		/// <param name="Height">The desired height.</param>
		public void MakeRectangle(float Width, float Height)
		{
			SetSize(5);
            // The rectangle is centred on 0,0, so rotating and scaling about the origin keeps it
            // in place.
            _points[0].X = -Width / 2;
            _points[0].Y = -Height / 2;
            _points[1].X = Width / 2;
            _points[1].Y = -Height / 2;
            _points[2].X = Width / 2;
            _points[2].Y = Height / 2;
            _points[3].X = -Width / 2;
            _points[3].Y = Height / 2;
            _points[4]   = _points[0];
			CalcLocalExtents();
		}
		
		/// <summary>
		/// Creates a rectangular shape.
		/// </summary>
		/// <param name="X">The left edge of the rectangle</param>
		/// <param name="Y">The top edge of the rectangle</param>
		/// <param name="Width">The desired width.</param>
		/// <param name="Height">The desired height.</param>
		public void MakeRectangle(float X, float Y, float Width, float Height)
		{
			SetSize(5);
            // The points run down first and then across, the reverse order of the RectangleF
            // overload, so bevel edges are classified the other way round.
            _points[0].X = X;
            _points[0].Y = Y;
            _points[1].X = X;
            _points[1].Y = Y + Height;
            _points[2].X = X + Width;
            _points[2].Y = Y + Height;
            _points[3].X = X + Width;
            _points[3].Y = Y;
            _points[4]   = _points[0];
			CalcLocalExtents();
		}
		
		/// <summary>
		/// Creates a rectangular shape.
		/// </summary>
		/// <param name="Rect">The desired extents.</param>
		public void MakeRectangle(RectangleF Rect)
		{
			SetSize(5);
			_points[0].X = Rect.Left;
			_points[0].Y = Rect.Top;
			_points[1].X = Rect.Right;
			_points[1].Y = Rect.Top;
			_points[2].X = Rect.Right;
			_points[2].Y = Rect.Bottom;
			_points[3].X = Rect.Left;
			_points[3].Y = Rect.Bottom;
			_points[4]   = _points[0];
			CalcLocalExtents();
		}
		
		/// <summary>
		/// Creates a circular shape.
		/// </summary>
		/// <param name="XRadius">The X radius of the oval.</param>
		/// <param name="YRadius">The Y radius of the oval.</param>
		/// <param name="Steps">The count of points to be used to form the circle.(1-180)</param>
		public void MakeCircle(float XRadius, float YRadius, int Steps)
		{
			//shortcut
			MakeCircle(0, 0, XRadius, YRadius, Steps);
		}

		/// <summary>
		/// Creates a circular shape.
		/// </summary>
		public void MakeCircle(float x, float y, float xr, float yr, int Steps)
		{
			//sanity
			if(Steps <= 0) Steps = 10;
			// Steps is clamped to 1..180, and a value of 0 or less becomes 10.
			if(Steps > 180) Steps = 180;
			SetSize(Steps + 1);
			// Each step is 2π/Steps. Sin drives X and Cos drives Y, so the first point is (x,
			// y+yr); with Steps 4 the points fall at 0°, 90°, 180° and 270°.
			double angle = 6.283185307179586 / Steps;
			for(int i = 0; i < Steps; i++)
			{
				double theta = angle * i;
				_points[i].X = xr * (float)System.Math.Sin(theta) + x;
				_points[i].Y = yr * (float)System.Math.Cos(theta) + y;
			}
			_points[Steps] = _points[0];
			CalcLocalExtents();
		}
		
		/// <summary>
		/// Creates a diamond shape.
		/// </summary>
		/// <param name="height"></param>
		/// <param name="width"></param>
		public void MakeDiamond(float height, float width)
		{
			SetSize(5);
			// The diamond spans 0..width by 0..height and is not centred on the origin, unlike
			// MakeRectangle(Width, Height).
			_points[0].X = 0;
			_points[0].Y = height * 0.5f;
			_points[1].X = width * 0.5f;
			_points[1].Y = height;
			_points[2].X = width;
			_points[2].Y = height * 0.5f;
			_points[3].X = width * 0.5f;
			_points[3].Y = 0;
			_points[4]   = _points[0];
			CalcLocalExtents();
		}

		/// <summary>
		/// Called when the shape data should be updated.
		/// </summary>
		public virtual void UpdateShape()
		{
		}

		#endregion

		#region HELPERS

		/// <summary>
		/// Sets LocalExtents to the bounding rectangle of the shape's points.
		/// </summary>
		protected void CalcLocalExtents()
		{
			if(_size == 0)
			{
				_localExtents = RectangleF.Empty;
				return;
			}
			float left = _points[0].X, right = _points[0].X, top = _points[0].Y, bottom = _points[0].Y;
			for(long i = 1; i < _size; i++)
			{
				left = System.Math.Min(left, _points[i].X);
				right = System.Math.Max(right, _points[i].X);
				top = System.Math.Min(top, _points[i].Y);
				bottom = System.Math.Max(bottom, _points[i].Y);
			}
			_localExtents = RectangleF.FromLTRB(left, top, right, bottom);
		}

		/// <summary>
		/// Builds the rendering assets.
		/// </summary>
		protected virtual void Build()
		{
			// The flag is cleared before the brushes and pens are created, so a change raised
			// while building triggers another build on the next paint.
			_rebuild = false;
			ReleaseAssets();
			switch(_fillType)
			{
				case FillType.Gradient:
					// LinearGradientBrush cannot take an empty rectangle, so a zero width or
					// height falls back to the default extents (-1,-1,2,2).
					if(_gradientExtents.Width == 0 || _gradientExtents.Height == 0)
					{
						_gradientExtents.X = -1;
						_gradientExtents.Y = -1;
						_gradientExtents.Width = 2;
						_gradientExtents.Height = 2;
					}
					_brush = new LinearGradientBrush((RectangleF)_gradientExtents, _backColor, _foreColor, _gradientMode);
					break;
				case FillType.Hatch:
					_brush = new HatchBrush((HatchStyle)_hatchStyle, _foreColor, _backColor);
					break;
				case FillType.Solid:
					_brush = new SolidBrush(_backColor);
					break;
				case FillType.TextureTiled:
					// With no image available, texture fills fall back to a solid back-colour
					// brush so that RenderArea still has a brush.
					if(_picture.GetImage() == null)
					{
						_brush = new SolidBrush(_backColor);
						break;
					}
					//create the texture
					_texture = new TextureBrush(_picture.GetImage(), WrapMode.Tile);
					//flip it bacause we're in inverted space
					_texture.ScaleTransform(0.00425f, -0.00550f);
					_brush = _texture;
					break;
				case FillType.TextureClamped:
					if(_picture.GetImage() == null)
					{
						_brush = new SolidBrush(_backColor);
						break;
					}
					//create the texture
					_brush = new TextureBrush(_picture.GetImage(), WrapMode.Clamp);
					break;
				case FillType.None:
					break;
			}
			// Bevel colours come from the back colour. Gray (128,128,128) gives dark (64,64,64)
			// and lite (255,255,255), because doubling is capped at 255.
			Color dark = Color.FromArgb(_backColor.R/2, _backColor.G/2, _backColor.B/2);
			Color lite = Color.FromArgb(System.Math.Min(_backColor.R*2, 255), System.Math.Min(_backColor.G*2, 255), System.Math.Min(_backColor.B*2, 255));
			switch(_borderType)
			{
				case BorderType.Solid:
					_solidPen = new Pen(_borderColor, 1.0f);
					break;
				case BorderType.InsetThin:
					_insetPen = new Pen(dark, 1.0f);
					_insetPen.Alignment = PenAlignment.Left;
					_raisedPen = new Pen(lite, 1.0f);
					_raisedPen.Alignment = PenAlignment.Left;
					break;
				case BorderType.InsetThick:
					_insetPen = new Pen(dark, 2.0f);
					_insetPen.Alignment = PenAlignment.Left;
					_raisedPen = new Pen(lite, 2.0f);
					_raisedPen.Alignment = PenAlignment.Left;
					break;
				// Raised borders use the same pens as inset ones with lite and dark exchanged.
				case BorderType.RaisedThin:
					_insetPen = new Pen(lite, 1.0f);
					_insetPen.Alignment = PenAlignment.Left;
					_raisedPen = new Pen(dark, 1.0f);
					_raisedPen.Alignment = PenAlignment.Left;
					break;
				case BorderType.RaisedThick:
					_insetPen = new Pen(lite, 2.0f);
					_insetPen.Alignment = PenAlignment.Left;
					_raisedPen = new Pen(dark, 2.0f);
					_raisedPen.Alignment = PenAlignment.Left;
					break;
			}
		}

		private void ReleaseAssets()
		{
			if(_brush != null) _brush.Dispose();
			if(_texture != null) _texture.Dispose();
			if(_solidPen != null) _solidPen.Dispose();
			if(_raisedPen != null) _raisedPen.Dispose();
			if(_insetPen != null) _insetPen.Dispose();
			_brush = null;
			_texture = null;
			_solidPen = null;
			_raisedPen = null;
			_insetPen = null;
		}

		protected void OnImageChanged(object sender, EventArgs e)
		{
			_rebuild = true;
		}

		/// <summary>
		/// Paints the area of the shape using the assigned options.
		/// </summary>
		protected virtual void RenderArea(Graphics g)
		{
			if(_fillType == FillType.None) return;

			if(_fillType == FillType.TextureClamped)
			{
				// A clamped texture with no image draws nothing, although Build created a fallback
				// solid brush.
				if(_picture.GetImage() == null) return;

				//cache clip
				Region temp = g.Clip;
				// Clipping to the path keeps the stretched image inside the outline, and the old
				// clip is put back afterwards.
				Region rgn = new Region(_localPath);
				g.Clip = rgn;
				//draw
				g.DrawImage(_picture.GetImage(), _localExtents.X, _localExtents.Y+_localExtents.Height, _localExtents.Width, -_localExtents.Height);
				//restore clip
				g.Clip = temp;
				rgn.Dispose();
				temp.Dispose();
				return;
			}

			// The polygon includes the duplicate closing point, which adds no area.
			g.FillPolygon(_brush, _points);
		}

		/// <summary>
		/// Paints the outline of the shape using the assigned options.
		/// </summary>
		protected virtual void RenderOutline(Graphics g)
		{
			if(_borderType == BorderType.None) return;

			//lets scale our pen so it always appears the same, even if the shape is scaled
			Matrix m = g.Transform;
			double r = -System.Math.Atan2(m.Elements[1], m.Elements[0]);
			m.Rotate((float)(-r) * 180 / 3.14159f);
			PointF[] p = new PointF[]{new PointF(1,1)};
			m.TransformVectors(p);
			m.Dispose();
			// Worked example: a transform that scales by 4 in X and 2 in Y maps (1,1) to (4,2),
			// giving pen scales of 0.25 and 0.5.
			float x = 1 / p[0].X;
			float y = 1 / p[0].Y;

			switch(_borderType)
			{
				case BorderType.Solid:
					_solidPen.ResetTransform();
					_solidPen.ScaleTransform(x,y);
					g.DrawLines(_solidPen, _points);
					break;
				case BorderType.InsetThin:
				case BorderType.RaisedThin:
				case BorderType.InsetThick:
				case BorderType.RaisedThick:

					_raisedPen.ResetTransform();
					_raisedPen.ScaleTransform(x,y);
					_insetPen.ResetTransform();
					_insetPen.ScaleTransform(x,y);

					Pen pressed;
					Pen unpressed;
					// Pressed swaps the two pens, which is what inverts the bevel without
					// rebuilding.
					if(_pressed)
					{
						pressed = _insetPen;
						unpressed = _raisedPen;
					}
					else
					{
						unpressed = _insetPen;
						pressed = _raisedPen;
					}
					// This walks consecutive point pairs. The closing point equals the first, so
					// the last pair draws the edge back to the start. Reversing the winding of the
					// points swaps which edges get which pen.
					for(int i = 0; i < _size - 1; i++)
					{
						PointF p1 = _points[i];
						PointF p2 = _points[i+1];
						double t = System.Math.Atan2(p2.Y - p1.Y, p2.X - p1.X) + r + 1.5707;
						if(t < 0) t += 6.28318530717959;
						if(t > 6.28318530717959) t -= 6.28318530717959;
						if(t <0.78539816339745 || t > 3.92699081698724)
							g.DrawLine(pressed, p1, p2);
						else
							g.DrawLine(unpressed, p1, p2);
					}
					break;
			}
		}

		/// <summary>
		/// Sets the size of the shape.
		/// </summary>
		protected void SetSize(int size)
		{
			_size = size;
			// Every resize allocates a new array, so any previously returned point data is not
			// reused.
			_points = new PointF[_size];
			_needsTransform = true;
		}

		/// <summary>
		/// Flags the shape for a rebuild when the gradient extents change.
		/// </summary>
		private void OnUpdated(Object sender, EventArgs e)
		{
			// A change to the gradient extents invalidates the brush, so it is flagged for rebuild
			// and then redrawn.
			_rebuild = true;
			StaticUpdate();
		}

		#endregion
	}
}
