// Stand-in for Syncfusion.Shared.Base: what 268's shell form asks of the ribbon's back stage
// (whether it is shown) and of the Office 2007 colour scheme (the "managed" scheme made from one
// colour, which the shell switches between green in auditor mode and steel blue).
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
    public partial class BackStageView
    {
        /// <summary>Whether the back stage is shown over its form.</summary>
        public bool IsVisible
        {
            get { return BackStage != null && BackStage.Visible; }
        }
    }

    public static class Office2007Colors
    {
        /// <summary>Colours the form's tool strips (its ribbon and bars) with a light shade of the
        /// colour, the managed scheme's background.</summary>
        public static void ApplyManagedColors(Form form, Color color)
        {
            Color shade = Color.FromArgb((color.R + 3 * 255) / 4, (color.G + 3 * 255) / 4, (color.B + 3 * 255) / 4);
            Apply(form, shade);
        }

        private static void Apply(Control parent, Color shade)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is ToolStrip)
                {
                    control.BackColor = shade;
                }
                Apply(control, shade);
            }
        }
    }
}
