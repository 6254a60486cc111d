
namespace jaltaRen.CustomControls.CellModel
{
    /// <summary>
    /// Defines the slot types or the time slice types
    /// </summary>
    public enum SelectedSlot
    { 
        /// <summary>
        /// The values start at 1, so a default SelectedSlot (zero) matches no member.
        /// </summary>
        Seconds = 1,
        Minutes = 2,
        Hours = 3,
        Day = 4,
        MinuteSlot = 5,
        Second = 6,
        SecondAndMinute = 7,
    }
}
