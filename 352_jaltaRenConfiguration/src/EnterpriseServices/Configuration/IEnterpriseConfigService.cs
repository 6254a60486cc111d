/*
 * Defines the configuration service contract. It covers backup and restore, paired reads and
 * updates of site, enterprise, agent, employee, extension, queue, IQ and wallboard data, read-only
 * email contact and schedule queries, quick configuration, upgrade, cache clearing and sync
 * stamps. Each operation passes one request object; only the three one-way operations return
 * nothing to the caller.
 */
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;

using System.ServiceModel;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration
{
  [ServiceContract]
  public interface IEnterpriseConfigService
  {
    [OperationContract]
    BackupResponse Backup(BackupRequest request);

    /// <summary>
    /// This is one-way, so the call returns once the message is sent and the caller gets neither a
    /// BackupResponse nor a fault; Backup is the blocking form.
    /// </summary>
    [OperationContract(IsOneWay = true)]
    void BeginBackup(BackupRequest request);
    
    /// <summary>
    /// Takes its own request type but returns the same BackupResponse as Backup.
    /// </summary>
    [OperationContract]
    BackupResponse MccBackup(MccBackupRequest request);

    [OperationContract]
    GetBackupFileListResponse GetBackupFileList(GetBackupFileListRequest request);
    
    [OperationContract]
    RestoreResponse Restore(RestoreRequest aRequest);

    /// <summary>
    /// One-way counterpart of Restore, so neither a result nor a fault reaches the caller.
    /// </summary>
    [OperationContract(IsOneWay=true)]
    void BeginRestore(RestoreRequest aRequest);

    [OperationContract]
    GetYourSiteDataResponse GetYourSiteData(GetYourSiteDataRequest aRequest);

    [OperationContract]
    UpdateYourSiteDataResponse UpdateYourSiteData(UpdateYourSiteDataRequest aRequest);

    [OperationContract]
    GetEnterpriseDataResponse GetEnterpriseData(GetEnterpriseDataRequest aRequest);

    [OperationContract]
    UpdateEnterpriseDataResponse UpdateEnterpriseData(UpdateEnterpriseDataRequest aRequest);

    [OperationContract]
    GetAgentDataResponse GetAgentData(GetAgentDataRequest aRequest);

    [OperationContract]
    UpdateAgentDataResponse UpdateAgentData(UpdateAgentDataRequest aRequest);

    [OperationContract]
    GetEmployeeDataResponse GetEmployeeData(GetEmployeeDataRequest aRequest);

    [OperationContract]
    UpdateEmployeeDataResponse UpdateEmployeeData(UpdateEmployeeDataRequest aRequest);

    [OperationContract]
    GetExtensionDataResponse GetExtensionData(GetExtensionDataRequest aRequest);

    [OperationContract]
    UpdateExtensionDataResponse UpdateExtensionData(UpdateExtensionDataRequest aRequest);

    [OperationContract]
    GetQueueDataResponse GetQueueData(GetQueueDataRequest aRequest);

    [OperationContract]
    UpdateQueueDataResponse UpdateQueueData(UpdateQueueDataRequest aRequest);

    [OperationContract]
    GetEmailContactsDataResponse GetEmailContactsData(GetEmailContactsDataRequest aRequest);

    [OperationContract]
    GetScheduleDataResponse GetScheduleData(GetScheduleDataRequest request);
    [OperationContract]
    UpdateServerAddressResponse UpdateServerAddress(UpdateServerAddressRequest aRequest);

    [OperationContract]
    ProcessQuickConfigurationResponse ProcessQuickConfiguration(ProcessQuickConfigurationRequest aRequest);

    [OperationContract]
    PreprocessQuickConfigurationResponse PreProcessQuickConfiguration(PreprocessQuickConfigurationRequest aRequest);

    /// <summary>
    /// One-way, so the caller cannot tell when or whether the cache was cleared.
    /// </summary>
    [OperationContract(IsOneWay = true)]
    void ClearCache(ClearCacheRequest aRequest);

    [OperationContract]
    GetIQDataResponse GetIQData(GetIQDataRequest aRequest);

    [OperationContract]
    UpdateIQDataResponse UpdateIQData(UpdateIQDataRequest aRequest);

    [OperationContract]
    GetWallboardDataResponse GetWallboardData(GetWallboardDataRequest aRequest);

    [OperationContract]
    UpdateWallboardDataResponse UpdateWallboardData(UpdateWallboardDataRequest aRequest);

    [OperationContract]
    UpgradeResponse Upgrade(UpgradeRequest request);

    /// <summary>
    /// Getting and setting the sync stamp and running SyncYourSite are separate calls. The client
    /// interface wraps GetSyncStamp and SyncYourSite in overloads that take a Guid or nothing.
    /// </summary>
    [OperationContract]
    GetSyncStampResponse GetSyncStamp(GetSyncStampRequest aRequest);

    [OperationContract]
    SetSyncStampResponse SetSyncStamp(SetSyncStampRequest aRequest);

    [OperationContract]
    SyncYourSiteResponse SyncYourSite(SyncYourSiteRequest aRequest);

    /// <summary>
    /// Two-way like most operations here, so a fault from the cleanup reaches the caller.
    /// </summary>
    [OperationContract]
    DeleteTrackingCleanupResponse DeleteTrackingCleanup(DeleteTrackingCleanupRequest aRequest);
  }
}
