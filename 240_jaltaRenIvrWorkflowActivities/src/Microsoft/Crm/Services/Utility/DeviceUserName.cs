using System.ComponentModel;

namespace Microsoft.Crm.Services.Utility
{
    /// <summary>
    /// The user of a registered device, the User element of a stored LiveDevice. No file reads or
    /// writes its parts, so it holds none.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class DeviceUserName
    {
    }
}
