/*
 * Lets the user turn filtering off or choose a variable, a comparer and a value for it. The caller
 * passes the variables, may preset the properties, shows the form, and reads the properties back
 * after the OK or Cancel button has set DialogResult. Choosing a variable brings the editor that
 * suits its type to the top of the shared panel. The radio buttons enable or disable all the
 * filter controls together. On Load, the first variable and the first comparer are chosen if none
 * is set, and choosing the variable runs the editor selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;
using jaltaRen.Common;

namespace jaltaRen.WinForms.Monitors
{
	// the client shell's filter variable (with its date/time portion), not the older one of this namespace
	using FilterVariable = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable;

	public class DataFilteringDialog : Form
	{
		private RadioButton NoFilteringRadioButton;
		private RadioButton FilteringRadioButton;
		private ComboBox VariableChooser;
		private ComboBox Comparer;
		private DateTimePicker TimeSpanEditor;
		private NumericUpDown NumericEditor;	
		private Button ButtonCancel;
		private Button ButtonOK;
		private TextBox TextEditor;
		private ComboBox BooleanEditor;
		private ComboBox EnumEditor;

		private Panel filterControlsPanel;
		private TableLayoutPanel mainLayoutPanel;
		private FlowLayoutPanel okCancelPanel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Variables are listed in the order they are enumerated, and none is selected here.
		/// Selection waits for Load, so a PerformanceVariable set before showing is kept.
		/// </summary>
		public DataFilteringDialog(IEnumerable<FilterVariable> performanceVariables)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			foreach(FilterVariable variable in performanceVariables){
				VariableChooser.Items.Add(variable);
			}

		}

		/// <summary>
		/// Runs again each time an enum variable is chosen. The items that GetValues returns must
		/// have members named "key" and "value", because binding looks them up by those names.
		/// </summary>
		private void EnumEditorBinding(Type enumType){
			EnumEditor.DataSource = ResourceEnumConverter.GetValues(enumType);
			EnumEditor.DisplayMember = "value";
			EnumEditor.ValueMember = "key";
		}

		#region Public Properties
		/// <summary>
		/// Setting true checks the filtering button and fires its CheckedChanged handler, which
		/// enables the editors.
		/// </summary>
		public bool PerformFiltering
		{
			get{
				return FilteringRadioButton.Checked;
			}
			set{
				FilteringRadioButton.Checked = value;
			}
		}

		public FilterVariable PerformanceVariable
		{
			get{
				return (FilterVariable)VariableChooser.SelectedItem;
			}
			set{
				VariableChooser.SelectedItem = value;
			}
		}

		/// <summary>
		/// The selected index is cast straight to the enum, so the order of the Comparer items must
		/// match the enum's numbering. With nothing selected, the getter returns
		/// (CompareOperationType)(-1).
		/// </summary>
		public CompareOperationType ValueComparer
		{
			get{
				return (CompareOperationType)Comparer.SelectedIndex;
			}
			set{
				Comparer.SelectedIndex = (int)value;
			}
		}

		/// <summary>
		/// The setter keeps the picker's date and replaces only hours, minutes and seconds. For
		/// example, 1.02:03:04 sets 2:03:04: the day and any milliseconds are dropped.
		/// </summary>
		public TimeSpan TimeValue
		{
			get{
				return TimeSpanEditor.Value.TimeOfDay;
			}
			set{
                this.TimeSpanEditor.Value = new DateTime(this.TimeSpanEditor.Value.Year,
                    this.TimeSpanEditor.Value.Month, this.TimeSpanEditor.Value.Day, value.Hours,
                    value.Minutes, value.Seconds);
			}
		}

		/// <summary>
		/// Uses the same picker as TimeValue, so setting either property changes what the other one
		/// reads.
		/// </summary>
		public DateTime DateTimeValue
		{
			get{
                // Returns the picker's date and time of day.
                return this.TimeSpanEditor.Value;
			}
			set{
                // Sets both the date and the time of day of the picker from the value.
                this.TimeSpanEditor.Value = value;
			}
		}

		public decimal NumericValue
		{
			get{
				return NumericEditor.Value;
			}
			set{
				NumericEditor.Value = value;
			}
		}
		
		public string TextValue 
		{
			get{
				return TextEditor.Text;
			}
			set{
				TextEditor.Text = value;
			}
		}

		/// <summary>
		/// Item 0 means true and item 1 means false. With nothing selected (-1), the getter reads
		/// false.
		/// </summary>
		public bool BooleanValue
		{
			get{
				return BooleanEditor.SelectedIndex == 0;
			}
			set{
				BooleanEditor.SelectedIndex = (value? 0:1);
			}
		}

		/// <summary>
		/// The getter converts the selected value to Int16, so a null value reads as 0 and a value
		/// outside the Int16 range throws.
		/// </summary>
		public object SelectedValue
		{
			get{
				return Convert.ToInt16(EnumEditor.SelectedValue);
			}
			set{
				EnumEditor.SelectedValue=value;
			}
		}
		#endregion

		#region Override Methods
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
		#endregion

		#region Event Handlers
		/// <summary>
		/// The check against -1 leaves a selection made before showing in place. Setting
		/// VariableChooser here fires its SelectedIndexChanged handler, which picks the editor.
		/// </summary>
		private void DataFilteringDialog_Load(object sender, System.EventArgs e)
		{
			if(VariableChooser.Items.Count > 0 && VariableChooser.SelectedIndex==-1){
				VariableChooser.SelectedIndex = 0;
			}

			if(Comparer.SelectedIndex==-1){
				Comparer.SelectedIndex=0;
			}
		}

		/// <summary>
		/// The editors follow only FilteringRadioButton, so they are enabled exactly while
		/// filtering is checked.
		/// </summary>
		private void FilteringRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			VariableChooser.Enabled = FilteringRadioButton.Checked;
			Comparer.Enabled = FilteringRadioButton.Checked;
			NumericEditor.Enabled = FilteringRadioButton.Checked;
			TimeSpanEditor.Enabled = FilteringRadioButton.Checked;
			TextEditor.Enabled = FilteringRadioButton.Checked;
			BooleanEditor.Enabled = FilteringRadioButton.Checked;
			EnumEditor.Enabled = FilteringRadioButton.Checked;
		}

		/// <summary>
		/// The editors overlap in filterControlsPanel. BringToFront decides which one is seen, and
		/// only the Boolean and enum editors are also hidden. Each change also resets the comparer
		/// to Equals.
		/// </summary>
		private void VariableChooser_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (VariableChooser.SelectedIndex >-1)
			{
				FilterVariable performanceVariable = (FilterVariable)VariableChooser.SelectedItem;
				ValueComparer = CompareOperationType.Equals;
				if(performanceVariable.VariableType.Equals(typeof(TimeSpan))){
					BooleanEditor.Visible = false;
					EnumEditor.Visible = false;
					TimeSpanEditor.ShowUpDown=true;
					TimeSpanEditor.Format = DateTimePickerFormat.Custom;
					TimeSpanEditor.CustomFormat = "H:mm:ss";
					// Keeps the date and sets the time to midnight, so the time of day starts at
					// 0:00:00.
					TimeSpanEditor.Value = TimeSpanEditor.Value.Date;
					TimeSpanEditor.BringToFront();
				}
				else if(performanceVariable.VariableType.Equals(typeof(DateTime))){		
					// Date portion shows a short date picker without up-down arrows. Any other
					// portion shows a time picker reset to midnight.
					if(performanceVariable.DateTimePortion == FilterVariable.eDateTimePortion.Date){
						TimeSpanEditor.ShowUpDown=false;
						TimeSpanEditor.Format = DateTimePickerFormat.Short;
					}
					else{
						TimeSpanEditor.ShowUpDown=true;
						TimeSpanEditor.Format = DateTimePickerFormat.Time;
						TimeSpanEditor.Value = TimeSpanEditor.Value.Date;
					}
					TimeSpanEditor.BringToFront();
				}
				else if(performanceVariable.VariableType.Equals(typeof(int)) || performanceVariable.VariableType.Equals(typeof(float)) || performanceVariable.VariableType.Equals(typeof(double))){
					EnumEditor.Visible = false;
					BooleanEditor.Visible = false;
					NumericEditor.BringToFront();
				}
				else if(performanceVariable.VariableType.Equals(typeof(string))){
					EnumEditor.Visible = false;
					BooleanEditor.Visible = false;
					TextEditor.BringToFront();
				}
				else if(performanceVariable.VariableType.Equals(typeof(bool))){
					EnumEditor.Visible = false;
					BooleanEditor.Visible = true;
					BooleanEditor.BringToFront();
				}
				else if(performanceVariable.VariableType.IsSubclassOf(typeof(Enum))){
					EnumEditorBinding(performanceVariable.VariableType);
					EnumEditor.Visible = true;
					EnumEditor.BringToFront();
				}
				else{
					// Any other type is edited as text. The visibility of the other editors is
					// left as it was.
					TextEditor.BringToFront();
				}
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataFilteringDialog));
            this.NoFilteringRadioButton = new System.Windows.Forms.RadioButton();
            this.FilteringRadioButton = new System.Windows.Forms.RadioButton();
            this.VariableChooser = new System.Windows.Forms.ComboBox();
            this.Comparer = new System.Windows.Forms.ComboBox();
            this.TimeSpanEditor = new System.Windows.Forms.DateTimePicker();
            this.NumericEditor = new System.Windows.Forms.NumericUpDown();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.TextEditor = new System.Windows.Forms.TextBox();
            this.BooleanEditor = new System.Windows.Forms.ComboBox();
            this.EnumEditor = new System.Windows.Forms.ComboBox();
            this.filterControlsPanel = new System.Windows.Forms.Panel();
            this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.okCancelPanel = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.NumericEditor)).BeginInit();
            this.filterControlsPanel.SuspendLayout();
            this.mainLayoutPanel.SuspendLayout();
            this.okCancelPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // NoFilteringRadioButton
            // 
            this.NoFilteringRadioButton.Checked = true;
            resources.ApplyResources(this.NoFilteringRadioButton, "NoFilteringRadioButton");
            this.NoFilteringRadioButton.Name = "NoFilteringRadioButton";
            this.NoFilteringRadioButton.TabStop = true;
            // 
            // FilteringRadioButton
            // 
            resources.ApplyResources(this.FilteringRadioButton, "FilteringRadioButton");
            this.FilteringRadioButton.Name = "FilteringRadioButton";
            this.FilteringRadioButton.CheckedChanged += new System.EventHandler(this.FilteringRadioButton_CheckedChanged);
            // 
            // VariableChooser
            // 
            this.VariableChooser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.VariableChooser, "VariableChooser");
            this.VariableChooser.Name = "VariableChooser";
            this.VariableChooser.SelectedIndexChanged += new System.EventHandler(this.VariableChooser_SelectedIndexChanged);
            // 
            // Comparer
            // 
            this.Comparer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.Comparer, "Comparer");
            this.Comparer.Items.AddRange(new object[] {
            resources.GetString("Comparer.Items"),
            resources.GetString("Comparer.Items1"),
            resources.GetString("Comparer.Items2"),
            resources.GetString("Comparer.Items3"),
            resources.GetString("Comparer.Items4")});
            this.Comparer.Name = "Comparer";
            // 
            // TimeSpanEditor
            // 
            resources.ApplyResources(this.TimeSpanEditor, "TimeSpanEditor");
            this.TimeSpanEditor.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.TimeSpanEditor.Name = "TimeSpanEditor";
            this.TimeSpanEditor.ShowUpDown = true;
            // 
            // NumericEditor
            // 
            resources.ApplyResources(this.NumericEditor, "NumericEditor");
            this.NumericEditor.Name = "NumericEditor";
            // 
            // ButtonCancel
            // 
            resources.ApplyResources(this.ButtonCancel, "ButtonCancel");
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Name = "ButtonCancel";
            // 
            // ButtonOK
            // 
            resources.ApplyResources(this.ButtonOK, "ButtonOK");
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Name = "ButtonOK";
            // 
            // TextEditor
            // 
            resources.ApplyResources(this.TextEditor, "TextEditor");
            this.TextEditor.Name = "TextEditor";
            // 
            // BooleanEditor
            // 
            this.BooleanEditor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BooleanEditor.FormattingEnabled = true;
            this.BooleanEditor.Items.AddRange(new object[] {
            resources.GetString("BooleanEditor.Items"),
            resources.GetString("BooleanEditor.Items1")});
            resources.ApplyResources(this.BooleanEditor, "BooleanEditor");
            this.BooleanEditor.Name = "BooleanEditor";
            // 
            // EnumEditor
            // 
            this.EnumEditor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EnumEditor.FormattingEnabled = true;
            resources.ApplyResources(this.EnumEditor, "EnumEditor");
            this.EnumEditor.Name = "EnumEditor";
            // 
            // filterControlsPanel
            // 
            this.filterControlsPanel.Controls.Add(this.BooleanEditor);
            this.filterControlsPanel.Controls.Add(this.EnumEditor);
            this.filterControlsPanel.Controls.Add(this.Comparer);
            this.filterControlsPanel.Controls.Add(this.VariableChooser);
            this.filterControlsPanel.Controls.Add(this.NumericEditor);
            this.filterControlsPanel.Controls.Add(this.TimeSpanEditor);
            this.filterControlsPanel.Controls.Add(this.TextEditor);
            resources.ApplyResources(this.filterControlsPanel, "filterControlsPanel");
            this.filterControlsPanel.Name = "filterControlsPanel";
            // 
            // mainLayoutPanel
            // 
            resources.ApplyResources(this.mainLayoutPanel, "mainLayoutPanel");
            this.mainLayoutPanel.Controls.Add(this.NoFilteringRadioButton, 0, 0);
            this.mainLayoutPanel.Controls.Add(this.FilteringRadioButton, 0, 1);
            this.mainLayoutPanel.Controls.Add(this.okCancelPanel, 1, 2);
            this.mainLayoutPanel.Controls.Add(this.filterControlsPanel, 1, 1);
            this.mainLayoutPanel.Name = "mainLayoutPanel";
            // 
            // okCancelPanel
            // 
            resources.ApplyResources(this.okCancelPanel, "okCancelPanel");
            this.okCancelPanel.Controls.Add(this.ButtonOK);
            this.okCancelPanel.Controls.Add(this.ButtonCancel);
            this.okCancelPanel.Name = "okCancelPanel";
            // 
            // DataFilteringDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mainLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataFilteringDialog";
            this.Load += new System.EventHandler(this.DataFilteringDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.NumericEditor)).EndInit();
            this.filterControlsPanel.ResumeLayout(false);
            this.filterControlsPanel.PerformLayout();
            this.mainLayoutPanel.ResumeLayout(false);
            this.mainLayoutPanel.PerformLayout();
            this.okCancelPanel.ResumeLayout(false);
            this.okCancelPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion	
	}
}
