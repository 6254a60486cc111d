/*
 * Choices when removing a device, numbered 0 to 3, with None as the default.
 */
namespace YourSiteExplorer.Enums
{
    public enum DeviceDeleteOptions {None, Historical, Disassociate, Delete}
}
