/*
 * Wraps a PointF in a designer-editable component that raises Updated whenever X or Y is set.
 * PointFFConverter turns it into "X, Y" text for the property grid, parses such text back, and
 * emits an InstanceDescriptor for designer code generation. Equality and the hash code come from
 * the wrapped PointF, and the explicit cast returns the struct by value.
 */
using System;
using System.Timers;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.Reflection;


using Microsoft.Win32;

namespace IXVIRA.Instruments.Common
{
	#region PointFF

	[ToolboxItem(false)]
	[TypeConverter(typeof(PointFFConverter))]
	public partial class PointFF : System.ComponentModel.Component
	{
		private System.Drawing.PointF p;

		#region Events
		EventHandler	_updated=null;

		public event System.EventHandler Updated 
		{
			add 
			{
				_updated+=value;
			}
			remove 
			{
				_updated-=value;
			}
		}

		private void FireUpdated()
		{
			if (_updated!=null)
				_updated(this, new EventArgs());
		}
		#endregion

		/// <summary>
		/// Creates a new instance on every call, so changing one caller's Empty never affects
		/// another's.
		/// </summary>
		public static PointFF Empty
		{
			get
			{
				return new PointFF();
			}
		}

		/// <summary>
		/// Leaves p at (0, 0), so IsEmpty is true.
		/// </summary>
		public PointFF()
		{
		}

		public PointFF(float x, float y)
		{
			p = new System.Drawing.PointF(x, y);
		}

		#region Handlers

		#region Properties

		[Browsable(false)]
		public bool IsEmpty
		{
			get
			{
				return p.IsEmpty;
			}
		}

		[NotifyParentProperty(true)]
		public float X
		{
			get
			{
				return p.X;
			}
			set
			{
				// Updated is raised on every set, even when the value does not change.
				p.X=value;
				FireUpdated();
			}
		}

		[NotifyParentProperty(true)]
		public float Y
		{
			get
			{
				return p.Y;
			}
			set
			{
				p.Y=value;
				FireUpdated();
			}
		}

		#endregion

		/// <summary>
		/// Forwards to PointF.Equals. A PointFF argument is compared by its wrapped PointF; any
		/// other argument is compared against the wrapped PointF directly.
		/// </summary>
		public override bool Equals(object obj)
		{
			PointFF other=obj as PointFF;
			if (other!=null)
				return p.Equals(other.p);
			return p.Equals(obj);
		}

		public override int GetHashCode() 
		{
			return p.GetHashCode();
		}

		public static explicit operator System.Drawing.PointF(PointFF p)
		{
			return p.p;
		}
		#endregion
	}

	#endregion


	#region PointFFconverter

	public class PointFFConverter : ExpandableObjectConverter 
	{

		public override bool CanConvertTo (ITypeDescriptorContext context, Type destinationType) 
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) 
			{
				return true;
			}
			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertTo (ITypeDescriptorContext context,
			CultureInfo culture,
			object value, Type destinationType) 
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is PointFF) 
			{
				PointFF	p=(PointFF)value;
				// Finds a (float, float, bool, bool) constructor by reflection and passes flags
				// for negative X and Y, so (-1.5, 2) gives -1.5, 2, true, false. When no such
				// constructor is found, execution falls through to the string and base
				// conversions.
				ConstructorInfo	ci=typeof(PointFF).GetConstructor(new Type[] { typeof(float), typeof(float), typeof(bool), typeof(bool) });
				if (ci!=null) 
				{
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { p.X, p.Y,p.X<0, p.Y<0 } );
				}
			}
			if (destinationType == typeof(string)) 
			{
				// G3 keeps three significant digits, so 12.345 prints as "12.3" and a round trip
				// through ConvertFrom loses precision.
				return ((PointFF)value).X.ToString("G3")+", "+((PointFF)value).Y.ToString("G3");
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
		{
			if (sourceType == typeof(string)) 
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture,object value) 
		{
			if (value is string) 
			{
				// When the current culture's decimal separator is a comma, the text splits on ",
				// ", so "1,5, 2" gives 1.5 and 2. Otherwise it splits on ",", so "1.5, 2" gives
				// "1.5" and " 2", which float.Parse accepts despite the leading space.
				string[] s = ((string)value).Split(new string[]{CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator==","?", ":","}, StringSplitOptions.None);
				return new PointFF(float.Parse(s[0]), float.Parse(s[1]));
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
	#endregion
}
