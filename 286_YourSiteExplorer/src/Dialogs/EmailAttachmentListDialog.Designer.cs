namespace YourSiteExplorer.Dialogs
{
	partial class EmailAttachmentListDialog
	{
		private const ComponentFactory.Krypton.Toolkit.PaletteColorStyle ButtonBackColorStyle = (ComponentFactory.Krypton.Toolkit.PaletteColorStyle)32;

		private System.ComponentModel.IContainer components = null;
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
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Button btnAttachmentsVariable;
		private System.Windows.Forms.ListBox listboxVars;
		private System.Windows.Forms.OpenFileDialog openAttachmentFile;
		private System.Windows.Forms.ContextMenuStrip contextVariables;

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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailAttachmentListDialog));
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
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnAttachmentsVariable = new System.Windows.Forms.Button();
			this.contextVariables = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.listboxVars = new System.Windows.Forms.ListBox();
			this.openAttachmentFile = new System.Windows.Forms.OpenFileDialog();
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
			this.NewValue.MouseClick += new System.Windows.Forms.MouseEventHandler(this.NewValue_MouseClick);
			this.NewValue.TextChanged += new System.EventHandler(this.NewValue_TextChanged);
			this.NewValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NewValue_KeyDown);
			this.NewValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NewValue_KeyPress);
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
			this.buttonDown.StateCommon.Back.ColorStyle = ButtonBackColorStyle;
			this.buttonDown.Values.Image = global::YourSiteExplorer.Properties.Resources.navigate_down16x16;
			this.buttonDown.Values.Text = resources.GetString("buttonDown.Values.Text");
			this.buttonDown.Click += new System.EventHandler(this.OnDownClick);
			// 
			// buttonUp
			// 
			resources.ApplyResources(this.buttonUp, "buttonUp");
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.StateCommon.Back.ColorStyle = ButtonBackColorStyle;
			this.buttonUp.Values.Image = global::YourSiteExplorer.Properties.Resources.navigate_up16x16;
			this.buttonUp.Values.Text = resources.GetString("buttonUp.Values.Text");
			this.buttonUp.Click += new System.EventHandler(this.OnUpClick);
			// 
			// RemoveButton
			// 
			resources.ApplyResources(this.RemoveButton, "RemoveButton");
			this.RemoveButton.Name = "RemoveButton";
			this.RemoveButton.StateCommon.Back.ColorStyle = ButtonBackColorStyle;
			this.RemoveButton.Values.Text = resources.GetString("RemoveButton.Values.Text");
			this.RemoveButton.Click += new System.EventHandler(this.OnRemoveClick);
			// 
			// AddButton
			// 
			resources.ApplyResources(this.AddButton, "AddButton");
			this.AddButton.Name = "AddButton";
			this.AddButton.StateCommon.Back.ColorStyle = ButtonBackColorStyle;
			this.AddButton.Values.Text = resources.GetString("AddButton.Values.Text");
			this.AddButton.Click += new System.EventHandler(this.OnAddClick);
			// 
			// OkButton
			// 
			resources.ApplyResources(this.OkButton, "OkButton");
			this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkButton.Name = "OkButton";
			this.OkButton.StateCommon.Back.ColorStyle = ButtonBackColorStyle;
			this.OkButton.Values.Text = resources.GetString("OkButton.Values.Text");
			this.OkButton.Click += new System.EventHandler(this.OnOkClick);
			// 
			// CancelBtn
			// 
			resources.ApplyResources(this.CancelBtn, "CancelBtn");
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.StateCommon.Back.ColorStyle = ButtonBackColorStyle;
			this.CancelBtn.Values.Text = resources.GetString("CancelBtn.Values.Text");
			this.CancelBtn.Click += new System.EventHandler(this.OnCancelClick);
			// 
			// PullFromMediaServerButton
			// 
			resources.ApplyResources(this.PullFromMediaServerButton, "PullFromMediaServerButton");
			this.PullFromMediaServerButton.Name = "PullFromMediaServerButton";
			this.PullFromMediaServerButton.StateCommon.Back.ColorStyle = ButtonBackColorStyle;
			this.PullFromMediaServerButton.Values.Text = resources.GetString("PullFromMediaServerButton.Values.Text");
			this.PullFromMediaServerButton.Click += new System.EventHandler(this.PullFromMediaServerButton_Click);
			// 
			// btnBrowse
			// 
			resources.ApplyResources(this.btnBrowse, "btnBrowse");
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// btnAttachmentsVariable
			// 
			this.btnAttachmentsVariable.ContextMenuStrip = this.contextVariables;
			resources.ApplyResources(this.btnAttachmentsVariable, "btnAttachmentsVariable");
			this.btnAttachmentsVariable.Name = "btnAttachmentsVariable";
			this.btnAttachmentsVariable.UseVisualStyleBackColor = true;
			this.btnAttachmentsVariable.Click += new System.EventHandler(this.btnAttachmentsVariable_Click);
			// 
			// contextVariables
			// 
			resources.ApplyResources(this.contextVariables, "contextVariables");
			this.contextVariables.Name = "contextVariables";
			// 
			// listboxVars
			// 
			this.listboxVars.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listboxVars.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.listboxVars, "listboxVars");
			this.listboxVars.FormattingEnabled = true;
			this.listboxVars.Items.AddRange(new object[] {
			resources.GetString("listboxVars.Items"),
			resources.GetString("listboxVars.Items1"),
			resources.GetString("listboxVars.Items2"),
			resources.GetString("listboxVars.Items3"),
			resources.GetString("listboxVars.Items4"),
			resources.GetString("listboxVars.Items5"),
			resources.GetString("listboxVars.Items6"),
			resources.GetString("listboxVars.Items7"),
			resources.GetString("listboxVars.Items8"),
			resources.GetString("listboxVars.Items9"),
			resources.GetString("listboxVars.Items10"),
			resources.GetString("listboxVars.Items11"),
			resources.GetString("listboxVars.Items12")});
			this.listboxVars.Name = "listboxVars";
			this.listboxVars.Sorted = true;
			this.listboxVars.TabStop = false;
			this.listboxVars.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listboxVars_MouseClick);
			this.listboxVars.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listboxVars_MouseDoubleClick);
			// 
			// EmailAttachmentListDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.listboxVars);
			this.Controls.Add(this.btnAttachmentsVariable);
			this.Controls.Add(this.btnBrowse);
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
			this.Name = "EmailAttachmentListDialog";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.EmailAttachmentListDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.BadEmailError)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
