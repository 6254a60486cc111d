/*
 * Lists the kinds of ACD events as an enum visible only within this test assembly.
 */
namespace BAL.DataAnalysis.UnitTests
{
    /// <summary>
    /// Each member has an explicit value from 0 to 14, so numeric codes stay fixed even if members
    /// are reordered.
    /// </summary>
    internal enum ACDEventType
    {
        Ringing = 0,
        AnswerACD = 1,
        AnswerNonACD = 2,
        Outbound = 3,
        MakeBusy = 4,
        RemoveMakeBusy = 5,
        DND = 6,
        RemoveDND = 7,
        Worktimer = 8,
        RemoveWorktimer = 9,
        Idle = 10,
        Hold = 11,
        RetrieveHold = 12,
        AbdHold = 13,
        AnswerRemoteACD = 14
    }
}
