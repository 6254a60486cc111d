using System;
using System.Data;
using System.Windows.Forms;

namespace jaltaRen.WinForms.Controls.Inspectors {
	/// <summary>
	/// The search help dialog that the inspectors' "show search" link opens (InspectorsController.OnShowSearchClicked);
	/// its text is in no file of the tree, so it opens as a plain dialog that OK closes.
	/// </summary>
	public class Form_SearchHelp : Form {
		public Form_SearchHelp() {
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Dock = DockStyle.Bottom;
			this.Controls.Add(ok);
			this.AcceptButton = ok;
			this.Text = "Search Help";
			this.StartPosition = FormStartPosition.CenterParent;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
		}
	}

	/// <summary>
	/// The window that Shift+D on an inspector's media server list opens: the raw search dataset
	/// (Data), one table at a time.
	/// </summary>
	public class Form_Data : Form {
		private readonly DataGrid m_grid = new DataGrid();

		public Form_Data() {
			m_grid.Dock = DockStyle.Fill;
			m_grid.ReadOnly = true;
			this.Controls.Add(m_grid);
			this.Text = "Data";
		}

		public DataSet Data {
			get { return m_grid.DataSource as DataSet; }
			set { m_grid.DataSource = value; }
		}
	}
}
