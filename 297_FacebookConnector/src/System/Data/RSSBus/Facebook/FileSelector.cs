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
			
			
			
			using (System.Windows.Forms.OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog())
			{
				// Cancelling keeps the previous value.
				if (fileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
					return value;
				return fileDialog.FileName;
			}

		}

	}
	
}
