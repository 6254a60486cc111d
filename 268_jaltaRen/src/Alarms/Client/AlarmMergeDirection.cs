/*
 * A fixed-size dialog that asks which way to merge, with OK and Cancel buttons and two radio
 * buttons. The caller shows it and then reads MergeUpwards. The upward option starts checked, so
 * the result is true unless the user picks downward.
 */
namespace jaltaRen.Alarms.Client
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class AlarmMergeDirection : System.Windows.Forms.Form
	{
		/// <summary>
		/// Reads only the upward button; since both radios sit on the same form, false means
		/// downward was chosen.
		/// </summary>
		public bool MergeUpwards { get { return this.MergeDirectionUpwards.Checked; } }

		public AlarmMergeDirection()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AlarmMergeDirection));
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.MergeDirectionDownwards = new System.Windows.Forms.RadioButton();
            this.MergeDirectionUpwards = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.AccessibleDescription = resources.GetString("ButtonCancel.AccessibleDescription");
            this.ButtonCancel.AccessibleName = resources.GetString("ButtonCancel.AccessibleName");
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ButtonCancel.Anchor")));
            this.ButtonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ButtonCancel.BackgroundImage")));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ButtonCancel.Dock")));
            this.ButtonCancel.Enabled = ((bool)(resources.GetObject("ButtonCancel.Enabled")));
            this.ButtonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ButtonCancel.FlatStyle")));
            this.ButtonCancel.Font = ((System.Drawing.Font)(resources.GetObject("ButtonCancel.Font")));
            this.ButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("ButtonCancel.Image")));
            this.ButtonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ButtonCancel.ImageAlign")));
            this.ButtonCancel.ImageIndex = ((int)(resources.GetObject("ButtonCancel.ImageIndex")));
            this.ButtonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ButtonCancel.ImeMode")));
            this.ButtonCancel.Location = ((System.Drawing.Point)(resources.GetObject("ButtonCancel.Location")));
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ButtonCancel.RightToLeft")));
            this.ButtonCancel.Size = ((System.Drawing.Size)(resources.GetObject("ButtonCancel.Size")));
            this.ButtonCancel.TabIndex = ((int)(resources.GetObject("ButtonCancel.TabIndex")));
            this.ButtonCancel.Text = resources.GetString("ButtonCancel.Text");
            this.ButtonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ButtonCancel.TextAlign")));
            this.ButtonCancel.Visible = ((bool)(resources.GetObject("ButtonCancel.Visible")));
            // 
            // ButtonOK
            // 
            this.ButtonOK.AccessibleDescription = resources.GetString("ButtonOK.AccessibleDescription");
            this.ButtonOK.AccessibleName = resources.GetString("ButtonOK.AccessibleName");
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ButtonOK.Anchor")));
            this.ButtonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ButtonOK.BackgroundImage")));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ButtonOK.Dock")));
            this.ButtonOK.Enabled = ((bool)(resources.GetObject("ButtonOK.Enabled")));
            this.ButtonOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ButtonOK.FlatStyle")));
            this.ButtonOK.Font = ((System.Drawing.Font)(resources.GetObject("ButtonOK.Font")));
            this.ButtonOK.Image = ((System.Drawing.Image)(resources.GetObject("ButtonOK.Image")));
            this.ButtonOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ButtonOK.ImageAlign")));
            this.ButtonOK.ImageIndex = ((int)(resources.GetObject("ButtonOK.ImageIndex")));
            this.ButtonOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ButtonOK.ImeMode")));
            this.ButtonOK.Location = ((System.Drawing.Point)(resources.GetObject("ButtonOK.Location")));
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ButtonOK.RightToLeft")));
            this.ButtonOK.Size = ((System.Drawing.Size)(resources.GetObject("ButtonOK.Size")));
            this.ButtonOK.TabIndex = ((int)(resources.GetObject("ButtonOK.TabIndex")));
            this.ButtonOK.Text = resources.GetString("ButtonOK.Text");
            this.ButtonOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ButtonOK.TextAlign")));
            this.ButtonOK.Visible = ((bool)(resources.GetObject("ButtonOK.Visible")));
            // 
            // MergeDirectionDownwards
            // 
            this.MergeDirectionDownwards.AccessibleDescription = resources.GetString("MergeDirectionDownwards.AccessibleDescription");
            this.MergeDirectionDownwards.AccessibleName = resources.GetString("MergeDirectionDownwards.AccessibleName");
            this.MergeDirectionDownwards.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MergeDirectionDownwards.Anchor")));
            this.MergeDirectionDownwards.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("MergeDirectionDownwards.Appearance")));
            this.MergeDirectionDownwards.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MergeDirectionDownwards.BackgroundImage")));
            this.MergeDirectionDownwards.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("MergeDirectionDownwards.CheckAlign")));
            this.MergeDirectionDownwards.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MergeDirectionDownwards.Dock")));
            this.MergeDirectionDownwards.Enabled = ((bool)(resources.GetObject("MergeDirectionDownwards.Enabled")));
            this.MergeDirectionDownwards.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("MergeDirectionDownwards.FlatStyle")));
            this.MergeDirectionDownwards.Font = ((System.Drawing.Font)(resources.GetObject("MergeDirectionDownwards.Font")));
            this.MergeDirectionDownwards.Image = ((System.Drawing.Image)(resources.GetObject("MergeDirectionDownwards.Image")));
            this.MergeDirectionDownwards.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("MergeDirectionDownwards.ImageAlign")));
            this.MergeDirectionDownwards.ImageIndex = ((int)(resources.GetObject("MergeDirectionDownwards.ImageIndex")));
            this.MergeDirectionDownwards.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MergeDirectionDownwards.ImeMode")));
            this.MergeDirectionDownwards.Location = ((System.Drawing.Point)(resources.GetObject("MergeDirectionDownwards.Location")));
            this.MergeDirectionDownwards.Name = "MergeDirectionDownwards";
            this.MergeDirectionDownwards.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MergeDirectionDownwards.RightToLeft")));
            this.MergeDirectionDownwards.Size = ((System.Drawing.Size)(resources.GetObject("MergeDirectionDownwards.Size")));
            this.MergeDirectionDownwards.TabIndex = ((int)(resources.GetObject("MergeDirectionDownwards.TabIndex")));
            this.MergeDirectionDownwards.Text = resources.GetString("MergeDirectionDownwards.Text");
            this.MergeDirectionDownwards.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("MergeDirectionDownwards.TextAlign")));
            this.MergeDirectionDownwards.Visible = ((bool)(resources.GetObject("MergeDirectionDownwards.Visible")));
            // 
            // MergeDirectionUpwards
            // 
            this.MergeDirectionUpwards.AccessibleDescription = resources.GetString("MergeDirectionUpwards.AccessibleDescription");
            this.MergeDirectionUpwards.AccessibleName = resources.GetString("MergeDirectionUpwards.AccessibleName");
            this.MergeDirectionUpwards.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MergeDirectionUpwards.Anchor")));
            this.MergeDirectionUpwards.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("MergeDirectionUpwards.Appearance")));
            this.MergeDirectionUpwards.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MergeDirectionUpwards.BackgroundImage")));
            this.MergeDirectionUpwards.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("MergeDirectionUpwards.CheckAlign")));
            this.MergeDirectionUpwards.Checked = true;
            this.MergeDirectionUpwards.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MergeDirectionUpwards.Dock")));
            this.MergeDirectionUpwards.Enabled = ((bool)(resources.GetObject("MergeDirectionUpwards.Enabled")));
            this.MergeDirectionUpwards.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("MergeDirectionUpwards.FlatStyle")));
            this.MergeDirectionUpwards.Font = ((System.Drawing.Font)(resources.GetObject("MergeDirectionUpwards.Font")));
            this.MergeDirectionUpwards.Image = ((System.Drawing.Image)(resources.GetObject("MergeDirectionUpwards.Image")));
            this.MergeDirectionUpwards.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("MergeDirectionUpwards.ImageAlign")));
            this.MergeDirectionUpwards.ImageIndex = ((int)(resources.GetObject("MergeDirectionUpwards.ImageIndex")));
            this.MergeDirectionUpwards.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MergeDirectionUpwards.ImeMode")));
            this.MergeDirectionUpwards.Location = ((System.Drawing.Point)(resources.GetObject("MergeDirectionUpwards.Location")));
            this.MergeDirectionUpwards.Name = "MergeDirectionUpwards";
            this.MergeDirectionUpwards.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MergeDirectionUpwards.RightToLeft")));
            this.MergeDirectionUpwards.Size = ((System.Drawing.Size)(resources.GetObject("MergeDirectionUpwards.Size")));
            this.MergeDirectionUpwards.TabIndex = ((int)(resources.GetObject("MergeDirectionUpwards.TabIndex")));
            this.MergeDirectionUpwards.TabStop = true;
            this.MergeDirectionUpwards.Text = resources.GetString("MergeDirectionUpwards.Text");
            this.MergeDirectionUpwards.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("MergeDirectionUpwards.TextAlign")));
            this.MergeDirectionUpwards.Visible = ((bool)(resources.GetObject("MergeDirectionUpwards.Visible")));
            // 
            // AlarmMergeDirection
            // 
            this.AcceptButton = this.ButtonOK;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.ControlBox = false;
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.MergeDirectionDownwards);
            this.Controls.Add(this.MergeDirectionUpwards);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "AlarmMergeDirection";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.ResumeLayout(false);
        }
		#endregion

		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.Button ButtonOK;
		private System.Windows.Forms.RadioButton MergeDirectionDownwards;
		private System.Windows.Forms.RadioButton MergeDirectionUpwards;
		private System.ComponentModel.Container components;
	}
}
