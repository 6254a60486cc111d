/*
 * Property grid editor that shows a modal folder browser and returns the selected folder path; any
 * dialog result other than OK keeps the existing value unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace System.Data.CData.Salesforce
{
	public class FolderSelector : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			DialogResult dr = fbd.ShowDialog();

			if (dr == DialogResult.OK)
			{
				return fbd.SelectedPath;
			}

			return value;
		}
	}
}
