/*
 * Copies the zip age, the delete age and the full-serialization flag from the application Settings
 * once, in the constructor. The kernel binds it as a singleton, so later changes to those settings
 * do not reach this object. DiskSpaceThreshold is fixed.
 */
namespace jaltaRen.Services.SipBroadcaster
{
    using Properties;

    /// <summary>
    /// Retrieves the Sip Listener settings from the application configuration.
    /// </summary>
    public class SipListenerSettings : ISipListenerSettings
    {
        public int ZipFilesOlderThanXDays { get; set; }
        public int DiskSpaceThreshold
        {
            // Always returns 51200 and ignores configuration.
            get { return 51200; }
        }

        #region Properties
        public int DeleteFilesOlderThanXDays { get; set; }
        public bool FullSerialization { get; set; }

        #endregion

        #region Ctor
        public SipListenerSettings()
        {
            this.ZipFilesOlderThanXDays = Settings.Default.ZipFilesOlderThanXDays;
            this.DeleteFilesOlderThanXDays = Settings.Default.DeleteFilesOlderThanXDays;
            this.FullSerialization = Settings.Default.FullSerialization;
        }

        #endregion
    }
}
