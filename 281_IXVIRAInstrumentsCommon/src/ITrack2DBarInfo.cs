/*
 * Lets an object configure a Track2DBar for a given context string.
 */
namespace IXVIRA.Instruments.Common {
    public interface ITrack2DBarInfo {
        void Configure(string context, Track2DBar bar);
    }
}
