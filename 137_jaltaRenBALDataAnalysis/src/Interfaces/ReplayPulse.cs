/*
 * Callback taking only the elapsed seconds as a double, with no sender.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public delegate void ReplayPulse(double elapsedSeconds);
}
