using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.Graphics
{
	public class ClientShellIconProvider : System.ComponentModel.Component
	{
		/// Required designer variable.
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ImageList imageList_ShellIcons;

		public ClientShellIconProvider(System.ComponentModel.IContainer container)
		{
			// Adding itself to the container makes the container dispose this component along with
			// its own contents.
			container.Add(this);
			InitializeComponent();
		}

		public ClientShellIconProvider()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
            {
				if(components != null)
                {
					// The image list was created inside this container, so it is released here as
					// well.
					components.Dispose();
                }
            }
			base.Dispose( disposing );
		}

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.imageList_ShellIcons = new System.Windows.Forms.ImageList(this.components);
			// 
			// imageList_ShellIcons
			// 
			this.imageList_ShellIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList_ShellIcons.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList_ShellIcons.TransparentColor = System.Drawing.Color.Transparent;
		}
		#endregion
	}
}
