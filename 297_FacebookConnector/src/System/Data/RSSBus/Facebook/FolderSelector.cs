using System;

using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;


namespace System.Data.RSSBus.Facebook
{



	/// <summary>
	/// Property-grid editor that picks a directory with a modal folder browser.
	/// </summary>
	public class FolderSelector : System.Drawing.Design.UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			
		{
			// return the UITypeEditor modality handler to be used.
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// The modal window and Folder dialog.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			
			
			
			using (System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog())
			{
				// Cancelling keeps the previous value.
				if (folderDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
					return value;
				return folderDialog.SelectedPath;
			}

		}

	}
	
}
