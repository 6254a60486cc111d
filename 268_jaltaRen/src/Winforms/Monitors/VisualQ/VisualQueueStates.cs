// Written from its caller, Monitor_VisualQ.ColumnsAndState's OnCellValueChanged (no file held it): the
// states of a visual queue row that are not a call's own. A row's State holds the call control
// record's CallState number (RealTimeStateUpdater.PopulateVisualQueueDataRow); Invalid takes the
// next value CallState leaves free, so no call state is read as invalid.
namespace jaltaRen.WinForms.Monitors.VisualQ
{
	/// <summary>
	/// Visual queue row states beside the call states (compared with VisualQueueRow.State).
	/// </summary>
	public static class VisualQueueStates
	{
		/// <summary>A row that can be neither selected nor transferred.</summary>
		public const int Invalid = 30;
	}
}
