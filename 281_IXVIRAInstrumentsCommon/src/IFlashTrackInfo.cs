/*
 * Lets an object configure a FlashTrackBar for a given context string.
 */
namespace IXVIRA.Instruments.Common {
    public interface IFlashTrackInfo {
        void Configure(string context, FlashTrackBar bar);
    }
}
