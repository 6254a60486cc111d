using System;

using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;


namespace System.Data.RSSBus.Facebook
{



	/// <summary>
	/// Property-grid editor that picks a path with a modal open-file dialog.
	/// </summary>
	public class FileSelector : System.Drawing.Design.UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			
		{
			// return the UITypeEditor modality handler to be used.
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// The modal window and File dialog.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			
			
			
			System.Windows.Forms.OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog();
			// The dialog result is ignored, so cancelling returns the dialog's FileName, an empty
			// string if nothing was chosen, and the old value is lost.
			fileDialog.ShowDialog();
			return  fileDialog.FileName; 

		}

	}
	
}
