/*
 * A view form built on the UI Process block's WindowsFormView: its setup only creates a component
 * container and sets font scaling and a title.
 */
using jaltaRen.Framework.Common.Logging;
using Microsoft.ApplicationBlocks.UIProcess;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace jaltaRen.WinForms.SoftPhone
{
    public class FloatSoftPhone : WindowsFormView
    {

        private IContainer components = null;

        #region Construction
        public FloatSoftPhone()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Releases the component container before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "FloatSoftPhone";
        }
        #endregion
	}
}
