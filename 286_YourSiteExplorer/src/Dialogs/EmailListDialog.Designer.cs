namespace YourSiteExplorer.Dialogs
{
	partial class EmailListDialog
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailListDialog));
			this.MessageLabel = new System.Windows.Forms.Label();
			this.NewValue = new System.Windows.Forms.TextBox();
			this.List = new System.Windows.Forms.ListBox();
			this.BadEmailError = new System.Windows.Forms.ErrorProvider(this.components);
			this.buttonDown = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.buttonUp = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.RemoveButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.AddButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.OkButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.CancelBtn = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.PullFromMediaServerButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			((System.ComponentModel.ISupportInitialize)(this.BadEmailError)).BeginInit();
			this.SuspendLayout();
			// 
			// MessageLabel
			// 
			resources.ApplyResources(this.MessageLabel, "MessageLabel");
			this.MessageLabel.Name = "MessageLabel";
			// 
			// NewValue
			// 
			resources.ApplyResources(this.NewValue, "NewValue");
			this.NewValue.Name = "NewValue";
			this.NewValue.TextChanged += new System.EventHandler(this.NewValue_TextChanged);
			this.NewValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NewValue_KeyDown);
			// 
			// List
			// 
			this.List.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.List.FormattingEnabled = true;
			resources.ApplyResources(this.List, "List");
			this.List.Name = "List";
			this.List.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.List.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDraw);
			this.List.SelectedValueChanged += new System.EventHandler(this.List_SelectedValueChanged);
			// 
			// BadEmailError
			// 
			this.BadEmailError.ContainerControl = this;
			// 
			// buttonDown
			// 
			resources.ApplyResources(this.buttonDown, "buttonDown");
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.StateCommon.Back.ColorStyle = (ComponentFactory.Krypton.Toolkit.PaletteColorStyle)32;
			this.buttonDown.Values.Image = Properties.Resources.navigate_down16x16;
			this.buttonDown.Values.Text = resources.GetString("buttonDown.Values.Text");
			this.buttonDown.Click += new System.EventHandler(this.OnDownClick);
			// 
			// buttonUp
			// 
			resources.ApplyResources(this.buttonUp, "buttonUp");
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.StateCommon.Back.ColorStyle = (ComponentFactory.Krypton.Toolkit.PaletteColorStyle)32;
			this.buttonUp.Values.Image = Properties.Resources.navigate_up16x16;
			this.buttonUp.Values.Text = resources.GetString("buttonUp.Values.Text");
			this.buttonUp.Click += new System.EventHandler(this.OnUpClick);
			// 
			// RemoveButton
			// 
			resources.ApplyResources(this.RemoveButton, "RemoveButton");
			this.RemoveButton.Name = "RemoveButton";
			this.RemoveButton.StateCommon.Back.ColorStyle = (ComponentFactory.Krypton.Toolkit.PaletteColorStyle)32;
			this.RemoveButton.Values.Text = resources.GetString("RemoveButton.Values.Text");
			this.RemoveButton.Click += new System.EventHandler(this.OnRemoveClick);
			// 
			// AddButton
			// 
			resources.ApplyResources(this.AddButton, "AddButton");
			this.AddButton.Name = "AddButton";
			this.AddButton.StateCommon.Back.ColorStyle = (ComponentFactory.Krypton.Toolkit.PaletteColorStyle)32;
			this.AddButton.Values.Text = resources.GetString("AddButton.Values.Text");
			this.AddButton.Click += new System.EventHandler(this.OnAddClick);
			// 
			// OkButton
			// 
			resources.ApplyResources(this.OkButton, "OkButton");
			this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkButton.Name = "OkButton";
			this.OkButton.StateCommon.Back.ColorStyle = (ComponentFactory.Krypton.Toolkit.PaletteColorStyle)32;
			this.OkButton.Values.Text = resources.GetString("OkButton.Values.Text");
			this.OkButton.Click += new System.EventHandler(this.OnOkClick);
			// 
			// CancelBtn
			// 
			resources.ApplyResources(this.CancelBtn, "CancelBtn");
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.StateCommon.Back.ColorStyle = (ComponentFactory.Krypton.Toolkit.PaletteColorStyle)32;
			this.CancelBtn.Values.Text = resources.GetString("CancelBtn.Values.Text");
			this.CancelBtn.Click += new System.EventHandler(this.OnCancelClick);
			// 
			// PullFromMediaServerButton
			// 
			resources.ApplyResources(this.PullFromMediaServerButton, "PullFromMediaServerButton");
			this.PullFromMediaServerButton.Name = "PullFromMediaServerButton";
			this.PullFromMediaServerButton.StateCommon.Back.ColorStyle = (ComponentFactory.Krypton.Toolkit.PaletteColorStyle)32;
			this.PullFromMediaServerButton.Values.Text = resources.GetString("PullFromMediaServerButton.Values.Text");
			this.PullFromMediaServerButton.Click += new System.EventHandler(this.PullFromMediaServerButton_Click);
			// 
			// EmailListDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.PullFromMediaServerButton);
			this.Controls.Add(this.NewValue);
			this.Controls.Add(this.List);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.AddButton);
			this.Controls.Add(this.buttonUp);
			this.Controls.Add(this.buttonDown);
			this.Controls.Add(this.RemoveButton);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.MessageLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EmailListDialog";
			this.ShowIcon = false;
			((System.ComponentModel.ISupportInitialize)(this.BadEmailError)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label MessageLabel;
		private System.Windows.Forms.TextBox NewValue;
		private System.Windows.Forms.ListBox List;
		private System.Windows.Forms.ErrorProvider BadEmailError;
		private ComponentFactory.Krypton.Toolkit.KryptonButton buttonDown;
		private ComponentFactory.Krypton.Toolkit.KryptonButton buttonUp;
		private ComponentFactory.Krypton.Toolkit.KryptonButton RemoveButton;
		private ComponentFactory.Krypton.Toolkit.KryptonButton AddButton;
		private ComponentFactory.Krypton.Toolkit.KryptonButton OkButton;
		private ComponentFactory.Krypton.Toolkit.KryptonButton CancelBtn;
		private ComponentFactory.Krypton.Toolkit.KryptonButton PullFromMediaServerButton;
	}
}
