/*
 * Borderless, centred form that fades in when shown and fades out when asked to close.
 * ShowFadingForm sets opacity to zero and starts a 50 ms timer. Each tick adds 0.05 until the form
 * is opaque, about 20 ticks. CloseFadingForm makes the step negative, so later ticks fade the form
 * out, then stop the timer and close it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace jaltaRen.WinForms
{
    public class FadingForm : Form
	{
		private const int TIMER_INTERVAL = 50; 

		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;

		double		m_OpacityIncrement = 0.05;
		double		m_OpacityDecrement = 0.05;
		int			m_ActualTicks;

		public FadingForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(472, 472);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FadingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fading Form";
            this.DoubleClick += new System.EventHandler(this.FadingForm_DoubleClick);

        }
		#endregion

		public void ShowFadingForm()
		{			
			Opacity = 0;		
			m_OpacityIncrement = 0.05;
			timer1.Interval = TIMER_INTERVAL;
			timer1.Start();
			// ShowDialog blocks until the form closes, so CloseFadingForm must be called from code
			// that runs while the form is open.
			ShowDialog();
		}

		public void CloseFadingForm()
		{
			m_OpacityIncrement	= -m_OpacityDecrement;
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if( m_OpacityIncrement > 0 )
			{
				m_ActualTicks++;
				if( Opacity < 1 )
					Opacity += m_OpacityIncrement;
			}
			else
			{
				if( Opacity > 0 )
					Opacity += m_OpacityIncrement;
				else
				{
					timer1.Stop();
					Close();				
				}
			}
		}

		private void FadingForm_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click closes the form at once, without fading out.
			timer1.Stop();
			Close();
		}
	}
}
