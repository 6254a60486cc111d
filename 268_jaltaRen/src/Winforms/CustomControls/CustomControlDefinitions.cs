/*
 * Declares Xceed grid cell callbacks for button presses, content changes and checkbox changes, a
 * count change callback, and monitor kinds numbered 0 to 6.
 */
using Xceed.Grid;

namespace jaltaRen.WinForms.CustomControls
{
    public delegate void ButtonPressedHandler(Cell cell);

    public delegate void CellContentChangedHandler(object key, Cell cell, Coordinates coord);

    public delegate bool CheckedChangedHandler(Cell cell, bool newValue);

    public delegate void CountChangedHandler(int newCount, int oldCount);

    public enum EMonitorType
    {
        Agent = 0,
        Employee = 1,
        Extension = 2,
        MultiMedia = 3,
        Adherence = 4,
        Queue = 5,
        Port = 6
    }
}
