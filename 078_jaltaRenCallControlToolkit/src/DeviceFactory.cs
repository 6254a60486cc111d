/*
 * Maps a device type to the matching device class, building a queue, agent or extension bound to
 * the given node and device ID.
 */
namespace jaltaRen.CallControl.Toolkit
{
    /// <summary>
    /// Handles construction of Devices
    /// </summary>
    internal static class DeviceFactory
    {
        #region Internal Members

        internal static Device Create(Node node, string deviceID, DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.Queue:
                    return new Queue(node, deviceID);
                case DeviceType.Agent:
                    return new Agent(node, deviceID);
                case DeviceType.Extension:
                    return new Extension(node, deviceID);
                // Any other device type returns null rather than throwing, so callers must check
                // the result before using it.
                default:
                    return null;
            }
        }

        #endregion
    }
}
