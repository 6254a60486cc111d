/*
 * A dialog for editing an email: its From, To, Cc, Bcc, Subject, body, priority, attachment list
 * and an optional .msg template path, which callers read back through getter properties after it
 * closes. The recipient boxes are checked as they change, and failures show in a red help label;
 * while an error is shown, the hover help text is held back. Call variable names fetched at load
 * feed both a right-click menu and a floating, filtered list box. Typing "<<" or pressing
 * Ctrl+Space opens that list under the caret, and Return, a double-click or a matching ">>" writes
 * the chosen name back into the field being edited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Elderix.Routing.Workflow.Common;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using YourSiteExplorer.Properties;
using jaltaRen.Common;
using System.Linq;
using jaltaRen.Framework.Common.Collections;

namespace YourSiteExplorer.Dialogs.Ivr
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class EmailDialog : Syncfusion.Windows.Forms.Office2007Form
    {
        /// <summary>
        /// Shared by every recipient field: set by any failed check and cleared by the next passing
        /// one, whichever field that is; while it is true, hover and leave events leave the help
        /// label alone.
        /// </summary>
        private bool mHasErrors;
        /// <summary>
        /// All call variables fetched at load; their names fill the context menu and the data table
        /// below.
        /// </summary>
        private CallVariableCollection callVariables;
        /// <summary>
        /// A single "name" column table whose DefaultView is the list box's data source, so
        /// changing its RowFilter narrows the list as the user types.
        /// </summary>
        private DataTable callVariableDataTable;
        /// <summary>
        /// The text box that last opened the list box, kept so a double-click on the list, which
        /// has the list as sender, still knows where to insert.
        /// </summary>
        private TextBoxBase currentlySelectedTextBox;
        private WorkflowType mWorkflowType;

        /// <summary>
        /// Builds the form, then loads the priority choices and the passed values and wires the
        /// hover and validation handlers in code on top of those set up by the designer.
        /// </summary>
        public EmailDialog(string aFrom, string aTo, string aCc, string aBcc, string aSubject, string aBody, EmailPriorityType aPriority, string aAttachements, bool aUseTemplate, string aTemplatePath)
        {
            InitializeComponent();

            // Pairs each priority value with its name in the current UI culture; the combo box
            // then shows the Value and stores the Key.
            var prior = new LocalizableEnumConverter<EmailPriorityType>(jaltaRen.Framework.ContactCenterManagement.Properties.Resources.ResourceManager).GetLocalizedLookup(System.Threading.Thread.CurrentThread.CurrentUICulture);

            // DropDownList stops free text, so SelectedValue can only be one of the lookup keys or
            // null.
            comboBoxPriority.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPriority.DataSource = prior.ToList();
            comboBoxPriority.DisplayMember = "Value";
            comboBoxPriority.ValueMember = "Key";
            // Set after the data source is bound; setting it earlier would have no items to match.
            comboBoxPriority.SelectedValue = aPriority;
            
            // Setting these texts raises the TextChanged validators wired by the designer, but the
            // ones below are only added later, so starting values are not checked here.
            txtFrom.Text = aFrom;
            txtTo.Text = aTo;
            txtCc.Text = aCc;
            txtBcc.Text = aBcc;
            txtSubject.Text = aSubject;
            richTxtBody.Text = aBody;
            txtAttachment.Text = aAttachements;
            checkBoxUseTemplate.Checked = aUseTemplate;

            // A null or empty path leaves the designer text in place.
            if (!string.IsNullOrEmpty(aTemplatePath)) { txtTemplate.Text = aTemplatePath; }

            // Each label is hooked to the same hover handler as its text box, so pointing at the
            // label or the field shows the same help line.
            txtFrom.MouseEnter += txtFrom_MouseEnter;
            txtFrom.MouseLeave += OnMouseLeave;
            txtFrom.TextChanged += txtFrom_TextChanged;

            txtTo.MouseEnter += txtTo_MouseEnter;
            txtTo.MouseLeave += OnMouseLeave;
            txtTo.TextChanged += txtTo_TextChanged;

            lblTo.MouseEnter += txtTo_MouseEnter;
            lblTo.MouseLeave += OnMouseLeave;

            txtCc.MouseEnter += txtCc_MouseEnter;
            txtCc.MouseLeave += OnMouseLeave;
            txtCc.TextChanged += txtCc_TextChanged;

            lblCC.MouseEnter += txtCc_MouseEnter;
            lblCC.MouseLeave += OnMouseLeave;

            txtBcc.MouseEnter += txtBcc_MouseEnter;
            txtBcc.MouseLeave += OnMouseLeave;
            txtBcc.TextChanged += txtBcc_TextChanged;

            lblBCC.MouseEnter += txtBcc_MouseEnter;
            lblBCC.MouseLeave += OnMouseLeave;

            txtSubject.MouseEnter += txtSubject_MouseEnter;
            txtSubject.MouseLeave += OnMouseLeave;

            lblSubject.MouseEnter += txtSubject_MouseEnter;
            lblSubject.MouseLeave += OnMouseLeave;

            richTxtBody.MouseEnter += richTxtBody_MouseEnter;
            richTxtBody.MouseLeave += OnMouseLeave;

            txtAttachment.MouseEnter += txtAttachment_MouseEnter;
            txtAttachment.Leave += OnMouseLeave;

            comboBoxPriority.MouseEnter += comboBoxPriority_MouseEnter;
            comboBoxPriority.MouseLeave += OnMouseLeave;

            lblPriority.MouseEnter += comboBoxPriority_MouseEnter;
            lblPriority.MouseLeave += OnMouseLeave;
        }

        public string From { get { return txtFrom.Text; } }
        public string To { get { return txtTo.Text; } }
        public string Cc { get { return txtCc.Text; } }
        public string Bcc { get { return txtBcc.Text; } }
        public string Subject { get { return txtSubject.Text; } }
        public string Body { get { return richTxtBody.Text; } }
        public string TemplatePath { get { return txtTemplate.Text; } }
        /// <summary>
        /// Falls back to Normal when nothing is selected or the selected value is not an
        /// EmailPriorityType.
        /// </summary>
        public EmailPriorityType Priority
        {
            get
            {
                if (comboBoxPriority.SelectedValue != null && comboBoxPriority.SelectedValue is EmailPriorityType)
                {
                    return (EmailPriorityType)comboBoxPriority.SelectedValue;
                }

                return EmailPriorityType.Normal;
            }
        }
        #region IVR Email Node Modification
        /// <summary>
        /// Gets/sets the current workflow type.  
        /// This dialog will set the default value for the To address to 
        /// &lt;&lt;From&gt;&gt; if the current workflow is an interaction object or interaction survey workflow.
        /// </summary>
        public WorkflowType WorkflowType
        {
            get { return mWorkflowType; }
            set
            {
                this.mWorkflowType = value;

                // Only fills in the default when To is empty, so an address already passed in is
                // never replaced.
                if (string.IsNullOrEmpty(txtTo.Text))
                {
                    if (mWorkflowType == WorkflowType.InteractionObject || mWorkflowType == WorkflowType.InteractionSurvey)
                    {
                        txtTo.Text = "<<From>>";
                    }
                }
            }
        }

        public bool UseTemplate { get { return checkBoxUseTemplate.Checked; } }
        #endregion

        /// <summary>
        /// Splits the semicolon list; if the text ends with ";" or is empty, the last, empty entry
        /// is dropped. For "a.txt;b.txt;" the split gives three parts and two are returned; for ""
        /// an empty array comes back. Empty parts in the middle are kept.
        /// </summary>
        public string[] GetAttachments()
        {
            List<string> attachments = txtAttachment.Text.Split(';').ToList();
            if (string.IsNullOrEmpty(attachments.Last())) { attachments.RemoveAt(attachments.Count - 1); }
            return attachments.ToArray();
        }

        /// <summary>
        /// Walks back from the caret and returns the partial variable token just before it: first
        /// any '&gt;' characters, then non-break characters, then any '&lt;' characters. For "Hi
        /// &lt;&lt;Cal" with the caret at the end, no '&gt;' is found, "Cal" is taken up to the
        /// '&lt;', then "&lt;&lt;" is added, giving "&lt;&lt;Cal". Returns "" when the caret is at
        /// 0 or right after a break character.
        /// </summary>
        private string GetTypeingWord(TextBoxBase textbox)
        {
            string current = "";

            int i = 1;
            while (textbox.SelectionStart - i >= 0 && textbox.Text[textbox.SelectionStart - i] == '>')
            {
                current = textbox.Text[textbox.SelectionStart - i] + current;
                ++i;
            }
            while (textbox.SelectionStart - i >= 0 && !(IsBreakChar(textbox.Text[textbox.SelectionStart - i])))
            {
                current = textbox.Text[textbox.SelectionStart - i] + current;
                ++i;
            }
            while (textbox.SelectionStart - i >= 0 && textbox.Text[textbox.SelectionStart - i] == '<')
            {
                current = textbox.Text[textbox.SelectionStart - i] + current;
                ++i;
            }

            return current;
        }

        /// <summary>
        /// Checks Bcc only when it has text; emptying the field neither sets nor clears the error
        /// flag.
        /// </summary>
        private void txtBcc_TextChanged(object sender, EventArgs e)
        {

            if (!(string.IsNullOrEmpty(txtBcc.Text))) {
                bool isValid = ActivityHelper.CheckForValidEmailRecipients(txtBcc.Text);
                if (!isValid)
                {
                    setValidationErrorText(Resources.ErrorEmailBccRecipientsAreInvalid);
                    return;
                }
                else
                {
                    // On a passing check the error state ends, and the field's own help line is
                    // shown again in place of the red message.
                    if (mHasErrors)
                    {
                        mHasErrors = false;
                        txtBcc_MouseEnter(null, EventArgs.Empty);
                    }
                }
            }


        }

        private void txtCc_TextChanged(object sender, EventArgs e)
        {

            // Same check as Bcc, for the Cc list; any passing field also clears an error raised by
            // another field.
            if (!(string.IsNullOrEmpty(txtCc.Text))) {
                bool isValid = ActivityHelper.CheckForValidEmailRecipients(txtCc.Text);
                if (!isValid)
                {
                    setValidationErrorText(Resources.ErrorEmailCcRecipientsAreInvalid);
                    return;
                }
                else
                {
                    if (mHasErrors)
                    {
                        mHasErrors = false;
                        txtCc_MouseEnter(null, EventArgs.Empty);
                    }
                }
            }


        }

        private void txtFrom_TextChanged(object sender, EventArgs e)
        {
            if (!(string.IsNullOrEmpty(txtFrom.Text))) {
                // From is checked as a single address, unlike the other fields, which are checked
                // as recipient lists.
                bool isValid = ActivityHelper.CheckForValidEmailRecipient(txtFrom.Text);
                if (!isValid)
                {
                    setValidationErrorText(Resources.ErrorEmailFromRecipientsAreInvalid);
                    return;
                }
                else
                {
                    if (mHasErrors)
                    {
                        mHasErrors = false;
                        txtFrom_MouseEnter(null, EventArgs.Empty);
                    }
                }
            }


        }

        private void txtTo_TextChanged(object sender, EventArgs e)
        {
            // Same check for To; the "<<From>>" default set by WorkflowType also goes through this
            // check.
            if (!(string.IsNullOrEmpty(txtTo.Text))) {
                bool isValid = ActivityHelper.CheckForValidEmailRecipients(txtTo.Text);
                if (!isValid)
                {
                    setValidationErrorText(Resources.ErrorEmailToRecipientsAreInvalid);
                    return;
                }
                else
                {
                    if (mHasErrors)
                    {
                        mHasErrors = false;
                        txtTo_MouseEnter(null, EventArgs.Empty);
                    }
                }
            }
        }

        private void comboBoxPriority_MouseEnter(object sender, EventArgs e)
        {
            setRolloverText(Resources.EmailTemplatePriorityDescription);
        }

        private void txtBcc_MouseEnter(object sender, EventArgs e)
        {
            setRolloverText(Resources.EmailTemplateBccFieldDescription);
        }

        private void txtCc_MouseEnter(object sender, EventArgs e)
        {
            setRolloverText(Resources.EmailTemplateCcFieldDescription);
        }

        /// <summary>
        /// Raises the shared error flag, so hover help stays hidden until some field passes its
        /// check.
        /// </summary>
        private void setValidationErrorText(string aText)
        {
            mHasErrors = true;
            lblHelpText.ForeColor = System.Drawing.Color.Red;
            lblHelpText.Text = aText;
        }

        private void txtAttachment_MouseEnter(object sender, EventArgs e)
        {
            setRolloverText(Resources.EmailTemplateAttachmentDescription);
        }

        private void richTxtBody_MouseEnter(object sender, EventArgs e)
        {
            setRolloverText(Resources.EmailTemplateBodyDescription);
        }

        private void txtFrom_MouseEnter(object sender, EventArgs e)
        {
            setRolloverText(Resources.EmailTemplateFromFieldDescription);
        }

        private void txtTo_MouseEnter(object sender, EventArgs e)
        {
            setRolloverText(Resources.EmailTemplateToFieldDescription);
        }

        private void txtSubject_MouseEnter(object sender, EventArgs e)
        {
            setRolloverText(Resources.EmailTemplateSubjectDescription);
        }

        private void EmailDialog_MouseEnter(object sender, EventArgs e)
        {
            setRolloverText(Resources.EmailTemplateGeneralDescription);
        }

        private void panelHeader_MouseEnter(object sender, EventArgs e)
        {
            setRolloverText(Resources.EmailTemplateGeneralDescription);
        }

        private void tableLayoutPanel1_MouseEnter(object sender, EventArgs e)
        {
            setRolloverText(Resources.EmailTemplateGeneralDescription);
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            ClearRolloverText();
        }

        /// <summary>
        /// Hover help is ignored while an error is shown; otherwise the normal text color is
        /// restored, which undoes the red left by an earlier error.
        /// </summary>
        private void setRolloverText(string aText)
        {
            if (!mHasErrors)
            {
                lblHelpText.ForeColor = System.Drawing.SystemColors.ControlText;
                lblHelpText.Text = aText;
            }
        }

        private void ClearRolloverText()
        {
            if (!mHasErrors)
            {
                ClearHelpText();
            }
        }

        /// <summary>
        /// Puts back the general description text; the color is left as it is.
        /// </summary>
        private void ClearHelpText()
        {
            lblHelpText.Text = Resources.EmailTemplateGeneralDescription;
        }

        private void headerTableLayoutPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Opens the attachment list editor filled with the current non-empty entries. The
        /// FormClosing handler writes the edited list back, joined by ';', only when the editor
        /// closed with OK, so Cancel keeps the old text. The editor is disposed once ShowDialog
        /// returns.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            EmailAttachmentListDialog attachmentListDialog = new EmailAttachmentListDialog();
            txtAttachment.Text.Split(';').Where(s => !s.IsNullOrEmpty()).ForEach(s => attachmentListDialog.AddToList(s));
            attachmentListDialog.FormClosing += (s, a) =>
                {
                    var attachments = attachmentListDialog.GetList().Items.Cast<object>().Select(item => item.ToString()).ToList();
                    if (attachmentListDialog.DialogResult == DialogResult.OK)
                        txtAttachment.Text = string.Join(";", attachments.ToArray());
                };
            attachmentListDialog.StartPosition = FormStartPosition.CenterParent;
            attachmentListDialog.ShowDialog();
            attachmentListDialog.Dispose();
        }

        #region ContextMenu and Tab Features

        /// <summary>
        /// Shared TextChanged handler for every field: while the list box is open it moves with the
        /// caret and refilters on the token just typed.
        /// </summary>
        private void TxtBody_TextChanged(object sender, EventArgs e)
        {
            if (listboxVars.Visible)
                MoveVarListBox(sender);
        }

        private void EmailDialog_Load(object sender, EventArgs e)
        {

            /// Sets up the context menu strip and the selection list box from the fetched call variables

            listboxVars.AutoSize = true;
            // Runs on each load of the form; menu items are added and never removed here, so
            // loading the same instance twice would list them twice.
            callVariables = jaltaRen.Configuration.BusinessObjects.EntityCollection<CallVariableCollection, CallVariable>.GetAll();
            callVariableDataTable = new DataTable();
            callVariableDataTable.Columns.Add(new DataColumn("name"));

            ArrayList SortedList = new ArrayList();

            foreach (CallVariable aCallVariable in callVariables)
            {
                DataRow newDataRow = callVariableDataTable.NewRow();
                newDataRow[0] = aCallVariable.Name;
                callVariableDataTable.Rows.Add(newDataRow);
                SortedList.Add(aCallVariable.Name);
            }

            // The context menu is filled in name order; the list box sorts itself through Sorted.
            SortedList.Sort();

            foreach (string s in SortedList)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem(s);
                menuItem.Click += new EventHandler(contextVar_Click);
                contextVariables.Items.Add(menuItem);
            }
            listboxVars.DisplayMember = "name";
            listboxVars.Sorted = true;
            // Binding the DataView replaces the item list set up in the designer, and later
            // RowFilter changes show through straight away.
            listboxVars.DataSource = callVariableDataTable.DefaultView;
        }

        private void contextVar_Click(object sender, EventArgs e)
        {

            /// Inserts the text of the clicked menu item at the cursor of the control that opened the context menu
            if (sender is ToolStripMenuItem)
            {
                // The menu item's owner is the shared context menu, and its SourceControl is the
                // field that was right-clicked or named by a label click.
                var menu = ((ToolStripMenuItem)sender).Owner as ContextMenuStrip;
                if (menu != null)
                {
                    Control sourceControl = menu.SourceControl;

                    if (sourceControl is TextBox)
                    {
                        // The caret is placed after the inserted name: caret 3 plus a 5-character
                        // name gives 8.
                        int position = ((TextBox)sourceControl).SelectionStart + ((ToolStripMenuItem)sender).Text.Length;
                        sourceControl.Text = sourceControl.Text.Insert(((TextBox)sourceControl).SelectionStart, ((ToolStripMenuItem)sender).Text);
                        ((TextBox)sourceControl).SelectionStart = position;
                    }
                    else if (sourceControl is RichTextBox)
                    {
                        // All the fields wired to this menu in the designer are RichTextBox
                        // controls, so this is the branch they take.
                        int position = ((RichTextBox)sourceControl).SelectionStart + ((ToolStripMenuItem)sender).Text.Length;
                        sourceControl.Text = sourceControl.Text.Insert(((RichTextBox)sourceControl).SelectionStart, ((ToolStripMenuItem)sender).Text);
                        ((RichTextBox)sourceControl).SelectionStart = position;
                    }
                }
            }
        }
        /// <summary>
        /// The context menu is taken off the fields while the list is open and restored by
        /// UnLoadListBox; the attachment box keeps its menu either way.
        /// </summary>
        private void LoadListBox(object sender)
        {
            richTxtBody.ContextMenuStrip = null;
            txtFrom.ContextMenuStrip = null;
            txtTo.ContextMenuStrip = null;
            txtCc.ContextMenuStrip = null;
            txtBcc.ContextMenuStrip = null;
            txtSubject.ContextMenuStrip = null;

            MoveVarListBox(sender);

            // Selects the first match so Return works without any arrow key.
            if (listboxVars.Items.Count > 0)
                listboxVars.SelectedIndex = 0;


            // Stores the field last, after the list has been placed and filtered from the same
            // sender.
            currentlySelectedTextBox = sender as TextBoxBase;
            listboxVars.Sorted = true;
            listboxVars.Visible = true;
        }
        /// <summary>
        /// Hides the list and puts the shared context menu back on each field that LoadListBox
        /// cleared.
        /// </summary>
        private void UnLoadListBox()
        {
            listboxVars.Visible = false;

            richTxtBody.ContextMenuStrip = contextVariables;
            txtFrom.ContextMenuStrip = contextVariables;
            txtTo.ContextMenuStrip = contextVariables;
            txtCc.ContextMenuStrip = contextVariables;
            txtBcc.ContextMenuStrip = contextVariables;
            txtSubject.ContextMenuStrip = contextVariables;

        }

        /// <summary>
        /// Treats '&lt;', '&gt;' and every character below '0' (for example space, comma, period
        /// and '-') as the end of a token; letters, digits, '@' and ';' are not break characters.
        /// </summary>
        private static bool IsBreakChar(char testChar)
        {
            return (testChar < '0' || testChar == '>' || testChar == '<');
        }

        /// <summary>
        /// Escapes a value for a DataView LIKE filter: '[', ']', '*' and '%' are wrapped in
        /// brackets and a single quote is doubled. For example, "a%b'" becomes "a[%]b''".
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder escaped = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '[' || c == ']' || c == '*' || c == '%')
                    escaped.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    escaped.Append("''");
                else
                    escaped.Append(c);
            }
            return escaped.ToString();
        }

        /// The MoveVarListBox function places the variable selection window directly underneath the textbox selection cursor.
        /// Where the list box would not fit, it is moved above or to the left of the cursor.

        private void MoveVarListBox(object sender)
        {
            // The caret position is relative to the text box, so the box's Left and Top are added,
            // plus one line of font height, to drop the list just under the current line.
            TextBoxBase tb = sender as TextBoxBase;
            Point position = tb.GetPositionFromCharIndex(tb.SelectionStart);
            position.Offset(tb.Left, tb.Top + tb.Font.Height);
            /// Checks to see if it will fit vertically and repositions the call variable selection listbox accordingly.
            if (position.Y + listboxVars.Height + 10 > this.Height)
            {
                // Worked case: caret row at Y 300, list height 120 and form height 400 give 300 +
                // 120 + 10 = 430, which is more than 400, so the list moves up to 300 - 120 - 10 =
                // 170.
                position.Y = position.Y - listboxVars.Height - 10;
            }
            /// Checks to see if it will fit horizontally and repositions the call variable selection listbox accordingly.
            if (position.X + listboxVars.Width + 10 > this.Width)
            {
                position.X = position.X - listboxVars.Width - 10;
            }

            listboxVars.Location = position;
            // Shows only names that begin with the typed token, angle brackets included, so
            // "<<Cal" matches names starting with "<<Cal".
            callVariableDataTable.DefaultView.RowFilter = "name LIKE '" + EscapeLikeValue(GetTypeingWord(tb)) + "%'";
        }

        /// The SelectVariable function takes the name of the Call Variable that is selected in the Listbox and adds it at the cursor position
        /// in the sender's textbox, replacing the partially typed word when the variable starts with it.
        private void SelectVariable(string variable, object sender)
        {
            TextBoxBase tb = sender as TextBoxBase;
            
            // The partial token before the caret, as found by GetTypeingWord.
            string open = GetTypeingWord(tb);

            // The comparison ignores case, so a partial "<<ca" is still replaced by "<<Caller>>".
            if (!string.IsNullOrEmpty(open) && variable.ToLower().StartsWith(open.ToLower()))
            {
                // Worked case: "Hi <<Ca" with the caret at 7, a token of length 4 and a variable
                // "<<Caller>>" of length 10 gives "Hi <<Caller>>" with the caret at 7 + 10 - 4 =
                // 13.
                int position = tb.SelectionStart + variable.Length - open.Length;
                string result = tb.Text.Substring(0, tb.SelectionStart - open.Length);
                result += variable;
                result += tb.Text.Substring(tb.SelectionStart);
                tb.Text = result;
                tb.SelectionStart = position;
            }
            else
            {
                // With no matching token, the name is inserted at the caret and any text around it
                // is kept.
                int position = tb.SelectionStart + variable.Length;
                tb.Text = tb.Text.Insert(tb.SelectionStart, variable);
                tb.SelectionStart = position;
            }
        }

        /// TxtBody_KeyDown handles the keyboard selection of a call variable via the call variable selection list box:
        /// Return inserts the selected variable, Up and Down move the selection, and Ctrl+Space opens or closes the list box.
        /// 
        private void TxtBody_KeyDown(object sender, KeyEventArgs e)
        {
            if (listboxVars.Visible)
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Hiding the list does not change its selection, so SelectedItem is still
                    // readable afterwards.
                    UnLoadListBox();
                    // Bound items are DataRowView rows, so the name is read from the "name"
                    // column; otherwise the item's own text is used.
                    var varValue = listboxVars.SelectedItem as DataRowView;
                    if (listboxVars.SelectedItem != null)
                        SelectVariable(varValue == null ? listboxVars.SelectedItem.ToString() : varValue["name"].ToString(), sender);
                    e.Handled = true;
                    // SuppressKeyPress keeps the keystroke from reaching the field, so no newline
                    // or space is typed as well.
                    e.SuppressKeyPress = true;
                }
                if (e.KeyCode == Keys.Up)
                {
                    if (listboxVars.SelectedIndex > 0)
                        listboxVars.SelectedIndex--;
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                if (e.KeyCode == Keys.Down)
                {
                    // The index stays within 0 and Count - 1, so arrow keys never move past either
                    // end of the list.
                    if (listboxVars.SelectedIndex < listboxVars.Items.Count - 1)
                        listboxVars.SelectedIndex++;
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                if (e.KeyCode == Keys.Space && e.Control)
                {
                    UnLoadListBox();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            }
            else
            {
                if (e.KeyCode == Keys.Space && e.Control)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    LoadListBox(sender);
                }
            }
        }

        private void richTxtBody_Leave(object sender, EventArgs e)
        {
            // Focus moving into the list itself does not close it; any other target does.
            if (listboxVars.Visible && !listboxVars.Focused)
                UnLoadListBox();
        }

        private void listboxVars_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            UnLoadListBox();
            var varValue = listboxVars.SelectedItem as DataRowView;
            // Inserts into the remembered field, not into the list box that sent the event.
            if (listboxVars.SelectedItem != null)
                SelectVariable(varValue == null ? listboxVars.SelectedItem.ToString() : varValue["name"].ToString(), currentlySelectedTextBox);
            // Restore the focus on the text box being edited
            currentlySelectedTextBox.Focus();
        }

        private void listboxVars_MouseClick(object sender, MouseEventArgs e)
        {
            // Restore the focus on the text box being edited
            currentlySelectedTextBox.Focus();
        }

        private void richTxtBody_MouseClick(object sender, MouseEventArgs e)
        {
            if (listboxVars.Visible)
                UnLoadListBox();
        }
        /// <summary>
        /// KeyPress fires before the character is added, so the character before the caret is the
        /// one typed earlier: a second '&lt;' opens the list and a second '&gt;' closes it.
        /// </summary>
        private void TxtBody_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBoxBase tb = sender as TextBoxBase;

            if (e.KeyChar == '<' && tb.SelectionStart > 0 && tb.Text[tb.SelectionStart - 1] == '<')
            {
                LoadListBox(sender);
            }
            if (e.KeyChar == '>' && tb.SelectionStart > 0 && tb.Text[tb.SelectionStart - 1] == '>')
            {
                UnLoadListBox();

                // Closing with ">>" only completes the name when it matches the selection exactly.
                // For "<<Caller>" plus '>', the token is "<<Caller>", adding ">" gives a match,
                // the token is replaced with "<<Caller>>" and Handled drops the extra '>'.
                if (listboxVars.SelectedItem != null)
                {
                    var varValue = listboxVars.SelectedItem as DataRowView;
                    var text = GetTypeingWord(tb);

                    if (varValue == null)
                    {
                        if (text.ToLower() + ">" == listboxVars.SelectedItem.ToString().ToLower())
                        {
                            SelectVariable(listboxVars.SelectedItem.ToString(), tb);
                            e.Handled = true;
                        }
                    }
                    else if (text.ToLower() + ">" == varValue["name"].ToString().ToLower())
                    {
                        SelectVariable(varValue["name"].ToString(), tb);
                        e.Handled = true;
                    }
                }
            }
        }

        #region From
        private void txtFrom_MouseClick(object sender, MouseEventArgs e)
        {
            if (listboxVars.Visible)
                UnLoadListBox();
        }
        #endregion

        #region To
        private void txtTo_MouseClick(object sender, MouseEventArgs e)
        {
            if (listboxVars.Visible)
                UnLoadListBox();
        }
        #endregion

        #region Cc
        private void txtCc_MouseClick(object sender, MouseEventArgs e)
        {
            if (listboxVars.Visible)
                UnLoadListBox();
        }
        #endregion

        #region Bcc
        private void txtBcc_MouseClick(object sender, MouseEventArgs e)
        {
            if (listboxVars.Visible)
                UnLoadListBox();
        }
        #endregion

        #region Subject
        private void txtSubject_MouseClick(object sender, MouseEventArgs e)
        {
            if (listboxVars.Visible)
                UnLoadListBox();
        }
        #endregion

        #region From
        private void txtFrom_Leave(object sender, EventArgs e)
        {
            if (listboxVars.Visible && !listboxVars.Focused)
                UnLoadListBox();
        }
        #endregion

        #region To
        private void txtTo_Leave(object sender, EventArgs e)
        {
            if (listboxVars.Visible && !listboxVars.Focused)
                UnLoadListBox();
        }
        #endregion

        #region Cc
        private void txtCc_Leave(object sender, EventArgs e)
        {
            if (listboxVars.Visible && !listboxVars.Focused)
                UnLoadListBox();
        }
        #endregion

        #region Bcc
        private void txtBcc_Leave(object sender, EventArgs e)
        {
            if (listboxVars.Visible && !listboxVars.Focused)
                UnLoadListBox();
        }
        #endregion

        #region Subject
        private void txtSubject_Leave(object sender, EventArgs e)
        {
            if (listboxVars.Visible && !listboxVars.Focused)
                UnLoadListBox();
        }
        #endregion

        #region Attachment
        private void txtAttachment_MouseClick(object sender, MouseEventArgs e)
        {
            if (listboxVars.Visible)
                UnLoadListBox();
        }
        #endregion

        #region Attachment
        private void txtAttachment_Leave(object sender, EventArgs e)
        {
            if (listboxVars.Visible && !listboxVars.Focused)
                UnLoadListBox();
        }
        #endregion


        #region Label Handling
        private void comboBoxPriority_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void lblPriority_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Gives the sending Label a beige background; the cast with as leaves null for a sender
        /// that is not a Label.
        /// </summary>
        private void lbl_Hover(object sender, EventArgs e)
        {
            Label l = sender as Label;
            l.BackColor = Color.Beige;
        }


        private void lblSubject_Click_1(object sender, EventArgs e)
        {
            // The label and text box share a parent table, so the difference in their bounds
            // places the menu over the label; a label at X 0 and a box at X 80 give an offset of
            // -80.
            txtSubject.ContextMenuStrip.Show(txtSubject, lblSubject.Bounds.X - txtSubject.Bounds.X, lblSubject.Bounds.Y - txtSubject.Bounds.Y);
        }

        private void lblBCC_Click(object sender, EventArgs e)
        {
            txtBcc.ContextMenuStrip.Show(txtBcc, lblBCC.Bounds.X - txtBcc.Bounds.X, lblBCC.Bounds.Y - txtBcc.Bounds.Y);
        }

        private void lblCC_Click(object sender, EventArgs e)
        {
            txtCc.ContextMenuStrip.Show(txtCc, lblCC.Bounds.X - txtCc.Bounds.X, lblCC.Bounds.Y - txtCc.Bounds.Y);
        }

        private void lblTo_Click(object sender, EventArgs e)
        {
            txtTo.ContextMenuStrip.Show(txtTo, lblTo.Bounds.X - txtTo.Bounds.X, lblTo.Bounds.Y - txtTo.Bounds.Y);
        }

        private void lblFrom_Click(object sender, EventArgs e)
        {
            txtFrom.ContextMenuStrip.Show(txtFrom, lblFrom.Bounds.X - txtFrom.Bounds.X, lblFrom.Bounds.Y - txtFrom.Bounds.Y);
        }

        #endregion

        #region Clear Button Handling
        /// <summary>
        /// Empties the attachment list; GetAttachments then returns an empty array.
        /// </summary>
        private void Clearbtn_Click(object sender, EventArgs e)
        {
            txtAttachment.Text = string.Empty;
        }

        #endregion

        #region Template Handling
        /// <summary>
        /// Template and free body text exclude each other: checking the box enables the template
        /// controls and disables the body, and unchecking it does the reverse. The stored template
        /// path and body text are left as they are.
        /// </summary>
        private void checkBoxUseTemplate_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxUseTemplate.Checked)
            {
                txtTemplate.Enabled = true;
                btnBrowseTemplate.Enabled = true;
                btnClearTemplate.Enabled = true;
                richTxtBody.Enabled = false;
            }
            else
            {
                txtTemplate.Enabled = false;
                btnBrowseTemplate.Enabled = false;
                btnClearTemplate.Enabled = false;
                richTxtBody.Enabled = true;
            }
        }

        private void btnBrowseTemplate_Click(object sender, EventArgs e)
        {
            // The relative folder is resolved against the process's current directory, not against
            // the program's own folder.
            openTemplateFile.InitialDirectory = @".\..\..\Templates\ReplyTemplates\Email";
            openTemplateFile.Filter = "Outlook message format (*.msg)|*.msg";

            // Cancel leaves the earlier path in place.
            if (openTemplateFile.ShowDialog() == DialogResult.OK)
            {
                this.txtTemplate.Text = openTemplateFile.FileName;
            }
        }

        private void btnClearTemplate_Click(object sender, EventArgs e)
        {
            this.txtTemplate.Text = string.Empty;
        }

        #endregion

        private void btnOk_Click(object sender, EventArgs e)
        {
            // An embedded picture shows up in the RTF as a "{\pict" group; without a template, the
            // user is warned.
            if (richTxtBody.Rtf.Contains(@"{\pict") && !checkBoxUseTemplate.Checked)
            {
                // allow op to run with pictures, but show a warning.
                System.Windows.Forms.MessageBox.Show(Resources.WarningRtfContainsImages, Resources.WarningMessageTitle,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                // Setting DialogResult to None here overrides the OK value from the designer, so
                // the dialog stays open after the warning.
                this.DialogResult = DialogResult.None;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        #endregion

    }
}
