/*
 * Lets an object configure a TrackRectangleFF for a given context string.
 */
namespace IXVIRA.Instruments.Common {
    public interface ITrackRectangleFFInfo {
        void Configure(string context, TrackRectangleFF bar);
    }
}
