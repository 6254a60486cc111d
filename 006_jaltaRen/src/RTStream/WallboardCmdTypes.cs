/*
 * Int-backed wallboard command codes; Unknown (0) is the default value.
 */
namespace jaltaRen.RTStream
{
    public enum WallboardCmdTypes : int
    {
        Unknown = 0,
        ReloadDB = 1,
        GetStatus = 2,
        ResetSign = 3,
        ResetSignGrp = 4,
        DisplayMsg = 5,
        GeneralDBLoadedMsg = 6,
        ForceQueryAllSigns = 7,
        SetCurrentTime = 8,

        /// <summary>
        /// Values 9 to 99 have no name.
        /// </summary>
        MaxValue = 100
    }
}
