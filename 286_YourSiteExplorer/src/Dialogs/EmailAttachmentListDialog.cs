using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using jaltaRen.Application.Data;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Collections;
using Syncfusion.Windows.Forms;
using static jaltaRen.Framework.Common.Collections.CollectionUtil;

namespace YourSiteExplorer.Dialogs
{
	public partial class EmailAttachmentListDialog : Office2007Form
	{
		private CallVariableCollection callVariables;
		private DataTable callVariableDataTable;
		private TextBoxBase currentlySelectedTextBox;
		[Browsable(true)][DefaultValue(false)]
		public bool HighlightTopRow = false;

		public void HideUpDownArrows()
		{
			buttonDown.Visible = false;
			buttonUp.Visible = false;
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public EmailAttachmentListDialog()
		{
			InitializeComponent();
			Format = DialogFormat.Email;
			this.DialogResult = DialogResult.Cancel;	// Default mode - cancel out.
			AddButton.Enabled = false;	// Disable this button until the user puts text in the edit control.
		}

		/// <summary>
		/// Simple property for accessing the Message text.
		/// </summary>
		[Browsable(false)]
		public string Message
		{
			set { MessageLabel.Text = value; }
			get { return MessageLabel.Text; }
		}

		

		/// <summary>
		/// Sets the format to Email or whatever else is needed.
		/// </summary>
		public DialogFormat Format { set; get; }

		/// <summary>
		/// Simple inline class for returning the list of data in the dialog.
		/// </summary>
		/// <returns>ListBox control.</returns>
		public ListBox GetList()
		{
			return List;
		}

		///
		/// Simple method for adding strings to the list.
		/// 
		public void AddToList(string filePath)
		{
			List.Items.Add(filePath);
		}


		/// <summary>
		/// Called when the user hits the 'Up' arrow button.  It will swap the currently selected 
		/// item with the item above it - so long as there is an item above it.
		/// </summary>
		/// <param name="sender">Button who called this event.</param>
		/// <param name="e">Standard empty arguments.</param>
		private void OnUpClick(object sender, EventArgs e)
		{
			int index = List.SelectedIndex;
			if (index < 1) return;	// Invalid swap - no action needed.
			SwapListValues(index - 1, index);
		}

		/// <summary>
		/// Called when the user hits the 'Down' arrow button.  It will swap the currently selected 
		/// item with the item below it - so long as there is an item below it.
		/// </summary>
		/// <param name="sender">Button who called this event.</param>
		/// <param name="e">Standard empty args.</param>
		private void OnDownClick(object sender, EventArgs e)
		{
			int index = List.SelectedIndex;
			if (index == List.Items.Count - 1 || index < 0) return; // Invalid swap - no action needed.
			SwapListValues(index + 1, index);
		}

		/// <summary>
		/// Text is split on ';', so one entry can add several items; empty pieces such as those
		/// from "a;;b;" are skipped, and the box is then cleared.
		/// </summary>
		private void AddAttachementInList()
		{
			var addedEmailList = NewValue.Text.Split(';').Where(s => !s.IsNullOrEmpty());
			addedEmailList.ForEach(s =>
				{
					List.Items.Add(s);
				});
			NewValue.Text = string.Empty;
		}
		/// <summary>
		/// Called when the user hits 'Add'.  This will add the text in the NewValue edit control
		/// to the ListBox control.
		/// </summary>
		/// <param name="sender">Button who called this event.</param>
		/// <param name="e">Standard empty args.</param>
		private void OnAddClick(object sender, EventArgs e)
		{
			AddAttachementInList();
		}

		/// <summary>
		/// Called when the user clicks 'Delete'.  Any items in the ListBox which are selected 
		/// will be deleted from the list.  W00t.
		/// </summary>
		/// <param name="sender">Button who called this event.</param>
		/// <param name="e">Standard empty args.</param>
		private void OnRemoveClick(object sender, EventArgs e)
		{
			// The selection is copied first, because removing items while enumerating
			// SelectedItems would change that collection during the loop.
			var toRemove = List.SelectedItems.Cast<Object>().ToList();
			foreach (var item in toRemove)
				List.Items.Remove(item);
		}

		/// <summary>
		/// Owner-draws the ListBox items.  When HighlightTopRow is set, the top item
		/// is drawn in bold.
		/// </summary>
		/// <param name="sender">Sender is the ListBox control.</param>
		/// <param name="e">DrawItemEventArgs allow us to paint the ListBox items.</param>
		private void OnDraw(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			e.DrawFocusRectangle();

			// Index -1 is passed when the list is empty; only the background and focus rectangle
			// are drawn then.
			if (e.Index == -1) return;

			Brush myBrush = Brushes.Black;
			Font myFont = e.Font;
			if (e.Index == 0 && HighlightTopRow)
			{
				myBrush = Brushes.Black;
				myFont = new Font(e.Font.Name, e.Font.Size, FontStyle.Bold);
			}

			e.Graphics.DrawString(((ListBox)sender).Items[e.Index].ToString(), myFont, myBrush, e.Bounds, System.Drawing.StringFormat.GenericTypographic);
			if (myFont != e.Font) myFont.Dispose();
		}

		/// <summary>
		/// Simple helper method that will swap two indexes, and change the focus.
		/// 
		/// Used for the 'Up' and 'Down' buttons.
		/// </summary>
		/// <param name="index1">First Index to swap.</param>
		/// <param name="index2">Second Index to swap.</param>
		private void SwapListValues(int index1, int index2)
		{
			object value = List.Items[index1];
			List.Items[index1] = List.Items[index2];
			List.Items[index2] = value;

			// Clearing the selection before setting it again makes sure the selection change is
			// raised and the swapped item is shown selected, even when the index is the same as
			// before.
			List.SelectedIndex = -1;
			List.SelectedIndex = index1;
		}

		internal void AddItems(IEnumerable<object> emailAddresses)
		{
			List.Items.AddRange(emailAddresses.ToArray());
		}

		#region Event Handlers
		

		/// <summary>
		/// Called when the user clicks 'Cancel'.  This will just close this dialog - any
		/// changes made should be discarded.
		/// </summary>
		/// <param name="sender">Button who called this event.</param>
		/// <param name="e">Standard, empty args.</param>
		private void OnCancelClick(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Called when the user clicks 'Ok'.  Simply closes the form, leaving all 
		/// of the ListBox data intact.
		/// </summary>
		/// <param name="sender">Button who called this event.</param>
		/// <param name="e">Standard, empty args.</param>
		private void OnOkClick(object sender, EventArgs e)
		{
			Close();
		}



		private void PullFromMediaServerButton_Click(object sender, EventArgs e)
		{

		}

		#endregion

		private void NewValue_KeyDown(object sender, KeyEventArgs e)
		{
			// While the autocomplete list is open, Return, Up and Down are taken over to drive the
			// list and are suppressed so the text box does not act on them.
			if (listboxVars.Visible)
			{
				if (e.KeyCode == Keys.Return)
				{
					UnLoadListBox();
					// UnLoadListBox only hides the list, so its selection is still there to read
					// afterwards.
					if (listboxVars.SelectedItem != null)
					{
						var selectedRow = listboxVars.SelectedItem as DataRowView;
						SelectVariable(selectedRow == null ? listboxVars.SelectedItem.ToString() : selectedRow["name"].ToString(), sender);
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
				}
			}
			else
			{
				// Ctrl+Space opens the list at the caret without typing "<<" first.
				if (e.KeyCode == Keys.Space && e.Control)
				{
					e.Handled = true;
					e.SuppressKeyPress = true;
					LoadListBox(sender);
				}
			}
		}

		private void List_SelectedValueChanged(object sender, EventArgs e)
		{
			RemoveButton.Enabled = List.SelectedItem != null;
		}

		/// <summary>
		/// Fills two views of the call variables: a DataTable that feeds the filterable
		/// autocomplete list, and a sorted context menu. Binding DataSource replaces the
		/// placeholder items set by the designer.
		/// </summary>
		private void EmailAttachmentListDialog_Load(object sender, EventArgs e)
		{
			listboxVars.AutoSize = true;
			callVariables = EntityCollection<CallVariableCollection, CallVariable>.GetAll();
			callVariableDataTable = new DataTable();
			callVariableDataTable.Columns.Add(new DataColumn("name"));
			ArrayList contextVarsStrings = new ArrayList();
			foreach (CallVariable cv in callVariables)
			{
				var nextRow = callVariableDataTable.NewRow();
				nextRow[0] = cv.Name;
				callVariableDataTable.Rows.Add(nextRow);
				contextVarsStrings.Add(cv.Name);
			}
			contextVarsStrings.Sort();
			foreach (string contextVar in contextVarsStrings)
			{
				ToolStripMenuItem menuItem = new ToolStripMenuItem(contextVar);
				menuItem.Click += contextVar_Click;
				contextVariables.Items.Add(menuItem);
			}

			listboxVars.DisplayMember = "name";
			listboxVars.Sorted = true;
			listboxVars.DataSource = callVariableDataTable.DefaultView;
		}

		/// <summary>
		/// Inserts the menu text at the caret of whichever control opened the menu and puts the
		/// caret after the inserted text. Any control other than a TextBox is treated as a
		/// RichTextBox.
		/// </summary>
		private void contextVar_Click(object sender, EventArgs e)
		{
			var menuItem = sender as ToolStripMenuItem;
			if (menuItem != null)
			{
				ContextMenuStrip containerMenu = menuItem.Owner as ContextMenuStrip;
				if (containerMenu != null)
				{
					Control containerControl = containerMenu.SourceControl;
					int newCursorPosition;
					if (containerControl is TextBox)
					{
						newCursorPosition = ((TextBox)containerControl).SelectionStart + menuItem.Text.Length;
						containerControl.Text = containerControl.Text.Insert(((TextBox)containerControl).SelectionStart, menuItem.Text);

						((TextBox)containerControl).SelectionStart = newCursorPosition;
					}
					else
					{
						newCursorPosition = ((RichTextBox)containerControl).SelectionStart + menuItem.Text.Length;
						containerControl.Text = containerControl.Text.Insert(((RichTextBox)containerControl).SelectionStart, menuItem.Text);

						((RichTextBox)containerControl).SelectionStart = newCursorPosition;
					}

				}
			}
		}

		/// <summary>
		/// Cancelling the file dialog adds nothing.
		/// </summary>
		private void btnBrowse_Click(object sender, EventArgs e)
		{
			openAttachmentFile.Multiselect = true;
			if (openAttachmentFile.ShowDialog() != DialogResult.OK) return;
			var strs = openAttachmentFile.FileNames.Where(filepath => !filepath.IsNullOrEmpty());
			foreach (var str in strs)
				List.Items.Add(str);

		}

		/// <summary>
		/// The menu is shown over the variable button but owned by NewValue, so contextVar_Click
		/// inserts into NewValue.
		/// </summary>
		private void btnAttachmentsVariable_Click(object sender, EventArgs e)
		{
			NewValue.ContextMenuStrip = contextVariables;
			NewValue.ContextMenuStrip.Show(NewValue, btnAttachmentsVariable.Bounds.X - NewValue.Bounds.X, btnAttachmentsVariable.Bounds.Y - NewValue.Bounds.Y);
		}

		private void LoadListBox(object sender)
		{
			// Detaching the context menu while the autocomplete list is open keeps a right-click
			// from showing it at the same time; UnLoadListBox puts it back.
			NewValue.ContextMenuStrip = null;
			MoveVarListBox(sender);
			if (listboxVars.Items.Count > 0)
			{
				listboxVars.SelectedIndex = 0;
			}

			currentlySelectedTextBox = sender as TextBoxBase;
			listboxVars.Sorted = true;
			listboxVars.Visible = true;
		}

		private void UnLoadListBox()
		{
			listboxVars.Visible = false;
			NewValue.ContextMenuStrip = contextVariables;
		}

		private void MoveVarListBox(object sender)
		{
			var textBox = sender as TextBoxBase;
			var position = textBox.GetPositionFromCharIndex(textBox.SelectionStart);
			position.Offset(textBox.Left, textBox.Top + textBox.Font.Height);
			// If the list would run past the bottom of the form, it is moved above the caret
			// instead; likewise it is shifted left when it would run past the right edge.
			if (position.Y + listboxVars.Height > this.Height)
			{
				position.Y = position.Y - listboxVars.Height - 10;
			}

			if (position.X + listboxVars.Width + 10 > this.Width)
			{
				position.X = position.X - listboxVars.Width - 10;
			}
			listboxVars.Location = position;
			// The typed fragment is spliced into a DataView RowFilter LIKE pattern, so it must be
			// escaped first; typing "<<a'b" would otherwise break the filter expression with an
			// unbalanced quote.
			callVariableDataTable.DefaultView.RowFilter = "name LIKE '" + EscapeRowFilterValue(GetTypeingWord(textBox)) + "%'";
		}

		private static string EscapeRowFilterValue(string value)
		{
			var builder = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				// In a RowFilter LIKE pattern, '*' and '%' are wildcards and brackets delimit
				// literals, so each is wrapped in brackets to match literally; a single quote is
				// doubled because the pattern sits inside quotes.
				if (c == '[' || c == ']' || c == '*' || c == '%')
					builder.Append('[').Append(c).Append(']');
				else if (c == '\'')
					builder.Append("''");
				else
					builder.Append(c);
			}
			return builder.ToString();
		}

		/// <summary>
		/// Walks backwards from the caret: first any trailing '&gt;' characters, then the word body
		/// up to a break character, then any leading '&lt;' characters. With text "a &lt;&lt;Cal"
		/// and the caret at the end, this returns "&lt;&lt;Cal". Returns an empty string when the
		/// caret is at position 0.
		/// </summary>
		private string GetTypeingWord(System.Windows.Forms.TextBoxBase textbox)
		{
			string word = "";
			int i = 1;
			while (textbox.SelectionStart - i >= 0 && (textbox.Text[textbox.SelectionStart - i]) == '>')
			{
				word = textbox.Text[textbox.SelectionStart - i] + word;
				i++;
			}

			while (textbox.SelectionStart - i >= 0 && (!IsBreakChar(textbox.Text[textbox.SelectionStart - i])))
			{
				word = textbox.Text[textbox.SelectionStart - i] + word;
				i++;
			}

			while (textbox.SelectionStart - i >= 0 && (textbox.Text[textbox.SelectionStart - i] == '<'))
			{
				word = textbox.Text[textbox.SelectionStart - i] + word;
				i++;
			}

			return word;
		}

		private static bool IsBreakChar(char testChar)
		{
			bool retValue = false;
			// Every character below '0' counts as a break, which covers space, punctuation such as
			// ';' and '/', and control characters; letters, digits and characters above '0' do
			// not.
			if (testChar < '0') retValue = true;
			if (testChar == '>') retValue = true;
			if (testChar == '<') retValue = true;
			return retValue;
		}

		/// <summary>
		/// A click moves focus to the list, so focus is returned to the text box to keep the
		/// keyboard handling in NewValue_KeyDown working.
		/// </summary>
		private void listboxVars_MouseClick(object sender, MouseEventArgs e)
		{
			currentlySelectedTextBox.Focus();
		}

		private void listboxVars_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			UnLoadListBox();
			if (listboxVars.SelectedItem != null)
			{
				var selectedRow = listboxVars.SelectedItem as DataRowView;
				SelectVariable(selectedRow == null ? listboxVars.SelectedItem.ToString() : selectedRow["name"].ToString(), currentlySelectedTextBox);
			}
			currentlySelectedTextBox.Focus();
		}

		private void SelectVariable(string variable, object sender)
		{
			TextBoxBase textBox = sender as TextBoxBase;
			string variableSearchWord = GetTypeingWord(textBox);
			// The comparison is case-insensitive, so a fragment typed in a different case is still
			// replaced by the variable's exact spelling.
			if (!String.IsNullOrEmpty(variableSearchWord) && variable.ToLower().StartsWith(variableSearchWord.ToLower()))
			{
				// Replaces the typed fragment rather than inserting after it. With text "x<<Ca"
				// (caret 5), fragment "<<Ca" and variable "<<CallerName>>", the result is
				// "x<<CallerName>>" and the caret moves to 5 + 14 - 4 = 15, just after the
				// inserted name.
				var newCursorPosition = textBox.SelectionStart + variable.Length - variableSearchWord.Length;
				string newText = textBox.Text.Substring(0, textBox.SelectionStart - variableSearchWord.Length);
				newText += variable;
				newText += textBox.Text.Substring(textBox.SelectionStart);
				textBox.Text = newText;
				textBox.SelectionStart = newCursorPosition;
			}
			else
			{
				var newCursorPosition = textBox.SelectionStart + variable.Length;
				textBox.Text = textBox.Text.Insert(textBox.SelectionStart, variable);
				textBox.SelectionStart = newCursorPosition;
			}
		}

		private void NewValue_TextChanged(object sender, EventArgs e)
		{
			// Add is enabled only while there is text, and an open autocomplete list is moved and
			// refiltered as the word changes.
			AddButton.Enabled = !NewValue.Text.IsNullOrEmpty();
			if (listboxVars.Visible)
			{
				MoveVarListBox(sender);
			}
		}

		private void NewValue_MouseClick(object sender, MouseEventArgs e)
		{
			NewValue.ContextMenuStrip = contextVariables;
		}

		private void NewValue_KeyPress(object sender, KeyPressEventArgs e)
		{
			TextBoxBase textBox = sender as TextBoxBase;
			// A second consecutive '<' opens the autocomplete list. KeyPress fires before the
			// character is inserted, so the check looks at the character already left of the
			// caret.
			if (e.KeyChar == '<')
			{
				if (textBox.SelectionStart > 0 && textBox.Text[textBox.SelectionStart - 1] == '<')
				{
					LoadListBox(sender);
				}
			}

			if (e.KeyChar == '>')
			{
				// A second consecutive '>' closes the list. The selection is applied only when the
				// typed word plus this '>' equals the selected name exactly; in that case the
				// keystroke is swallowed so the '>' is not doubled.
				if (textBox.SelectionStart > 0 && textBox.Text[textBox.SelectionStart - 1] == '>')
				{
					UnLoadListBox();
					if (listboxVars.SelectedItem != null)
					{
						var selectedRow = listboxVars.SelectedItem as DataRowView;
						string varName = GetTypeingWord(textBox);
						if (selectedRow == null)
						{
							if ((varName.ToLower() + ">") == listboxVars.SelectedItem.ToString().ToLower())
							{
								SelectVariable(listboxVars.SelectedItem.ToString(), textBox);
								e.Handled = true;
							}
						}
						else if ((varName.ToLower() + ">") == selectedRow["name"].ToString().ToLower())
						{
							SelectVariable(selectedRow["name"].ToString(), textBox);
							e.Handled = true;
						}
					}
				}
			}
		}

		public enum DialogFormat
		{
			Email = 0,
			IPAddress = 1,
		}
	}

}
