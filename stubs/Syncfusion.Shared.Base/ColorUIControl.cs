// Stand-in member of Syncfusion Shared (WinForms) that 286's data pages call: the color palette's selection.
using System.Drawing;

namespace Syncfusion.Windows.Forms
{
    public partial class ColorUIControl
    {
        /// <summary>The color that is selected in the palette.</summary>
        public Color SelectedColor { get; set; }
    }
}
