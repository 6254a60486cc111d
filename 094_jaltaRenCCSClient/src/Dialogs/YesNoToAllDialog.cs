/*
 * Shows a message beside a painted warning icon, with four answer buttons. Each button handler
 * stores its MultipleQueryResult and closes the form. Callers read Result after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.CCS.Client.Properties;
using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.Client.Dialogs
{
	public partial class YesNoToAllDialog : Form
	{
		/// <summary>
		/// Starts at -1 and stays there unless one of the four buttons is clicked.
		/// </summary>
		private MultipleQueryResult m_result = (MultipleQueryResult)(-1);
		private Icon m_icon;


		public YesNoToAllDialog(string message)
		{
			InitializeComponent();
			label1.Text = message;
			m_icon = Properties.Resources.WarningIcon;
		}


		public MultipleQueryResult Result
		{
			get { return m_result; }
			set { m_result = value; }
		}


		/// <summary>
		/// Paints the icon at 16,16 in a 32 by 32 square, left of the label, which starts at x 74.
		/// </summary>
		private void YesNoToAllDialog_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawIcon(
				m_icon, new Rectangle(16, 16, 32, 32));
		}


		private void YesButton_Click(object sender, EventArgs e)
		{
			m_result = MultipleQueryResult.Yes;
			Close();
		}


		private void YesToAllButton_Click(object sender, EventArgs e)
		{
			m_result = MultipleQueryResult.YesToAll;
			Close();
		}


		private void NoButton_Click(object sender, EventArgs e)
		{
			m_result = MultipleQueryResult.No;
			Close();
		}


		private void NoToAllButton_Click(object sender, EventArgs e)
		{
			m_result = MultipleQueryResult.NoToAll;
			Close();
		}
	}
}
