/*
 * Dialog that builds a pre-announce rule from three inputs: a checked list of condition types, a
 * wave file chosen from a wave library, and a name. The constructor copies the collection's wave
 * library and either clones the rule being edited or starts a new enabled rule. It then fills the
 * combo box and the condition list. Each int in the library counts the rules that use that wave:
 * cbWaveFile_SelectedIndexChanged moves one count from the previous selection to the new one. The
 * m_bIsLoading and isLoadingConditionList flags stop handlers from changing state while the form
 * fills its controls. After OK, callers read PreAnnounceRule and WaveFileLibrary, and
 * WaveFileLibrary drops waves whose count has fallen to zero or below.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.WinForms.SoftPhone.Dialogs;
using jaltaRen.Framework.Common.Logging;
using System.Text;
using jaltaRen.Common.WaveLib;

namespace jaltaRen.WinForms.SoftPhone
{
    public class frmCreateRule : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnWaveRecord;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtRuleName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnWaveBrowse;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckedListBox conditionList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private jaltaRen.WinForms.SoftPhone.ScrollableLinkArea ruleDisplayArea;
        private System.Windows.Forms.OpenFileDialog browseWavFile;
        private System.Windows.Forms.ComboBox cbWaveFile;
        private System.ComponentModel.IContainer components;

        private PreAnnounceRule m_currentRule;

        /// <summary>
        /// Maps a wave file name, without directory, to a pair of its use count and its audio
        /// content. The dictionary is a new copy of the collection's, so names added or removed
        /// here do not touch the collection's dictionary.
        /// </summary>
        private Dictionary<string, KeyValuePair<int, MemoryStream>> m_currentWaves;
        /// <summary>
        /// Name whose count currently includes this rule. It is empty until a wave is set, so the
        /// first selection only adds a count and takes none away.
        /// </summary>
        private string m_currentSelectedWaveFile;

        /// <summary>
        /// -1 means a new rule; otherwise it is the index of the rule being edited in
        /// PreAnnounceRules.
        /// </summary>
        private int m_ruleIndex = -1;

        private int m_iInputDeviceID;
        private int m_iOutputDeviceID;

        public frmCreateRule(PreAnnounceRuleCollection ruleCollection, int InputDeviceID, int OutputDeviceID)
            : this(ruleCollection, -1, InputDeviceID, OutputDeviceID)
        {
        }

        public frmCreateRule(PreAnnounceRuleCollection ruleCollection, int iEditRuleIndex, int InputDeviceID,int OutputDeviceID)
        {
            m_currentWaves = new Dictionary<string, KeyValuePair<int,MemoryStream>>(ruleCollection.WaveFilesContent);
            m_ruleIndex = iEditRuleIndex;
            m_iInputDeviceID = InputDeviceID;
            m_iOutputDeviceID = OutputDeviceID;
            m_currentSelectedWaveFile = string.Empty;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //
            // populate fields
            //
            if (m_ruleIndex >= 0)
            {
                // The dialog works on a clone of the stored rule, and the caller reads the edited
                // result back from PreAnnounceRule.
                m_currentRule = ruleCollection.PreAnnounceRules[m_ruleIndex].Clone() as PreAnnounceRule;
            }
            else
            {
                m_currentRule = new PreAnnounceRule();
                m_currentRule.Enabled = true;
            }

            // Items must exist before populateRuleContent sets cbWaveFile.Text, because a
            // DropDownList combo only selects text that matches an item.
            cbWaveFile.Items.AddRange(getWaveFileNames());

            populateRuleContent();
        }

        private string[] getWaveFileNames()
        {
            string[] result = new string[m_currentWaves.Count];
            m_currentWaves.Keys.CopyTo(result, 0);
            return result;
        }

        /// <summary>
        /// Gets the pre-announce rule created/modified by this dialog.
        /// </summary>
        [Browsable(false)]
        public PreAnnounceRule PreAnnounceRule
        {
            get { return m_currentRule; }
        }

        /// <summary>
        /// Reading this property prunes the live dictionary: every name whose count is zero or
        /// below is removed. For example, a wave that was browsed in and then deselected is back at
        /// 0 and is dropped. The same dictionary, not a copy, is returned.
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, KeyValuePair<int,MemoryStream>> WaveFileLibrary
        {
            get 
            {
                // Keys are copied first because removing from a Dictionary while enumerating its
                // Keys throws.
                string[] keyCollection = new string[m_currentWaves.Keys.Count];
                m_currentWaves.Keys.CopyTo(keyCollection,0);
                foreach (string key in keyCollection)
                {
                    if (m_currentWaves[key].Key <= 0)
                    {
                        m_currentWaves.Remove(key);
                    }
                }
                return m_currentWaves;
            }
        }

        /// <summary>
        /// Starts from a resource string and adds one tab-indented line per condition the rule
        /// holds, in s_conditionTypeIndex order. A rule with no conditions yields only the leading
        /// string.
        /// </summary>
        public static string BuildConditionPreviewWindow(PreAnnounceRule rule)
        {
            StringBuilder content = new StringBuilder(RulesResources.RuleConditionStart);

            for (int i = 0; i < s_conditionTypeIndex.Length; i++)
            {
                addConditionContent(rule, content, s_conditionTypeIndex[i]);
            }

            return content.ToString();
        }


        private static void addConditionContent(PreAnnounceRule rule, StringBuilder content, string strConditionType)
        {
            // add separator
            if (rule.Conditions.ContainsKey(strConditionType))
            {
                content.AppendLine();
                content.AppendFormat("\t{0}", rule.Conditions[strConditionType].GetExpressionText(strConditionType));
            }
        }

        /// <summary>
        /// Adds list items in s_conditionTypeIndex order, so item i stands for
        /// s_conditionTypeIndex[i]; conditionList_ItemCheck relies on that mapping.
        /// </summary>
        private void populateRuleContent()
        {
            for (int i = 0; i < s_conditionTypeIndex.Length; i++)
            {
                addConditionToList(s_conditionTypeIndex[i]);
            }
            ruleDisplayArea.Text = BuildConditionPreviewWindow(m_currentRule);

            // Set while restoring the saved wave so the change handler leaves counts alone, since
            // the stored rule's use is already counted in the library. Recording the name lets a
            // later change take that count back.
            m_bIsLoading = true;
            if (m_currentRule.WaveFile != string.Empty)
            {
                cbWaveFile.Text = m_currentRule.WaveFile;
                m_currentSelectedWaveFile = cbWaveFile.Text;
            }
            m_bIsLoading = false;
            txtRuleName.Text = m_currentRule.Name;
        }

        private void addConditionToList(string strConditionType)
        {
            try
            {
                IPreAnnounceCondition condition;
                // check if a condition exists in the rule. If it does, retrieve it.
                bool bIsCheckedCondition = false;
                if (m_currentRule.Conditions.ContainsKey(strConditionType))
                {
                    condition = m_currentRule.Conditions[strConditionType];
                    bIsCheckedCondition = true;
                }
                else
                {
                    // For a type the rule lacks, an instance is created by reflection only to read
                    // its Description for the list; it is not added to the rule.
                    condition = System.Activator.CreateInstance(System.Type.GetType(strConditionType)) as IPreAnnounceCondition;
                }
                
                // Makes conditionList_ItemCheck ignore any ItemCheck raised by adding an item in
                // checked state, which would otherwise try to add a condition the rule already
                // has.
                isLoadingConditionList = true;
                conditionList.Items.Add(condition.Description, bIsCheckedCondition);
                isLoadingConditionList = false;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "frmCreateRule::addConditionToList. {0} {1}", ex.Message, ex.StackTrace);
            }
        }

        private bool isLoadingConditionList = false;

        /// <summary>
        /// e.CurrentValue is the state before the click, so Checked means the user is unchecking.
        /// Checking creates a fresh condition instance from its type name, and the preview is
        /// rebuilt in both cases.
        /// </summary>
        private void conditionList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (isLoadingConditionList == false)
            {
                // remove condition
                if (e.CurrentValue == CheckState.Checked)
                {
                    m_currentRule.Conditions.Remove(s_conditionTypeIndex[e.Index]);
                }
                // add condition
                else
                {
                    m_currentRule.Conditions.Add(s_conditionTypeIndex[e.Index],
                        System.Activator.CreateInstance(System.Type.GetType(s_conditionTypeIndex[e.Index])) as IPreAnnounceCondition);
                }
                ruleDisplayArea.Text = BuildConditionPreviewWindow(m_currentRule);
            }
        }

        /// <summary>
        /// LinkData is used as the Conditions key, the assembly-qualified type name. The preview is
        /// rebuilt only when ShowEditor returns true.
        /// </summary>
        private void ruleDisplayArea_LinkClicked(object sender, ScrollableLinkArea.ScrollableLinkAreaLinkClickedEventArgs e)
        {
            // open the criteria editor
            IPreAnnounceCondition currentCondition = m_currentRule.Conditions[e.LinkData];
            if (currentCondition.ShowEditor())
            {
                ruleDisplayArea.Text = BuildConditionPreviewWindow(m_currentRule);
            }
        }

        /// <summary>
        /// Only a file that passes WaveOut.IsWaveFormatCorrect is imported, keyed by its name
        /// without directory. Files with the same name from different folders therefore collide,
        /// and the overwrite prompt defaults to No.
        /// </summary>
        private void btnWaveBrowse_Click(object sender, System.EventArgs e)
        {
            if (browseWavFile.ShowDialog() == DialogResult.OK)
            {
                if (WaveOut.IsWaveFormatCorrect(browseWavFile.FileName))
                {
                    string fileName = Path.GetFileName(browseWavFile.FileName);
                    
                    if (m_currentWaves.ContainsKey(fileName))
                    {
                        if (MessageBox.Show(RulesResources.WarningDuplicateWaveName, this.Text,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    insertWaveIntoCollection(fileName, browseWavFile.FileName);
                }
                else
                {
                    MessageBox.Show(RulesResources.InvalidWaveFileErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #region cbWaveFile Insertion function(s)

        /// <summary>
        /// Reads the whole file into a MemoryStream and stores it under fileName. If the read
        /// fails, it logs and shows an error, and the library and combo are left unchanged.
        /// </summary>
        private void insertWaveIntoCollection(string fileName, string fileLocation)
        {
            try
            {
                // read wave audio file into memory
                byte[] fileContent = File.ReadAllBytes(fileLocation);
                MemoryStream ms = new MemoryStream(fileContent);
                int iForeignKey = 0;

                // Reusing the existing count means replacing a wave's audio does not reset how
                // many uses are recorded for that name.
                if (m_currentWaves.ContainsKey(fileName))
                {
                    iForeignKey = m_currentWaves[fileName].Key;
                }

                if (cbWaveFile.Items.Contains(fileName) == false)
                {
                    cbWaveFile.Items.Add(fileName);
                }

                // If the name is not the current selection, setting Text raises
                // SelectedIndexChanged, which adds one to the count. When it is already selected,
                // no event fires, and the count is kept as it is, because this rule is already
                // counted once for that file.
                if (cbWaveFile.Text != fileName)
                {
                    // The entry is stored before Text is set so the change handler finds the name
                    // and raises its count. For a new file this takes 0 to 1, while the previous
                    // selection drops by one.
                    m_currentWaves[fileName] = new KeyValuePair<int, MemoryStream>(iForeignKey, ms);
                    cbWaveFile.Text = fileName;
                }
                else
                {
                    m_currentWaves[fileName] = new KeyValuePair<int, MemoryStream>(iForeignKey, ms);
                }
            }

            catch (Exception ex)
            {
                Logger.Log(Level.Error, "frmCreateRule::insertWaveIntoCollection. {0} {1}", ex.Message, ex.StackTrace);
                MessageBox.Show(RulesResources.ErrorUnableToReadWave, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// The recorder gets the existing names and, when a wave is selected, that wave's name and
        /// content. On OK the recording is imported from its temporary file under the chosen name,
        /// the same way a browsed file is.
        /// </summary>
        private void btnWaveRecord_Click(object sender, System.EventArgs e)
        {
            List<string> preExistingWaveFiles = new List<string>(m_currentWaves.Keys);

            frmPromptRecorder recorderDialog = new frmPromptRecorder(preExistingWaveFiles, m_iInputDeviceID, m_iOutputDeviceID);

            // If there's a selected wave, use it.
            if (cbWaveFile.SelectedIndex >= 0)
            {
                recorderDialog.LoadExistingFile(cbWaveFile.Text, m_currentWaves[cbWaveFile.Text].Value);
            }

            if (recorderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                insertWaveIntoCollection(recorderDialog.WaveFileName, recorderDialog.TempRecordingFile);
            }
            // Disposed explicitly because a form shown with ShowDialog is not disposed when it
            // closes.
            recorderDialog.Dispose();
        }

        /// <summary>
        /// btnOK closes the form with OK unless a check sets DialogResult to None, which keeps the
        /// dialog open. Checks run in order: every condition complete (a rule with no conditions
        /// passes), a wave selected, and a non-blank name. The name is stored untrimmed.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            foreach (KeyValuePair<string, IPreAnnounceCondition> entry in m_currentRule.Conditions)
            {
                if (entry.Value.IsComplete == false)
                {
                    MessageBox.Show(RulesResources.IncompleteConditionsErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            if (cbWaveFile.SelectedIndex >= 0)
            {
                m_currentRule.WaveFile = cbWaveFile.Text;
            }
            else
            {
                MessageBox.Show(RulesResources.InvalidWaveFileErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.None;
                return;
            }

            if (txtRuleName.Text.Trim().Length > 0)
            {
                m_currentRule.Name = txtRuleName.Text;
            }
            else
            {
                MessageBox.Show(RulesResources.NoNameToRuleErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.None;
                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreateRule));
            this.btnWaveRecord = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtRuleName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnWaveBrowse = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.conditionList = new System.Windows.Forms.CheckedListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ruleDisplayArea = new jaltaRen.WinForms.SoftPhone.ScrollableLinkArea();
            this.browseWavFile = new System.Windows.Forms.OpenFileDialog();
            this.cbWaveFile = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btnWaveRecord
            // 
            resources.ApplyResources(this.btnWaveRecord, "btnWaveRecord");
            this.btnWaveRecord.Name = "btnWaveRecord";
            this.btnWaveRecord.UseVisualStyleBackColor = true;
            this.btnWaveRecord.Click += new System.EventHandler(this.btnWaveRecord_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtRuleName
            // 
            resources.ApplyResources(this.txtRuleName, "txtRuleName");
            this.txtRuleName.Name = "txtRuleName";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // btnWaveBrowse
            // 
            resources.ApplyResources(this.btnWaveBrowse, "btnWaveBrowse");
            this.btnWaveBrowse.Name = "btnWaveBrowse";
            this.btnWaveBrowse.UseVisualStyleBackColor = true;
            this.btnWaveBrowse.Click += new System.EventHandler(this.btnWaveBrowse_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // conditionList
            // 
            this.conditionList.CheckOnClick = true;
            this.conditionList.FormattingEnabled = true;
            resources.ApplyResources(this.conditionList, "conditionList");
            this.conditionList.Name = "conditionList";
            this.conditionList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.conditionList_ItemCheck);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ruleDisplayArea
            // 
            resources.ApplyResources(this.ruleDisplayArea, "ruleDisplayArea");
            this.ruleDisplayArea.BackColor = System.Drawing.Color.White;
            this.ruleDisplayArea.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ruleDisplayArea.Name = "ruleDisplayArea";
            this.ruleDisplayArea.LinkClicked += new System.EventHandler<jaltaRen.WinForms.SoftPhone.ScrollableLinkArea.ScrollableLinkAreaLinkClickedEventArgs>(this.ruleDisplayArea_LinkClicked);
            // 
            // browseWavFile
            // 
            resources.ApplyResources(this.browseWavFile, "browseWavFile");
            // 
            // cbWaveFile
            // 
            this.cbWaveFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWaveFile.FormattingEnabled = true;
            resources.ApplyResources(this.cbWaveFile, "cbWaveFile");
            this.cbWaveFile.Name = "cbWaveFile";
            this.cbWaveFile.SelectedIndexChanged += new System.EventHandler(this.cbWaveFile_SelectedIndexChanged);
            // 
            // frmCreateRule
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.cbWaveFile);
            this.Controls.Add(this.ruleDisplayArea);
            this.Controls.Add(this.btnWaveRecord);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtRuleName);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnWaveBrowse);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.conditionList);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCreateRule";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        #region cbWaveFile

        /// <summary>
        /// Moves this rule's use from the previously selected wave to the new one. Example: with
        /// b.wav at 2 selected, picking a.wav at 0 leaves b.wav at 1 and a.wav at 1.
        /// </summary>
        private void cbWaveFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bIsLoading == false)
            {
                if (m_currentSelectedWaveFile != string.Empty && m_currentWaves.ContainsKey(m_currentSelectedWaveFile))
                {
                    KeyValuePair<int,MemoryStream> kvpair = m_currentWaves[m_currentSelectedWaveFile];
                    m_currentWaves[m_currentSelectedWaveFile] = new KeyValuePair<int, MemoryStream>(kvpair.Key - 1, kvpair.Value);
                }

                if (m_currentWaves.ContainsKey(cbWaveFile.Text))
                {
                    KeyValuePair<int, MemoryStream> kvpair = m_currentWaves[cbWaveFile.Text];
                    m_currentWaves[cbWaveFile.Text] = new KeyValuePair<int, MemoryStream>(kvpair.Key + 1, kvpair.Value);
                }

                m_currentSelectedWaveFile = cbWaveFile.Text;
            }
        }
        #endregion

        /// <summary>
        /// Assembly-qualified type names, used as Conditions keys, as Activator targets, and as the
        /// order of both the list and the preview.
        /// </summary>
        private static string[] s_conditionTypeIndex = new string[] {
            "jaltaRen.WinForms.SoftPhone.Dialogs.IncomingQueueCondition, ContactCenterClient",
            "jaltaRen.WinForms.SoftPhone.Dialogs.TimeOfDayCondition, ContactCenterClient",
            "jaltaRen.WinForms.SoftPhone.Dialogs.WeekDayCondition, ContactCenterClient",
            "jaltaRen.WinForms.SoftPhone.Dialogs.IncludeDatesCondition, ContactCenterClient",
            "jaltaRen.WinForms.SoftPhone.Dialogs.ExcludeDatesCondition, ContactCenterClient"
            };

        /// <summary>
        /// True only while populateRuleContent restores the saved wave selection.
        /// </summary>
        private bool m_bIsLoading = false;
    }
}
