/*
 * A sort direction enum, plus delegates for DataRow check toggles and for size changes, where the
 * new size comes first.
 */
namespace jaltaRen.WinForms.CustomControls
{
    public enum SortDirection { Ascending, Decending }
    public delegate void ItemCheckChanged(bool IsChecked, System.Data.DataRow dr);
    public delegate void SizeChangedHandler(int newSize, int oldSize);
}
