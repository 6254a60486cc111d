namespace jaltaRen.Reporting.Controls
{
	partial class CustomCheckBoxList
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomCheckBoxList));
			this.chkThurs = new System.Windows.Forms.CheckBox();
			this.chkWed = new System.Windows.Forms.CheckBox();
			this.chkTue = new System.Windows.Forms.CheckBox();
			this.chkSun = new System.Windows.Forms.CheckBox();
			this.chkSat = new System.Windows.Forms.CheckBox();
			this.chkFri = new System.Windows.Forms.CheckBox();
			this.chkMon = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkThurs
			// 
			resources.ApplyResources(this.chkThurs, "chkThurs");
			this.chkThurs.Name = "chkThurs";
			this.chkThurs.UseVisualStyleBackColor = true;
			// 
			// chkWed
			// 
			resources.ApplyResources(this.chkWed, "chkWed");
			this.chkWed.Name = "chkWed";
			this.chkWed.UseVisualStyleBackColor = true;
			// 
			// chkTue
			// 
			resources.ApplyResources(this.chkTue, "chkTue");
			this.chkTue.Name = "chkTue";
			this.chkTue.UseVisualStyleBackColor = true;
			// 
			// chkSun
			// 
			resources.ApplyResources(this.chkSun, "chkSun");
			this.chkSun.Name = "chkSun";
			this.chkSun.UseVisualStyleBackColor = true;
			// 
			// chkSat
			// 
			resources.ApplyResources(this.chkSat, "chkSat");
			this.chkSat.Name = "chkSat";
			this.chkSat.UseVisualStyleBackColor = true;
			// 
			// chkFri
			// 
			resources.ApplyResources(this.chkFri, "chkFri");
			this.chkFri.Name = "chkFri";
			this.chkFri.UseVisualStyleBackColor = true;
			// 
			// chkMon
			// 
			resources.ApplyResources(this.chkMon, "chkMon");
			this.chkMon.Name = "chkMon";
			this.chkMon.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.chkSun, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.chkMon, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.chkTue, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.chkWed, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.chkThurs, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.chkFri, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.chkSat, 3, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// CustomCheckBoxList
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "CustomCheckBoxList";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.CheckBox chkThurs;
        private System.Windows.Forms.CheckBox chkWed;
        private System.Windows.Forms.CheckBox chkTue;
        private System.Windows.Forms.CheckBox chkSun;
        private System.Windows.Forms.CheckBox chkSat;
        private System.Windows.Forms.CheckBox chkFri;
        private System.Windows.Forms.CheckBox chkMon;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

	}
}
