using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// The wallboard data the configuration service hands its wallboard clients (GetWallboardDataResponse): it crosses
    /// WCF as XML with its schema, and a sign plan still finds its scheduled-message schedule on the other side.
    /// </summary>
    public class DSWallboardTests
    {
        [Fact]
        public void A_plan_keeps_its_schedule_and_lookups_across_the_wire()
        {
            var ds = new DSWallboard();
            var schedule = ds.tblConfig_Schedule.NewtblConfig_ScheduleRow();
            schedule.Pkey = Guid.NewGuid();
            schedule.Description = "Business hours";
            ds.tblConfig_Schedule.AddtblConfig_ScheduleRow(schedule);
            var plan = ds.tblWallBoarder_Plan.NewtblWallBoarder_PlanRow();
            plan.Pkey = Guid.NewGuid();
            plan.Name = "Lobby";
            plan.FKScheduledMessage2Schedule = schedule.Pkey;
            ds.tblWallBoarder_Plan.AddtblWallBoarder_PlanRow(plan);

            var serializer = new DataContractSerializer(typeof(DSWallboard));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, ds);
            stream.Position = 0;
            var copy = (DSWallboard)serializer.ReadObject(stream);

            var received = copy.tblConfig_Schedule.FindByPkey(schedule.Pkey);
            Assert.Equal("Lobby", received.GettblWallBoarder_PlanRowsBytblConfig_Schedule_tblWallBoarder_Plan2().Single().Name);
            Assert.Empty(received.GettblWallBoarder_PlanRowsBytblConfig_Schedule_tblWallBoarder_Plan1());
            Assert.Equal(schedule.Pkey, copy.tblWallBoarder_Plan.FindByPkey(plan.Pkey).tblConfig_ScheduleRowBytblConfig_Schedule_tblWallBoarder_Plan2.Pkey);
        }

        [Fact]
        public void A_plan_loaded_from_its_row_keeps_its_site_for_the_next_update()
        {
            // The row the plan procedures give back has the columns of tblWallBoarder_Plan; the
            // editor loads it, changes the plan and calls Update, which writes SiteID back.
            var ds = new DSWallboard { EnforceConstraints = false };
            var row = ds.tblWallBoarder_Plan.NewRow();
            foreach (DataColumn column in ds.tblWallBoarder_Plan.Columns)
            {
                if (column.DataType == typeof(bool))
                    row[column] = false;
                else if (column.DataType == typeof(int))
                    row[column] = 0;
            }
            var site = Guid.NewGuid();
            row["Pkey"] = Guid.NewGuid();
            row["Name"] = "Lobby";
            row["FKSignGroup"] = Guid.NewGuid();
            row["FKSite"] = site;
            ds.tblWallBoarder_Plan.Rows.Add(row);

            var plan = new jaltaRen.WallBoard.Business.WallSignPlan("Data Source=127.0.0.1;Initial Catalog=ZENVAFEN;Integrated Security=True");
            plan.FillMe(ds.tblWallBoarder_Plan);

            Assert.Equal("Lobby", plan.Name);
            Assert.Equal(site, plan.SiteID);
        }
    }
}
