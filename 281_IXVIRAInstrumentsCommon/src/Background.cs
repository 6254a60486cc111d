/*
 * Keeps a control's background appearance: the background colour, the border style, width and
 * colour, a background picture and the scale type. Each setter stores a value only when it differs
 * from the current one, and then asks the owning control, if any, for a static redraw. The class
 * acts as an IComponent with no site, and Dispose does nothing but raise Disposed. The centre,
 * scale, aspect ratio and rectangle fields are open to other code in the assembly, and InnerRect
 * and OuterRect are public.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace IXVIRA.Instruments.Common
{	
	[ToolboxItem(false)]
	[Serializable()]
	public partial class Background : System.ComponentModel.IComponent
	{
		#region Storage Variables
		private IBaseControl		_control;
		internal float XCenter;
		internal float YCenter;
		internal float XScale;
		internal float YScale;
		internal float Scale;
		internal float AspectRatio;
		public RectangleF InnerRect;
		public RectangleF OuterRect;

		private BackgroundScale	_scaleType;
		
		private Color			_backColor;
		
		/// <summary>
		/// These initializers match what ResetProperties assigns again in the constructor.
		/// </summary>
		private Color			_borderColor = Color.Black;
		private int				_borderWidth = 2;

		private PointF[]		_upperleft = new PointF[6];
		private PointF[]		_lowerright = new PointF[6];

		private BevelTypeEnum	_borderType = BevelTypeEnum.None;
		
		private ImageWrapper	_backPicture;

		#endregion

		private PointF			_extents;

		#region Construction/Initialization
		public Background(IBaseControl basecontrol, BackgroundScale scaletype)
		{
			_control = basecontrol;
			_scaleType = scaletype;

			ResetProperties();
		}

		/// <summary>
		/// Sets the appearance to the defaults its properties declare, with an empty background picture.
		/// </summary>
		private void ResetProperties()
		{
			_backColor = SystemColors.Control;
			_borderType = BevelTypeEnum.None;
			_borderWidth = 2;
			_borderColor = Color.Black;
			// The picture wrapper is created with the same control this background redraws.
			_backPicture = new ImageWrapper(_control);
		}

		#endregion

		#region IComponent Members

		ISite IComponent.Site
		{
			// The object never reports a site, and any assigned site is discarded.
			get {return null;}
			set {}
		}

		public event EventHandler Disposed;

		public virtual void Dispose()
		{
			// No resources are released here; subscribers to Disposed are notified, if there are
			// any.
			if (Disposed != null)
			{
				Disposed(this, new EventArgs());
			}
		}
		#endregion


		#region Properties
		[DescriptionAttribute("The background color.")]
		[CategoryAttribute("Appearance")]
		[DefaultValueAttribute(typeof(Color), "Control")]
		public Color BackColor
		{
			get {return _backColor;}
			set 
			{ 
 				// Equal values cause no redraw, and without a control only the field changes; the
 				// other setters follow the same pattern.
 				if(_backColor != value)
				{
					_backColor = value; 
					if(_control != null)
						_control.StaticUpdate();
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[EditorAttribute(typeof(IconDropDownParent), typeof(System.Drawing.Design.UITypeEditor))] 
		[CategoryAttribute("Appearance")]
		[DescriptionAttribute("The image object used to render the background of the control.")]
		public ImageWrapper BackPicture
		{
			// There is no setter: the wrapper is created once and edited in place, and Content
			// visibility makes the designer serialize its members instead of the reference.
			get	{return _backPicture;}
		}

		[DescriptionAttribute("The line style used to render the outline of this object.")]
		[CategoryAttribute("Appearance")]
		[DefaultValueAttribute(BevelTypeEnum.None)]
		public BevelTypeEnum BorderType
		{
			get {return _borderType;}
			set 
			{ 
 				if(_borderType != value)
				{
					_borderType = value;
					if(_control != null)
						_control.StaticUpdate();
				}
			}
		}

		[DescriptionAttribute("The line width used to render the outline of this object.")]
		[CategoryAttribute("Appearance")]
		[DefaultValueAttribute(2)]
		public int BorderWidth
		{
			get {return _borderWidth;}
			set 
			{ 
 				if(_borderWidth != value)
				{
					_borderWidth = value;
					if(_control != null)
						_control.StaticUpdate();
				}
			}
		}

		[DescriptionAttribute("The color of the outline of this object.")]
		[CategoryAttribute("Appearance")]
		[DefaultValueAttribute(typeof(Color), "Black")]
		public Color BorderColor
		{
			get {return _borderColor;}
			set 
			{ 
 				if(_borderColor != value)
				{
					_borderColor = value;
					if(_control != null)
						_control.StaticUpdate();
				}
			}
		}

		/// <summary>
		/// Because this property is internal, the property grid does not list it; a change still
		/// forces StaticUpdate.
		/// </summary>
		internal BackgroundScale ScaleType
		{
			get {return _scaleType;}
			set
			{ 
				if(_scaleType != value)
				{
					_scaleType = value;
					if(_control != null)
						_control.StaticUpdate();
				}
			}
		}
		#endregion
	}
}
