using System;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    /// <summary>
    /// The installer's IGuidWrapper over Guid.NewGuid (the class went missing; the packer's
    /// RepackageRedistributablesTask is handed one).
    /// </summary>
    public class GuidWrapper : IGuidWrapper
    {
        public Guid NewGuid()
        {
            return Guid.NewGuid();
        }
    }
}
