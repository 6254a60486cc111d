/*
 * Property-grid editor that opens a modal folder browser and returns the selected folder path, or
 * the value it was given if the user backs out.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;

namespace System.Data.RSSBus.Sage
{
	public class FolderSelector : System.Drawing.Design.UITypeEditor
	{
		// Methods
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return System.Drawing.Design.UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			System.Windows.Forms.FolderBrowserDialog dialog = new FolderBrowserDialog();
			// Any result other than OK, Cancel included, leaves the edited value unchanged.
			if (dialog.ShowDialog() != DialogResult.OK)
				return value;
			return dialog.SelectedPath;
		}
	}
}
