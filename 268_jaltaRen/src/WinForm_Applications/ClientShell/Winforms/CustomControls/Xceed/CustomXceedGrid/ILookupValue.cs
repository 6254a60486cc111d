/*
 * Maps a real underlying value to the value used in its place.
 */
using System.Windows.Forms;
using Xceed.Grid;
using Cell = Xceed.Grid.Cell;
using jaltaRen.WinForms.Controls.ExtenderProviders;



namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.CustomXceedGrid
{
    public interface ILookupValue
    {
        object GetValue(object realValue);
    }
}
