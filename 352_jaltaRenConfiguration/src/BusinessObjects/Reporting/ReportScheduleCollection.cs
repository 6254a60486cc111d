/*
 * Loads report schedules as a collection, either from an open data reader or through a Where/Load
 * query against the ReportSchedule table. It can also return the schedules whose next run time has
 * already passed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Csla;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.DataProviders;

namespace jaltaRen.Configuration.BusinessObjects.Reporting
{
  [Serializable]
  public class ReportScheduleCollection : EntityCollection<ReportScheduleCollection, ReportSchedule>
  {
    #region Cto's

    internal static ReportScheduleCollection Get(IDataReader aDataReader)
    {
      return new ReportScheduleCollection(aDataReader);
    }

    public ReportScheduleCollection()
    { }

    private ReportScheduleCollection(IDataReader aDataReader)
        : base(aDataReader)
    { }

    #endregion

    #region Fetching Methods

    protected override string TableName
    {
      get { return Entity<ReportSchedule>.TableName; }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Extends the base list of mandatory CSV fields with the ID property of Report, not of
    /// ReportSchedule.
    /// </summary>
    public override List<IPropertyInfo> GetMandatoryCSVFields()
    {
      var lProperties = base.GetMandatoryCSVFields();
      lProperties.Add(Report.Properties.ID);

      return lProperties;
    }

    /// <summary>
    /// Ignores this instance's own items. It builds a fresh collection and loads the schedules
    /// whose RunNextDate is strictly before local DateTime.Now, so a schedule due exactly now is
    /// picked up on a later call.
    /// </summary>
    public ReportScheduleCollection GetPendingSchedules()
    {
      return new ReportScheduleCollection()
          .Where(ReportSchedule.Properties.RunNextDate, DateTime.Now, CriteriaOperator.LessThan)
          .Load();
    }

    #endregion
  }
}
