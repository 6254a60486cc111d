/*
 * Queries stored reports as a typed collection built on the shared entity-collection base. Each
 * query method chains filter calls on report properties. All but WhereIsAssignedToSchedule start
 * from a fresh empty collection, call Load and cast the result back. A request date left at the
 * SQL minimum or null counts as unset. The private data-reader constructor, used by the internal
 * Get factory, hands rows to the base class. TableName and the mandatory CSV field list tie the
 * collection to the Report entity's table and ID.
 */
using System;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using Csla;
using Csla.Core;
using System.Data;
using jaltaRen.Lookup;
using System.ComponentModel;
using Csla.Serialization;


namespace jaltaRen.Configuration.BusinessObjects.Reporting
{
	/// <summary>
	/// Summary description for ReportCollection.
	/// </summary>
	[Serializable()]
	public class ReportCollection : EntityCollection<ReportCollection, Report>
	{
            /// <summary>
            /// Internal factory that lets data-provider code build a collection from an open reader
            /// without exposing the private constructor.
            /// </summary>
            internal static ReportCollection Get(IDataReader aDataReader)
            { return new ReportCollection(aDataReader); }

            public ReportCollection()
            { }

            private ReportCollection(IDataReader aDataReader)
                : base(aDataReader)
            {
            }

            /// <summary>
            /// Filters this instance rather than a new one and never calls Load, so the caller
            /// decides when the query runs. The group reads as FlatRequestDate equal to
            /// SqlDateTime.MinValue or null, since both mean the date was never set.
            /// </summary>
            public ReportCollection WhereIsAssignedToSchedule(Guid ID)
            {
                return Where<Guid>(Report.Properties.Schedule, ID)
                    .BeginWhereGroup()
                    .Where(Report.Properties.FlatRequestDate, SqlDateTime.MinValue.Value)
                    .WhereIsNull<DateTime>(Report.Properties.FlatRequestDate, CombinationOperator.Or)
                    .EndWhereGroup()
                    .OrderBy(Report.Properties.Name);
            }

            /// <summary>
            /// Reports queued for processing have a real request date (neither the SQL minimum nor
            /// null) and state Pending. They are sorted oldest request first.
            /// </summary>
            public ReportCollection GetReportsToRunForProcess()
            {
                return new ReportCollection().Where<DateTime>(Report.Properties.RequestDate, SqlDateTime.MinValue.Value,
                jaltaRen.Configuration.BusinessObjects.DataProviders.CriteriaOperator.NotEquals, CombinationOperator.And)
                .WhereIsNotNull<DateTime>(Report.Properties.RequestDate, CombinationOperator.And)
                .Where<States>(Report.Properties.State, States.Pending, CombinationOperator.And)
                .OrderBy(Report.Properties.RequestDate, ListSortDirection.Ascending)
                .Load() as ReportCollection;
            }

            /// <summary>
            /// One user's READY reports that are marked for local printing and whose print step is
            /// still pending, oldest request first.
            /// </summary>
            public ReportCollection GetReportsToRunForUser(Guid EmployeeID)
            {
                return new ReportCollection()
               .Where<Guid>(Report.Properties.User, EmployeeID)
               .Where<States>(Report.Properties.State, States.READY)
               .Where<bool>(Report.Properties.PrintLocally, true)
               .Where<States>(Report.Properties.PrintState, States.Pending)
               .OrderBy(Report.Properties.RequestDate, ListSortDirection.Ascending)
               .Load() as ReportCollection;
            }

            /// <summary>
            /// READY reports not printed locally whose mail or print step is still pending. The
            /// group holds the Or between those two states apart from the other conditions.
            /// </summary>
            public ReportCollection GetReportsPendingDistribution()
            {
                return new ReportCollection()
                .Where<States>(Report.Properties.State, States.READY, CombinationOperator.And)
                .BeginWhereGroup()
                .Where<States>(Report.Properties.MailState, States.Pending, CombinationOperator.Or)
                .Where<States>(Report.Properties.PrintState, States.Pending, CombinationOperator.Or)
                .EndWhereGroup()
                .Where<bool>(Report.Properties.PrintLocally, false, CombinationOperator.And)
                .Load() as ReportCollection;
            }

            /// <summary>
            /// Adds ID to the base list so every CSV export carries each report's key.
            /// </summary>
            public override List<IPropertyInfo> GetMandatoryCSVFields()
            {
                List<IPropertyInfo> _fields = base.GetMandatoryCSVFields();
                _fields.Add(Report.Properties.ID);
                return _fields;
            }

            protected override string TableName
            { get { return Entity<Report>.TableName; } }
	}
}
