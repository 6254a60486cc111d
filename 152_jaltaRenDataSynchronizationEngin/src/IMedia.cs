/*
 * Contract for a media that exposes its MediaData and fills a PbxConfig.
 */
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.DataSynchronizationEngine
{
    public interface IMedia
    {
        MediaData MediaData { get; }
        void PopulateConfig(PbxConfig pbxConfig);
    }
}
