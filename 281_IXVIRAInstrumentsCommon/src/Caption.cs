/*
 * Defines a single text label that a control paints in its world coordinates, with position,
 * rotation, alignment, colour, font, multi-line spacing and an optional shadow. Setting the text
 * splits it into lines, and every visual setter calls StaticUpdate so the owning control rebuilds
 * its static layer. OnPaint builds a local transform from the position, a fixed 0.02 scale with
 * flipped y and the background aspect ratio, then stacks the lines from the last one upward. The
 * caption also saves and loads itself through XMLPersist and sets the ranges of the slider editors
 * used in the property grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace IXVIRA.Instruments.Common
{
	[
	System.ComponentModel.DesignTimeVisible(false)
	]
	public class Caption:BaseCollectionObject, IFlashTrackInfo, ITrack2DBarInfo
	{
		protected bool						_visible;
		private bool						_text3D; 
		private float						_orientation;
		private string						_text;
		private Font						_font;
		private PointFF						_position;
		private ContentAlignment			_textAlign;
		private Color						_color;
		private SolidBrush					_brush;
		private bool						_captionAntiAlias	= false;
		private float						_spacing            = 0f;
		/// <summary>
		/// Default font, also used as the fallback when persisted data has no font.
		/// </summary>
		private Font						_defaultFont        = new Font(FontFamily.GenericSansSerif, 10);
		private Background					_background = null;
		/// <summary>
		/// LineItem entries built by FormLines from _text; OnPaint fills in their sizes and x
		/// positions.
		/// </summary>
		private System.Collections.ArrayList _lines = new System.Collections.ArrayList();

		public Caption():base()
		{
			_position	= new PointFF(0, 0);
			this.ResetProperties();
		}

		protected override void Initialize(IBaseControl basecontrol, BaseCollection collection)
		{
			base.Initialize (basecontrol, collection);
			if(_control != null)
			{
				_background = _control.GetBackground();
					
				//coordinates align with centered on the control
				if(_background != null && ((BaseControl)_control)._initializing == false)
				{
					switch(_background.ScaleType)
					{
						case BackgroundScale.CenteredSquare:
							
							_position = new PointFF(0.0f, 0.0f);
							break;
						
							//we want coordinates to be relative to background outerrect
						case BackgroundScale.LowerLeftDynamic:
							
							_position = new PointFF(0.5f, 0.5f);
							break;
					}
				}
			}
			else
			{
				_position = new PointFF(0.0f, 0.0f);
			}

			// Changes to the position's coordinates then trigger a static repaint through
			// OnUpdated.
			_position.Updated	+= new EventHandler(this.OnUpdated);
			FormLines();
		}
		protected override void WriteXML(XMLPersist info)
		{
			info.AddValue("Name", _name,			""   );
			info.AddValue("Visible", _visible,		true );
			info.AddValue("Text3D", _text3D,		false);
			info.AddValue("CaptionAntiAlias", _captionAntiAlias,		false);
			info.AddValue("Text", _text,			"Text");
			info.AddValue("Color", _color,			Color.Black);
			info.AddValue("TextAlign", _textAlign,	ContentAlignment.MiddleCenter);
			info.AddValue("Orientation", _orientation, 0f);
			info.AddValue("Font", _font,			_defaultFont);
			info.AddValue("Position", (PointF)_position,		new PointF(0,0));
		}

		protected override void ReadXML(XMLPersist info)
		{
			string n    = "";
			info.GetValue("Name", ref n, "");
			_name		= n;
			info.GetValue("Visible", ref _visible, true);
			info.GetValue("Text3D", ref _text3D, false);
			info.GetValue("CaptionAntiAlias", ref _captionAntiAlias, false);
			string nd       = "Text";
			info.GetValue("Text", ref nd, "Text");
			_text		= nd;
			info.GetValue("Color",  ref _color, Color.Black);
			// Rebuilds _lines so they match the text just read.
			this.FormLines();
			info.GetValue("Orientation", ref _orientation, 0);
			info.GetValue("Font", ref _font, _defaultFont);
			_textAlign = (ContentAlignment)info.GetValue("TextAlign", _textAlign, ContentAlignment.MiddleCenter);

			PointF position = new PointF(0,0);
			info.GetValue("Position", ref position, new PointF(0,0));
			// ReadXML replaces the PointFF object, so the new one needs its own Updated
			// subscription.
			_position = new PointFF(position.X, position.Y);
			_position.Updated += new EventHandler(this.OnUpdated);
		}

		private void ResetProperties()
		{
			_visible			= true;
			_captionAntiAlias	= false;
			_text				= "Text";
			_font				= _defaultFont;
			_textAlign			= ContentAlignment.MiddleCenter;
			_orientation		= 0;
			_color				= Color.Black;
		}

		#region PUBLIC_PROPERTIES
		[DescriptionAttribute("Flag for visibility"),
		DefaultValue(true)]
		public bool Visible
		{
			get
			{
				return _visible;
			}

			set
			{
				_visible = value;
				StaticUpdate ();
			}
		}

		[DescriptionAttribute("The alignment of the text"),
		DefaultValue(ContentAlignment.MiddleCenter)]
		public ContentAlignment TextAlign
		{
			get
			{
				return _textAlign;
			}

			set
			{
				_textAlign = value;
				StaticUpdate();
			}
		}

		[DescriptionAttribute("The angle of the text"),
		DefaultValue(0.0f),
		Editor(typeof(FlashTrackBarValueEditor),
					 typeof(System.Drawing.Design.UITypeEditor))]

		public float Orientation
		{
			get
			{
				return _orientation;
			}

			set
			{
				while(value < 0) value += 360;
				_orientation = value;
				StaticUpdate();
			}
		}

		[DescriptionAttribute("Offset Position of the caption's text"),
		Editor(typeof(Track2DBarValueEditor),
					 typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue(typeof(PointFF), "0, 0")]
		public PointFF Position
		{
			get
			{
				return _position;
			}
			set
			{
				// Copies into the existing object so the Updated subscription stays attached.
				_position.X = value.X;
				_position.Y = value.Y;
			}
		}

		[Bindable(true),
		DescriptionAttribute("Text to be displayed"),
		TypeConverter(typeof(EditConvertor)),
		DefaultValue("Text"),
		Editor(typeof(CaptionTextEditor),
					 typeof(System.Drawing.Design.UITypeEditor))]
		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				_text = value;
				FormLines();
				StaticUpdate();
			}
		}

		private void FormLines()
		{
			// Empty text leaves no lines, so nothing is drawn.
			_lines.Clear();
			if(_text.Length == 0) return;
			
			int newlineCount  = 0;
			int lineStart     = 0;
			int currLineCount = 0;
			int i;

			for(i = 0; i < _text.Length; i++)
			{
				// Only a CR followed by LF splits lines; a lone CR or LF stays in the text.
				// Example: "AB\r\nC" gives "AB" and "C"; "\r\n\r\nX" gives "", "" and "X".
				if(_text[i] == '\r' && (i+1) < _text.Length && _text[i+1] == '\n')
				{
					newlineCount++;
					_lines.Add(new LineItem(_text.Substring(lineStart, i - lineStart)));
						
					lineStart     = (i+2);
					currLineCount = 0;

					// Skips the LF; the loop's own increment then moves past it.
					i++;
				}
				else
				{
					currLineCount++;
				}
			}

			// A trailing CRLF adds no empty final line, e.g. "AB\r\n" yields only "AB".
			if(currLineCount > 0)
			{
				_lines.Add(new LineItem(_text.Substring(lineStart, i - lineStart)));
			}
		}
		
		[DescriptionAttribute("Font")]
		public Font Font
		{
			get
			{
				return _font;
			}

			set
			{
				_font = value;
				StaticUpdate();
			}
		}

		[DescriptionAttribute("The text color."),
		DefaultValue(typeof(Color), "Black")]
		public Color Color
		{
			get
			{
				return _color;
			}

			set
			{
				_color = value;
				StaticUpdate();
			}
		}

		/// <summary>
		/// One brush is created lazily and reused, with its colour refreshed on each call.
		/// </summary>
		Brush GetBrush()
		{
			if(_brush == null)
			{
				_brush = new SolidBrush(_color);
			}
			_brush.Color = _color;
			return _brush;
		}

		[Editor(typeof(FlashTrackBarValueEditor),
					 typeof(System.Drawing.Design.UITypeEditor)),
		DescriptionAttribute("Scale factor multiline spacing"),
		DefaultValue(0f)]
		public float MultilineSpacing
		{
			get
			{
				return _spacing;
			}
			set
			{
				// Negative spacing is clamped to 0.
				if(value < 0) value = 0;
				_spacing = value;
				StaticUpdate();
			}
		}

		[DefaultValue(false),
		DescriptionAttribute("Create a 3d looking text")]
		public bool Text3D
		{
			get
			{
				return _text3D;
			}
			set
			{
				_text3D = value;
				StaticUpdate();
			}
		}

		[DescriptionAttribute("The value indicating whether the caption renders with antialiasing."),
		DefaultValue(false)]
		public bool CaptionAntiAlias
		{
			get 
			{ 
				return _captionAntiAlias;
			}
			set
			{
				_captionAntiAlias = value;
				StaticUpdate();
			}
		}
		#endregion
		protected override void OnPaint(Graphics g)
		{
			if(!_visible)
			{
				return;
			}
			if(_captionAntiAlias)
			{
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			}
			else
			{
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			}
			// Moves the origin to the caption's position; the following 0.02 scale makes 50 text
			// units one world unit and flips the y axis.
			g.TranslateTransform(_position.X, _position.Y);

			float aspect = 1.0f;
			if(_background == null)
			{
				aspect = (float)((Control)_control).Width / ((Control)_control).Height;
				g.ScaleTransform(0.02f, -0.02f);
			}
			else		
			{
				aspect = _background.AspectRatio;

				g.ScaleTransform(0.02f, -0.02f);
			}

			// Compensates the aspect so text is not stretched, e.g. an aspect of 2 halves the x
			// scale and an aspect of 0.5 halves the y scale.
			if(aspect > 1)
			{
				g.ScaleTransform(1/aspect, 1);
			}
			else
			{
				g.ScaleTransform(1, aspect);
			}
			g.RotateTransform(this.Orientation);

			float yOffset = 0.0f;

			SizeF size = g.MeasureString("A", _font);
			// Block height with n lines of height h is n*h + (n-1)*h*spacing, e.g. 3 lines, h=10,
			// spacing 0.5 gives 40.
			yOffset = ((_lines.Count*size.Height) + ((_lines.Count - 1)*(size.Height*_spacing)));										 

			foreach(LineItem li in _lines)
			{
				li.size = g.MeasureString(li.text, _font);
				li.xPos = 0.0f;

				switch(this.TextAlign)
				{
					case ContentAlignment.BottomCenter:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.TopCenter:
						li.xPos = -li.size.Width * 0.5f;
						break;

					case ContentAlignment.BottomRight:
					case ContentAlignment.MiddleRight:
					case ContentAlignment.TopRight:
						li.xPos = -li.size.Width;
						break;
				}
			}


			// With the 40-high example and h=10: Bottom gives -10, Top gives 30 and Middle gives
			// 40*0.5-10 = 10.
			switch(this.TextAlign)
			{
				
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
				case ContentAlignment.BottomLeft:
					yOffset = -size.Height;
					break;
		
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					yOffset = yOffset - size.Height; 
					break;

				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					yOffset = (yOffset*0.5f) - size.Height;
					break;

				default:
					yOffset = 0.0f;
					break;
			}

			for(int i=0;i<_lines.Count;i++)
			{

				// Walks the lines from last to first, so i counts lines up from the bottom one.
				LineItem li = (LineItem)_lines[_lines.Count - i - 1];
				if(li.text.Length > 0)
				{
					GraphicsState gstate = g.Save();

					// Each earlier line shifts by h*(1+spacing) from yOffset, e.g. in the middle
					// example the lines sit at 10, -5 and -20.
					g.TranslateTransform(li.xPos, yOffset - (i*size.Height) - (i*size.Height*_spacing));
					if(_text3D)
					{
						// The shadow is offset by 5% of the width of "A" and drawn in black
						// beneath the coloured text.
						float s = size.Width*.05f;
						g.TranslateTransform(s, s);

						g.DrawString(li.text, this._font, Brushes.Black, 0, 0);
						g.TranslateTransform(-s, -s);
					}
					g.DrawString(li.text, this._font, GetBrush(), 0, 0);
					// Restoring the saved state keeps each line's translation from affecting the
					// next.
					g.Restore(gstate);
				}
			}
		}

		void IFlashTrackInfo.Configure(string context, FlashTrackBar bar)
		{
				// Default slider range for other properties; only Orientation widens it to
				// -360..360.
				bar.Min					= 0;
				bar.Max					= 10;
				bar.ShowGradient		= true;
				bar.ShowPercentage		= false;
				bar.ShowValue			= true;
			if(context == "Orientation")
			{
				bar.Min					= -360;
				bar.Max					= 360;
			}
		}

		void ITrack2DBarInfo.Configure(string context, Track2DBar bar)
		{
			bar.XMax = 1;
			bar.XMin = 0;
			bar.YMax = 0;
			bar.YMin = 1;

			if (_background != null)
			{
				switch (_background.ScaleType)
				{
					case BackgroundScale.CenteredSquare:
						
						// Ranges scale with the outer rectangle's aspect, clamped to at least 1,
						// e.g. 200x100 gives ar=2, x from -2.8 to 2.8 and y between 0.7 and -0.7.
						float ar = _background.OuterRect.Width / _background.OuterRect.Height;
					
						if(ar < 1) ar = 1;
						
						bar.XMin = -1.4 * ar;
						bar.XMax = 1.4 * ar; 
						bar.YMax = -1.4 / ar; 
						bar.YMin = 1.4 / ar; 

						break;	

					case BackgroundScale.LowerLeftDynamic:

						bar.XMin = 0;
						bar.XMax = 1;
						bar.YMax = 0;
						bar.YMin = 1;

						break;
				}
			}					
		}
		void OnUpdated(object sender, EventArgs e)
		{
			this.StaticUpdate();
		}
	}

	/// <summary>
	/// Drop-down editor for Text that opens a multi-line text box and returns its contents.
	/// </summary>
	class CaptionTextEditor : System.Drawing.Design.UITypeEditor
	{
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, 
										 System.IServiceProvider provider, 
										 object val)
		{
			CaptionEditorControl control = new CaptionEditorControl();

			control.TextValue = (string)val;
			System.Windows.Forms.Design.IWindowsFormsEditorService edSvc 
				= (System.Windows.Forms.Design.IWindowsFormsEditorService)
					provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
			
			// DropDownControl returns when the drop-down closes, so the text box is read
			// afterwards.
			edSvc.DropDownControl(control);
			val = control.TextValue;
			control.Dispose();

			return val;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return false;
		}

	}

	class EditConvertor : System.ComponentModel.TypeConverter
	{

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{						
			if(destinationType == typeof(System.String))
			{
				// Shows the fixed label "(Text)" in the grid instead of the possibly multi-line
				// text.
				return "(Text)";
			}

			return base.ConvertTo(context, culture,value,destinationType);
		}
	}
}
