/*
 * Date picker that paints its own background in BackColor. Setting BackColor replaces the brush
 * with one of the new color and invalidates the control. WndProc fills the client area with that
 * brush, creating it on first use if BackColor was never set. Dispose releases the brush.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace jaltaRen.CustomControls.CellModel
{
	public class DateTimePickerCustom: DateTimePicker
	{
		private SolidBrush m_BackBrush;

		/// <summary>
		/// Gets/sets the Background color (Browsable in the designer!)
		/// </summary>
		[Browsable(true),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override System.Drawing.Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				// Each set creates a new brush, so the old one is disposed first.
				if (this.m_BackBrush != null)
				{
					this.m_BackBrush.Dispose();
				}
				base.BackColor = value;
				this.m_BackBrush = new SolidBrush(this.BackColor);
				this.Invalidate();
			}
		}

		/// <summary>
		/// Override the control's window procedure
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref Message m)
		{
			// Only this message is handled here and it is not passed to base.WndProc, so its
			// default handling does not run; all other messages go to the base.
			if (m.Msg == 0x14)
			{
				// Erase background
				System.Drawing.Graphics g = System.Drawing.Graphics.FromHdc(m.WParam);
				if (this.m_BackBrush == null)
				{
					this.m_BackBrush = new SolidBrush(this.BackColor);
				}
				g.FillRectangle(this.m_BackBrush, this.ClientRectangle);
				g.Dispose();
			}
			else
			{
				base.WndProc(ref m);
			}
		}
		/// <summary>
		/// Dispose cleanup
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.m_BackBrush != null)
				{
					this.m_BackBrush.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
