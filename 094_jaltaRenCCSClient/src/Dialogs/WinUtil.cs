/*
 * Windows Forms helpers: one binds a ComboBox to a ListControlItem list, and one looks up a form
 * control by name.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace jaltaRen.CCS.Client.Dialogs
{
	public class WinUtil
	{
		public static void SetDataSource(ComboBox combo, List<ListControlItem> dataSource)
		{
			// The old binding is dropped first so that Items can be cleared.
			combo.DataSource = null;
			combo.Items.Clear();
			combo.DataSource = dataSource;
			combo.DisplayMember = "DisplayMember";
			combo.ValueMember = "ValueMember";
		}


		public static Control FindControl(Form form, string controlName)
		{
			// Only the form's direct child controls are searched; nested ones are missed and yield
			// null.
			foreach (Control control in form.Controls)
			{
				if (control.Name == controlName) return control;
			}
			return null;
		}
	}
}
