/*
 * Wraps a RectangleF in a designer-editable component. Setting X, Y, Width or Height raises
 * Updated, while the Location and Size setters change the rectangle silently. The geometry methods
 * forward to RectangleF and change the wrapped rectangle in place, except the static Intersect,
 * which works only on its arguments. Equality, hash and the explicit cast all expose the wrapped
 * RectangleF.
 */
using System;
using System.Timers;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;


using Microsoft.Win32;

namespace IXVIRA.Instruments.Common
{
	[ToolboxItem(false)]
	[TypeConverter(typeof(RectangleFFConverter))]
	public class RectangleFF : System.ComponentModel.Component
	{
		/// <summary>
		/// Because r is a struct field, RectangleF's mutating methods called on it change this
		/// instance's rectangle directly.
		/// </summary>
		private System.Drawing.RectangleF	r;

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

		#region Handlers

		/// <summary>
		/// Leaves every field at zero, so IsEmpty is true.
		/// </summary>
		public RectangleFF()
		{
		}

		public RectangleFF(float x, float y, float width, float height)
		{
			r = new System.Drawing.RectangleF(x, y, width, height);
		}

		#region Properties

		[Browsable(false)]
		public float Bottom
		{
			get
			{
				// Bottom is Y plus Height, so Y 10 and Height 5 give 15.
				return(r.Bottom);
			}
		}

		[NotifyParentProperty(true)]
		public float Height 
		{
			get 
			{
				return r.Height;
			}
			set 
			{
				r.Height=value;
				FireUpdated();
			}
		}

		[Browsable(false)]
		public bool IsEmpty
		{
			get
			{
				return(r.IsEmpty);
			}
		}

		[Browsable(false)]
		public float Left
		{
			get
			{
				return(r.Left);
			}
		}

		[Browsable(false)]
		public PointF Location
		{
			get
			{
				return(r.Location);
			}
			set
			{
				// Raises no Updated, so listeners see the move only when X, Y, Width or Height is
				// next set.
				r.Location=value;
			}
		}

		[Browsable(false)]
		public float Right
		{
			get
			{
				return(r.Right);
			}
		}
		[Browsable(false)]
		public SizeF Size
		{
			get
			{
				return(r.Size);
			}
			set
			{
				// Like Location, this changes the rectangle without raising Updated.
				r.Size=value;
			}
		}

		[Browsable(false)]
		public float Top
		{
			get
			{
				return(r.Top);
			}
		}

		[NotifyParentProperty(true)]
		public float Width 
		{
			get 
			{
				return r.Width;
			}
			set 
			{
				r.Width=value;
				FireUpdated();
			}
		}

		[NotifyParentProperty(true)]
		public float X 
		{
			get 
			{
				return r.X;
			}
			set 
			{
				r.X=value;
				FireUpdated();
			}
		}

		[NotifyParentProperty(true)]
		public float Y 
		{
			get 
			{
				return r.Y;
			}
			set 
			{
				r.Y=value;
				FireUpdated();
			}
		}

		#endregion

		public bool Contains(PointF point) 
		{
			return r.Contains(point);
		}

		public bool Contains(float x,float y) 
		{
			return r.Contains(x,y);
		}

		public bool Contains(RectangleF rect) 
		{
			return r.Contains(rect);
		}

		/// <summary>
		/// Forwards to RectangleF.Equals, so the argument (or the RectangleF wrapped by a
		/// RectangleFF argument) is compared against the wrapped RectangleF.
		/// </summary>
		public override bool Equals(object obj)
		{
			return r.Equals(obj is RectangleFF ? ((RectangleFF)obj).r : obj);
		}

		public override int GetHashCode() 
		{
			return r.GetHashCode();
		}

		/// <summary>
		/// Grows every side by the given amount; Inflate(2, 3) on (0, 0, 10, 10) gives (-2, -3, 14,
		/// 16). No Updated is raised.
		/// </summary>
		public void Inflate(SizeF size) 
		{
			r.Inflate(size);
		}

		public void Inflate(float x,float y) 
		{
			r.Inflate(x,y);
		}

		public void Intersect(RectangleF rect) 
		{
			// Replaces r with the overlap, which is empty when the rectangles do not meet; no
			// Updated is raised.
			r.Intersect(rect);
		}

		public static RectangleF Intersect(RectangleF rect1,RectangleF rect2) 
		{
			return RectangleF.Intersect(rect1,rect2);
		}

		public bool IntersectWith(RectangleF rect) 
		{
			return r.IntersectsWith(rect);
		}

		public void Offset(PointF point) 
		{
			// Moves the location by the given amounts and keeps the size; no Updated is raised.
			r.Offset(point);
		}

		public void Offset(float x,float y) 
		{
			r.Offset(x,y);
		}
		public static explicit operator System.Drawing.RectangleF(RectangleFF r)
		{
			// Returns the RectangleF by value, so changing the result does not affect this
			// instance.
			return r.r;
		}
		#endregion
	}
}
