/*
 * A status panel that shows a header line, a picture and a detail message during a long-running
 * operation. Start restores the picture from resources and shows the wait cursor. Stop freezes the
 * picture as a still PNG copy and sets a completion header. The SetStatusMessage overloads update
 * the detail text and optionally the header or icon. The constructor leaves the control in its
 * stopped state with an empty message.
 */
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;


namespace jaltaRen.WinForms.Wizards.Common
{
	/// <summary>
	/// Summary description for ProcessingControl.
	/// </summary>
	public class ProcessingControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label label_Processing;
		private System.Windows.Forms.Label statusLabel;
		private System.ComponentModel.IContainer components;

		public ProcessingControl()
		{
			InitializeComponent();
			this.SetStatusMessage(string.Empty);
			// Stop needs pictureBox3.Image, which InitializeComponent has already loaded from
			// resources.
			Stop();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Exposes the alignment of the detail message label only.
		/// </summary>
		public System.Drawing.ContentAlignment TextAlignment
		{
			get { return this.statusLabel.TextAlign; }
			set { this.statusLabel.TextAlign = value; }
		}

		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				// The picture box and status label follow the control's background color.
				base.BackColor = value;
				pictureBox3.BackColor = value;
				statusLabel.BackColor = value;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessingControl));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.label_Processing = new System.Windows.Forms.Label();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.statusLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// label_Processing
			// 
			this.label_Processing.Dock = System.Windows.Forms.DockStyle.Top;
			this.label_Processing.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.label_Processing.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label_Processing.Location = new System.Drawing.Point(10, 146);
			this.label_Processing.Name = "label_Processing";
			this.label_Processing.Size = new System.Drawing.Size(372, 32);
			this.label_Processing.TabIndex = 3;
			this.label_Processing.Text = "Processing ...";
			this.label_Processing.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(10, 10);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(372, 136);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox3.TabIndex = 2;
			this.pictureBox3.TabStop = false;
			// 
			// statusLabel
			// 
			this.statusLabel.Location = new System.Drawing.Point(13, 178);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(366, 122);
			this.statusLabel.TabIndex = 4;
			this.statusLabel.Text = "label1";
			// 
			// ProcessingControl
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.statusLabel);
			this.Controls.Add(this.label_Processing);
			this.Controls.Add(this.pictureBox3);
			this.Name = "ProcessingControl";
			this.Padding = new System.Windows.Forms.Padding(10);
			this.Size = new System.Drawing.Size(392, 300);
			this.ResumeLayout(false);

		}
		#endregion

		#region Public control manipulation methods...
		public	void Start()
		{
			// Reloads the same resource key that the designer uses, restoring the original picture
			// after Stop or an error icon replaced it.
			ResourceManager syncResource = new ResourceManager(typeof(ProcessingControl));
			label_Processing.Text = Properties.Resources.ProcessStart;
			pictureBox3.Image = (System.Drawing.Image)(syncResource.GetObject("pictureBox3.Image"));
			pictureBox3.Focus();
			UseWaitCursor = true;
		}

		public	void Stop()
		{
			// Saving as PNG and loading the result back turns the current picture into a
			// single-frame image.
			Image image  = pictureBox3.Image;
			MemoryStream ms	= new MemoryStream();
			image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
			pictureBox3.Image =	Image.FromStream(ms);
			label_Processing.Text = Properties.Resources.ProcessComplete;
			pictureBox3.Focus();
			UseWaitCursor = false;
		}

		public	void Stop(string msg)
		{
			
			Image image  = pictureBox3.Image;
			MemoryStream ms	= new MemoryStream();
			image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
			pictureBox3.Image =	Image.FromStream(ms);
			label_Processing.Text = msg;
			pictureBox3.Focus();
			UseWaitCursor = false;
		}

		public void SetStatusMessage(string message, int percentComplete)
		{
			// For example, 42 gives the in-progress resource text followed by "42 %".
			label_Processing.Text = Properties.Resources.ProcessInProgress + percentComplete.ToString() + " %";
			SetStatusMessage(message);
		}

		public void SetStatusMessage(string message)
		{
			statusLabel.Text = message;
			pictureBox3.Focus();
			Invalidate();
		}

		public void SetStatusMessage(string message, bool error)
		{
			// Swaps both the header and the icon, to the error icon or the check icon, and then
			// sets the detail text.
			if (error)
			{
				label_Processing.Text = Properties.Resources.ProcessError;
                pictureBox3.Image = (System.Drawing.Image)(global::jaltaRen.WinForms.Wizards.Common.Properties.Resources.delete_medium);
			}
			else
			{
				label_Processing.Text = Properties.Resources.ProcessComplete;
                pictureBox3.Image = (System.Drawing.Image)(global::jaltaRen.WinForms.Wizards.Common.Properties.Resources.big_check);
			}
			SetStatusMessage(message);
		}

		#endregion
	}
}
