/*
 * Builds ICP3300 media server lookup values from the data provider. Each record returned for the
 * base class's criteria becomes one value, filled by LoadFields and added to Result in record
 * order. LoadFields first lets the base class read the columns shared with other media servers,
 * then reads the ICP3300 connection strings, addresses, cluster settings, MiTAI options and timing
 * values. Result is replaced with a new list on each execution, so it is empty when no record
 * matches.
 */
using System;
using System.Collections.Generic;
using Csla;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    /// <summary>
    /// Fills the given ICP3300LookupValue collection
    /// </summary>
    [Serializable]
    internal class Icp3300MediaServerLookupValueCommand : MediaServerBaseLookupValueCommand
    {
        internal Icp3300MediaServerLookupValueCommand(EntityCollectionCriteria aCriteria) : base(aCriteria) { }

        public IList<ICP3300MediaServerLookupValue> Result { get; private set; }

        protected override void DataPortal_Execute()
        {
            Result = new List<ICP3300MediaServerLookupValue>();

            IDataProvider provider = DataProviderManager.GetProvider();

            DataProviderCriteria criteria = new DataProviderCriteria(Criteria.TableName, Criteria);

            // The query result is disposed after the last record, even if a field read throws.
            using (IQueryResult result = provider.GetResultFor(criteria))
            {
                while (result.NextRecord())
                {
                    ICP3300MediaServerLookupValue item = new ICP3300MediaServerLookupValue();
                    // The virtual call runs the override below, so both base and ICP3300 fields
                    // are set before the value is added.
                    LoadFields(result, item);
                    Result.Add(item);
                }
            }
        }
        protected override void LoadFields(IQueryResult aQueryResult, MediaServerBaseLookupValue aValue)
        {
            base.LoadFields(aQueryResult, aValue);

            // Only ICP3300 values reach this override from DataPortal_Execute; a value of any
            // other type would fail the cast with InvalidCastException.
            ICP3300MediaServerLookupValue typedValue = (ICP3300MediaServerLookupValue)aValue;

            // Each column is read with its property's type: string for connection strings,
            // addresses, cluster values, port and version; int for counts, seconds and minutes;
            // bool for flags.
            typedValue.SMDRConnectionString = aQueryResult.GetField<string>(ICP3300MediaServer.Properties.SMDRConnectionString);
            typedValue.ACDConnectionString = aQueryResult.GetField<string>(ICP3300MediaServer.Properties.ACDConnectionString);
            typedValue.HasACDHotDesking = aQueryResult.GetField<bool>(ICP3300MediaServer.Properties.HasACDHotDesking);
            typedValue.IPAddress_SCR1 = aQueryResult.GetField<string>(ICP3300MediaServer.Properties.IPAddress_SCR1);
            typedValue.IPAddress_SCR2 = aQueryResult.GetField<string>(ICP3300MediaServer.Properties.IPAddress_SCR2);
            typedValue.MaxMitaiMonitors = aQueryResult.GetField<int>(ICP3300MediaServer.Properties.MaxMitaiMonitors);
            typedValue.ClusterID = aQueryResult.GetField<string>(ICP3300MediaServer.Properties.ClusterID);
            typedValue.ClusterIdDigits = aQueryResult.GetField<string>(ICP3300MediaServer.Properties.ClusterIdDigits);
            typedValue.FileAllACDStreamRedundantEvents = aQueryResult.GetField<bool>(ICP3300MediaServer.Properties.FileAllACDStreamRedundantEvents);
            typedValue.IgnoreACDRTSeqErrorsAsRecordErrors = aQueryResult.GetField<bool>(ICP3300MediaServer.Properties.IgnoreACDRTSeqErrorsAsRecordErrors);
            typedValue.SecondsToDelayOpen = aQueryResult.GetField<int>(ICP3300MediaServer.Properties.SecondsToDelayOpen);
            typedValue.MaxMessagePerSecond = aQueryResult.GetField<int>(ICP3300MediaServer.Properties.MaxMessagePerSecond);
            typedValue.AutoSyncMinutes = aQueryResult.GetField<int>(ICP3300MediaServer.Properties.AutoSyncMinutes);
            typedValue.MiTAIRunTimeVersion = aQueryResult.GetField<int>(ICP3300MediaServer.Properties.MiTAIRunTimeVersion);
            typedValue.RunSimulationMiTAIIsConnected = aQueryResult.GetField<bool>(ICP3300MediaServer.Properties.RunSimulationMiTAIIsConnected);
            typedValue.MiTAIPort = aQueryResult.GetField<string>(ICP3300MediaServer.Properties.MiTAIPort);
            typedValue.IsInGdmMode = aQueryResult.GetField<bool>(ICP3300MediaServer.Properties.IsInGdmMode);
            typedValue.PbxVersion = aQueryResult.GetField<string>(ICP3300MediaServer.Properties.PbxVersion);
        }
    }
}
