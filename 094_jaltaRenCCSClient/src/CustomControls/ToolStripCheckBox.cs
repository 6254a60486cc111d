/*
 * Hosts a CheckBox as an item in a ToolStrip or StatusStrip and exposes its check state.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace jaltaRen.CCS.Client.CustomControls
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
    public class ToolStripCheckBox : ToolStripControlHost
    {
        #region Constructor

        public ToolStripCheckBox()
            : base(new CheckBox() )
        {
        }

        #endregion

        #region Properties

        public CheckBox CheckBoxControl
        {
            get
            {
                return Control as CheckBox;
            }
        }

        /// <summary>
        /// Reads and writes the hosted CheckBox directly, so the Indeterminate state is also
        /// available.
        /// </summary>
        public CheckState CheckState
        {
            get { return CheckBoxControl.CheckState; }

            set { CheckBoxControl.CheckState = value; }
        }

        #endregion

    }
}
