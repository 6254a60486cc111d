/*
 * Draws one set of tick marks, with optional labels, around an angular scale. UpdateTickShape
 * builds a single outline from Width, InnerRadius and OuterRadius. OnPaint draws that outline once
 * per tick value, rotated to the angle the scale reports, and can place a label on LabelRadius.
 * Tick values come from StartValue, StopValue and Delta, stepped linearly or by decades on a log
 * scale, or are recomputed from the scale range by CalcAutoTick when AutoTick is on. Width and the
 * radii hold -1 until SetDefaults supplies values, and Initialize must provide the scale before
 * painting. Settings round-trip through WriteXML and ReadXML.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace IXVIRA.Instruments.Common
{


	public class AngularTick: Shape, IFlashTrackInfo
	{
		/// <summary>
		/// Converts values to angles and supplies MinValue, MaxValue and LogScale. Initialize
		/// assigns it, so it must run before OnPaint, Configure or CalcAutoTick use it.
		/// </summary>
		private IScale _scale;
		private TickStyle _style;
		private LabelAlignment _labelAlign;
		private LabelType _labelType;
		private Color _labelColor;
		private Font _font;
		private bool _visible;
		private bool _labelRotated;
		private bool _labelVisible;
		private bool _autoTick;
		private bool _labelAntiAlias;
		private int _autoCount;
		private int _autoSubCount;
		/// <summary>
		/// A fraction of the radial length, since UpdateTickShape multiplies it by OuterRadius
		/// minus InnerRadius. This field and the three radii stay at -1 until SetDefaults replaces
		/// them.
		/// </summary>
		private float _width;
		private float _defaultWidth;
		private float _innerRadius;
		private float _defaultInnerRadius;
		private float _outerRadius;
		private float _defaultOuterRadius;
		private float _labelRadius;
		private float _defaultLabelRadius;
		private float _delta;
		private double _startValue;
		private double _stopValue;
		private string _textLabel = "";
		/// <summary>
		/// The comma-split form of _textLabel, used for text labels. The TextLabel setter keeps the
		/// two in step, and the initial one-element array matches an empty string.
		/// </summary>
		private string[] _arrayTextLabel= new string[]{""};
		private int _isStartValueNegative=0; //0 - flag not set, 1- flag is negative, 2 - flag is positive
		private int _isStopValueNegative=0; //0 - flag not set, 1- flag is negative, 2 - flag is positive
		public AngularTick()
		{
			// Initialize any public (browsable) properites with their defaults
			ResetProperties();
		}
		/// <summary>
		/// The cast requires the owning collection to be an AngularTickCollection; its scale
		/// becomes this tick set's scale.
		/// </summary>
		protected override void Initialize(IXVIRA.Instruments.Common.IBaseControl basecontrol, IXVIRA.Instruments.Common.BaseCollection collection)
		{
			base.Initialize (basecontrol, collection);
			_scale = ((AngularTickCollection)collection)._scale;
		}
		/// <summary>
		/// The defaults are always stored and also serve as the fallbacks in WriteXML and ReadXML.
		/// A field is overwritten only while it still holds the -1 left by ResetProperties, so
		/// values set earlier survive a later call.
		/// </summary>
		internal void SetDefaults(float width, float innerradius, float outerradius, float labelradius)
		{
			_defaultWidth = width;
			_defaultInnerRadius = innerradius;
			_defaultOuterRadius = outerradius;
			_defaultLabelRadius = labelradius;

			if(_width == -1)
				_width = _defaultWidth;
			if(_innerRadius == -1)
				_innerRadius = _defaultInnerRadius;
			if(_outerRadius == -1)
				_outerRadius = _defaultOuterRadius;
			if(_labelRadius == -1)
				_labelRadius = _defaultLabelRadius;

			// Rebuilds the outline now that width and radii hold real numbers instead of -1.
			UpdateTickShape();
		}
		/// <summary>
		/// Keys and fallbacks match ReadXML and the values ResetProperties assigns. Font is written
		/// after the base class values, and ReadXML reads it in the same position.
		/// </summary>
		protected override void WriteXML(XMLPersist info)
		{
			info.AddValue("LabelColor", _labelColor, Color.Black);
			info.AddValue("StartValue", _startValue, 0.0);
			info.AddValue("StopValue", _stopValue, 10.0);
			info.AddValue("Visible", _visible, true);
			info.AddValue("Width", _width, _defaultWidth);
			info.AddValue("Style", _style, TickStyle.Rectangle);
			info.AddValue("AutoTick", _autoTick, false);
			info.AddValue("AutoCount", _autoCount, 6);
			info.AddValue("AutoSubCount", _autoSubCount, 0);
			info.AddValue("Delta", _delta, 1f);
			info.AddValue("LabelVisible", _labelVisible, true);
			info.AddValue("LabelAntiAlias", _labelAntiAlias, false);
			info.AddValue("InnerRadius", _innerRadius, _defaultInnerRadius);
			info.AddValue("OuterRadius", _outerRadius, _defaultOuterRadius);
			info.AddValue("LabelRadius", _labelRadius, _defaultLabelRadius);
			info.AddValue("LabelRotated", _labelRotated, false);
			info.AddValue("LabelType", _labelType, LabelType.Numeric);
			info.AddValue("TextLabel", _textLabel);
			info.AddValue("LabelAlign", _labelAlign, LabelAlignment.Center);
			base.WriteXML (info);
			info.AddValue ("Font", _font, new Font ("Arial", 10f));
		}
		protected override void ReadXML(XMLPersist info)
		{
			info.GetValue("LabelColor", ref _labelColor, Color.Black);
			info.GetValue("StartValue", ref _startValue, 0.0);
			info.GetValue("StopValue", ref _stopValue, 10.0);
			info.GetValue("Visible", ref _visible, true);
			info.GetValue("Width", ref _width, _defaultWidth);
			_style = (TickStyle) info.GetValue("Style", _style, TickStyle.Rectangle);
			info.GetValue("AutoTick", ref _autoTick, false);
			info.GetValue("AutoCount", ref _autoCount, 6);
			info.GetValue("AutoSubCount", ref _autoSubCount, 0);
			info.GetValue("Delta", ref _delta, 1f);
			info.GetValue("LabelVisible", ref _labelVisible, true);
			info.GetValue("LabelAntiAlias", ref _labelAntiAlias, false);
			info.GetValue("InnerRadius", ref _innerRadius, _defaultInnerRadius);
			info.GetValue("OuterRadius", ref _outerRadius, _defaultOuterRadius);
			info.GetValue("LabelRadius", ref _labelRadius, _defaultLabelRadius);
			info.GetValue("LabelRotated", ref _labelRotated, false);
			_labelType = (LabelType) info.GetValue("LabelType", _labelType, LabelType.Numeric);
			string s="";
			info.GetValue("TextLabel", ref s, "");
			// Assigned through the property rather than the field, so _arrayTextLabel is split
			// again from the loaded text.
			TextLabel = s;
			_labelAlign = (LabelAlignment) info.GetValue("LabelAlign", _labelAlign, LabelAlignment.Center);
			base.ReadXML (info);
			info.GetValue ("Font", ref _font, new Font ("Arial", 10f));
			// Loaded style, width and radii all change the outline, so it is rebuilt last.
			UpdateTickShape();
		}
		private void UpdateTickShape()
		{
			float width;
			double theta;
			int i;
			// The outline lies along the positive Y axis from InnerRadius to OuterRadius and is
			// rotated per tick later. This local value is the half-width: Width 0.2, InnerRadius
			// 0.8 and OuterRadius 1.0 give 0.04, so a rectangle spans x from -0.04 to 0.04.
			width = _width * (_outerRadius - _innerRadius);

			switch(_style)
			{
				case TickStyle.Rectangle:
					SetShape(new float[]{-width, _innerRadius, -width, _outerRadius, width, _outerRadius, width, _innerRadius});
					break;
				case TickStyle.Triangle:
					SetShape(new float[]{-width, _innerRadius, 0, _outerRadius, width, _innerRadius});
					break;
				case TickStyle.Diamond:
					SetShape(new float[]{0, _innerRadius, -width, (_outerRadius + _innerRadius) * 0.5f, 0, _outerRadius, width, (_outerRadius + _innerRadius) * 0.5f});
					break;
				// Twenty points on an ellipse centred midway between the radii, with horizontal
				// semi-axis width and vertical semi-axis half the radial length. At i=0 the point
				// is (0, OuterRadius), and at i=10 it is (0, InnerRadius).
				case TickStyle.Ellipse:
					PointF[] pts = new PointF[20];
					for(i=0; i<20; i++)
					{
						theta = 2 * Math.PI * i/20;
						pts[i].X = width * (float)Math.Sin(theta);
						pts[i].Y = ((_outerRadius + _innerRadius) + (_outerRadius - _innerRadius) * (float)Math.Cos(theta)) * 0.5f;
					}

					SetShape(pts);
					break;
			}
		}
		/// <summary>
		/// Width and the three radii are set to -1 so that a following SetDefaults call fills them
		/// from the owner; the constructor relies on this.
		/// </summary>
		internal void ResetProperties()
		{
			// Initilize any public (browsable) properites with their defaults
			_backColor = Color.Black;
			_labelColor = Color.Black;
			_startValue = 0;
			_stopValue = 10;
			_visible = true;
			_autoTick = false;
			_autoCount = 6;
			_autoSubCount = 0;
			_delta = 1;
			_labelVisible = true;
			_labelAntiAlias = false;
			_font = new Font ("Arial", 10f);
			_width = -1;
			_innerRadius = -1;
			_outerRadius = -1;
			_labelRadius = -1;
			_labelRotated = false;
			_style = TickStyle.Rectangle;
			_labelAlign = LabelAlignment.Center;
			_labelType = LabelType.Numeric;
			_textLabel = "";
		}
		[System.ComponentModel.Description("The shape of the tick to display")]
		[System.ComponentModel.DefaultValue(TickStyle.Rectangle)]
		public TickStyle Style
		{
			get
			{
				return _style;
			}
			set
			{
				_style = value;
				UpdateTickShape();
				StaticUpdate();
			}
		}
		[System.ComponentModel.Description("The width of each tick")]
		[System.ComponentModel.Editor(typeof(FlashTrackBarValueEditor), typeof(UITypeEditor))]
		public float Width
		{
			get
			{
				return _width;
			}
			set
			{
				// Negative input clamps to 0. Each geometry setter rebuilds the outline before
				// requesting a redraw.
				if(value < 0)
					value = 0;
				_width = value;
				UpdateTickShape();
				StaticUpdate();
			}
		}
		[System.ComponentModel.Description("The inner radius of the tick set.")]
		[System.ComponentModel.Editor(typeof(FlashTrackBarValueEditor), typeof(UITypeEditor))]
		public float InnerRadius
		{
			get
			{
				return _innerRadius;
			}
			set
			{
				if(value < 0)
					value = 0;
				_innerRadius = value;
				UpdateTickShape();
				StaticUpdate();
			}
		}
		[System.ComponentModel.Description("The outer radius of a tick set.")]
		[System.ComponentModel.Editor(typeof(FlashTrackBarValueEditor), typeof(UITypeEditor))]
		public float OuterRadius
		{
			get
			{
				return _outerRadius;
			}
			set
			{
				if(value < 0)
					value = 0;
				_outerRadius = value;
				UpdateTickShape();
				StaticUpdate();
			}
		}
		[System.ComponentModel.Description("Starting value for this tick set.")]
		[System.ComponentModel.Editor(typeof(FlashTrackBarValueEditor), typeof(UITypeEditor))]
		[System.ComponentModel.DefaultValue(0.0)]
		[System.ComponentModel.Bindable(true)]
		public double StartValue
		{
			get
			{
				return _startValue;
			}
			set
			{
				// Flag 1 means IsStartValueNegative was set true before any StartValue assignment,
				// so the first positive value is negated; for example 5 arriving after the flag
				// becomes -5. After the first assignment the flag stays 2, and later values pass
				// through unchanged.
				if(_isStartValueNegative==1 && value>0)
				{//all numbers entered must have '-'sign
					value=-value;
				}
				_isStartValueNegative=2;  

				_startValue = value;
				StaticUpdate();
			}
		}
		/// <summary>
		/// The getter reports the sign of StartValue. The setter handles either assignment order.
		/// With flag 2, StartValue is already set, so true negates a positive stored value.
		/// Otherwise true sets flag 1 and the StartValue setter does the negation. False changes
		/// nothing.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Description("Design-time property used to overcome .NET inability to properly persist negative real values at design time.")]
		public bool IsStartValueNegative
		{get {return _startValue<0;} set
			 {
				 if(_isStartValueNegative==2)
				 {//all numbers entered has '-' sign
					 if(value==true && _startValue>0 )
					 {
						_startValue = -_startValue;
					 }
				 }else if(value==true) _isStartValueNegative=1;//we need to modify first entered number
			 }}
		[System.ComponentModel.Description("Ending value for a tick set.")]
		[System.ComponentModel.Editor(typeof(FlashTrackBarValueEditor), typeof(UITypeEditor))]
		[System.ComponentModel.DefaultValue(10.0)]
		[System.ComponentModel.Bindable(true)]
		public double StopValue
		{
			get
			{
				return _stopValue;
			}
			set
			{
				// Same sign handling as StartValue, using _isStopValueNegative.
				if(_isStopValueNegative==1 && value>0)
				{//all numbers entered must have '-'sign
					value=-value;
				}
				_isStopValueNegative=2;  

				_stopValue = value;
				StaticUpdate();
			}
		}
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Description("Design-time property used to overcome .NET inability to properly persist negative real values at design time.")]
		public bool IsStopValueNegative
		{get {return _stopValue<0;} set
		{
			if(_isStopValueNegative==2)
			{//all numbers entered has '-' sign
				if(value==true && _stopValue>0 )
				{
					_stopValue = -_stopValue;
				}
			}else if(value==true) _isStopValueNegative=1;//we need to modify first entered number
		}}

		[System.ComponentModel.Description("Determines whether this tick set is visible.")]
		[System.ComponentModel.DefaultValue(true)]
		public bool Visible
		{
			get
			{
				return _visible;
			}
			set
			{
				_visible = value;
				StaticUpdate();
			}
		}
		[System.ComponentModel.Description("Flag to automatically calculate tick intervals.")]
		[System.ComponentModel.DefaultValue(false)]
		public bool AutoTick
		{
			get
			{
				return _autoTick;
			}
			set
			{
				_autoTick = value;
				StaticUpdate();
			}
		}
		[System.ComponentModel.Description("The maximum number of tick marks to be used when automatcally calculating the tick interval.")]
		[System.ComponentModel.DefaultValue(6)]
		public int AutoCount
		{
			get
			{
				return _autoCount;
			}
			set
			{
				_autoCount = value;
				StaticUpdate();
			}
		}
		[System.ComponentModel.Description("The number of minor tick marks when automatically calculating the tick interval.")]
		[System.ComponentModel.DefaultValue(0)]
		public int AutoSubCount
		{
			get
			{
				return _autoSubCount;
			}
			set
			{
				_autoSubCount = value;
				StaticUpdate();
			}
		}
		[System.ComponentModel.Description("The interval between each tick mark")]
		[System.ComponentModel.DefaultValue(1.0)]
		public float Delta
		{
			get
			{
				return _delta;
			}
			set
			{
				// Zero or negative intervals become 1; with a zero step the linear loop in OnPaint
				// would never advance past StartValue.
				if(value <= 0)
					value = 1;
				_delta = value;
				StaticUpdate();
			}
		}
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Black")]
		[System.ComponentModel.Description("Gets or sets the background color used to render this object.")]
		public Color BackColor
		{
			get
			{
				return _backColor;
			}
			set
			{
				_rebuild = true;
				_backColor = value;
				StaticUpdate();
			}
		}
		[System.ComponentModel.Category("Label")]
		[System.ComponentModel.Description("The alignment to use for each tick label")]
		[System.ComponentModel.DefaultValue(LabelAlignment.Center)]
		public LabelAlignment LabelAlign
		{
			get
			{
				return _labelAlign;
			}
			set
			{
				_labelAlign = value;
				StaticUpdate();
			}
		}
		[System.ComponentModel.Category("Label")]
		[System.ComponentModel.Description("The label type to use for display")]
		[System.ComponentModel.DefaultValue(LabelType.Numeric)]
		public LabelType LabelType
		{
			get
			{
				return _labelType;
			}
			set
			{
				_labelType = value;
				StaticUpdate();
			}
		}
		[System.ComponentModel.Category("Label")]
		[System.ComponentModel.Description("The labels to use for display")]
		[System.ComponentModel.DefaultValue("")]
		public string TextLabel
		{
			get
			{
				return _textLabel;
			}
			set
			{
				_textLabel = value;
				// Splits on commas with no trimming, so "Low, High" yields "Low" and " High". An
				// empty string yields one empty label.
				_arrayTextLabel= _textLabel.Split((new Char [] {','}));
				StaticUpdate();
			}
		}
		[System.ComponentModel.Category("Label")]
		[System.ComponentModel.Description("The radius at which the labels are displayed about the center of the scale.")]
		[System.ComponentModel.Editor(typeof(FlashTrackBarValueEditor), typeof(UITypeEditor))]
		public float LabelRadius
		{
			get
			{
				return _labelRadius;
			}
			set
			{
				// Only labels use this radius, so unlike the tick radii it does not rebuild the
				// outline.
				if(value < 0)
					value = 0;
				_labelRadius = value;
				StaticUpdate();
			}
		}
		[System.ComponentModel.Category("Label")]
		[System.ComponentModel.Description("Selects the orientation style of the labels.")]
		[System.ComponentModel.DefaultValue(false)]
		public bool LabelRotated
		{
			get
			{
				return _labelRotated;
			}
			set
			{
				_labelRotated = value;
				StaticUpdate();
			}
		}
		[System.ComponentModel.Category("Label")]
		[System.ComponentModel.Description("The color of tick marks and tick labels.")]
		public Color LabelColor
		{
			get
			{
				return _labelColor;
			}
			set
			{
				_labelColor = value;
				StaticUpdate();
			}
		}
		[System.ComponentModel.Category("Label")]
		[System.ComponentModel.Description("Determines whether labels for this tick set are visible.")]
		[System.ComponentModel.DefaultValue(true)]
		public bool LabelVisible
		{
			get
			{
				return _labelVisible;
			}
			set
			{
				_labelVisible = value;
				StaticUpdate();
			}
		}
		[System.ComponentModel.Category("Label")]
		[System.ComponentModel.Description("The value indicating whether the label renders with antialiasing.")]
		[System.ComponentModel.DefaultValue(false)]
		public bool LabelAntiAlias
		{
			get
			{
				return _labelAntiAlias;
			}
			set
			{
				_labelAntiAlias = value;
				StaticUpdate();
			}
		}
		[System.ComponentModel.Category("Label")]
		[System.ComponentModel.Description("The font used to display the tick labels.")]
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
		/// <summary>
		/// Each tick asks the scale for its angle in degrees and rotates the outline by the
		/// negative of that angle before the base class draws it. Labels are then drawn under a
		/// temporary transform that is reset after each one.
		/// </summary>
		protected override void OnPaint(Graphics g)
		{
			float pos;
			string label;
			SizeF size;
			PointF pt;
			Matrix trans;
			double value, decade, delta, deltavalue;
			int labelCounter;
			if(_visible)
			{
				if(_labelAntiAlias)
					g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				else
					g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
				// Graphics.Transform returns a copy, which is restored after each label and
				// disposed at the end.
				trans = g.Transform;
				// In auto mode, Delta, StartValue and StopValue are recalculated from the scale on
				// every paint, replacing any values set by hand.
				if(_autoTick)
					CalcAutoTick();
				if(_scale.LogScale)
				{
					// A log axis cannot place zero or negative values, so the stored fields
					// themselves are changed, not only the loop variable.
					if(_startValue <= 0)
						_startValue = 1;
					if(_delta <= 0)
						_delta = 1;
					value = _startValue;
					decade = Math.Floor(Math.Log10(_startValue));
					delta = _delta;
					deltavalue = 0;
					while(value <= _stopValue)
					{
						pos = _scale.GetPosition(value);
						Reset();
						Rotate(-pos);
						base.OnPaint(g);
						if(_labelVisible)
						{
							label = value.ToString("G5");
							size = g.MeasureString(label, _font);
							// The label centre lies on LabelRadius at the tick's angle: angle 0
							// gives (0, LabelRadius) and angle 90 gives (LabelRadius, 0).
							pt = new PointF(_labelRadius * (float)Math.Sin(pos * 3.14159f/180), _labelRadius * (float)Math.Cos(pos * 3.14159f/180));
							g.TranslateTransform(pt.X, pt.Y);
							// Shrinks font units by 0.02 and negates Y, flipping the vertical axis
							// for the text. When rotation is enabled, the text then turns to the
							// tick angle.
							g.ScaleTransform(0.02f, -0.02f);
							if(_labelRotated)
								g.RotateTransform(pos);
							g.TranslateTransform(-size.Width/2, -size.Height/2);
							using(SolidBrush labelBrush = new SolidBrush(_labelColor))
								g.DrawString(label, _font, labelBrush, 0, 0, StringFormat.GenericDefault);
							g.Transform = trans;
						}
						// With StartValue 1 and Delta 1 the ticks are 1 to 9, 10, 20 to 90, then
						// 100. With Delta 2 they are 1, 3, 5, 7, 9, 10, 30, 50, 70, 90, 100. A
						// step that would reach the next power of ten jumps to that power and
						// moves up a decade.
						deltavalue = delta * Math.Pow(10, decade);
						if(value == Math.Pow(10, decade) && delta != 1)
						{
							value += deltavalue;
						}
						else if((value + deltavalue) >= Math.Pow(10, decade+1))
						{
							decade += 1;
							value = Math.Pow(10, decade);
						}
						else
						{
							value += deltavalue;
						}
					}
				}
				else
				{
					labelCounter = 0;
					// Compares at float precision so that a last tick lost to float accumulation
					// still draws. For example, 0.1 added ten times can land slightly above 1.0.
					for(value=_startValue; (float)value <= (float)StopValue; value+=Delta)
					{
						pos = _scale.GetPosition(value);
						Reset();
						Rotate(-pos);
						base.OnPaint(g);
						if(_labelVisible)
						{
							if(_labelType==LabelType.Numeric)
							{
								label = value.ToString("G5");
							}
							else
							{
								// Text labels are used in order and wrap around: TextLabel "A,B,C"
								// over five ticks gives A, B, C, A, B.
								label =_arrayTextLabel[labelCounter++];
								if(labelCounter>=_arrayTextLabel.Length)
									labelCounter=0;
							}
							size = g.MeasureString(label, _font);
							pt = new PointF(_labelRadius * (float)Math.Sin(pos * 3.14159f/180), _labelRadius * (float)Math.Cos(pos * 3.14159f/180));
							g.TranslateTransform(pt.X, pt.Y);
							g.ScaleTransform(0.02f, -0.02f);
							if(_labelRotated)
								g.RotateTransform(pos);
							// Offsets start centred on the label point. The switch below changes
							// only the horizontal offset, and only for unrotated labels.
							float xoffset = -size.Width/2;
							float yoffset = -size.Height/2;
							if(!_labelRotated)
							{
								switch(_labelAlign)
								{
									case LabelAlignment.Left:
										break;
									case LabelAlignment.Center:
										xoffset = -size.Width/2;
										break;
									case LabelAlignment.Right:
										// Puts the end of the string at the label point.
										xoffset = -size.Width;
										break;
									case LabelAlignment.Auto:
										// The angle is truncated to whole degrees modulo 360. From
										// 0 to 45, 315 to 360 and 135 to 225 the text stays
										// centred. From 45 to 135 it starts half the measured
										// width of "8" before the point. From 225 to 315 it ends
										// that far past the point. A negative remainder matches no
										// range and stays centred.
										int labelAngle=(int)(pos % 360);
										SizeF emSize = g.MeasureString("8", _font);
										if((labelAngle >= 0 && labelAngle <= 45) ||
											(labelAngle > 315 && labelAngle <= 360) ||
											(labelAngle > 135 && labelAngle <= 225) )
										{
											xoffset = -size.Width/2;
										}	else if(labelAngle > 45 && labelAngle <= 135)
										{
											xoffset = -emSize.Width*0.5f;
										}
										else if(labelAngle > 225 && labelAngle <= 315)
										{
											xoffset = -size.Width + emSize.Width*0.5f;
										}
										break;
								}
							}
							g.TranslateTransform(xoffset, yoffset);
							using(SolidBrush labelBrush = new SolidBrush(_labelColor))
								g.DrawString(label, _font, labelBrush, 0, 0, StringFormat.GenericDefault);
							g.Transform = trans;
						}	
					}
				}
				trans.Dispose();
			}
		}
		/// <summary>
		/// Sets up the design-time slider for the named property. Width and the radii use fixed
		/// relative ranges, StartValue and StopValue span the scale's MinValue to MaxValue, and any
		/// other name keeps 0 to 10.
		/// </summary>
		void IFlashTrackInfo.Configure(string context, FlashTrackBar bar)
		{
			bar.Min = 0.0;
			bar.Max = 10.0;
			bar.ShowGradient = true;
			bar.ShowPercentage = false;
			bar.ShowValue = true;
			if(context == "Width")
			{
				bar.Min = 0.1;
				bar.Max = 0.5;
				bar.UsesRelativeScale = true;
			}
			else if(context == "LabelRadius")
			{
				bar.Min = 0.5;
				bar.Max = 1.5;
				bar.UsesRelativeScale = true;
			}
			else if(context == "InnerRadius")
			{
				bar.Min = 0.1;
				bar.Max = 1.0;
				bar.UsesRelativeScale = true;	
			}
			else if(context == "OuterRadius")
			{
				bar.Min = 0.1;
				bar.Max = 1.0;
				bar.UsesRelativeScale = true;
			}
			else if(context == "StartValue")
			{
				bar.Min = _scale.MinValue;
				bar.Max = _scale.MaxValue;
			}
			else if(context == "StopValue")
			{
				bar.Min = _scale.MinValue;
				bar.Max = _scale.MaxValue;
			}
		}
		/// <summary>
		/// Picks a step of 1, 2 or 5 times a power of ten, moves one size up if that gives
		/// AutoCount or more ticks, and divides it by AutoSubCount + 1 for minor ticks. StartValue
		/// and StopValue then become step multiples inside the scale range. AutoCount 0 leaves all
		/// three unchanged.
		/// </summary>
		private void CalcAutoTick()
		{
			double range;
			double factor = 0;
			double fraction;
			double start;
			long numStart;
			long numStop;
			if(_autoCount == 0)
				return;
			// An empty range is widened by 1 on each side, on the scale itself, so the division
			// below has a nonzero span.
			if(_scale.MinValue == _scale.MaxValue)
			{
				_scale.MinValue -= 1;
				_scale.MaxValue += 1;
			}
			range = (_scale.MaxValue - _scale.MinValue) / _autoCount;

			// Normalises the per-tick range to above 1 and up to 10, counting powers of ten in
			// factor. For example, range 0 to 100 with AutoCount 6 gives 16.67, which normalises
			// to 1.667 with factor 1.
			while(range >= 10)
			{
				range /=10;
				factor += 1;
			}
			while(range <= 1)
			{
				range *= 10;
				factor -= 1;
			}
			//Compute Delta
			if(range >= 4)
			{
				fraction = 5;
			}
			else if( range >= 1.85 && range < 4)
			{
				fraction = 2;
			}
			else
			{
				fraction = 1;
			}
			// Continuing the example: 1.667 picks fraction 1, so start is 10. Then 100/10 is 10
			// with no remainder, giving num 11 with both ends counted. That reaches 6, so fraction
			// steps up to 2.
			start = fraction * Math.Pow(10, factor);
			//check if the resulting range gives too many ticks
			//(floating intermediate results may cause increase
			//shifting to the right
			int num = (int)Math.Floor((_scale.MaxValue - _scale.MinValue)/start);
			if(System.Math.IEEERemainder(_scale.MaxValue - _scale.MinValue, start) == 0)
				num++;
			if(num >= _autoCount)
			{
				if(fraction == 1)
				{
					fraction = 2;
				}
				else if(fraction == 2)
				{
					fraction = 5;
				}
				else
				{
					fraction = 1; 
					factor += 1;		
				}
			}
			// Continuing the example: 2 × 10 / (0 + 1) gives Delta 20.
			_delta = (float)(fraction * Math.Pow(10, factor)/(_autoSubCount+1));
			
			//calculate limits
			numStart = (long) (_scale.MinValue / _delta);
			numStop = (long) (_scale.MaxValue / _delta);
			if(numStart > 0)
				numStart++;
			if(numStop < 0)
				numStop--;
			_startValue = _delta * (numStart-1);
			_stopValue = _delta * (numStop+1);

			//adjust limits
			if(	_scale.MinValue >= 0 && _startValue < 0)
				_startValue = 0;

			if(	_scale.MaxValue <= 0 && _stopValue > 0)
				_stopValue = 0;
			
			if(_startValue < _scale.MinValue)
				_startValue += _delta;
			if(_stopValue > _scale.MaxValue)
				_stopValue -= _delta;
		}
	}
}
