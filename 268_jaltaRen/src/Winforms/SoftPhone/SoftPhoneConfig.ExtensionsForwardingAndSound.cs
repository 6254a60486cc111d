/*
 * Backs the soft phone settings form's pickers for extensions and external agents, its call
 * forwarding fields, its per-event ring sound tree and its shortcut key grid. The pickers turn the
 * IDs checked in a PagedEntityDialog into one OR'd ID query, skipping IDs already in
 * m_displayedDevices, and hand the loaded entities to the extensions grid. Forwarding is copied
 * from the monitored device's state into the controls, and later sent back as one ForwardingInfo.
 * Sound tree nodes are keyed by '|'-joined names that double as primary keys in tblSoundConfig,
 * and their state image marks the node kind: 0 is a line node, 1 an event with an existing sound
 * file, -1 none. Shortcut rows live in tblShortcutKeys, where key value 0 means unassigned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.CallControl.Toolkit.Proserv;
using jaltaRen.Client.CallControl;
using jaltaRen.Common;
using jaltaRen.Common.WaveLib;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.CustomControls;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorStates.DeviceSelection;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;
using Theme=Xceed.Grid.Theme;

namespace jaltaRen.WinForms.SoftPhone
{
    public partial class SoftPhoneConfig : Form
    {
        /// <summary>
        /// Adds one ID condition, joined with Or, for each checked entity, then loads the whole
        /// collection in a single query. Checked IDs {5, 7} with 5 already displayed give the query
        /// ID = 7 only. Returns null rather than an empty list when no ID qualifies, so callers
        /// must test for null.
        /// </summary>
        private List<Extension> GetCheckedExtensionsFrom(PagedEntityDialog aDialog)
        {
            var bAtLeastOneChecked = false;
            var extensions = new ExtensionCollection();
            foreach (var id in aDialog.PagedList.CheckedEntities)
            {
                // With no devices displayed every checked ID is taken; otherwise IDs already shown
                // in the grid are skipped so they are not added a second time.
                if (m_displayedDevices.Count > 0)
                {
                    if (!m_displayedDevices.Contains(id))
                    {
                        extensions.Where(Extension.Properties.ID, id, CombinationOperator.Or);
                        bAtLeastOneChecked = true;
                    }
                }
                else
                {
                    extensions.Where(Extension.Properties.ID, id, CombinationOperator.Or);
                    bAtLeastOneChecked = true;
                }
            }

            // Returning here means Load is never called on a collection that has no ID conditions.
            if (!bAtLeastOneChecked)
            {
                return null;
            }
            extensions.Load();
            return extensions.ToList<Extension>();
        }

        /// <summary>
        /// Sets the page size from the application settings and binds the helper's device
        /// collection, narrowed to external hot-desk enabled agents when the helper is an
        /// AgentSelectionHelper. The media server lookup and the helper's columns are then set up
        /// on the list's GroupingFilteredList, after the data source has been bound.
        /// </summary>
        private static void InitializePagedDialog(PagedEntityDialog aPagedDialog, SelectionHelperBase aHelper)
        {
            var pagedList = aPagedDialog.PagedList;
            pagedList.PageSize = WinForm_Applications.ClientShell.Configuration.App.Settings.PageSize;

            var collection = aHelper.CreateDeviceCollection();
            if (aHelper is AgentSelectionHelper)
            {
                // Show only external hot-desk enabled agents
                collection.Where(Agent.Properties.IsExternalHotDeskUserEnabled, true);
            }
            pagedList.DataSource = collection;

            SelectionHelperBase.AddMediaServerLookupToGrid(pagedList);

            SelectionHelperBase.InitializeColumns(pagedList.GroupingFilteredList, aHelper.DeviceColumns);
        }

        /// <summary>
        /// Shows the agent picker modally and, on OK, adds each checked agent that is not already
        /// displayed to the extensions grid through mDeviceSelectionHelper.
        /// </summary>
        private void mAddExternalAgentsButton_Click(object sender, EventArgs e)
        {
	        var helper = new AgentSelectionHelper();
            using (var dialog = new PagedEntityDialog(helper.DeviceGridHeaderText))
            {
                InitializePagedDialog(dialog, helper);
                // Filter only external hot-desk enabled agents
                dialog.PagedList.DataSource.Where(Agent.Properties.IsExternalHotDeskUserEnabled, true);
                // Matching the owner's TopMost keeps the modal dialog from opening behind a
                // topmost owner window.
                dialog.TopMost = Owner.TopMost;
                var result = dialog.ShowDialog(this);

                if (result == DialogResult.OK)
                {
                    var agents = GetCheckedAgentsFrom(dialog);
                    // GetCheckedAgentsFrom returns null when every checked agent is already
                    // displayed, so the null test is required here.
                    if (agents != null && agents.Count > 0)
                    {
                        // Layout is suspended for the bulk add and resumed only after the rows are
                        // committed, followed by one regrouping pass instead of one per agent.
                        gridExtensions.SuspendLayout();
                        foreach (var agent in agents)
                        {
                            mDeviceSelectionHelper.AddExternalAgentToGrid(agent);
                        }
                        // Commits the pending changes in tblSelectableDevices so the rows just
                        // added are held as unchanged.
                        phoneConfigData.tblSelectableDevices.AcceptChanges();
                        gridExtensions.ResumeLayout();
                        gridExtensions.UpdateGrouping();
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same filtering and the same null-on-nothing result as GetCheckedExtensionsFrom,
        /// but builds and loads an AgentCollection.
        /// </summary>
        private List<Agent> GetCheckedAgentsFrom(PagedEntityDialog aDialog)
        {
            var bAtLeastOneChecked = false;
            var agents = new AgentCollection();
            foreach (var id in aDialog.PagedList.CheckedEntities)
            {
                if (m_displayedDevices.Count > 0)
                {
                    if (!m_displayedDevices.Contains(id))
                    {
                        agents.Where(Extension.Properties.ID, id, CombinationOperator.Or);
                        bAtLeastOneChecked = true;
                    }
                }
                else
                {
                    agents.Where(Extension.Properties.ID, id, CombinationOperator.Or);
                    bAtLeastOneChecked = true;
                }
            }

            if (!bAtLeastOneChecked)
            {
                return null;
            }
            agents.Load();
            return agents.ToList<Agent>();
        }

        private void btnSpeedCallDelete_Click(object sender, EventArgs e)
        {
            // Passes the confirmation text and the grid's own insertion row to the shared delete
            // routine.
            deleteSelectedRowsFromGrid(gridSpeedCall, MyResources.ConfirmSpeedCallDelete, insertionRow1);
        }

        private void gridSpeedCall_KeyUp(object sender, KeyEventArgs e)
        {
            // The Delete key reuses the button handler; that handler never reads its sender, so
            // null is passed.
            if (e.KeyCode == Keys.Delete)
            {
                btnSpeedCallDelete_Click(null, EventArgs.Empty);
            }
        }

        private void btnDeleteForwardDestination_Click(object sender, EventArgs e)
        {
            // Same shared delete routine as the speed call grid, with the forwarding confirmation
            // text and this grid's insertion row.
            deleteSelectedRowsFromGrid(gridForwardDestinations, MyResources.ConfirmCallForwardDelete, insertionRow2);
        }

        private void gridForwardDestinations_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                btnDeleteForwardDestination_Click(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Copies the five forwarding rules (always, busy external and internal, no answer external
        /// and internal) into their destination text boxes, the boxes' enabled state and the
        /// matching check boxes. Nothing is changed when DeviceState is null.
        /// </summary>
        private void populateForwardingInfo()
        {
            if (SoftPhoneController.SoftPhoneState.DeviceState != null)
            {
                try
                {
                    var forwarding = SoftPhoneController.SoftPhoneState.DeviceState.Forwarding;
                    // The flag is raised before any control is filled in.
                    m_bWriteForwardingInfo = true;

                    txtAlwaysDestination.Text = forwarding.AlwaysDestination;
                    txtExtBusyDestination.Text = forwarding.BusyExtDestination;
                    txtIntBusyDestination.Text = forwarding.BusyIntDestination;
                    txtExtNADestination.Text = forwarding.NAExtDestination;
                    txtIntNADestination.Text = forwarding.NAIntDestination;
                    txtAlwaysDestination.Enabled = forwarding.AlwaysEnabled;
                    txtExtBusyDestination.Enabled = forwarding.BusyExtEnabled;
                    txtIntBusyDestination.Enabled = forwarding.BusyIntEnabled;
                    txtExtNADestination.Enabled = forwarding.NAExtEnabled;
                    txtIntNADestination.Enabled = forwarding.NAIntEnabled;
                    cbAlwaysEnabled.Checked = forwarding.AlwaysEnabled;
                    cbExtBusyEnabled.Checked = forwarding.BusyExtEnabled;
                    cbIntBusyEnabled.Checked = forwarding.BusyIntEnabled;
                    cbExtNAEnabled.Checked = forwarding.NAExtEnabled;
                    cbIntNAEnabled.Checked = forwarding.NAIntEnabled;
                }
                catch (Exception e)
                {
                    // The error is logged and not rethrown, so the controls set before the failure
                    // keep their new values.
                    Logger.Log(Level.Error, "SoftphoneConfig::populateForwardingInfo {0} {1}", e.Message, e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Snapshots every check box and text box into one ForwardingInfo and hands it to the
        /// monitored device in a single call. Destinations are sent even for rules whose check box
        /// is cleared.
        /// </summary>
        private void setForwardingInfo()
        {
            var settings = new ForwardingInfo
                           {
                               AlwaysEnabled = cbAlwaysEnabled.Checked,
                               AlwaysDestination = txtAlwaysDestination.Text,
                               BusyExtEnabled = cbExtBusyEnabled.Checked,
                               BusyExtDestination = txtExtBusyDestination.Text,
                               BusyIntEnabled = cbIntBusyEnabled.Checked,
                               BusyIntDestination = txtIntBusyDestination.Text,
                               NAExtEnabled = cbExtNAEnabled.Checked,
                               NAExtDestination = txtExtNADestination.Text,
                               NAIntEnabled = cbIntNAEnabled.Checked,
                               NAIntDestination = txtIntNADestination.Text
                           };
            // DeviceState is read inside the try, so a null state or a failing device call is
            // logged instead of propagating to the click handler.
            try
            {
                SoftPhoneController.SoftPhoneState.DeviceState.MonitoredDevice.AlterForwardingInfo(settings);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error,"SoftPhoneConfig::setForwardingInfo {0} {1}",e.Message,e.StackTrace);
            }
        }

        #region Sound Settings

        private void rePopulateSoundTree()
        {
            // populateSoundTree dereferences DeviceState without a check, so the null guard lives
            // here.
            if (SoftPhoneController.SoftPhoneState.DeviceState != null)
            {
                populateSoundTree();
            }
        }

        /// <summary>
        /// Rebuilds the tree from scratch: first three common event nodes, then one node per
        /// monitored line. Each line node is named NODE_LINE_DEVICE|lineKey and gets state image 0,
        /// the marker that treeLineSounds_AfterSelect uses to recognise line nodes.
        /// </summary>
        private void populateSoundTree()
        {
            treeLineSounds.Nodes.Clear();
            // Add(key, text) sets the node Name to the key, and that Name is the primary key
            // looked up in tblSoundConfig.
            treeLineSounds.Nodes.Add(NODE_ACDCALL, MyResources.NodeACDIncoming).StateImageIndex = getSoundIcon(NODE_ACDCALL);
            treeLineSounds.Nodes.Add(NODE_CALLBACK_MATURING, MyResources.NodeCallBackMaturing).StateImageIndex = getSoundIcon(NODE_CALLBACK_MATURING);
            treeLineSounds.Nodes.Add(NODE_REQUESTHELP, MyResources.NodeRequestHelp).StateImageIndex = getSoundIcon(NODE_REQUESTHELP);
            
            foreach (var line in SoftPhoneController.SoftPhoneState.DeviceState.MonitoredDevice.Lines)
            {
                var lineNode = new TreeNode(String.Format(MyResources.NodeLine, line.Key))
                               {
                                   Name = String.Format("{0}|{1}", NODE_LINE_DEVICE, line.Key),
                                   StateImageIndex = 0
                               };
                // Children are added before the line node joins the tree, and Expand opens it so
                // every line's events are visible.
                populateLineNodes(lineNode);
                lineNode.Expand();
                treeLineSounds.Nodes.Add(lineNode);
            }
        }

        /// <summary>
        /// Reports whether any event node, common or per line, has a stored sound whose file
        /// exists. It builds the same key list the tree would hold without touching the tree: with
        /// 2 lines the capacity is 3 + 2 * 7 = 17.
        /// </summary>
        private bool hasSoundsSelected()
        {
            var nodeNames = new List<string>(3 + (SoftPhoneController.SoftPhoneState.DeviceState.MonitoredDevice.Lines.Length*7))
                            {
                                NODE_ACDCALL,
                                NODE_CALLBACK_MATURING,
                                NODE_REQUESTHELP
                            };
            foreach (var line in SoftPhoneController.SoftPhoneState.DeviceState.MonitoredDevice.Lines)
            {
                // These seven suffixes must stay in step with populateLineNodes, or an event added
                // there would be missed here.
                nodeNames.Add(String.Format("{0}|{1}|{2}", NODE_LINE_DEVICE, line.Key, NODE_INTERNAL_CALL));
                nodeNames.Add(String.Format("{0}|{1}|{2}", NODE_LINE_DEVICE, line.Key, NODE_EXTERNAL_CALL));
                nodeNames.Add(String.Format("{0}|{1}|{2}", NODE_LINE_DEVICE, line.Key, NODE_RECALL));
                nodeNames.Add(String.Format("{0}|{1}|{2}", NODE_LINE_DEVICE, line.Key, NODE_DIVERTED));
                nodeNames.Add(String.Format("{0}|{1}|{2}", NODE_LINE_DEVICE, line.Key, NODE_TRANSFERRED));
                nodeNames.Add(String.Format("{0}|{1}|{2}", NODE_LINE_DEVICE, line.Key, NODE_WAITINGCALL));
                nodeNames.Add(String.Format("{0}|{1}|{2}", NODE_LINE_DEVICE, line.Key, NODE_KEYHOLD_RECALL));
            }
            return nodeNames.Any(strNodeName => getSoundIcon(strNodeName) >= 0);
        }

        /// <summary>
        /// Maps a node key to its state image: 1 when tblSoundConfig has a row and its file exists
        /// on disk, -1 when there is no row or the file is missing. Index 0 is never returned,
        /// because it is reserved for line nodes.
        /// </summary>
        private int getSoundIcon(string strNodeName)
        {
            var record = phoneConfigData.tblSoundConfig.FindByPKey(strNodeName);
            if (record != null)
            {
                
                return File.Exists(record.SoundLocation) ? 1 : -1;
            }
            return -1;
        }

        /// <summary>
        /// Adds the seven per-line event nodes. Each name is the parent name plus '|' plus the
        /// event constant, giving three '|'-separated parts; for line key 201 that is
        /// NODE_LINE_DEVICE|201|NODE_RECALL. getExtensionFromExtensionNode and
        /// btnSoundApplyAll_Click split names on exactly this layout.
        /// </summary>
        private void populateLineNodes(TreeNode parentNode)
        {
            var nodeName = String.Format("{0}|{1}", parentNode.Name, NODE_INTERNAL_CALL);
            parentNode.Nodes.Add(nodeName,
                                 MyResources.NodeInternalCall).
                StateImageIndex = getSoundIcon(nodeName);

            nodeName = String.Format("{0}|{1}", parentNode.Name, NODE_EXTERNAL_CALL);
            parentNode.Nodes.Add(nodeName,
                                 MyResources.NodeExternalCall).
                StateImageIndex = getSoundIcon(nodeName);

            nodeName = String.Format("{0}|{1}", parentNode.Name, NODE_RECALL);
            parentNode.Nodes.Add(nodeName,
                                 MyResources.NodeRecall).
                StateImageIndex = getSoundIcon(nodeName);

            nodeName = String.Format("{0}|{1}", parentNode.Name, NODE_DIVERTED);
            parentNode.Nodes.Add(nodeName,
                                 MyResources.NodeDiverted).
                StateImageIndex = getSoundIcon(nodeName);

            nodeName = String.Format("{0}|{1}", parentNode.Name, NODE_TRANSFERRED);
            parentNode.Nodes.Add(nodeName,
                                 MyResources.NodeTransferred).
                StateImageIndex = getSoundIcon(nodeName);

            nodeName = String.Format("{0}|{1}", parentNode.Name, NODE_WAITINGCALL);
            parentNode.Nodes.Add(nodeName,
                                 MyResources.NodeWaitingCall).
                StateImageIndex = getSoundIcon(nodeName);

            nodeName = String.Format("{0}|{1}", parentNode.Name, NODE_KEYHOLD_RECALL);
            parentNode.Nodes.Add(nodeName,
                                 MyResources.NodeHoldRecall).
                StateImageIndex = getSoundIcon(nodeName);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (soundOpenDialog.ShowDialog() == DialogResult.OK)
            {
                // Only files that exist and are PCM wave format are accepted; anything else leaves
                // the combo untouched and shows an error.
                if (isValidSoundFile(soundOpenDialog.FileName))
                {
                    // The chosen folder is kept in Tag, and the combo is refilled from that folder
                    // before the file name is selected, so the name is present among the items.
                    cbSoundSelect.Tag = Path.GetDirectoryName(soundOpenDialog.FileName);
                    repopulateSoundComboBox();
                    // Setting Text to a listed name selects that item, which can raise
                    // cbSoundSelect_SelectedIndexChanged and so store the choice.
                    cbSoundSelect.Text = Path.GetFileName(soundOpenDialog.FileName);
                }
                else
                {
                    MessageBox.Show(MyResources.BadFormatRingWaveFileMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Index 0 always holds the None label, and the remaining items are the bare names of the
        /// .wav files in the Tag folder. Tag must already hold a folder path, because full paths
        /// are later rebuilt as Path.Combine(Tag, Text).
        /// </summary>
        private void repopulateSoundComboBox()
        {
            cbSoundSelect.Items.Clear();
            cbSoundSelect.Items.Add(MyResources.NoneLabel);
            var files = Directory.GetFiles(cbSoundSelect.Tag.ToString(), "*.wav");
            stripPathInfo(files);
            cbSoundSelect.Items.AddRange(files);
        }

        /// <summary>
        /// Rewrites the array in place, so the caller's array holds file names without their
        /// folders.
        /// </summary>
        private static void stripPathInfo(string[] files)
        {
            for (var i = 0; i < files.Length; i++)
            {
                files[i] = Path.GetFileName(files[i]);
            }
        }

        /// <summary>
        /// Creates the preview player lazily for the selected playback device. If the device combo
        /// changed since the player was made, the old player is stopped and returned to WaveManager
        /// and a new one is taken for the current device. SelectedItem must be a WaveDeviceInfo
        /// when a new player is needed.
        /// </summary>
        private WaveOut SampleSoundPlayer
        {
            get
            {
                if (m_sampleSoundPlayer != null && m_bRingingSoundDeviceDirty)
                {
                    m_sampleSoundPlayer.Stop();
                    WaveManager.GetInstance().DisposeWave(m_sampleSoundPlayer);
                    m_sampleSoundPlayer = null;
                }

                if (m_sampleSoundPlayer == null)
                {
                    var devInfo = (WaveDeviceInfo)cbRingPlayDevice.SelectedItem;
                    m_sampleSoundPlayer = WaveManager.GetInstance().GetNext(devInfo.DeviceID);
                    m_bRingingSoundDeviceDirty = false;
                }

                return m_sampleSoundPlayer;
            }
        }

        /// <summary>
        /// Stops and releases the preview player; once the field is null, later calls do nothing.
        /// </summary>
        private void disposeSampleSoundPlayer()
        {
            if (m_sampleSoundPlayer != null)
            {
                m_sampleSoundPlayer.Stop();
                WaveManager.GetInstance().DisposeWave(m_sampleSoundPlayer);
                m_sampleSoundPlayer = null;
            }
        }

        private void cbRingPlayDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only flags the change; the player is rebuilt on the next SampleSoundPlayer access,
            // not here.
            m_bRingingSoundDeviceDirty = true;
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            // The full path is rebuilt from the Tag folder and the displayed file name.
            SampleSoundPlayer.Play(Path.Combine(cbSoundSelect.Tag.ToString(), cbSoundSelect.Text), false);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            SampleSoundPlayer.Stop();
        }

        /// <summary>
        /// Returns the second '|'-separated part of a node name, which is the line key for both
        /// NODE_LINE_DEVICE|201 and NODE_LINE_DEVICE|201|event. The name must contain at least one
        /// '|'.
        /// </summary>
        private static string getExtensionFromExtensionNode(TreeNode node)
        {
            var keyParts = node.Name.Split(new[] { '|' });
            return keyParts[1];
        }

        private void treeLineSounds_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Line nodes (image 0) disable the sound panel and enable the popup check box. Event
            // nodes enable the panel only when cbIncomingCall or cbSecIncomingCall is checked.
            panel1.Enabled = !(e.Node.StateImageIndex.Equals(0)) && (cbIncomingCall.Checked || cbSecIncomingCall.Checked);
            cbShowPopup.Enabled = e.Node.StateImageIndex.Equals(0);
            if (cbShowPopup.Enabled)
            {
                var record = phoneConfigData.tblExtensionSettings.FindByExtensionProperty(getExtensionFromExtensionNode(e.Node), "ShowPopup");
                // A line with no stored ShowPopup row is shown as checked, so the popup defaults
                // to on.
                cbShowPopup.Checked = record == null || Convert.ToBoolean(record.Value);
            }

            // The ApplyAll button is only for Line nodes.  When the root nodes are selected, it is
            // disabled, otherwise it is enabled.
            btnSoundApplyAll.Enabled = e.Node.Parent != null;

            // Loads the node's stored sound into the combo. The combo is refilled only when the
            // stored file's folder differs from the current Tag.
            if (panel1.Enabled)
            {
                var record = phoneConfigData.tblSoundConfig.FindByPKey(e.Node.Name);
                if (record != null)
                {
                    if (File.Exists(record.SoundLocation))
                    {
                        var newPath = Path.GetDirectoryName(record.SoundLocation);
                        if (newPath != (string)cbSoundSelect.Tag)
                        {
                            cbSoundSelect.Tag = newPath;
                            repopulateSoundComboBox();
                        }
                        cbSoundSelect.Text = Path.GetFileName(record.SoundLocation);
                    }
                    else
                    {
                        // The stored file has gone missing: the node's icon is cleared, the combo
                        // is pointed at the running assembly's folder and None is shown.
                        e.Node.StateImageIndex = -1;
                        cbSoundSelect.Tag = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                        repopulateSoundComboBox();
                        cbSoundSelect.Text = cbSoundSelect.Items[0].ToString();
                    }
                }
                else
                {
                    clearSoundFile();
                }
            }
        }

        /// <summary>
        /// Creates or updates the ShowPopup row for the selected line. The value is stored as the
        /// "True" or "False" string that Convert.ToBoolean reads back in
        /// treeLineSounds_AfterSelect.
        /// </summary>
        private void cbShowPopup_CheckedChanged(object sender, EventArgs e)
        {
            var sExtension = getExtensionFromExtensionNode(treeLineSounds.SelectedNode);
            var settingsRec = phoneConfigData.tblExtensionSettings.FindByExtensionProperty(sExtension, "ShowPopup");
            if (settingsRec != null)
            {
                settingsRec.Value = Convert.ToString(cbShowPopup.Checked);
            }
            else
            {
                phoneConfigData.tblExtensionSettings.AddtblExtensionSettingsRow(sExtension, "ShowPopup", Convert.ToString(cbShowPopup.Checked));
            }
        }

        private void clearSoundFile()
        {
            cbSoundSelect.Text = MyResources.NoneLabel;
        }

        /// <summary>
        /// Both tests are needed: the file must exist and must also be PCM wave format.
        /// </summary>
        private static bool isValidSoundFile(string strWaveFile)
        {
            return File.Exists(strWaveFile) && WaveOut.IsWaveFormatPCM(strWaveFile);
        }

        /// <summary>
        /// Validates the new selection and stores it for the selected node. Index 0 (None) clears
        /// the node icon and counts as valid. Index -1 (text not in the list) also counts as valid,
        /// and setSoundForEvent then deletes the node's row.
        /// </summary>
        private void cbSoundSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            var bValidSoundFile = true;
            string strSoundFile;

            if (cbSoundSelect.SelectedIndex > 0)
            {
                // check if .wav format suitable for .NET
                strSoundFile = Path.Combine(cbSoundSelect.Tag.ToString(), cbSoundSelect.Text);
                bValidSoundFile = isValidSoundFile(strSoundFile);
            }
            else
            {
                // If we're selecting none, then remove icon from tree node
                treeLineSounds.SelectedNode.TreeView.SelectedNode.StateImageIndex = -1;
            }

            if (!bValidSoundFile)
            {
                MessageBox.Show(MyResources.BadFormatRingWaveFileMessage,
                                 Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnPlay.Enabled = false;

                // get previous sound file name from database
                var record = phoneConfigData.tblSoundConfig.FindByPKey(treeLineSounds.SelectedNode.Name);
                // Reverts to the previously stored file only while that name is still in the
                // combo. Otherwise it drops to None and saves that instead.
                if (record != null && cbSoundSelect.Items.Contains(Path.GetFileName(record.SoundLocation)))
                {
                    cbSoundSelect.Text = Path.GetFileName(record.SoundLocation);
                }
                else
                {
                    cbSoundSelect.SelectedIndex = 0;
                    setSoundForEvent(treeLineSounds.SelectedNode.Name);
                }
            }
            else
            {
                // Only enable Play button if we have a sound config selected
                btnPlay.Enabled = cbSoundSelect.SelectedIndex > 0;
                setSoundForEvent(treeLineSounds.SelectedNode.Name);
            }
            
        }

        /// <summary>
        /// With a combo selection, creates or updates the node's tblSoundConfig row with
        /// Path.Combine(Tag, Text); for example, Tag holding a sound folder and Text "ring.wav"
        /// store that folder's ring.wav path. The icon is set to 1 only when the choice is not the
        /// None label. With no selection (index -1), the row is deleted and the icon cleared.
        /// </summary>
        private void setSoundForEvent(string strNodeName)
        {
            var record = phoneConfigData.tblSoundConfig.FindByPKey(strNodeName);
            if (cbSoundSelect.SelectedIndex >= 0)
            {
                var strSoundFile = Path.Combine(cbSoundSelect.Tag.ToString(), cbSoundSelect.Text);
                if (record != null)
                {
                    record.SoundLocation = strSoundFile;
                    // AcceptChanges after each edit keeps the rows unchanged, so the table never
                    // holds pending edits from this code.
                    record.AcceptChanges();
                }
                else
                {
                    phoneConfigData.tblSoundConfig.AddtblSoundConfigRow(strNodeName, strSoundFile).AcceptChanges();
                }
                if (cbSoundSelect.Text != cbSoundSelect.Items[0].ToString())
                {
                    setIconForNode(strNodeName, 1);
                }
            }
            else
            {
                // Delete is followed by the table-wide AcceptChanges below, which removes the
                // deleted row for good.
                record?.Delete();
                setIconForNode(strNodeName, -1);
            }
            phoneConfigData.tblSoundConfig.AcceptChanges();
        }

        private void setIconForNode(string strNodeName, int imageIndex)
        {
            // Searches the whole tree, children included, because line event nodes sit one level
            // below the roots; only the first match is updated.
            var nodeArray = treeLineSounds.Nodes.Find(strNodeName, true);
            if (nodeArray.Length > 0)
            {
                nodeArray[0].StateImageIndex = imageIndex;
            }
        }

        // Takes the currently selected node's event (e.g. common.acdincoming) and copies it across
        // to all configured devices.
        private void btnSoundApplyAll_Click(object sender, EventArgs e)
        {
            var keyPart = treeLineSounds.SelectedNode.Name.Split(new[] { '|' });
            foreach (TreeNode deviceNode in treeLineSounds.Nodes)
            {
                // The common root event nodes do not start with the line prefix and are skipped.
                if (deviceNode.Name.StartsWith(NODE_LINE_DEVICE))
                {
                    setSoundForEvent(String.Format("{0}|{1}", deviceNode.Name, keyPart[2]));
                }
            }
        }
        #endregion

        #region ShortcutKeys

        /// <summary>
        /// colPKey3 shows each row's function key through a combo bound to the key and localized
        /// name pairs, displaying Value and storing Key. The shortcut column gets its own viewer
        /// and an editor bound to the editor control's KeyValue property.
        /// </summary>
        private void setShortcutKeyEditor()
        {
            var gridCombo = new GridComboBox();
            // Add a DataSource to the GridComboBox object.
            var dataSource = new List<KeyValuePair<string, string>>(getListOfPhoneFunctions());
            gridCombo.DataSource = dataSource;
            gridCombo.DisplayMember = "Value";
            gridCombo.ValueMember = "Key";
            colPKey3.CellViewer = gridCombo;
            // sets the cell viewer to a label showning text representation of the key
            colShortcutKey.CellViewer = new ShortcutKeyViewer();
            
            // allows the keypress to be captured by the edit control
            colShortcutKey.CellEditor = new CustomEditor(new ShortcutKeyEditor(), "KeyValue", true);
        }

        /// <summary>
        /// Lists 17 function keys with display names. Each key must also appear in
        /// populateShortcutPhoneActions, or its row would not be created.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> getListOfPhoneFunctions()
        {
            yield return new KeyValuePair<string,string>("PhoneActionAnswer", MyResources.PhoneActionAnswer);
            yield return new KeyValuePair<string,string>("PhoneActionHangup", MyResources.PhoneActionHangup);
            yield return new KeyValuePair<string,string>("PhoneActionCancel", MyResources.PhoneActionCancel);
            yield return new KeyValuePair<string,string>("PhoneActionHold", MyResources.PhoneActionHold);
            yield return new KeyValuePair<string,string>("PhoneActionDialNumber", Strings.DialNumber);
            yield return new KeyValuePair<string,string>("PhoneActionConsult", MyResources.PhoneActionConsult);
            yield return new KeyValuePair<string,string>("PhoneActionTransfer", MyResources.PhoneActionTransfer);
            yield return new KeyValuePair<string,string>("PhoneActionConference", MyResources.PhoneActionConference);
            yield return new KeyValuePair<string,string>("PhoneActionSplit", MyResources.PhoneActionSplit);
            yield return new KeyValuePair<string,string>("PhoneActionCampon", MyResources.PhoneActionCampon);
            yield return new KeyValuePair<string,string>("PhoneActionCallback", MyResources.PhoneActionCallback);
            yield return new KeyValuePair<string,string>("PhoneActionLeaveMsg", MyResources.PhoneActionLeaveMsg);
            yield return new KeyValuePair<string,string>("PhoneActionRetreive", MyResources.PhoneActionRetreive);
            yield return new KeyValuePair<string,string>("PhoneActionSwap", MyResources.PhoneActionSwap);
            yield return new KeyValuePair<string,string>("PhoneActionMute", MyResources.PhoneActionMute);
            yield return new KeyValuePair<string,string>("PhoneActionAutoAnswer", MyResources.LabelToolbarButtonAutoAnswer);
            yield return new KeyValuePair<string,string>("PhoneActionRedial", MyResources.PhoneActionRedial);
        }

        /// <summary>
        /// Guarantees that each of the 17 phone functions has a row in tblShortcutKeys before the
        /// grid is shown.
        /// </summary>
        private void populateShortcutPhoneActions()
        {
            // insert available actions that are yet to have key mappings to data source
            insertPhoneFunctionShortcutKey("PhoneActionAnswer");
            insertPhoneFunctionShortcutKey("PhoneActionHangup");
            insertPhoneFunctionShortcutKey("PhoneActionCancel");
            insertPhoneFunctionShortcutKey("PhoneActionHold");
            insertPhoneFunctionShortcutKey("PhoneActionDialNumber");
            insertPhoneFunctionShortcutKey("PhoneActionConsult");
            insertPhoneFunctionShortcutKey("PhoneActionTransfer");
            insertPhoneFunctionShortcutKey("PhoneActionConference");
            insertPhoneFunctionShortcutKey("PhoneActionSplit");
            insertPhoneFunctionShortcutKey("PhoneActionCampon");
            insertPhoneFunctionShortcutKey("PhoneActionCallback");
            insertPhoneFunctionShortcutKey("PhoneActionLeaveMsg");
            insertPhoneFunctionShortcutKey("PhoneActionRetreive");
            insertPhoneFunctionShortcutKey("PhoneActionSwap");
            insertPhoneFunctionShortcutKey("PhoneActionMute");
            insertPhoneFunctionShortcutKey("PhoneActionAutoAnswer");
            insertPhoneFunctionShortcutKey("PhoneActionRedial");
        }

        /// <summary>
        /// Only inserts rows that are missing; existing rows keep their assigned key.
        /// </summary>
        private void insertPhoneFunctionShortcutKey(string strPhoneFunctionKey)
        {
            var record = phoneConfigData.tblShortcutKeys.FindByPKey(strPhoneFunctionKey);
            if (record == null)
            {
                // a new phone function has been added because either 
                // an mcf or plugin has been installed after these keys were last saved
                // so it has to be re-inserted and a null key allocated to it
                // it will appear on phone but won't do anything until the user assigns a key to it
                phoneConfigData.tblShortcutKeys.AddtblShortcutKeysRow(strPhoneFunctionKey, 0);
            }
        }

        /// <summary>
        /// Rejects a key that another row already uses by cancelling the edit. Zero is skipped, so
        /// any number of functions can stay unassigned.
        /// </summary>
        private void celldataRowTemplate4ShortcutKey_LeavingEdit(object sender, LeavingEditEventArgs e)
        {
            // Don't try to validate a null (i.e. None) - user can set many to None.
            if ((int)e.NewValue != 0)
            {
                var changedCell = sender as DataCell;
                foreach (DataRow row in gridShortcutKeys.DataRows)
                {
                    // Comparing cell references excludes the cell being edited, so re-entering its
                    // own current key is not treated as a clash.
                    if (row.Cells[colShortcutKey.FieldName] != changedCell
                        && row.Cells[colShortcutKey.FieldName].Value.Equals(e.NewValue))
                    {
                        e.Cancel = true;
                        break;
                    }
                }
            }
        }
        #endregion

    }
}
