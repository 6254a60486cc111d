/*
 * Edits an SMS template's sender, recipients and body in a dialog, and returns them through the
 * From, To and Body properties. The From box is read-only and is filled from the provider picker
 * behind the browse button. Typing "<<" or pressing Ctrl+Space in the body or To box opens a
 * floating list of call-variable names. That list is filtered by the word left of the caret, and
 * Enter, double-click or a closing ">>" replaces that word with the chosen name. A right-click
 * menu inserts the same names at the caret. The help label shows both rollover hints and a red
 * recipient error, and the error locks the label until the To text validates again.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Syncfusion.Windows.Forms;
using YourSiteExplorer.Properties;
using Elderix.Routing.Workflow.Common;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.Pages;
using jaltaRen.Framework.Common.Collections;

namespace YourSiteExplorer.Dialogs.Ivr
{
	using Resources = YourSiteExplorer.Properties.Resources;
	/// <summary>
	/// OK and Cancel close the form through their DialogResult values, set in InitializeComponent.
	/// </summary>
	public class SMSDialog : Office2007Form
	{
		/// <summary>
		/// The three strings go straight into the boxes. The To box is checked by
		/// txtTo_TextChanged, but From and the body are not.
		/// </summary>
		public SMSDialog(string aFrom, string aTo, string aBody)
		{
			this.InitializeComponent();
			Label obj = this.lblCharacterCount;
			obj.Text = obj.Text + ": " + this.richTxtBody.Text.Length;
			this.txtFrom.Text = aFrom;
			this.txtTo.Text = aTo;
			this.richTxtBody.Text = aBody;
			this.txtFrom.MouseEnter += this.txtFrom_MouseEnter;
			this.txtFrom.MouseLeave += new EventHandler(this.OnMouseLeave);
			this.txtFrom.TextChanged += this.txtFrom_TextChanged;
			this.txtTo.MouseEnter += this.txtTo_MouseEnter;
			this.txtTo.MouseLeave += new EventHandler(this.OnMouseLeave);
			this.txtTo.TextChanged += this.txtTo_TextChanged;
			this.richTxtBody.MouseEnter += this.richTxtBody_MouseEnter;
			this.richTxtBody.MouseLeave += new EventHandler(this.OnMouseLeave);
			this.richTxtBody.MaxLength = Helper.GetMaxSmsCharacters();
		}

		/// <summary>
		/// The From, To and Body properties read the live box text, so they reflect every edit up
		/// to the moment they are read.
		/// </summary>
		public string From
		{
			get
			{
				return this.txtFrom.Text;
			}
		}

		public string To
		{
			get
			{
				return this.txtTo.Text;
			}
		}

		public string Body
		{
			get
			{
				return this.richTxtBody.Text;
			}
		}

		public WorkflowType WorkflowType
		{
			get
			{
				return this.mWorkflowType;
			}
			// Only fills the "<<From>>" placeholder when To is still empty and the type counts as
			// SMS, so recipients the caller passed in are kept. Setting the text also runs the To
			// validation.
			set
			{
				this.mWorkflowType = value;
				if (string.IsNullOrEmpty(this.txtTo.Text) && WorkflowTypeHelper.IsSMSType(this.mWorkflowType))
				{
					this.txtTo.Text = "<<From>>";
				}
			}
		}

		/// <summary>
		/// Walks back from the caret in three stages: any trailing '&gt;' characters, then
		/// characters that are not break characters, then any leading '&lt;' characters. Example:
		/// with "Hi &lt;&lt;Cal" and the caret at 8, the second loop collects "Cal" and stops at
		/// the '&lt;' at index 4. The third loop adds "&lt;&lt;", so the result is "&lt;&lt;Cal".
		/// It returns "" when the caret sits right after a break character.
		/// </summary>
		private string GetTypeingWord(TextBoxBase textbox)
		{
			string text = "";
			int num = 1;
			while (textbox.SelectionStart - num >= 0 && textbox.Text[textbox.SelectionStart - num] == '>')
			{
				text = textbox.Text[textbox.SelectionStart - num] + text;
				num++;
			}
			while (textbox.SelectionStart - num >= 0 && !SMSDialog.IsBreakChar(textbox.Text[textbox.SelectionStart - num]))
			{
				text = textbox.Text[textbox.SelectionStart - num] + text;
				num++;
			}
			while (textbox.SelectionStart - num >= 0 && textbox.Text[textbox.SelectionStart - num] == '<')
			{
				text = textbox.Text[textbox.SelectionStart - num] + text;
				num++;
			}
			return text;
		}

		private void txtFrom_TextChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// An invalid recipient list sets the error, which blocks rollover text until a valid list
		/// clears it. Empty text skips validation entirely.
		/// </summary>
		private void txtTo_TextChanged(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(this.txtTo.Text))
			{
				bool flag = ActivityHelper.CheckForValidSMSRecipients(this.txtTo.Text);
				if (!flag)
				{
					this.setValidationErrorText(Resources.ErrorSMSToRecipientsAreInvalid);
					return;
				}
				if (this.mHasErrors)
				{
					this.mHasErrors = false;
					// Calling the rollover handler directly puts the To help text back in the
					// normal colour once the error flag is cleared.
					this.txtTo_MouseEnter(null, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Sets mHasErrors, which makes setRolloverText and ClearRolloverText return early. The red
		/// error stays until txtTo_TextChanged clears the flag.
		/// </summary>
		private void setValidationErrorText(string aText)
		{
			this.mHasErrors = true;
			this.lblHelpText.ForeColor = Color.Red;
			this.lblHelpText.Text = aText;
		}

		private void richTxtBody_MouseEnter(object sender, EventArgs e)
		{
			this.setRolloverText(Resources.SMSTemplateBodyDescription);
		}

		private void txtFrom_MouseEnter(object sender, EventArgs e)
		{
			this.setRolloverText(Resources.EmailTemplateFromFieldDescription);
		}

		private void txtTo_MouseEnter(object sender, EventArgs e)
		{
			this.setRolloverText(Resources.SMSTemplateToFieldDescription);
		}

		private void SMSDialog_MouseEnter(object sender, EventArgs e)
		{
			this.setRolloverText(Resources.SMSTemplateGeneralDescription);
		}

		private void panelHeader_MouseEnter(object sender, EventArgs e)
		{
			this.setRolloverText(Resources.SMSTemplateGeneralDescription);
		}

		private void tableLayoutPanel1_MouseEnter(object sender, EventArgs e)
		{
			this.setRolloverText(Resources.SMSTemplateGeneralDescription);
		}

		private void OnMouseLeave(object sender, EventArgs e)
		{
			this.ClearRolloverText();
		}

		/// <summary>
		/// The colour is reset here because setValidationErrorText leaves the label red.
		/// </summary>
		private void setRolloverText(string aText)
		{
			if (this.mHasErrors)
			{
				return;
			}
			this.lblHelpText.ForeColor = SystemColors.ControlText;
			this.lblHelpText.Text = aText;
		}

		private void ClearRolloverText()
		{
			if (this.mHasErrors)
			{
				return;
			}
			this.ClearHelpText();
		}

		private void ClearHelpText()
		{
			this.lblHelpText.Text = Resources.SMSTemplateGeneralDescription;
		}

		/// <summary>
		/// All three boxes share this handler. While the list is open, each edit moves it and
		/// refilters it. Only the body updates the count: the text up to the colon is kept and the
		/// length is appended, so "Count: 12" becomes "Count: 13".
		/// </summary>
		private void TxtBody_TextChanged(object sender, EventArgs e)
		{
			TextBoxBase textBoxBase = sender as TextBoxBase;
			if (this.listboxVars.Visible)
			{
				this.MoveVarListBox(sender);
			}
			if (textBoxBase.Name == "richTxtBody")
			{
				int count = this.lblCharacterCount.Text.IndexOf(':');
				this.lblCharacterCount.Text = this.lblCharacterCount.Text.Remove(count) + ": " + textBoxBase.Text.Length.ToString();
			}
		}

		/// <summary>
		/// The DataTable backs the filterable list through its DefaultView. The sorted ArrayList
		/// only orders the context-menu items, and each item gets the shared click handler.
		/// </summary>
		private void SMSDialog_Load(object sender, EventArgs e)
		{
			this.listboxVars.AutoSize = true;
			this.callVariables = CallVariableCollection.GetAll();
			this.callVariableDataTable = new DataTable();
			this.callVariableDataTable.Columns.Add(new DataColumn("name"));
			ArrayList arrayList = new ArrayList();
			foreach (CallVariable callVariable in this.callVariables)
			{
				DataRow dataRow = this.callVariableDataTable.NewRow();
				dataRow[0] = callVariable.Name;
				this.callVariableDataTable.Rows.Add(dataRow);
				arrayList.Add(callVariable.Name);
			}
			arrayList.Sort();
			foreach (object obj in arrayList)
			{
				string text = (string)obj;
				ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(text);
				toolStripMenuItem.Click += this.contextVar_Click;
				this.contextVariables.Items.Add(toolStripMenuItem);
			}
			this.listboxVars.DisplayMember = "name";
			this.listboxVars.Sorted = true;
			this.listboxVars.DataSource = this.callVariableDataTable.DefaultView;
		}

		/// <summary>
		/// Inserts the item text at the caret of the box that opened the menu, then moves the caret
		/// past it. A source that is not a TextBox is cast to RichTextBox, which all three fields
		/// are.
		/// </summary>
		private void contextVar_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
			if (toolStripMenuItem == null)
			{
				return;
			}
			ContextMenuStrip contextMenuStrip = toolStripMenuItem.Owner as ContextMenuStrip;
			if (contextMenuStrip == null)
			{
				return;
			}
			Control sourceControl = contextMenuStrip.SourceControl;
			if (sourceControl is TextBox)
			{
				int selectionStart = ((TextBox)sourceControl).SelectionStart + toolStripMenuItem.Text.Length;
				sourceControl.Text = sourceControl.Text.Insert(((TextBox)sourceControl).SelectionStart, toolStripMenuItem.Text);
				((TextBox)sourceControl).SelectionStart = selectionStart;
				return;
			}
			int selectionStart2 = ((RichTextBox)sourceControl).SelectionStart + toolStripMenuItem.Text.Length;
			sourceControl.Text = sourceControl.Text.Insert(((RichTextBox)sourceControl).SelectionStart, toolStripMenuItem.Text);
			((RichTextBox)sourceControl).SelectionStart = selectionStart2;
		}

		/// <summary>
		/// Context menus are removed while the list is open and restored by UnLoadListBox.
		/// MoveVarListBox runs first, so the first item is chosen from the already filtered view.
		/// The box is remembered for mouse selection, which has no sender box.
		/// </summary>
		private void LoadListBox(object sender)
		{
			this.richTxtBody.ContextMenuStrip = null;
			this.txtFrom.ContextMenuStrip = null;
			this.txtTo.ContextMenuStrip = null;
			this.MoveVarListBox(sender);
			if (this.listboxVars.Items.Count > 0)
			{
				this.listboxVars.SelectedIndex = 0;
			}
			this.currentlySelectedTextBox = (sender as TextBoxBase);
			this.listboxVars.Sorted = true;
			this.listboxVars.Visible = true;
		}

		private void UnLoadListBox()
		{
			this.listboxVars.Visible = false;
			this.richTxtBody.ContextMenuStrip = this.contextVariables;
			this.txtFrom.ContextMenuStrip = this.contextVariables;
			this.txtTo.ContextMenuStrip = this.contextVariables;
		}

		/// <summary>
		/// Any character whose code is below '0' (spaces, most punctuation, control characters), or
		/// an angle bracket, ends a variable word. Characters such as ':' or '@' do not end it.
		/// </summary>
		private static bool IsBreakChar(char testChar)
		{
			return testChar < '0' || testChar == '>' || testChar == '<';
		}

		/// <summary>
		/// Escapes the typed word for a DataView LIKE filter. Wildcard and bracket characters are
		/// wrapped in brackets and quotes are doubled, so "50%" becomes "50[%]" and "O'k" becomes
		/// "O''k".
		/// </summary>
		private static string EscapeLikeValue(string value)
		{
			StringBuilder builder = new StringBuilder();
			foreach (char c in value)
			{
				if (c == '[' || c == ']' || c == '*' || c == '%')
				{
					builder.Append('[').Append(c).Append(']');
				}
				else if (c == '\'')
				{
					builder.Append("''");
				}
				else
				{
					builder.Append(c);
				}
			}
			return builder.ToString();
		}

		private void MoveVarListBox(object sender)
		{
			TextBoxBase textBoxBase = sender as TextBoxBase;
			Point positionFromCharIndex = textBoxBase.GetPositionFromCharIndex(textBoxBase.SelectionStart);
			// GetPositionFromCharIndex is relative to the box, so the box's own offset plus one
			// line height places the list just below the caret line.
			positionFromCharIndex.Offset(textBoxBase.Left, textBoxBase.Top + textBoxBase.Font.Height);
			// The list flips above the caret only when it would run past the form's bottom edge.
			// The X check uses a 10-pixel margin.
			if (positionFromCharIndex.Y + this.listboxVars.Height > base.Height)
			{
				positionFromCharIndex.Y = positionFromCharIndex.Y - this.listboxVars.Height - 10;
			}
			if (positionFromCharIndex.X + this.listboxVars.Width + 10 > base.Width)
			{
				positionFromCharIndex.X = positionFromCharIndex.X - this.listboxVars.Width - 10;
			}
			this.listboxVars.Location = positionFromCharIndex;
			// The filter matches names that start with the current word. An empty word gives "name
			// LIKE '%'", which shows every name.
			this.callVariableDataTable.DefaultView.RowFilter = "name LIKE '" + SMSDialog.EscapeLikeValue(this.GetTypeingWord(textBoxBase)) + "%'";
		}

		/// <summary>
		/// When the variable starts with the typed word (ignoring case), the word is replaced
		/// instead of duplicated. Example: in "Hi &lt;&lt;Ca" with the caret at 7 and variable
		/// "&lt;&lt;Caller&gt;&gt;", the text becomes "Hi &lt;&lt;Caller&gt;&gt;" and the caret
		/// moves to 7 + 10 - 4 = 13. Otherwise the variable is inserted at the caret.
		/// </summary>
		private void SelectVariable(string variable, object sender)
		{
			TextBoxBase textBoxBase = sender as TextBoxBase;
			string typeingWord = this.GetTypeingWord(textBoxBase);
			if (!string.IsNullOrEmpty(typeingWord) && variable.ToLower().StartsWith(typeingWord.ToLower()))
			{
				int num = textBoxBase.SelectionStart + variable.Length - typeingWord.Length;
				string text = textBoxBase.Text.Substring(0, textBoxBase.SelectionStart - typeingWord.Length);
				text += variable;
				text += textBoxBase.Text.Substring(textBoxBase.SelectionStart);
				textBoxBase.Text = text;
				textBoxBase.SelectionStart = num;
				return;
			}
			int num2 = textBoxBase.SelectionStart + variable.Length;
			textBoxBase.Text = textBoxBase.Text.Insert(textBoxBase.SelectionStart, variable);
			textBoxBase.SelectionStart = num2;
		}

		/// <summary>
		/// Only the body and To boxes use this handler. Keys the list handles are suppressed so
		/// they do not also edit the text or move the caret.
		/// </summary>
		private void TxtBody_KeyDown(object sender, KeyEventArgs e)
		{
			if (this.listboxVars.Visible)
			{
				if (e.KeyCode == Keys.Return)
				{
					// Hiding the list first means the TextChanged raised by SelectVariable does
					// not move or refilter it. List items may be bound DataRowViews or plain
					// strings, and both are read.
					this.UnLoadListBox();
					if (this.listboxVars.SelectedItem != null)
					{
						DataRowView dataRowView = this.listboxVars.SelectedItem as DataRowView;
						this.SelectVariable((dataRowView == null) ? this.listboxVars.SelectedItem.ToString() : dataRowView["name"].ToString(), sender);
					}
					e.Handled = true;
					e.SuppressKeyPress = true;
				}
				if (e.KeyCode == Keys.Up)
				{
					if (this.listboxVars.SelectedIndex > 0)
					{
						this.listboxVars.SelectedIndex--;
					}
					e.Handled = true;
					e.SuppressKeyPress = true;
				}
				if (e.KeyCode == Keys.Down)
				{
					if (this.listboxVars.SelectedIndex < this.listboxVars.Items.Count - 1)
					{
						this.listboxVars.SelectedIndex++;
					}
					e.Handled = true;
					e.SuppressKeyPress = true;
				}
				if (e.KeyCode == Keys.Space && e.Control)
				{
					this.UnLoadListBox();
					e.Handled = true;
					e.SuppressKeyPress = true;
					return;
				}
			}
			else if (e.KeyCode == Keys.Space && e.Control)
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
				this.LoadListBox(sender);
			}
		}

		/// <summary>
		/// Focus moving into the list itself keeps it open. Any other departure closes it and
		/// restores the context menus.
		/// </summary>
		private void richTxtBody_Leave(object sender, EventArgs e)
		{
			if (this.listboxVars.Visible && !this.listboxVars.Focused)
			{
				this.UnLoadListBox();
			}
		}

		/// <summary>
		/// The list raises this event, so the remembered box is the one that receives the name and
		/// regains focus.
		/// </summary>
		private void listboxVars_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			this.UnLoadListBox();
			if (this.listboxVars.SelectedItem != null)
			{
				DataRowView dataRowView = this.listboxVars.SelectedItem as DataRowView;
				this.SelectVariable((dataRowView == null) ? this.listboxVars.SelectedItem.ToString() : dataRowView["name"].ToString(), this.currentlySelectedTextBox);
			}
			this.currentlySelectedTextBox.Focus();
		}

		/// <summary>
		/// Sends focus back to the text box, so typing and arrow keys keep reaching
		/// TxtBody_KeyDown.
		/// </summary>
		private void listboxVars_MouseClick(object sender, MouseEventArgs e)
		{
			this.currentlySelectedTextBox.Focus();
		}

		private void richTxtBody_MouseClick(object sender, MouseEventArgs e)
		{
			if (this.listboxVars.Visible)
			{
				this.UnLoadListBox();
			}
		}

		/// <summary>
		/// KeyPress runs before the character is inserted, so the caret still sits after the
		/// previous character.
		/// </summary>
		private void TxtBody_KeyPress(object sender, KeyPressEventArgs e)
		{
			TextBoxBase textBoxBase = sender as TextBoxBase;
			// A second '<' opens the list, and the TextChanged caused by inserting it then
			// refilters the list.
			if (e.KeyChar == '<' && textBoxBase.SelectionStart > 0 && textBoxBase.Text[textBoxBase.SelectionStart - 1] == '<')
			{
				this.LoadListBox(sender);
			}
			if (e.KeyChar == '>' && textBoxBase.SelectionStart > 0 && textBoxBase.Text[textBoxBase.SelectionStart - 1] == '>')
			{
				this.UnLoadListBox();
				if (this.listboxVars.SelectedItem != null)
				{
					DataRowView dataRowView = this.listboxVars.SelectedItem as DataRowView;
					string typeingWord = this.GetTypeingWord(textBoxBase);
					if (dataRowView == null)
					{
						// On a second '>', the word so far plus this key must equal the selected
						// name. For example, "<<Cal>" plus '>' matches an entry "<<Cal>>".
						// Handling the key stops a third '>' from being added after the
						// replacement.
						if (typeingWord.ToLower() + ">" == this.listboxVars.SelectedItem.ToString().ToLower())
						{
							this.SelectVariable(this.listboxVars.SelectedItem.ToString(), textBoxBase);
							e.Handled = true;
						}
					}
					else if (typeingWord.ToLower() + ">" == dataRowView["name"].ToString().ToLower())
					{
						this.SelectVariable(dataRowView["name"].ToString(), textBoxBase);
						e.Handled = true;
					}
				}
			}
			// This is the Ctrl+V character. If the clipboard holds no plain text, the paste is
			// undone, so the box does not keep non-text content.
			if (e.KeyChar == '\u0016')
			{
				IDataObject dataObject = Clipboard.GetDataObject();
				if (dataObject != null && !dataObject.GetDataPresent(DataFormats.Text))
				{
					textBoxBase.Undo();
				}
			}
		}

		private void txtFrom_MouseClick(object sender, MouseEventArgs e)
		{
			if (this.listboxVars.Visible)
			{
				this.UnLoadListBox();
			}
		}

		private void txtTo_MouseClick(object sender, MouseEventArgs e)
		{
			if (this.listboxVars.Visible)
			{
				this.UnLoadListBox();
			}
		}

		private void txtFrom_Leave(object sender, EventArgs e)
		{
			if (this.listboxVars.Visible && !this.listboxVars.Focused)
			{
				this.UnLoadListBox();
			}
		}

		private void txtTo_Leave(object sender, EventArgs e)
		{
			if (this.listboxVars.Visible && !this.listboxVars.Focused)
			{
				this.UnLoadListBox();
			}
		}

		/// <summary>
		/// Single-select provider picker. On OK, From becomes the provider's "PhoneNumber" value
		/// followed by the provider name in brackets. Cancel leaves From unchanged.
		/// </summary>
		private void btnBrowse_Click(object sender, EventArgs e)
		{
			using (BrowseEntityCollectionDialog browseEntityCollectionDialog = new BrowseEntityCollectionDialog(Resources.SelectSmsProviderTitle, new string[]
			{
				jaltaRen.Configuration.BusinessObjects.SmsProvider.Properties.Name.FieldName
			}, false, false, false, null, null, false, null))
			{
				SmsProvider entity = SmsProvider.New();
				browseEntityCollectionDialog.SetDataSource<SmsProviderCollection, SmsProvider>(entity, new SmsProviderCollection());
				browseEntityCollectionDialog.GroupingFilteredpagedList.AllowMultiSelect = false;
				if (browseEntityCollectionDialog.ShowDialog() == DialogResult.OK)
				{
					SmsProvider smsProvider = (SmsProvider)browseEntityCollectionDialog.GetSelectedRecord();
					string value = jaltaRen.Configuration.BusinessObjects.ProviderInfo.ProviderInfoUtil.GetValueFor(smsProvider.ProviderInfo, "PhoneNumber");
					this.txtFrom.Text = string.Format("{0} ({1})", value, smsProvider.Name);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls, applies layout and text from resources, and wires the events. The
		/// body and To boxes get the key handlers, while the read-only From box only gets click,
		/// leave and text-change handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(SMSDialog));
			this.openAttachmentFile = new System.Windows.Forms.OpenFileDialog();
			this.lblHelpText = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.listboxVars = new System.Windows.Forms.ListBox();
			this.richTxtBody = new System.Windows.Forms.RichTextBox();
			this.contextVariables = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.panelHeader = new System.Windows.Forms.Panel();
			this.headerTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.txtFrom = new System.Windows.Forms.RichTextBox();
			this.txtTo = new System.Windows.Forms.RichTextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.btnOk = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.lblCharacterCount = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panelHeader.SuspendLayout();
			this.headerTableLayoutPanel.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.lblHelpText, "lblHelpText");
			this.lblHelpText.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblHelpText.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblHelpText.Name = "lblHelpText";
			this.tableLayoutPanel1.SetColumnSpan(this.panel1, 3);
			this.panel1.Controls.Add(this.listboxVars);
			this.panel1.Controls.Add(this.richTxtBody);
			this.panel1.Controls.Add(this.panelHeader);
			this.panel1.Cursor = System.Windows.Forms.Cursors.Default;
			componentResourceManager.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.listboxVars.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listboxVars.Cursor = System.Windows.Forms.Cursors.Default;
			componentResourceManager.ApplyResources(this.listboxVars, "listboxVars");
			this.listboxVars.FormattingEnabled = true;
			this.listboxVars.Items.AddRange(new object[]
			{
				componentResourceManager.GetString("listboxVars.Items"),
				componentResourceManager.GetString("listboxVars.Items1"),
				componentResourceManager.GetString("listboxVars.Items2"),
				componentResourceManager.GetString("listboxVars.Items3"),
				componentResourceManager.GetString("listboxVars.Items4"),
				componentResourceManager.GetString("listboxVars.Items5"),
				componentResourceManager.GetString("listboxVars.Items6"),
				componentResourceManager.GetString("listboxVars.Items7"),
				componentResourceManager.GetString("listboxVars.Items8"),
				componentResourceManager.GetString("listboxVars.Items9"),
				componentResourceManager.GetString("listboxVars.Items10"),
				componentResourceManager.GetString("listboxVars.Items11"),
				componentResourceManager.GetString("listboxVars.Items12")
			});
			this.listboxVars.Name = "listboxVars";
			this.listboxVars.Sorted = true;
			this.listboxVars.TabStop = false;
			this.listboxVars.MouseClick += this.listboxVars_MouseClick;
			this.listboxVars.MouseDoubleClick += this.listboxVars_MouseDoubleClick;
			this.richTxtBody.ContextMenuStrip = this.contextVariables;
			this.richTxtBody.Cursor = System.Windows.Forms.Cursors.IBeam;
			componentResourceManager.ApplyResources(this.richTxtBody, "richTxtBody");
			this.richTxtBody.Name = "richTxtBody";
			this.richTxtBody.MouseClick += this.richTxtBody_MouseClick;
			this.richTxtBody.TextChanged += this.TxtBody_TextChanged;
			this.richTxtBody.KeyDown += this.TxtBody_KeyDown;
			this.richTxtBody.KeyPress += this.TxtBody_KeyPress;
			this.richTxtBody.Leave += this.richTxtBody_Leave;
			componentResourceManager.ApplyResources(this.contextVariables, "contextVariables");
			this.contextVariables.Name = "contextVariables";
			this.panelHeader.BackColor = System.Drawing.Color.Transparent;
			this.panelHeader.Controls.Add(this.headerTableLayoutPanel);
			this.panelHeader.Cursor = System.Windows.Forms.Cursors.Default;
			componentResourceManager.ApplyResources(this.panelHeader, "panelHeader");
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.MouseEnter += this.panelHeader_MouseEnter;
			componentResourceManager.ApplyResources(this.headerTableLayoutPanel, "headerTableLayoutPanel");
			this.headerTableLayoutPanel.Controls.Add(this.txtFrom, 1, 0);
			this.headerTableLayoutPanel.Controls.Add(this.txtTo, 1, 1);
			this.headerTableLayoutPanel.Controls.Add(this.btnBrowse, 4, 0);
			this.headerTableLayoutPanel.Controls.Add(this.panel2, 0, 1);
			this.headerTableLayoutPanel.Controls.Add(this.panel3, 0, 0);
			this.headerTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
			this.headerTableLayoutPanel.Name = "headerTableLayoutPanel";
			this.headerTableLayoutPanel.SetColumnSpan(this.txtFrom, 3);
			this.txtFrom.ContextMenuStrip = this.contextVariables;
			this.txtFrom.Cursor = System.Windows.Forms.Cursors.IBeam;
			componentResourceManager.ApplyResources(this.txtFrom, "txtFrom");
			this.txtFrom.Name = "txtFrom";
			this.txtFrom.ReadOnly = true;
			this.txtFrom.MouseClick += this.txtFrom_MouseClick;
			this.txtFrom.TextChanged += this.TxtBody_TextChanged;
			this.txtFrom.Leave += this.txtFrom_Leave;
			this.headerTableLayoutPanel.SetColumnSpan(this.txtTo, 4);
			this.txtTo.ContextMenuStrip = this.contextVariables;
			this.txtTo.Cursor = System.Windows.Forms.Cursors.IBeam;
			componentResourceManager.ApplyResources(this.txtTo, "txtTo");
			this.txtTo.Name = "txtTo";
			this.txtTo.MouseClick += this.txtTo_MouseClick;
			this.txtTo.TextChanged += this.TxtBody_TextChanged;
			this.txtTo.KeyDown += this.TxtBody_KeyDown;
			this.txtTo.KeyPress += this.TxtBody_KeyPress;
			this.txtTo.Leave += this.txtTo_Leave;
			this.btnBrowse.Cursor = System.Windows.Forms.Cursors.Default;
			componentResourceManager.ApplyResources(this.btnBrowse, "btnBrowse");
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += this.btnBrowse_Click;
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			componentResourceManager.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.btnOk, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblHelpText, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblCharacterCount, 2, 1);
			this.tableLayoutPanel1.Cursor = System.Windows.Forms.Cursors.Default;
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.MouseEnter += this.tableLayoutPanel1_MouseEnter;
			componentResourceManager.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Cursor = System.Windows.Forms.Cursors.Default;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Name = "btnOk";
			this.btnOk.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Blue;
			this.btnOk.Values.Text = componentResourceManager.GetString("btnOk.Values.Text");
			componentResourceManager.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Default;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Blue;
			this.btnCancel.Values.Text = componentResourceManager.GetString("btnCancel.Values.Text");
			componentResourceManager.ApplyResources(this.lblCharacterCount, "lblCharacterCount");
			this.lblCharacterCount.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblCharacterCount.Name = "lblCharacterCount";
			this.panel2.Controls.Add(this.label1);
			componentResourceManager.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			componentResourceManager.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.panel3.Controls.Add(this.label2);
			componentResourceManager.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			componentResourceManager.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.tableLayoutPanel1);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "SMSDialog";
			base.UseOffice2007SchemeBackColor = true;
			this.Load += this.SMSDialog_Load;
			this.MouseEnter += this.SMSDialog_MouseEnter;
			this.panel1.ResumeLayout(false);
			this.panelHeader.ResumeLayout(false);
			this.headerTableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Set by a recipient error and cleared only when the To text validates again. While set,
		/// it keeps the help label from changing.
		/// </summary>
		private bool mHasErrors;

		private CallVariableCollection callVariables;

		/// <summary>
		/// Holds one "name" row per call variable. Its DefaultView is the list's data source and is
		/// refiltered on each caret move while the list is open.
		/// </summary>
		private DataTable callVariableDataTable;

		/// <summary>
		/// The box that last opened the list, used by the list's mouse handlers, which do not get
		/// the box as their sender.
		/// </summary>
		private TextBoxBase currentlySelectedTextBox;

		private WorkflowType mWorkflowType;

		private IContainer components;

		private OpenFileDialog openAttachmentFile;

		private Label lblHelpText;

		private Panel panel1;

		private TableLayoutPanel tableLayoutPanel1;

		private ComponentFactory.Krypton.Toolkit.KryptonButton btnOk;

		private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;

		private Label lblCharacterCount;

		private ListBox listboxVars;

		private RichTextBox richTxtBody;

		private ContextMenuStrip contextVariables;

		private Panel panelHeader;

		private TableLayoutPanel headerTableLayoutPanel;

		private RichTextBox txtFrom;

		private RichTextBox txtTo;

		private Button btnBrowse;

		private Panel panel2;

		private Label label1;

		private Panel panel3;

		private Label label2;
	}
}
