/*
 * Grid row and column counts with change events, plus a header flag and header texts.
 */
namespace jaltaRen.WinForms.CustomControls
{
	public interface IGridLayoutProvider
	{
		int RowCount { get; set; }
		int ColumnCount { get; set; }
		bool ShowColumnHeaders { get; }
		string[] ColumnsHeaders { get; }
		event CountChangedHandler RowCountChanged;
		event CountChangedHandler ColumnCountChanged;
	}
}
