/*
 * Reads queue rows from the data provider into QueueBaseLookupValue objects in the same way as the
 * media server lookup command. DataPortal_Execute turns the stored criteria into provider criteria
 * for the table, creates one value per record, and lets the virtual LoadFields copy the columns.
 * The static constructor touches the empty QueueBase entity to force that type's static setup
 * before any row is read.
 */
using System;
using System.Collections.Generic;
using Csla;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
  [Serializable]
  internal class QueueBaseLookupValueCommand : CommandBase
  {
    /// <summary>
    /// Reads Entity&lt;QueueBase&gt;.Empty only to trigger its initialization. The ToString result
    /// is thrown away.
    /// </summary>
    static QueueBaseLookupValueCommand()
    {
      ((Object)Entity<QueueBase>.Empty).ToString();
    }

    protected QueueBaseLookupValueCommand()
    {
    }

    internal QueueBaseLookupValueCommand(EntityCollectionCriteria criteria)
    {
      Criteria = criteria;
    }

    public IList<QueueBaseLookupValue> Result { get; private set; }

    protected EntityCollectionCriteria Criteria { get; private set; }

    protected override void DataPortal_Execute()
    {
      // A new list on each run. If no record matches it stays empty, not null.
      Result = new List<QueueBaseLookupValue>();

      IDataProvider lProvider = DataProviderManager.GetProvider();
      DataProviderCriteria lCriteria = new DataProviderCriteria(Criteria.TableName, Criteria);

      // The using block releases the query result even when a record fails to load.
      using (IQueryResult lQueryResult = lProvider.GetResultFor(lCriteria))
      {
        while (lQueryResult.NextRecord())
        {
          var lValue = new QueueBaseLookupValue();

          LoadFields(lQueryResult, lValue);

          Result.Add(lValue);
        }
      }
    }

    protected virtual void LoadFields(IQueryResult aQueryResult, QueueBaseLookupValue aValue)
    {
      aValue.ID = aQueryResult.GetField<Guid>(QueueBase.Properties.ID);
      aValue.Name = aQueryResult.GetField<String>(QueueBase.Properties.Name);
      aValue.Reporting = aQueryResult.GetField<String>(QueueBase.Properties.Reporting);
      aValue.Dialable = aQueryResult.GetField<String>(QueueBase.Properties.Dialable);
      aValue.RealTimeEventsEnabled = aQueryResult.GetField<Boolean>(QueueBase.Properties.RealTimeEventsEnabled);
      aValue.MediaServerRefId = aQueryResult.GetField<Guid>(QueueBase.Properties.MediaServerRefId);
      // Both RealTimeEventsEnabled and IsRealTime are read, each from its own column.
      aValue.IsRealTime = aQueryResult.GetField<Boolean>(QueueBase.Properties.IsRealTime);
    }
  }
}
