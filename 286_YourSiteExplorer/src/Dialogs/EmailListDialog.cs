/*
 * Lets a user build an ordered list of email addresses, IP addresses or DNS names, or absolute
 * URIs, with Format choosing which rules apply. Typing restarts a one-second timer, and its
 * Elapsed handler runs ValidateInput on the UI thread to set the error icon and enable Add. Add or
 * Return appends the text only when validation passes and the text is not empty. The up and down
 * buttons swap neighbouring rows, and Remove deletes every selected row. Callers fill the list
 * through AddItems and read it back through GetList.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.RegularExpressions;
using System.Timers;
using System.Windows.Forms;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using static jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
using Syncfusion.Windows.Forms;
using System.Drawing;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Dialogs
{
	public partial class EmailListDialog : Office2007Form
	{
		/// <summary>
		/// Every text change stops and restarts this timer, so validation first runs one second
		/// after the last keystroke.
		/// </summary>
		readonly System.Timers.Timer timer = null;
		/// <summary>
		/// Set only by the QueueBase constructor; the pull handler reads its MediaServerRefId.
		/// </summary>
		private QueueBase mCurrentQueue;

		#region Constructors
		public void HideUpDownArrows()
		{
			buttonDown.Visible = false;
			buttonUp.Visible = false;
		}

		/// <summary>
		/// The timer starts disabled, and only NewValue_TextChanged starts it.
		/// </summary>
		public EmailListDialog(DialogFormat format = DialogFormat.Email)
		{
			InitializeComponent();

			Format = format;

			timer = new System.Timers.Timer
						{
							Interval = TimeSpan.FromSeconds(1).TotalMilliseconds,
							Enabled = false
						};

			timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);

			// if closed from the X, the dialog result will be cancel.
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		/// <summary>
		/// Chains to the Email format, so input from this constructor is checked as email
		/// addresses.
		/// </summary>
		public EmailListDialog(QueueBase aQueue)
			: this(DialogFormat.Email)
		{
			mCurrentQueue = aQueue;
		}
		#endregion Constructors


		#region Properties

		/// <summary>
		/// When true, OnDraw paints row 0 in bold.
		/// </summary>
		[DefaultValue(false), Browsable(true)]
		public bool HighlightTopRow;

		[Browsable(false)]
		public String Message
		{
			get
			{
				return MessageLabel.Text;
			}
			set
			{
				MessageLabel.Text = value;
			}
		}

		public DialogFormat Format
		{
			get;
			set;
		}

		public enum DialogFormat
		{
			Email,
			IPAddress,
			Uri
		}

		#endregion Properties


		#region Public methods


		public ListBox GetList()
		{
			return List;
		}

		#endregion Public methods


		#region Private methods

		/// <summary>
		/// Each call to OnUpClick selects the moved item one row higher, so the loop stops at row
		/// 0. With no selection, SelectedIndex is -1 and the loop never runs.
		/// </summary>
		private void OnTopClick(object sender, EventArgs e)
		{
			while (List.SelectedIndex > 0)
			{
				OnUpClick(sender, e);
			}
		}

		/// <summary>
		/// With several rows selected, SelectedIndex gives the first selected row, and only that
		/// row moves. For example, row 3 swaps with row 2, and row 2 becomes selected.
		/// </summary>
		private void OnUpClick(object sender, EventArgs e)
		{
			int selectedIndex = List.SelectedIndex;

			if (selectedIndex < 1)
			{
				return;
			}

			SwapListValues(selectedIndex - 1, selectedIndex);
		}

		/// <summary>
		/// No selection and the last row are both ignored. In a 4-row list, row 1 swaps with row 2.
		/// </summary>
		private void OnDownClick(object sender, EventArgs e)
		{
			int selectedIndex = List.SelectedIndex;

			if (selectedIndex == (List.Items.Count - 1) || selectedIndex < 0)
			{
				return;
			}

			SwapListValues(selectedIndex + 1, selectedIndex);
		}

		/// <summary>
		/// Without this guard, -1 stays below Count-1 while OnDownClick does nothing, so the loop
		/// would never end.
		/// </summary>
		private void OnBottomClick(object sender, EventArgs e)
		{
			if (List.SelectedIndex < 0)
			{
				return;
			}
			while(List.SelectedIndex < (List.Items.Count - 1))
			{
				OnDownClick(sender, e);
			}
		}

		private void OnAddClick(object sender, EventArgs e)
		{
			AddEmailAddress();
		}

		/// <summary>
		/// Shared by the Add button and the Return key.
		/// </summary>
		private void AddEmailAddress()
		{
			if (ValidateInput() && !String.IsNullOrEmpty(NewValue.Text))
			{
				List.Items.Add(NewValue.Text);
				NewValue.Text = string.Empty;
			}		
		}

		private bool ValidateInput()
		{
			// Add starts out enabled for any non-empty text, and each failed check then disables
			// it. An empty box gives no message and returns true, so AddEmailAddress checks for
			// empty text itself.
			AddButton.Enabled = !String.IsNullOrEmpty(NewValue.Text);
			string message = String.Empty;

			if (AddButton.Enabled)
			{
				if (Format == DialogFormat.Email)
				{
					EmailAddressAttribute emailVal = new EmailAddressAttribute();

					if (!emailVal.IsValid(NewValue.Text))
					{
						message = Properties.Resources.ErrorInvalidEmail;
						AddButton.Enabled = false;
					}
					else if (List.Items.Contains(NewValue.Text))
					{
						message = Properties.Resources.ErrorDuplicateEmail;
						AddButton.Enabled = false;
					}
				}
				else if (Format == DialogFormat.IPAddress)
				{
					// Text passes if it matches either the IP-address pattern or the DNS pattern.
					if (!Regex.IsMatch(NewValue.Text, RegExRuleArgs.GetPattern(RegExPatterns.IPAddress)) &&
						!Regex.IsMatch(NewValue.Text, RegExRuleArgs.GetPattern(RegExPatterns.DNS)))
					{
						message = Properties.Resources.ErrorInvalidIPAddressOrDNS;
						AddButton.Enabled = false;
					}
					else if (List.Items.Contains(NewValue.Text))
					{
						message = Properties.Resources.ErrorDuplicateIPAddress;
						AddButton.Enabled = false;
					}	
				}
				else if (Format == DialogFormat.Uri)
				{
					if (!Uri.IsWellFormedUriString(NewValue.Text, UriKind.Absolute))
					{
						message = Properties.Resources.ErrorInvalidURI;
						AddButton.Enabled = false;
					}
					else if (List.Items.Contains(NewValue.Text))
					{
						message = Properties.Resources.ErrorDuplicateURI;
						AddButton.Enabled = false;
					}
					else if (LookUpManager.Enterprise.AuthenticationType == AuthenticationType.ActiveDirectoryMixedMode)
					{
						const string pattern =
							@"^(https?://)?(([0-9a-z_!~*'().&=+$%-]+: )?[0-9a-z_!~*'().&=+$%-]+@)?(127.0.0.1)(:[0-9]{1,4})?((/?)|(/[0-9a-z_!~*'().;?:@&=+$,%#-]+)+/?)$";
						if (Regex.IsMatch(NewValue.Text, pattern))
						{
							message = Properties.Resources.ErrorInvalidURI;
							AddButton.Enabled = false;
						}
					}
				}
			}

			// An empty message clears the error icon, and true is returned only when no check has
			// failed.
			BadEmailError.SetError(NewValue, message);

			return (message.Equals(String.Empty));
		}

		private void OnRemoveClick(object sender, EventArgs e)
		{
			// The selection is copied first, because removing items changes SelectedItems while it
			// is being enumerated.
			List<object> items = List.SelectedItems.Cast<object>().ToList();
			foreach (object item in items)
			{
				List.Items.Remove(item);
			}
		}

		/// <summary>
		/// The list is owner-drawn, so background and focus are painted even for index -1, which
		/// occurs when the list is empty. Only the bold font made here is disposed; e.Font belongs
		/// to the caller.
		/// </summary>
		private void OnDraw(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			e.DrawFocusRectangle();

			if (e.Index == -1)
			{
				return;
			}

			Brush textColor = Brushes.Black;
			Font font = e.Font;
			if (e.Index == 0 && HighlightTopRow)
			{
				textColor = Brushes.Black;
				font = new Font(e.Font.Name, e.Font.Size, FontStyle.Bold);
			}

			e.Graphics.DrawString(((ListBox)sender).Items[e.Index].ToString(), font, textColor, e.Bounds, StringFormat.GenericTypographic);
			if (font != e.Font)
			{
				font.Dispose();
			}
		}

		/// <summary>
		/// Setting -1 first clears the whole multi-row selection, so only index1, where the moved
		/// value now sits, ends up selected.
		/// </summary>
		private void SwapListValues(int index1, int index2)
		{
			object tmp1 = List.Items[index1];
			List.Items[index1] = List.Items[index2];
			List.Items[index2] = tmp1;

			List.SelectedIndex = -1;
			List.SelectedIndex = index1;
		}

		/// <summary>
		/// Items are added as given, without validation or duplicate checks.
		/// </summary>
		internal void AddItems(IEnumerable<object> emailAddresses)
		{
			List.Items.AddRange(emailAddresses.ToArray());
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			Close();
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			Close();
		}

		private void PullFromMediaServerButton_Click(object sender, EventArgs e)
		{
			// Each server adds its FromEmailAddress plus its semicolon-separated EmailAliases with
			// empty pieces dropped, so "a@x;;b@x" yields a@x and b@x. A null or empty collection
			// leaves the list unchanged.
			SMTPServerCollection emailServerCollection = SMTPServerCollection.GetAvailableSMTPServersForEmailOpenMediaMediaServer(mCurrentQueue.MediaServerRefId);

			if (emailServerCollection == null || !emailServerCollection.Any())
			{
				return;
			}

			string[] aliasArr = new String[emailServerCollection.Count];
			List<string> allAliasAddresses = new List<string>();

			for (int count = 0; count < emailServerCollection.Count; count++)
			{
				allAliasAddresses.Add(emailServerCollection[count].FromEmailAddress);
				aliasArr[count] = emailServerCollection[count].EmailAliases;
				allAliasAddresses.AddRange((from string s in aliasArr[count].Split(';') where s.Length > 0 select s));
			}

			// Addresses already in the list are filtered out, and an address that appears
			// twice in allAliasAddresses is added only once.
			allAliasAddresses
				.Where(a => !List.Items.Contains(a))
				.Distinct()
				.ToList()
				.ForEach(a => List.Items.Add(a));
		}

		/// <summary>
		/// Return adds the text just as the Add button does.
		/// </summary>
		private void NewValue_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				AddEmailAddress();
			}
		}

		/// <summary>
		/// Remove is enabled only while a row is selected.
		/// </summary>
		private void List_SelectedValueChanged(object sender, EventArgs e)
		{
			RemoveButton.Enabled = List.SelectedItem != null;
		}

		private void NewValue_TextChanged(object sender, EventArgs e)
		{
			timer.Stop();
			timer.Start();
		}

		/// <summary>
		/// Elapsed fires on a thread-pool thread, so ValidateInput is marshalled onto the UI
		/// thread, because it touches controls.
		/// </summary>
		private void timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() => ValidateInput()));
				return;
			}

			ValidateInput();
		}

		/// <summary>
		/// Lets callers show or hide the pull button.
		/// </summary>
		public void ShowPullFromMediaServerButton(bool shouldShow)
		{
			PullFromMediaServerButton.Visible = shouldShow;
		}

		#endregion Private methods
	}
}
