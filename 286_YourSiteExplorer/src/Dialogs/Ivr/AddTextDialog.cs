/*
 * Lets the user write text and insert call variable names in three ways: from a sorted right-click
 * menu, from a filtered list box opened with Ctrl+Space, or by typing "<<" to open that list and
 * ">>" to complete a matching name. On load, each call variable name goes into a one-column
 * DataTable, whose DefaultView feeds the list box, and into the context menu. While the list is
 * shown, MoveVarListBox keeps it under the caret and refilters it after each edit, using
 * GetTypingWord to find the partial name before the caret. SelectVariable then either replaces
 * that partial name or inserts at the caret. Showing the list detaches the context menu and hiding
 * it reattaches it.
 */
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace YourSiteExplorer.Dialogs.Ivr
{
    public partial class AddTextDialog : Syncfusion.Windows.Forms.Office2007Form
    {
        /// <summary>
        /// Filled in the Load handler and read there only, to build the table and the menu.
        /// </summary>
        CallVariableCollection callVariables;
        /// <summary>
        /// Has a single "name" column; its DefaultView is the list box data source and carries the
        /// RowFilter set by MoveVarListBox, so filtering the view narrows the list.
        /// </summary>
        private DataTable callVariableDataTable;

        public AddTextDialog() : this(string.Empty)
        {
            
        }

        /// <summary>
        /// OK starts enabled only for non-empty text; after that, richTxtBox_TextChanged decides
        /// both OK and Export. Passing showBrowse false hides Export.
        /// </summary>
        public AddTextDialog(string text, bool showBrowse = true)
        {
            InitializeComponent();
            btnOk.Enabled = !string.IsNullOrEmpty(text);
            btnExport.Enabled = false;
            richTxtBox.Text = text;

            btnExport.Visible = showBrowse;

            FileAdded = false;
        }

        public string TextToSpeech => richTxtBox.Text;

        /// <summary>
        /// Export also has DialogResult.OK, so this flag is what tells an Export close apart from
        /// an OK close.
        /// </summary>
        public bool FileAdded { get; set; }

        /// <summary>
        /// Walks back from the caret in three passes: trailing '&gt;' chars, then word chars (see
        /// IsBreakChar), then leading '&lt;' chars. Example: "Hi &lt;&lt;ab&gt;" with the caret at
        /// the end gives "&gt;", then "ab&gt;", then "&lt;&lt;ab&gt;"; with the caret right after
        /// "Hi " it gives "", since a space ends a word.
        /// </summary>
        private string GetTypingWord(TextBoxBase textbox)
        {
            string word = "";
            int index = 1;
            // Each loop tests the index first, so a caret at 0 or a word at the start of the text
            // never reads before the first char.
            while (textbox.SelectionStart - index >= 0 && textbox.Text[textbox.SelectionStart - index] == '>')
            {
                word = textbox.Text[textbox.SelectionStart - index] + word;
                index++;
            }
            while (textbox.SelectionStart - index >= 0 && !IsBreakChar(textbox.Text[textbox.SelectionStart - index]))
            {
                word = textbox.Text[textbox.SelectionStart - index] + word;
                index++;
            }
            while (textbox.SelectionStart - index >= 0 && textbox.Text[textbox.SelectionStart - index] == '<')
            {
                word = textbox.Text[textbox.SelectionStart - index] + word;
                index++;
            }
            return word;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            FileAdded = true;
        }

        /// <summary>
        /// While the list is open, each edit moves and refilters it so it follows the caret and the
        /// growing partial name.
        /// </summary>
        private void richTxtBox_TextChanged(object sender, EventArgs e)
        {
            if (listboxVars.Visible)
            {
                MoveVarListBox(sender);
            }
            // Text made only of whitespace counts as empty and disables both buttons.
            if (!string.IsNullOrEmpty(richTxtBox.Text.Trim()))
            {
                btnOk.Enabled = true;
                btnExport.Enabled = true;
            }
            else
            {
                btnOk.Enabled = false;
                btnExport.Enabled = false;
            }
        }

        private void AddTextDialog_Load(object sender, EventArgs e)
        {
            listboxVars.AutoSize = true;
            callVariables = EntityCollection<CallVariableCollection, CallVariable>.GetAll();

            callVariableDataTable = new DataTable();
            callVariableDataTable.Columns.Add(new DataColumn("name"));
            
            ArrayList arrayList = new ArrayList();
            
            foreach (CallVariable callVariable in callVariables)
            {
                DataRow dataRow = callVariableDataTable.NewRow();
                dataRow[0] = callVariable.Name;
                callVariableDataTable.Rows.Add(dataRow);
                arrayList.Add(callVariable.Name);
            }
            // Only the menu entries are sorted here; the table rows keep collection order, and the
            // list box relies on its own Sorted setting.
            arrayList.Sort();
            
            foreach (string text in arrayList)
            {               
                ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(text);
                toolStripMenuItem.Click += new EventHandler(contextVar_Click);
                contextVariables.Items.Add(toolStripMenuItem);
            }

            listboxVars.DisplayMember = "name";
            listboxVars.Sorted = true;
            listboxVars.DataSource = callVariableDataTable.DefaultView;
        }

        /// <summary>
        /// Inserts the clicked name at the caret of the control the menu was opened on. Example:
        /// "Hi " with caret 3 and item "Name" gives "Hi Name" with caret 3 + 4 = 7.
        /// </summary>
        private void contextVar_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            if (toolStripMenuItem != null)
            {
                ContextMenuStrip contextMenuStrip = toolStripMenuItem.Owner as ContextMenuStrip;
                if (contextMenuStrip != null)
                {
                    Control sourceControl = contextMenuStrip.SourceControl;
                    if (sourceControl is System.Windows.Forms.TextBox)
                    {
                        // The new caret is computed before Text is replaced, because assigning
                        // Text resets the selection.
                        int selectionStart = ((System.Windows.Forms.TextBox)sourceControl).SelectionStart + toolStripMenuItem.Text.Length;
                        sourceControl.Text = sourceControl.Text.Insert(((System.Windows.Forms.TextBox)sourceControl).SelectionStart, toolStripMenuItem.Text);
                        ((System.Windows.Forms.TextBox)sourceControl).SelectionStart = selectionStart;
                        return;
                    }
                    int selectionStart2 = ((RichTextBox)sourceControl).SelectionStart + toolStripMenuItem.Text.Length;
                    sourceControl.Text = sourceControl.Text.Insert(((RichTextBox)sourceControl).SelectionStart, toolStripMenuItem.Text);
                    ((RichTextBox)sourceControl).SelectionStart = selectionStart2;
                }
            }
        }

        /// <summary>
        /// Removes the context menu so a right-click cannot open it over the list, then places the
        /// list and selects its first match.
        /// </summary>
        private void LoadListBox(object sender)
        {
            richTxtBox.ContextMenuStrip = null;
            MoveVarListBox(sender);
            if (listboxVars.Items.Count > 0)
            {
                listboxVars.SelectedIndex = 0;
            }
            listboxVars.Sorted = true;
            listboxVars.Visible = true;
        }

        /// <summary>
        /// The list selection is kept, so callers read SelectedItem after hiding.
        /// </summary>
        private void UnLoadListBox()
        { 
            listboxVars.Visible = false;
            richTxtBox.ContextMenuStrip = contextVariables;
        }

        /// <summary>
        /// Chars below '0' in code order (space, most punctuation, control chars) and both angle
        /// brackets end a word; letters, digits, '_' and other chars from '0' up belong to it.
        /// </summary>
        private static bool IsBreakChar(char testChar) =>
            testChar < '0' || testChar == '>' || testChar == '<';

        /// <summary>
        /// Escapes text for a quoted RowFilter LIKE pattern. The wildcards '*' and '%' and the
        /// brackets are wrapped in brackets so they match literally, and a quote is doubled.
        /// Example: "a%b'c" becomes "a[%]b''c".
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder builder = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '[':
                    case ']':
                    case '*':
                    case '%':
                        builder.Append('[').Append(c).Append(']');
                        break;
                    case '\'':
                        builder.Append("''");
                        break;
                    default:
                        builder.Append(c);
                        break;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Positions the list below the caret line in the coordinates of the text box's parent,
        /// then narrows it to names starting with the partial name.
        /// </summary>
        private void MoveVarListBox(object sender)
        {
            TextBoxBase textbox = sender as TextBoxBase;
            Point point = textbox.GetPositionFromCharIndex(textbox.SelectionStart);
            point.Offset(textbox.Left, textbox.Top + textbox.Font.Height);

            // Flips the list above the caret if it would pass the form's bottom. Example: Height
            // 300, list height 100 and Y 250 give 350 > 300, so Y becomes 250 - 110 = 140.
            if (point.Y + listboxVars.Height > Height)
            {
                point.Y -= listboxVars.Height + 10;
            }

            // In the same way, shifts the list left of the caret if it would pass the right edge.
            if (point.X + listboxVars.Width + 10 > Width)
            {
                point.X -= listboxVars.Width + 10;
            }

            listboxVars.Location = point;
            // This is a prefix match; for example, the partial "<<ab" gives name LIKE '<<ab%'.
            callVariableDataTable.DefaultView.RowFilter = "name LIKE '" + EscapeLikeValue(GetTypingWord(textbox)) + "%'";
        }

        /// <summary>
        /// If the partial name before the caret is a case-insensitive prefix of the chosen name,
        /// the partial is replaced by the name. Otherwise the name is inserted at the caret. Either
        /// way the caret ends just after the name.
        /// </summary>
        private void SelectVariable(string variable, object sender)
        {
            TextBoxBase textbox = sender as TextBoxBase;
            string typingWord = GetTypingWord(textbox);
            if (!string.IsNullOrEmpty(typingWord) && variable.ToLower().StartsWith(typingWord.ToLower()))
            {
                // Example: "Hi <<ab>" with caret 8, partial "<<ab>" (5 chars) and name "<<ab>>" (6
                // chars) give "Hi <<ab>>" with caret 8 + 6 - 5 = 9.
                int selectionStart = textbox.SelectionStart + variable.Length - typingWord.Length;
                string text = textbox.Text.Substring(0, textbox.SelectionStart - typingWord.Length);
                text += variable;
                text += textbox.Text.Substring(textbox.SelectionStart);
                textbox.Text = text;
                textbox.SelectionStart = selectionStart;
                return;
            }
            int selectionStart2 = textbox.SelectionStart + variable.Length;
            textbox.Text = textbox.Text.Insert(textbox.SelectionStart, variable);
            textbox.SelectionStart = selectionStart2;
        }

        /// <summary>
        /// While the list is open, Enter, Up and Down drive the list and are suppressed, so no
        /// newline is typed and the caret stays put; Ctrl+Space toggles the list either way.
        /// </summary>
        private void richTxtBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (listboxVars.Visible)
            {
                if (e.KeyCode == Keys.Return)
                {
                    UnLoadListBox();
                    // Items are normally DataRowView rows of the bound table; any other item falls
                    // back to its ToString.
                    DataRowView drv = listboxVars.SelectedItem as DataRowView;
                    if (listboxVars.SelectedItem != null)
                    {
                        SelectVariable(drv == null ? listboxVars.SelectedItem.ToString() : drv["name"].ToString(), sender);
                    }
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                if (e.KeyCode == Keys.Up)
                {
                    if (listboxVars.SelectedIndex > 0)
                    {
                        listboxVars.SelectedIndex--;
                    }
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }

                if (e.KeyCode == Keys.Down)
                {
                    if (listboxVars.SelectedIndex < listboxVars.Items.Count - 1)
                    {
                        listboxVars.SelectedIndex++;
                    }
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }

                if (e.KeyCode == Keys.Space && e.Control)
                {
                    UnLoadListBox();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }
            }
            else if (e.KeyCode == Keys.Space && e.Control)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                LoadListBox(sender);
            }
        }

        /// <summary>
        /// Hides the list when the editor loses focus, unless the list itself holds focus, so a
        /// double-click on the list can still pick a name.
        /// </summary>
        private void richTxtBox_Leave(object sender, EventArgs e)
        {
            if (listboxVars.Visible && !listboxVars.Focused)
            {
                UnLoadListBox();
            }
        }

        private void listboxVars_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            UnLoadListBox();
            DataRowView drv = listboxVars.SelectedItem as DataRowView;
            if (listboxVars.SelectedItem != null)
            {
                // Always targets the editor, since the sender here is the list box.
                SelectVariable(drv == null ? listboxVars.SelectedItem.ToString() : drv["name"].ToString(), richTxtBox);
            }
        }

        private void richTxtBox_MouseClick(object sender, MouseEventArgs e)
        {
            // A click can move the caret away from the partial name, so it closes the list.
            if (listboxVars.Visible)
            {
                UnLoadListBox();
            }
        }

        /// <summary>
        /// KeyPress fires before the typed char is inserted, so the char before the caret is the
        /// previous keystroke. A second '&lt;' opens the list, and TextChanged refilters with
        /// "&lt;&lt;" once that char lands. A second '&gt;' closes the list and completes the name
        /// on an exact match.
        /// </summary>
        private void richTxtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBoxBase textbox = sender as TextBoxBase;
            if(e.KeyChar == '<' && textbox.SelectionStart > 0 && textbox.Text[textbox.SelectionStart - 1] == '<')
            {
                LoadListBox(sender);
            }

            if (e.KeyChar == '>' && textbox.SelectionStart > 0 && textbox.Text[textbox.SelectionStart - 1] == '>')
            {
                UnLoadListBox();
                if (listboxVars.SelectedItem != null)
                {
                    DataRowView drv = listboxVars.SelectedItem as DataRowView;
                    // With "Hi <<ab>" before the caret the partial is "<<ab>", so only a selected
                    // name equal to "<<ab>>", ignoring case, is taken.
                    string typingWord = GetTypingWord(textbox);
                    if (drv == null)
                    {
                        if (typingWord.ToLower() + ">" == listboxVars.SelectedItem.ToString().ToLower())
                        {
                            SelectVariable(listboxVars.SelectedItem.ToString(), textbox);
                            // Marking the key handled keeps this '>' from being typed, since the
                            // matched name already ends with it.
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (typingWord.ToLower() + ">" == drv["name"].ToString().ToLower())
                    {
                        SelectVariable(drv["name"].ToString(), textbox);
                        e.Handled = true;
                    }
                }
            }
        }
    }
}
