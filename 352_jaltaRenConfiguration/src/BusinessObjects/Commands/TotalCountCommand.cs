/*
 * Asks the current data provider how many rows match the given criteria, on the data portal side,
 * and returns the number in TotalCount.
 */
using System;
using Csla;
using jaltaRen.Configuration.BusinessObjects.DataProviders;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
  [Serializable]
  internal class TotalCountCommand : CommandBase
  {
    private readonly DataProviderCriteria mCriteria;

    internal TotalCountCommand(DataProviderCriteria aCriteria)
    {
      mCriteria = aCriteria;
    }

    public Int32 TotalCount { get; set; }

    protected override void DataPortal_Execute()
    {
      TotalCount = DataProviderManager.GetProvider().GetResultCountFor(mCriteria);
    }
  }
}
