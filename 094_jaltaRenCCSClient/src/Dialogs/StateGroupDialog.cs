/*
 * A Windows Forms dialog for editing state groups, where each group is a named set of adherence
 * states: an ACD event, optionally paired with a reason code. The constructor starts a server
 * update and makes a private copy of the shared configuration data, so every edit touches only
 * that copy. Selecting a group rebuilds the two member lists. Assign and unassign add or delete
 * rows in the copy's tblAdherenceState table. OK sends only the changed rows on a background
 * thread and then closes the dialog on the UI thread, while Cancel calls CancelServerUpdate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using System.Linq;
using System.Threading;


namespace jaltaRen.CCS.Client.Dialogs
{
    /// <summary>
    /// Modal editor whose changes reach the server only through processConfigurationChange. Closing
    /// any other way leaves the shared configuration untouched.
    /// </summary>
    public class StateGroupDialog : Form
    {
        /// <summary>
        /// Working copy that all edits go into, so the shared SchedulingData configuration stays
        /// unchanged until OK sends the diff.
        /// </summary>
        private ConfigurationData m_localConfigurationCopy;
        /// <summary>
        /// Maps a numeric ACD event to its localized display text. The member lists index it with
        /// every value from 0 to 12, so each of those must be a key or a KeyNotFoundException
        /// follows.
        /// </summary>
        private Dictionary<int, string> m_stateLookup;

        private IContainer components = null;
        private Button buttonCancel;
        private Button buttonOK;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private ListBox listBoxStateGroups;
        private Button buttonDelete;
        private Button buttonAdd;
        private Button buttonRename;
        private Label label2;
        private Button buttonUnassign;
        private Button buttonAssign;
        private ListBox listBoxAssignedStates;
        private Label label1;
        private ListBox listBoxAvailableStates;

        public StateGroupDialog()
        {
            InitializeComponent();

            // Opens the server update for adherence configuration at construction. The Cancel
            // handler closes it with CancelServerUpdate.
            ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.AdherenceConfiguration);

            m_stateLookup = new Dictionary<int, string>();
            m_stateLookup.Add((int)AdherenceStates.Unknow, Strings.SA_States_Unknow);
            m_stateLookup.Add((int)AdherenceStates.LoggedOff, Strings.SA_States_LoggedOff);
            m_stateLookup.Add((int)AdherenceStates.Idle, Strings.SA_States_Idle);
            m_stateLookup.Add((int)AdherenceStates.ACD, Strings.SA_States_ACD);
            m_stateLookup.Add((int)AdherenceStates.ACDHold, Strings.SA_States_ACDHold);
            m_stateLookup.Add((int)AdherenceStates.NonACD, Strings.SA_States_NonACD);
            m_stateLookup.Add((int)AdherenceStates.NonACDHold, Strings.SA_States_NonACDHold);
            m_stateLookup.Add((int)AdherenceStates.Outbound, Strings.SA_States_Outbound);
            m_stateLookup.Add((int)AdherenceStates.OutboundHold, Strings.SA_States_OutboundHold);
            m_stateLookup.Add((int)AdherenceStates.DND, Strings.SA_States_DND);
            m_stateLookup.Add((int)AdherenceStates.WorkTime, Strings.SA_States_WorkTime);
            m_stateLookup.Add((int)AdherenceStates.MKB, Strings.SA_States_MKB);
            m_stateLookup.Add((int)AdherenceStates.Ringing, Strings.SA_States_Ringing);

            // DataSet.Copy duplicates both schema and data, so rows can be added, deleted or
            // renamed freely. GetChanges on this copy later yields exactly the edits made here.
            m_localConfigurationCopy = SchedulingData.Instance.ConfigurationData.Copy() as ConfigurationData;

            listBoxStateGroups.DisplayMember = "DisplayName";
            listBoxStateGroups.ValueMember = "StateGroupID";
            // Binding the typed table lets the list follow added, renamed and deleted group rows
            // without manual refresh. DataSource is set last so the display and value members are
            // already in place.
            listBoxStateGroups.DataSource = m_localConfigurationCopy.tblStateGroup;
        }

        /// <summary>
        /// Rebuilds both member lists from the newly selected group. Assigned states come from the
        /// group's child rows. Available states are every candidate that AdherenceState.Equals does
        /// not match against an assigned item.
        /// </summary>
        private void listBoxStateGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonRename.Enabled = listBoxStateGroups.SelectedIndex > -1;
            buttonDelete.Enabled = listBoxStateGroups.SelectedIndex > -1;

            listBoxAvailableStates.Enabled = listBoxStateGroups.SelectedIndex > -1;
            listBoxAssignedStates.Enabled = listBoxStateGroups.SelectedIndex > -1;

            listBoxAvailableStates.Items.Clear();
            listBoxAssignedStates.Items.Clear();

            // With no selection (index -1) both lists stay empty and disabled.
            if (listBoxStateGroups.SelectedIndex > -1)
            {
                ConfigurationData.tblStateGroupRow currentGroup = (listBoxStateGroups.SelectedItem as DataRowView).Row as ConfigurationData.tblStateGroupRow;
                foreach (ConfigurationData.tblAdherenceStateRow row in currentGroup.GettblAdherenceStateRows())
                {
                    AdherenceState asd = null;
                    if (row.IsReasonCodeNull())
                    {
                        // A row without a reason code becomes a plain state whose ReasonCode is
                        // Guid.Empty, which is the same key the candidate loop builds for plain
                        // states.
                        asd = new AdherenceState(row.ACDEvent, Guid.Empty, m_stateLookup[row.ACDEvent]);
                    }
                    else
                    {
                        ConfigurationData.tblReasonCodeRow reasonCodeRow = m_localConfigurationCopy.tblReasonCode.FindByPkey(row.ReasonCode);
                        // The display text gets the reason code's name in parentheses, for example
                        // "DND (Lunch)".
                        asd = new AdherenceState(row.ACDEvent, row.ReasonCode, String.Format("{0} ({1})", m_stateLookup[row.ACDEvent], reasonCodeRow.Name));
                    }
                    asd.AssociatedRow = row;
                    listBoxAssignedStates.Items.Add(asd);
                }

                // Walks ACD event values 0 through 12, building one plain candidate per value. For
                // example, if the group holds a row for Idle with no reason code, the candidate
                // (Idle, Guid.Empty) equals that assigned item and is left out of Available.
                for (short i = 0; i < 13; i++)
                {
                    AdherenceState current = new AdherenceState(i, Guid.Empty, m_stateLookup[i]);
                    // Plain MKB is never offered. MKB appears only in reason-code variants, built
                    // below.
                    if (i != (int)AdherenceStates.MKB && !listBoxAssignedStates.Items.Contains(current))
                    { 
                        listBoxAvailableStates.Items.Add(current);
                    }

                    if (i == (int)AdherenceStates.DND)
                    {
                        // DND additionally gets one candidate per reason code whose IsMKB is 0.
                        ConfigurationData.tblReasonCodeRow[] reasonCodeRows = m_localConfigurationCopy.tblReasonCode.Select("IsMKB = 0") as ConfigurationData.tblReasonCodeRow[];
                        foreach (ConfigurationData.tblReasonCodeRow row in reasonCodeRows)
                        {
                            current = new AdherenceState(i, row.Pkey, String.Format("{0} ({1})", m_stateLookup[i], row.Name));
                            if (!listBoxAssignedStates.Items.Contains(current))
                            {
                                listBoxAvailableStates.Items.Add(current);
                            }
                        }
                    }

                    if (i == (int)AdherenceStates.MKB)
                    { 
                        // MKB gets one candidate per reason code whose IsMKB is 1, replacing the
                        // plain MKB entry skipped above.
                        ConfigurationData.tblReasonCodeRow[] reasonCodeRows = m_localConfigurationCopy.tblReasonCode.Select("IsMKB = 1") as ConfigurationData.tblReasonCodeRow[];
                        foreach (ConfigurationData.tblReasonCodeRow row in reasonCodeRows)
                        {
                            current = new AdherenceState(i, row.Pkey, String.Format("{0} ({1})", m_stateLookup[i], row.Name));
                            if (!listBoxAssignedStates.Items.Contains(current))
                            {
                                listBoxAvailableStates.Items.Add(current);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks for a name, checked by validateNewName, and appends a new group row with a fresh
        /// GUID key to the working copy.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            NewNameDialog dialog = new NewNameDialog(Strings.CaptionNewStateGroup, validateNewName);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                ConfigurationData.tblStateGroupRow row = m_localConfigurationCopy.tblStateGroup.NewtblStateGroupRow();
                row.StateGroupID = Guid.NewGuid();
                row.DisplayName = dialog.NewNameValue;
                m_localConfigurationCopy.tblStateGroup.AddtblStateGroupRow(row);

                // The bound list now holds a DataRowView for the new row. Selecting it fires
                // SelectedIndexChanged, so the member lists switch to the empty new group.
                foreach (DataRowView item in listBoxStateGroups.Items)
                {
                    if (item.Row == row)
                    {
                        listBoxStateGroups.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only reachable with a selection, since the Rename button is enabled only while a group
        /// is selected. Writing DisplayName updates the bound list through the data binding.
        /// </summary>
        private void buttonRename_Click(object sender, EventArgs e)
        { 
            ConfigurationData.tblStateGroupRow row = (listBoxStateGroups.SelectedItem as DataRowView).Row as ConfigurationData.tblStateGroupRow;
            NewNameDialog dialog = new NewNameDialog(Strings.CaptionRenameStateGroup, row.DisplayName, validateNewName);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                row.DisplayName = dialog.NewNameValue;
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            ConfigurationData.tblStateGroupRow row = (listBoxStateGroups.SelectedItem as DataRowView).Row as ConfigurationData.tblStateGroupRow;

            // DataRow.Delete marks a loaded row as Deleted, so it is sent as a deletion, or
            // removes a row added in this session outright. Either way the bound list stops
            // showing it.
            row.Delete();
        }

        private void listBoxAvailableStates_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonAssign.Enabled = listBoxAvailableStates.SelectedIndex > -1;
        }

        private void listBoxAssignedStates_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonUnassign.Enabled = listBoxAssignedStates.SelectedIndex > -1;
        }

        /// <summary>
        /// Handles multi-selection. The selected items are copied into an array first because
        /// removing them from the list would change SelectedItems during the loop.
        /// </summary>
        private void buttonAssign_Click(object sender, EventArgs e)
        {
            AdherenceState[] toReassign = new AdherenceState[listBoxAvailableStates.SelectedItems.Count];
            listBoxAvailableStates.SelectedItems.CopyTo(toReassign, 0);

            for (int i = 0; i < toReassign.Length; i++)
            {
                AdherenceState current = toReassign[i];

                listBoxAvailableStates.Items.Remove(current);
                listBoxAssignedStates.Items.Add(current);
                ConfigurationData.tblAdherenceStateRow row = m_localConfigurationCopy.tblAdherenceState.NewtblAdherenceStateRow();
                row.AdherenceStateID = Guid.NewGuid();
                row.ACDEvent = current.State;
                // Guid.Empty means "no reason code", so the ReasonCode column is left null in that
                // case, matching the IsReasonCodeNull check used when the lists are rebuilt.
                if (current.ReasonCode != Guid.Empty)
                {
                    row.ReasonCode = current.ReasonCode;
                }
                ConfigurationData.tblStateGroupRow currentGroup = (listBoxStateGroups.SelectedItem as DataRowView).Row as ConfigurationData.tblStateGroupRow;
                row.StateGroupID = currentGroup.StateGroupID;

                m_localConfigurationCopy.tblAdherenceState.AddtblAdherenceStateRow(row);

                // Keeps the new row on the list item so a later unassign can delete exactly this
                // row.
                current.AssociatedRow = row;
            }
        }

        /// <summary>
        /// Mirrors assign. Each item's row is deleted from the working copy, and the reference is
        /// cleared so the item no longer points at a removed row.
        /// </summary>
        private void buttonUnassign_Click(object sender, EventArgs e)
        {
            AdherenceState[] toReassign = new AdherenceState[listBoxAssignedStates.SelectedItems.Count];
            listBoxAssignedStates.SelectedItems.CopyTo(toReassign, 0);

            for (int i = 0; i < toReassign.Length; i++)
            {
                AdherenceState current = toReassign[i];

                listBoxAssignedStates.Items.Remove(current);
                listBoxAvailableStates.Items.Add(current);

                current.AssociatedRow.Delete();
                current.AssociatedRow = null;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Disabling the form blocks further edits and a second OK while the send runs off the
            // UI thread.
            Enabled = false;
            Thread processor = new Thread(processConfigurationChange);
            processor.IsBackground = true;
            processor.Name = "State Group Configuration Thread";
            processor.Start();
        }

        private void processConfigurationChange()
        {
            // GetChanges yields only the rows added, modified or deleted in the working copy since
            // it was made.
            SchedulingData.Instance.SendConfigurationData(DataUpdateType.AdherenceConfiguration, m_localConfigurationCopy.GetChanges() as ConfigurationData);

            // Close and DialogResult must be set on the UI thread, so the call is marshalled back
            // with Invoke when running on the worker thread.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() =>
                {
                    CloseAsOk();
                }));
            }
            else
            {
                CloseAsOk();
            }
        }

        private void CloseAsOk()
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The button's DialogResult is Cancel, so the form closes by itself. This handler only
        /// ends the server update started in the constructor.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            ServerUpdateManager.CancelServerUpdate(false);
        }

        /// <summary>
        /// Rejects null or empty names and names equal, ignoring case, to any group that is not
        /// deleted. For example, "Breaks" is refused while "breaks" exists, but allowed again once
        /// that row is deleted.
        /// </summary>
        private bool validateNewName(string newName, out string errorMessage)
        {
            bool success = true;
            errorMessage = String.Empty;
            
            if (newName == null || newName.Equals(String.Empty))
            {
                errorMessage = String.Format(Strings.ErrorEmptyShiftName);
                success = false;
            }
            else
            {
                foreach (object row in m_localConfigurationCopy.tblStateGroup.Rows)
                {
                    ConfigurationData.tblStateGroupRow current = row as ConfigurationData.tblStateGroupRow;
                    if (current.RowState != DataRowState.Deleted 
                        && current.RowState != DataRowState.Detached
                        && current.DisplayName.ToLower().Equals(newName.ToLower()))
                    {
                        errorMessage = Strings.ErrorStateGroupNameInUse;
                        success = false;
                        break;
                    }
                }
            }

            return success;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both member lists use MultiExtended selection, which is why assign and
        /// unassign work on arrays of selected items, and Esc maps to the Cancel button.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonRename = new System.Windows.Forms.Button();
            this.listBoxStateGroups = new System.Windows.Forms.ListBox();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonUnassign = new System.Windows.Forms.Button();
            this.buttonAssign = new System.Windows.Forms.Button();
            this.listBoxAssignedStates = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.listBoxAvailableStates = new System.Windows.Forms.ListBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(503, 284);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(422, 284);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonRename);
            this.groupBox1.Controls.Add(this.listBoxStateGroups);
            this.groupBox1.Controls.Add(this.buttonDelete);
            this.groupBox1.Controls.Add(this.buttonAdd);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(190, 266);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "State Groups";
            // 
            // buttonRename
            // 
            this.buttonRename.Enabled = false;
            this.buttonRename.Location = new System.Drawing.Point(67, 19);
            this.buttonRename.Name = "buttonRename";
            this.buttonRename.Size = new System.Drawing.Size(55, 23);
            this.buttonRename.TabIndex = 3;
            this.buttonRename.Text = "Rename";
            this.buttonRename.UseVisualStyleBackColor = true;
            this.buttonRename.Click += new System.EventHandler(this.buttonRename_Click);
            // 
            // listBoxStateGroups
            // 
            this.listBoxStateGroups.FormattingEnabled = true;
            this.listBoxStateGroups.Location = new System.Drawing.Point(6, 48);
            this.listBoxStateGroups.Name = "listBoxStateGroups";
            this.listBoxStateGroups.Size = new System.Drawing.Size(177, 212);
            this.listBoxStateGroups.TabIndex = 2;
            this.listBoxStateGroups.SelectedIndexChanged += new System.EventHandler(this.listBoxStateGroups_SelectedIndexChanged);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Enabled = false;
            this.buttonDelete.Location = new System.Drawing.Point(128, 19);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(55, 23);
            this.buttonDelete.TabIndex = 1;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(6, 19);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(55, 23);
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.buttonUnassign);
            this.groupBox2.Controls.Add(this.buttonAssign);
            this.groupBox2.Controls.Add(this.listBoxAssignedStates);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.listBoxAvailableStates);
            this.groupBox2.Location = new System.Drawing.Point(208, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(370, 266);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "State Group Member";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(201, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Assigned states";
            // 
            // buttonUnassign
            // 
            this.buttonUnassign.Enabled = false;
            this.buttonUnassign.Location = new System.Drawing.Point(172, 145);
            this.buttonUnassign.Name = "buttonUnassign";
            this.buttonUnassign.Size = new System.Drawing.Size(26, 23);
            this.buttonUnassign.TabIndex = 4;
            this.buttonUnassign.Text = "<";
            this.buttonUnassign.UseVisualStyleBackColor = true;
            this.buttonUnassign.Click += new System.EventHandler(this.buttonUnassign_Click);
            // 
            // buttonAssign
            // 
            this.buttonAssign.Enabled = false;
            this.buttonAssign.Location = new System.Drawing.Point(172, 116);
            this.buttonAssign.Name = "buttonAssign";
            this.buttonAssign.Size = new System.Drawing.Size(26, 23);
            this.buttonAssign.TabIndex = 3;
            this.buttonAssign.Text = ">";
            this.buttonAssign.UseVisualStyleBackColor = true;
            this.buttonAssign.Click += new System.EventHandler(this.buttonAssign_Click);
            // 
            // listBoxAssignedStates
            // 
            this.listBoxAssignedStates.DisplayMember = "DisplayName";
            this.listBoxAssignedStates.Enabled = false;
            this.listBoxAssignedStates.FormattingEnabled = true;
            this.listBoxAssignedStates.Location = new System.Drawing.Point(204, 48);
            this.listBoxAssignedStates.Name = "listBoxAssignedStates";
            this.listBoxAssignedStates.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxAssignedStates.Size = new System.Drawing.Size(160, 212);
            this.listBoxAssignedStates.TabIndex = 2;
            this.listBoxAssignedStates.SelectedIndexChanged += new System.EventHandler(this.listBoxAssignedStates_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Available states";
            // 
            // listBoxAvailableStates
            // 
            this.listBoxAvailableStates.DisplayMember = "DisplayName";
            this.listBoxAvailableStates.Enabled = false;
            this.listBoxAvailableStates.FormattingEnabled = true;
            this.listBoxAvailableStates.Location = new System.Drawing.Point(6, 48);
            this.listBoxAvailableStates.Name = "listBoxAvailableStates";
            this.listBoxAvailableStates.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxAvailableStates.Size = new System.Drawing.Size(160, 212);
            this.listBoxAvailableStates.TabIndex = 0;
            this.listBoxAvailableStates.SelectedIndexChanged += new System.EventHandler(this.listBoxAvailableStates_SelectedIndexChanged);
            // 
            // StateGroupDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(590, 319);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "StateGroupDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "State Groups";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One list entry: an ACD event plus an optional reason code, with display text and, once
        /// assigned, the tblAdherenceStateRow backing it.
        /// </summary>
        private class AdherenceState
        {
            private short m_state;
            private Guid m_reasonCode;
            private string m_displayName;
            private ConfigurationData.tblAdherenceStateRow m_associatedRow;

            public AdherenceState(short state, Guid reasonCode, string displayName)
            {
                m_state = state;
                m_reasonCode = reasonCode;
                m_displayName = displayName;
                m_associatedRow = null;
            }

            public short State
            {
                get { return m_state; }
            }

            public Guid ReasonCode
            {
                get { return m_reasonCode; }
            }

            public string DisplayName
            {
                get { return m_displayName; }
            }

            public ConfigurationData.tblAdherenceStateRow AssociatedRow
            {
                get { return m_associatedRow; }
                set { m_associatedRow = value; }
            }

            /// <summary>
            /// Identity is State plus ReasonCode only. ListBox Contains and Remove rely on this, so
            /// a freshly built candidate matches an assigned item whatever its text or row.
            /// </summary>
            public override bool Equals(object obj)
            {
                bool isSame = false;
                if (obj is AdherenceState)
                {
                    AdherenceState asd = obj as AdherenceState;
                    isSame = (asd.State == m_state && asd.ReasonCode == m_reasonCode);
                }
                return isSame;
            }

            public override int GetHashCode()
            {
                // Combines the same two fields that Equals compares, so equal instances hash
                // alike.
                return m_state.GetHashCode() ^ m_reasonCode.GetHashCode();
            }
        }
    }
}
