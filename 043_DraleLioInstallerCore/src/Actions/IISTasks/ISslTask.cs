/*
 * Contract for an SSL step that can be reset or configured from SslConfigurationData.
 */
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions.IISTasks
{
    public interface ISslTask
    {
        void Reset();
        void Configure(SslConfigurationData cfg);
    }
}
