/*
 * Contract for a synchronization engine that fills a PbxConfig. The Active Directory engine needs
 * CreateMedia and SetProgressUpdater to run before PopulatePbxConfig, and ClearMedias drops its
 * stored paths and options.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.DataSynchronizationEngine.Progress;

namespace jaltaRen.DataSynchronizationEngine
{
    public interface ISynchronizationEngine : IDisposable
    {
        EngineType EngineType { get; }

        int MediaCount { get; }

        void CreateServer(Guid aNodeId, string aUrl);

        void CreateMedia(MediaConnectionInfo aConnectionInfo);

        void PopulatePbxConfig(PbxConfig aPbxConfig);

        void ClearMedias();

        void SetProgressUpdater(IProgressUpdater aUpdater);
    }
}
