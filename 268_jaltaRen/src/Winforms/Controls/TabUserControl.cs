/*
 * A user control that paints itself as a folder tab. A `TabColor` rectangle a third of the width
 * and 30 pixels high carries `TabText`; below it, a `MainColor` body fills the rest, and both get
 * a 5-pixel black outline. It repaints on resize and takes its parent's background colour when
 * loaded. The colour and text setters do not invalidate, so changes appear on the next repaint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace jaltaRen.WinForms.Controls
{
	public class TabUserControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		private Color m_tabColor = Color.Red;
		private Color m_mainColor = Color.WhiteSmoke;
		private string m_tabtext = "Testing";

		public Color TabColor
		{
			get
			{
				return m_tabColor;
			}
			set
			{
				m_tabColor = value;
			}
		}
		public Color MainColor
		{
			get
			{
				return m_mainColor;
			}
			set
			{
				m_mainColor =  value;
			}
		}
		public string TabText
		{
			get
			{
				return m_tabtext;
			}
			set
			{
				m_tabtext = value;
			}
		}


		public TabUserControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(jaltaRen.WinForms.Controls.TabUserControl));
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "TabUserControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.FloatingTabControl_Load);
		}
		#endregion

		/// <summary>
		/// The layout depends on `Width` and `Height`, so a resize must trigger a full repaint.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			this.Invalidate();
		}
		/// <summary>
		/// For a 300x200 control, the tab is at (5,5) sized 100x30 with text at (6,15), and the
		/// body is at (5,35) sized 290x160, ending at x 295 and y 195. The centred pen spreads 2.5
		/// pixels each side of those edges. A height under 40 gives a negative body height.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);		
			int mainTabHeight = 30;
			int graphicPenSize = 5;
			Pen graphicPen = new Pen(Color.Black, graphicPenSize);
			graphicPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
			graphicPen.Alignment = System.Drawing.Drawing2D.PenAlignment.Center;			
			//define the rectangle with name on it and paint it
			Point tabMainPoints = new Point(graphicPenSize, graphicPenSize);
			Size tabMainSize = new Size(this.Width/3, mainTabHeight);
			Rectangle tabMainRect = new Rectangle(tabMainPoints, tabMainSize);
			SolidBrush tabMainBrush = new SolidBrush(m_tabColor);
			e.Graphics.FillRectangle(tabMainBrush, tabMainRect);
			//draw the string
			Point tabStringPoints = new Point(tabMainPoints.X+(1), tabMainSize.Height/2);
			SolidBrush tabStringBrush = new SolidBrush(this.ForeColor);
			e.Graphics.DrawString(m_tabtext,this.Font,tabStringBrush,tabStringPoints);
			//define the rectangle for the user control and paint it
			Point mainControlPoints = new Point(graphicPenSize, mainTabHeight + graphicPenSize);
			Size mainControlSize = new Size(this.Width-(graphicPenSize*2), this.Height-mainTabHeight-(graphicPenSize*2));
			Rectangle mainControlRect = new Rectangle(mainControlPoints, mainControlSize);
			SolidBrush mainControlBrush = new SolidBrush(m_mainColor);
			e.Graphics.FillRectangle(mainControlBrush, mainControlRect);
			//define the lines and paint them
			e.Graphics.DrawRectangle(graphicPen, tabMainRect);
			e.Graphics.DrawRectangle(graphicPen, mainControlRect);
			graphicPen.Dispose();
			tabMainBrush.Dispose();
			tabStringBrush.Dispose();
			mainControlBrush.Dispose();
			
		}

		#region Event Handlers
		/// <summary>
		/// Assumes the control already has a parent when it loads; a null `Parent` throws here.
		/// </summary>
		private void FloatingTabControl_Load(object sender, System.EventArgs e)
		{
			this.BackColor = this.Parent.BackColor;
		}
		#endregion

	}
}
