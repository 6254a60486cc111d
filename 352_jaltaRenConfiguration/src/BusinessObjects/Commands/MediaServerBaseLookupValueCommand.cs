/*
 * Reads media server rows from the data provider straight into lightweight
 * MediaServerBaseLookupValue objects, without building full entities. The constructor stores the
 * collection criteria. DataPortal_Execute wraps them in provider criteria for the criteria's
 * table, walks the query result one record at a time, and hands each new value to LoadFields to
 * copy the columns. LoadFields is virtual, so a subclass can override it and read more columns
 * from the same record. The static constructor runs before any of this and touches the empty media
 * server so the lookup registration is already in place.
 */
using System;
using System.Collections.Generic;
using Csla;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
  [Serializable]
  internal class MediaServerBaseLookupValueCommand : CommandBase
  {
    /// <summary>
    /// The cast to Object and the ToString call are there only to read the static field. The string
    /// that results is thrown away.
    /// </summary>
    static MediaServerBaseLookupValueCommand()
    {
      // Forces MediaServerBaseLookupValue to initialize and register itself as the lookup value for MediaServerBase.
      ((Object)MediaServerBase.EmptyMediaServerBase).ToString();
    }

    /// <summary>
    /// Builds the command without Criteria, which stays null. Execution needs Criteria, so it must
    /// be set through the other constructor.
    /// </summary>
    protected MediaServerBaseLookupValueCommand() { }

    internal MediaServerBaseLookupValueCommand(EntityCollectionCriteria criteria)
    {
      Criteria = criteria;
    }

    public IList<MediaServerBaseLookupValue> Result { get; private set; }

    protected EntityCollectionCriteria Criteria { get; private set; }

    protected override void DataPortal_Execute()
    {
      // Result is replaced by a new list on each execution. If the query returns no rows it stays
      // an empty list, not null.
      Result = new List<MediaServerBaseLookupValue>();

      IDataProvider lProvider = DataProviderManager.GetProvider();
      DataProviderCriteria lCriteria = new DataProviderCriteria(Criteria.TableName, Criteria);

      // The using block disposes the query result even if reading a record or LoadFields throws.
      using(IQueryResult lQueryResult = lProvider.GetResultFor(lCriteria))
      {
        while(lQueryResult.NextRecord())
        {
          var lValue = new MediaServerBaseLookupValue();

          // Copies the current record's columns into the new value before it is added, so the
          // order of Result follows the order of the query result.
          LoadFields(lQueryResult, lValue);

          Result.Add(lValue);
        }
      }
    }

    protected virtual void LoadFields(IQueryResult aQueryResult, MediaServerBaseLookupValue aValue)
    {
      aValue.ID = aQueryResult.GetField<Guid>(MediaServerBase.Properties.ID);
      aValue.Name = aQueryResult.GetField<String>(MediaServerBase.Properties.Name);
      aValue.NodeID = aQueryResult.GetField<Int32>(MediaServerBase.Properties.NodeID);
      aValue.MediaServerType = aQueryResult.GetField<NodeTypes>(MediaServerBase.Properties.MediaServerType);
      aValue.MediaServerFamilyType = aQueryResult.GetField<NodeFamilies>(MediaServerBase.Properties.MediaServerFamilyType);
      aValue.SiteRefId = aQueryResult.GetField<Guid>(MediaServerBase.Properties.SiteRefId);
      aValue.CountryRefID = aQueryResult.GetField<Guid>(MediaServerBase.Properties.CountryRefID);
      aValue.AreaCodeID = aQueryResult.GetField<Guid>(MediaServerBase.Properties.AreaCodeID);
      // IsClustered is derived from the cluster reference: Guid.Empty gives false and any other
      // Guid gives true. The raw reference is also stored in ClusterNameRefId further down.
      aValue.IsClustered = Guid.Empty != aQueryResult.GetField<Guid>(MediaServerBase.Properties.ClusterNameRefId);
      aValue.IPAddress = aQueryResult.GetField<String>(MediaServerBase.Properties.IPAddress);
      aValue.IsHistorical = aQueryResult.GetField<Boolean>(MediaServerBase.Properties.IsHistorical);
      aValue.MisyncSkipSynchronization = aQueryResult.GetField<Boolean>(MediaServerBase.Properties.MisyncSkipSynchronization);
      aValue.Username = aQueryResult.GetField<String>(MediaServerBase.Properties.Username);
      aValue.Password = aQueryResult.GetField<String>(MediaServerBase.Properties.Password);
      aValue.MinDigitsDialed = aQueryResult.GetField<Int32>(MediaServerBase.Properties.MinDigitsDialed);
      aValue.MaxDigitsDialed = aQueryResult.GetField<Int32>(MediaServerBase.Properties.MaxDigitsDialed);
      aValue.FailOverMediaServerRefId = aQueryResult.GetField<Guid>(MediaServerBase.Properties.FailOverMediaServerRefId);
      aValue.DefaultCOR = aQueryResult.GetField<Int32>(MediaServerBase.Properties.DefaultCOR);
      aValue.ClusterNameRefId = aQueryResult.GetField<Guid>(MediaServerBase.Properties.ClusterNameRefId);
      aValue.OutboundDialingPrefix = aQueryResult.GetField<String>(MediaServerBase.Properties.OutboundDialingPrefix);
    }
  }
}
