using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IXVIRA.Instruments.Common
{
	/// <summary>
	/// The one-value slider that FlashTrackBarValueEditor drops down for a numeric property; the
	/// edited object sets its range and display through IFlashTrackInfo.Configure. Dragging sets
	/// Value between Min and Max and raises ValueChanged.
	/// </summary>
	public class FlashTrackBar : Control
	{
		private double _min = 0;
		private double _max = 100;
		private double _value = 0;
		private bool _dragging = false;

		public FlashTrackBar()
		{
			this.ForeColor = Color.White;
			this.BackColor = Color.Black;
			this.Size = new Size(100, 23);
			SetStyle(ControlStyles.Opaque | ControlStyles.ResizeRedraw, true);
		}

		/// <summary>The value of the property being edited, as the editor received it.</summary>
		public object objValue { get; set; }

		public bool ShowGradient { get; set; } = true;
		public bool ShowPercentage { get; set; }
		public bool ShowValue { get; set; }

		/// <summary>A relative scale (a fraction such as 0 to 1.5) shows its value with two decimals.</summary>
		public bool UsesRelativeScale { get; set; }

		public double Min
		{
			get { return _min; }
			set { _min = value; Invalidate(); }
		}

		public double Max
		{
			get { return _max; }
			set { _max = value; Invalidate(); }
		}

		public double Value
		{
			get { return _value; }
			set
			{
				double v = System.Math.Max(_min, System.Math.Min(_max, value));
				if (v == _value)
					return;
				_value = v;
				Invalidate();
				OnValueChanged(EventArgs.Empty);
			}
		}

		public event EventHandler ValueChanged;

		protected virtual void OnValueChanged(EventArgs e)
		{
			if (ValueChanged != null)
				ValueChanged(this, e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			this.Capture = true;
			_dragging = true;
			SetDragValue(e.X);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (_dragging)
				SetDragValue(e.X);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			this.Capture = false;
			_dragging = false;
		}

		private void SetDragValue(int x)
		{
			int width = System.Math.Max(1, this.ClientRectangle.Width);
			Value = _min + (_max - _min) * System.Math.Max(0, System.Math.Min(width, x)) / width;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle rect = this.ClientRectangle;
			double range = _max - _min;
			double fraction = range == 0 ? 0 : (_value - _min) / range;

			using (Brush background = new SolidBrush(this.BackColor))
				e.Graphics.FillRectangle(background, rect);

			Rectangle filled = new Rectangle(rect.X, rect.Y, (int)(rect.Width * fraction), rect.Height);
			if (filled.Width > 0)
			{
				using (Brush bar = ShowGradient
					? (Brush)new LinearGradientBrush(rect, Color.DarkBlue, Color.DeepSkyBlue, LinearGradientMode.Horizontal)
					: new SolidBrush(Color.DeepSkyBlue))
					e.Graphics.FillRectangle(bar, filled);
			}

			string text = null;
			if (ShowPercentage)
				text = ((int)System.Math.Round(fraction * 100)).ToString() + "%";
			else if (ShowValue)
				text = UsesRelativeScale ? _value.ToString("0.00") : _value.ToString("G4");
			if (text != null)
			{
				using (Brush fore = new SolidBrush(this.ForeColor))
				{
					SizeF size = e.Graphics.MeasureString(text, this.Font);
					e.Graphics.DrawString(text, this.Font, fore, (rect.Width - size.Width) / 2, (rect.Height - size.Height) / 2);
				}
			}
		}
	}
}
