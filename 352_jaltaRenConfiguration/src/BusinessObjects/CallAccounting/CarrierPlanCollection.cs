/*
 * Builds a list of CarrierPlan entities from a data reader through the EntityCollection base. The
 * internal Get factory wraps the private reader constructor, and TableName returns the same table
 * that CarrierPlan itself maps to.
 */
namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
  using System;
  using System.Data;
  using Csla;
  using Csla.Data;
  using jaltaRen.Configuration.BusinessObjects.Reusable;

  [Serializable]
  public class CarrierPlanCollection : EntityCollection<CarrierPlanCollection, CarrierPlan>
  {
    public CarrierPlanCollection()
    {
    }

    private CarrierPlanCollection(IDataReader aDataReader) : base(aDataReader)
    {
    }

    internal static CarrierPlanCollection Get(IDataReader aDataReader)
    {
      return new CarrierPlanCollection(aDataReader);
    }

    protected override string TableName
    {
      get { return Entity<CarrierPlan>.TableName; }
    }
  }
}
