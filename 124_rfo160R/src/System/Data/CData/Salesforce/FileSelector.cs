/*
 * Property grid editor that opens a modal file dialog and returns the chosen path, or the old
 * value if the dialog is cancelled.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace System.Data.CData.Salesforce
{
	public class FileSelector : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			OpenFileDialog of = new OpenFileDialog();
			// Lets the user name a file that does not exist yet.
			of.CheckFileExists = false;
			DialogResult dr = of.ShowDialog();

			if (dr == DialogResult.OK)
			{
				return of.FileName;
			}

			return value;
		}
	}
}
