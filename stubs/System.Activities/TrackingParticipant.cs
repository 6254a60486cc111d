// Stand-in for WF4's tracking participant base (see ValidationError.cs): the MCCWA site's kernel binds
// 192's NullTrackingParticipant, which derives from it, so the type must load. No workflow runs to call it.
namespace System.Activities.Tracking
{
    public abstract class TrackingRecord
    {
    }

    public abstract class TrackingParticipant
    {
        protected internal abstract void Track(TrackingRecord record, TimeSpan timeout);
    }
}
