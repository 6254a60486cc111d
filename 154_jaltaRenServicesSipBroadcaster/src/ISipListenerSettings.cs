/*
 * Read-only settings for file zip and delete ages, disk space threshold, and full serialization.
 */
namespace jaltaRen.Services.SipBroadcaster {
    public interface ISipListenerSettings {
        int ZipFilesOlderThanXDays { get; }
        int DiskSpaceThreshold { get; }
        int DeleteFilesOlderThanXDays { get; }
        bool FullSerialization { get; }
    }
}
