using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using jaltaRen.BAL.MessageDefinition;

namespace jaltaRen.WinForms.Controls.MessageConfiguration
{

	/// <summary>
	/// Summary description for frmVarSelection.
	/// </summary>
	public class frmVarSelection : Form
	{
        private Rectangle dragBoxFromMouseDown;
        private int indexOfItemUnderMouseToDrag;
        private readonly System.Collections.Hashtable m_variableAlarms;
        private readonly ctrlMsgEditor m_parent;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnDelete;
        private ListBox lstVariables;
        private Label label1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
        private readonly Container components = null;

		/// <summary>
		/// Our default constructor for the variable selection form.
		/// </summary>
        public frmVarSelection(ctrlMsgEditor parent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		    m_parent = parent;
		    m_variableAlarms = new System.Collections.Hashtable();
		}

        public frmVarSelection(ctrlMsgEditor parent, System.Collections.Hashtable variableAlarms)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Only this overload hides the form from the taskbar; the single-argument constructor
            // leaves the default.
            ShowInTaskbar = false;
            m_parent = parent;
            // The table is held by reference, so alarm changes made here are seen by whoever
            // passed it in.
            m_variableAlarms = variableAlarms;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmVarSelection));
		    this.btnAdd = new System.Windows.Forms.Button();
		    this.btnEdit = new System.Windows.Forms.Button();
		    this.btnDelete = new System.Windows.Forms.Button();
		    this.lstVariables = new System.Windows.Forms.ListBox();
		    this.label1 = new System.Windows.Forms.Label();
		    this.SuspendLayout();
		    // 
		    // btnAdd
		    // 
		    resources.ApplyResources(this.btnAdd, "btnAdd");
		    this.btnAdd.Name = "btnAdd";
		    this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
		    // 
		    // btnEdit
		    // 
		    resources.ApplyResources(this.btnEdit, "btnEdit");
		    this.btnEdit.Name = "btnEdit";
		    this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
		    // 
		    // btnDelete
		    // 
		    resources.ApplyResources(this.btnDelete, "btnDelete");
		    this.btnDelete.Name = "btnDelete";
		    this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
		    // 
		    // lstVariables
		    // 
		    resources.ApplyResources(this.lstVariables, "lstVariables");
		    this.lstVariables.Name = "lstVariables";
		    this.lstVariables.DoubleClick += new System.EventHandler(this.lstVariables_DoubleClick);
		    this.lstVariables.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstVariables_MouseDown);
		    this.lstVariables.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstVariables_MouseMove);
		    this.lstVariables.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstVariables_MouseUp);
		    this.lstVariables.Sorted = true;
		    // 
		    // label1
		    // 
		    resources.ApplyResources(this.label1, "label1");
		    this.label1.Name = "label1";
		    // 
		    // frmVarSelection
		    // 
		    resources.ApplyResources(this, "$this");
		    this.Controls.Add(this.label1);
		    this.Controls.Add(this.lstVariables);
		    this.Controls.Add(this.btnDelete);
		    this.Controls.Add(this.btnEdit);
		    this.Controls.Add(this.btnAdd);
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
		    this.Name = "frmVarSelection";
		    this.ResumeLayout(false);
		    this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// Loads the available variables and adds them into the listbox.
		/// </summary>
		public void LoadVariableDefinitions()
		{
            lstVariables.Items.Clear();
			// The list is cleared first so repeated loads do not duplicate names; Sorted keeps
			// them in alphabetical order.
			lstVariables.Items.AddRange(m_parent.m_currentMessage.VariableDefinitions.GetAllVariableNames());
		}

        /// <summary>
        /// Handles the drag drop functionality given that the right list box item has been selected
        /// and the mouse is dragging.
        /// </summary>
        private void lstVariables_MouseDown(object sender, MouseEventArgs e)
        {
            // Doesn't matter which item we're over, need it to determine the new drag start point.
            indexOfItemUnderMouseToDrag = lstVariables.IndexFromPoint(e.X, e.Y);

            if (indexOfItemUnderMouseToDrag != ListBox.NoMatches)
            {
                // Remember the point where the mouse down occurred. The DragSize indicates
                // the size that the mouse can move before a drag event should be started.                
                Size dragSize = SystemInformation.DragSize;

                // Create a rectangle using the DragSize, with the mouse position being
                // at the center of the rectangle.
                dragBoxFromMouseDown = new Rectangle(
                        new Point(e.X - (dragSize.Width / 2),
                                  e.Y - (dragSize.Height / 2)), dragSize);
            }
            else
                // Reset the rectangle if the mouse is not over an item in the ListBox.
                dragBoxFromMouseDown = Rectangle.Empty;
        }

        private void lstVariables_MouseUp(object sender, MouseEventArgs e)
        {
            // Clearing the box on release stops a later move with the button held again from
            // reusing a stale press point.
            dragBoxFromMouseDown = Rectangle.Empty;
        }

        private void lstVariables_MouseMove(object sender, MouseEventArgs e)
        {
            // Check to see if there is a left mouse drag in progress.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // If the mouse moves outside the rectangle, there is a mouse drag event.
                if ((dragBoxFromMouseDown != Rectangle.Empty) && !dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    // Start the copy drag and drop event.
                    lstVariables.DoDragDrop(lstVariables.Items[indexOfItemUnderMouseToDrag], DragDropEffects.Copy);
                }
            }
        }


		private void lstVariables_DoubleClick(object sender, EventArgs e)
		{
			if (lstVariables.SelectedIndex>=0)
			{
                m_parent.InsertVariable(lstVariables.Items[lstVariables.SelectedIndex].ToString());
			} // if there is an item that has been selected
		}

		private VariableEditorForm createVarEditorWindow()
		{
			VariableEditorForm varEditorForm;
			// Device-specific editing uses the editor's default columns filtered by device type;
			// otherwise an explicit column layout is built for the alarm grid.
			if(m_parent.m_bShowOnlySpecificDeviceType)
			{
				// If we should only show variables for a specific device, we create a new
				// variable editor and configure it to only show variables of that type.
                varEditorForm = new VariableEditorForm(m_parent.m_currentMessage)
				{
					SelectedVariableType = m_parent.m_deviceType
				};
			}
			else
			{
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Controls.MessageConfiguration.Strings", this.GetType().Assembly);
				// Columns created with false and order 99 appear to be the non-displayed ones; the
				// four captioned columns take the orders 0 to 3.
				ColumnInfo [] availableColumns = new ColumnInfo[9];
				availableColumns[0] =  new ColumnInfo("Columns", string.Empty, false, 99, true);
				availableColumns[1] =  new ColumnInfo("Alarm", string.Empty, false, 99, true);
				availableColumns[2] =  new ColumnInfo("DeviceID", string.Empty, false, 99, true);
				availableColumns[3] =  new ColumnInfo("PerformanceVariableName", string.Empty, false, 99, true);
                availableColumns[4] = new ColumnInfo("LowerBound", resources.GetString("ColHeader.LowerBound"), true, 0, true, SystemColors.Control, null, null);
                availableColumns[5] = new ColumnInfo("UpperBound", resources.GetString("ColHeader.UpperBound"), true, 1, false, Color.Empty, ThresholdAlarmItem.UpperBoundEditor, ThresholdAlarmItem.UpperBoundEditor);
                availableColumns[6] = new ColumnInfo("VariableColour", resources.GetString("ColHeader.VariableAction"), true, 2, false, Color.Empty, MarqueeAlarmItem.ColourEditor, MarqueeAlarmItem.ColourViewer);
                availableColumns[7] = new ColumnInfo("MessageColour", resources.GetString("ColHeader.MessageAction"), true, 3, false, Color.Empty, MarqueeAlarmItem.ColourEditor, MarqueeAlarmItem.ColourViewer);
				availableColumns[8] =  new ColumnInfo("Scope", string.Empty, false, 99, true);
                varEditorForm = new VariableEditorForm(m_parent.m_currentMessage, availableColumns);
			}

			return varEditorForm;
		}

        private void btnAdd_Click(object sender, EventArgs e)
        {
            VariableEditorForm variableEditorForm = createVarEditorWindow();
            if (variableEditorForm.ShowDialog() == DialogResult.OK) {
                lstVariables.Items.Add(variableEditorForm.VariableDefinitionName);
                VariableDefinitionInstance varDefInstance = new VariableDefinitionInstance(variableEditorForm.VariableDefinition);
                // The returned ID, not the name, keys the alarm table, so alarms survive a later
                // rename.
                Guid variableID = m_parent.m_currentMessage.VariableDefinitions.AddVariableDefinition(variableEditorForm.VariableDefinitionName, varDefInstance);
                AlarmItemCollection alarms = variableEditorForm.AlarmItemCollection;
                AlarmCollection coll = new AlarmCollection();
                foreach (MarqueeAlarmItem alarmItem in alarms) {
                    coll.Add(alarmItem.Alarm);
                    // Each alarm is evaluated as soon as it is stored so its action takes effect
                    // without waiting for the next value change.
                    alarmItem.Alarm.EvaluateAndPerform();
                }
                // Indexer assignment replaces any existing entry for this ID rather than throwing
                // as Add would on a duplicate key.
                m_variableAlarms[variableID] = coll;
            }
        }

        /// <summary>
        /// Builds the alarm item for an alarm, a state item when the first condition holds a list condition.
        /// </summary>
        private static AlarmItem buildAlarmItem(Alarm alarm)
        {
            // Only the first condition of the alarm is examined; an alarm with no conditions makes
            // the indexer throw.
            bool hasListCondition = false;
            Condition condition = alarm.Conditions[0];
            AlarmItem alarmItem;
            // A list condition is looked for whenever the condition has at least one item; a
            // single list item also yields a StateMarqueeAlarmItem.
            if (condition.ConditionItems.Length > 0) {
                foreach (IConditionItem conditionItem in condition.ConditionItems) {
                    if (conditionItem is ListConditionItem) {
                        hasListCondition = true;
                        break;
                    }
                }
            }
            if (hasListCondition)
                alarmItem = new StateMarqueeAlarmItem(alarm);
            else
                alarmItem = new MarqueeAlarmItem(alarm);
            return alarmItem;
        }

        /// <summary>
		/// Event handler used when the "Edit..." button is clicked, will apply any user settings.
		/// </summary>
		private void btnEdit_Click(object sender, EventArgs e)
		{
            if (lstVariables.SelectedIndex >= 0) {
                string text = lstVariables.Items[lstVariables.SelectedIndex].ToString();
                Guid id = m_parent.m_currentMessage.VariableDefinitions.GetVariableID(text);
                VariableEditorForm variableEditorForm = createVarEditorWindow();
                VariableDefinitionInstance instance = m_parent.m_currentMessage.VariableDefinitions[text];
                variableEditorForm.VariableDefinition = instance.varKey;
                variableEditorForm.VariableDefinitionName = text;
                MarqueeAlarmItemCollection alarmItems = new MarqueeAlarmItemCollection();
                // A variable without stored alarms gives null here, and the editor then opens with
                // an empty alarm list.
                AlarmCollection coll = m_variableAlarms[id] as AlarmCollection;
                if (coll != null) {
                    foreach (Alarm alarm in coll) {
                        alarmItems.Add(buildAlarmItem(alarm));
                    }
                }
                variableEditorForm.AlarmItemCollection = alarmItems;

                if (variableEditorForm.ShowDialog() == DialogResult.OK) {
                    if (variableEditorForm.VariableDefinitionName != text) {
                        lstVariables.Items[lstVariables.SelectedIndex] = variableEditorForm.VariableDefinitionName;
                        // Toggling Sorted off and on makes the ListBox re-sort, because assigning
                        // over an item in a sorted ListBox leaves the renamed entry at its old
                        // position.
                        lstVariables.Sorted = false;
                        lstVariables.Sorted = true;
                        // The ID was looked up under the old name before the dialog opened, so the
                        // rename goes by ID and never depends on the name the list now shows.
                        m_parent.m_currentMessage.VariableDefinitions.RenameVariableDefintion(id, variableEditorForm.VariableDefinitionName);
                        // The parent is told about the rename after the definitions have been
                        // renamed, so references in the message text follow the new name.
                        m_parent.renameVariable(text, variableEditorForm.VariableDefinitionName);
                    }
                    // The definition key is written back even when only the alarms changed, so the
                    // instance always matches what the editor returned.
                    instance.varKey = variableEditorForm.VariableDefinition;

                    AlarmItemCollection alarms = variableEditorForm.AlarmItemCollection;
                    AlarmCollection alarmCollection = new AlarmCollection();
                    foreach (AlarmItem alarmItem in alarms) {
                        alarmCollection.Add(alarmItem.Alarm);
                        alarmItem.Alarm.EvaluateAndPerform();
                    }
                    // The whole collection is replaced, so alarms removed in the editor are
                    // dropped from the table.
                    m_variableAlarms[id] = alarmCollection;
                }
            }
        } // btnEdit_Click

		/// <summary>
		/// Deletes the currently selected variable from the list of variables for this message.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
            if (lstVariables.SelectedIndex >= 0) {
                ResourceManager resourceManager = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Controls.MessageConfiguration.Strings", this.GetType().Assembly);
				const MessageBoxButtons boxButtons = MessageBoxButtons.YesNo;
				const MessageBoxIcon boxIcon = MessageBoxIcon.Question;
                if (MessageBox.Show(resourceManager.GetString("ConfirmVarDelete"),
					resourceManager.GetString("ConfirmDeleteTitle"),
					boxButtons, boxIcon) == DialogResult.Yes) {
                    //remove any alarms being monitored by this variable
                    Guid variableId = m_parent.m_currentMessage.VariableDefinitions.GetVariableID(lstVariables.Items[lstVariables.SelectedIndex].ToString());
                    m_variableAlarms.Remove(variableId);

                    // Order matters: the parent, the definitions and then the list entry are
                    // removed, and the selected item is read again for each step, so the ListBox
                    // entry has to go last.
                    m_parent.deleteVariable(lstVariables.Items[lstVariables.SelectedIndex].ToString());
                    m_parent.m_currentMessage.VariableDefinitions.DeleteVariableDefinition(lstVariables.Items[lstVariables.SelectedIndex].ToString());
                    lstVariables.Items.RemoveAt(lstVariables.SelectedIndex);
                }
            }
        } // btnDelete_Click
    } //frmVarSelection
} //namespace jaltaRen.WinForms.Controls.MessageConfiguration
