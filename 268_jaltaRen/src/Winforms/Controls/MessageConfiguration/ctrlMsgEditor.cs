/*
 * Hosts a message text editor whose text is markup: variable tags, font tags and effect flags are
 * put into a text box and parsed into a MessageDefinition on request. Callers set the variable
 * collection first, then load a message, and read it back with GetMessage. SetVariableDefinitions
 * replaces the current message, so calling it after LoadMessage drops what was loaded. Variables
 * arrive by drag and drop, or through one of two pickers. When a device type is fixed, a modal
 * picker is shown. Otherwise a modeless picker is created once, given this control, and reused.
 * The effects list uses item 0 as an "all" toggle over eleven flags held in the message.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Configuration;
using System.Windows.Forms;
using System.Xml;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.WinForms.Controls.MessageConfiguration;

namespace jaltaRen.WinForms.Controls.MessageConfiguration
{
    public class ctrlMsgEditor : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Set by SetDeviceTypeSelection. When true, btnVar_Click shows a modal picker limited to
        /// m_deviceType instead of the modeless picker.
        /// </summary>
        internal bool m_bShowOnlySpecificDeviceType = false;
        internal eVARIABLE_TYPE m_deviceType;
        internal MessageDefinition m_currentMessage;

        private VariableDefinitionCollection mVarCollection;
        private bool mbShowServerVariableTypes;
        /// <summary>
        /// Modeless picker, created on first use and reused until it is disposed; CloseEditor
        /// closes it and clears this reference.
        /// </summary>
        private frmVarSelection m_varSelectionDialog;

        internal jaltaRen.Application.Data.Configuration.ApplicationData mCccData;

        /// <summary>
        /// Handed to the picker only when the picker is created, so replacing the table later
        /// through VariableAlarms does not reach a picker that is already open.
        /// </summary>
        private Hashtable m_variableAlarms;

        private System.Windows.Forms.FontDialog fdChooser;
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.Panel effectsPanel;
        private System.Windows.Forms.CheckedListBox clbEffects;
        private System.Windows.Forms.Panel panel1;
        private Syncfusion.Windows.Forms.ButtonAdv btnFont;
        private Syncfusion.Windows.Forms.ButtonAdv btnVar;
        private Syncfusion.Windows.Forms.ButtonAdv btnEffects;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel2;

        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.ButtonAdv btnVar2;

        public ctrlMsgEditor()
        {
            InitializeComponent();

            m_variableAlarms = new Hashtable();
            // Starts with no variable collection until SetVariableDefinitions or LoadMessage
            // supplies one.
            m_currentMessage = new MessageDefinition(null);
        }

        public void SetVariableDefinitions(VariableDefinitionCollection varCollection)
        {
            mVarCollection = varCollection;
 
            // Replaces any loaded message with an empty one bound to the new collection.
            m_currentMessage = new MessageDefinition(mVarCollection);
 
       }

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
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlMsgEditor));
            this.fdChooser = new System.Windows.Forms.FontDialog();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.effectsPanel = new System.Windows.Forms.Panel();
            this.clbEffects = new System.Windows.Forms.CheckedListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnEffects = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnVar = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnFont = new Syncfusion.Windows.Forms.ButtonAdv();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnVar2 = new Syncfusion.Windows.Forms.ButtonAdv();
            this.panel2 = new System.Windows.Forms.Panel();
            this.effectsPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // fdChooser
            // 
            this.fdChooser.ShowColor = true;
            // 
            // txtMessage
            // 
            this.txtMessage.AllowDrop = true;
            resources.ApplyResources(this.txtMessage, "txtMessage");
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtMessage_DragDrop);
            this.txtMessage.DragOver += new System.Windows.Forms.DragEventHandler(this.txtMessage_DragOver);
            // 
            // effectsPanel
            // 
            this.effectsPanel.Controls.Add(this.clbEffects);
            resources.ApplyResources(this.effectsPanel, "effectsPanel");
            this.effectsPanel.Name = "effectsPanel";
            // 
            // clbEffects
            // 
            this.clbEffects.CheckOnClick = true;
            resources.ApplyResources(this.clbEffects, "clbEffects");
            this.clbEffects.Items.AddRange(new object[] {
            resources.GetString("clbEffects.Items"),
            resources.GetString("clbEffects.Items1"),
            resources.GetString("clbEffects.Items2"),
            resources.GetString("clbEffects.Items3"),
            resources.GetString("clbEffects.Items4"),
            resources.GetString("clbEffects.Items5"),
            resources.GetString("clbEffects.Items6"),
            resources.GetString("clbEffects.Items7"),
            resources.GetString("clbEffects.Items8"),
            resources.GetString("clbEffects.Items9"),
            resources.GetString("clbEffects.Items10"),
            resources.GetString("clbEffects.Items11")});
            this.clbEffects.Name = "clbEffects";
            this.clbEffects.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbEffects_ItemCheck);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnEffects);
            this.panel1.Controls.Add(this.btnVar);
            this.panel1.Controls.Add(this.btnFont);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnEffects
            // 
            this.btnEffects.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            resources.ApplyResources(this.btnEffects, "btnEffects");
            this.btnEffects.Name = "btnEffects";
            this.toolTip1.SetToolTip(this.btnEffects, resources.GetString("btnEffects.ToolTip"));
            this.btnEffects.UseVisualStyle = true;
            this.btnEffects.Click += new System.EventHandler(this.btnEffects_Click);
            // 
            // btnVar
            // 
            this.btnVar.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            resources.ApplyResources(this.btnVar, "btnVar");
            this.btnVar.Name = "btnVar";
            this.toolTip1.SetToolTip(this.btnVar, resources.GetString("btnVar.ToolTip"));
            this.btnVar.UseVisualStyle = true;
            this.btnVar.Click += new System.EventHandler(this.btnVar_Click);
            // 
            // btnFont
            // 
            this.btnFont.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            resources.ApplyResources(this.btnFont, "btnFont");
            this.btnFont.Name = "btnFont";
            this.toolTip1.SetToolTip(this.btnFont, resources.GetString("btnFont.ToolTip"));
            this.btnFont.UseVisualStyle = true;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnVar2
            // 
            this.btnVar2.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            resources.ApplyResources(this.btnVar2, "btnVar2");
            this.btnVar2.Name = "btnVar2";
            this.toolTip1.SetToolTip(this.btnVar2, resources.GetString("btnVar2.ToolTip"));
            this.btnVar2.UseVisualStyle = true;
            this.btnVar2.UseVisualStyleBackColor = true;
            this.btnVar2.Click += new System.EventHandler(this.btnVar_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnVar2);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // ctrlMsgEditor
            // 
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.effectsPanel);
            this.Controls.Add(this.panel1);
            this.Name = "ctrlMsgEditor";
            resources.ApplyResources(this, "$this");
            this.effectsPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        [DefaultValue(false)]
        public bool ShowServerVariableTypes
        {

            get { return mbShowServerVariableTypes; }
            set { mbShowServerVariableTypes = value; }
        }

        public bool ShowEffects
        {
            get { return btnEffects.Visible; }
            set { btnEffects.Visible = value; }
        }

        public Hashtable VariableAlarms
        {
            get { return m_variableAlarms; }
            set { m_variableAlarms = value; }
        }

        [DefaultValue(false)]
        public bool SingleLineDisplay
        {
            get { return (txtMessage.Multiline == false); }
            // Single-line mode shows panel2, which holds only btnVar2 (wired to the same handler
            // as btnVar). It hides panel1, which holds the font, variable and effects buttons.
            set 
            {
                txtMessage.Multiline = !value;
                panel1.Visible = !value;
                panel2.Visible = value;
            }

        }

        public bool WordWrap
        {
            get { return txtMessage.WordWrap; }
            set { txtMessage.WordWrap = value; }
        }


        public void SetDeviceTypeSelection(eVARIABLE_TYPE deviceType)
        {
            m_bShowOnlySpecificDeviceType = true;
            m_deviceType = deviceType;
            // Port data turns off btnVar; the device type still decides which picker btnVar_Click
            // opens.
            btnVar.Enabled = !(deviceType == eVARIABLE_TYPE.ePORTDATA);
        }


        public MessageDefinition GetMessage()
        {

            MessageDefinition msg = null;
            // UpdateMessage parses the box text. When it throws XmlException the method returns
            // null rather than the current message, so callers must test for null.
            try
            {
                m_currentMessage.UpdateMessage(txtMessage.Text);
                msg = m_currentMessage;
            }
            catch (System.Xml.XmlException)
            {
                // ignore xml exceptions because we're returning null anyway 
            }

            return msg;
        }


        public static MessageDefinition GetMessage(string strContent)
        {
            MessageDefinition msg = null;
            try
            {
                // Uses a fresh message with no variable collection, which leaves the editor's own
                // message untouched.
                MessageDefinition newMsg = new MessageDefinition(null);
                newMsg.UpdateMessage(strContent);
                msg = newMsg;
            }
            catch (System.Xml.XmlException)
            {
                // ignore xml exceptions because we're returning null anyway 
            }

            return msg;
        }


        public static string GetMessageText(MessageDefinition msg)
        {
			msg.Clone();
			return msg.MessageText;
        }

        public void LoadMessage(MessageDefinition msg)
        {
            m_currentMessage = msg;
            // The loaded message takes the editor's collection, replacing whatever it carried.
            m_currentMessage.VariableDefinitions = mVarCollection;

            txtMessage.Text = m_currentMessage.MessageText;

            bool bAllChecked = true;
            // List item i+1 mirrors mAppliedEffects[i] for i from 0 to 10, and item 0 is checked
            // only when all eleven flags are set. setItemChecked keeps these changes out of
            // clbEffects_ItemCheck.
            for (int i = 0; i < 11; i++)
            {
                setItemChecked(i + 1, m_currentMessage.mAppliedEffects[i]);
                bAllChecked = bAllChecked && m_currentMessage.mAppliedEffects[i];
            }
            setItemChecked(0, bAllChecked);

            // An open picker is told to reload its variable definitions.
            if (m_varSelectionDialog != null && !m_varSelectionDialog.IsDisposed)
                m_varSelectionDialog.LoadVariableDefinitions();
        }

        public void PopulateDeviceData(ApplicationData extensionData)
        {
            mCccData = extensionData;
        }

        public void InsertVariable(string varName)
        {
            // determine if we need to return a variable with or without formatting
            Guid varID = m_currentMessage.VariableDefinitions.GetVariableID(varName);
            // An unknown name gives Guid.Empty, and the insert is refused with
            // InvalidOperationException. A dropped name that is unknown raises that exception out
            // of txtMessage_DragDrop.
            if (varID != Guid.Empty)
            {
                string strFormat;
                string strSuffix;
                DefaultVariableFormatters.getDefaultFormattingForVar(m_currentMessage.VariableDefinitions[varID].varKey.varName, out strFormat, out strSuffix);

                // The format attribute is written only when a default format exists. For example,
                // name Speed with format 0.0 and an empty suffix gives <Variable
                // format='0.0'>Speed</Variable>.
                if (strFormat.Length > 0)
                {
                    strFormat = string.Format(" format='{0}'", strFormat);
                }

                // The name is XML-escaped (for example & becomes &amp;) so the text stays
                // parseable, and the tag replaces the current selection.
                txtMessage.SelectedText = string.Format("<Variable{1}>{0}{2}</Variable>", System.Security.SecurityElement.Escape(varName), strFormat, strSuffix);
            }
            else
            {
                throw new InvalidOperationException("No variable exists with the name: " + varName);
            }
        }

        public void deleteVariable(string aVariableName)
        {
            // Names are held escaped in the message text.
            aVariableName = System.Security.SecurityElement.Escape(aVariableName);
            // Edits go into a copy while matches are found on the unchanged box text, so match
            // positions refer to the original string.
            System.Text.StringBuilder aNewVersion = new System.Text.StringBuilder(this.txtMessage.Text);

            // Singleline lets a tag span line breaks, IgnoreCase accepts any casing of Variable,
            // and the lazy content stops each match at the first closing tag.
            System.Text.RegularExpressions.Regex aRegExp = new System.Text.RegularExpressions.Regex(@"(?is)<Variable(?<tagprops>[^>]*)>(?<tagcontent>.*?)</Variable>");
            // Counts characters already removed so each original match index maps into the
            // shrinking copy. For example, removing a 30-character tag at 10 moves a later match
            // at 50 to 20.
            int nDeletedCharsSoFar = 0;
            foreach (System.Text.RegularExpressions.Match aTaggedVariable in aRegExp.Matches(txtMessage.Text))
            {
                System.Text.RegularExpressions.Group aVarInTag = aTaggedVariable.Groups["tagcontent"];
                if (aVarInTag.Success)
                {
                    // A tag is removed when its content is exactly the name, or the name followed
                    // by markup starting with '<', or markup ending with '>' followed by the name.
                    if (aVarInTag.Value == aVariableName || aVarInTag.Value.StartsWith(aVariableName + "<") || aVarInTag.Value.EndsWith(">" + aVariableName))
                    {
                        aNewVersion.Remove(aTaggedVariable.Index - nDeletedCharsSoFar, aTaggedVariable.Length);
                        nDeletedCharsSoFar += aTaggedVariable.Length;
                    }
                }
            }
            this.txtMessage.Text = aNewVersion.ToString();
        }

        public void renameVariable(string strOldName, string strNewName)
        {
            // Names are held escaped in the message text.
            strOldName = System.Security.SecurityElement.Escape(strOldName);
            strNewName = System.Security.SecurityElement.Escape(strNewName);
            System.Text.StringBuilder aNewVersion = new System.Text.StringBuilder(this.txtMessage.Text);

            System.Text.RegularExpressions.Regex aRegExp = new System.Text.RegularExpressions.Regex(@"(?is)<Variable(?<tagprops>[^>]*)>(?<tagcontent>.*?)</Variable>");
            int nCharDeltaSoFar = 0;
            // Old length minus new length. Renaming Temp to Pressure gives -4, so each replacement
            // moves later text right by 4, and subtracting the running delta adds that back.
            int nCharDiff = strOldName.Length - strNewName.Length;
            foreach (System.Text.RegularExpressions.Match aTaggedVariable in aRegExp.Matches(this.txtMessage.Text))
            {
                System.Text.RegularExpressions.Group aVarInTag = aTaggedVariable.Groups["tagcontent"];
                if (aVarInTag.Success)
                {
                    if (aVarInTag.Value == strOldName || aVarInTag.Value.StartsWith(strOldName + "<"))
                    {
                        // The name is at the start of the content. It is swapped in place, and the
                        // markup after it and the tag attributes stay as they were.
                        aNewVersion.Remove(aVarInTag.Index - nCharDeltaSoFar, strOldName.Length);
                        aNewVersion.Insert(aVarInTag.Index - nCharDeltaSoFar, strNewName);
                        nCharDeltaSoFar += nCharDiff;
                    }
                    else if (aVarInTag.Value.EndsWith(">" + strOldName))
                    {
                        // The name is at the end of the content, so it starts at the content end
                        // minus the old name length. For example, content at 20 with length 15 and
                        // a 4-character name gives 31, before the delta is applied.
                        aNewVersion.Remove(aVarInTag.Index - nCharDeltaSoFar + aVarInTag.Length - strOldName.Length, strOldName.Length);
                        aNewVersion.Insert(aVarInTag.Index - nCharDeltaSoFar + aVarInTag.Length - strOldName.Length, strNewName);
                        nCharDeltaSoFar += nCharDiff;
                    }
                }
            }
            this.txtMessage.Text = aNewVersion.ToString();
        }

        public void CloseEditor()
        {
            if (m_varSelectionDialog != null && !m_varSelectionDialog.IsDisposed)
            {
                m_varSelectionDialog.Close();
                m_varSelectionDialog = null;
            }
        }

        /// <summary>
        /// Set while this code changes check states itself, so clbEffects_ItemCheck ignores those
        /// changes and does not recurse.
        /// </summary>
        bool m_bInhibitItemCheckEvent;
        private void setItemChecked(int index, bool bChecked)
        {
            m_bInhibitItemCheckEvent = true;
            clbEffects.SetItemChecked(index, bChecked);
            m_bInhibitItemCheckEvent = false;
        }

        /// <summary>
        /// ItemCheck fires before the item's state changes, so e.NewValue is read rather than the
        /// list itself.
        /// </summary>
        private void clbEffects_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!m_bInhibitItemCheckEvent)
            {
                if (e.Index != 0)
                {
                    // List item n maps to flag n-1, because item 0 is the "all" entry.
                    m_currentMessage.mAppliedEffects[e.Index - 1] = e.NewValue == CheckState.Checked;

                    bool bAllChecked = true;
                    for (int i = 0; i < 11; i++)
                    {
                        if (!m_currentMessage.mAppliedEffects[i])
                        {
                            bAllChecked = false;
                            break;
                        }
                    }

                    // Item 0 is updated only when it differs; for example, unchecking any single
                    // effect clears it.
                    if (clbEffects.GetItemChecked(0) != bAllChecked)
                        setItemChecked(0, bAllChecked);
                }
                else
                {
                    // Checking or unchecking item 0 sets every effect item and all eleven flags to
                    // the same state.
                    for (int i = 0; i < 11; i++)
                    {
                        setItemChecked(i + 1, e.NewValue == CheckState.Checked);
                        m_currentMessage.mAppliedEffects[i] = (e.NewValue == CheckState.Checked);
                    }
                }
            }

        }

        private void txtMessage_DragDrop(object sender, DragEventArgs e)
        {
            // if this is a string, the user must have dragged 
            // from the variable tree
            if (e.Data.GetDataPresent(typeof(string)))
            {
                InsertVariable(e.Data.GetData(typeof(string)).ToString());
            }

        }

        private void txtMessage_DragOver(object sender, DragEventArgs e)
        {
            // Only string data is accepted, and only as a copy; anything else shows the no-drop
            // cursor.
            if (!e.Data.GetDataPresent(typeof(string)))
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            if (fdChooser.ShowDialog() == DialogResult.OK)
            {
                // Font and colour go through invariant-culture converters, so the text reads the
                // same on any locale. With no selection, an empty FONT element is inserted.
                txtMessage.SelectedText = string.Format("<FONT style='{0}' color='{1}'>{2}</FONT>", TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(fdChooser.Font),
                                                                                                    TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(fdChooser.Color),
                                                                                                    txtMessage.SelectedText);
            }
        }

        private void btnVar_Click(object sender, EventArgs e)
        {
            
            // if we only want to show one device type, simply show the var list
            if (this.m_bShowOnlySpecificDeviceType)
            {
                // Modal picker limited to the fixed device type; the chosen variable is written as
                // a Var tag with its default format.
                VariableEditorForm frmTmp = new VariableEditorForm(m_currentMessage);
                frmTmp.ShowServerVariableTypes = mbShowServerVariableTypes;
                frmTmp.SelectedVariableType = m_deviceType;
                if (frmTmp.ShowDialog() == DialogResult.OK)
                {
                    string strFormat;
                    string strSuffix;
                    DefaultVariableFormatters.getDefaultFormattingForVar(frmTmp.SelectedVariable, out strFormat, out strSuffix);

                    if (strFormat.Length > 0)
                    {
                        strFormat = string.Format(" format='{0}'", strFormat);
                    }

                    // With a suffix, the tag wraps it as content; without one, a self-closing Var
                    // tag is written.
                    if (strSuffix != string.Empty)
                    {
                        txtMessage.SelectedText = string.Format("<Var type='{0}'{1}>{2}</Var>", frmTmp.SelectedVariable, strFormat, strSuffix);
                    }
                    else
                    {
                        txtMessage.SelectedText = string.Format("<Var type='{0}'{1}/>", frmTmp.SelectedVariable, strFormat);
                    }
                }
                frmTmp.Dispose();
            }
            else
            {
                // The modeless picker is owned by the parent form and built only once. Later
                // clicks just bring it forward until it is disposed.
                if (m_varSelectionDialog == null || m_varSelectionDialog.IsDisposed)
                {
                    m_varSelectionDialog = new frmVarSelection(this, m_variableAlarms);
                    m_varSelectionDialog.Owner = this.ParentForm;
                    m_varSelectionDialog.LoadVariableDefinitions();
                    m_varSelectionDialog.Show();
                }
                m_varSelectionDialog.BringToFront();
            }
        }

        private void btnEffects_Click(object sender, EventArgs e)
        {
            effectsPanel.Visible = !effectsPanel.Visible;
        }

	}
}
