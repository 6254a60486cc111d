/*
 * Drop-down editor body holding a single multi-line, vertically scrolling text box whose contents
 * are exposed as TextValue for the caption text editor.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace IXVIRA.Instruments.Common
{
	internal class CaptionEditorControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TextBox textBox1;
		public CaptionEditorControl()
		{
			InitializeComponent();
		}

		#region PUBLIC_PROPERTIES
		/// <summary>
		/// Reads and writes the text box directly, so the value reflects edits made in the
		/// drop-down.
		/// </summary>
		public string TextValue
		{
			get
			{
				return this.textBox1.Text;
			}
			set
			{
				this.textBox1.Text = value;
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(152, 120);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "Text";
			// 
			// CaptionEditorControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.textBox1});
			this.Name = "CaptionEditorControl";
			this.Size = new System.Drawing.Size(152, 120);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
