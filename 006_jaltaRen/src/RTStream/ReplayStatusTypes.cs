/*
 * Int-backed replay status codes; the default value 0 is LoadDayProgress.
 */
namespace jaltaRen.RTStream
{
    public enum ReplayStatusTypes : int
    {
        LoadDayProgress = 0, 
        ZoomProgress = 1, 
        DayNotLoaded = 2,
        Complete = 3,
        Load = 4,
        Zoom = 5,
    }
}
