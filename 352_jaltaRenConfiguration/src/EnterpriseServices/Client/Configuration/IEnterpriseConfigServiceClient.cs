/*
 * Extends the configuration service contract with client-side events for backup, restore and
 * entity data changes, plus sync helpers. GetSyncStamp and SyncYourSite overload the service
 * operations of the same names. They take a Guid or nothing instead of request objects and return
 * plain results rather than response messages.
 */
using System;
using System.ServiceModel;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using Microsoft.Synchronization.Data;
using jaltaRen.Configuration.EnterpriseServices.SyncServices;

using jaltaRen.Framework.Common.Events;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Configuration
{
  public interface IEnterpriseConfigServiceClient:IEnterpriseConfigService
  {
    event EventHandler<BackupStartedEventArgs> BackupStarted;

    event EventHandler<BackupCompleteEventArgs> BackupComplete;

    event EventHandler<RestoreStartedEventArgs> RestoreStarted;

    event EventHandler<RestoreCompleteEventArgs> RestoreComplete;

    event EventHandler<EntityDataChangedEventArgs> EntityDataChanged;

    /// <summary>
    /// Unlike the other events here, this one uses a delegate that passes no sender.
    /// </summary>
    event ResilientConfigDataChangedHandler ResilientConfigDataChanged;

    Guid GetSyncStamp();

    SyncResult<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite> SyncYourSite(Guid syncStamp);

    SyncResult<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite> SyncYourSite();

    /// <summary>
    /// Buffer typed to EntityDataChangedEventArgs, the same args that EntityDataChanged carries.
    /// </summary>
    EventBuffer<EntityDataChangedEventArgs> EntityChangedEventBuffer { get; }
  }
}
