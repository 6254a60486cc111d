/*
 * Two connection modes, Snapshot and Async, with underlying values 0 and 1.
 */
namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public enum ConnectionMode
    {

        Snapshot,
        Async
    }
}
