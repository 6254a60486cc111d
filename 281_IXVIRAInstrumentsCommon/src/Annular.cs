/*
 * Draws a ring sector on a scale between two values. UpdateShape asks the scale for the bearings
 * of StartValue and StopValue, builds a polygon along the outer arc clockwise and back along the
 * inner arc, and passes it to SetShape. The value and radius setters rebuild the shape and call
 * StaticUpdate, and ReadXML rebuilds after loading. The point buffer and the scale only exist once
 * Initialize has run, which the owning AnnularCollection calls before SetRadiusDefaults. A pair of
 * three-state flags lets a negative start or stop value be restored in either order of property
 * assignment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace IXVIRA.Instruments.Common
{
	public class Annular: Shape, IFlashTrackInfo
	{
		private const int	DegreesPerIncrement = 10;
		/// <summary>
		/// Ten degrees in radians, the step between neighbouring arc vertices.
		/// </summary>
		private const float RadiansPerIncrement = ((float)(DegreesPerIncrement * Math.PI/180));

		#region Object Data Storage
		private PointF[]	_pt;
		private IScale		_scale;
		private bool		_visible;
		private float		_innerRadius;
		private float		_defaultInnerRadius;
		private float		_outerRadius;
		private float		_defaultOuterRadius;
		private double		_stopValue;
		private double		_startValue;
		
		/// <summary>
		/// Per-value state: 0 initially; 1 once IsXValueNegative was set true before any value, so
		/// the next positive value is negated; 2 once a value has been set, after which a true flag
		/// negates the stored value directly.
		/// </summary>
		private int _isStartValueNegative = 0;
		private int _isStopValueNegative = 0;
		#endregion

		#region Construction/Initialization

		public Annular():base()
		{
			_defaultInnerRadius = 0.8f;
			_defaultOuterRadius = 0.85f;
			
			ResetProperties();
		}

		protected override void Initialize(IBaseControl basecontrol, BaseCollection collection)
		{
			base.Initialize(basecontrol, collection);
			_scale = ((AnnularCollection)collection)._scale;

			// The span is capped at 360 degrees, so n is at most 36 and the highest computed
			// index, 2n+2, is 74; the remaining slots up to 75 are padding.
			_pt = new PointF[76];
			UpdateShape();
		}
		

		internal void SetRadiusDefaults(float innerradius, float outerradius)
		{
			_defaultInnerRadius = innerradius;
			_defaultOuterRadius = outerradius;

			// Only a radius still at -1 takes the new default; any other value is kept.
			if(_innerRadius == -1)
				_innerRadius = _defaultInnerRadius;

			if(_outerRadius == -1)
				_outerRadius = _defaultOuterRadius;

			UpdateShape();
		}

		#endregion

		#region Serialization

		protected override void WriteXML(XMLPersist info)
		{
			// The third argument is the default for each entry; the radii use the defaults the
			// collection supplied through SetRadiusDefaults.
			info.AddValue("StartValue", _startValue, (double)0);
			info.AddValue("StopValue", _stopValue, (double)10);
			info.AddValue("Visible", _visible, true);
			info.AddValue("InnerRadius", _innerRadius, _defaultInnerRadius);
			info.AddValue("OuterRadius", _outerRadius, _defaultOuterRadius);			
			base.WriteXML(info);
		}

		protected override void ReadXML(XMLPersist info)
		{
			info.GetValue("StartValue", ref _startValue, (double)0);
			info.GetValue("StopValue", ref _stopValue, (double)10);
			info.GetValue("Visible", ref _visible, true);
			info.GetValue("InnerRadius", ref _innerRadius, _defaultInnerRadius);
			info.GetValue("OuterRadius", ref _outerRadius, _defaultOuterRadius);			
			base.ReadXML(info);
			// Loaded values bypass the setters, so the polygon is rebuilt here.
			UpdateShape();
		}
		#endregion
		
		private void ResetProperties()
		{
			this._startValue = 0;
			this._stopValue = 10;
			this._visible = true;
			this._innerRadius = 0.8f;
			this._outerRadius = 0.85f;
		}

		#region FlashControl Specific Properties

		[BindableAttribute(true)]
		[DefaultValueAttribute(0d)]
		[EditorAttribute(typeof(FlashTrackBarValueEditor),typeof(UITypeEditor))]
		[Description("The starting value for the annular region.")]
		public double StartValue
		{
			get {return _startValue;}
			set 
			{
				 // Example: if IsStartValueNegative = true arrives first (state 1) and then
				 // StartValue = 5, the stored value becomes -5; any later set is taken as given.
				 if(_isStartValueNegative==1 && value>0)
					value=-value;
				_isStartValueNegative = 2;
			
				_startValue = value;
				UpdateShape();
				StaticUpdate();
			}
		}

		[DefaultValueAttribute(false)]
		[Browsable(false)]
		[Description("Design-time property used to overcome .NET inability to properly persist negative real values at design time.")]
		public bool IsStartValueNegative
		{
			// The getter only reports the sign of the stored value.
			get {return _startValue<0;}
			set 
			{
				// In state 2 a value already exists, so true negates a positive stored value in
				// place; before that, true is only remembered for the coming value assignment.
				if(_isStartValueNegative==2)
				{
					if(value && _startValue>0)
					{
						_startValue = -_startValue;
						UpdateShape();
					}
				} 
				else
				{
					if(value)
						_isStartValueNegative = 1;
				}
			}
		}

		[BindableAttribute(true)]
		[DefaultValueAttribute(10d)]
		[EditorAttribute(typeof(FlashTrackBarValueEditor), typeof(UITypeEditor))]
		[Description("The ending value for the annular region.")]
		public double StopValue
		{
			get {return _stopValue;}
			set 
			{
				// Same sign handling as StartValue, using the stop flag.
				if(_isStopValueNegative==1 && value>0)
					value=-value;
				
				_isStopValueNegative = 2;
				
				_stopValue = value;
				UpdateShape();
				StaticUpdate();
			}
		}

		[DefaultValueAttribute(false)]
		[Browsable(false)]
		[Description("Design-time property used to overcome .NET inability to properly persist negative real values at design time.")]
		public bool IsStopValueNegative
		{
			get {return _stopValue<0;}
			set 
			{
				if(_isStopValueNegative==2)
				{
					if(value && _stopValue>0)
					{
						_stopValue = -_stopValue;
						UpdateShape();
					}
				} 
				else
				{
					if(value)
						_isStopValueNegative = 1;
				}
			}
		}

		[DefaultValueAttribute(true)]
		[Description("Determines whether this annular region is visible.")]
		public bool Visible
		{
			get {return _visible;}
			set 
			{	
				if(_visible != value)
				{
					_visible = value;
					StaticUpdate();
				}
			}
		}	

		[DefaultValueAttribute(.8f)]
		[EditorAttribute(typeof(FlashTrackBarValueEditor), typeof(UITypeEditor))]
		[Description("The inner radius of the annular region.")]
		public float InnerRadius
		{
			get {return _innerRadius;}
			set 
			{	
				// Negative radii are clamped to 0.
				if( value<0 )
					value = 0;
				_innerRadius = value;
				UpdateShape();
				StaticUpdate();
			}
		}
		
		[DefaultValueAttribute(.85f)]
		[EditorAttribute(typeof(FlashTrackBarValueEditor), typeof(UITypeEditor))]
		[Description("The outer radius of the annular region.")]
		public float OuterRadius
		{
			get {return _outerRadius;}
			set 
			{	
				if( value<0 )
					value = 0;
				_outerRadius = value;
				UpdateShape();
				StaticUpdate();
			}
		}

		#endregion

		#region Drawing Methods
		public override void UpdateShape()
		{
			// Any exception in the computation is swallowed, and SetShape is then not reached.
			try
			{
				// Before Initialize there is no scale, so nothing is built.
				if(_scale != null)
				{
					// get starting radial bearing
					float startbearing = _scale.GetPosition(_startValue);
					float stopbearing = _scale.GetPosition(_stopValue);
					// Equal bearings are separated by 0.001 degrees so that a zero-width region
					// still yields a polygon.
					if(startbearing == stopbearing)
						stopbearing += .001f;

					if(startbearing > stopbearing)
					{
						float temp = startbearing;
						startbearing = stopbearing;
						stopbearing = temp;
					}

					// Spans over 360 degrees are cut to exactly 360, which caps n at 36.
					if ((stopbearing - startbearing) > 360)
					{
						// if the gauge is drawing a complete circle
						// then we must set startpoint < endpoint
						stopbearing = startbearing + 360;
					}

					// Example: bearings 30 and 135 give n = 105/10 truncated = 10 and nTotalSteps
					// = 24; outer points 1 to 10 reach 130 degrees, and the end vertex at 135
					// covers the remainder.
					int n = (int)((stopbearing - startbearing)/DegreesPerIncrement);	// number of full angular steps required
					int nTotalSteps = (n * 2) + 4;	// the total step count required (start vertex + n steps
					// end vertex + n + 1 steps)

					// calculate start vertex
					float fCurrentBearing = (float)(((startbearing - 180) / (180/Math.PI)));
					_pt[0].X = -_outerRadius * (float)Math.Sin(fCurrentBearing);
					_pt[0].Y = -_outerRadius * (float)Math.Cos(fCurrentBearing);

					// calculate next points on the outer arc in a clockwise direction
					for(int i=1; i <= n; i++) // from [1, n]
					{
						fCurrentBearing += RadiansPerIncrement;
						_pt[i].X = -_outerRadius * (float)Math.Sin(fCurrentBearing);
						_pt[i].Y = -_outerRadius * (float)Math.Cos(fCurrentBearing);
					}

					// calculate end vertex
					float fEndBearing = (float)(((stopbearing - 180) / (180 / Math.PI)));
					_pt[n + 1].X = -_outerRadius * (float)Math.Sin(fEndBearing);
					_pt[n + 1].Y = -_outerRadius * (float)Math.Cos(fEndBearing);

					_pt[n + 2].X = -_innerRadius * (float)Math.Sin(fEndBearing);
					_pt[n + 2].Y = -_innerRadius * (float)Math.Cos(fEndBearing);

					// calculate last points on the inner arc in a counterclockwise direction
					for(int iStep=3; iStep <= n+2; iStep++) // from [3, n+2]
					{
						_pt[n + iStep].X = -_innerRadius * (float)Math.Sin(fCurrentBearing);
						_pt[n + iStep].Y = -_innerRadius * (float)Math.Cos(fCurrentBearing);
						fCurrentBearing -= RadiansPerIncrement;
					}

					// Index 2n+3 receives the inner point at the start bearing, which closes the
					// ring; every slot after it up to 75 repeats that point, so no stale vertices
					// remain in the fixed-size array.
					for(int iStep = nTotalSteps - 1; iStep < 76; iStep++)
					{
						_pt[iStep].X = -_innerRadius * (float)Math.Sin(fCurrentBearing);
						_pt[iStep].Y = -_innerRadius * (float)Math.Cos(fCurrentBearing);
					}

					SetShape(_pt);

				}
			}
			catch
			{
			}
		}

		protected override void OnPaint(Graphics g)
		{
			// A hidden region skips both Reset and base painting.
			if(_visible)
			{
				Reset();
				base.OnPaint(g);
			}
		}
		#endregion

		#region IFlashTrackInfo Members

		void IFlashTrackInfo.Configure(string context, FlashTrackBar bar)
		{
			// The slider defaults to the range 0 to 10; radii get 0 to 1.5 on a relative scale,
			// and start and stop values get the scale's own range.
			bar.Min = 0;
			bar.Max = 10;
			bar.ShowGradient = true;
			bar.ShowPercentage = false;
			bar.ShowValue = true;
			
			if(context == "InnerRadius")
			{
				bar.Min = 0;
				bar.Max = 1.5;
				bar.UsesRelativeScale = true;
			}
			else if(context == "OuterRadius")
			{
				bar.Min = 0;
				bar.Max = 1.5;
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
		#endregion
	}
}
