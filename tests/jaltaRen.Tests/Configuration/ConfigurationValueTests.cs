using System;
using System.Collections.Generic;
using Csla;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// Configuration business objects (352) made through the data portal, given plain values a user
    /// enters or the database holds, and read back.
    /// </summary>
    public class ConfigurationValueTests
    {
        [Fact]
        public void Account_code_name_with_braces_reads_back_as_entered()
        {
            var code = DataPortal.Create<AccountCode>(Guid.NewGuid());
            code.Name = "Sales {EU}";
            Assert.Equal("Sales {EU}", code.Name);
        }

        [Fact]
        public void Cor_group_can_be_set_again_after_it_was_cleared_to_null()
        {
            var cor = DataPortal.Create<COR>(Guid.NewGuid());
            cor.CORGroup = null;
            cor.CORGroup = "5,110";
            Assert.Equal("5,110", cor.CORGroup);
        }

        [Fact]
        public void Time_off_limit_turned_off_keeps_the_percentage_amounts()
        {
            var timeOff = DataPortal.Create<TimeOff>(Guid.NewGuid());
            timeOff.IsScheduleableAmountLimited = true;
            timeOff.IsFixedAnnualAmount = false;
            timeOff.WorkedHoursPercentAmount = 5;
            timeOff.IsFixedCarryOver = false;
            timeOff.PercentCarryOverAmount = 3;

            timeOff.IsScheduleableAmountLimited = false;

            Assert.False(timeOff.IsFixedAnnualAmount);
            Assert.False(timeOff.IsFixedCarryOver);
            Assert.Equal(5, timeOff.WorkedHoursPercentAmount);
            Assert.Equal(3, timeOff.PercentCarryOverAmount);
        }

        [Fact]
        public void Yearly_salaried_employee_keeps_the_hourly_rate_when_weekly_hours_are_first_set()
        {
            var employee = DataPortal.Create<Employee>(Guid.NewGuid());
            employee.IsYearlySalary = true;
            employee.HourlySalary = 20;
            employee.TypicalWeeklyHours = TimeSpan.FromHours(40);
            Assert.Equal(20, employee.HourlySalary);
        }

        [Fact]
        public void Report_parameter_with_an_accented_value_reads_back_from_its_stored_xml()
        {
            var stored = new Parameters();
            stored.Add("ShiftName", "Früh", string.Empty, string.Empty, false);

            Assert.Equal("Früh", new Parameters().LoadContent(stored.ToString()).Find("ShiftName").Value);
        }

        [Fact]
        public void Legacy_report_content_with_a_voice_mail_group_keeps_the_group_alone()
        {
            var group = Guid.NewGuid().ToString();

            var loaded = new Parameters().LoadContent("FKDevice_VoiceMailExtGroup = '" + group + "'");

            Assert.Equal(group, loaded.Find("FKDevice_VoiceMailExtGroup").Value);
            Assert.Null(loaded.Find("FKDevice_VoiceMailExt"));
        }

        [Fact]
        public void Employee_reporting_number_zero_is_not_handed_out_again_when_a_negative_one_is_also_used()
        {
            var generator = new SequentialReportingGenerator(new ReportingGenerationTracker(() => new List<int> { -1, 0 }, TimeSpan.FromMinutes(30)));

            Assert.Equal(1, generator.GetNext());
        }
    }
}
