/*
 * Ignores up and down spin requests while ReadOnly is set; otherwise it keeps the standard
 * NumericUpDown stepping.
 */
using System.Windows.Forms;

namespace jaltaRen.CustomControls
{
    public class FixedNumericUpDown : NumericUpDown
    {
        public override void DownButton()
        {
            if (this.ReadOnly) return;
            base.DownButton();
        }
        public override void UpButton()
        {
            if (this.ReadOnly) return;
            base.UpButton();
        }
    }
}
